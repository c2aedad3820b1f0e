/*
 * Boots the app and keeps its main page in step with the background Spot service. The constructor
 * registers services, shows a splash page, wires service and connectivity events, and starts the
 * service with a beacon scanner and a Graph auth provider; when the start finishes, SetMainPage
 * picks the page from the service's token and current spot. Service events become page switches,
 * alerts or popups, each run on the UI thread. OnStart, OnSleep and OnResume track IsOnForeground
 * so that on Android a page switch asked for in the background waits until resume.
 */
using Serilog;
using Shiny;
using Shiny.Beacons;
using Shiny.Notifications;
using SpotClientApp.Analytics;
using SpotClientApp.Beacons;
using SpotClientApp.Controls.Calendar;
using SpotClientApp.Location;
using SpotClientApp.Notifications;
using SpotClientApp.Resx;
using SpotClientApp.Services;
using SpotClientApp.ViewModels;
using SpotClientApp.Views;
using SpotClientApp.Wrappers;
using SpotGraph;
using System;
using System.ComponentModel;
using System.Linq;
using Xamarin.Essentials;
using Xamarin.Forms;
using Device = Xamarin.Forms.Device;
using Xamarin.Forms.Xaml;

[assembly: XamlCompilation(XamlCompilationOptions.Compile)]

namespace SpotClientApp
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class App : Application
    {
        /// <summary>
        /// One static logger tagged with the App context, shared by every instance and handler.
        /// </summary>
        private static readonly ILogger _log = Log.ForContext<App>();

        private static readonly string KeyChainSecurityGroup = "com.example.SpotClientApp";

        /// <summary>
        /// Assigned in the constructor; the handlers and OnResume below read it without a null
        /// check, so they rely on that assignment having run.
        /// </summary>
        public static ISpotBackgroundService Service = null;
        public static string Username = string.Empty;
        public EventHandler ScanQRCode;
        public EventHandler AskForBackgroundNetwork;

        public static IServiceProvider Provider;

        /// <summary>
        /// Set by SetMainPage when it defers on Android, read and cleared by OnResume.
        /// </summary>
        private bool _setMainPageOnResume;

        private readonly IConnectivity _connectivity;
        /// <summary>
        /// The network-lost popup last pushed, or null once HideNetworkLostAlert has removed it.
        /// </summary>
        private Views.LoadingOverlayPopup _connectivityPopup;

        private readonly IAnalytics _analytics;

        /// <summary>
        /// Written from app links in OnAppLinkRequestReceived; nothing in this class reads it.
        /// </summary>
        public static string SpotUrlToConnect { get; set; }
        public static bool IsOnForeground { get; set; }

        /// <summary>
        /// Read when the constructor builds GraphAuth and when OnStart begins the analytics
        /// session, so it must be set before those run to reach them.
        /// </summary>
        public static object UiParent { get; set; }

        public App()
        {
            InitializeComponent();

            // Exposes the string resources under this key to XAML and to GetResourceValue.
            Resources["DefaultStringResources"] = new AppResources();

            try
            {
                DependencyService.Register<SpotPreferences>();
                DependencyService.Register<EventItemFactory>();
                DependencyService.Register<ApplicationWrapper>();
                DependencyService.Register<PopupFactory>();

                // Set before the start completes so the first SetMainPage is not deferred.
                IsOnForeground = true;

                // The splash stays until Service.Start finishes and SetMainPage replaces it.
                Current.MainPage = new SplashPage();

                _connectivity = new Wrappers.Connectivity();
                _connectivity.ConnectivityChanged += Connectivity_ConnectivityChanged;


                _analytics = DependencyService.Get<IAnalytics>();

                // Get Spot service
                Service = DependencyService.Get<ISpotBackgroundService>();
                // Handlers are attached before Start so events raised during startup reach them.
                Service.PropertyChanged += Service_PropertyChanged;
                Service.S4BCredentialsNeeded += Service_S4bCredentialsNeeded;
                Service.SpotInUse += Service_SpotInUse;
                Service.SpotServiceEvent += Service_SpotServiceEvent;
                Service.ErrorEventHandler += Service_ErrorEventHandler;

                // Combines the location observer, Shiny beacon ranging and monitoring, and beacon
                // notifications into the scanner the SpotService uses.
                var scanner = new BeaconsScanner(DependencyService.Get<ILocationObserver>(), ShinyHost.Resolve<IBeaconRangingManager>(), ShinyHost.Resolve<IBeaconMonitoringManager>(), new BeaconNotification(ShinyHost.Resolve<INotificationManager>()));

                // Create authentication provider
                var authProvider = new GraphAuth(KeyChainSecurityGroup) { Parent = UiParent };

                // Start Spot service
                Service.Start(new SpotService(scanner, authProvider)).ContinueWith(task => SetMainPage(true));

                // Logged once the start is requested; Start itself goes on asynchronously and
                // calls SetMainPage(true) when done.
                _log.Information("Application launched");
            }
            catch (Exception ex)
            {
                // Startup failures are logged and swallowed, so the app keeps whatever page was
                // set before the failure.
                _log.Error(ex, ex.Message ?? string.Empty);
            }
        }

        /// <summary>
        /// With no token it either logs in (autoLogin) or shows StartingPage; with a token but no
        /// current spot it shows DevicesPage; otherwise ConnectedPage. For example, after startup
        /// with no token, SetMainPage(true) calls Login(true); when Token later changes,
        /// Service_PropertyChanged calls SetMainPage(false) and DevicesPage appears.
        /// </summary>
        private void SetMainPage(bool autoLogin)
        {
            // On Android in the background the call is only flagged. OnResume then calls
            // SetMainPage(false), so a deferred startup call with no token shows StartingPage
            // instead of logging in.
            if (!IsOnForeground && Device.RuntimePlatform == Device.Android)
            {
                _setMainPageOnResume = true;
                return;
            }

            // Callers include a task continuation and service events, so the page switch is
            // marshalled to the main thread.
            Device.BeginInvokeOnMainThread(
                () =>
                {
                    try
                    {
                        if (string.IsNullOrEmpty(Service.Token))
                        {
                            if (autoLogin)
                                Service.Login(true);
                            else
                                ContentPageConstructor<StartingPage>();
                        }
                        else if (Service.CurrentSpot == null)
                        {
                            ContentPageConstructor<DevicesPage>();
                        }
                        else
                        {
                            ContentPageConstructor<ConnectedPage>();
                        }
                    }
                    catch (Exception ex)
                    {
                        // Errors are logged and not rethrown, leaving the current page in place.
                        _log.Error(ex, ex.Message ?? string.Empty);
                    }
                });
        }

        /// <summary>
        /// Replaces the page only when its type differs, so repeated token or spot changes do not
        /// rebuild the same page.
        /// </summary>
        private void ContentPageConstructor<TPage>() where TPage : Page, new()
        {
            if (!(Application.Current.MainPage is TPage))
                Current.MainPage = new TPage();
        }

        protected override void OnResume()
        {
            // Handle when your app resumes
            base.OnResume();
            // Set before the deferred SetMainPage so that call does not defer again.
            IsOnForeground = true;

            if (_setMainPageOnResume)
            {
                SetMainPage(false);
                // SetMainPage only queues work on the UI thread, so clearing the flag here does
                // not race with that work reading it.
                _setMainPageOnResume = false;
            }

            Service.OnAppResume();

            // Reruns the handler with the current network state so the notice matches the network
            // after resume, whether or not an event fired while asleep.
            Connectivity_ConnectivityChanged(this, new ConnectivityChangedEventArgs(_connectivity.NetworkAccess, _connectivity.ConnectionProfiles));
            // Tells subscribers the app resumed, with this App as sender.
            MessagingCenter.Send(this, "OnResumeEvent");
        }

        protected override void OnAppLinkRequestReceived(Uri uri)
        {
            base.OnAppLinkRequestReceived(uri);

            if (uri == null)
            {
                _log.Warning("OnAppLinkRequestReceived() null uri received!");
                return;
            }

            _log.Debug($"OnAppLinkRequestReceived() {uri}", uri);
            // Only stored here; connecting to the link is left to code that reads
            // SpotUrlToConnect.
            SpotUrlToConnect = uri.ToString();
        }

        public void ShowNetworkLostAlert()
        {
            Device.BeginInvokeOnMainThread(
            async () =>
            {
                // The push puts the notice on the stack at once, so a second call on the UI thread
                // finds it there and does not push a second one; a notice popped with every popup
                // (on an error, or by Back) is pushed again.
                if (!Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopupStack.Contains(_connectivityPopup))
                {
                    _connectivityPopup = new LoadingOverlayPopup(AppResources.NetworkLost);
                    await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(_connectivityPopup);
                }
            });
        }

        private void HideNetworkLostAlert()
        {
            Device.BeginInvokeOnMainThread(
            async () =>
            {
                try
                {
                    // Null when no notice has been pushed since the last successful hide.
                    if (_connectivityPopup != null)
                    {
                        await Rg.Plugins.Popup.Services.PopupNavigation.Instance.RemovePageAsync(_connectivityPopup);
                        // Cleared only after removal succeeds. If RemovePageAsync throws (the
                        // notice was popped already), the error is swallowed and the field stays set.
                        _connectivityPopup = null;
                    }
                }
                catch { }
            });
        }

        private void Connectivity_ConnectivityChanged(object sender, ConnectivityChangedEventArgs e)
        {
            // Only full Internet access counts as connected; every other NetworkAccess value shows
            // the notice.
            if (e.NetworkAccess == NetworkAccess.Internet)
                HideNetworkLostAlert();
            else
                ShowNetworkLostAlert();
        }

        private void Service_ErrorEventHandler(object sender, ErrorEventArgs args)
        {
            // Pop any popup on error
            Device.BeginInvokeOnMainThread(
                 async () =>
                 {
                     try
                     {
                         // Closes every popup, including the network-lost notice and
                         // CredentialsPage; failures are swallowed so the error code is still
                         // handled below.
                         await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopAllAsync(true);
                     }
                     catch
                     {

                     }
                 });
            // Handle connection errors
            switch (args.Code)
            {
                // These four codes share the device-not-detected alert, with the code appended for
                // the user.
                case ErrorCodes.INVALID_DOMAIN:
                case ErrorCodes.UNREGISTERED_NAME:
                case ErrorCodes.DECLINED_BY_APP:
                case ErrorCodes.DECLINED_BY_USER:
                    // Handle error
                    Device.BeginInvokeOnMainThread(async () => await MainPage.DisplayAlert(AppResources.DeviceNotDetected,
                        AppResources.SpotNotFound + "\ncode:" + args.Code.ToString(),
                       AppResources.Ok));
                    break;
                // Any code not listed gets no alert and is only logged.
                case ErrorCodes.NO_INTERNET:
                    // Handle error
                    Device.BeginInvokeOnMainThread(async () => await MainPage.DisplayAlert(AppResources.NoInternetTitle,
                        AppResources.SpotNotFound_DetailNoInternet + "\ncode:" + args.Code.ToString(),
                       AppResources.Ok));
                    break;
            }

            // Log
            _log.Debug($"Service_ErrorEventHandler code:{args.Code} description:{args.DevDescription}");
        }

        private void Service_SpotServiceEvent(object sender, SpotServiceEventArgs args)
        {
            // Beacon disconnection warning
            if (args.Type == SpotServiceEventType.BEACON_EXPIRED ||
                args.Type == SpotServiceEventType.BEACON_LOST)
            {
                // Yes turns off automatic disconnect for the current connection; No calls
                // Disconnect(true).
                Device.BeginInvokeOnMainThread(
                () =>
                {
                    // ask user if he wants to stay connected...
                    Current.MainPage.DisplayAlert(AppResources.DeviceNotDetected,
                        AppResources.ContinueConnected,
                        AppResources.Yes, AppResources.No)
                        .ContinueWith((task) =>
                        {
                            // Catch answer
                            if (task.Result)
                            {
                                // Stay connected
                                Service.AutoDisconnect = false;
                            }
                            else
                            {
                                // Or disconnect
                                Service.Disconnect(true);
                            }
                        });
                });
            }
        }

        /// <summary>
        /// Only CurrentSpot and Token changes recompute the page; other properties are ignored.
        /// </summary>
        private void Service_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(Service.CurrentSpot) ||
                e.PropertyName == nameof(Service.Token))
            {
                // The token is logged only as set or none, never its value.
                _log.Debug($"{e.PropertyName} changed. CurrentSpot={Service.CurrentSpot} - Token={(string.IsNullOrEmpty(Service.Token) ? "<none>" : "<set>")}");
                SetMainPage(false);
            }
        }

        /// <summary>
        /// Only the topmost popup is checked, so a CredentialsPage under another popup does not
        /// stop a second push.
        /// </summary>
        private void Service_S4bCredentialsNeeded(object sender, EventArgs e)
        {
            // Avoid push twice
            if (Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopupStack.LastOrDefault() is CredentialsPage)
                return;

            Device.BeginInvokeOnMainThread(
                () =>
                {
                    Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new CredentialsPage());
                });
        }

        private void Service_SpotInUse(object sender, EventArgs e)
        {
            // A spot-in-use report while already connected is logged and ignored.
            if (Service.CurrentSpot != null)
            {
                _log.Warning("Getting spot in use, but connected");
                return;
            }

            Device.BeginInvokeOnMainThread(
            async () =>
            {
                await Current.MainPage.DisplayAlert(AppResources.CannotConnectTitle,
                                AppResources.CannotConnectDescription,
                                AppResources.Ok);
            });
        }

        /// <summary>
        /// Starts the analytics session with UiParent as read at this moment.
        /// </summary>
        protected override void OnStart()
        {
            // Handle when your app starts
            _analytics.SessionBegin(UiParent);
            IsOnForeground = true;
        }

        /// <summary>
        /// Clears the foreground flag so SetMainPage defers on Android until OnResume.
        /// </summary>
        protected override void OnSleep()
        {
            // Handle when your app sleeps
            IsOnForeground = false;
        }

        /// <summary>
        /// Returns null when no Application exists, the key is empty, or the key is missing, since
        /// TryGetValue leaves value null. GetResourceValue("DefaultStringResources") returns the
        /// AppResources set in the constructor.
        /// </summary>
        public static object GetResourceValue(string keyName)
        {
            if (Current == null || string.IsNullOrEmpty(keyName))
                return null;
            Current.Resources.TryGetValue(keyName, out var value);
            return value;
        }
    }
}
