// Stand-in for Xamarin.Essentials' Connectivity on Android: the phone starts with Wi-Fi internet and
// follows the network broadcasts it sends after that.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Net;

namespace Xamarin.Essentials
{
    public enum NetworkAccess { Unknown, None, Local, ConstrainedInternet, Internet }

    public enum ConnectionProfile { Unknown, Bluetooth, Cellular, Ethernet, WiFi }

    public class ConnectivityChangedEventArgs : EventArgs
    {
        public ConnectivityChangedEventArgs(NetworkAccess access, IEnumerable<ConnectionProfile> connectionProfiles)
        {
            NetworkAccess = access;
            ConnectionProfiles = connectionProfiles;
        }

        public NetworkAccess NetworkAccess { get; }
        public IEnumerable<ConnectionProfile> ConnectionProfiles { get; }
    }

    public static class Connectivity
    {
        static EventHandler<ConnectivityChangedEventArgs> changed;
        static NetworkReceiver receiver;

        /// <summary>
        /// Access starts as Internet, and profiles are only WiFi or none in this stub, while
        /// Xamarin.Essentials reads both from the phone.
        /// </summary>
        public static NetworkAccess NetworkAccess { get; private set; } = NetworkAccess.Internet;

        public static IEnumerable<ConnectionProfile> ConnectionProfiles =>
            NetworkAccess == NetworkAccess.Internet ? new[] { ConnectionProfile.WiFi } : new ConnectionProfile[0];

        /// <summary>The first handler starts listening to the phone's network broadcasts.</summary>
        public static event EventHandler<ConnectivityChangedEventArgs> ConnectivityChanged
        {
            add
            {
                if (receiver == null)
                    Android.App.Application.Context.RegisterReceiver(receiver = new NetworkReceiver(), new IntentFilter(ConnectivityManager.ConnectivityAction));
                changed += value;
            }
            // Removing the last handler leaves the receiver registered here, unlike
            // Xamarin.Essentials, which then stops listening.
            remove { changed -= value; }
        }

        class NetworkReceiver : BroadcastReceiver
        {
            public override void OnReceive(Context context, Intent intent)
            {
                var access = intent.GetBooleanExtra(ConnectivityManager.ExtraNoConnectivity, false) ? NetworkAccess.None : NetworkAccess.Internet;
                if (access == NetworkAccess)
                    return;
                NetworkAccess = access;
                changed?.Invoke(null, new ConnectivityChangedEventArgs(access, ConnectionProfiles));
            }
        }
    }
}
