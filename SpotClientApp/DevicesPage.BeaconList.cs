/*
 * Loads the page layout from XAML and finds the beacon list view, then builds a row template that
 * binds each beacon item's name, location, proximity and reference onto a SpotRow.
 * __InitComponentRuntime must run before any row is created, because each row binds its selection
 * to lstBeacons.
 */
using SpotClientApp.Controls;

using Xamarin.Forms;

namespace SpotClientApp
{
    public partial class DevicesPage : ContentPage
    {
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private global::Xamarin.Forms.ListView lstBeacons;

        private void __InitComponentRuntime()
        {
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml<DevicesPage>(this, typeof(DevicesPage));
            // FindByName returns null if the XAML has no element with this name.
            lstBeacons = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.ListView>(this, "lstBeacons");
        }

        private DataTemplate CreateBeaconTemplate()
        {
            return new DataTemplate(() =>
            {
                var row = new SpotRow();
                row.SetBinding(SpotRow.NameProperty, new Binding("Name"));
                row.SetBinding(SpotRow.LocationProperty, new Binding("Location"));
                row.SetBinding(SpotRow.ProximityProperty, new Binding("Proximity"));
                row.SetBinding(SpotRow.ReferenceProperty, new Binding("Reference"));
                // Binds to the list's own BindingContext rather than the row's item, so every row
                // sees the same SelectedSpot value.
                row.SetBinding(SpotRow.SelectedSpotProperty, new Binding("BindingContext.SelectedSpot", source: lstBeacons));

                return new ViewCell { View = row };
            });
        }
    }
}
