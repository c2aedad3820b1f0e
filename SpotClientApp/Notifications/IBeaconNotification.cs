/*
 * Notifies that a beacon was found, with a BeaconFoundType of Ranging, Monitoring or
 * PERMANENT_BACKGROUND.
 */
using System.Threading.Tasks;

namespace SpotClientApp.Notifications
{
    public enum BeaconFoundType { Ranging, Monitoring, PERMANENT_BACKGROUND }

    public interface IBeaconNotification
    {
        Task NotifyBeaconFound(BeaconFoundType type);
    }
}
