/*
 * Exposes the operating system version string as a Version object.
 */
using System;
using Xamarin.Essentials;

namespace SpotClientApp.Helpers
{
    public class DeviceInfo : IDeviceInfo
    {
        public static readonly Version Version_8_1 = new Version(8,1);
        public static readonly Version Version_13 = new Version(13,0);

        public Version SystemVersion
        {
            get
            {
                var version = Xamarin.Essentials.DeviceInfo.VersionString;
                // Version.Parse needs at least major and minor parts, so a bare "13" becomes
                // "13.0".
                if (!version.Contains("."))
                    version += ".0";
                return Version.Parse(version);
            }
        }
    }
}
