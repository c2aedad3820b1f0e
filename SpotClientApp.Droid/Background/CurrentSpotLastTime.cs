/*
 * Keeps stamping the current spot's LastTime with the current time on a repeating timer, but only
 * while the screen is off, a spot is connected and the device runs Android 8.1 or later.
 * Screen-off events from the notifier start the timer and screen-on events stop it. Stop detaches
 * both handlers and disposes any running timer. If no notifier is given, the timer never starts.
 */
using System;
using System.Timers;
using SpotClientApp.Droid.AndroidSystem;
using SpotClientApp.Helpers;
using SpotClientApp.ViewModels;
using ISpotService = SpotClientApp.ViewModels.ISpotService;

namespace SpotClientApp.Droid.Background
{
    public class CurrentSpotLastTime
    {
        Timer _currentSpotLastTimeTimer;
        readonly ISpotService _spotService;
        readonly IScreenLockNotifier _screenLockNotifier;
        readonly IDeviceInfo _deviceInfo;

        /// <summary>
        /// Supplies a new DeviceInfo for the Android version check.
        /// </summary>
        public CurrentSpotLastTime(ISpotService spotService, IScreenLockNotifier screenLockNotifier) : this(spotService, screenLockNotifier, new DeviceInfo())
        {
        }

        public CurrentSpotLastTime(ISpotService spotService, IScreenLockNotifier screenLockNotifier, IDeviceInfo deviceInfo)
        {
            _spotService = spotService;
            _screenLockNotifier = screenLockNotifier;

            if (_screenLockNotifier != null)
            {
                _screenLockNotifier.ScreenLocked += ScreenLocked;
                _screenLockNotifier.ScreenUnlocked += ScreenUnlocked;
            }

            _deviceInfo = deviceInfo;
        }

        /// <summary>
        /// Unsubscribes the events and ends a timer that is running.
        /// </summary>
        public void Stop()
        {
            if (_screenLockNotifier != null)
            {
                _screenLockNotifier.ScreenLocked -= ScreenLocked;
                _screenLockNotifier.ScreenUnlocked -= ScreenUnlocked;
            }

            _currentSpotLastTimeTimer?.Dispose();
            _currentSpotLastTimeTimer = null;
        }

        void ScreenLocked(object sender, EventArgs e)
        {
            // Repeated screen-off events are ignored while a timer already exists, so at most one
            // timer runs.
            if (_currentSpotLastTimeTimer != null)
                return;

            var isConnected = _spotService?.CurrentSpot != null;

            if (isConnected && IsDeviceWithAndroidGreaterOrEqualTo8_1())
            {
                // Fires at half of SpotService.SPOT_TIMER_INTERVAL, so LastTime is refreshed at
                // least twice within each such interval while the screen stays off.
                _currentSpotLastTimeTimer = new Timer(SpotService.SPOT_TIMER_INTERVAL / 2);
                _currentSpotLastTimeTimer.Elapsed += CurrentSpotLastTimeTimer_Elapsed;
                _currentSpotLastTimeTimer.AutoReset = true;
                _currentSpotLastTimeTimer.Enabled = true;
            }
        }

        bool IsDeviceWithAndroidGreaterOrEqualTo8_1()
        {
            return _deviceInfo.SystemVersion >= DeviceInfo.Version_8_1;
        }

        void ScreenUnlocked(object sender, EventArgs e)
        {
            if (_currentSpotLastTimeTimer == null)
                return;

            // Disables and drops the timer so the next screen-off event builds a new one.
            _currentSpotLastTimeTimer.Enabled = false;
            _currentSpotLastTimeTimer = null;
        }

        /// <summary>
        /// Runs on a timer thread and reads CurrentSpot on every tick, so a disconnect while the
        /// screen is locked makes each tick simply return.
        /// </summary>
        void CurrentSpotLastTimeTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            var spot = _spotService?.CurrentSpot;
            if (spot == null)
                return;

            spot.LastTime = DateTime.Now;
        }
    }
}
