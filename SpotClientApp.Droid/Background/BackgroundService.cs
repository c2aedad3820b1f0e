/*
 * Gives shared Xamarin.Forms code an ISpotService that lives in an Android foreground service, and
 * is registered with the Xamarin.Forms DependencyService for that purpose. Start creates a
 * ServiceConnection around the caller's spot service, binds the main activity to
 * ForegroundService, starts that service, and waits until the connection reports it is connected.
 * After that, every property and method passes straight through to the connection, and every
 * connection event is raised again with this object as sender. When the connection reports
 * Terminated, this object unhooks its handlers, drops the connection, allows Start to run again
 * and closes the app's activities.
 */
using System;
using System.Threading.Tasks;
using Android.Content;
using Plugin.CurrentActivity;
using SpotClientApp.Services;
using SpotClientApp.ViewModels;
using ISpotService = SpotClientApp.ViewModels.ISpotService;
using Model = SpotClientLib.Model;

[assembly: Xamarin.Forms.Dependency(typeof(SpotClientApp.Droid.Background.BackgroundService))]

namespace SpotClientApp.Droid.Background
{
    public class BackgroundService : ISpotBackgroundService, ISpotService, System.ComponentModel.INotifyPropertyChanged
    {
        public static readonly int SERVICE_RUNNING_NOTIFICATION_ID = 10000;
        public static readonly string NOTIFICATION_CHANNEL = "SpotClientChannel";
        /// <summary>
        /// Polling interval in milliseconds for both wait loops, so each loop checks once per 100
        /// ms with no limit on the number of attempts.
        /// </summary>
        public static readonly int WAIT_DELAY = 100;

        /// <summary>
        /// Null before Start and after termination. While it is null, getters return null or the
        /// defaults shown, and every pass-through method does nothing.
        /// </summary>
        ServiceConnection _serviceConnection;

        /// <summary>
        /// Stops Start from running a second time, and is cleared only when the service reports
        /// Terminated.
        /// </summary>
        bool _isStarted;

        public Model.SpotsCollection Spots
        {
            get => _serviceConnection?.Spots;
            set
            {
                if (_serviceConnection != null)
                    _serviceConnection.Spots = value;
            }
        }

        public Model.Spot CurrentSpot
        {
            get => _serviceConnection?.CurrentSpot;
            set
            {
                if (_serviceConnection != null)
                    _serviceConnection.CurrentSpot = value;
            }
        }

        public bool AutoDisconnect
        {
            get => _serviceConnection?.AutoDisconnect ?? false;
            set
            {
                if (_serviceConnection != null)
                    _serviceConnection.AutoDisconnect = value;
            }
        }

        public string Token
        {
            get => _serviceConnection?.Token;
            set
            {
                if (_serviceConnection != null)
                    _serviceConnection.Token = value;
            }
        }

        public ServiceStatus Status => _serviceConnection?.Status ?? ServiceStatus.NA;

        public bool IsConnecting => _serviceConnection?.IsConnecting ?? false;


        public event SpotServiceEventHandler SpotServiceEvent;
        public event ErrorEventHandler ErrorEventHandler;
        public event EventHandler S4BCredentialsNeeded;
        public event EventHandler GraphApiTokenExpired;
        public event EventHandler SpotInUse;
        public event EventHandler ServiceConnected;
        public event EventHandler ServiceDisconnected;
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;


        /// <summary>
        /// The flag is set before awaiting, so a second call made while the first is still waiting
        /// for the activity or the connection returns at once instead of binding twice.
        /// </summary>
        public async Task Start(ISpotService spotService)
        {
            if (_isStarted)
                return;

            _isStarted = true;
            await StartForegroundServiceCompat(spotService);
        }

        /// <summary>
        /// The connection object must exist before BindService receives it, and its handlers are
        /// attached inside CreateServiceConnection before the bind happens.
        /// </summary>
        public async Task StartForegroundServiceCompat(ISpotService spotService)
        {
            CreateServiceConnection(spotService);

            var context = Android.App.Application.Context;
            var intent = new Intent(context, typeof(ForegroundService));

            // ForegroundService compares this action string with the enum names in OnStartCommand,
            // so the StartService action makes it post its notification.
            intent.SetAction(ForegroundService.Actions.StartService.ToString());

            // Binding goes through the main activity, so this waits until the current-activity
            // plugin reports a MainActivity.
            var mainActivity = await WaitUntilMainActivityIsReady();

            // Bind.AutoCreate creates the service if it is not already running.
            mainActivity.BindService(intent, _serviceConnection, Bind.AutoCreate);

            // From Android 8.0 (API 26), a service started from the background must use
            // StartForegroundService and then call StartForeground promptly, which
            // ForegroundService does for the StartService action.
            if (Android.OS.Build.VERSION.SdkInt >= Android.OS.BuildVersionCodes.O)
            {
                context.StartForegroundService(intent);
            }
            else
            {
                context.StartService(intent);
            }

            // Start does not complete until the connection reports IsConnected, and with no
            // timeout this loop keeps polling every 100 ms until then.
            while (!_serviceConnection.IsConnected)
            {
                await Task.Delay(WAIT_DELAY);
            }
        }

        /// <summary>
        /// The connection is unhooked and dropped first, so later calls become no-ops. The start
        /// flag is then reset so Start can bind again, and finally the activities are closed.
        /// </summary>
        void ServiceConnection_Terminated(object sender, EventArgs e)
        {
            ClearServiceConnection();
            _isStarted = false;
            CloseApplication();
        }

        void CloseApplication()
        {
            // FinishAffinity closes the main activity and every activity below it in the same
            // task. Nothing happens if the current activity is not a MainActivity.
            GetMainActivity()?.FinishAffinity();
        }

        void CreateServiceConnection(ISpotService spotService)
        {
            _serviceConnection = new ServiceConnection(spotService);
            _serviceConnection.SpotServiceEvent += ServiceConnection_SpotServiceEvent;
            _serviceConnection.ErrorEventHandler += ServiceConnection_ErrorEventHandler;
            _serviceConnection.S4BCredentialsNeeded += ServiceConnection_S4BCredentialsNeeded;
            _serviceConnection.GraphApiTokenExpired += ServiceConnection_GraphApiTokenExpired;
            _serviceConnection.SpotInUse += ServiceConnection_SpotInUse;
            _serviceConnection.ServiceConnected += ServiceConnection_ServiceConnected;
            _serviceConnection.ServiceDisconnected += ServiceConnection_ServiceDisconnected;
            _serviceConnection.PropertyChanged += ServiceConnection_PropertyChanged;
            _serviceConnection.Terminated += ServiceConnection_Terminated;
        }

        void ClearServiceConnection()
        {
            _serviceConnection.SpotServiceEvent -= ServiceConnection_SpotServiceEvent;
            _serviceConnection.ErrorEventHandler -= ServiceConnection_ErrorEventHandler;
            _serviceConnection.S4BCredentialsNeeded -= ServiceConnection_S4BCredentialsNeeded;
            _serviceConnection.GraphApiTokenExpired -= ServiceConnection_GraphApiTokenExpired;
            _serviceConnection.SpotInUse -= ServiceConnection_SpotInUse;
            _serviceConnection.ServiceConnected -= ServiceConnection_ServiceConnected;
            _serviceConnection.ServiceDisconnected -= ServiceConnection_ServiceDisconnected;
            _serviceConnection.PropertyChanged -= ServiceConnection_PropertyChanged;
            _serviceConnection.Terminated -= ServiceConnection_Terminated;

            _serviceConnection = null;
        }

        /// <summary>
        /// Waits one delay before each check and keeps polling until the current activity is a
        /// MainActivity, so an activity of another type keeps it waiting.
        /// </summary>
        async Task<MainActivity> WaitUntilMainActivityIsReady()
        {
            MainActivity mainActivity = null;

            while (mainActivity == null)
            {
                await Task.Delay(WAIT_DELAY);
                mainActivity = GetMainActivity();
            }

            return mainActivity;
        }

        /// <summary>
        /// Returns null when the plugin has no current activity or when that activity is of another
        /// type.
        /// </summary>
        MainActivity GetMainActivity() => Plugin.CurrentActivity.CrossCurrentActivity.Current?.Activity as MainActivity;

        /// <summary>
        /// Each forwarding handler raises the event again with this object as sender, so
        /// subscribers see the wrapper and not the connection.
        /// </summary>
        void ServiceConnection_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            PropertyChanged?.Invoke(this, e);
        }

        void ServiceConnection_ServiceDisconnected(object sender, EventArgs e)
        {
            ServiceDisconnected?.Invoke(this, e);
        }

        void ServiceConnection_ServiceConnected(object sender, EventArgs e)
        {
            ServiceConnected?.Invoke(this, e);
        }

        void ServiceConnection_SpotInUse(object sender, EventArgs e)
        {
            SpotInUse?.Invoke(this, e);
        }

        void ServiceConnection_GraphApiTokenExpired(object sender, EventArgs e)
        {
            GraphApiTokenExpired?.Invoke(this, e);
        }

        void ServiceConnection_S4BCredentialsNeeded(object sender, EventArgs e)
        {
            S4BCredentialsNeeded?.Invoke(this, e);
        }

        void ServiceConnection_ErrorEventHandler(object sender, ErrorEventArgs args)
        {
            ErrorEventHandler?.Invoke(this, args);
        }

        void ServiceConnection_SpotServiceEvent(object sender, SpotServiceEventArgs args)
        {
            SpotServiceEvent?.Invoke(this, args);
        }

        /// <summary>
        /// Without a connection this returns a null task rather than a completed one, so awaiting
        /// it before Start has finished would throw.
        /// </summary>
        public Task<bool> Initialise()
        {
            return _serviceConnection?.Initialise();
        }

        public void StartDevicesSearch()
        {
            _serviceConnection?.StartDevicesSearch();
        }

        public void StopDevicesSearch()
        {
            _serviceConnection?.StopDevicesSearch();
        }

        public string Uuid()
        {
            return _serviceConnection?.Uuid();
        }

        public Task<Model.Spot> FindSpot(int major, int minor)
        {
            return _serviceConnection?.FindSpot(major, minor);
        }

        public Task<Model.Spot> FindSpot(string identifier)
        {
            return _serviceConnection?.FindSpot(identifier);
        }

        public void Connect(Model.Spot spot)
        {
            _serviceConnection?.Connect(spot);
        }

        public void Connect(string connString)
        {
            _serviceConnection?.Connect(connString);
        }

        public void Disconnect(bool sendMessage = true)
        {
            _serviceConnection?.Disconnect(sendMessage);
        }

        public void Launch(string command)
        {
            _serviceConnection?.Launch(command);
        }

        public void Logout()
        {
            _serviceConnection?.Logout();
        }

        public void Login(bool onlySilent = false)
        {
            _serviceConnection?.Login(onlySilent);
        }

        public void SendS4BCredentials(string user, byte[] password)
        {
            _serviceConnection?.SendS4BCredentials(user, password);
        }

        public void OnAppResume()
        {
            _serviceConnection?.OnAppResume();
        }
    }
}
