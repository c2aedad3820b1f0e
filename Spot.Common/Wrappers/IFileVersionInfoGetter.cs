/*
 * Declares a lookup that returns version metadata for a given file name.
 */
namespace Spot.Common.Wrappers
{
    public interface IFileVersionInfoGetter
    {
        IFileVersionInfoWrapper GetVersionInfo(string fileName);
    }
}
