/*
 * Tests check that a SpotsCollection finds spots by reference, by major and minor, and by hardware
 * id with flavour, that SetProximity notifies only on a real change, that ReplaceSpot ignores
 * indexes outside the list, and that spots compare by reference and bluetooth flag and expire
 * after a timeout.
 */
using System;
using System.Collections.Specialized;
using SpotClientLib.Model;
using Xunit;

namespace Spot.Tests
{
    using Spot = SpotClientLib.Model.Spot;

    public class SpotsCollectionTests
    {
        /// <summary>
        /// The middle spot has no reference, hardware id or flavour, so lookups must step past null
        /// fields to reach index 2.
        /// </summary>
        static SpotsCollection Three() => new SpotsCollection
        {
            new Spot { Reference = "a", Major = 1, Minor = 1, HardwareId = "hw1", Flavour = "x" },
            new Spot { Reference = null, Major = 2, Minor = 2 },
            new Spot { Reference = "c", Major = 3, Minor = 3, HardwareId = "hw3", Flavour = "x" }
        };

        [Fact]
        public void LookupsFindSpotsWhereverTheyStand()
        {
            var spots = Three();

            Assert.True(spots.ContainsSpotByReference(new Spot { Reference = "c" }));
            Assert.False(spots.ContainsSpotByReference(new Spot { Reference = "d" }));
            Assert.Equal(2, spots.IndexByMajorMinor(3, 3));
            Assert.Equal(-1, spots.IndexByMajorMinor(3, 4));
            Assert.Equal(2, spots.IndexByHardwareIdFlavour("hw3", "x"));
            Assert.Equal(-1, spots.IndexByHardwareIdFlavour("hw3", "y"));
            // Null arguments find nothing, even though the middle spot's fields are also null.
            Assert.Equal(-1, spots.IndexByHardwareIdFlavour(null, null));
        }

        [Fact]
        public void SetProximityNotifiesOnlyOnChangeAndReplaceIgnoresBadIndexes()
        {
            var spots = Three();
            var changes = 0;
            spots.CollectionChanged += (s, e) => changes++;

            spots.SetProximity(BLEProximity.Near, 0);
            spots.SetProximity(BLEProximity.Near, 0);
            // Index 5 lies past the three spots and must raise no notification.
            spots.SetProximity(BLEProximity.Far, 5);
            spots.ReplaceSpot(new Spot { Reference = "z" }, -1);
            spots.ReplaceSpot(new Spot { Reference = "z" }, 3);

            // Only the first of the five calls changes anything.
            Assert.Equal(1, changes);
            Assert.Equal(BLEProximity.Near, spots[0].Proximity);
            Assert.Equal(3, spots.Count);
            Assert.DoesNotContain(spots, s => s.Reference == "z");
        }

        [Fact]
        public void SpotsEqualByReferenceAndBluetoothAndExpireAfterTheTimeout()
        {
            Assert.Equal(new Spot { Reference = "a", Name = "one" }, new Spot { Reference = "a", Name = "two" });
            Assert.NotEqual(new Spot { Reference = "a", BluetoothFound = true }, new Spot { Reference = "a" });
            // Ages of 29 and 31 seconds place the expiry timeout between them.
            Assert.False(new Spot { LastTime = DateTime.Now.AddSeconds(-29) }.HasExpired());
            Assert.True(new Spot { LastTime = DateTime.Now.AddSeconds(-31) }.HasExpired());
        }
    }
}
