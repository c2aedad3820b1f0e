/*
 * Supplies a DataTemplate that builds a new EventCard each time the template is instantiated.
 */
using Xamarin.Forms;
using SpotClientApp.Controls;

namespace SpotClientApp
{
    public partial class ConnectedPage : ContentPage
    {
        private static DataTemplate CreateEventCardTemplate()
        {
            return new DataTemplate(() => new EventCard());
        }
    }
}
