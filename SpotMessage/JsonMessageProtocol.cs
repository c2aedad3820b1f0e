/*
 * Sends each command as one serialized Message through Service. Every command method calls Send,
 * which fills in the command, the sender, CurrentAppVersion and an optional payload, then passes
 * the JSON text to Service for the destination. Service must be set before anything is sent. The
 * static ToMessage and ReadCredentials parse received text back.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace SpotMessage
{
    /// <summary>
    /// Each command travels through Service as one JSON Message addressed to its destination,
    /// carrying the sender, the app version and the payload.
    /// </summary>
    public class JsonMessageProtocol : IMessageProtocol
    {
        /// <summary>
        /// CONNECTED_CMD, S4B_CREDENTIALS_NEEDED_CMD and TOKEN_EXPIRED_CMD are not sent by any
        /// method here.
        /// </summary>
        public const string CONNECT_CMD = "CONNECT";
        public const string CONNECTED_CMD = "CONNECTED";
        public const string DISCONNECT_CMD = "DISCONNECT";
        public const string KEEPALIVE_CMD = "KEEPALIVE";
        public const string LAUNCH_CMD = "LAUNCH";
        public const string DEVICE_LOST_CMD = "DEVICE_LOST";
        public const string S4B_CREDENTIALS_CMD = "S4B_CREDENTIALS";
        public const string S4B_CREDENTIALS_NEEDED_CMD = "S4B_CREDENTIALS_NEEDED";
        public const string TOKEN_EXPIRED_CMD = "TOKEN_EXPIRED";

        public IMessageService Service { get; set; }
        public string CurrentAppVersion { get; set; }

        public void Connect(string source, string spotReference, string token)
        {
            Send(source, spotReference, CONNECT_CMD, token);
        }

        public void Disconnect(string source, string spotReference)
        {
            Send(source, spotReference, DISCONNECT_CMD);
        }

        /// <summary>
        /// The payload is a JSON object: User, and Password as base64.
        /// </summary>
        public void SendS4BCredentials(string source, string spotReference, string user, byte[] password)
        {
            // For example, user "a" with password bytes 1, 2, 3 gives the payload
            // {"User":"a","Password":"AQID"}.
            Send(source, spotReference, S4B_CREDENTIALS_CMD, JsonConvert.SerializeObject(new { User = user, Password = password }));
        }

        public void Launch(string source, string spotReference, string command)
        {
            Send(source, spotReference, LAUNCH_CMD, command);
        }

        public void DeviceLost(string source, string spotReference)
        {
            Send(source, spotReference, DEVICE_LOST_CMD);
        }

        public void KeepAlive(string source, string spotReference)
        {
            Send(source, spotReference, KEEPALIVE_CMD);
        }

        /// <summary>
        /// A command without a payload leaves Payload null in the serialized Message.
        /// </summary>
        public void Send(string source, string destination, string command, string payload = null)
        {
            Service.Send(destination, JsonConvert.SerializeObject(new Message
            {
                Command = command,
                Source = source,
                Version = CurrentAppVersion,
                Payload = payload
            }));
        }

        public static Message ToMessage(string json)
        {
            return JsonConvert.DeserializeObject<Message>(json);
        }

        public static (string User, byte[] Password) ReadCredentials(string payload)
        {
            var credentials = JObject.Parse(payload);
            // Casting the Password token to byte[] decodes the base64 text written by
            // SendS4BCredentials.
            return ((string)credentials["User"], (byte[])credentials["Password"]);
        }
    }
}
