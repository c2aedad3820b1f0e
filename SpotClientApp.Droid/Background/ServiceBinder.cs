/*
 * Exposes a ForegroundService to bound clients as an ISpotService by forwarding every call and
 * property to it. The constructor subscribes to the service's nine events and re-raises each one
 * with the binder as sender. When the service raises Terminated, the binder passes it on first and
 * then removes all its subscriptions, including the one for Terminated. Members use
 * null-conditional access, so with no service setters do nothing and getters return null, false or
 * Disconnected.
 */
using SpotClientApp.ViewModels;
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using Android.OS;
using SpotClientLib.Model;
using Java.Lang;

namespace SpotClientApp.Droid.Background
{
    using Spot = SpotClientLib.Model.Spot;

    public class ServiceBinder : Binder, ISpotService
    {

        /// <summary>
        /// Set only in the constructor and never cleared, so it stays referenced even after
        /// Terminated.
        /// </summary>
        public ForegroundService Service { get; private set; }

        /// <summary>
        /// Pass-through properties: a setter is dropped and a getter yields null, false or
        /// ServiceStatus.Disconnected when Service is null.
        /// </summary>
        public SpotsCollection Spots { set { if (Service != null) Service.Spots = value; } get { return Service?.Spots; } }

        public Spot CurrentSpot { get { return Service?.CurrentSpot; } set { if (Service != null) Service.CurrentSpot = value; } }

        public bool AutoDisconnect { get { return Service?.AutoDisconnect ?? false; } set { if (Service != null) Service.AutoDisconnect = value; } }

        public string Token { get { return Service?.Token; } set { if (Service != null) Service.Token = value; } }

        public ServiceStatus Status => Service?.Status ?? ServiceStatus.Disconnected;

        public bool IsConnecting => Service?.IsConnecting ?? false;

        public event SpotServiceEventHandler SpotServiceEvent;
        public event ErrorEventHandler ErrorEventHandler;
        public event EventHandler S4BCredentialsNeeded;
        public event EventHandler GraphApiTokenExpired;
        public event EventHandler SpotInUse;
        public event EventHandler ServiceConnected;
        public event EventHandler ServiceDisconnected;
        public event PropertyChangedEventHandler PropertyChanged;

        public event EventHandler Terminated;

        /// <summary>
        /// Subscribes to the same nine events that Service_Terminated removes. Keep the two lists
        /// matched, or a handler stays attached and that event keeps being forwarded after
        /// termination.
        /// </summary>
        public ServiceBinder(ForegroundService service)
        {
            Service = service;
            Service.SpotServiceEvent += Service_SpotServiceEvent;
            Service.ErrorEventHandler += Service_ErrorEventHandler;
            Service.S4BCredentialsNeeded += Service_S4BCredentialsNeeded;
            Service.GraphApiTokenExpired += Service_GraphApiTokenExpired;
            Service.SpotInUse += Service_SpotInUse;
            Service.ServiceConnected += Service_ServiceConnected;
            Service.ServiceDisconnected += Service_ServiceDisconnected;
            Service.PropertyChanged += Service_PropertyChanged;
            Service.Terminated += Service_Terminated;
        }

        /// <summary>
        /// Listeners such as ServiceConnection are notified before the binder detaches. The sender
        /// is the binder and the args are null rather than EventArgs.Empty. Removing handlers here
        /// does not affect the event currently being raised, because a C# event invokes the
        /// delegate list it held when raised.
        /// </summary>
        private void Service_Terminated(object sender, EventArgs e)
        {
            Terminated?.Invoke(this, null);

            Service.SpotServiceEvent -= Service_SpotServiceEvent;
            Service.ErrorEventHandler -= Service_ErrorEventHandler;
            Service.S4BCredentialsNeeded -= Service_S4BCredentialsNeeded;
            Service.GraphApiTokenExpired -= Service_GraphApiTokenExpired;
            Service.SpotInUse -= Service_SpotInUse;
            Service.ServiceConnected -= Service_ServiceConnected;
            Service.ServiceDisconnected -= Service_ServiceDisconnected;
            Service.PropertyChanged -= Service_PropertyChanged;
            Service.Terminated -= Service_Terminated;
        }

        /// <summary>
        /// Each forwarder swaps the sender for the binder and passes the original arguments through
        /// unchanged.
        /// </summary>
        private void Service_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            PropertyChanged?.Invoke(this, e);
        }

        private void Service_ServiceDisconnected(object sender, EventArgs e)
        {
            ServiceDisconnected?.Invoke(this, e);
        }

        private void Service_ServiceConnected(object sender, EventArgs e)
        {
            ServiceConnected?.Invoke(this, e);
        }

        private void Service_SpotInUse(object sender, EventArgs e)
        {
            SpotInUse?.Invoke(this, e);
        }

        private void Service_GraphApiTokenExpired(object sender, EventArgs e)
        {
            GraphApiTokenExpired?.Invoke(this, e);
        }

        private void Service_S4BCredentialsNeeded(object sender, EventArgs e)
        {
            S4BCredentialsNeeded?.Invoke(this, e);
        }

        private void Service_ErrorEventHandler(object sender, ErrorEventArgs args)
        {
            ErrorEventHandler?.Invoke(this, args);
        }

        private void Service_SpotServiceEvent(object sender, SpotServiceEventArgs args)
        {
            SpotServiceEvent?.Invoke(this, args);
        }

        /// <summary>
        /// Hands the caller's spot service to the foreground service; ServiceConnection calls this
        /// as soon as a bind succeeds.
        /// </summary>
        public void SetSpotService(ISpotService spotService)
        {
            Service?.SetSpotService(spotService);
        }
        /// <summary>
        /// Async members return the service's own task. Without a service they return null rather
        /// than a task, so callers that await need a bound service.
        /// </summary>
        public Task<bool> Initialise()
        {
            return Service?.Initialise();
        }

        /// <summary>
        /// Device search start and stop are forwarded as separate calls; any pairing between them
        /// is left to the service.
        /// </summary>
        public void StartDevicesSearch()
        {
            Service?.StartDevicesSearch();
        }

        public void StopDevicesSearch()
        {
            Service?.StopDevicesSearch();
        }

        public string Uuid()
        {
            return Service?.Uuid();
        }

        /// <summary>
        /// Two lookups, one by major/minor number pair and one by identifier string; each returns
        /// the service's task or null.
        /// </summary>
        public Task<Spot> FindSpot(int major, int minor)
        {
            return Service?.FindSpot(major, minor);
        }

        public Task<Spot> FindSpot(string identifier)
        {
            return Service?.FindSpot(identifier);
        }

        public void Connect(Spot spot)
        {
            Service?.Connect(spot);
        }

        public void Connect(string connString)
        {
            Service?.Connect(connString);
        }

        /// <summary>
        /// sendMessage, true by default, is passed through unchanged to the service's Disconnect.
        /// </summary>
        public void Disconnect(bool sendMessage = true)
        {
            Service?.Disconnect(sendMessage);
        }

        public void Launch(string command)
        {
            Service?.Launch(command);
        }

        public void Logout()
        {
            Service?.Logout();
        }

        public void Login(bool onlySilent = false)
        {
            Service?.Login(onlySilent);
        }

        /// <summary>
        /// User and password bytes are forwarded as given; nothing is stored on the binder.
        /// </summary>
        public void SendS4BCredentials(string user, byte[] password)
        {
            Service?.SendS4BCredentials(user, password);
        }

        public void OnAppResume()
        {
            Service?.OnAppResume();
        }
    }
}
