/*
 * Contract for finding and connecting to spots. Callers Initialise, search for devices, and look
 * up a spot by beacon major and minor or by identifier. They then Connect, Launch commands and
 * Disconnect. Status, IsConnecting and CurrentSpot expose the current state. Lifecycle steps,
 * errors, credential requests, token expiry and spot-in-use are reported through events.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using SpotClientLib.Model;

namespace SpotClientApp.ViewModels
{
    using Spot = SpotClientLib.Model.Spot;
    public enum ServiceStatus { Connected, Disconnected, NA }
    /// <summary>
    /// Kinds of spot service events: connection lifecycle steps plus beacon, device and token
    /// failures.
    /// </summary>
    public enum SpotServiceEventType { DISCONNECTED, BEACON_EXPIRED, BEACON_LOST, CONNECTING, CONNECTED, ERROR, DEVICE_NOT_FOUND, CANNOT_REQUEST_TOKEN, CANNOT_GET_TOKEN }
    public delegate void SpotServiceEventHandler(object sender, SpotServiceEventArgs args);

    public interface ISpotService : INotifyPropertyChanged
    {
        event SpotServiceEventHandler SpotServiceEvent;
        event ErrorEventHandler ErrorEventHandler;
        event EventHandler S4BCredentialsNeeded;
        event EventHandler GraphApiTokenExpired;
        event EventHandler SpotInUse;
        event EventHandler ServiceConnected;
        event EventHandler ServiceDisconnected;

        SpotsCollection Spots { get; set; }
        Spot CurrentSpot { get; set; }
        bool AutoDisconnect { get; set; }
        string Token { get; set; }
        ServiceStatus Status { get; }
        bool IsConnecting { get; }

        Task<bool> Initialise();
        void StartDevicesSearch();
        void StopDevicesSearch();
        string Uuid();
        Task<Spot> FindSpot(int major, int minor);
        Task<Spot> FindSpot(string identifier);
        void Connect(Spot spot);
        /// <summary>
        /// A second overload connects from a connection string instead of a resolved Spot.
        /// </summary>
        void Connect(string connString);
        void Disconnect(bool sendMessage = true);
        void Launch(string command);
        void Logout();
        void Login(bool onlySilent = false);
        void SendS4BCredentials(string user, byte[] password);
        void OnAppResume();
    }
}
