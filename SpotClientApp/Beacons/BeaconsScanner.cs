/*
 * Turns a stream of ranged beacon readings into throttled BeaconFound and BeaconLost events.
 * Initialise builds the region from the UUID and starts the location observer. When the observer
 * raises Authorized, ranging and monitoring start once, guarded by the subscription field. Each
 * reading is moved to the main thread and classified by a per-(major, minor) miss counter as
 * Found, Lost or Indetermined. It then passes a per-(major, minor, status) time throttle before an
 * event is raised. Shutdown stops monitoring, clears the counters and drops the subscription, so a
 * later Authorized starts everything again.
 */
using System;
using SpotClientApp.Location;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq;
using Serilog;
using Shiny.Beacons;
using SpotClientApp.Notifications;
using Xamarin.Forms;
using SpotClientLib.Model;

namespace SpotClientApp.Beacons
{
    public class BeaconsScanner : IBeaconsScanner, IBeaconNotification
    {
        public static int MAX_UNKNOWN_PROXIMITY = 20; // Maximum number of continuous Unkown Proximity before Lost event fired
        /// <summary>
        /// Minimum gap in milliseconds between two events of the same status for the same beacon; a
        /// gap of exactly this value is still suppressed.
        /// </summary>
        public static int MILISECONDS_BETWEEN_EVENTS = 500;
        /// <summary>
        /// Indetermined readings are classified and throttled but never raised as events.
        /// </summary>
        enum BeaconStatus { Found, Lost, Indetermined };

        readonly ILogger _log = Log.ForContext<BeaconsScanner>();

        private readonly ILocationObserver _locationObserver;
        private readonly IBeaconRangingManager _beaconRangingManager;
        private readonly IBeaconMonitoringManager _beaconMonitoringManager;
        private readonly IBeaconNotification _beaconNotification;
        private readonly Dictionary<Tuple<int, int>, int> _unkownProximityCount = new Dictionary<Tuple<int, int>, int>(); //Count of continuous unknown proximity beacons
        /// <summary>
        /// Time of the last accepted event per ((major, minor), status); Found and Lost are
        /// throttled independently, so a Lost can follow a Found at once.
        /// </summary>
        private readonly Dictionary<Tuple<Tuple<int, int>, BeaconStatus>, DateTime> _lastEventTime = new Dictionary<Tuple<Tuple<int, int>, BeaconStatus>, DateTime>();
        /// <summary>
        /// Non-null while ranging is active, and doubles as the guard that stops a repeated
        /// Authorized from subscribing again.
        /// </summary>
        private IDisposable _scanSub = null;
        private string _uuid;
        private BeaconRegion _spotBeaconRegion;

        public event BeaconEventHandler BeaconFound;
        public event BeaconEventHandler BeaconLost;

        public BeaconsScanner(
            ILocationObserver locationObserver,
            IBeaconRangingManager beaconRangingManager,
            IBeaconMonitoringManager beaconMonitoringManager,
            IBeaconNotification beaconNotification)
        {

            _locationObserver = locationObserver;
            // Attached here, before Initialise starts the observer, so no Authorized raised from
            // then on is missed.
            _locationObserver.Authorized += LocationObserver_Authorized;

            _beaconRangingManager = beaconRangingManager;
            _beaconMonitoringManager = beaconMonitoringManager;
            _beaconNotification = beaconNotification;
        }

        public void Initialise(string uuid)
        {
            _uuid = uuid;
            // new Guid throws FormatException for a malformed uuid, and the observer is not
            // initialised in that case.
            _spotBeaconRegion = new BeaconRegion("Spot Beacon", new Guid(_uuid), 0, 0);
            _locationObserver.Initialise();
        }

        private void LocationObserver_Authorized(object sender, EventArgs e)
        {
            // Ranging is already running, so repeated authorizations are ignored to avoid a
            // duplicate subscription.
            if (_scanSub != null)
            {
                return;
            }
            StartRanging();

            StartMonitoring();
        }

        void StartRanging()
        {
            try
            {
                // Each reading is dispatched to the main thread, so the dictionary updates in
                // DidRangeBeacon and the event handlers run there rather than on the thread that
                // emits the reading.
                _scanSub = _beaconRangingManager
                    .WhenBeaconRanged(_spotBeaconRegion)
                    .Subscribe(beacon => Device.BeginInvokeOnMainThread(() => DidRangeBeacon(beacon)));
            }
            catch (Exception exception)
            {
                // On failure _scanSub stays null, so the next Authorized tries ranging again.
                _log.Error(exception, "Cannot start beacon ranging");
            }
        }

        Task StartMonitoring()
        {
            return _locationObserver.StartMonitoring(_beaconMonitoringManager, _spotBeaconRegion);
        }

        public void DidRangeBeacon(Beacon beacon)
        {
            // Classification runs before throttling, so the miss counter advances on every reading
            // even when no event is raised.
            BeaconStatus status = DetermineBeaconStatus(beacon);
            if (!CanSendEventForBeacon(beacon, status))
            {
                return;
            }

            switch (status)
            {
                case BeaconStatus.Found:
                    BeaconFound?.Invoke(this, new BeaconEventArgs
                    {
                        Uuid = beacon.Uuid.ToString(),
                        Major = beacon.Major,
                        Minor = beacon.Minor,
                        Proximity = ToBLEProximity(beacon.Proximity)
                    });
                    break;
                case BeaconStatus.Lost:
                    // Lost carries the proximity of the last reading, which is never Immediate or
                    // Near because those readings are classified as Found.
                    BeaconLost?.Invoke(this, new BeaconEventArgs
                    {
                        Uuid = beacon.Uuid.ToString(),
                        Major = beacon.Major,
                        Minor = beacon.Minor,
                        Proximity = ToBLEProximity(beacon.Proximity)
                    });
                    break;
            }
        }

        /// <summary>
        /// Any value outside the four known ones maps to Unknown.
        /// </summary>
        private BLEProximity ToBLEProximity(Proximity proximity) => proximity switch
        {
            Proximity.Unknown => BLEProximity.Unknown,
            Proximity.Immediate => BLEProximity.Immediate,
            Proximity.Near => BLEProximity.Near,
            Proximity.Far => BLEProximity.Far,
            _ => BLEProximity.Unknown,
        };

        /// <summary>
        /// Determines the Beacon Status Found, Lost of Indetermined
        /// When the Beacon is start to be detected
        /// The Proximity of the beacon can only be determined after X miliseconds once the beacon is detected. 
        /// For that reason when the Beacon changes from Unknown to a determine Proximity value is when the 
        /// Beacon Found event will be fired.
        /// The Beacon Lost event will be fired once the Proximity is Unkown X times in a row
        /// </summary>
        private BeaconStatus DetermineBeaconStatus(Beacon beacon)
        {
            _log.Debug($"IsBeaconFound beacon.Proximity={beacon.Proximity}");
            // The key is major and minor only; the UUID is not part of it.
            Tuple<int, int> key = new Tuple<int, int>(beacon.Major, beacon.Minor);
            // Immediate or Near is always Found. Far is Found only while the counter is 0, which
            // means the previous reading was Found. Near then Far gives Found, Found; Far on a new
            // beacon gives Indetermined with a count of 1.
            if ((beacon.Proximity != Proximity.Unknown && _unkownProximityCount.ContainsKey(key) && _unkownProximityCount[key] == 0) ||
                (beacon.Proximity == Proximity.Immediate || beacon.Proximity == Proximity.Near))
            {
                _unkownProximityCount[key] = 0;
                return BeaconStatus.Found;
            }

            if (!_unkownProximityCount.ContainsKey(key))
            {
                _unkownProximityCount.Add(key, 0);
            }

            // Unknown readings, and Far readings without a preceding Found, add one miss. After a
            // Found, 19 such readings return Indetermined (count 1 to 19), and the 20th returns
            // Lost.
            _unkownProximityCount[key]++;

            if (_unkownProximityCount[key] >= MAX_UNKNOWN_PROXIMITY)
            {
                // Removing the entry restarts counting. A beacon that stays absent reports Lost
                // again after another MAX_UNKNOWN_PROXIMITY misses, and a beacon that was never
                // Found can also reach Lost.
                _unkownProximityCount.Remove(key);
                return BeaconStatus.Lost;
            }
            else
            {
                return BeaconStatus.Indetermined;
            }


        }

        private bool CanSendEventForBeacon(Beacon beacon, BeaconStatus status)
        {
            DateTime now = DateTime.Now;
            Tuple<Tuple<int, int>, BeaconStatus> key = new Tuple<Tuple<int, int>, BeaconStatus>(new Tuple<int, int>(beacon.Major, beacon.Minor), status);
            // The first event for a key is always allowed and starts its timer.
            if (!_lastEventTime.ContainsKey(key))
            {
                _lastEventTime.Add(key, now);
                return true;
            }
            TimeSpan timeLapsed = now - _lastEventTime[key];
            // Duration() takes the absolute value, so a backward change of the local clock still
            // gives a positive gap. A Found accepted at 0 ms is suppressed at 300 ms and sent
            // again at 600 ms.
            bool canSendEvent = timeLapsed.Duration().TotalMilliseconds > MILISECONDS_BETWEEN_EVENTS;
            if (canSendEvent)
            {
                // Only accepted events move the timestamp, so suppressed readings do not extend
                // the window.
                _lastEventTime[key] = now;
            }
            return canSendEvent;
        }

        public async Task Shutdown()
        {
            await _beaconMonitoringManager.StopAllMonitoring();
            // Counters restart from scratch on the next ranging session, while _lastEventTime is
            // kept, so throttling carries across a restart.
            _unkownProximityCount.Clear();
            _scanSub?.Dispose();
            // Clearing the guard lets the next Authorized start ranging and monitoring again.
            _scanSub = null;
        }

        public Task NotifyBeaconFound(BeaconFoundType type)
        {
            // Passes straight to the injected notifier.
            return _beaconNotification.NotifyBeaconFound(type);
        }
    }
}
