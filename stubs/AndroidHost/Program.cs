// Stand-in for the phone that runs the app (the host program, not part of Android): it creates
// MainApplication and MainActivity, runs the main loop, prints the screen as text each time it
// changes, and reads the user's touches and the phone's events from standard input, one a line.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Android;
using Android.App;
using Android.Content;
using Android.Runtime;
using Rg.Plugins.Popup.Services;
using Shiny.Beacons;
using SpotClientApp.Droid;
using Xamarin.Forms;
using ZXing.Mobile;
using Application = Android.App.Application;

namespace AndroidHost
{
    static class Program
    {
        static MainActivity activity;
        static bool inFront, screenOff, quit;
        static int opened;
        static string shown;

        /// <summary>AndroidHost [storage folder]: the folder keeps the phone's files (sign-in, preferences, logs) between runs.</summary>
        static void Main(string[] args)
        {
            Phone.Storage = args.Length > 0 ? args[0] : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".spot-phone");
            Directory.CreateDirectory(Phone.Storage);
            if (Environment.GetEnvironmentVariable("SPOT_SIGNIN_CACHE") == null)
                Environment.SetEnvironmentVariable("SPOT_SIGNIN_CACHE", Path.Combine(Phone.Storage, "signin.json"));
            JNIEnv.Called += call => Console.Error.WriteLine("jni: " + call);
            // The app's timeouts a test may shorten, in milliseconds.
            if (int.TryParse(Environment.GetEnvironmentVariable("SPOT_KEEPALIVE_TIMEOUT"), out var timeout))
                SpotClientApp.Services.Signaling.KEEPALIVE_TIMEOUT = timeout;
            if (int.TryParse(Environment.GetEnvironmentVariable("SPOT_AUTODISCONNECT_TIMEOUT"), out timeout))
                SpotClientApp.ViewModels.SpotService.AUTODISCONNECT_TIMEOUT = timeout;

            Phone.Post(() =>
            {
                new MainApplication(IntPtr.Zero, JniHandleOwnership.DoNotTransfer).OnCreate();
                Launch(null);
            });
            new Thread(() =>
            {
                string line;
                while ((line = Console.In.ReadLine()) != null && line.Trim() != "quit")
                {
                    var input = line.Trim();
                    Phone.Post(() => { if (input.Length > 0 && !Command(input)) Console.WriteLine("? " + input); });
                }
                Phone.Post(() => quit = true);
            }) { IsBackground = true }.Start();

            while (!quit)
            {
                try
                {
                    if (Phone.RunPending() > 0) continue;
                    foreach (var intent in Phone.Started.Skip(opened).ToList())
                    {
                        opened++;
                        Open(intent);
                    }
                    Show();
                }
                catch (Exception e)
                {
                    Console.WriteLine("crash: " + e);
                }
                Thread.Sleep(50);
            }
        }

        // Prints the screen when it differs from what was printed last.
        static void Show()
        {
            string text;
            try { text = Screen.Text(inFront && activity?.IsDestroyed == false); }
            catch (Exception) { return; } // the app changed it while it was read: read it again next time
            if (text == shown) return;
            shown = text;
            Console.WriteLine(text);
        }

        static void Launch(Intent intent)
        {
            activity = new MainActivity();
            Phone.Launch(activity, intent);
            inFront = true;
        }

        // An intent the app asked to open: its own activities and links go to MainActivity, which
        // comes to the front; anything else would open another app, and is printed.
        static void Open(Intent intent)
        {
            var link = intent.Action == Intent.ActionView && intent.Data != null && typeof(MainActivity).GetCustomAttributes<IntentFilterAttribute>()
                .Any(f => intent.Data.Scheme == f.DataScheme && intent.Data.Host == f.DataHost && intent.Data.Path.StartsWith(f.DataPathPrefix));
            if (!link && !typeof(Activity).IsAssignableFrom(intent.ComponentType))
            {
                Console.WriteLine($"opened: {intent.Action} {intent.Data}");
                return;
            }
            if (activity == null || activity.IsFinishing)
            {
                Launch(intent);
                return;
            }
            Phone.Deliver(activity, intent);
            Front();
        }

        static void Front()
        {
            if (activity == null || activity.IsFinishing) Launch(null);
            else if (!inFront) Phone.Foreground(activity);
            inFront = true;
        }

        static void Behind()
        {
            if (inFront && activity?.IsFinishing == false) Phone.Background(activity);
            inFront = false;
        }

        // One line of input; false when it names nothing on the screen or is not a command.
        static bool Command(string line)
        {
            var words = line.Split(' ', 2);
            var rest = words.Length > 1 ? words[1].Trim() : "";
            switch (words[0])
            {
                case "tap": return Tap(rest);
                case "type": return Type(rest);
                case "alert":
                    if (Phone.Alert?.Buttons.Contains(rest) != true) return false;
                    Phone.Choose(rest);
                    return true;
                case "allow":
                case "deny":
                    if (Phone.Prompt == null || rest != "") return false;
                    Phone.Answer(words[0] == "allow");
                    return true;
                case "back":
                    if (MobileBarcodeScanner.Cancel()) return true;
                    if (!inFront || activity == null || activity.IsFinishing) return false;
                    Phone.Back(activity);
                    return true;
                case "home":
                    Behind();
                    return true;
                case "resume":
                    Front();
                    return true;
                case "beacon": return Beacon(rest.Split(' '));
                case "scan": return MobileBarcodeScanner.Seen(rest);
                case "network" when rest == "on" || rest == "off":
                    Phone.Send(new Intent(Android.Net.ConnectivityManager.ConnectivityAction).PutExtra(Android.Net.ConnectivityManager.ExtraNoConnectivity, rest == "off"));
                    return true;
                case "open" when Uri.IsWellFormedUriString(rest, UriKind.Absolute):
                    Open(new Intent(Intent.ActionView, Android.Net.Uri.Parse(rest)));
                    return true;
                case "screen" when rest == "on" || rest == "off":
                    // The screen going off stops the app in front, as a lock does; it comes back when the screen is on.
                    Phone.Send(new Intent(rest == "on" ? Intent.ActionScreenOn : Intent.ActionScreenOff));
                    BluetoothRadio.ScreenOff = rest == "off";
                    if (rest == "off" && inFront) { Behind(); screenOff = true; }
                    if (rest == "on" && screenOff) { Front(); screenOff = false; }
                    return true;
                case "notify": return Notify(rest);
                default: return false;
            }
        }

        // The popup on top, which covers the page, else the page: what a touch reaches; null when the app is not in front.
        static Page Touched() => inFront && Screen.Shown() is Page page ? PopupNavigation.Instance.PopupStack.LastOrDefault() ?? page : null;

        // Taps what shows the text on the page or popup a touch reaches.
        static bool Tap(string text)
        {
            if (Touched() is not Page touched) return false;
            var screen = new Screen(touched);
            var target = screen.Targets.FirstOrDefault(t => t.Parts.Contains(text)) ?? screen.Targets.FirstOrDefault(t => t.Parts.Any(p => p.Contains(text)));
            target?.Tap();
            return target != null;
        }

        // type <field> <text>: the field is named by its placeholder or its x:Name; the longest that matches wins.
        static bool Type(string rest)
        {
            if (Touched() is not Page touched) return false;
            var entries = new Screen(touched).Entries.Select(e => (Name: e.Placeholder, Entry: e))
                .Concat(Screen.Named(touched).Where(n => n.Entry != null && n.Entry.IsVisible)).Where(n => !string.IsNullOrEmpty(n.Name));
            var field = entries.Where(n => rest == n.Name || rest.StartsWith(n.Name + " ")).OrderByDescending(n => n.Name.Length).FirstOrDefault();
            if (field.Entry == null) return false;
            field.Entry.Text = rest.Substring(field.Name.Length).Trim();
            return true;
        }

        static bool Beacon(string[] args)
        {
            var region = BluetoothRadio.Regions.FirstOrDefault();
            if (region == null || args.Length != 3 || !ushort.TryParse(args[0], out var major) || !ushort.TryParse(args[1], out var minor)
                || !Enum.TryParse<Proximity>(args[2], true, out var proximity))
                return false;
            BluetoothRadio.Hear(new Beacon(region.Uuid, major, minor, proximity));
            return true;
        }

        // notify: the shade; notify <text>: taps the action of that title, or the notification that shows the text.
        static bool Notify(string text)
        {
            var shade = Phone.Notifications;
            if (text == "")
            {
                Console.WriteLine("notifications:" + string.Concat(shade.Select(n => "\n  " + n)));
                return true;
            }
            if (shade.FirstOrDefault(n => n.Actions.Any(a => a.Title == text)) is Notification withAction)
                Phone.Tap(withAction, text);
            else if (shade.FirstOrDefault(n => (n.Title + " " + n.Text).Contains(text)) is Notification notification)
                Phone.Tap(notification);
            else
                return false;
            return true;
        }
    }
}
