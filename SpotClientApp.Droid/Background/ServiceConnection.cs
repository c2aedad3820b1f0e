/*
 * Binds a client to ForegroundService and presents the result as an ISpotService. Android calls
 * OnServiceConnected, which keeps the binder only if it is a ServiceBinder, hands it the
 * ISpotService given to the constructor, subscribes to its nine events and raises Started. Events
 * flow from service to binder to this object, each hop replacing the sender. Every ISpotService
 * member goes through Binder with null-conditional access, so calls before binding or after
 * disconnection do nothing or return defaults.
 */
using Android.Content;
using Android.OS;
using SpotClientApp.ViewModels;
using SpotClientLib.Model;
using System;
using System.ComponentModel;
using System.Threading.Tasks;

namespace SpotClientApp.Droid.Background
{
    using Spot = SpotClientLib.Model.Spot;

    public class ServiceConnection : Java.Lang.Object, IBackgroundServiceConnection, ISpotService
    {

        #region Private Declarations
        /// <summary>
        /// Supplied at construction and passed to the binder on every successful connection, so a
        /// reconnect applies it again.
        /// </summary>
        ISpotService _spotService;
        #endregion

        #region Public Events
        /// <summary>
        /// Raised at the end of every OnServiceConnected, even when no ServiceBinder was obtained;
        /// subscribers should check IsConnected.
        /// </summary>
        public event EventHandler Started;
        public event EventHandler Terminated;
        #endregion

        #region Public Properties
        /// <summary>
        /// True only between a connect that produced a ServiceBinder and the next
        /// OnServiceDisconnected.
        /// </summary>
        public bool IsConnected { get; private set; }

        public ServiceBinder Binder { get; private set; }

        public event SpotServiceEventHandler SpotServiceEvent;
        public event ErrorEventHandler ErrorEventHandler;
        public event EventHandler S4BCredentialsNeeded;
        public event EventHandler GraphApiTokenExpired;
        public event EventHandler SpotInUse;
        public event EventHandler ServiceConnected;
        public event EventHandler ServiceDisconnected;
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Before binding or after disconnection, setters are ignored and getters return null,
        /// false or ServiceStatus.Disconnected.
        /// </summary>
        public SpotsCollection Spots { set { if (Binder != null) Binder.Spots = value; } get { return Binder?.Spots; } }
        public Spot CurrentSpot { get { return Binder?.CurrentSpot; } set { if (Binder != null) Binder.CurrentSpot = value; } }
        public bool AutoDisconnect { get { return Binder?.AutoDisconnect ?? false; } set { if (Binder != null) Binder.AutoDisconnect = value; } }
        public string Token { get { return Binder?.Token; } set { if (Binder != null) Binder.Token = value; } }
        public ServiceStatus Status => Binder?.Status ?? ServiceStatus.Disconnected;
        public bool IsConnecting => Binder?.IsConnecting ?? false;
        #endregion

        #region Constructors
        public ServiceConnection(ISpotService spotService)
        {
            IsConnected = false;
            Binder = null;
            _spotService = spotService;
        }
        #endregion

        public void OnServiceConnected(ComponentName name, IBinder service)
        {
            // The cast yields null for any binder of another type, leaving IsConnected false and
            // no events subscribed.
            Binder = service as ServiceBinder;
            IsConnected = Binder != null;
            if (IsConnected)
            {
                // Runs before the event subscriptions, so any event the binder raises
                // synchronously during this call is not forwarded.
                Binder.SetSpotService(_spotService);

                Binder.SpotServiceEvent += Binder_SpotServiceEvent;
                Binder.ErrorEventHandler += Binder_ErrorEventHandler;
                Binder.S4BCredentialsNeeded += Binder_S4BCredentialsNeeded;
                Binder.GraphApiTokenExpired += Binder_GraphApiTokenExpired;
                Binder.SpotInUse += Binder_SpotInUse;
                Binder.ServiceConnected += Binder_ServiceConnected;
                Binder.ServiceDisconnected += Binder_ServiceDisconnected;
                Binder.PropertyChanged += Binder_PropertyChanged;
                Binder.Terminated += Binder_Terminated;
            }
            // Started carries this connection as sender and null args.
            Started?.Invoke(this, null);
        }

        /// <summary>
        /// Android calls this when the bound service's connection is lost unexpectedly, not on a
        /// normal unbind. Removes the same nine handlers added on connect and drops the binder, so
        /// later calls fall back to defaults. Keep both lists matched.
        /// </summary>
        public void OnServiceDisconnected(ComponentName name)
        {
            IsConnected = false;

            Binder.SpotServiceEvent -= Binder_SpotServiceEvent;
            Binder.ErrorEventHandler -= Binder_ErrorEventHandler;
            Binder.S4BCredentialsNeeded -= Binder_S4BCredentialsNeeded;
            Binder.GraphApiTokenExpired -= Binder_GraphApiTokenExpired;
            Binder.SpotInUse -= Binder_SpotInUse;
            Binder.ServiceConnected -= Binder_ServiceConnected;
            Binder.ServiceDisconnected -= Binder_ServiceDisconnected;
            Binder.PropertyChanged -= Binder_PropertyChanged;
            Binder.Terminated -= Binder_Terminated;
            Binder = null;
        }

        /// <summary>
        /// Only forwards the event; Binder and IsConnected are left as they are, and only
        /// OnServiceDisconnected clears them.
        /// </summary>
        private void Binder_Terminated(object sender, EventArgs e)
        {
            Terminated?.Invoke(this, null);
        }

        /// <summary>
        /// Each forwarder re-raises with this connection as sender and passes the binder's
        /// arguments unchanged.
        /// </summary>
        private void Binder_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            PropertyChanged?.Invoke(this, e);
        }

        private void Binder_ServiceDisconnected(object sender, EventArgs e)
        {
            ServiceDisconnected?.Invoke(this, e);
        }

        private void Binder_ServiceConnected(object sender, EventArgs e)
        {
            ServiceConnected?.Invoke(this, e);
        }

        private void Binder_SpotInUse(object sender, EventArgs e)
        {
            SpotInUse?.Invoke(this, e);
        }

        private void Binder_GraphApiTokenExpired(object sender, EventArgs e)
        {
            GraphApiTokenExpired?.Invoke(this, e);
        }

        private void Binder_S4BCredentialsNeeded(object sender, EventArgs e)
        {
            S4BCredentialsNeeded?.Invoke(this, e);
        }

        private void Binder_ErrorEventHandler(object sender, ErrorEventArgs args)
        {
            ErrorEventHandler?.Invoke(this, args);
        }

        private void Binder_SpotServiceEvent(object sender, SpotServiceEventArgs args)
        {
            SpotServiceEvent?.Invoke(this, args);
        }

        /// <summary>
        /// Returns null instead of a task while unbound, so awaiting callers must check IsConnected
        /// first.
        /// </summary>
        public Task<bool> Initialise()
        {
            return Binder?.Initialise();
        }

        public void StartDevicesSearch()
        {
            Binder?.StartDevicesSearch();
        }

        public void StopDevicesSearch()
        {
            Binder?.StopDevicesSearch();
        }

        public string Uuid()
        {
            return Binder?.Uuid();
        }

        public Task<Spot> FindSpot(int major, int minor)
        {
            return Binder?.FindSpot(major, minor);
        }

        public Task<Spot> FindSpot(string identifier)
        {
            return Binder?.FindSpot(identifier);
        }

        /// <summary>
        /// Both Connect overloads, one taking a Spot and one a connection string, are silent no-ops
        /// while unbound.
        /// </summary>
        public void Connect(Spot spot)
        {
            Binder?.Connect(spot);
        }

        public void Connect(string connString)
        {
            Binder?.Connect(connString);
        }

        public void Disconnect(bool sendMessage = true)
        {
            Binder?.Disconnect(sendMessage);
        }

        public void Launch(string command)
        {
            Binder?.Launch(command);
        }

        public void Logout()
        {
            Binder?.Logout();
        }

        public void Login(bool onlySilent = false)
        {
            Binder?.Login(onlySilent);
        }

        public void SendS4BCredentials(string user, byte[] password)
        {
            Binder?.SendS4BCredentials(user, password);
        }

        /// <summary>
        /// Like every other call here it reaches the foreground service through the binder only
        /// while bound.
        /// </summary>
        public void OnAppResume()
        {
            Binder?.OnAppResume();
        }
    }
}
