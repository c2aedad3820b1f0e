/*
 * Exposes four text fields of a FileVersionInfo through IFileVersionInfoWrapper.
 */
using System.Diagnostics;

namespace Spot.Common.Wrappers
{
    public class FileVersionInfoWrapper : IFileVersionInfoWrapper
    {
        private readonly FileVersionInfo _fileVersionInfo;

        public string ProductVersion => _fileVersionInfo?.ProductVersion;
        public string ProductName => _fileVersionInfo?.ProductName;
        public string OriginalFilename => _fileVersionInfo?.OriginalFilename;
        public string FileDescription => _fileVersionInfo?.FileDescription;

        /// <summary>
        /// With this constructor the wrapped object stays null, so every property getter returns
        /// null instead of throwing.
        /// </summary>
        public FileVersionInfoWrapper()
        {
        }

        public FileVersionInfoWrapper(FileVersionInfo fileVersionInfo)
        {
            _fileVersionInfo = fileVersionInfo;
        }
    }
}
