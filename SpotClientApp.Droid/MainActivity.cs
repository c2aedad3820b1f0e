/*
 * Android entry point that sets up file and logcat logging, starts the UI plugins and
 * Xamarin.Forms, then loads the shared App and wires two of its events to QR scanning and a
 * battery-optimization prompt. Permission results are passed to Shiny, Xamarin.Essentials and the
 * base class, may restart a pending scan, and are then raised again as an event. A scan checks the
 * network, then camera permission, reads a QR code, shows a loading popup, records an analytics
 * event and hands the text to App.Service.Connect. MainApplication starts Shiny when the process
 * starts.
 */
using System;
using System.Globalization;
using AndroidX.Core.App;
using AndroidX.Core.Content;
using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Microsoft.Extensions.DependencyInjection;
using Plugin.CurrentActivity;
using Rg.Plugins.Popup.Services;
using Serilog;
using SpotClientApp.Analytics;
using SpotClientApp.Beacons;
using SpotClientApp.Droid.AndroidSystem;
using SpotClientApp.Resx;
using SpotClientApp.ViewModels;
using SpotClientApp.Views;
using Xamarin.Essentials;
using Xamarin.Forms.Platform.Android;
using ZXing.Mobile;
using ZXing.Net.Mobile.Forms;
using ZXing.Net.Mobile.Forms.Android;
using DependencyService = Xamarin.Forms.DependencyService;
using Device = Xamarin.Forms.Device;
using Path = System.IO.Path;

namespace SpotClientApp.Droid
{
    /// <summary>
    /// Opens this activity for https view links under the launcher path on either of two hosts;
    /// AutoVerify asks Android to verify the app links so they open here without a chooser.
    /// </summary>
    [IntentFilter(new[] { Intent.ActionView },
                          Categories = new[]
                          {
                              Intent.CategoryBrowsable,
                              Intent.CategoryDefault
                          },
                          DataScheme = "https",
                          DataHost = "deeplinks.example",
                          DataPathPrefix = "/deeplink/launcher", AutoVerify = true)]

    [IntentFilter(new[] { Intent.ActionView },
                  Categories = new[]
                  {
                      Intent.CategoryBrowsable,
                      Intent.CategoryDefault
                  },
                  DataScheme = "https",
                  DataHost = "deeplinks-service.example",
                  DataPathPrefix = "/deeplink/launcher", AutoVerify = true)]

    [Activity(Label = "Launcher",
              Icon = "@drawable/icon",
              Theme = "@style/Theme.Splash",
              MainLauncher = true,
              ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation | ConfigChanges.Locale | ConfigChanges.LayoutDirection,
              LaunchMode = LaunchMode.SingleTask,
              ScreenOrientation = ScreenOrientation.Portrait)]
    public class MainActivity : FormsAppCompatActivity
    {
        // Request code shared by VerifyCameraPermission and OnRequestPermissionsResult, so a
        // granted camera answer can restart the scan.
        private const int PermissionRequestCamera = 1;

        // Raised after every permission result, whatever its request code, once the built-in
        // handlers have run.
        public event EventHandler<RequestPermissionsResultArgs> RequestPermissionsResult;

        private IAnalytics analytics;

        // Built once in OnCreate and reused for each scan.
        private MobileBarcodeScanner _qrScanner;

        // Set in OnCreate; App_ScanQRCode uses it to show the network-lost alert.
        App theApp;

        #region override from Activity

        protected override void OnCreate(Bundle bundle)
        {
            // The window feature, the switch from the splash theme to the main theme and the Forms
            // toolbar and tab layouts must all be set before base.OnCreate builds the window.
            Window.RequestFeature(WindowFeatures.ActionBar);
            SetTheme(Resource.Style.Theme_Main);

            FormsAppCompatActivity.ToolbarResource = Resource.Layout.toolbar;
            FormsAppCompatActivity.TabLayoutResource = Resource.Layout.tabs;

            base.OnCreate(bundle);

            // Under Serilog's daily rolling the date goes in before the extension, so each day
            // writes its own file, and at most seven are kept.
            var filename = Path.Combine(BaseContext.GetExternalFilesDir(string.Empty).AbsolutePath, "GarnoTix-log-.txt");
            var loggerTemplate = "{Timestamp:yyyy-MM-dd HH:mm:ss.fff zzz} {Properties} [{Level:u3}] ({SourceContext}) {Message:lj}{NewLine}{Exception}";

            var logConfiguration = new LoggerConfiguration().Enrich.FromLogContext()
                                                            .WriteTo.File(path: filename, outputTemplate: loggerTemplate, fileSizeLimitBytes: 1024 * 1024 * 1024, rollingInterval: RollingInterval.Day, retainedFileCountLimit: 7) // 1Gb
                                                            .WriteTo.AndroidLog(outputTemplate: loggerTemplate)
                                                            .Enrich.WithProperty("SourceContext", "GarnoTix");

            // Assigned before any plugin or the App starts, so their logging reaches both sinks.
            Log.Logger = logConfiguration.CreateLogger();

            Rg.Plugins.Popup.Popup.Init(this);
            Xamarin.Essentials.Platform.Init(this, bundle);
            ZXing.Net.Mobile.Forms.Android.Platform.Init();

            // Prompt text comes from the resource strings for the current culture; the scanner
            // lives as long as the activity.
            _qrScanner = new MobileBarcodeScanner
            {
                TopText = AppResources.ScanQRCodeWindowTitle,
            };
            _qrScanner.AutoFocus();

            FFImageLoading.Forms.Platform.CachedImageRenderer.Init(false);

            // Forms must be started before AndroidAppLinks, the App constructor and any
            // DependencyService lookup below.
            Xamarin.Forms.Forms.Init(this, bundle);
          
            Xamarin.Forms.Platform.Android.AppLinks.AndroidAppLinks.Init(this);

            ReferenceCalendars();

            // Set before the App is constructed, so App code can reach this activity from the
            // start.
            App.UiParent = this;

            theApp = new App();
            // Both handlers are attached before LoadApplication, so no raise of these events is
            // missed.
            theApp.ScanQRCode += App_ScanQRCode;
            theApp.AskForBackgroundNetwork += CheckNetInBackgroundPermission;

            ZXing.Net.Mobile.Forms.Android.Platform.Init();

            Plugin.CurrentActivity.CrossCurrentActivity.Current.Init(this, bundle);

            analytics = DependencyService.Get<IAnalytics>();
            // Only the activity is passed; the first three arguments are null.
            analytics.Init(null, null, null, this);

            LoadApplication(theApp);
        }

        protected override void OnDestroy()
        {
            // Fetched again before ending the analytics session; the logger is closed last so that
            // closing flushes the file sink and the shutdown logging is kept.
            analytics = DependencyService.Get<IAnalytics>();
            analytics.SessionEnd();
            base.OnDestroy();
            Log.CloseAndFlush();
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Android.Content.PM.Permission[] grantResults)
        {
            // Each library sees the result before the camera check and the public event run.
            Shiny.AndroidShinyHost.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            Xamarin.Essentials.Platform.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);

            if (requestCode == PermissionRequestCamera)
            {
                OnRequestPermissionsResultCamera(permissions, grantResults);
            }

            RequestPermissionsResult?.Invoke(this, new RequestPermissionsResultArgs()
            {
                RequestCode = requestCode,
                Permissions = permissions,
                GrantResults = grantResults
            });
        }

        private void OnRequestPermissionsResultCamera(string[] permissions, [GeneratedEnum] Android.Content.PM.Permission[] grantResults)
        {
            // Only a result holding just the camera permission, granted, restarts the scan; the
            // handler ignores its null sender and args.
            if (permissions.Length == 1 && permissions[0] == Manifest.Permission.Camera && grantResults.Length == 1 && grantResults[0] == Android.Content.PM.Permission.Granted)
            {
                App_ScanQRCode(null, null);
            }
        }

        /// <summary>
        /// Instantiate the special calendar(s) to avoid delay at Poll
        /// </summary>
        private void ReferenceCalendars()
        {
            var cal = new UmAlQuraCalendar();
        }

        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            // Results without data are skipped, so the MSAL sign-in continuation only gets intents
            // it can read.
            if (data is null)
                return;

            Microsoft.Identity.Client.AuthenticationContinuationHelper.SetAuthenticationContinuationEventArgs(requestCode, resultCode, data);
        }

        public override void OnBackPressed()
        {
            // Open popups get the back press first; the activity's own back handling runs only
            // through the callback.
            Rg.Plugins.Popup.Popup.SendBackPressed(() => { base.OnBackPressed(); });
        }

        #endregion

        #region BarcodeScan

        // Handles App.ScanQRCode and is also called again after a camera grant; as an async void
        // handler it returns to the caller at the first await.
        private async void App_ScanQRCode(object sender, EventArgs e)
        {
            // no hay red
            if (Connectivity.NetworkAccess != NetworkAccess.Internet)
            {
                theApp.ShowNetworkLostAlert();
                return;
            }
            // camera permission disabled
            if (!VerifyCameraPermission())
            {
                return;
            }

            var optionsDefault = new MobileBarcodeScanningOptions()
            {
                PossibleFormats = new System.Collections.Generic.List<ZXing.BarcodeFormat>() { ZXing.BarcodeFormat.QR_CODE },
                // remuevo el TRY_HARDER que era la causa de que escaneara mal los codigos QR
                // comentado en https://stackoverflow.com/q/39196285/3236452 y 
                // en http://stackoverflow.com/a/41315878/3236452
                TryHarder = false,
                AutoRotate = false,
                TryInverted = true, // TryInverted – step 5.2. Invert image and try to detect again. Finish scan and return result.
                UseNativeScanning = true
            };

            // A null result, such as a cancelled scan, ends the handler without any action.
            var result = await _qrScanner.Scan(optionsDefault);

            // The network is checked again because the user may stay in the scanner for some time.
            if (result != null && Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                // The loading popup is queued on the main thread without being awaited, so Connect
                // starts at once; closing the popup is not done here.
                Device.BeginInvokeOnMainThread(async () => {
                    await PopupNavigation.Instance.PushAsync(new LoadingOverlayPopup(AppResources.Connecting), true);
                });

                analytics = DependencyService.Get<IAnalytics>();
                analytics.Event(EventAnalytics.QrCodeSignIn);

                // The scanned text is passed on unchanged.
                App.Service.Connect(result.Text);
            }
        }

        #endregion BarcodeScan

        #region CameraPermissions
        // Returns true only when scanning may start now; false means a permission request is in
        // progress.
        private bool VerifyCameraPermission()
        {
            // Check if we have camera permission
            if (Build.VERSION.SdkInt < BuildVersionCodes.M)
            {
                // Marshmallow+ Permission APIs are not required before permission was granted.
                return true;
            }

            Permission permission = ContextCompat.CheckSelfPermission(Android.App.Application.Context, Manifest.Permission.Camera);

            if (permission != Permission.Granted)
            {
                // We don't have permission so prompt the user
                ActivityCompat.RequestPermissions(this,
                                                    new string[] { Manifest.Permission.Camera },
                                                    PermissionRequestCamera);
                // The user's answer arrives later through OnRequestPermissionsResult with
                // PermissionRequestCamera.
                return false;
            }
            return true;
        }
        #endregion CameraPermissions

        #region NotificationPermission
        // Handles App.AskForBackgroundNetwork by opening the system prompt that exempts this app
        // from battery optimization; nothing happens below Android 6.0 or when the app is already
        // exempt.
        private void CheckNetInBackgroundPermission(object sender, EventArgs e)
        {
            if (Build.VERSION.SdkInt < BuildVersionCodes.M)
            {
                // Marshmallow+ Permission APIs are not required before permission was granted.
                return;
            }

            var pm = (PowerManager)GetSystemService(PowerService);

            if (!pm.IsIgnoringBatteryOptimizations(PackageName))
            {
                var intent = new Intent();
                // NewTask lets the settings prompt start as its own task.
                intent.SetFlags(ActivityFlags.NewTask);
                intent.SetAction(Android.Provider.Settings.ActionRequestIgnoreBatteryOptimizations);

                // The package URI names this app as the one to exempt.
                intent.SetData(Android.Net.Uri.Parse("package:" + PackageName));

                // Started on the main thread; any failure to open the prompt is logged with its
                // message and not rethrown.
                Device.BeginInvokeOnMainThread(() =>
                {
                    try
                    {
                        this.StartActivity(intent);
                    }
                    catch (Exception ex)
                    {
                        Log.Error(ex, "Cannot request for battery optimization disable '{message}'", ex.Message);
                        return;
                    }
                });
            }
        }

        #endregion NotificationPermission
    }


    /// <summary>
    /// Process-level application class; Xamarin.Android requires the JNI handle constructor to
    /// create it.
    /// </summary>
    [Application]
    public class MainApplication : Application
    {
        public MainApplication(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public override void OnCreate()
        {
            // Shiny starts here, before any activity, with ShinyStartup and an empty service
            // registration callback, so it is ready for the permission forwarding in MainActivity.
            base.OnCreate();
            // Initialize Shiny
            Shiny.AndroidShinyHost.Init(this, new ShinyStartup(), services => { });
        }
    }
}
