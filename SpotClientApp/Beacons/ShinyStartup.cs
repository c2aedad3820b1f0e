using Microsoft.Extensions.DependencyInjection;
using Shiny;

namespace SpotClientApp.Beacons
{
    //https://shinylib.net/client/beacons/monitoring/#usage
    public class ShinyStartup : Shiny.ShinyStartup
    {
        /// <summary>
        /// Registers beacon ranging, beacon monitoring with BeaconDelegate, and notifications.
        /// </summary>
        public override void ConfigureServices(IServiceCollection services, IPlatform platform)
        {
            services.UseBeaconRanging();
            services.UseBeaconMonitoring<BeaconDelegate>();
            services.UseNotifications();
        }
    }
}
