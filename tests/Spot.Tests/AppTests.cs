using Xunit;

namespace Spot.Tests
{
    /// <summary>The Android app (004) on the phone host, as a user sees and drives it.</summary>
    [Collection("Phone")]
    public class AppTests
    {
        readonly PhoneServers servers;

        public AppTests(PhoneServers servers)
        {
            this.servers = servers;
        }

        [Fact]
        public void AStartWithNoAccountShowsTheStartingPage()
        {
            using var phone = new Phone(servers);

            phone.WaitFor("--- SplashPage");
            phone.WaitFor("--- StartingPage");
            phone.WaitFor("button: [Sign in with Microsoft]");
        }
    }
}
