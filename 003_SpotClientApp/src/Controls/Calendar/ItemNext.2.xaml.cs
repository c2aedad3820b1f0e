using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SpotClientApp.Controls.Calendar
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ItemNext : ContentView
    {
        /// <summary>
        /// Bindings assume BindingContext is the event view model set by the parent.
        /// </summary>
        public ItemNext()
        {
            // Without this call the compiled XAML tree is never built, so the card renders empty.
            InitializeComponent();
        }
    }
}
