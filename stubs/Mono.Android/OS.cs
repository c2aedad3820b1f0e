// Stand-in for Android.OS, Android.Net, Android.Provider, Android.Views, Android.Util (the log), Java.IO and the AndroidX
// compat helpers of the Android host: bundles, binders, the fixed API level, wake locks and the
// battery-optimisation answer, URIs and files.
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Runtime;

namespace Android.OS
{
    public enum BuildVersionCodes { M = 23, N = 24, O = 26, P = 28, Q = 29, R = 30, S = 31, Tiramisu = 33 }

    public static class Build
    {
        public static class VERSION
        {
            /// <summary>The phone runs a fixed recent API level.</summary>
            public static BuildVersionCodes SdkInt => BuildVersionCodes.Tiramisu;
            public static string Release => "13";
        }
    }

    [Register("android/os/Bundle", DoNotGenerateAcw = true)]
    public sealed class Bundle : Java.Lang.Object
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();

        internal void Put(string key, object value) { lock (values) values[key] = value; }
        T Get<T>(string key, T defaultValue) { lock (values) return values.TryGetValue(key, out var v) && v is T t ? t : defaultValue; }

        public bool ContainsKey(string key) { lock (values) return values.ContainsKey(key); }
        public void PutString(string key, string value) => Put(key, value);
        public void PutBoolean(string key, bool value) => Put(key, value);
        public void PutInt(string key, int value) => Put(key, value);
        public string GetString(string key) => Get<string>(key, null);
        public bool GetBoolean(string key, bool defaultValue = false) => Get(key, defaultValue);
        public int GetInt(string key, int defaultValue = 0) => Get(key, defaultValue);
    }

    public interface IBinder : IJavaObject { }

    [Register("android/os/Binder", DoNotGenerateAcw = true)]
    public class Binder : Java.Lang.Object, IBinder
    {
        public Binder() { }
        protected Binder(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    [Flags]
    public enum WakeLockFlags { Partial = 1, ScreenDim = 6, ScreenBright = 10, Full = 26 }

    [Register("android/os/PowerManager", DoNotGenerateAcw = true)]
    public sealed class PowerManager : Java.Lang.Object
    {
        internal static readonly PowerManager Instance = new PowerManager();
        // The answer is kept in the phone's storage, as a phone keeps the exemption over restarts.
        static string Exemption => System.IO.Path.Combine(Phone.Storage, "battery-exemption");

        internal bool IgnoringBatteryOptimizations
        {
            get => System.IO.File.Exists(Exemption);
            set { if (value) System.IO.File.WriteAllText(Exemption, ""); else System.IO.File.Delete(Exemption); }
        }

        /// <summary>The wake locks the app holds now.</summary>
        public static int Held { get; private set; }

        /// <summary>
        /// The level and flags are ignored in this stub, whereas Android uses them to choose the
        /// lock's level and throws on an invalid one.
        /// </summary>
        public WakeLock NewWakeLock(WakeLockFlags levelAndFlags, string tag) => new WakeLock(tag);

        /// <summary>What the user answered when the app asked to ignore battery optimisations.</summary>
        public bool IsIgnoringBatteryOptimizations(string packageName) => IgnoringBatteryOptimizations && packageName == Android.Manifest.Package;

        [Register("android/os/PowerManager$WakeLock", DoNotGenerateAcw = true)]
        public sealed class WakeLock : Java.Lang.Object
        {
            internal WakeLock(string tag) { Tag = tag; }
            public string Tag { get; }
            public bool IsHeld { get; private set; }

            /// <summary>
            /// This lock is not reference-counted: a second Acquire adds nothing, and one Release
            /// frees it. An Android wake lock counts by default and needs one Release for each
            /// Acquire.
            /// </summary>
            public void Acquire()
            {
                if (!IsHeld) Held++;
                IsHeld = true;
            }

            public void Release()
            {
                if (!IsHeld) throw new Java.Lang.Exception("WakeLock under-locked " + Tag);
                Held--;
                IsHeld = false;
            }
        }
    }
}

namespace Android.Net
{
    [Register("android/net/Uri", DoNotGenerateAcw = true)]
    public sealed class Uri : Java.Lang.Object
    {
        readonly string text;
        Uri(string text) { this.text = text; }

        public static Uri Parse(string uriString) => new Uri(uriString);
        public static Uri FromParts(string scheme, string ssp, string fragment) =>
            new Uri(scheme + ":" + System.Uri.EscapeDataString(ssp ?? "") + (fragment == null ? "" : "#" + System.Uri.EscapeDataString(fragment)));

        public string Scheme => text.Contains(':') ? text.Substring(0, text.IndexOf(':')) : null;
        public string Host => System.Uri.TryCreate(text, UriKind.Absolute, out var u) && !string.IsNullOrEmpty(u.Host) ? u.Host : null;
        public string Path => System.Uri.TryCreate(text, UriKind.Absolute, out var u) ? u.AbsolutePath : null;
        public override string ToString() => text;
    }
}

namespace Android.Provider
{
    public static class Settings
    {
        public const string ActionRequestIgnoreBatteryOptimizations = "android.settings.REQUEST_IGNORE_BATTERY_OPTIMIZATIONS";
    }
}

namespace Android.Views
{
    public enum WindowFeatures { ActionBar = 8, NoTitle = 1 }

    [Register("android/view/Window", DoNotGenerateAcw = true)]
    public class Window : Java.Lang.Object
    {
        /// <summary>
        /// Always true in this stub. Android's Window returns false for a feature it does not
        /// support, and throws if content was already added.
        /// </summary>
        public bool RequestFeature(WindowFeatures featureId) => true;
    }
}

// Namespaces SpotClientApp.Droid imports and uses nothing from.
namespace Android.Graphics
{
    public struct Color { }
}

namespace Android.Widget
{
    [Register("android/widget/Toast", DoNotGenerateAcw = true)]
    public class Toast : Java.Lang.Object { }
}

namespace Java.IO
{
    [Register("java/io/File", DoNotGenerateAcw = true)]
    public class File : Java.Lang.Object
    {
        public File(string pathname) { AbsolutePath = System.IO.Path.GetFullPath(pathname); }
        public string AbsolutePath { get; }
        /// <summary>
        /// Gives the full path in this stub, whereas java.io.File.getPath returns the pathname as
        /// it was passed in.
        /// </summary>
        public string Path => AbsolutePath;
    }
}

namespace AndroidX.Core.App
{
    public static class ActivityCompat
    {
        public static void RequestPermissions(Activity activity, string[] permissions, int requestCode) => activity.RequestPermissions(permissions, requestCode);
    }
}

namespace AndroidX.Core.Content
{
    public static class ContextCompat
    {
        public static Permission CheckSelfPermission(Context context, string permission) => context.CheckSelfPermission(permission);
    }
}

namespace Android.Util
{
    public enum LogPriority { Verbose = 2, Debug = 3, Info = 4, Warn = 5, Error = 6, Assert = 7 }

    /// <summary>The phone's log (logcat): one line a message on standard error, priority and tag first.</summary>
    public static class Log
    {
        public static void WriteLine(LogPriority priority, string tag, string msg) =>
            Console.Error.WriteLine($"{"VDIWEA"[(int)priority - 2]}/{tag}: {msg}");
    }
}
