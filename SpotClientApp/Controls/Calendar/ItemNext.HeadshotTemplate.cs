/*
 * Creates a circular image whose Source binds to the bound data's Source property.
 */
using SpotClientApp.Controls.Basic;
using Xamarin.Forms;

namespace SpotClientApp.Controls.Calendar
{
    public partial class ItemNext : ContentView
    {
        private object LoadDataTemplate()
        {
            var image = new CircleImage();
            // The path resolves against the image's BindingContext, so the data must expose
            // Source.
            image.SetBinding(CircleImage.SourceProperty, "Source");
            return image;
        }
    }
}
