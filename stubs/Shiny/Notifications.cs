// Stand-in for Shiny's local notifications on Android (the package is not served here): each one is
// shown by the phone's notification manager in its channel, and a tap opens the app.
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Android.App;
using Android.Content;

namespace Shiny.Notifications
{
    public class AndroidOptions
    {
        public string SmallIconResourceName { get; set; }
        public string ChannelId { get; set; }
        public string Channel { get; set; }
    }

    public class Notification
    {
        public int Id { get; set; }
        public string Title { get; set; }
        public string Message { get; set; }
        public AndroidOptions Android { get; set; }
    }

    public interface INotificationManager
    {
        Task Send(Notification notification);
    }

    class NotificationManager : INotificationManager
    {
        readonly Context context;

        public NotificationManager(AndroidPlatform platform) { context = platform.AppContext; }

        public Task Send(Notification notification)
        {
            var manager = (Android.App.NotificationManager)context.GetSystemService(Context.NotificationService);
            var options = notification.Android;
            manager.CreateNotificationChannel(new NotificationChannel(options.ChannelId, options.Channel, NotificationImportance.Default));
            var builder = new Android.App.Notification.Builder(context, options.ChannelId)
                .SetContentTitle(notification.Title)
                .SetContentText(notification.Message);
            // A tap opens the app at its launcher activity.
            var launcher = context.GetType().Assembly.GetTypes().FirstOrDefault(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            if (launcher != null)
                builder.SetContentIntent(PendingIntent.GetActivity(context, notification.Id, new Intent(context, launcher).SetFlags(ActivityFlags.NewTask), PendingIntentFlags.UpdateCurrent));
            manager.Notify(notification.Id, builder.Build());
            return Task.CompletedTask;
        }
    }
}
