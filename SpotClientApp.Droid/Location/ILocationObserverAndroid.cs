/*
 * Asks for location permission on Android and raises Authorized once the permission is held.
 * Initialise hooks the main activity's permission-result event and makes a first attempt that
 * never opens settings. CheckAuthorization makes an attempt that opens the app's settings page if
 * the user refuses. Below Android 6.0 permissions are granted at install, so Authorized is raised
 * at once.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Android;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Plugin.CurrentActivity;
using Serilog;
using Shiny.Beacons;
using SpotClientApp.Droid.AndroidSystem;
using SpotClientApp.Location;
using Xamarin.Essentials;

[assembly: Xamarin.Forms.Dependency(typeof(SpotClientApp.Droid.Location.ILocationObserverAndroid))]

namespace SpotClientApp.Droid.Location
{
    public class ILocationObserverAndroid : ILocationObserver
    {
        public event EventHandler Authorized;

        readonly string[] PermissionsGroupLocation =
        {
            Manifest.Permission.AccessCoarseLocation,
            Manifest.Permission.AccessFineLocation,
        };

        ILogger _log => Log.ForContext<ILocationObserverAndroid>();

        public void Initialise()
        {
            var activity = GetMainActivity();

            if (activity != null)
            {
                // Removing the handler before adding it keeps a single subscription even if
                // Initialise runs more than once.
                activity.RequestPermissionsResult -= MainActivity_RequestPermissionsResult;
                activity.RequestPermissionsResult += MainActivity_RequestPermissionsResult;
            }

            TryToGetPermissions(false);
        }

        public void CheckAuthorization()
        {
            TryToGetPermissions();
        }

        void TryToGetPermissions(bool openSettings = true)
        {
            if (Build.VERSION.SdkInt >= BuildVersionCodes.M)
            {
                GetPermissionsAsync(openSettings);
                return;
            }

            Authorized?.Invoke(this, null);
        }

        void GetPermissionsAsync(bool openSettings)
        {
            // Only fine location is checked here, so a coarse-only grant still leads to a new
            // request.
            if (IsLocationServiceEnabled())
            {
                Authorized?.Invoke(this, null);
                return;
            }

            // The request code records whether a refusal should open settings, and the result
            // handler reads it back.
            var requestCode = openSettings ? (int)RequestCodes.LocationAndOpenSettingsRequestCode : (int)RequestCodes.LocationRquestCode;

            GetMainActivity()?.RequestPermissions(PermissionsGroupLocation, requestCode);
        }

        MainActivity GetMainActivity() =>
            Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity as MainActivity;

        /// <summary>
        /// Checks the fine-location permission, not whether device location is switched on. Returns
        /// false when no MainActivity is current.
        /// </summary>
        public bool IsLocationServiceEnabled() => GetMainActivity()?.CheckSelfPermission(Manifest.Permission.AccessFineLocation) == Android.Content.PM.Permission.Granted;

        public Task StartMonitoring(IBeaconMonitoringManager beaconManager, BeaconRegion spotBeaconRegion) => Task.CompletedTask;

        void MainActivity_RequestPermissionsResult(object sender, RequestPermissionsResultArgs result)
        {
            // Results for other request codes belong to other callers and are ignored.
            if (result.RequestCode != (int)RequestCodes.LocationRquestCode && result.RequestCode != (int)RequestCodes.LocationAndOpenSettingsRequestCode)
                return;

            // Any granted location permission is enough. For example, with [coarse, fine] and
            // [Denied, Granted], the second entry raises Authorized once. A cancelled request
            // arrives with empty arrays and skips this loop.
            for (var i = 0; i < result.Permissions.Length; i++)
            {
                var permission = result.Permissions[i];
                var grantResult = result.GrantResults[i];

                if (IsLocationPermissionGranted(permission ?? "", grantResult))
                {
                    Authorized?.Invoke(this, null);
                    return;
                }
            }

            // Reached only when nothing was granted, and only the settings request code goes on to
            // open the app details page.
            if (result.RequestCode == (int)RequestCodes.LocationAndOpenSettingsRequestCode)
                OpenAppSettings();
        }

        bool IsLocationPermissionGranted(string permission, Android.Content.PM.Permission grantResult) => PermissionsGroupLocation.Contains(permission) && grantResult == Android.Content.PM.Permission.Granted;

        void OpenAppSettings()
        {
            // Opens this app's page in system settings, where the permission can be granted by
            // hand.
            Intent intent = new Intent("android.settings.APPLICATION_DETAILS_SETTINGS");
            intent.AddFlags(ActivityFlags.NewTask);
            Android.Net.Uri uri = Android.Net.Uri.FromParts("package", AppInfo.PackageName, null);
            intent.SetData(uri);

            GetMainActivity()?.StartActivity(intent);
        }
    }
}
