using Rg.Plugins.Popup.Pages;
using SpotClientApp.ViewModels;
using Xamarin.Forms.Xaml;

namespace SpotClientApp
{
    // Learn more about making custom code visible in the Xamarin.Forms previewer
    // by visiting https://aka.ms/xamarinforms-previewer
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CredentialsPage : PopupPage
    {
        public CredentialsPage()
        {
            // Must run before BindingContext is set so the XAML bindings exist to pick up the view
            // model.
            InitializeComponent();

            // The view model receives this page, so the popup it serves is the one it can close or
            // act on.
            BindingContext = new CredentialsViewModel(this);
        }
    }
}
