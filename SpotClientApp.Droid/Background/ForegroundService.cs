/*
 * Runs as an Android foreground service that hosts the app's spot service, so the spot service
 * keeps working while the app is in the background. OnCreate takes a partial wake lock that
 * OnDestroy releases. The StartService intent action posts the foreground notification and
 * registers a screen on/off receiver at runtime. SetSpotService attaches the spot service,
 * subscribes to its events and creates the screen-off LastTime helper; after that, every
 * ISpotService member forwards to it and each event is raised again with this service as sender.
 * Stopping or destroying the service raises Terminated and tears down the notification, the helper
 * and the spot-service subscriptions.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using SpotClientApp.Droid.AndroidSystem;
using SpotClientApp.Droid.BroadcastReceivers;
using SpotClientApp.Notifications;
using SpotClientApp.ViewModels;
using ISpotService = SpotClientApp.ViewModels.ISpotService;
using Model = SpotClientLib.Model;

namespace SpotClientApp.Droid.Background
{
    /// <summary>
    /// Not exported, so only this app can start or bind it. The fixed Name sets the Android class
    /// name.
    /// </summary>
    [Service(Exported = false, Name = "com.gartanex.spotclient.BackgroundService")]
    public class ForegroundService : Service, ISpotService, INotifyPropertyChanged
    {
        /// <summary>
        /// Null until SetSpotService is called, and null again after OnDestroy. While it is null,
        /// members return null or defaults and commands do nothing.
        /// </summary>
        ISpotService _spotService;

        IForegroundServiceNotification _notification;

        /// <summary>
        /// Replaced on each OnBind, so it holds the binder most recently returned.
        /// </summary>
        public IBinder Binder { get; private set; }

        IScreenLockNotifier _screenLockNotifier;
        /// <summary>
        /// Created once, on the first SetSpotService call, and it captures whatever screen notifier
        /// exists at that moment.
        /// </summary>
        CurrentSpotLastTime _currentSpotLastTimeFix;
        PowerManager.WakeLock _wakeLock;

        public event EventHandler Terminated;

        /// <summary>
        /// Android creates services through this parameterless constructor; the other constructor
        /// lets a notification be supplied.
        /// </summary>
        public ForegroundService() : this(new ForegroundServiceNotification())
        {
        }

        public ForegroundService(IForegroundServiceNotification notification)
        {
            _notification = notification;
            // Gives the notification a reference back to this service before any notification is
            // created.
            _notification.Service = this;
        }

        public override IBinder OnBind(Intent intent)
        {
            Binder = new ServiceBinder(this);
            return Binder;
        }

        public override bool OnUnbind(Intent intent)
        {
            return base.OnUnbind(intent);
        }

        public override StartCommandResult OnStartCommand(Intent intent, StartCommandFlags flags, int startId)
        {
            // A missing intent or action does nothing here, and asks Android to redeliver the
            // intent if the service is restarted.
            if (intent == null || intent.Action == null)
                return StartCommandResult.RedeliverIntent;

            // Actions are matched by enum name, so renaming an Actions member changes the string
            // the sender must use. An unknown action does nothing.
            if (intent.Action.Equals(Actions.StartService.ToString()))
            {
                StartForeground();
            }
            else if (intent.Action.Equals(Actions.StopService.ToString()))
            {
                Stop();
            }
            if (intent.Action.Equals(Actions.DisconnectSession.ToString()))
            {
                Disconnect();
            }

            // Sticky asks Android to recreate the service after it is killed, and then this method
            // is called again with a null intent.
            return StartCommandResult.Sticky;
        }

        public override void OnCreate()
        {
            // The partial wake lock keeps the CPU running while the screen is off. It is held from
            // creation until OnDestroy releases it.
            PowerManager powerManager = (PowerManager)GetSystemService(PowerService);
            _wakeLock = powerManager.NewWakeLock(WakeLockFlags.Partial, "PartialWakeLockTag");
            _wakeLock.Acquire();
        }

        /// <summary>
        /// Disconnects the session before leaving the foreground state. StopForeground(true) also
        /// removes the notification, and Terminated is raised with null event arguments.
        /// </summary>
        public void Stop()
        {
            Disconnect();
            StopForeground(true);
            StopSelf();
            Terminated?.Invoke(this, null);
        }

        public override void OnDestroy()
        {
            // The cast gives null if registration failed, and any exception from unregistering is
            // logged rather than thrown.
            ScreenBroadcastReceiver.UnRegisterScreenBroadcastReceiver(this, _screenLockNotifier as ScreenBroadcastReceiver);
            Terminated?.Invoke(this, null);

            var notificationManager = GetSystemService(Context.NotificationService) as NotificationManager;
            // Cancels the foreground notification using the same id that StartForeground used.
            notificationManager.Cancel(NotificationsConstants.SERVICE_RUNNING_NOTIFICATION_ID);

            _currentSpotLastTimeFix?.Stop();
            // Drops the spot-service subscriptions before the wake lock is released, so no events
            // are forwarded after teardown.
            UnsetSpotService();

            _wakeLock.Release();

            base.OnDestroy();
        }

        void StartForeground()
        {
            // Posts the notification under the shared running-notification id, which Android
            // requires promptly after StartForegroundService.
            var notification = _notification.CreateNotification();
            StartForeground(NotificationsConstants.SERVICE_RUNNING_NOTIFICATION_ID, notification);

            // Screen on/off broadcasts reach only receivers registered at runtime. This must
            // happen before SetSpotService for the LastTime helper to receive the notifier.
            _screenLockNotifier = ScreenBroadcastReceiver.RegisterScreenBroadcastReceiver(this);
        }

        /// <summary>
        /// Every handler added here is removed again in UnsetSpotService when the service is
        /// destroyed.
        /// </summary>
        public void SetSpotService(ISpotService spotService)
        {
            _spotService = spotService;

            _spotService.SpotServiceEvent += SpotService_SpotServiceEvent;
            _spotService.ErrorEventHandler += SpotService_ErrorEventHandler;
            _spotService.S4BCredentialsNeeded += SpotService_S4BCredentialsNeeded;
            _spotService.GraphApiTokenExpired += SpotService_GraphApiTokenExpired;
            _spotService.SpotInUse += SpotService_SpotInUse;
            _spotService.ServiceConnected += SpotService_ServiceConnected;
            _spotService.ServiceDisconnected += SpotService_ServiceDisconnected;
            _spotService.PropertyChanged += SpotService_PropertyChanged;

            if (_currentSpotLastTimeFix == null)
            {
                // If the screen receiver is not registered yet, the helper receives null and never
                // starts its timer.
                _currentSpotLastTimeFix = new CurrentSpotLastTime(_spotService, _screenLockNotifier);
            }
        }

        void UnsetSpotService()
        {
            if (_spotService == null)
                return;

            _spotService.SpotServiceEvent -= SpotService_SpotServiceEvent;
            _spotService.ErrorEventHandler -= SpotService_ErrorEventHandler;
            _spotService.S4BCredentialsNeeded -= SpotService_S4BCredentialsNeeded;
            _spotService.GraphApiTokenExpired -= SpotService_GraphApiTokenExpired;
            _spotService.SpotInUse -= SpotService_SpotInUse;
            _spotService.ServiceConnected -= SpotService_ServiceConnected;
            _spotService.ServiceDisconnected -= SpotService_ServiceDisconnected;
            _spotService.PropertyChanged -= SpotService_PropertyChanged;

            _spotService = null;
        }

        /// <summary>
        /// Each forwarding handler raises the event again with this service as sender.
        /// </summary>
        void SpotService_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            PropertyChanged?.Invoke(this, e);
        }

        void SpotService_ServiceDisconnected(object sender, EventArgs e)
        {
            ServiceDisconnected?.Invoke(this, e);
        }

        void SpotService_ServiceConnected(object sender, EventArgs e)
        {
            ServiceConnected?.Invoke(this, e);
        }

        void SpotService_SpotInUse(object sender, EventArgs e)
        {
            SpotInUse?.Invoke(this, e);
        }

        void SpotService_GraphApiTokenExpired(object sender, EventArgs e)
        {
            GraphApiTokenExpired?.Invoke(this, e);
        }

        void SpotService_S4BCredentialsNeeded(object sender, EventArgs e)
        {
            S4BCredentialsNeeded?.Invoke(this, e);
        }

        void SpotService_ErrorEventHandler(object sender, ErrorEventArgs args)
        {
            ErrorEventHandler?.Invoke(this, args);
        }

        void SpotService_SpotServiceEvent(object sender, SpotServiceEventArgs args)
        {
            SpotServiceEvent?.Invoke(this, args);
        }

        /// <summary>
        /// Returns a null task, not a completed one, while no spot service is attached.
        /// </summary>
        public Task<bool> Initialise()
        {
            return _spotService?.Initialise();
        }

        public void StartDevicesSearch()
        {
            _spotService?.StartDevicesSearch();
        }

        public void StopDevicesSearch()
        {
            _spotService?.StopDevicesSearch();
        }

        public string Uuid()
        {
            return _spotService?.Uuid();
        }

        public Task<Model.Spot> FindSpot(int major, int minor)
        {
            return _spotService?.FindSpot(major, minor);
        }

        public Task<Model.Spot> FindSpot(string identifier)
        {
            return _spotService?.FindSpot(identifier);
        }

        public void Connect(Model.Spot spot)
        {
            _spotService?.Connect(spot);
        }

        public void Connect(string connString)
        {
            _spotService?.Connect(connString);
        }

        public void Disconnect(bool sendMessage = true)
        {
            _spotService?.Disconnect(sendMessage);
        }

        public void Launch(string command)
        {
            _spotService?.Launch(command);
        }

        public void Logout()
        {
            _spotService?.Logout();
        }

        public void Login(bool onlySilent = false)
        {
            _spotService?.Login(onlySilent);
        }

        public void SendS4BCredentials(string user, byte[] password)
        {
            _spotService?.SendS4BCredentials(user, password);
        }

        public void OnAppResume()
        {
            _spotService?.OnAppResume();
        }

        public Model.SpotsCollection Spots
        {
            get => _spotService?.Spots;
            set
            {
                if (_spotService != null)
                    _spotService.Spots = value;
            }
        }

        public Model.Spot CurrentSpot
        {
            get => _spotService?.CurrentSpot;
            set
            {
                if (_spotService != null)
                    _spotService.CurrentSpot = value;
            }
        }

        public bool AutoDisconnect
        {
            get => _spotService?.AutoDisconnect ?? false;
            set
            {
                if (_spotService != null)
                    _spotService.AutoDisconnect = value;
            }
        }

        public string Token
        {
            get => _spotService?.Token;
            set
            {
                if (_spotService != null)
                    _spotService.Token = value;
            }
        }

        public ServiceStatus Status => _spotService?.Status ?? ServiceStatus.NA;

        public bool IsConnecting => _spotService?.IsConnecting ?? false;

        /// <summary>
        /// The names of these members are the intent action strings that OnStartCommand compares.
        /// </summary>
        public enum Actions
        {
            StartService,
            StopService,
            DisconnectSession,
        }

        public event SpotServiceEventHandler SpotServiceEvent;
        public event ErrorEventHandler ErrorEventHandler;
        public event EventHandler S4BCredentialsNeeded;
        public event EventHandler GraphApiTokenExpired;
        public event EventHandler SpotInUse;
        public event EventHandler ServiceConnected;
        public event EventHandler ServiceDisconnected;

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
