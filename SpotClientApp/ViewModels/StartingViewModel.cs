/*
 * Backs the start screen. The login command raises LogingIn and then asks the background service
 * to log in. The help and privacy commands open fixed web pages through a launcher that can be
 * swapped via the constructor.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using SpotClientApp.Services;
using SpotClientApp.Wrappers;
using Spot.Common;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace SpotClientApp.ViewModels
{
    public class StartingViewModel : BindableBase
    {
        private ISpotBackgroundService _service;
        /// <summary>
        /// Fixed page addresses; each command builds a new Uri from one of them on every run.
        /// </summary>
        private static readonly string SupportLink = "https://support.spotvendor.example/hc/en-us";
        private static readonly string PrivacyLink = "https://www.spotvendor.example/privacy-policy";

        private IUriLauncher _uriLauncher;

        public IAsyncCommand NeedHelpCommand { get; }

        public IAsyncCommand PrivacyPolicyCommand { get; }

        public ICommand LoginCommand { get; }

        public event EventHandler LogingIn;

        /// <summary>
        /// Resolves the background service from DependencyService and uses the default launcher.
        /// </summary>
        public StartingViewModel() : this(DependencyService.Get<ISpotBackgroundService>(), new UriLauncher())
        {
        }

        public StartingViewModel(ISpotBackgroundService service, IUriLauncher uriLauncher)
        {
            _service = service;
            _uriLauncher = uriLauncher;

            NeedHelpCommand = new AsyncCommand(OnNeedHelpCommand);
            PrivacyPolicyCommand = new AsyncCommand(OnPrivacyPolicyCommand);
            LoginCommand = new Command(OnLoginCommand);
        }

        private void OnLoginCommand(object parameter)
        {
            // Subscribers are told before login starts, and they receive null event arguments.
            LogingIn?.Invoke(this, null);
            _service.Login();
        }

        private Task OnNeedHelpCommand()
        {
            return _uriLauncher.OpenAsync(new Uri(SupportLink));
        }

        private Task OnPrivacyPolicyCommand()
        {
            return _uriLauncher.OpenAsync(new Uri(PrivacyLink));
        }
    }
}
