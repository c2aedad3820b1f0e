// Stand-in for Xamarin.Forms' Android platform: Forms.Init gives the real Xamarin.Forms its
// platform services on the phone stand-in (Mono.Android) with no screen: the main thread is
// Android.Phone's loop, timers post to it, and alerts and action sheets go to the host as
// Android.Phone alerts.
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android;
using Android.Content;
using Android.OS;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
    public static class Forms
    {
        static readonly object alerts = new object();

        public static Context Context { get; private set; }
        public static bool IsInitialized { get; private set; }

        public static void Init(Context activity, Bundle bundle)
        {
            Context = activity;
            if (IsInitialized) return;
            Device.PlatformServices = new PlatformServices();
            Device.Info = new PhoneDeviceInfo();
            Device.SetIdiom(TargetIdiom.Phone);
            DependencyService.Register<ISystemResourcesProvider, SystemResources>();
            MessagingCenter.Subscribe<Page, AlertArguments>(alerts, "Xamarin.SendAlert", (page, a) =>
                Phone.Show(new Alert(a.Title, a.Message, new[] { a.Accept, a.Cancel }, button => a.SetResult(button == a.Accept))));
            MessagingCenter.Subscribe<Page, ActionSheetArguments>(alerts, "Xamarin.ShowActionSheet", (page, a) =>
                Phone.Show(new Alert(a.Title, null, new[] { a.Destruction }.Concat(a.Buttons).Append(a.Cancel).ToArray(), a.SetResult)));
            IsInitialized = true;
        }

        /// <summary>A page gets platform services (alerts, for one) once it is on the phone's screen.</summary>
        internal static void Enable(Element element)
        {
            if (element is VisualElement visual) visual.IsPlatformEnabled = true;
            foreach (var child in ((IElementController)element).LogicalChildren.ToList())
                Enable(child);
        }

        sealed class SystemResources : ISystemResourcesProvider
        {
            /// <summary>
            /// System resources are an empty dictionary in this stub, whereas Xamarin.Forms on
            /// Android fills them with its built-in device styles.
            /// </summary>
            public IResourceDictionary GetSystemResources() => new ResourceDictionary();
        }

        sealed class PhoneDeviceInfo : DeviceInfo
        {
            /// <summary>
            /// The screen is fixed at 1080 by 1920 pixels at scale 2.625 in this stub, unlike
            /// Xamarin.Forms, which reads the phone's display. The scaled size works out to about
            /// 411.4 by 731.4.
            /// </summary>
            public override Size PixelScreenSize => new Size(1080, 1920);
            public override Size ScaledScreenSize => new Size(1080 / ScalingFactor, 1920 / ScalingFactor);
            public override double ScalingFactor => 2.625;
        }

        sealed class PhoneTicker : Ticker
        {
            Timer timer;
            protected override void EnableTimer() =>
                timer = new Timer(_ => Phone.Post(() => SendSignals(16)), null, 16, 16);
            protected override void DisableTimer() => timer?.Dispose();
        }

        sealed class PlatformServices : IPlatformServices
        {
            static readonly HttpClient http = new HttpClient();

            public bool IsInvokeRequired => !Phone.IsMainThread;
            /// <summary>
            /// The theme is always Light here, while Xamarin.Forms on Android reads it from the
            /// phone's night-mode setting.
            /// </summary>
            public OSAppTheme RequestedTheme => OSAppTheme.Light;
            public string RuntimePlatform => Device.Android;

            public void BeginInvokeOnMainThread(Action action) => Phone.Post(action);
            public Ticker CreateTicker() => new PhoneTicker();
            public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();
            public string GetHash(string input) => GetMD5Hash(input);
            public string GetMD5Hash(string input) => Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(input))).ToLowerInvariant();
            public Color GetNamedColor(string name) => Color.Default;
            /// <summary>
            /// Every view gets an empty size request in this stub, while Xamarin.Forms measures the
            /// view's native control.
            /// </summary>
            public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest();
            public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => http.GetStreamAsync(uri, cancellationToken);
            public IIsolatedStorageFile GetUserStoreForApplication() => new AppFiles(Context.GetExternalFilesDir("forms").AbsolutePath);
            public void QuitApplication() => (Context as Android.App.Activity)?.Finish();

            // Android's scale-independent sizes of the named font sizes.
            public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => size switch
            {
                NamedSize.Micro => 10,
                NamedSize.Small => 14,
                NamedSize.Medium => 17,
                NamedSize.Large => 22,
                NamedSize.Body => 16,
                NamedSize.Caption => 12,
                NamedSize.Header => 96,
                NamedSize.Subtitle => 16,
                NamedSize.Title => 24,
                _ => 14,
            };

            /// <summary>Device.OpenUri asks the phone to open the link.</summary>
            public void OpenUriAction(Uri uri) => Context.StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse(uri.OriginalString)).AddFlags(ActivityFlags.NewTask));

            /// <summary>The callback runs on the main thread each interval for as long as it returns true.</summary>
            public void StartTimer(TimeSpan interval, Func<bool> callback)
            {
                Timer timer = null;
                timer = new Timer(_ => Phone.Post(() =>
                {
                    if (callback()) timer.Change(interval, Timeout.InfiniteTimeSpan);
                    else timer.Dispose();
                }), null, interval, Timeout.InfiniteTimeSpan);
            }
        }

        sealed class AppFiles : IIsolatedStorageFile
        {
            readonly string root;
            public AppFiles(string root) { this.root = root; }
            string Full(string path) => Path.Combine(root, path);
            public Task CreateDirectoryAsync(string path) => Task.FromResult(Directory.CreateDirectory(Full(path)));
            public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(Directory.Exists(Full(path)));
            public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(File.Exists(Full(path)));
            public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => Task.FromResult(new DateTimeOffset(File.GetLastWriteTimeUtc(Full(path))));
            public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access) => Task.FromResult<Stream>(File.Open(Full(path), mode, access));
            public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share) => Task.FromResult<Stream>(File.Open(Full(path), mode, access, share));
        }
    }
}
