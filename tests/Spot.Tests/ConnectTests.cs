using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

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

        // Starts the app, signs the user in and allows location: DevicesPage looks for devices.
        Phone SignedIn(string user = "ada@example.org", bool denyFirst = false)
        {
            var phone = new Phone(servers, user);
            phone.WaitFor("prompt: Allow android.settings.REQUEST_IGNORE_BATTERY_OPTIMIZATIONS");
            phone.Type("deny");
            phone.Type("tap Sign in with Microsoft");
            phone.WaitFor("popup LocationInfo:");
            phone.Type("tap OK");
            phone.WaitFor("prompt: Allow android.permission.ACCESS_COARSE_LOCATION");
            if (denyFirst)
            {
                phone.Type("deny");
                phone.WaitFor("label: Allow location");
                phone.Type("tap Open location settings");
                phone.WaitFor("prompt: Allow android.permission.ACCESS_COARSE_LOCATION");
            }
            phone.Type("allow");
            phone.WaitFor("label: Looking for nearby devices");
            return phone;
        }

        // The device's ten-digit number: the beacon's major is its first five digits, minor the last five.
        static string Number(StandIn device) => Regex.Match(device.Output, @"Number: (\d{10})").Groups[1].Value;

        static string QR(StandIn device) => Regex.Match(device.Output, @"QR: (\S+)").Groups[1].Value;

        static string Beacon(StandIn device, string proximity) => $"beacon {Number(device).Substring(0, 5)} {Number(device).Substring(5)} {proximity}";

        // The last screen printed, once the app has settled.
        static string Screen(Phone phone)
        {
            Thread.Sleep(1000);
            var output = phone.Output;
            return output.Substring(output.LastIndexOf("\n--- "));
        }

        [Fact]
        public void HeardBeaconsAreListedAndALostOneLeaves()
        {
            using var phone = SignedIn(denyFirst: true);
            var device = phone.Device("Room A");

            phone.Type(Beacon(device, "near"));
            phone.WaitFor("label: 1 nearby device");
            phone.WaitFor("row: Room A");

            // 20 unknown readings, one a second, make the beacon lost, before a listed spot expires (30 s).
            phone.Type(Beacon(device, "unknown"));
            phone.WaitFor("label: No devices found", 28);
            phone.Type("tap Refresh list");
            phone.WaitFor("label: Looking for nearby devices");
        }

        [Fact]
        public void TappingASpotConnectsAndASpotInUseIsRefused()
        {
            using var phone = SignedIn();
            using var other = SignedIn("ben@example.org");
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
            using var phone = SignedIn();
            var device = phone.Device("Room A");

            phone.Type("network off");
            phone.WaitFor("label: No network connection");
            phone.Type("tap Connect with QR code");
            phone.Type("network on");
            phone.WaitFor("--- DevicesPage");
            Assert.DoesNotContain("camera:", Screen(phone));

            phone.Type("tap Connect with QR code");
            phone.WaitFor("prompt: Allow android.permission.CAMERA");
            phone.Type("allow");
            void Scan(string text, string then)
            {
                phone.WaitFor("camera: ");
                phone.Type("scan " + text);
                phone.WaitFor(then);
                Assert.DoesNotContain("Connecting...", Screen(phone));
                phone.Type("tap Connect with QR code");
            }
            Scan("https://elsewhere.example/deeplink/launcher?qr=" + Number(device), "ConnString is not valid");
            Scan(QR(device).Substring(0, QR(device).Length - 5), "Spot not found, connString " + Number(device).Substring(0, 5));
            Scan(QR(device), "label: Connected to Room A");
        }

        [Fact]
        public void TheDeviceNumberConnectsAndAWrongOneShowsTheError()
        {
            using var phone = SignedIn();
            var device = phone.Device("Room A");
            phone.Type(Beacon(device, "near"));
            phone.WaitFor("row: Room A");

            phone.Type("tap Enter device number");
            phone.WaitFor("--- ConnectByNumberPage");
            phone.Type("type Device number 12345");
            phone.Type("tap Connect");
            phone.WaitFor("label: Enter the ten-digit number shown on the device.");
            phone.Type("tap Devices");
            phone.WaitFor("--- DevicesPage");
            phone.WaitFor("label: 1 nearby device");

            phone.Type("tap Enter device number");
            phone.WaitFor("--- ConnectByNumberPage");
            phone.Type("type Device number " + Number(device));
            phone.Type("tap Connect");
            phone.WaitFor("label: Connected to Room A");
        }

        [Fact]
        public void ALinkOpensTheAppAndConnects()
        {
            using var phone = SignedIn();
            var device = phone.Device("Room A");

            phone.Type("home");
            phone.WaitFor("--- home");
            phone.Type("open " + QR(device));
            phone.WaitFor("label: Connected to Room A");
        }

        [Fact]
        public void ASpotFoundInTheBackgroundPostsTheBeaconNotification()
        {
            using var phone = SignedIn();
            var device = phone.Device("Room A");

            phone.Type("home");
            phone.WaitFor("--- home");
            phone.Type(Beacon(device, "near"));
            for (var i = 0; i < 20 && !phone.Output.Contains("Device nearby: A device is nearby."); i++)
            {
                Thread.Sleep(500);
                phone.Type("notify");
            }
            phone.WaitFor("Device nearby: A device is nearby.");
        }
    }
}
