/*
 * Backs a popup that collects a user name and password, encrypts the password with a shared TEA
 * instance and passes both to the spot service before closing. Cancel just removes the popup.
 * Blank input sets Error and leaves the popup open.
 */
using System.Text;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Contracts;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Spot.Common;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace SpotClientApp.ViewModels
{
    public class CredentialsViewModel : BindableBase
    {
        private bool _error;
        private readonly PopupPage _page;
        private readonly ISpotService _spotService;
        private readonly IPopupNavigation _popupNavigation;

        /// <summary>
        /// Shared by all instances and created once, when the class is first used.
        /// </summary>
        private static TEA _tea = new TEA("Please enter here your installer code");

        public IAsyncCommand SendCredentialsCommand { get; }

        public IAsyncCommand CancelCommand { get; }

        public string User { get; set; }

        public string Password { get; set; } = string.Empty;

        public bool Error
        {
            get => _error;
            set => SetProperty(ref _error, value);
        }

        /// <summary>
        /// Uses the app-wide service and the popup plugin's global navigation instance.
        /// </summary>
        public CredentialsViewModel(PopupPage page) : this(page, App.Service, PopupNavigation.Instance)
        {
        }

        public CredentialsViewModel(PopupPage page, ISpotService spotService, IPopupNavigation popupNavigation)
        {
            _page = page;
            _spotService = spotService;
            _popupNavigation = popupNavigation;
            SendCredentialsCommand = new AsyncCommand(OnSendCredentialsCommand);
            CancelCommand = new AsyncCommand(OnCancelCommand);
        }

        private Task GoBack()
        {
            // Removes exactly the popup page this view model was built for.
            return _popupNavigation.RemovePageAsync(_page);
        }

        private Task OnCancelCommand()
        {
            return GoBack();
        }

        private async Task OnSendCredentialsCommand()
        {
            // Whitespace-only input counts as missing, and Error stays set until something else
            // changes it.
            if (string.IsNullOrWhiteSpace(User) || string.IsNullOrWhiteSpace(Password))
            {
                Error = true;
                return;
            }
                
            // The password is UTF-8 encoded and then encrypted before sending. With no service
            // set, nothing is sent but the popup still closes.
            _spotService?.SendS4BCredentials(User, _tea.Encrypt(Encoding.UTF8.GetBytes(Password)));
            await GoBack();
        }
    }
}
