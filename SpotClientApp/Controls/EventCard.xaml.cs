/*
 * Grid-based card whose layout comes from its build-time compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace SpotClientApp.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EventCard : Grid
    {
        public EventCard()
        {
            // Loads the XAML-declared children into this grid.
            InitializeComponent();
        }
    }
}
