/*
 * Wraps application-level UI: alerts with one button, or with accept and cancel returning a bool,
 * switching the main page by MainPageType, and starting a QR scan.
 */
using System.Threading.Tasks;
using Xamarin.Forms;

namespace SpotClientApp.Wrappers
{
    public enum MainPageType { StartingPage }

    public interface IApplicationWrapper
    {
        Task<bool> DisplayAlert(string title, string message, string accept, string cancel);
        Task DisplayAlert(string title, string message, string accept);
        void SetMainPage(MainPageType pageType);
        void ScanQrCode();
    }
}
