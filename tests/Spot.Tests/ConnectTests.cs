/*
 * Runs end-to-end tests of the phone app's ways to connect to a spot. Each test drives a signed-in
 * phone from the shared "Phone" collection servers through Phone's text commands: Type sends an
 * action and WaitFor blocks for a screen or log line. Each test gets a room device from the phone,
 * then feeds beacon readings, taps labels, scans or opens the device's QR link, or types its
 * number. It then waits for the label that shows the outcome. Several steps also read Screen
 * afterwards to check that the "Connecting..." progress label is gone after both success and
 * refusal.
 */
using System.Threading;
using Xunit;
using static Spot.Tests.Phone;

namespace Spot.Tests
{
    /// <summary>
    /// Nearby spots and the four ways to connect to one (list, QR code, number, link), and the
    /// beacon notification, on the phone host with room devices beside it.
    /// </summary>
    [Collection("Phone")]
    public class ConnectTests
    {
        readonly PhoneServers servers;

        public ConnectTests(PhoneServers servers)
        {
            this.servers = servers;
        }

        [Fact]
        public void HeardBeaconsAreListedAndALostOneLeaves()
        {
            using var phone = SignedIn(servers, denyFirst: true);
            var device = phone.Device("Room A");

            // A single near reading is enough for the device to appear as one row.
            phone.Type(Beacon(device, "near"));
            phone.WaitFor("label: 1 nearby device");
            phone.WaitFor("row: Room A");

            // 20 unknown readings, one a second, make the beacon lost, before a listed spot expires (30 s).
            phone.Type(Beacon(device, "unknown"));
            // The 28 s limit lies between the two timeouts in the comment above, so passing shows
            // the loss rule emptied the list, not spot expiry.
            phone.WaitFor("label: No devices found", 28);
            // Once the list is empty, Refresh list returns the screen to scanning.
            phone.Type("tap Refresh list");
            phone.WaitFor("label: Looking for nearby devices");
        }

        [Fact]
        public void TappingASpotConnectsAndASpotInUseIsRefused()
        {
            using var phone = SignedIn(servers);
            // A second user on the same device; both wait for the row before tapping, so the later
            // refusal can only come from the spot being in use.
            using var other = SignedIn(servers, "ben@example.org");
            var device = phone.Device("Room A");
            phone.Type(Beacon(device, "near"));
            other.Type(Beacon(device, "near"));
            phone.WaitFor("row: Room A");
            other.WaitFor("row: Room A");

            phone.Type("tap Room A");
            phone.WaitFor("label: Connecting...");
            phone.WaitFor("label: Connected to Room A");
            Assert.DoesNotContain("Connecting...", Screen(phone));

            other.Type("tap Room A");
            other.WaitFor("alert: [Cannot connect]");
            Assert.DoesNotContain("Connecting...", Screen(other));
        }

        [Fact]
        public void AScannedQRCodeConnectsAndBadTextIsRefused()
        {
            using var phone = SignedIn(servers);
            var device = phone.Device("Room A");

            // With the network off, tapping the QR button must not open the camera; after the
            // network returns the phone is still on DevicesPage with no camera line.
            phone.Type("network off");
            phone.WaitFor("label: No network connection");
            phone.Type("tap Connect with QR code");
            phone.Type("network on");
            phone.WaitFor("--- DevicesPage");
            Assert.DoesNotContain("camera:", Screen(phone));

            phone.Type("tap Connect with QR code");
            // The first real tap asks for the camera permission; granting it lets every later tap
            // go straight to the camera.
            phone.WaitFor("prompt: Allow android.permission.CAMERA");
            phone.Type("allow");
            // Each scan waits for the camera, scans the text, waits for the outcome, and checks
            // that no progress label is left. It then reopens the camera for the next scan.
            void Scan(string text, string then)
            {
                phone.WaitFor("camera: ");
                phone.Type("scan " + text);
                phone.WaitFor(then);
                Assert.DoesNotContain("Connecting...", Screen(phone));
                phone.Type("tap Connect with QR code");
            }
            // The right query on the wrong host is refused as an invalid connection string.
            Scan("https://elsewhere.example/deeplink/launcher?qr=" + Number(device), "ConnString is not valid");
            // Dropping the last five characters leaves only the first five digits of the number,
            // and the error echoes them, for example "12345" for a number starting 12345.
            Scan(QR(device).Substring(0, QR(device).Length - 5), "Spot not found, connString " + Number(device).Substring(0, 5));
            Scan(QR(device), "label: Connected to Room A");
        }

        [Fact]
        public void TheDeviceNumberConnectsAndAWrongOneShowsTheError()
        {
            using var phone = SignedIn(servers);
            var device = phone.Device("Room A");
            phone.Type(Beacon(device, "near"));
            phone.WaitFor("row: Room A");

            phone.Type("tap Enter device number");
            phone.WaitFor("--- ConnectByNumberPage");
            // Five digits are refused with the ten-digit hint, and going back keeps the nearby
            // list.
            phone.Type("type Device number 12345");
            phone.Type("tap Connect");
            phone.WaitFor("label: Enter the ten-digit number shown on the device.");
            phone.Type("tap Devices");
            phone.WaitFor("--- DevicesPage");
            phone.WaitFor("label: 1 nearby device");

            phone.Type("tap Enter device number");
            phone.WaitFor("--- ConnectByNumberPage");
            // Ten zeros have the right length but match no device, and they get the same hint.
            phone.Type("type Device number 0000000000");
            phone.Type("tap Connect");
            phone.WaitFor("label: Enter the ten-digit number shown on the device.");
            phone.Type("type Device number " + Number(device));
            phone.Type("tap Connect");
            phone.WaitFor("label: Connected to Room A");
        }

        [Fact]
        public void ALinkOpensTheAppAndConnects()
        {
            using var phone = SignedIn(servers);
            var device = phone.Device("Room A");

            // The app is in the background, so opening the link must both launch it and connect.
            phone.Type("home");
            phone.WaitFor("--- home");
            phone.Type("open " + QR(device));
            phone.WaitFor("label: Connected to Room A");
        }

        [Fact]
        public void ASpotFoundInTheBackgroundPostsTheBeaconNotification()
        {
            using var phone = SignedIn(servers);
            var device = phone.Device("Room A");

            phone.Type("home");
            phone.WaitFor("--- home");
            phone.Type(Beacon(device, "near"));
            // Sends "notify" every 500 ms for up to 20 tries, about 10 s, until the notification
            // text shows; the following WaitFor fails with its own timeout if it never does.
            for (var i = 0; i < 20 && !phone.Output.Contains("Device nearby: A device is nearby."); i++)
            {
                Thread.Sleep(500);
                phone.Type("notify");
            }
            phone.WaitFor("Device nearby: A device is nearby.");
        }
    }
}
