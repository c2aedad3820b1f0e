/*
 * Creates popup pages behind the IPopupFactory interface, so callers can get a location-info page,
 * a loading overlay or an event-details page without building the views themselves. The two pages
 * that take a TaskCompletionSource are handed the caller's instance directly.
 */
using System;
using SpotClientApp.ViewModels;
using Rg.Plugins.Popup.Services;
using SpotClientApp.Controls.Calendar;
using SpotClientApp.Wrappers;
using Serilog;

namespace SpotClientApp.Views
{
    class PopupFactory : IPopupFactory
    {
        public Rg.Plugins.Popup.Pages.PopupPage GetLocationInfoPage(System.Threading.Tasks.TaskCompletionSource<Boolean> result)
        {
            return new LocationInfo(result);
        }

        public LoadingOverlayPopup GetLoadingOverlay()
        {
            // The overlay text is the localized Connecting string, read each time an overlay is
            // created.
            return new LoadingOverlayPopup(Resx.AppResources.Connecting);
        }

        public EventDetails GetDetailsPage(EventItem eventItem, System.Threading.Tasks.TaskCompletionSource<bool> result)
        {
            return new EventDetails(eventItem, result);
        }
    }
}
