using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SpotClientApp.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OpenSettings : ContentView
    {
        /// <summary>
        /// The link runs OpenLocationSettingsCommand of the hosting page's BindingContext.
        /// </summary>
        public OpenSettings()
        {
            InitializeComponent();
        }
    }
}
