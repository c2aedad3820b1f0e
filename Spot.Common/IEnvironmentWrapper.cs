/*
 * Declares GetLogicalDrives, which returns logical drive names as a string array.
 */
namespace Spot.Common
{
    public interface IEnvironmentWrapper
    {
        string[] GetLogicalDrives();
    }
}
