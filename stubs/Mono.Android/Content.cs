// Stand-in for Android.Content (contexts, intents, broadcasts, the package manager and resources)
// of the Android host: everything happens in this process, through Android.Phone.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.App;
using Android.OS;
using Android.Runtime;

namespace Android.Content
{
    [Flags]
    public enum ActivityFlags { ClearTop = 0x4000000, NewTask = 0x10000000, SingleTop = 0x20000000 }

    [Flags]
    public enum Bind { AutoCreate = 1 }

    public interface IServiceConnection : IJavaObject
    {
        void OnServiceConnected(ComponentName name, IBinder service);
        void OnServiceDisconnected(ComponentName name);
    }

    [Register("android/content/ComponentName", DoNotGenerateAcw = true)]
    public sealed class ComponentName : Java.Lang.Object
    {
        public ComponentName(string pkg, string cls) { PackageName = pkg; ClassName = cls; }
        /// <summary>
        /// The class name stored here is the managed type's full name, whereas Android stores the
        /// Java class name generated for the type.
        /// </summary>
        public ComponentName(Context pkg, Type cls) : this(pkg?.PackageName, cls.FullName) { }
        public string PackageName { get; }
        public string ClassName { get; }
        public override string ToString() => PackageName + "/" + ClassName;
    }

    [Register("android/content/Context", DoNotGenerateAcw = true)]
    public abstract class Context : Java.Lang.Object
    {
        public const string NotificationService = "notification";
        public const string PowerService = "power";

        protected Context() { }
        protected Context(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public virtual string PackageName => Android.Manifest.Package;
        public virtual Context ApplicationContext => Application.Context;
        public virtual Android.Content.PM.PackageManager PackageManager => Android.Content.PM.PackageManager.Instance;
        public virtual Android.Content.Res.Resources Resources => Android.Content.Res.Resources.Instance;

        /// <summary>
        /// Only the notification and power names give a service here; any other name gives null,
        /// even one such as "connectivity" that Android serves.
        /// </summary>
        public virtual Java.Lang.Object GetSystemService(string name) => name switch
        {
            NotificationService => NotificationManager.Instance,
            PowerService => PowerManager.Instance,
            _ => null,
        };

        /// <summary>The app's own folder for files of a kind (a folder under the phone's storage).</summary>
        public virtual Java.IO.File GetExternalFilesDir(string type)
        {
            var dir = Path.Combine(Phone.Storage, PackageName ?? "app", "files", type ?? "");
            Directory.CreateDirectory(dir);
            return new Java.IO.File(dir);
        }

        public virtual Android.Content.PM.Permission CheckSelfPermission(string permission)
        {
            lock (Phone.Granted)
                return Phone.Granted.Contains(permission) ? Android.Content.PM.Permission.Granted : Android.Content.PM.Permission.Denied;
        }

        /// <summary>Hands the intent to the phone, which shows what would open; asking to ignore battery
        /// optimisations puts that question to the user.</summary>
        public virtual void StartActivity(Intent intent)
        {
            if (intent.Action == Android.Provider.Settings.ActionRequestIgnoreBatteryOptimizations)
                Phone.Ask(new[] { intent.Action }, allow => PowerManager.Instance.IgnoringBatteryOptimizations = allow);
            else
                Phone.Open(intent);
        }

        public virtual ComponentName StartService(Intent service) => Service.Start(service);
        public virtual ComponentName StartForegroundService(Intent service) => Service.Start(service);
        public virtual bool BindService(Intent service, IServiceConnection conn, Bind flags) => Service.Bind(this, service, conn, flags);
        public virtual void UnbindService(IServiceConnection conn) => Service.Unbind(conn);

        public virtual Intent RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter)
        {
            Phone.Register(this, receiver, filter);
            // This stub always returns null, whereas Android returns the last sticky broadcast
            // that matches the filter, if there is one.
            return null;
        }

        public virtual void UnregisterReceiver(BroadcastReceiver receiver) => Phone.Unregister(receiver);

        public virtual void SendBroadcast(Intent intent) => Phone.Send(intent);
    }

    [Register("android/content/ContextWrapper", DoNotGenerateAcw = true)]
    public class ContextWrapper : Context
    {
        public ContextWrapper() { }
        protected ContextWrapper(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        /// <summary>
        /// This stub returns the wrapper itself, whereas Android returns the context the wrapper
        /// was given to wrap.
        /// </summary>
        public virtual Context BaseContext => this;
    }

    [Register("android/content/Intent", DoNotGenerateAcw = true)]
    public class Intent : Java.Lang.Object
    {
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionScreenOn = "android.intent.action.SCREEN_ON";
        public const string ActionScreenOff = "android.intent.action.SCREEN_OFF";
        public const string CategoryBrowsable = "android.intent.category.BROWSABLE";
        public const string CategoryDefault = "android.intent.category.DEFAULT";

        public Intent() { }
        public Intent(string action) { Action = action; }
        public Intent(string action, Android.Net.Uri uri) { Action = action; Data = uri; }
        public Intent(Context packageContext, Type type) { ComponentType = type; Component = new ComponentName(packageContext, type); }

        public string Action { get; set; }
        public Android.Net.Uri Data { get; set; }
        public string DataString => Data?.ToString();
        public ActivityFlags Flags { get; set; }
        public ComponentName Component { get; private set; }
        /// <summary>The class the intent names, for the phone to start (stand-in only).</summary>
        public Type ComponentType { get; private set; }
        /// <summary>
        /// This stub never gives null, since an empty bundle is made with each intent, whereas
        /// Android gives null while no extra has been put.
        /// </summary>
        public Bundle Extras { get; } = new Bundle();

        public Intent SetAction(string action) { Action = action; return this; }
        public Intent SetData(Android.Net.Uri data) { Data = data; return this; }
        public Intent SetFlags(ActivityFlags flags) { Flags = flags; return this; }
        public Intent AddFlags(ActivityFlags flags) { Flags |= flags; return this; }

        public Intent PutExtra(string name, string value) { Extras.Put(name, value); return this; }
        public Intent PutExtra(string name, bool value) { Extras.Put(name, value); return this; }
        public Intent PutExtra(string name, int value) { Extras.Put(name, value); return this; }
        public bool HasExtra(string name) => Extras.ContainsKey(name);
        public string GetStringExtra(string name) => Extras.GetString(name);
        public bool GetBooleanExtra(string name, bool defaultValue) => Extras.GetBoolean(name, defaultValue);
        public int GetIntExtra(string name, int defaultValue) => Extras.GetInt(name, defaultValue);

        public override string ToString() =>
            "Intent {" + (Action == null ? "" : " act=" + Action) + (Data == null ? "" : " dat=" + Data) + (Component == null ? "" : " cmp=" + Component) + (Flags == 0 ? "" : " flg=" + Flags) + " }";
    }

    [Register("android/content/IntentFilter", DoNotGenerateAcw = true)]
    public class IntentFilter : Java.Lang.Object
    {
        readonly List<string> actions = new List<string>();
        public IntentFilter() { }
        public IntentFilter(string action) { actions.Add(action); }
        public void AddAction(string action) => actions.Add(action);
        public bool HasAction(string action) => actions.Contains(action);
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class BroadcastReceiverAttribute : Attribute
    {
        public bool Enabled { get; set; }
        public bool Exported { get; set; }
    }

    [Register("android/content/BroadcastReceiver", DoNotGenerateAcw = true)]
    public abstract class BroadcastReceiver : Java.Lang.Object
    {
        public abstract void OnReceive(Context context, Intent intent);
    }
}

namespace Android.Content.PM
{
    public enum Permission { Denied = -1, Granted = 0 }

    [Flags]
    public enum ConfigChanges { Locale = 4, Orientation = 128, ScreenSize = 1024, LayoutDirection = 8192 }

    public enum LaunchMode { Multiple = 0, SingleTop = 1, SingleTask = 2, SingleInstance = 3 }

    public enum ScreenOrientation { Unspecified = -1, Landscape = 0, Portrait = 1 }

    [Flags]
    public enum PackageInfoFlags { None = 0 }

    [Register("android/content/pm/PackageInfo", DoNotGenerateAcw = true)]
    public class PackageInfo : Java.Lang.Object
    {
        public string PackageName { get; internal set; }
        public string VersionName { get; internal set; }
        public long LongVersionCode { get; internal set; }
    }

    [Register("android/content/pm/PackageManager", DoNotGenerateAcw = true)]
    public class PackageManager : Java.Lang.Object
    {
        internal static readonly PackageManager Instance = new PackageManager();

        public class NameNotFoundException : Java.Lang.Exception
        {
            public NameNotFoundException(string name) : base(name) { }
        }

        /// <summary>The installed app's version, from its AndroidManifest.xml.</summary>
        public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags)
        {
            // Any package but the app's own throws here, whereas Android also finds other
            // installed packages.
            if (packageName == null || packageName != Android.Manifest.Package) throw new NameNotFoundException(packageName);
            return new PackageInfo { PackageName = packageName, VersionName = Android.Manifest.Attribute("versionName"), LongVersionCode = long.Parse(Android.Manifest.Attribute("versionCode") ?? "0") };
        }

        public PackageInfo GetPackageInfo(string packageName, int flags) => GetPackageInfo(packageName, (PackageInfoFlags)flags);
    }
}

namespace Android.Content.Res
{
    [Register("android/content/res/Resources", DoNotGenerateAcw = true)]
    public class Resources : Java.Lang.Object
    {
        internal static readonly Resources Instance = new Resources();
        Dictionary<string, string> strings;

        public class NotFoundException : Java.Lang.Exception
        {
            public NotFoundException(string name) : base(name) { }
        }

        /// <summary>The string of the app's Resources/values/strings.xml named as the id is named in
        /// the app's Resource.String class.</summary>
        public string GetString(int id)
        {
            var app = Application.Context?.GetType().Assembly;
            var field = app?.GetTypes().Where(t => t.Name == "String" && t.DeclaringType?.Name == "Resource")
                .SelectMany(t => t.GetFields(BindingFlags.Public | BindingFlags.Static))
                .FirstOrDefault(f => f.IsLiteral && (int)f.GetRawConstantValue() == id);
            strings ??= Load();
            if (field == null || !strings.TryGetValue(field.Name, out var text))
                throw new NotFoundException("String resource ID #0x" + id.ToString("x"));
            return text;
        }

        static Dictionary<string, string> Load()
        {
            var path = Path.Combine(AppContext.BaseDirectory, "Resources", "values", "strings.xml");
            // When the file is absent the table is empty, so every GetString call throws
            // NotFoundException.
            if (!File.Exists(path)) return new Dictionary<string, string>();
            return XDocument.Load(path).Root.Elements("string").ToDictionary(e => (string)e.Attribute("name"),
                e => e.Value.Replace("\\'", "'").Replace("\\\"", "\"").Replace("\\n", "\n"));
        }
    }
}

namespace Android
{
    /// <summary>The permission names, and the installed app's AndroidManifest.xml (copied beside the
    /// app as Properties/AndroidManifest.xml).</summary>
    public sealed class Manifest
    {
        public static class Permission
        {
            public const string AccessCoarseLocation = "android.permission.ACCESS_COARSE_LOCATION";
            public const string AccessFineLocation = "android.permission.ACCESS_FINE_LOCATION";
            public const string Camera = "android.permission.CAMERA";
        }

        static readonly Lazy<XElement> xml = new Lazy<XElement>(() =>
        {
            var path = Path.Combine(AppContext.BaseDirectory, "Properties", "AndroidManifest.xml");
            return File.Exists(path) ? XDocument.Load(path).Root : null;
        });

        static readonly XNamespace android = "http://schemas.android.com/apk/res/android";

        internal static string Package => (string)xml.Value?.Attribute("package");

        internal static string Attribute(string name) => (string)xml.Value?.Attribute(android + name);

        /// <summary>A permission the app can be granted: one its manifest asks for (any, when no
        /// manifest was installed).</summary>
        internal static bool Declares(string permission) =>
            xml.Value == null || xml.Value.Elements("uses-permission").Any(e => (string)e.Attribute(android + "name") == permission);
    }
}
