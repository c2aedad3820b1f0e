/*
 * Runs the client side of the messaging link to a Spot. Outgoing commands go through a JSON
 * message protocol and are tagged with a GUID created once per process. Incoming messages from the
 * message service are turned into events. Initialize must run before any messages are heard: it
 * subscribes to the message service, starts that service as a client and starts a keepalive timer
 * that ticks once a second. On each tick, the timer either sends a keepalive to the current spot
 * or, when the last keepalive or accepted connect is more than two minutes old, asks the spot
 * service to disconnect.
 */
using System;
using Xamarin.Forms;
using SpotMessage;
using System.Timers;
using Serilog;
using SpotClientApp.ViewModels;

namespace SpotClientApp.Services
{
    public class Signaling : ISignaling
    {
        /// <summary>
        /// Measured in milliseconds, so 2 * 60 * 1000 = 120000. It is a mutable static, so changing
        /// it affects every instance.
        /// </summary>
        public static int KEEPALIVE_TIMEOUT = 2 * 60 * 1000; // 2 minutes.
        /// <summary>
        /// The tick period in milliseconds, so the timeout is checked about once a second and a
        /// keepalive goes out on every tick that does not disconnect.
        /// </summary>
        public static int KEEPALIVE_TIMER_INTERVAL = 1000;
        /// <summary>
        /// Generated once when the class is first used and sent as the sender ID with every
        /// outgoing command, so each app launch shows up as a new source.
        /// </summary>
        public static readonly string APP_INSTANCE_GUID = Guid.NewGuid().ToString();

        private readonly IMessageProtocol _jsonMessageProtocol;
        private readonly ISpotService _spotService;
        private readonly IMessageService _messageService;
        private Timer _keepAliveTimer;
        private readonly IAppVersionAndBuild _appVersionAndBuild;

        public event EventHandler<string> ConnectedReceived;
        public event EventHandler ConnectionRefusedReceived;
        public event EventHandler DisconnectReceived;
        public event EventHandler S4BCredentialsNeededReceived;
        public event EventHandler<string> TokenExpiredReceived;

        public bool Initialized { get; private set; } = false;

        /// <summary>
        /// Builds the JSON protocol on the same message service and gets the version info from
        /// Xamarin's DependencyService. An IAppVersionAndBuild must be registered there, or
        /// Initialize fails when it reads VersionNumber.
        /// </summary>
        public Signaling(
            ISpotService spotService,
            IMessageService messageService
            ) : this(spotService, messageService, new JsonMessageProtocol()
            {
                Service = messageService
            },
            DependencyService.Get<IAppVersionAndBuild>())
        {
        }

        public Signaling(
           ISpotService spotService,
           IMessageService messageService,
           IMessageProtocol jsonMessageProtocol,
           IAppVersionAndBuild appVersionAndBuild)
        {
            _spotService = spotService;
            _messageService = messageService;
            // Gives the message service this instance's GUID as its Source before anything is
            // initialized or sent.
            _messageService.Source = APP_INSTANCE_GUID;
            _jsonMessageProtocol = jsonMessageProtocol;
            _appVersionAndBuild = appVersionAndBuild;
        }

        public void Reset(string uuid, string spotReference)
        {
            _messageService.ResetAsClient(uuid, spotReference);
        }

        /// <summary>
        /// The handler is subscribed before InitAsClient so that no message arriving while the
        /// client starts is missed. The timer starts last, after the service is running.
        /// </summary>
        public void Initialize(string uuid, string spotReference)
        {
            _jsonMessageProtocol.CurrentAppVersion = _appVersionAndBuild.VersionNumber;
            _messageService.MessageReceived += MessageService_MessageReceived;
            _messageService.InitAsClient(uuid, spotReference);

            _keepAliveTimer = new Timer(KEEPALIVE_TIMER_INTERVAL);
            _keepAliveTimer.Elapsed += KeepAliveTimer_Elapsed;
            // With AutoReset set, the timer keeps firing every interval instead of only once.
            _keepAliveTimer.AutoReset = true;
            _keepAliveTimer.Enabled = true;
            Initialized = true;
        }

        /// <summary>
        /// A null spot reference quietly drops the command; each of the sender methods below uses
        /// the same guard.
        /// </summary>
        public void Connect(string spotReference, string token)
        {
            if (spotReference == null)
                return;

            _jsonMessageProtocol?.Connect(APP_INSTANCE_GUID, spotReference, token);
        }

        public void Disconnect(string spotReference)
        {
            if (spotReference == null)
                return;

            _jsonMessageProtocol?.Disconnect(APP_INSTANCE_GUID, spotReference);
        }

        public void SendS4BCredentials(string spotReference, string user, byte[] password)
        {
            if (spotReference == null)
                return;

            _jsonMessageProtocol?.SendS4BCredentials(APP_INSTANCE_GUID, spotReference, user, password);
        }

        public void Launch(string spotReference, string command)
        {
            if (spotReference == null)
                return;

            _jsonMessageProtocol?.Launch(APP_INSTANCE_GUID, spotReference, command);
        }

        public void DeviceLost(string spotReference)
        {
            if (spotReference == null)
                return;

            _jsonMessageProtocol.DeviceLost(APP_INSTANCE_GUID, spotReference);
        }

        /// <summary>
        /// MinValue means no keepalive or accepted connect has been seen yet. While it holds that
        /// value, the timer only sends keepalives and never times out.
        /// </summary>
        private DateTime _lastKeepAliveReceived = DateTime.MinValue;

        private void MessageService_MessageReceived(object sender, Message message)
        {
            switch (message.Command)
            {
                case JsonMessageProtocol.DISCONNECT_CMD:
                    DisconnectReceived?.Invoke(this, null);
                    break;
                case JsonMessageProtocol.S4B_CREDENTIALS_NEEDED_CMD:
                    S4BCredentialsNeededReceived?.Invoke(this, null);
                    break;
                case JsonMessageProtocol.TOKEN_EXPIRED_CMD:
                    // Passes the sender of the message on to the subscribers.
                    TokenExpiredReceived?.Invoke(this, message.Source);
                    break;
                case JsonMessageProtocol.KEEPALIVE_CMD:
                    _lastKeepAliveReceived = DateTime.UtcNow;
                    break;
                case JsonMessageProtocol.CONNECTED_CMD:
                    // The payload must parse as a bool ("True" or "False", in any case); any other
                    // text makes bool.Parse throw. When it is true, the keepalive clock is
                    // refreshed so the timeout counts from the moment of connecting.
                    if (bool.Parse(message.Payload))
                    {
                        _lastKeepAliveReceived = DateTime.UtcNow;
                        ConnectedReceived?.Invoke(this, message.Source);
                    }
                    else
                        ConnectionRefusedReceived?.Invoke(this, null);
                    break;
            }
        }

        private void KeepAliveTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Nothing is checked or sent while no spot is selected.
            if (_spotService.CurrentSpot == null)
                return;

            var timeSinceLastKeepAlive = DateTime.UtcNow - _lastKeepAliveReceived;

            // Example: if the last keepalive came 121 s ago, 121000 > 120000, so the spot service
            // disconnects; at 119 s a keepalive is sent instead. Duration() keeps the gap positive
            // if the system clock has moved backwards.
            if (_lastKeepAliveReceived != DateTime.MinValue && timeSinceLastKeepAlive.Duration().TotalMilliseconds > KEEPALIVE_TIMEOUT)
            {
                _spotService.Disconnect(sendMessage: true);
                // Resetting the clock stops later ticks from timing out again until a new
                // keepalive or connect arrives.
                _lastKeepAliveReceived = DateTime.MinValue;
            } 
            else
            {
                // Send Keepalive.
                _jsonMessageProtocol.KeepAlive(APP_INSTANCE_GUID, _spotService.CurrentSpot.Reference);
            }
        }
    }
}
