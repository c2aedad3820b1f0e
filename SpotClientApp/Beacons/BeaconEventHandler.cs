/*
 * Carries a ranged beacon's UUID, major, minor and mapped proximity to BeaconFound and BeaconLost
 * subscribers through the BeaconEventHandler delegate.
 */
using System;
using SpotClientLib.Model;

namespace SpotClientApp.Beacons
{
    public class BeaconEventArgs : EventArgs
    {
        public string Uuid { get; set; }
        public int Major { get; set; }
        public int Minor { get; set; }
        public BLEProximity Proximity { get; set; }

        public override string ToString()
        {
            // Proximity is left out of the text form; UUID u with major 1 and minor 2 gives "u -
            // 1,2".
            return Uuid + " - " + Major + "," + Minor;
        }
    }

    public delegate void BeaconEventHandler(object sender, BeaconEventArgs args);
}
