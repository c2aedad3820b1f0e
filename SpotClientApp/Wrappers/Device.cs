/*
 * Reports the running platform name from Xamarin.Forms and supplies constants to compare it with,
 * each equal to its own identifier through nameof.
 */
using Xamarin.Essentials;

namespace SpotClientApp.Wrappers
{
    public class Device : IDevice
    {
        public const string iOS = nameof(iOS);
        public const string Android = nameof(Android);
        public const string UWP = nameof(UWP);
        public const string macOS = nameof(macOS);
        public const string GTK = nameof(GTK);
        public const string Tizen = nameof(Tizen);
        public const string WPF = nameof(WPF);

        public string RuntimePlatform => Xamarin.Forms.Device.RuntimePlatform;
    }

}
