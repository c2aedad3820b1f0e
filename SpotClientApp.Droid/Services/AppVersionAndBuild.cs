/*
 * Exposes the installed package's version name, and its long version code as a string, both read
 * once from the package manager when the object is built.
 */
using Android.App;
using Android.Content.PM;
using SpotClientApp.Services;

[assembly: Xamarin.Forms.Dependency(typeof(SpotClientApp.Droid.Services.AppVersionAndBuild))]

namespace SpotClientApp.Droid.Services
{
    public class AppVersionAndBuild : IAppVersionAndBuild
    {
        readonly PackageInfo _appInfo;

        public AppVersionAndBuild()
        {
            var context = Application.Context;
            _appInfo = context.PackageManager.GetPackageInfo(context.PackageName, 0);
        }

        public string VersionNumber => _appInfo.VersionName;

        public string BuildNumber => _appInfo.LongVersionCode.ToString();
    }
}
