// Stand-in for Android.App of the Android host: the application, activities with their lifecycle
// and permission requests, services (started, bound, foreground), notifications and pending intents,
// as a phone runs them on its main thread (Android.Phone).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;

namespace Android.App
{
    public enum Result { Canceled = 0, FirstUser = 1, Ok = -1 }
    public enum StartCommandResult { StickyCompatibility = 0, Sticky = 1, NotSticky = 2, RedeliverIntent = 3 }
    [Flags] public enum StartCommandFlags { Redelivery = 1, Retry = 2 }
    [Flags] public enum PendingIntentFlags { OneShot = 0x40000000, NoCreate = 0x20000000, CancelCurrent = 0x10000000, UpdateCurrent = 0x8000000, Immutable = 0x4000000 }
    /// <summary>
    /// Android's Max importance level is not defined here.
    /// </summary>
    public enum NotificationImportance { None = 0, Min = 1, Low = 2, Default = 3, High = 4 }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ApplicationAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
        public LaunchMode LaunchMode { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ServiceAttribute : Attribute
    {
        public bool Exported { get; set; }
        public string Name { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions) { Actions = actions; }
        public string[] Actions { get; }
        public string[] Categories { get; set; }
        public string DataScheme { get; set; }
        public string DataHost { get; set; }
        public string DataPathPrefix { get; set; }
        public bool AutoVerify { get; set; }
    }

    [Register("android/app/Application", DoNotGenerateAcw = true)]
    public class Application : ContextWrapper
    {
        /// <summary>The running application: the one the phone created last.</summary>
        public static Context Context { get; private set; }

        public Application() { Context = this; }
        protected Application(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { Context = this; }

        public virtual void OnCreate() { }

        public interface IActivityLifecycleCallbacks : IJavaObject
        {
            void OnActivityCreated(Activity activity, Bundle savedInstanceState);
            void OnActivityStarted(Activity activity);
            void OnActivityResumed(Activity activity);
            void OnActivityPaused(Activity activity);
            void OnActivityStopped(Activity activity);
            void OnActivityDestroyed(Activity activity);
        }

        internal static readonly List<IActivityLifecycleCallbacks> Callbacks = new List<IActivityLifecycleCallbacks>();

        public void RegisterActivityLifecycleCallbacks(IActivityLifecycleCallbacks callback)
        {
            lock (Callbacks) Callbacks.Add(callback);
        }

        // Tells each registered callback of an activity's step, after the activity took it.
        internal static void Tell(Action<IActivityLifecycleCallbacks> step)
        {
            lock (Callbacks) Callbacks.ToList().ForEach(step);
        }
    }

    [Register("android/app/Activity", DoNotGenerateAcw = true)]
    public class Activity : ContextWrapper
    {
        static readonly List<Activity> running = new List<Activity>();
        readonly List<IServiceConnection> bound = new List<IServiceConnection>();
        bool resumed;

        public Activity() { }
        protected Activity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public virtual Intent Intent { get; set; }
        public Application Application => Application.Context as Application;
        public Android.Views.Window Window { get; } = new Android.Views.Window();
        public bool IsFinishing { get; private set; }
        public bool IsDestroyed { get; private set; }
        /// <summary>
        /// The theme is ignored; Android applies it to the activity's views.
        /// </summary>
        public virtual void SetTheme(int resid) { }

        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnStart() { }
        protected virtual void OnRestart() { }
        protected virtual void OnResume() { }
        protected virtual void OnPause() { }
        protected virtual void OnStop() { }
        protected virtual void OnDestroy() { }
        protected virtual void OnNewIntent(Intent intent) { }
        protected virtual void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data) { }
        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults) { }
        public virtual void OnBackPressed() => Finish();

        internal void Launch(Intent intent, Bundle state)
        {
            Intent = intent ?? new Intent(this, GetType());
            lock (running) running.Add(this);
            OnCreate(state);
            Application.Tell(c => c.OnActivityCreated(this, state));
            Foreground(false);
        }

        internal void Background()
        {
            Stop();
            Phone.Change();
        }

        void Stop()
        {
            Pause();
            OnStop();
            Application.Tell(c => c.OnActivityStopped(this));
        }

        void Pause()
        {
            if (resumed)
            {
                OnPause();
                Application.Tell(c => c.OnActivityPaused(this));
            }
            resumed = false;
        }

        internal void Foreground(bool restart = true)
        {
            if (restart) OnRestart();
            OnStart();
            Application.Tell(c => c.OnActivityStarted(this));
            OnResume();
            Application.Tell(c => c.OnActivityResumed(this));
            resumed = true;
            Phone.Change();
        }

        internal void Deliver(Intent intent)
        {
            OnNewIntent(intent);
            Phone.Change();
        }

        /// <summary>Asks the user for the permissions that are not granted yet; the answer reaches
        /// OnRequestPermissionsResult on the main thread.</summary>
        public void RequestPermissions(string[] permissions, int requestCode)
        {
            var ask = permissions.Where(p => CheckSelfPermission(p) != Permission.Granted && Manifest.Declares(p)).ToArray();
            void Deliver() => OnRequestPermissionsResult(requestCode, permissions, permissions.Select(CheckSelfPermission).ToArray());
            if (ask.Length == 0)
                Phone.Post(Deliver);
            else
                Phone.Ask(ask, allow =>
                {
                    if (allow)
                        lock (Phone.Granted) Phone.Granted.UnionWith(ask);
                    Deliver();
                });
        }

        public override bool BindService(Intent service, IServiceConnection conn, Bind flags)
        {
            lock (bound) bound.Add(conn);
            return base.BindService(service, conn, flags);
        }

        public override void UnbindService(IServiceConnection conn)
        {
            lock (bound) bound.Remove(conn);
            base.UnbindService(conn);
        }

        /// <summary>Closes the activity: paused, stopped and destroyed on the main thread; the services
        /// it bound are unbound.</summary>
        public virtual void Finish()
        {
            if (IsFinishing) return;
            IsFinishing = true;
            Phone.Post(() =>
            {
                Stop();
                OnDestroy();
                IsDestroyed = true;
                Application.Tell(c => c.OnActivityDestroyed(this));
                lock (running) running.Remove(this);
                foreach (var conn in bound.ToList()) UnbindService(conn);
                Phone.Change();
            });
        }

        public virtual void FinishAffinity()
        {
            // Finishes every running activity, unlike Android, which finishes this activity and
            // those below it in the current task that share its affinity.
            lock (running)
                foreach (var activity in running.ToList()) activity.Finish();
        }
    }

    [Register("android/app/Service", DoNotGenerateAcw = true)]
    public abstract class Service : ContextWrapper
    {
        static readonly Dictionary<Type, Service> running = new Dictionary<Type, Service>();
        readonly List<IServiceConnection> connections = new List<IServiceConnection>();
        IBinder binder;
        Intent bindIntent;
        bool started;
        int startId, foregroundId;

        protected Service() { }
        protected Service(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public abstract IBinder OnBind(Intent intent);
        public virtual void OnCreate() { }
        public virtual StartCommandResult OnStartCommand(Intent intent, [GeneratedEnum] StartCommandFlags flags, int startId) => StartCommandResult.Sticky;
        public virtual bool OnUnbind(Intent intent) => false;
        public virtual void OnDestroy() { }

        static Service Create(Type type)
        {
            Service service;
            lock (running)
            {
                if (running.TryGetValue(type, out service)) return service;
                running[type] = service = (Service)Activator.CreateInstance(type);
            }
            service.OnCreate();
            return service;
        }

        // The service named by the intent is created once; each start reaches OnStartCommand.
        internal static ComponentName Start(Intent intent)
        {
            Phone.Post(() =>
            {
                var service = Create(intent.ComponentType);
                service.started = true;
                // Flags are always 0 and the returned StartCommandResult is ignored; on Android
                // that result decides whether a killed service is restarted.
                service.OnStartCommand(intent, 0, ++service.startId);
            });
            return intent.Component;
        }

        // OnBind is asked once; each connection then gets the binder on the main thread.
        internal static bool Bind(Context owner, Intent intent, IServiceConnection conn, Bind flags)
        {
            Phone.Post(() =>
            {
                Service service;
                lock (running) running.TryGetValue(intent.ComponentType, out service);
                if (service == null && flags.HasFlag(Content.Bind.AutoCreate)) service = Create(intent.ComponentType);
                // With no running service and no AutoCreate the binding is dropped and never
                // connects later, unlike Android, which connects it once the service is created.
                if (service == null) return;
                if (service.bindIntent == null) service.binder = service.OnBind(service.bindIntent = intent);
                service.connections.Add(conn);
                Phone.Post(() => conn.OnServiceConnected(intent.Component, service.binder));
            });
            return true;
        }

        internal static void Unbind(IServiceConnection conn)
        {
            Service service;
            lock (running) service = running.Values.FirstOrDefault(s => s.connections.Contains(conn));
            if (service == null) throw new ArgumentException("Service not registered: " + conn);
            service.connections.Remove(conn);
            if (service.connections.Count == 0)
            {
                // The answer of OnUnbind is ignored and there is no OnRebind: the next bind asks
                // OnBind again, whereas Android calls OnRebind when OnUnbind returned true.
                service.OnUnbind(service.bindIntent);
                service.bindIntent = null;
                service.DestroyIfIdle();
            }
        }

        void DestroyIfIdle()
        {
            if (started || connections.Count > 0) return;
            lock (running) running.Remove(GetType());
            // A foreground notification stays shown after the service is destroyed, unlike
            // Android, which removes it when the service stops.
            OnDestroy();
            Phone.Change();
        }

        public void StopSelf()
        {
            started = false;
            Phone.Post(DestroyIfIdle);
        }

        /// <summary>Shows the notification for as long as the service runs in the foreground.</summary>
        public void StartForeground(int id, Notification notification)
        {
            foregroundId = id;
            NotificationManager.Instance.Notify(id, notification);
        }

        public void StopForeground(bool removeNotification)
        {
            if (removeNotification) NotificationManager.Instance.Cancel(foregroundId);
        }
    }

    [Register("android/app/PendingIntent", DoNotGenerateAcw = true)]
    public sealed class PendingIntent : Java.Lang.Object
    {
        readonly Context context;
        readonly Intent intent;
        readonly char kind;

        PendingIntent(Context context, Intent intent, char kind) { this.context = context; this.intent = intent; this.kind = kind; }

        /// <summary>
        /// The request code and flags are ignored and each call makes a new object, unlike Android,
        /// which hands back the matching pending intent and applies the flags, so NoCreate can give
        /// null and UpdateCurrent changes the existing one's extras.
        /// </summary>
        public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags) => new PendingIntent(context, intent, 'a');
        public static PendingIntent GetService(Context context, int requestCode, Intent intent, PendingIntentFlags flags) => new PendingIntent(context, intent, 's');
        public static PendingIntent GetBroadcast(Context context, int requestCode, Intent intent, PendingIntentFlags flags) => new PendingIntent(context, intent, 'b');

        /// <summary>Sends the intent as the app would: starts its activity or service, or broadcasts it.</summary>
        public void Send()
        {
            if (kind == 'a') context.StartActivity(intent);
            else if (kind == 's') context.StartService(intent);
            else context.SendBroadcast(intent);
        }

        public override string ToString() => intent.ToString();
    }

    [Register("android/app/NotificationChannel", DoNotGenerateAcw = true)]
    public sealed class NotificationChannel : Java.Lang.Object
    {
        public NotificationChannel(string id, string name, [GeneratedEnum] NotificationImportance importance) { Id = id; Name = name; Importance = importance; }
        public string Id { get; }
        public string Name { get; }
        public NotificationImportance Importance { get; }
    }

    [Register("android/app/Notification", DoNotGenerateAcw = true)]
    public sealed class Notification : Java.Lang.Object
    {
        public string ChannelId { get; private set; }
        public string Title { get; private set; }
        public string Text { get; private set; }
        public int SmallIcon { get; private set; }
        public bool Ongoing { get; private set; }
        public PendingIntent ContentIntent { get; private set; }
        public Action[] Actions { get; private set; }

        public override string ToString() =>
            Title + ": " + Text + string.Concat(Actions.Select(a => " [" + a.Title + "]"));

        [Register("android/app/Notification$Action", DoNotGenerateAcw = true)]
        public sealed class Action : Java.Lang.Object
        {
            public string Title { get; private set; }
            public int Icon { get; private set; }
            public PendingIntent ActionIntent { get; private set; }

            public sealed class Builder : Java.Lang.Object
            {
                readonly Action action;
                public Builder(int icon, string title, PendingIntent intent) { action = new Action { Icon = icon, Title = title, ActionIntent = intent }; }
                public Action Build() => action;
            }
        }

        [Register("android/app/Notification$Builder", DoNotGenerateAcw = true)]
        public sealed class Builder : Java.Lang.Object
        {
            readonly Notification n = new Notification();
            readonly List<Action> actions = new List<Action>();

            public Builder(Context context) { }
            public Builder(Context context, string channelId) { n.ChannelId = channelId; }

            public Builder SetContentTitle(string title) { n.Title = title; return this; }
            public Builder SetContentText(string text) { n.Text = text; return this; }
            public Builder SetSmallIcon(int icon) { n.SmallIcon = icon; return this; }
            public Builder SetContentIntent(PendingIntent intent) { n.ContentIntent = intent; return this; }
            public Builder SetOngoing(bool ongoing) { n.Ongoing = ongoing; return this; }
            public Builder AddAction(Action action) { actions.Add(action); return this; }

            public Notification Build()
            {
                n.Actions = actions.ToArray();
                return n;
            }
        }
    }

    [Register("android/app/NotificationManager", DoNotGenerateAcw = true)]
    public sealed class NotificationManager : Java.Lang.Object
    {
        internal static readonly NotificationManager Instance = new NotificationManager();
        readonly Dictionary<string, NotificationChannel> channels = new Dictionary<string, NotificationChannel>();
        readonly SortedDictionary<int, Notification> shown = new SortedDictionary<int, Notification>();

        internal Notification[] Shown { get { lock (shown) return shown.Values.ToArray(); } }

        public void CreateNotificationChannel(NotificationChannel channel)
        {
            lock (channels) channels[channel.Id] = channel;
        }

        /// <summary>Shows the notification under its id; from API 26 one whose channel was never created is dropped.</summary>
        public void Notify(int id, Notification notification)
        {
            lock (channels)
                if ((int)Build.VERSION.SdkInt >= 26 && (notification.ChannelId == null || !channels.ContainsKey(notification.ChannelId)))
                    return;
            lock (shown) shown[id] = notification;
            Phone.Change();
        }

        public void Cancel(int id)
        {
            lock (shown) shown.Remove(id);
            Phone.Change();
        }
    }
}
