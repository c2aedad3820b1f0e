/*
 * Starts the app on the phone host with fresh storage and walks it through start-up, sign-in, the
 * help links, sign-out and the analytics start and stop calls, checking the screens it prints. A
 * Phone built with a user signs that user in when Sign in with Microsoft is tapped; built without
 * one, the sign-in is cancelled. The SignIn helper carries a phone to DevicesPage, and Remembered
 * reads the account cache the host keeps in the phone's storage.
 */
using System.IO;
using System.Linq;
using Xunit;

namespace Spot.Tests
{
    /// <summary>The app's start, sign-in, help links, sign-out and analytics session, on the phone host.</summary>
    [Collection("Phone")]
    public class SignInTests
    {
        const string BatteryPrompt = "prompt: Allow android.settings.REQUEST_IGNORE_BATTERY_OPTIMIZATIONS?";
        readonly PhoneServers servers;

        public SignInTests(PhoneServers servers)
        {
            this.servers = servers;
        }

        // Up to DevicesPage with the user's headshot, the battery question denied.
        static void SignIn(Phone phone, string headshot)
        {
            // Denying the battery question leaves StartingPage in front; SplashPage shows while
            // the sign-in completes, then DevicesPage shows the headshot.
            phone.WaitFor(BatteryPrompt);
            phone.Type("deny");
            phone.Type("tap Sign in with Microsoft");
            phone.WaitFor("--- SplashPage");
            phone.WaitFor("--- DevicesPage");
            phone.WaitFor("image: headshot " + headshot);
        }

        /// <summary>
        /// Phone points SPOT_SIGNIN_CACHE at signin.json in its storage, so this reads the app's
        /// remembered accounts.
        /// </summary>
        static string Remembered(Phone phone) => File.ReadAllText(Path.Combine(phone.Storage, "signin.json"));

        [Fact]
        public void AStartWithNoAccountShowsStartingPageWhichAsksOnceToLiftBatteryOptimisation()
        {
            using var phone = new Phone(servers);

            phone.WaitFor("--- SplashPage");
            phone.WaitFor("--- StartingPage");
            phone.WaitFor(BatteryPrompt);
            // The running notification is already up while the battery prompt is still open.
            phone.Type("notify");
            phone.WaitFor("Spot: Spot is running");
            phone.Type("deny");
            // The second deny finds no prompt and the host echoes it back with ?, showing the
            // question was asked only once.
            phone.Type("deny");
            phone.WaitFor("? deny");
        }

        [Fact]
        public void AStartWithARememberedAccountShowsDevicesPage()
        {
            using var phone = new Phone(servers, "ada@example.org");
            SignIn(phone, "AM");
            phone.WaitFor("popup LocationInfo:");
            // Back closes the location popup, a second Back leaves for the home screen, and resume
            // brings DevicesPage back with the same headshot.
            phone.Type("back");
            phone.WaitFor("--- DevicesPage");
            phone.Type("back");
            phone.WaitFor("--- home");

            phone.Type("resume");
            phone.WaitFor("--- DevicesPage");
            phone.WaitFor("image: headshot AM");
        }

        /// <summary>
        /// The size tells a real photo, 8x8, from initials drawn at 96x96.
        /// </summary>
        [Theory]
        [InlineData("ada@example.org", "AM 8x8")] // her photo
        [InlineData("ben@example.org", "BO 96x96")] // no photo: his initials, drawn
        public void SignInShowsDevicesPageWithTheHeadshot(string user, string headshot)
        {
            using var phone = new Phone(servers, user);
            SignIn(phone, headshot);
        }

        [Fact]
        public void ACancelledSignInGoesBackToStartingPage()
        {
            using var phone = new Phone(servers);
            phone.WaitFor(BatteryPrompt);
            phone.Type("deny");
            phone.WaitFor("--- StartingPage");
            // With no user given, this sign-in ends as if the user cancelled it.
            phone.Type("tap Sign in with Microsoft");

            // A new StartingPage asks again.
            phone.WaitFor(BatteryPrompt);
            // The last page header printed must be StartingPage, not SplashPage or DevicesPage.
            Assert.Equal("--- StartingPage", phone.Output.Split('\n').Last(l => l.StartsWith("--- ")));
        }

        [Fact]
        public void TheHelpAndPrivacyLinksAreHandedToTheHost()
        {
            using var phone = new Phone(servers);
            phone.WaitFor("button: [Need help?]");
            phone.WaitFor("button: [Privacy policy]");
            phone.WaitFor(BatteryPrompt);
            phone.Type("deny");

            // Each button hands a VIEW intent with its web page to the host instead of opening the
            // page in the app.
            phone.Type("tap Need help?");
            phone.WaitFor("opened: android.intent.action.VIEW https://support.spotvendor.example/hc/en-us");
            phone.Type("tap Privacy policy");
            phone.WaitFor("opened: android.intent.action.VIEW https://www.spotvendor.example/privacy-policy");
        }

        [Fact]
        public void SignOutAsksFirstThenForgetsTheAccountAndStopsTheSearch()
        {
            using var phone = new Phone(servers, "ben@example.org");
            SignIn(phone, "BO");
            phone.WaitFor("popup LocationInfo:");
            phone.Type("tap OK");
            phone.WaitFor("prompt: Allow android.permission.ACCESS_COARSE_LOCATION");
            phone.Type("allow");
            phone.WaitFor("Looking for nearby devices");

            phone.Type("tap headshot BO");
            phone.WaitFor("alert: [Sign out] Do you want to sign out? (Sign out | Cancel)");
            phone.Type("alert Cancel");
            phone.WaitFor("--- DevicesPage");
            // Cancel keeps the account in the cache.
            Assert.Contains("ben@example.org", Remembered(phone));

            phone.Type("tap headshot BO");
            phone.WaitFor("alert: [Sign out]");
            phone.Type("alert Sign out");
            phone.WaitFor("--- StartingPage");
            // Signing out empties the cache to an empty JSON list, and a beacon afterwards goes
            // unhandled because the device search has stopped.
            Assert.Equal("[]", Remembered(phone));
            phone.Type("beacon 1 2 near");
            phone.WaitFor("? beacon 1 2 near");
        }

        [Fact]
        public void TheAnalyticsSessionBeginsWithTheActivityAndEndsWithIt()
        {
            using var phone = new Phone(servers);
            // The analytics start call carries the main activity; Back, which ends that activity,
            // brings the stop call.
            phone.WaitFor("jni: ly/count/android/sdk/Countly.onStart(Landroid/app/Activity;)V(SpotClientApp.Droid.MainActivity)");
            phone.WaitFor(BatteryPrompt);
            phone.Type("deny");
            phone.Type("back");
            phone.WaitFor("jni: ly/count/android/sdk/Countly.onStop()V()");
        }
    }
}
