/*
 * Creates popup pages; the location-info and details pages take a TaskCompletionSource<bool> that
 * the page can complete to hand a bool result back to the caller.
 */
using System.Threading.Tasks;
using Rg.Plugins.Popup.Pages;
using SpotClientApp.Controls.Calendar;

namespace SpotClientApp.Views
{
    public interface IPopupFactory
    {
        PopupPage GetLocationInfoPage(TaskCompletionSource<bool> result);
        LoadingOverlayPopup GetLoadingOverlay();
        EventDetails GetDetailsPage(EventItem eventItem, TaskCompletionSource<bool> result);
    }
}
