/*
 * Code-behind for a Xamarin.Forms content view whose layout comes from compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SpotClientApp.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RefreshList : ContentView
    {
        public RefreshList()
        {
            // Builds the XAML-defined children, so it must run before any of them are used.
            InitializeComponent();                        
        }
    }
}
