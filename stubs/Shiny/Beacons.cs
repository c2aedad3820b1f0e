// Stand-in for Shiny's beacons on Android (the package is not served here). The beacons come from
// the phone's Bluetooth radio, which the host program plays: it reports what the radio hears, and
// the radio reports each beacon it hears again every scan period to the regions being ranged.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Shiny.Beacons
{
    public enum Proximity { Unknown, Immediate, Near, Far }

    public enum BeaconRegionState { Unknown, Entered, Exited }

    public class BeaconRegion
    {
        public BeaconRegion(string identifier, Guid uuid, ushort? major = null, ushort? minor = null)
        {
            Identifier = identifier;
            Uuid = uuid;
            Major = major;
            Minor = minor;
        }

        public string Identifier { get; }
        public Guid Uuid { get; }
        public ushort? Major { get; }
        public ushort? Minor { get; }

        /// <summary>A major or minor of 0 or none lets every value through.</summary>
        public bool IsBeaconInRegion(Beacon beacon) =>
            beacon.Uuid == Uuid && (Major.GetValueOrDefault() == 0 || Major == beacon.Major) && (Minor.GetValueOrDefault() == 0 || Minor == beacon.Minor);
    }

    public class Beacon
    {
        public Beacon(Guid uuid, ushort major, ushort minor, Proximity proximity)
        {
            Uuid = uuid;
            Major = major;
            Minor = minor;
            Proximity = proximity;
        }

        public Guid Uuid { get; }
        public ushort Major { get; }
        public ushort Minor { get; }
        public Proximity Proximity { get; }
    }

    public interface IBeaconRangingManager
    {
        IObservable<Beacon> WhenBeaconRanged(BeaconRegion region);
    }

    public interface IBeaconMonitoringManager
    {
        Task StopAllMonitoring();
    }

    public interface IBeaconMonitorDelegate : IShinyDelegate
    {
        Task OnStatusChanged(BeaconRegionState newStatus, BeaconRegion region);
    }

    class BeaconRangingManager : IBeaconRangingManager
    {
        public IObservable<Beacon> WhenBeaconRanged(BeaconRegion region) => BluetoothRadio.Range(region);
    }

    // Nothing here starts monitoring a region, so there is none to stop.
    class BeaconMonitoringManager : IBeaconMonitoringManager
    {
        public Task StopAllMonitoring() => Task.CompletedTask;
    }

    /// <summary>
    /// The phone's Bluetooth radio (stand-in only): the host reports each beacon it hears, with its
    /// proximity; the radio keeps hearing it there until told otherwise.
    /// </summary>
    public static class BluetoothRadio
    {
        public static readonly TimeSpan ScanPeriod = TimeSpan.FromSeconds(1);

        static readonly Dictionary<(Guid, ushort, ushort), Beacon> heard = new Dictionary<(Guid, ushort, ushort), Beacon>();
        static readonly List<(BeaconRegion Region, IObserver<Beacon> Observer)> ranging = new List<(BeaconRegion, IObserver<Beacon>)>();
        static readonly Timer scan = new Timer(_ => Report(Heard()), null, ScanPeriod, ScanPeriod);

        /// <summary>The regions being ranged now.</summary>
        public static BeaconRegion[] Regions { get { lock (ranging) return ranging.Select(r => r.Region).Distinct().ToArray(); } }

        /// <summary>Android 8.1 and later pause the scans while the screen is off: nothing is reported then.</summary>
        public static bool ScreenOff { get; set; }

        public static void Hear(Beacon beacon)
        {
            lock (heard) heard[(beacon.Uuid, beacon.Major, beacon.Minor)] = beacon;
            Report(new[] { beacon });
        }

        internal static IObservable<Beacon> Range(BeaconRegion region) => Observable.Create<Beacon>(observer =>
        {
            var listener = (region, observer);
            lock (ranging) ranging.Add(listener);
            return Disposable.Create(() => { lock (ranging) ranging.Remove(listener); });
        });

        static Beacon[] Heard() { lock (heard) return heard.Values.ToArray(); }

        static void Report(Beacon[] beacons)
        {
            (BeaconRegion Region, IObserver<Beacon> Observer)[] listeners;
            if (ScreenOff) return;
            lock (ranging) listeners = ranging.ToArray();
            foreach (var beacon in beacons)
                foreach (var listener in listeners.Where(l => l.Region.IsBeaconInRegion(beacon)))
                    listener.Observer.OnNext(beacon);
        }
    }
}
