/*
 * Scanner contract: Initialise with a region UUID, then handle BeaconFound and BeaconLost until
 * Shutdown; it also forwards found notifications.
 */
using System.Threading.Tasks;
using SpotClientApp.Notifications;

namespace SpotClientApp.Beacons
{
    public interface IBeaconsScanner : IBeaconNotification
    {
        event BeaconEventHandler BeaconFound;
        event BeaconEventHandler BeaconLost;
        void Initialise(string uuid);
        Task Shutdown();
    }
}
