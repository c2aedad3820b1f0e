using System;
using System.Threading;
using Xunit;
using static Spot.Tests.Phone;

namespace Spot.Tests
{
    /// <summary>
    /// The app's services on the phone host: the network-lost notice, the foreground service and its
    /// notification, the screen lock and the analytics events, as a user meets them.
    /// </summary>
    [Collection("Phone")]
    public class PhoneServiceTests
    {
        const string RecordEvent = "jni: ly/count/android/sdk/Countly.recordEvent(Ljava/lang/String;Ljava/util/Map;I)V";

        readonly PhoneServers servers;

        public PhoneServiceTests(PhoneServers servers)
        {
            this.servers = servers;
        }

        // The user scans the room's QR code.
        static void ScanQr(Phone phone, StandIn device)
        {
            phone.Type("tap Connect with QR code");
            phone.WaitFor("prompt: Allow android.permission.CAMERA");
            phone.Type("allow");
            phone.WaitFor("camera:");
            phone.Type("scan " + QR(device));
        }

        [Fact]
        public void TheNetworkLostNoticeFollowsTheNetworkAfterAnErrorClearedIt()
        {
            using var phone = SignedIn(servers);
            var device = phone.Device("Room Offline");
            device.Dispose(); // it no longer answers, so connecting to it ends in an error
            phone.Type(Beacon(device, "near"));
            phone.WaitFor("row: Room Offline");
            phone.Type("tap Room Offline");
            phone.WaitFor("label: Connecting...");
            phone.Type("network off");
            phone.WaitFor("label: No network connection");
            phone.WaitFor("Connecting spot timeout"); // the error clears every popup, the notice too

            phone.Type("home");
            phone.WaitFor("--- home");
            phone.Type("resume");
            phone.WaitFor("label: No network connection");
            phone.Type("network on");
            phone.WaitFor("--- DevicesPage");
            phone.Type("network off");
            phone.WaitFor("label: No network connection");
        }

        [Fact]
        public void TheNotificationBringsTheAppBackAndItsStopActionClosesIt()
        {
            using var phone = SignedIn(servers);
            var device = phone.Device("Room Notify");
            ScanQr(phone, device); // a spot not heard by beacon leaves the list on disconnecting
            device.WaitFor("Connected app");
            phone.Type("home");
            phone.WaitFor("--- home");
            phone.Type("notify Spot is running");
            phone.WaitFor("--- ConnectedPage");

            phone.Type("notify Stop");
            device.WaitFor("Free (DISCONNECT");
            phone.WaitFor("--- home");
            phone.Type("notify Spot is running");
            phone.WaitFor("? notify Spot is running");
            Assert.DoesNotContain("crash:", phone.Output);
        }

        [Fact]
        public void TheConnectedSpotDoesNotExpireWhileTheScreenIsOff()
        {
            using var phone = SignedIn(servers);
            var device = phone.Connect("Room Locked");
            phone.Type("screen off");
            phone.WaitFor("--- home");
            // With the screen off the radio hears no beacon: a spot not refreshed expires within 60 s.
            Thread.Sleep(62000);
            phone.Type("screen on");
            phone.WaitFor("Connected to Room Locked");
            Assert.DoesNotContain("Device not detected", phone.Output);
            Assert.DoesNotContain("DEVICE_LOST", device.Output);
        }

        [Fact]
        public void EachEventReachesTheJavaVmWithItsNameAndCount()
        {
            // From midnight, so that it comes first of the meetings under way and is the next one.
            var removeMeeting = servers.AddMeeting("ada@example.org", "Sync", DateTime.UtcNow.Date, DateTime.UtcNow.AddMinutes(30),
                "<a href=\"https://teams.microsoft.com/l/meetup-join/19%3ameeting_sync%40thread.v2/0\">Join</a>");
            try
            {
                using var phone = SignedIn(servers);
                Assert.Contains("jni: ly/count/android/sdk/Countly.onStart(Landroid/app/Activity;)V", phone.Output);
                var device = phone.Connect("Room Events");
                Assert.Contains(RecordEvent + "(\"BLE sign in\", null, 1)", phone.Output);

                phone.Type("tap Refresh list");
                phone.WaitFor("button: [Launch meeting]");
                phone.Type("tap Launch meeting");
                device.WaitFor("Launch: https://teams.microsoft.com/");
                Assert.Contains(RecordEvent + "(\"Meeting launched\", {Type=Teams, Is first call=True}, 1)", phone.Output);

                phone.Type("tap ConnectedPage_icon-24-icon-exit-accent-red");
                device.WaitFor("Free (DISCONNECT");
                Assert.Contains(RecordEvent + "(\"Mobile manual disconnection\", null, 1)", phone.Output);

                phone.WaitFor("--- DevicesPage");
                ScanQr(phone, device);
                device.WaitFor("Connected app");
                Assert.Contains(RecordEvent + "(\"QR code sign in\", null, 1)", phone.Output);

                phone.Type("notify Stop");
                phone.WaitFor("jni: ly/count/android/sdk/Countly.onStop()V");
            }
            finally
            {
                removeMeeting();
            }
        }
    }
}
