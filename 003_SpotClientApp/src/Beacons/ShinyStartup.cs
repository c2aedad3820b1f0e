using Microsoft.Extensions.DependencyInjection;
using Shiny;

namespace SpotClientApp.Beacons
{
    //https://shinylib.net/client/beacons/monitoring/#usage
    public class ShinyStartup : Shiny.ShinyStartup
    {
        /// <summary>
        /// Registers nothing. Beacon managers come from Shiny's own setup.
        /// </summary>
        public override void ConfigureServices(IServiceCollection services, IPlatform platform)
        {
        }
    }
}
