/*
 * Content view whose layout comes from its paired XAML, compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SpotClientApp.Controls.Calendar
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ItemNext : ContentView
    {
        public ItemNext()
        {
            // Builds the XAML-declared content; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
