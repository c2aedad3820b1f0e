using SpotClientApp;
using SpotClientLib.Model;
using Spot.Common;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace SpotClientApp.ViewModels
{
    public class ConnectByNumberViewModel : BindableBase
    {
        private bool _error;

        public ICommand BackToDeviceListCommand { get; }
        public IAsyncCommand ConnectByNumberCommand { get; }

        public bool Error
        {
            get => _error;
            set => SetProperty(ref _error, value);
        }

        public string DeviceId { get; set; } = string.Empty;

        public ConnectByNumberViewModel()
        {
            BackToDeviceListCommand = new Command(OnBackToDeviceListCommand);
            ConnectByNumberCommand = new AsyncCommand(OnConnectByNumberCommand);
        }

        private void GoBack()
        {
            Application.Current.MainPage = new DevicesPage();
        }

        /// <summary>
        /// Spaces are removed so "00012 00034" is accepted. An identifier that is not ten
        /// characters makes FindSpot give null, which shows the error.
        /// </summary>
        private async Task OnConnectByNumberCommand()
        {
            Error = false;

            if (!string.IsNullOrWhiteSpace(DeviceId))
            {
                var deviceId = DeviceId.Replace(" ", string.Empty);
                try
                {
                    SpotClientLib.Model.Spot spot = await App.Service.FindSpot(deviceId);
                    // A well-formed number for a spot that does not exist gives null here, which
                    // shows the error too.
                    Error = spot == null;
                    App.Service.Connect(spot);
                }
                catch (System.NullReferenceException)
                {
                    Error = true;
                }
            }
            else
            {
                Error = true;
            }
        }

        private void OnBackToDeviceListCommand(object parameter)
        {
            GoBack();
        }

    }
}
