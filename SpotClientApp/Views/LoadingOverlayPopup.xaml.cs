/*
 * Popup page showing a loading overlay whose text binds to its own LoadingText property.
 */
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SpotClientApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoadingOverlayPopup : PopupPage
    {
        public string LoadingText { get; set; }

        public LoadingOverlayPopup()
        {
        }

        public LoadingOverlayPopup(string loadingText)
        {
            LoadingText = loadingText;
            // The page is its own binding context, set before the XAML loads so bindings read
            // LoadingText once it is assigned.
            BindingContext = this;
            InitializeComponent();
        }
    }
}
