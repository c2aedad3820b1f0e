/*
 * Keeps a list of nearby spots from beacon events and drives connecting to and disconnecting from
 * a spot through the signaling layer. Initialise must succeed first: it obtains the uuid used by
 * signaling resets and beacon scanning, and it starts the expiry timer. Beacon callbacks look
 * spots up by major and minor through the client, then edit the shared Spots collection on the
 * main thread under the static lock. That lock also guards the one-connect-at-a-time flag. A
 * connect starts a timeout and sends a request, and the connected, refused, disconnect and
 * token-expired signals then update CurrentSpot, clear the flag and raise the service events.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using SpotClientApp.Beacons;
using SpotClientApp.Notifications;
using SpotClientApp.Services;
using SpotClientApp.Wrappers;
using SpotClientLib.Model;
using SpotMessage;
using System.Timers;
using SpotClient;
using SpotGraph;
using Serilog;

namespace SpotClientApp.ViewModels
{
    public class SpotService : SpotClientLib.SpotServiceModel, ISpotService
    {
        #region events
        public event EventHandler S4BCredentialsNeeded;
        public event EventHandler GraphApiTokenExpired;
        public event SpotServiceEventHandler SpotServiceEvent;
        public event EventHandler SpotInUse;
        public event EventHandler ServiceConnected;
        public event EventHandler ServiceDisconnected;
        public event ErrorEventHandler ErrorEventHandler;
        #endregion

        #region properties
        private string _uuid;
        private string _spotReference;

        private bool _initialised;
        /// <summary>
        /// Repeating timer, started by Initialise, that drops expired spots found by Bluetooth.
        /// </summary>
        private Timer _spotTimer;
        /// <summary>
        /// One-shot timer armed when internet returns. It is replaced on each change, so only the
        /// latest one fires.
        /// </summary>
        private Timer _resetMessageServiceTimer;
        /// <summary>
        /// True from a connect request until it is connected, refused or timed out; Connect ignores
        /// calls while it is set.
        /// </summary>
        private bool _connecting;
        private Timer _connectingTimer;
        /// <summary>
        /// Fires once, AUTODISCONNECT_TIMEOUT after the current spot's beacon is lost or expires.
        /// </summary>
        private Timer _autoDisconnectTimer;
        private readonly IClient _client;
        private readonly ILogger _log = Log.ForContext<SpotService>();

        public bool IsStarted { get; private set; }
        public string TokenExpiredReference { get; private set; }
        /// <summary>
        /// Set when the current spot's beacon goes away, and cleared when that beacon is seen again
        /// or on disconnect. The auto-disconnect timer acts only if it is still true.
        /// </summary>
        public bool AutoDisconnect { get; set; }

        public bool IsConnecting { get { return _connecting; } }

        /// <summary>
        /// Milliseconds, as System.Timers.Timer takes them: 30 s before an automatic disconnect and
        /// 15 s for a connect to be answered.
        /// </summary>
        public static int AUTODISCONNECT_TIMEOUT = 30000;
        public static int CONNECTING_TIMEOUT = 15000;

        private static readonly int SpotIdLength = 10;

        /// <summary>
        /// Static, so every instance shares it. It guards the connecting flag and every Spots edit
        /// made through ExecuteOnMainThreadWithSpotsLock.
        /// </summary>
        private static readonly object _lock = new object();

        private static readonly long[] _clientApiKey = { 0L, 0L, 0L,
                                                        0L, 0L, 0L,
                                                        0L, 0L };

        public static int SPOT_TIMER_INTERVAL = SpotClientLib.Model.Spot.ExpireTimeout;
        #endregion

        private readonly IBeaconsScanner _beacons;
        private readonly IGraphAuth _graphAuth;
        private readonly ISignaling _signaling;

        private readonly IConnectivity _connectivity;
        private readonly IMessageService _messageService;

        /// <summary>
        /// Builds the default client, message service and connectivity, and passes null signaling
        /// so the main constructor creates one bound to this service.
        /// </summary>
        public SpotService(IBeaconsScanner beacons, IGraphAuth graphAuth) : this(new Client(_clientApiKey), beacons, graphAuth, new RabbitService(), null, new Connectivity()) { }

        public ServiceStatus Status { get; private set; } = ServiceStatus.Disconnected;

        #region constructors
        public SpotService(IClient client, IBeaconsScanner beacons, IGraphAuth graphAuth, IMessageService messageService, ISignaling signaling, IConnectivity connectivity)
        {
            _client = client;

            _graphAuth = graphAuth;
            _graphAuth.GraphAuthEvent += OnGraphAuthEvent;

            _beacons = beacons;

            _messageService = messageService;
            // A null signaling gets a Signaling wired to this service and the message service.
            _signaling = signaling ?? new Signaling(this, _messageService);

            _connectivity = connectivity;
            _connectivity.ConnectivityChanged += ConnectivityChanged;

            _messageService.ConnectionStatusChanged += MessageService_ConnectionStatusChanged;

            _signaling.ConnectedReceived += Signaling_ConnectedReceived;
            _signaling.ConnectionRefusedReceived += Signaling_ConnectionRefusedReceived;
            _signaling.DisconnectReceived += Signaling_DisconnectReceived;
            _signaling.S4BCredentialsNeededReceived += Signaling_S4BCredentialsNeededReceived;
            _signaling.TokenExpiredReceived += Signaling_TokenExpiredReceived;
        }
        #endregion

        #region app events
        public void OnAppResume()
        {
            // Replays the current network state on resume, so a link lost while suspended is reset
            // as if internet had just returned.
            ConnectivityChanged(this, new Xamarin.Essentials.ConnectivityChangedEventArgs(_connectivity.NetworkAccess, _connectivity.ConnectionProfiles));
        }
        #endregion

        #region connectivity changed event
        private void ConnectivityChanged(object sender, Xamarin.Essentials.ConnectivityChangedEventArgs e)
        {
            // Only full internet access schedules a reset; other states do nothing.
            if (e.NetworkAccess == Xamarin.Essentials.NetworkAccess.Internet)
            {
                StartResetMessageServiceTimer();
            }
        }

        private void StartResetMessageServiceTimer()
        {
            // A pending reset is stopped so that only the newest change leads to one.
            if (_resetMessageServiceTimer != null)
            {
                _resetMessageServiceTimer.Stop();
                _resetMessageServiceTimer = null;
            }

            _resetMessageServiceTimer = new Timer(20000); // give it a little time to setup listeners and everything else
            _resetMessageServiceTimer.Elapsed += ResetMessageServiceTimer_Elapsed;
            _resetMessageServiceTimer.AutoReset = false;
            _resetMessageServiceTimer.Enabled = true;
        }

        private void ResetMessageServiceTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                _resetMessageServiceTimer = null;

                // Nothing is done if internet went away again during the 20 s or the message
                // service has already reconnected.
                if (_connectivity.NetworkAccess != Xamarin.Essentials.NetworkAccess.Internet
                    || _messageService.Status == StatusType.Connected)
                {
                    return;
                }

                // _spotReference is set by ConnectMessages, so a reset happens only after a
                // connect has been attempted.
                if (!string.IsNullOrEmpty(_spotReference))
                {
                    _signaling.Reset(_uuid, _spotReference);
                }
            }
            catch (Exception ex)
            {
                _log.Error(ex, ex.Message);
            }
        }
        #endregion

        #region message service events service
        private void MessageService_ConnectionStatusChanged(object sender, ConnectionStatusEventArgs e)
        {
            // Statuses other than Connected and Disconnected leave Status unchanged and raise no
            // event.
            switch (e.Status)
            {
                case StatusType.Connected:
                    Status = ServiceStatus.Connected;
                    ServiceConnected?.Invoke(this, null);
                    break;
                case StatusType.Disconnected:
                    Status = ServiceStatus.Disconnected;
                    ServiceDisconnected?.Invoke(this, null);
                    break;
            }
        }
        #endregion

        #region error notify
        /// <summary>
        /// Raises a generic ERROR service event and a detailed error event with the code, then logs
        /// the description as a warning.
        /// </summary>
        private void ErrorNotify(ErrorCodes code, string devDescription)
        {
            SpotServiceEvent?.Invoke(this, new SpotServiceEventArgs { Type = SpotServiceEventType.ERROR });
            ErrorEventHandler?.Invoke(this, new ErrorEventArgs { Code = code, DevDescription = devDescription });
            _log.Warning(devDescription);
        }
        #endregion

        #region GraphAuth event
        private void OnGraphAuthEvent(object sender, GraphAuthEventArgs args)
        {
            if (args.Token != null && args.Token == Token)
            {
                // User already logged with the same account
                return;
            }

            if (args.Token == null)
            {
                // User logged out
                Token = null;
                return;
            }

            // The new token is stored first, so the reconnect below sends it to the spot.
            Token = args.Token;

            // User logged in, force connection
            if (CurrentSpot != null)
            {
                Connect(CurrentSpot);
            }
        }
        #endregion

        #region properties
        public Task<SpotClientLib.Model.Spot> FindSpot(string identifier)
        {
            if (identifier.Length != SpotIdLength)
            {
                // A Task holding null, as for a number that no spot has.
                return Task.FromResult<SpotClientLib.Model.Spot>(null);
            }

            int major;
            int minor;
            // The ten characters split into two five-digit halves: "0001200034" gives major 12 and
            // minor 34. A half that is not a number becomes 0, since TryParse yields zero on
            // failure.
            int.TryParse(identifier.Substring(0, 5), out major);
            int.TryParse(identifier.Substring(5, 5), out minor);

            return FindSpot(major, minor);
        }

        /// <summary>
        /// Copies the client's answer into a new model Spot. The result is null when there is no
        /// client or no match.
        /// </summary>
        public async Task<SpotClientLib.Model.Spot> FindSpot(int major, int minor)
        {
            SpotClientLib.Model.Spot spot = null;

            if (_client != null)
            {
                var clientSpot = await _client.FindSpot(major, minor);

                if (clientSpot != null)
                {
                    spot = new SpotClientLib.Model.Spot
                    {
                        Name = clientSpot.Name,
                        Reference = clientSpot.Reference,
                        Major = clientSpot.Major,
                        Minor = clientSpot.Minor,
                        Location = clientSpot.Location,
                        Room = clientSpot.Room,
                        HardwareId = clientSpot.HardwareId,
                        Flavour = clientSpot.Flavour
                    };
                }
            }

            return spot;
        }

        /// <summary>
        /// Returns true at once when already initialised. If the hello call gives no answer it
        /// returns false and leaves the service uninitialised, so a later call tries again.
        /// </summary>
        public async Task<bool> Initialise()
        {
            if (_initialised)
            {
                return true;
            }

            var welcome = await _client.SayHello();
            if (welcome == null) return false;

            _uuid = welcome.Uuid;
            // The uuid from the hello answer is kept; every signaling reset and beacon
            // initialisation uses it.
            _signaling.Initialize(_uuid, string.Empty);

            // Runs every SPOT_TIMER_INTERVAL ms, which equals Spot.ExpireTimeout.
            _spotTimer = new Timer(SPOT_TIMER_INTERVAL);
            _spotTimer.Elapsed += OnTimedEvent;
            _spotTimer.AutoReset = true;
            _spotTimer.Enabled = true;
            AutoDisconnect = false;

            _initialised = true;

            return true;
        }

        private void OnTimedEvent(Object source, ElapsedEventArgs e)
        {
            ExecuteOnMainThreadWithSpotsLock(
                    () =>
                    {
                        // A copy is enumerated so spots can be removed from Spots inside the loop.
                        // Only expired spots found by Bluetooth are dropped, so spots added from
                        // the devices list stay.
                        foreach (var spot in Spots.ToList())
                        {
                            if (spot != null && spot.HasExpired())
                            {
                                if (spot.BluetoothFound)
                                {
                                    _log.Debug("Spot has expired");
                                    // Losing the current spot starts the auto-disconnect countdown
                                    // instead of disconnecting at once, so the beacon has time to
                                    // reappear.
                                    if (Equals(spot, CurrentSpot))
                                    {
                                        _log.Debug("Spot is CurrentSpot, disconnecting due to timeout");
                                        LaunchAutoDisconnectTimer();
                                        SpotServiceEvent?.Invoke(this, new SpotServiceEventArgs { Type = SpotServiceEventType.BEACON_EXPIRED });
                                    }

                                    _log.Debug("Remove Spot");
                                    Spots.Remove(spot);
                                }
                            }
                        }
                    });
        }

        private void LaunchAutoDisconnectTimer()
        {
            // Tells the spot over signaling that this device lost it before the countdown starts.
            _signaling.DeviceLost(CurrentSpot?.Reference);

            AutoDisconnect = true;

            // Each call makes a new timer and ends the one before, so only the last loss counts.
            _autoDisconnectTimer?.Dispose();
            var timer = _autoDisconnectTimer = new Timer(AUTODISCONNECT_TIMEOUT);
            timer.Elapsed += (o, ea) =>
            {
                if (AutoDisconnect)
                {
                    // Disconnect(true) also sends the disconnect message. If the beacon was seen
                    // again or a disconnect happened meanwhile, AutoDisconnect is false and
                    // nothing happens.
                    Disconnect(true);
                }
            };
            timer.AutoReset = false;
            timer.Enabled = true;
        }

        private async void Beacon_BeaconLost(object sender, BeaconEventArgs args)
        {
            _log.Debug($"Beacon lost {args.Uuid} {args.Major} {args.Minor}");

            // The lookup awaits the client before the Spots edit is queued to the main thread.
            var spot = await FindSpot(args.Major, args.Minor);

            ExecuteOnMainThreadWithSpotsLock(
                () =>
                {
                    if (spot != null && Spots != null)
                    {
                        spot.BluetoothFound = true;
                        if (Spots.Contains(spot))
                        {
                            _log.Debug("Spot " + spot.Name + " removed");
                            Spots.Remove(spot);

                            if (Equals(spot, CurrentSpot) && CurrentSpot.BluetoothFound)
                            {
                                LaunchAutoDisconnectTimer();
                                SpotServiceEvent?.Invoke(this, new SpotServiceEventArgs { Type = SpotServiceEventType.BEACON_LOST });
                            }
                        }
                        else
                        {
                            _log.Debug("Spot " + spot.Name + " doesn't exist");
                        }
                    }
                    else
                    {
                        _log.Warning($"Unable to load spot for {args.Uuid} {args.Major} {args.Minor}");

                    }
                });
        }

        private async void Beacon_BeaconFound(object sender, BeaconEventArgs args)
        {
            if (args == null)
            {
                return;
            }

            _log.Debug($"Beacon found near by {args.Uuid} {args.Major} {args.Minor}");

            var date = DateTime.Now;
            var diff = DateTime.Now - date;

            var spot = await FindSpot(args.Major, args.Minor);

            if (spot == null)
            {
                _log.Debug($"Spot is null using {args.Uuid} {args.Major} {args.Minor}");
                return;
            }

            _log.Debug($"Spot {spot} in {diff}");

            // A beacon of the current spot seen during the countdown cancels it. The match is by
            // reference, because the looked-up Spot is a new object.
            if (AutoDisconnect)
            {
                if (spot.Reference == CurrentSpot?.Reference)
                {
                    AutoDisconnect = false;
                }
            }

            ExecuteOnMainThreadWithSpotsLock(
                    () =>
                    {
                        // Three cases. A known major and minor refreshes LastTime, so the expiry
                        // timer keeps the entry. The same hardware id and flavour under a new
                        // major and minor replaces the entry at its index. Otherwise the spot is
                        // added and the scanner is told that ranging found a beacon.
                        var index = Spots.IndexByMajorMinor(args.Major, args.Minor);
                        if (index >= 0)
                        {
                            Spots[index].LastTime = DateTime.Now;
                            Spots[index].BluetoothFound = true;
                            Spots.SetProximity(args.Proximity, index);
                        }
                        else
                        {
                            index = Spots.IndexByHardwareIdFlavour(spot.HardwareId, spot.Flavour);

                            if (index >= 0)
                            {
                                Spots.ReplaceSpot(spot, index);
                            }
                            else
                            {
                                _log.Debug("Spot " + spot.Name + " added");
                                spot.BluetoothFound = true;
                                spot.Proximity = args.Proximity;
                                Spots.Add(spot);

                                _beacons.NotifyBeaconFound(BeaconFoundType.Ranging);
                            }
                        }
                    });
        }

        public string Uuid()
        {
            return _uuid;
        }

        /// <summary>
        /// Checks run in order: empty string, unknown scheme, no internet, then lookup; each
        /// failure raises an error event and stops. With a scheme prefix P, "P0001200034" loses P
        /// and then looks up major 12 and minor 34.
        /// </summary>
        public async void Connect(string connString)
        {
            if (string.IsNullOrEmpty(connString))
            {
                ErrorNotify(ErrorCodes.NULL_SPOT_URL, "ConnString is null or empty");
                return;
            }

            if (!IsValidClientUrlScheme(connString))
            {
                ErrorNotify(ErrorCodes.BAD_SPOT_URL, "ConnString is not valid");
                return;
            }

            if (_connectivity.NetworkAccess != Xamarin.Essentials.NetworkAccess.Internet)
            {
                ErrorNotify(ErrorCodes.NO_INTERNET, "We haven't internet access!");
                return;
            }

            SpotClientLib.Model.Spot spot;
            connString = RemoveClientUrlScheme(connString);

            spot = await FindSpot(connString);

            if (spot == null)
            {
                ErrorNotify(ErrorCodes.SPOT_NOT_FOUND, "Spot not found, connString " + connString);
                return;
            }

            // The spot connect runs on a pool thread; it checks internet again and applies the
            // single-connect guard.
            Task.Run(() => Connect(spot));
        }

        public void Connect(SpotClientLib.Model.Spot spot)
        {
            if (spot == null)
            {
                ErrorNotify(ErrorCodes.NULL_SPOT, "Spot not found (is null)");
                return;
            }

            if (_connectivity.NetworkAccess != Xamarin.Essentials.NetworkAccess.Internet)
            {
                ErrorNotify(ErrorCodes.NO_INTERNET, "We haven't internet access!");
                return;
            }

            // Only one connect at a time; _connecting is cleared by connected, refused or the
            // connecting timeout. Checked and set under the lock, so two calls at once start one.
            lock (_lock)
            {
                if (_connecting)
                {
                    return;
                }

                _connecting = true;
            }

            // If it's not found and it's from devices list, add it first.
            // If the token has expired, so all the spots are in the list
            if (!spot.BluetoothFound && spot.Reference != TokenExpiredReference)
            {
                // Signaling_ConnectedReceived finds CurrentSpot by reference in Spots, so a spot
                // chosen from the devices list is added before the request goes out.
                // ConnectMessages runs inside the same queued action to keep that order.
                ExecuteOnMainThreadWithSpotsLock(
                                                    () =>
                                                    {
                                                        if (!Spots.ContainsSpotByReference(spot))
                                                        {
                                                            Spots.Add(spot);
                                                        }

                                                        ConnectMessages(spot);
                                                    });
            }
            else
            {
                ConnectMessages(spot);
            }
        }

        /// <summary>
        /// Runs on a pool thread. The timeout starts first so that a lost answer still clears the
        /// connecting flag. Signaling is then reset for this spot, and the reference is kept for
        /// resets after a network return. CONNECTING is raised, and finally the request is sent
        /// with the current token.
        /// </summary>
        private void ConnectMessages(SpotClientLib.Model.Spot spot)
        {
            Task.Run(() =>
            {
                StartConnectingTimer();
                _signaling.Reset(_uuid, spot.Reference);
                _spotReference = spot.Reference;
                SpotServiceEvent?.Invoke(this, new SpotServiceEventArgs { Type = SpotServiceEventType.CONNECTING });
                _signaling.Connect(spot?.Reference, Token);
            });
        }

        private void StartConnectingTimer()
        {
            // A running timer is kept, so a repeated connect does not extend the 15 s limit.
            if (_connectingTimer != null)
            {
                return;
            }
            _connectingTimer = new Timer(CONNECTING_TIMEOUT);
            _connectingTimer.Elapsed += ConnectingTimer_Elapsed;
            _connectingTimer.AutoReset = false;
            _connectingTimer.Enabled = true;
        }

        private void StopConnectingTimer()
        {
            if (_connectingTimer == null)
            {
                return;
            }

            // Detached, stopped, disposed and nulled, so the next StartConnectingTimer creates a
            // new one.
            _connectingTimer.Elapsed -= ConnectingTimer_Elapsed;
            _connectingTimer.Stop();
            _connectingTimer.Dispose();
            _connectingTimer = null;
        }

        private void ConnectingTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Clearing the flag lets Connect accept a new attempt after the TIMEOUT error.
            _connecting = false;
            ErrorNotify(ErrorCodes.TIMEOUT, "Connecting spot timeout");
            StopConnectingTimer();
        }

        public void Disconnect(bool sendMessage = true)
        {
            // With no current spot nothing is done, and no message is sent.
            if (CurrentSpot != null)
            {
                // A pending auto-disconnect ends with this connection, so it cannot drop the next one.
                AutoDisconnect = false;
                // False is passed when the spot itself ended the session, so no message goes back
                // to it.
                if (sendMessage)
                {
                    _signaling.Disconnect(CurrentSpot?.Reference);
                }

                // A spot not found by Bluetooth is in Spots only because Connect added it, so it
                // is removed. Its removal and the clearing of CurrentSpot are queued together
                // under the lock.
                if (!CurrentSpot.BluetoothFound)
                {
                    ExecuteOnMainThreadWithSpotsLock(
                        () =>
                        {
                            Spots.Remove(CurrentSpot);
                            CurrentSpot = null;
                        });
                }
                else
                {
                    CurrentSpot = null;
                }
            }
        }

        public void StartDevicesSearch()
        {
            // Guards against subscribing the beacon handlers twice.
            if (IsStarted)
            {
                return;
            }

            if (_beacons == null)
            {
                _log.Error("Beacon is null");
                return;
            }

            _beacons.BeaconFound += Beacon_BeaconFound;
            _beacons.BeaconLost += Beacon_BeaconLost;

            // Uses the uuid obtained by Initialise.
            _beacons.Initialise(Uuid());

            IsStarted = true;
        }

        public void StopDevicesSearch()
        {
            if (!IsStarted || _beacons == null)
            {
                return;
            }

            _beacons.BeaconFound -= Beacon_BeaconFound;
            _beacons.BeaconLost -= Beacon_BeaconLost;
            _beacons.Shutdown();
            // Cleared now, so a start that comes before the queued clear below starts again.
            IsStarted = false;

            // Found spots are dropped on the main thread under the lock, like other Spots edits.
            ExecuteOnMainThreadWithSpotsLock(() =>
            {
                Spots.Clear();
            });
            
        }

        public void SendS4BCredentials(string user, byte[] password)
        {
            _signaling.SendS4BCredentials(CurrentSpot?.Reference, user, password);
        }

        public void Launch(string command)
        {
            _signaling.Launch(CurrentSpot?.Reference, command);
        }

        #region login/logout
        public void Logout()
        {
            // Disconnects from the current spot, sending the message, then signs out of the graph
            // account.
            Disconnect();
            _graphAuth?.SignOut();
        }

        public void Login(bool onlySilent = false)
        {
            _graphAuth?.SignIn(onlySilent ? SignInType.ONLY_SILENT : SignInType.NORMAL);
        }
        #endregion

        #region signaling events
        private void Signaling_TokenExpiredReceived(object sender, string source)
        {
            // The reference is kept so Connect does not re-add that spot, and so the next
            // connected signal for it refreshes CurrentSpot bindings.
            TokenExpiredReference = source;
            GraphApiTokenExpired?.Invoke(this, null);
        }

        private void Signaling_S4BCredentialsNeededReceived(object sender, EventArgs e)
        {
            S4BCredentialsNeeded?.Invoke(this, null);
        }

        private void Signaling_DisconnectReceived(object sender, EventArgs e)
        {
            // The spot ended the session, so local state is cleared without sending a disconnect
            // back.
            Disconnect(false);
            SpotServiceEvent?.Invoke(this, new SpotServiceEventArgs { Type = SpotServiceEventType.DISCONNECTED });
        }

        private void Signaling_ConnectionRefusedReceived(object sender, EventArgs e)
        {
            // A refusal means the spot is in use. The timeout stops, SpotInUse and DISCONNECTED
            // are raised, and a new connect is allowed.
            StopConnectingTimer();
            SpotInUse?.Invoke(this, null);
            SpotServiceEvent?.Invoke(this, new SpotServiceEventArgs { Type = SpotServiceEventType.DISCONNECTED });
            _connecting = false;
        }

        private void Signaling_ConnectedReceived(object sender, string spotReference)
        {
            StopConnectingTimer();

            lock (_lock)
            {
                // A different reference selects the matching spot from Spots, or null if none
                // matches. The same reference after a token-expired reconnect only raises a change
                // so views re-read it.
                if (CurrentSpot?.Reference != spotReference)
                {
                    CurrentSpot = Spots.FirstOrDefault(spot => spot?.Reference == spotReference);
                }
                else if(TokenExpiredReference == CurrentSpot?.Reference)
                {
                    OnPropertyChanged("CurrentSpot");
                }
            }
            SpotServiceEvent?.Invoke(this, new SpotServiceEventArgs { Type = SpotServiceEventType.CONNECTED });
            // Ends token-expired handling and frees Connect for the next attempt.
            TokenExpiredReference = null;
            _connecting = false;
        }
        #endregion

        #region utility
        /// <summary>
        /// Every Spots edit is queued to the main thread and run under the static lock, so edits
        /// from timers, beacon callbacks and connects never overlap. The call returns before the
        /// action runs.
        /// </summary>
        private void ExecuteOnMainThreadWithSpotsLock(Action action)
        {
            Xamarin.Forms.Device.BeginInvokeOnMainThread(
                () =>
                {
                    lock (_lock)
                    {
                        action();
                    }
                }
            );
        }

        private bool IsValidClientUrlScheme(string url)
        {
            // True when the string starts with any of the known client schemes.
            return SpotClientLib.Model.Spot.CLIENT_URLS_SCHEME.Where(c => url.StartsWith(c)).Any();
        }

        private string RemoveClientUrlScheme(string url)
        {
            // The first matching scheme is removed. With no match the result is empty, which
            // FindSpot rejects as the wrong length.
            var clientUrlscheme = SpotClientLib.Model.Spot.CLIENT_URLS_SCHEME.Where(c => url.StartsWith(c)).ToArray();
            if (clientUrlscheme.Length > 0)
            {
                return url.Replace(clientUrlscheme[0], "");
            }

            return string.Empty;
        }
        #endregion
        #endregion
    }
}
