/*
 * Drives the device list screen: it initialises the spot service, starts a device search and
 * exposes flags that choose which panel the view shows. A search lasts TIMEOUT_SEARCH_SECS, after
 * which a one-shot timer clears Searching. Refresh restarts the search if location is on;
 * otherwise it first shows a location info popup. Changes to Spots, location authorisation and
 * service connection raise property notifications, so bindings recompute the derived flags. Setup
 * runs on the main thread at construction, and again whenever internet access returns before setup
 * has succeeded.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Timers;
using System.Windows.Input;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using SpotClientApp.Analytics;
using SpotClientApp.Location;
using SpotClientApp.Resx;
using SpotClientApp.Views;
using SpotClientApp.Wrappers;
using SpotClientLib.Model;
using SpotGraph;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Essentials;
using Xamarin.Forms;
using Device = Xamarin.Forms.Device;
using Application = Xamarin.Forms.Application;

namespace SpotClientApp.ViewModels
{
    using Spot = SpotClientLib.Model.Spot;

    public class DevicesViewModel : UserViewModel
    {
        private readonly ILocationObserver _locationObserver;
        private readonly Rg.Plugins.Popup.Contracts.IPopupNavigation _popupNavigation;
        private bool _searching;
        private bool _showDevicesLayout;
        private Spot _selectedSpot;
        private Timer _searchTimer;
        /// <summary>
        /// Set only after Initialise succeeds; while it is false, regaining internet access retries
        /// setup.
        /// </summary>
        private bool SpotConfigured;
        private static readonly Serilog.ILogger _log = Serilog.Log.ForContext<DevicesViewModel>();
        private readonly IPopupFactory _popupFactory;

        private readonly IConnectivity _connectivity;

        private readonly IAnalytics _analytics;

        /// <summary>
        /// Search length in seconds. It is read once when the constructor builds the timer, so
        /// later changes do not affect this instance.
        /// </summary>
        public static int TIMEOUT_SEARCH_SECS = 15;
        /// <summary>
        /// Set when the user opens location settings, so the next resume re-checks authorisation
        /// once.
        /// </summary>
        private bool _settingsStarted;

        /// <summary>
        /// The service's own collection; the constructor subscribes to its changes.
        /// </summary>
        public ObservableCollection<Spot> Spots => _spotService.Spots;        

        public IAsyncCommand<object> ConnectByNameCommand { get; }

        public ICommand ConnectByNumberCommand { get; }

        public ICommand ConnectByQRCommand { get; }

        public ICommand CreateSpotCommand { get; }

        public IAsyncCommand RefreshCommand { get; }

        public ICommand OpenLocationSettingsCommand { get; }

        public bool Searching
        {
            get => _searching;
            set
            {
                SetProperty(ref _searching, value);
                // The Show flags depend on Searching, so they are raised too. False avoids raising
                // Searching a second time after SetProperty.
                NotifyShowProperties(false);
            }
        }

        public bool ShowDevicesLayout
        {
            get => _showDevicesLayout;
            set
            {
                // Title and Subtitle depend on this flag, so they are refreshed with it.
                SetProperty(ref _showDevicesLayout, value);
                OnPropertyChanged(nameof(Title));
                OnPropertyChanged(nameof(Subtitle));
            }
        }

        public Spot SelectedSpot
        {
            get => _selectedSpot;
            private set =>
                SetProperty(ref _selectedSpot, value);
        }

        public bool DevicesAvailable => Spots?.Count > 0;
        /// <summary>
        /// ShowAllowLocation takes priority: while location is off, neither the searching panel nor
        /// the no-devices panel shows. With no observer, location counts as enabled.
        /// </summary>
        public bool ShowSearchingPanel => Searching && !DevicesAvailable && !ShowAllowLocation;
        public bool ShowNoDevicesAvailable => !Searching && !DevicesAvailable && !ShowAllowLocation;
        public bool ShowAllowLocation => _locationObserver == null ? false : !_locationObserver.IsLocationServiceEnabled();

        public string Title => ShowDevicesLayout ? AppResources.DeviceList : AppResources.AppName;
        /// <summary>
        /// Example: 1 spot uses the singular resource, and 3 spots use the plural with 3 inserted.
        /// The subtitle is empty while the devices layout is hidden.
        /// </summary>
        public string Subtitle => ShowDevicesLayout ?
            string.Format(Spots?.Count == 1 ? AppResources.DevicesPage_NearbyDevice : AppResources.DevicesPage_NearbyDevices, Spots?.Count) : "";

        /// <summary>
        /// True while connected and also while a connection is still in progress.
        /// </summary>
        public bool HasConnectivity => _spotService.Status == ServiceStatus.Connected || _spotService.IsConnecting;

        public bool ErrorOnConnection { get; set; }

        /// <summary>
        /// Fills the remaining dependencies from DependencyService and default implementations.
        /// </summary>
        public DevicesViewModel(ISpotService spotService, IGraphApi graphApi, string token) : this(spotService, graphApi, new ApplicationWrapper(), token, DependencyService.Get<ILocationObserver>(), PopupNavigation.Instance, new PopupFactory(), new Wrappers.Connectivity(), DependencyService.Get<IAnalytics>())
        {
        }

        public DevicesViewModel(ISpotService spotService,
                IGraphApi graphApi,
                IApplicationWrapper application,
                string token,
                ILocationObserver locationObserver,
                Rg.Plugins.Popup.Contracts.IPopupNavigation popupNavigation,
                IPopupFactory popupFactory,
                IConnectivity connectivity,
                IAnalytics analytics) : base(spotService, graphApi, application, token)
        {
            ConnectByNameCommand = new AsyncCommand<object>(OnConnectByName);
            CreateSpotCommand = new Command(OnCreateSpotCommand);
            RefreshCommand = new AsyncCommand(OnRefreshCommand);
            ConnectByQRCommand = new Command(OnConnectByQRCommand);
            ConnectByNumberCommand = new Command(OnConnectByNumberCommand);
            OpenLocationSettingsCommand = new Command(OnOpenLocationSettingsCommand);
            // Keeps the Show flags and Subtitle in step with additions and removals in the list.
            Spots.CollectionChanged += Spots_CollectionChanged;
            // AutoReset is false, so each Start fires Elapsed once, and that ends the search.
            _searchTimer = new Timer(TIMEOUT_SEARCH_SECS * 1000);
            _searchTimer.Elapsed += OnTimedEvent;
            _searchTimer.AutoReset = false;

            _locationObserver = locationObserver;
            _locationObserver.Authorized += LocationObserver_Authorized;
            _popupNavigation = popupNavigation;
            _popupFactory = popupFactory;

            _connectivity = connectivity;
            _analytics = analytics;
            _spotService.SpotServiceEvent += Service_SpotServiceEvent;
            _spotService.ServiceConnected += Service_ServiceConnected;
            _spotService.ServiceDisconnected += Service_ServiceDisconnected;
            // Posted to the main thread and not awaited, so the constructor returns before the
            // service is initialised.
            Device.BeginInvokeOnMainThread(async () =>
            {
                await SetupSpot();
            });
            _connectivity.ConnectivityChanged += Connectivity_ConnectivityChanged;
        }

        /// <summary>
        /// Raises change events for every flag derived from Searching, location state and the list
        /// count.
        /// </summary>
        private void NotifyShowProperties(bool raiseSearchingPropertyEvent = true)
        {
            if (raiseSearchingPropertyEvent)
                OnPropertyChanged(nameof(Searching));
            OnPropertyChanged(nameof(ShowSearchingPanel));
            OnPropertyChanged(nameof(ShowNoDevicesAvailable));
            OnPropertyChanged(nameof(ShowAllowLocation));
            OnPropertyChanged(nameof(DevicesAvailable));
        }

        private void LocationObserver_Authorized(object sender, EventArgs e)
        {
            NotifyShowProperties();
        }

        private void Service_ServiceDisconnected(object sender, EventArgs e)
        {
            OnPropertyChanged(nameof(HasConnectivity));
        }

        private void Service_ServiceConnected(object sender, EventArgs e)
        {
            OnPropertyChanged(nameof(HasConnectivity));
        }

        private void Connectivity_ConnectivityChanged(object sender, Xamarin.Essentials.ConnectivityChangedEventArgs e)
        {
            // Only a change that leaves full internet access can trigger a setup retry.
            if (_connectivity.NetworkAccess != NetworkAccess.Internet)
                return;
            if (!SpotConfigured)
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await SetupSpot();
                });
            }
        }

        private void Service_SpotServiceEvent(object sender, SpotServiceEventArgs args)
        {
            // Each of these outcomes of a connection attempt clears the selection and pops every
            // open popup, including the loading overlay, on the main thread. It uses the plugin's
            // global instance for this. Every event type is logged.
            switch (args.Type)
            {
                case SpotServiceEventType.DEVICE_NOT_FOUND:
                case SpotServiceEventType.CANNOT_REQUEST_TOKEN:
                case SpotServiceEventType.CANNOT_GET_TOKEN:
                case SpotServiceEventType.CONNECTED:
                case SpotServiceEventType.DISCONNECTED:
                    SelectedSpot = null;
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        if (PopupNavigation.Instance.PopupStack?.Count > 0)
                        {
                            await PopupNavigation.Instance.PopAllAsync();
                        }
                    });
                    break;
            }
            _log.Debug($"Service_SpotServiceEvent() {args.Type}");
        }

        private void Spots_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            NotifyShowProperties();
            OnPropertyChanged(nameof(Subtitle));
        }

        /// <summary>
        /// When location is on, the search restarts at once. Otherwise this waits until the
        /// location popup is dismissed, then asks the observer on the main thread to check
        /// authorisation. Errors are only logged.
        /// </summary>
        public async System.Threading.Tasks.Task OnRefreshCommand()
        {
            try
            {
                if (_locationObserver.IsLocationServiceEnabled())
                {
                    StartSearch();
                    return;
                }

                await ShowLocationInfo();
                Device.BeginInvokeOnMainThread(() =>
                {
                    _locationObserver.CheckAuthorization();

                });
            }
            catch(Exception e)
            {
                _log.Error(e.Message, e);
            }
        }

        private void StartSearch()
        {
            // Stopped first, so a running countdown starts again from the full time.
            _searchTimer.Stop();
            _searchTimer.Start();
            Searching = true;
        }

        /// <summary>
        /// Runs on a timer thread when the countdown ends. Clearing Searching also refreshes the
        /// Show flags.
        /// </summary>
        private void OnTimedEvent(Object sender, ElapsedEventArgs e)
        {
            Searching = false;
        }

        /// <summary>
        /// The order matters: a pending URL connection is tried first, then the location popup may
        /// block until dismissed, and only then do the device search and countdown start. A false
        /// result, NotImplementedException or any other exception all end in the error alert.
        /// </summary>
        private async System.Threading.Tasks.Task SetupSpot()
        {
            try
            {
                if (await _spotService.Initialise())
                {
                    SpotConfigured = true;
                    MaybeConnectToSpot();
                    await ShowLocationInfo();
                    _spotService.StartDevicesSearch();
                    ShowDevicesLayout = true;
                    StartSearch();
                    return;
                }

                _log.Warning("Failed to initialise with spot");
            }
            catch (System.NotImplementedException) { }
            catch (Exception e)
            {
                _log.Warning(e, "Failed to initialise with spot " + e.Message);
                // Only this path hides the devices layout; a false return from Initialise leaves
                // it as it was.
                ShowDevicesLayout = false;
            }

            await _application.DisplayAlert(AppResources.Error, AppResources.Error_Initialising, AppResources.Ok);
        }

        /// <summary>
        /// Does nothing when location is on. Otherwise it waits until the TaskCompletionSource
        /// given to the popup is completed, then removes the popup.
        /// </summary>
        private async System.Threading.Tasks.Task ShowLocationInfo()
        {
            if (!_locationObserver.IsLocationServiceEnabled())
            {
                var result = new System.Threading.Tasks.TaskCompletionSource<bool>();
                var locationInfoView = _popupFactory.GetLocationInfoPage(result);
                await _popupNavigation.PushAsync(locationInfoView);
                await result.Task;
                await _popupNavigation.RemovePageAsync(locationInfoView);
            }
        }

        /// <summary>
        /// Accepts only ItemTapped arguments whose item is a Spot. It shows a loading overlay,
        /// records the sign-in event and starts the connection without awaiting it. The outcome
        /// arrives later through Service_SpotServiceEvent, which closes the overlay.
        /// </summary>
        private async System.Threading.Tasks.Task OnConnectByName(object parameter)
        {
            if (parameter is ItemTappedEventArgs itemTappedEventArgs)
            {
                var item = itemTappedEventArgs.Item;
                if (item is Spot spot && spot != null)
                {
                    SelectedSpot = spot;
                    await _popupNavigation.PushAsync(_popupFactory.GetLoadingOverlay());
                    _analytics.Event(EventAnalytics.BleSignIn);
                    _spotService.Connect(spot);
                }
            }
        }

        private void OnConnectByNumberCommand(object parameter)
        {
            // Only a string parameter replaces the main page.
            if (parameter is string) {
                Device.BeginInvokeOnMainThread(() =>
                {
                    Application.Current.MainPage = new ConnectByNumberPage();
                });
            }
        }

        private void OnCreateSpotCommand(object parameter)
        {
            // Adds a made-up spot whose name and reference use a random number from 1 to 999.
            var test = new Random().Next(1, 1000);
            Spots.Add(new Spot { Name = $"Test Space {test}", Reference = $"{test}", Location = "Turing" });
        }

        private void OnConnectByQRCommand(object obj)
        {
            // The countdown is stopped while the scanner is open, and OnResume starts it again
            // with the full interval.
            if (Searching)
                _searchTimer.Stop();
            _application.ScanQrCode();
        }

        private void OnOpenLocationSettingsCommand(object parameter)
        {
            // Remembered so that the next OnResume re-checks authorisation after the user returns
            // from settings.
            _settingsStarted = true;
            _locationObserver.CheckAuthorization();
        }

        /// <summary>
        /// Restarts a running search's countdown. Then it connects to a pending URL, or, if none
        /// was used, re-checks location after a settings visit.
        /// </summary>
        public void OnResume()
        {
            if (Searching)
                _searchTimer.Start();
            if (!MaybeConnectToSpot())
                MaybeCheckLocation();
        }

        private void MaybeCheckLocation()
        {
            try
            {
                // Runs once per settings visit, because the flag is cleared before the check.
                if (!_settingsStarted)
                    return;
                _settingsStarted = false;
                if (_locationObserver.IsLocationServiceEnabled())
                    _locationObserver.CheckAuthorization();
            }
            catch (Exception e)
            {
                _log.Error(e, e.Message);
            }
        }

        /// <summary>
        /// Consumes App.SpotUrlToConnect, clearing it after the connect call so the same URL is not
        /// used twice. If Connect throws, the URL stays set and false is returned.
        /// </summary>
        private bool MaybeConnectToSpot()
        {
            try
            {
                if (!string.IsNullOrEmpty(App.SpotUrlToConnect))
                {
                    _spotService.Connect(App.SpotUrlToConnect);
                    App.SpotUrlToConnect = null;
                    return true;
                }
            }
            catch (Exception e)
            {
                _log.Error(e, e.Message);
            }
            return false;
        }
    }
}
