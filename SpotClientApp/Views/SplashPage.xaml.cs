/*
 * Code-behind for a XAML splash page that does nothing beyond loading its markup, which the
 * XamlCompilation attribute compiles ahead of time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SpotClientApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SplashPage : ContentPage
    {
        public SplashPage()
        {
            InitializeComponent();
        }
    }
}
