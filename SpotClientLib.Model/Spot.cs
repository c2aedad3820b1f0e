/*
 * Holds one spot's identity, beacon readings and last-seen time. Equality depends only on
 * Reference and BluetoothFound, and expiry compares LastTime with a timeout that all spots share.
 */
using System;

namespace SpotClientLib.Model
{
    public class Spot
    {
        public string Name { get; set; }
        public string Location { get; set; }
        public string Room { get; set; }

        public string Reference { get; set; }

        public int Major { get; set; }
        public int Minor { get; set; }
        public bool BluetoothFound { get; set; }
        public BLEProximity Proximity { get; set; }

        /// <summary>
        /// Shared by every Spot, so changing it changes expiry for all instances at once.
        /// </summary>
        public static int ExpireTimeout = 30000;
        public static readonly int QR_CODE_FIELDS = 4;
        public static readonly string[] CLIENT_URLS_SCHEME = new string[] { "https://deeplinks.example/deeplink/launcher?qr=", "https://deeplinks-service.example/deeplink/launcher?qr=" };

        public string HardwareId { get; set; }
        public string Flavour { get; set; }

        public override bool Equals(object obj) {
            // Requires the exact same runtime type, so a subclass instance never equals a plain
            // Spot.
            if (obj == null || !GetType().Equals(obj.GetType()))
            {
                return false; 
            }

            Spot r = (Spot)obj;
            return r.Reference == Reference && r.BluetoothFound == BluetoothFound;
        }

        public override int GetHashCode()
        {
            return 0;
        }

        public override string ToString()
        {
            return Name ?? "";
        }

        public bool HasExpired() {
            // With the 30000 ms default, a spot last seen 31 seconds ago is expired, while one
            // seen exactly 30 seconds ago is not, since the comparison is strict.
            return (DateTime.Now - LastTime) > TimeSpan.FromMilliseconds(ExpireTimeout);
        }

        public string State { get; set; } = "Connect";

        public virtual DateTime LastTime { get; set; } = DateTime.Now;
    }
}
