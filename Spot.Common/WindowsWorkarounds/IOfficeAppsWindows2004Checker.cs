/*
 * Declares the checks OfficeAppsWindows2004Checker implements: whether a file's app and the OS
 * version match the affected case, plus mapping between original and suffixed file paths.
 */
namespace Spot.Common.WindowsWorkarounds
{
    public interface IOfficeAppsWindows2004Checker
    {
        int? CurrentBuildNumber { get; set; }

        bool IsOfficeAppOverWindowsVersionsWithIssue(string path);
        bool IsWordOrOneNoteOverWindowsVersionsWithIssue(string path);
        string GetWorkaroundedFilePath(string path);
        string GetOriginalFilePath(string path);
    }
}
