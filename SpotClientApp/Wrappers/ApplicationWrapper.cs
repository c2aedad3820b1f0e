/*
 * Sends alerts, main-page changes and QR-scan requests to the running Xamarin.Forms application,
 * so callers use IApplicationWrapper instead of Application.Current.
 */
using System.Threading.Tasks;
using Xamarin.Forms;

namespace SpotClientApp.Wrappers
{
    public class ApplicationWrapper : IApplicationWrapper
    {
        public Task<bool> DisplayAlert(string title, string message, string accept, string cancel)
        {
            return Application.Current.MainPage.DisplayAlert(title, message, accept, cancel);
        }

        public Task DisplayAlert(string title, string message, string accept)
        {
            return Application.Current.MainPage.DisplayAlert(title, message, accept);
        }

        public void SetMainPage(MainPageType pageType)
        {
            // Only StartingPage is handled; any other value leaves the main page unchanged.
            switch (pageType)
            {
                case MainPageType.StartingPage:
                    Application.Current.MainPage = new StartingPage();
                    break;
            }
        }

        public void ScanQrCode()
        {
            var app = (App)Application.Current;
            // Raises the App's ScanQRCode event with this wrapper as sender; does nothing when no
            // handler is attached.
            app.ScanQRCode?.Invoke(this, null);
        }
    }
}
