/*
 * Mirrors Xamarin.Essentials connectivity behind an interface: current network access, connection
 * profiles and a change event.
 */
using System;
using System.Collections.Generic;
using Xamarin.Essentials;

namespace SpotClientApp.Wrappers
{
    public interface IConnectivity
    {
        NetworkAccess NetworkAccess { get; }
        IEnumerable<ConnectionProfile> ConnectionProfiles { get; }
        event EventHandler<ConnectivityChangedEventArgs> ConnectivityChanged;
    }
}
