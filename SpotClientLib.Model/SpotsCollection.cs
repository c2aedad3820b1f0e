/*
 * Keeps discovered spots in an observable list that bound observers watch. The index lookups
 * return -1 when nothing matches, and the two update methods ignore out-of-range indexes, so a
 * lookup result can be passed to them directly. Both updates raise a collection Replace
 * notification at the index.
 */
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;

namespace SpotClientLib.Model
{
    public class SpotsCollection : ObservableCollection<Spot>
    {
        public bool ContainsSpotByReference(Spot spot)
        {
            // Matches on Reference alone, unlike Spot.Equals, which also compares BluetoothFound.
            return this.FirstOrDefault(s => s.Reference == spot.Reference) != null;
        }

        public int IndexByMajorMinor(int major, int minor) {
            // Pairs each item with its position so the first match gives its index.
            var s = this.Select((item, index) => new {Item = item, Position = index}).FirstOrDefault(x => x.Item.Major == major && x.Item.Minor == minor);
            return s?.Position ?? -1;
        }

        public int IndexByHardwareIdFlavour(string hardwareId, string flavour) {
            var s = this.Select((item, index) => new { Item = item, Position = index }).
                        FirstOrDefault(x => !string.IsNullOrEmpty(x.Item.HardwareId) && x.Item.HardwareId == hardwareId && x.Item.Flavour == flavour);
            return s?.Position ?? -1;
        }

        public void SetProximity(BLEProximity proximity, int index)
        {
            if (index < 0 || index >= Count)
            {
                return;
            }

            // Raises a notification only when proximity actually changes, sent as a Replace of the
            // item by itself at its index so observers refresh it.
            if (proximity != this[index].Proximity)
            {
                this[index].Proximity = proximity;
                OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace, this[index], this[index], index));
            }
        }

        public void ReplaceSpot(Spot spot, int index)
        {
            // Out-of-range indexes, including -1 from the lookups, are ignored.
            if (index < 0 || index >= Count)
            {
                return;
            }

            // The ObservableCollection indexer raises its own Replace notification.
            this[index] = spot;
        }
    }
}
