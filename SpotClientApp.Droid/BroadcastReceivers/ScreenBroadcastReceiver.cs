/*
 * Turns the system screen-on and screen-off broadcasts into ScreenUnlocked and ScreenLocked
 * events. Static helpers register and unregister a receiver at runtime, logging any failure
 * instead of throwing.
 */
using System;
using Android.Content;
using Serilog;
using SpotClientApp.Droid.AndroidSystem;

namespace SpotClientApp.Droid.BroadcastReceivers
{
    [BroadcastReceiver(Enabled = true, Exported = false)]
    public class ScreenBroadcastReceiver : BroadcastReceiver, IScreenLockNotifier
    {
        public event EventHandler ScreenLocked;
        public event EventHandler ScreenUnlocked;

        static readonly ILogger _log = Log.ForContext<ScreenBroadcastReceiver>();

        public override void OnReceive(Context context, Intent intent)
        {
            // Screen-on counts as unlocked even if the lock screen is still showing. Any other
            // action is ignored, and handlers receive null event arguments.
            if (intent.Action == Intent.ActionScreenOn)
            {
                ScreenUnlocked?.Invoke(this, null);
                return;
            }

            if (intent.Action == Intent.ActionScreenOff)
            {
                ScreenLocked?.Invoke(this, null);
            }
        }

        public static ScreenBroadcastReceiver RegisterScreenBroadcastReceiver(ContextWrapper contextWrapper)
        {
            try
            {
                var intentFilter = new IntentFilter();
                intentFilter.AddAction(Intent.ActionScreenOn);
                intentFilter.AddAction(Intent.ActionScreenOff);

                var screenBroadcast = new ScreenBroadcastReceiver();
                contextWrapper.RegisterReceiver(screenBroadcast, intentFilter);

                // Returns the receiver so the caller can unregister it later; on failure the
                // caller gets null.
                return screenBroadcast;
            }
            catch (Exception exc)
            {
                _log.Error(exc, "Cannot register ScreenBroadcastReceiver");
            }

            return null;
        }

        public static void UnRegisterScreenBroadcastReceiver(ContextWrapper contextWrapper, BroadcastReceiver broadcast)
        {
            try
            {
                // Any exception, such as for a null receiver or one that was never registered, is
                // logged and swallowed.
                contextWrapper.UnregisterReceiver(broadcast);
            }
            catch (Exception exc)
            {
                _log.Error(exc, "Cannot unregister ScreenBroadcastReceiver");
            }
        }
    }
}
