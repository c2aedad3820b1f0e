/*
 * Reads the version metadata of a file and returns it wrapped in a FileVersionInfoWrapper behind
 * IFileVersionInfoGetter.
 */
using System.Diagnostics;

namespace Spot.Common.Wrappers
{
    public class FileVersionInfoGetter : IFileVersionInfoGetter
    {
        public IFileVersionInfoWrapper GetVersionInfo(string fileName)
        {
            return new FileVersionInfoWrapper(FileVersionInfo.GetVersionInfo(fileName));
        }
    }
}
