using System;
using Android.Content;

namespace SpotClientApp.Droid.Background
{
    /// <summary>
    /// The app's side of the bind to ForegroundService: connected while it holds the service's binder,
    /// Started on each connection and Terminated when the service ends.
    /// </summary>
    public interface IBackgroundServiceConnection : IServiceConnection
    {
        event EventHandler Started;
        event EventHandler Terminated;

        bool IsConnected { get; }

        ServiceBinder Binder { get; }
    }
}
