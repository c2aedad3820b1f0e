// Stand-in for the meeting-room device (a spot), which cannot be had here. It registers itself
// through Client.CreateSpot (stubs/SpotApi at SPOT_API_URL), prints its number and QR text, and
// answers the app over the broker (SPOT_BROKER_HOST) with the SpotMessage protocol: one app at a
// time holds it. Typed commands: credentials, expired, disconnect. Usage: SpotDevice [name]
using System;
using System.Text;
using System.Threading;
using Spot.Common;
using SpotClient;
using SpotMessage;

namespace SpotDevice
{
    public static class Program
    {
        // The key array the app gives Client (SpotService._clientApiKey).
        static readonly long[] ClientApiKey = { 0L, 0L, 0L, 0L, 0L, 0L, 0L, 0L };
        // The key the credentials screen encrypts the password with (CredentialsViewModel).
        static readonly TEA Tea = new TEA("Please enter here your installer code");
        static readonly object Gate = new object();
        static readonly RabbitService Service = new RabbitService();
        static readonly JsonMessageProtocol Protocol = new JsonMessageProtocol { Service = Service };
        static string reference;
        static string holder;

        public static int Main(string[] args)
        {
            var hardwareId = Guid.NewGuid().ToString();
            var spot = new Client(ClientApiKey).CreateSpot(args.Length > 0 ? args[0] : "Meeting room", "Floor 1", "Example", hardwareId, "device").Result;
            if (spot == null)
            {
                Console.WriteLine("Registration failed: is the spot directory at SPOT_API_URL running?");
                return 1;
            }
            reference = spot.Reference;
            var number = $"{spot.Major:D5}{spot.Minor:D5}";
            Console.WriteLine($"Spot {spot.Name} registered, reference {reference}");
            Console.WriteLine($"Number: {number}");
            Console.WriteLine($"QR: {SpotClientLib.Model.Spot.CLIENT_URLS_SCHEME[0]}{number}");

            Service.Source = reference;
            Service.MessageReceived += (s, m) => Handle(m);
            Service.ConnectionStatusChanged += (s, e) => Console.WriteLine($"Broker {e.Status}");
            Service.InitAsClient(hardwareId, reference);
            if (Service.Status != StatusType.Connected)
                Console.WriteLine("Broker not reached: is rabbitmq-server at SPOT_BROKER_HOST running?");
            using var keepAlive = new Timer(_ => { lock (Gate) if (holder != null) Protocol.KeepAlive(reference, holder); }, null, 10000, 10000);
            Console.WriteLine("Commands: credentials | expired | disconnect");

            string line;
            while ((line = Console.ReadLine()) != null)
                Type(line.Trim());
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }

        static void Handle(Message message)
        {
            lock (Gate)
            {
                if (message.Command == JsonMessageProtocol.CONNECT_CMD)
                {
                    var accepted = holder == null || holder == message.Source;
                    if (accepted)
                        holder = message.Source;
                    Protocol.Send(reference, message.Source, JsonMessageProtocol.CONNECTED_CMD, accepted.ToString());
                    Console.WriteLine($"{(accepted ? "Connected" : "Refused, in use:")} app {message.Source} version {message.Version} token {(string.IsNullOrEmpty(message.Payload) ? "none" : "received")}");
                    return;
                }
                if (message.Source != holder)
                    return;
                switch (message.Command)
                {
                    case JsonMessageProtocol.LAUNCH_CMD:
                        Console.WriteLine($"Launch: {message.Payload}");
                        break;
                    case JsonMessageProtocol.S4B_CREDENTIALS_CMD:
                        var (user, password) = JsonMessageProtocol.ReadCredentials(message.Payload);
                        Console.WriteLine($"Credentials: {user} {Encoding.UTF8.GetString(Tea.Decrypt(password))}");
                        break;
                    case JsonMessageProtocol.DISCONNECT_CMD:
                        holder = null;
                        Console.WriteLine($"Free ({message.Command} from app {message.Source})");
                        break;
                    // The app no longer hears this spot's beacon; it stays connected until it disconnects.
                    case JsonMessageProtocol.DEVICE_LOST_CMD:
                        Console.WriteLine($"Lost by app {message.Source}");
                        break;
                }
            }
        }

        static void Type(string command)
        {
            lock (Gate)
            {
                if (holder == null)
                {
                    Console.WriteLine("No app connected");
                    return;
                }
                switch (command)
                {
                    case "credentials":
                        Protocol.Send(reference, holder, JsonMessageProtocol.S4B_CREDENTIALS_NEEDED_CMD);
                        break;
                    case "expired":
                        Protocol.Send(reference, holder, JsonMessageProtocol.TOKEN_EXPIRED_CMD);
                        break;
                    case "disconnect":
                        Protocol.Disconnect(reference, holder);
                        holder = null;
                        Console.WriteLine("Free (disconnected here)");
                        return;
                    default:
                        Console.WriteLine("Commands: credentials | expired | disconnect");
                        return;
                }
                Console.WriteLine($"Sent {command} to app {holder}");
            }
        }
    }
}
