/*
 * Location access and region monitoring: the beacon scanner calls Initialise and starts ranging
 * and monitoring when Authorized is raised.
 */
using System;
using System.Threading.Tasks;
using Shiny.Beacons;

namespace SpotClientApp.Location
{
    public interface ILocationObserver
    {
        event EventHandler Authorized;

        void Initialise();
        void CheckAuthorization();
        bool IsLocationServiceEnabled();
        Task StartMonitoring(IBeaconMonitoringManager beaconManager, BeaconRegion spotBeaconRegion);
    }
}
