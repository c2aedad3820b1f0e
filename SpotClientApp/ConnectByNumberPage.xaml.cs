/*
 * Code-behind for a Xamarin.Forms page that builds its compiled XAML layout, then binds it to a
 * new view model.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using SpotClientApp.ViewModels;

namespace SpotClientApp
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ConnectByNumberPage : ContentPage
    {
        public ConnectByNumberPage()
        {
            InitializeComponent();
            // Each page instance gets its own view model, so no binding state is shared between
            // pages.
            BindingContext = new ConnectByNumberViewModel();
        }
    }
}
