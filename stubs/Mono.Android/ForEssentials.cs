// Stand-in for Android.Net.ConnectivityManager of the Android host (added for stubs/Xamarin.Essentials):
// the broadcast the phone sends when the network comes or goes, with its extra saying there is none.
using Android.Runtime;

namespace Android.Net
{
    [Register("android/net/ConnectivityManager", DoNotGenerateAcw = true)]
    public sealed class ConnectivityManager : Java.Lang.Object
    {
        public const string ConnectivityAction = "android.net.conn.CONNECTIVITY_CHANGE";
        public const string ExtraNoConnectivity = "noConnectivity";
    }
}
