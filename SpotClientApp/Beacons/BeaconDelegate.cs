/*
 * Raises a user notification when beacon monitoring reports entry into a region, passing
 * Monitoring as how the beacon was found.
 */
using SpotClientApp.Notifications;
using Shiny;
using Shiny.Beacons;
using Shiny.Notifications;
using System.Threading.Tasks;

namespace SpotClientApp.Beacons
{
    public class BeaconDelegate : IBeaconMonitorDelegate, IShinyDelegate
    {
        IBeaconNotification _beaconNotification;

        /// <summary>
        /// The parameterless form resolves the notification manager from the Shiny host container,
        /// so the host must be initialized before this constructor runs.
        /// </summary>
        public BeaconDelegate() : this(new BeaconNotification(ShinyHost.Resolve<INotificationManager>()))
        {
        }

        public BeaconDelegate(IBeaconNotification beaconNotification)
        {
            _beaconNotification = beaconNotification;
        }

        public Task OnStatusChanged(BeaconRegionState newStatus, BeaconRegion region)
        {
            // Every other state completes immediately without notifying.
            if (newStatus == BeaconRegionState.Entered)
                return _beaconNotification.NotifyBeaconFound(BeaconFoundType.Monitoring);

            return Task.CompletedTask;
        }
    }
}
