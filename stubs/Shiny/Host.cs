// Stand-in for Shiny's host on Android (the package is not served here): the app's startup registers
// the services, which the host builds once and hands out.
using System;
using Microsoft.Extensions.DependencyInjection;
using Shiny.Beacons;
using Shiny.Notifications;

namespace Shiny
{
    public interface IPlatform
    {
    }

    public interface IShinyDelegate
    {
    }

    public class AndroidPlatform : IPlatform
    {
        public AndroidPlatform(Android.App.Application appContext) { AppContext = appContext; }
        public Android.App.Application AppContext { get; }
    }

    public abstract class ShinyStartup
    {
        public abstract void ConfigureServices(IServiceCollection services, IPlatform platform);
    }

    public static class ShinyHost
    {
        internal static IServiceProvider Services;

        public static T Resolve<T>() => Services.GetService<T>();
    }

    public static class AndroidShinyHost
    {
        public static void Init(Android.App.Application app, ShinyStartup startup, Action<IServiceCollection> platformBuild)
        {
            var services = new ServiceCollection();
            var platform = new AndroidPlatform(app);
            services.AddSingleton(platform);
            startup.ConfigureServices(services, platform);
            platformBuild?.Invoke(services);
            ShinyHost.Services = services.BuildServiceProvider();
        }

        // The stand-in asks for no permission of its own, so no answer is waited for.
        public static void OnRequestPermissionsResult(int requestCode, string[] permissions, Android.Content.PM.Permission[] grantResults)
        {
        }
    }

    public static class ServiceCollectionExtensions
    {
        public static void UseBeaconRanging(this IServiceCollection services) =>
            services.AddSingleton<IBeaconRangingManager, BeaconRangingManager>();

        public static void UseBeaconMonitoring<TDelegate>(this IServiceCollection services) where TDelegate : class, IBeaconMonitorDelegate
        {
            services.AddSingleton<IBeaconMonitorDelegate, TDelegate>();
            services.AddSingleton<IBeaconMonitoringManager, BeaconMonitoringManager>();
        }

        public static void UseNotifications(this IServiceCollection services) =>
            services.AddSingleton<INotificationManager, NotificationManager>();
    }
}
