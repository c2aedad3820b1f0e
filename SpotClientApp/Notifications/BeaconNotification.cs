/*
 * Posts a local notification when a beacon is found, except when the app is in the foreground or,
 * on iOS, when the find is of the permanent-background type. The platform comes from an injectable
 * device wrapper. The notification goes out through Shiny's notification manager, with its title
 * and message taken from the localized resources and its Android channel settings taken from the
 * shared constants below. A failure to send is logged and not passed on to the caller.
 */
using System;
using System.Threading.Tasks;
using Shiny.Notifications;
using Serilog;
using SpotClientApp.Wrappers;

namespace SpotClientApp.Notifications
{
    public class BeaconNotification : IBeaconNotification
    {
        private readonly ILogger _log = Serilog.Log.ForContext<BeaconNotification>();
        private readonly INotificationManager _notificationManager;
        private readonly IDevice _device;

        public BeaconNotification(INotificationManager notificationManager) : this(notificationManager, new Device())
        {
        }

        public BeaconNotification(INotificationManager notificationManager, IDevice device)
        {
            _notificationManager = notificationManager;
            _device = device;
        }

        public async Task NotifyBeaconFound(BeaconFoundType type)
        {
            try
            {
                // An exact, case-sensitive string comparison; any other platform name takes the
                // non-iOS path.
                var iOS = _device.RuntimePlatform == "iOS";
                if (App.IsOnForeground || (iOS && type == BeaconFoundType.PERMANENT_BACKGROUND))
                {
                    // No notification needed when app is in foreground. No permanent notification for iOS when app is in the background.
                    return;
                }
                await _notificationManager.Send(new Notification {
                Title = Resx.AppResources.BeaconNotificationTitle,
                Message = Resx.AppResources.BeaconNotificationMessage,
                Id = NotificationsConstants.BEACON_FOUND_NOTIFICATION_ID,
                Android = new AndroidOptions
                {
                    SmallIconResourceName = "ic_status_launcher_default",
                    ChannelId = NotificationsConstants.NOTIFICATION_CHANNEL_ID,
                    Channel = NotificationsConstants.NOTIFICATION_CHANNEL_NAME
                }
            });
            }
            catch (Exception e)
            {
                // Because the exception is caught, the returned task completes normally even when
                // sending fails.
                _log.Error(e, "Cannot send beacon notification");
            }
        }
    }

    /// <summary>
    /// Shared notification settings. The two notification IDs differ, so the service-running and
    /// beacon-found notifications are separate entries.
    /// </summary>
    public class NotificationsConstants
    {
        public static readonly string NOTIFICATION_CHANNEL_ID = "SpotClientChannel";
        public static readonly string NOTIFICATION_CHANNEL_NAME = "Launcher Service";
        public static readonly int SERVICE_RUNNING_NOTIFICATION_ID = 10000;
        public static readonly int BEACON_FOUND_NOTIFICATION_ID = 10001;
    }
}
