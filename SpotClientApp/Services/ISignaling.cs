/*
 * Signaling channel to a spot. Commands go out keyed by spot reference, and incoming messages
 * arrive as events: connected, refused, disconnect, S4B credentials needed and token expired.
 * Initialize and Reset take the UUID and reference, Initialized reports whether setup has
 * happened, and passwords are passed as bytes.
 */
using System;

namespace SpotClientApp.Services
{
    public interface ISignaling
    {
        event EventHandler<string> ConnectedReceived;
        event EventHandler ConnectionRefusedReceived;
        event EventHandler DisconnectReceived;
        event EventHandler S4BCredentialsNeededReceived;
        event EventHandler<string> TokenExpiredReceived;

        bool Initialized { get; }

        void Initialize(string uuid, string spotReference);
        void Connect(string spotReference, string token);
        void Disconnect(string spotReference);
        void SendS4BCredentials(string spotReference, string user, byte[] password);
        void Launch(string spotReference, string command);
        void DeviceLost(string spotReference);
        void Reset(string uuid, string spotReference);
    }
}
