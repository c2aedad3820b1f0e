/*
 * Reports the app version number and build number as separate strings.
 */
namespace SpotClientApp.Services
{
    public interface IAppVersionAndBuild
    {
        string VersionNumber { get; }
        string BuildNumber { get; }
    }
}
