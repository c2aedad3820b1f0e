/*
 * Builds the persistent notification a foreground service shows while running. Service must be set
 * before CreateNotification, because every helper uses it as the context for channels, resources
 * and intents. On Android O and later the channel is registered first and the builder is tied to
 * its id. Tapping the notification opens MainActivity, and its Stop action sends the StopService
 * action back to the owning service's class.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using SpotClientApp.Notifications;

namespace SpotClientApp.Droid.Background
{

    public class ForegroundServiceNotification: IForegroundServiceNotification
    {
        /// <summary>
        /// Owning service, used as the Context for the channel, resources and pending intents; it
        /// must be non-null before CreateNotification runs.
        /// </summary>
        public Service Service { get; set; }

        public Notification CreateNotification()
        {
            // The channel is registered before building, since from Android O a notification needs
            // an existing channel to be shown.
            CreateNotificationChannel();

            Notification.Builder notificationBuilder = null;
            // The constructor taking a channel id exists only from API 26 (O); older versions use
            // the plain builder.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.O)
            {
                notificationBuilder = new Notification.Builder(Service, NotificationsConstants.NOTIFICATION_CHANNEL_ID);
            }
            else
            {
                notificationBuilder = new Notification.Builder(Service);
            }

            // Ongoing makes the notification not dismissable by swiping. The content intent
            // reopens the main activity, and the single action stops the service.
            return notificationBuilder
                .SetContentTitle(Service.Resources.GetString(Resource.String.app_name))
                .SetContentText(Service.Resources.GetString(Resource.String.mainpage_message_service_on))
                .SetSmallIcon(Resource.Drawable.ic_stat_name)
                .SetContentIntent(BuildIntentToShowMainActivity())
                .SetOngoing(true)
                .AddAction(BuildStopServiceAction())
                .Build();
        }

        void CreateNotificationChannel()
        {
            // Channels do not exist before Android O, so on older versions there is nothing to
            // register.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.O)
            {
                var notificationManager = Service.GetSystemService(Context.NotificationService) as NotificationManager;


                var channel = new NotificationChannel(NotificationsConstants.NOTIFICATION_CHANNEL_ID,
                                                      NotificationsConstants.NOTIFICATION_CHANNEL_NAME,
                                                      NotificationImportance.Default);

                notificationManager.CreateNotificationChannel(channel);
            }
        }

        PendingIntent BuildIntentToShowMainActivity()
        {
            // SingleTop makes an already-visible MainActivity receive the intent instead of
            // stacking a new instance.
            var notificationIntent = MainActivityIntent(ActivityFlags.SingleTop);

            // Request code 0 with UpdateCurrent means repeated calls reuse one PendingIntent and
            // refresh its data.
            return PendingIntent.GetActivity(Service, 0, notificationIntent, PendingIntentFlags.UpdateCurrent);
        }

        Intent MainActivityIntent(ActivityFlags flags = ActivityFlags.SingleTop)
        {
            var intent = new Intent(Service, typeof(MainActivity));
            intent.SetFlags(flags);
            return intent;
        }

        Notification.Action BuildDisconnectSessionAction()
        {
            var notificationIntent = new Intent(Service, GetType());
            notificationIntent.SetAction(ForegroundService.Actions.DisconnectSession.ToString());
            var pendingIntent = PendingIntent.GetService(Service, 0, notificationIntent, 0);
            var action = new Notification.Action.Builder(Resource.Drawable.abc_ic_voice_search_api_material, "Disconnect", pendingIntent);
            return action.Build();
        }

        Notification.Action BuildStopServiceAction()
        {
            // Uses the owning service's runtime class, so PendingIntent.GetService delivers the
            // intent to that same service, with the action string taken from the StopService enum
            // member's name.
            var notificationIntent = new Intent(Service, Service.GetType());
            notificationIntent.SetAction(ForegroundService.Actions.StopService.ToString());
            var pendingIntent = PendingIntent.GetService(Service, 0, notificationIntent, 0);
            var action = new Notification.Action.Builder(Resource.Drawable.abc_ic_lock_off_material, "Stop", pendingIntent);
            return action.Build();
        }
    }
}
