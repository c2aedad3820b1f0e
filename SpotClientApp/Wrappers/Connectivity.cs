/*
 * Exposes Xamarin.Essentials connectivity state behind IConnectivity and re-raises its static
 * change event as an instance event.
 */
using System;
using System.Collections.Generic;
using Xamarin.Essentials;

namespace SpotClientApp.Wrappers
{
    public class Connectivity : IConnectivity
    {
        /// <summary>
        /// Read from the platform on each access, not cached.
        /// </summary>
        public NetworkAccess NetworkAccess => Xamarin.Essentials.Connectivity.NetworkAccess;

        public IEnumerable<ConnectionProfile> ConnectionProfiles => Xamarin.Essentials.Connectivity.ConnectionProfiles;

        public event EventHandler<ConnectivityChangedEventArgs> ConnectivityChanged;

        public Connectivity()
        {
            // Subscribing in the constructor means each instance forwards changes from the moment
            // it is created.
            Xamarin.Essentials.Connectivity.ConnectivityChanged += Connectivity_ConnectivityChanged;
        }

        private void Connectivity_ConnectivityChanged(object sender, ConnectivityChangedEventArgs e)
        {
            // Replaces the sender with this wrapper but passes the original event args through.
            ConnectivityChanged?.Invoke(this, e);
        }
    }
}
