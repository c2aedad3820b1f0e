/*
 * Decides whether an executable is an Office app running on a Windows 10 build at or above 19041.
 * It reads product metadata through IFileVersionInfoGetter and the OS version through ISystemInfo.
 * Both public checks swallow every exception and return false, so a missing or unreadable file is
 * treated as unaffected. Separate helpers map a path to a sibling name with an inserted suffix and
 * back again. The parameterless constructor wires up the real wrappers, and the other constructor
 * accepts substitutes.
 */
using Spot.Common.Wrappers;
using System;
using System.IO;

namespace Spot.Common.WindowsWorkarounds
{
    public class OfficeAppsWindows2004Checker : IOfficeAppsWindows2004Checker
    {
        public const string WindowsBuildNumberRegistryKey = "SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion";
        public const string WindowsBuildNumberRegistryValueName = "UBR";

        private int? _currentBuildNumber;
        public int? CurrentBuildNumber
        {
            get => _currentBuildNumber;
            set => _currentBuildNumber = value;
        }

        private readonly ISystemInfo _systemInfo;
        private readonly IFileVersionInfoGetter _fileVersionInfoGetter;
        private const string WorkaroundedFileAppendix = "_dnlauncher";
        private const string OfficeProductName = "Microsoft Office";
        private const string OutlookProductName = "Microsoft Outlook";
        private const string OneNoteProductName = "Microsoft OneNote";
        private const string WordFileDescription = "Microsoft Word";
        private const string WordOriginalFileName = "WinWord.exe";
        private const int Windows2004MajorVersion = 10;
        private const int Windows2004BuildVersion = 19041;

        public OfficeAppsWindows2004Checker():this(new SystemInfo(), new FileVersionInfoGetter()) { }
        public OfficeAppsWindows2004Checker(ISystemInfo systemInfo, IFileVersionInfoGetter fileVersionInfoGetter)
        {
            _systemInfo = systemInfo;
            _fileVersionInfoGetter = fileVersionInfoGetter;
        }

        public bool IsOfficeAppOverWindowsVersionsWithIssue(string path)
        {
            try
            {
                if (string.IsNullOrEmpty(path))
                {
                    return false;
                }
                // && short-circuits, so the OS check runs only for files whose product name is
                // Microsoft Office or Microsoft Outlook, compared case-insensitively.
                return IsOfficePath(path) && IsWindows2004OrHigher();
            }
            catch (Exception)
            {
                return false;
            }
        }

        private bool IsOfficePath(string path)
        {
            // The version info is not null-checked here: a null result throws, and the caller's
            // catch turns that into false.
            var productName = _fileVersionInfoGetter.GetVersionInfo(path).ProductName;
            return CompareIgnoreCase(productName, OfficeProductName) || CompareIgnoreCase(productName, OutlookProductName);
        }

        private bool IsWindows2004OrHigher()
        {
            var windowsVersion = _systemInfo.OSVersion;
            // For example, Windows 10 build 19041 or 19042 passes, while build 18363 or any major
            // version other than 10 fails.
            return windowsVersion.Platform == PlatformID.Win32NT
                   && windowsVersion.Version.Major == Windows2004MajorVersion
                   && windowsVersion.Version.Build >= Windows2004BuildVersion
                   && !IsEqualOrHigherThanFixVersion();
        }

        private bool IsEqualOrHigherThanFixVersion()
        {
            return false;
        }

        public bool IsWordOrOneNoteOverWindowsVersionsWithIssue(string path)
        {
            try
            {
                if (string.IsNullOrEmpty(path))
                {
                    return false;
                }

                var versionInfo = _fileVersionInfoGetter.GetVersionInfo(path);
                if (versionInfo == null)
                {
                    return false;
                }

                // Word is recognised only under the Microsoft Office product name, and OneNote
                // only by its own product name. The OS check runs only after one of these matches.
                return (IsWinWordPath(versionInfo) || IsOneNotePath(versionInfo)) && IsWindows2004OrHigher();
            }
            catch (Exception)
            {
                return false;
            }
        }

        private bool IsWinWordPath(IFileVersionInfoWrapper pathInfo)
        {
            // Either the description or the original filename is enough. A renamed WinWord.exe
            // still matches through FileDescription.
            return CompareIgnoreCase(pathInfo.ProductName, OfficeProductName)
                   && (CompareIgnoreCase(pathInfo.FileDescription, WordFileDescription)
                       || CompareIgnoreCase(pathInfo.OriginalFilename, WordOriginalFileName));
        }

        private bool IsOneNotePath(IFileVersionInfoWrapper pathInfo)
        {
            return CompareIgnoreCase(pathInfo.ProductName, OneNoteProductName);
        }

        private bool CompareIgnoreCase(string strA, string strB)
        {
            // The comparison is ordinal and case-insensitive. Two nulls compare equal, while a
            // null compared against any of the constants never matches.
            return string.Compare(strA, strB, StringComparison.OrdinalIgnoreCase) == 0;
        }

        public string GetWorkaroundedFilePath(string path)
        {
            // Null or empty input is returned unchanged, and unlike the check methods, exceptions
            // from the Path calls below are not caught.
            if (string.IsNullOrEmpty(path))
            {
                return path;
            }

            var folder = Path.GetDirectoryName(path);
            var originalFileName = Path.GetFileNameWithoutExtension(path);
            var extension = Path.GetExtension(path);
            // For example, C:\Apps\WINWORD.EXE becomes C:\Apps\WINWORD_dnlauncher.EXE, with the
            // suffix inserted before the extension.
            return Path.Combine(folder, $"{originalFileName}{WorkaroundedFileAppendix}{extension}");
        }

        public string GetOriginalFilePath(string path)
        {
            // Removes every occurrence of the suffix anywhere in the path, folder names included,
            // not only the one GetWorkaroundedFilePath inserted. A null path stays null.
            return path?.Replace(WorkaroundedFileAppendix, string.Empty);
        }
    }
}
