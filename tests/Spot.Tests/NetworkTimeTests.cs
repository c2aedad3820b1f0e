using System;
using Spot.Common;
using Xunit;

namespace Spot.Tests
{
    public class NetworkTimeTests
    {
        [Fact]
        public void GivesThisMachinesClockThroughNtp()
        {
            // NetworkTime asks port 123 alone; stubs/Ntp shares that port with any other copy.
            using var ntp = StandIn.Start("Ntp", "123");
            ntp.WaitFor("listening");
            Environment.SetEnvironmentVariable("SPOT_NTP_HOST", "127.0.0.1");

            var time = new NetworkTime().GetNetworkUtcTime();

            Assert.InRange(time, DateTime.UtcNow.AddSeconds(-3), DateTime.UtcNow.AddSeconds(3));
        }
    }
}
