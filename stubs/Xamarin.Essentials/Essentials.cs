// Stand-in for Xamarin.Essentials on Android (the served package throws for every platform call):
// the platform hooks, links handed to the phone, the device and app facts, the phone's screen and
// the app's preferences, on top of the Android stand-in.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;

namespace Xamarin.Essentials
{
    public static class Platform
    {
        // Nothing to set up: the members below reach the phone through the running application.
        public static void Init(Activity activity, Bundle bundle)
        {
        }

        // Essentials asks for no permission of its own here, so no answer is waited for.
        public static void OnRequestPermissionsResult(int requestCode, string[] permissions, Android.Content.PM.Permission[] grantResults)
        {
        }
    }

    public static class Launcher
    {
        /// <summary>Asks the phone to view the link, as a tap on it would.</summary>
        public static Task OpenAsync(Uri uri)
        {
            var intent = new Intent(Intent.ActionView, Android.Net.Uri.Parse(uri.AbsoluteUri)).SetFlags(ActivityFlags.NewTask);
            Application.Context.StartActivity(intent);
            return Task.CompletedTask;
        }
    }

    public static class DeviceInfo
    {
        public static string VersionString => Build.VERSION.Release;
    }

    public static class AppInfo
    {
        public static string PackageName => Application.Context.PackageName;
    }

    public readonly struct DisplayInfo
    {
        public DisplayInfo(double width, double height, double density)
        {
            Width = width;
            Height = height;
            Density = density;
        }

        public double Width { get; }
        public double Height { get; }
        public double Density { get; }
    }

    public static class DeviceDisplay
    {
        /// <summary>The phone's screen: 1080 x 1920 pixels at 420 dpi.</summary>
        public static DisplayInfo MainDisplayInfo { get; } = new DisplayInfo(1080, 1920, 2.625);
    }

    /// <summary>
    /// The app's preferences, kept in a file of the app's own folder as a phone keeps them.
    /// </summary>
    public static class Preferences
    {
        static readonly object gate = new object();

        static string FilePath => Path.Combine(Application.Context.GetExternalFilesDir(null).AbsolutePath, "..", "preferences");

        public static bool Get(string key, bool defaultValue) =>
            Read().TryGetValue(key, out var value) ? bool.Parse(value) : defaultValue;

        public static void Set(string key, bool value)
        {
            lock (gate)
            {
                var values = Read();
                values[key] = value.ToString();
                File.WriteAllLines(FilePath, values.Select(v => v.Key + "=" + v.Value));
            }
        }

        static Dictionary<string, string> Read()
        {
            lock (gate)
                return File.Exists(FilePath)
                    ? File.ReadAllLines(FilePath).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1])
                    : new Dictionary<string, string>();
        }
    }
}
