/*
 * Proximity bands for a Bluetooth LE reading; Unknown is the default.
 */
namespace SpotClientLib.Model
{
    public enum BLEProximity
    {
        Unknown,
        Immediate,
        Near,
        Far
    }
}
