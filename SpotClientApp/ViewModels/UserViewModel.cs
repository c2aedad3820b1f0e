/*
 * Base for signed-in screens: it holds the spot service, Graph API, application wrapper and access
 * token, offers a confirmed logout and loads the user's headshot lazily. Reading Headshot while it
 * is null posts a load to the main thread and returns null. The setter then raises the change that
 * updates bindings once the load finishes. The logout command's can-execute check reads IsNotBusy,
 * and logout runs inside ExecuteProtectedByIsBusyAsync.
 */
using System;
using System.Threading.Tasks;
using System.Timers;
using Spot.Common;
using SpotClientApp.Controls;
using SpotClientApp.Resx;
using SpotClientApp.Wrappers;
using SpotGraph;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;
using Device = Xamarin.Forms.Device;

namespace SpotClientApp.ViewModels
{
    public class UserViewModel : BindableBase
    {
        private static readonly Serilog.ILogger _log = Serilog.Log.ForContext<UserViewModel>();

        /// <summary>
        /// Up to 3 attempts, with a 500 ms wait after each failed one.
        /// </summary>
        private const int RETRIES = 3;
        private const int RETRY_DELAY = 500;

        protected readonly IGraphApi _graphApi;
        protected readonly ISpotService _spotService;
        protected readonly IApplicationWrapper _application;
        protected string _token = string.Empty;
        private Headshot _headshot;

        public IAsyncCommand LogoutCommand { get; }

        public UserViewModel(ISpotService spotService, IGraphApi graphApi, IApplicationWrapper application, string token)
        {
            _spotService = spotService;
            _graphApi = graphApi;
            _application = application;
            _token = token;
            LogoutCommand = new AsyncCommand(OnLogoutCommand, () => IsNotBusy);
        }

        public Task OnLogoutCommand()
        {
            return ExecuteProtectedByIsBusyAsync(async () =>
            {
                try
                {
                    // Only a confirmed dialog logs out. The service logs out and stops searching,
                    // then the start page replaces the main page. Errors are only logged.
                    if (await _application.DisplayAlert(AppResources.LogoutDialog_Title, AppResources.LogoutDialog_Content, AppResources.LogoutDialog_OkButton, AppResources.LogutDialog_CancelButton))
                    {
                        _spotService.Logout();
                        _spotService.StopDevicesSearch();
                        _application.SetMainPage(MainPageType.StartingPage);
                    }
                }
                catch (Exception e)
                {
                    _log.Error(e, e.Message);
                }
            });
        }

        public Headshot Headshot
        {
            get
            {
                // Every read while the value is null posts a new load to the main thread.
                if (_headshot == null)
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        await PopulateHeadshot();
                    });
                }
                return _headshot;
            }
            set => SetProperty(ref _headshot, value);
        }

        public async Task PopulateHeadshot()
        {
            int attempts = 0;

            // Example: two failures then a success take three attempts and two 500 ms waits. Three
            // failures take three waits and leave Headshot unchanged.
            while (attempts < RETRIES)
            {
                attempts++;

                try
                {
                    var userInfo = await _graphApi.UserInfo(_token);
                    var imageBytes = await _graphApi.GetPhoto(_token, userInfo.Mail);
                    Headshot = new Headshot(userInfo.DisplayName, userInfo.Mail, imageBytes);
                    break;
                }
                catch (AccessTokenExpiredException)
                {
                    // Display login page
                    _spotService.Login();
                    // An expired token stops the retries and starts a new login instead.
                    break;
                }
                catch (Exception)
                {
                    // Don't break out of the loop, unless we've retried multiple times
                    await Task.Delay(TimeSpan.FromMilliseconds(RETRY_DELAY));
                }
            }
        }
    }
}
