using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Threading;
using Xunit;

namespace Spot.Tests
{
    /// <summary>
    /// The app's services on the phone host: the network-lost notice, the foreground service and its
    /// notification, the screen lock and the analytics events, as a user meets them.
    /// </summary>
    [Collection("Phone")]
    public class PhoneServiceTests
    {
        const string RecordEvent = "jni: ly/count/android/sdk/Solverix.recordEvent(Ljava/lang/String;Ljava/util/Map;I)V";

        readonly PhoneServers servers;

        public PhoneServiceTests(PhoneServers servers)
        {
            this.servers = servers;
        }

        // Signed in on DevicesPage, with location allowed.
        Phone SignedIn()
        {
            var phone = new Phone(servers, "ada@example.org");
            phone.WaitFor("prompt: Allow android.settings.REQUEST_IGNORE_BATTERY_OPTIMIZATIONS");
            phone.Type("deny");
            phone.Type("tap Sign in with Microsoft");
            phone.WaitFor("popup LocationInfo");
            phone.Type("tap OK");
            phone.WaitFor("prompt: Allow android.permission.ACCESS");
            phone.Type("allow");
            phone.WaitFor("Looking for nearby devices");
            return phone;
        }

        // The room's beacon is heard and the user taps its row.
        static void TapRoom(Phone phone, StandIn device, string room)
        {
            var number = device.Output.Split("Number: ")[1].Substring(0, 10);
            phone.Type($"beacon {int.Parse(number[..5])} {int.Parse(number[5..])} near");
            phone.WaitFor("row: " + room);
            phone.Type("tap " + room);
        }

        // The user scans the room's QR code.
        static void ScanQr(Phone phone, StandIn device)
        {
            phone.Type("tap Connect with QR code");
            phone.WaitFor("prompt: Allow android.permission.CAMERA");
            phone.Type("allow");
            phone.WaitFor("camera:");
            phone.Type("scan " + device.Output.Split("QR: ")[1].Split('\n')[0].Trim());
        }

        static StandIn Connect(Phone phone, string room)
        {
            var device = phone.Device(room);
            TapRoom(phone, device, room);
            phone.WaitFor("Connected to " + room);
            device.WaitFor("Connected app");
            return device;
        }

        [Fact]
        public void TheNetworkLostNoticeFollowsTheNetworkAfterAnErrorClearedIt()
        {
            using var phone = SignedIn();
            var device = phone.Device("Room Offline");
            device.Dispose(); // it no longer answers, so connecting to it ends in an error
            TapRoom(phone, device, "Room Offline");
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
            using var phone = SignedIn();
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
            using var phone = SignedIn();
            var device = Connect(phone, "Room Locked");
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
            var meeting = Meeting("ada@example.org");
            try
            {
                using var phone = SignedIn();
                Assert.Contains("jni: ly/count/android/sdk/Solverix.onStart(Landroid/app/Activity;)V", phone.Output);
                var device = Connect(phone, "Room Events");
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
                phone.WaitFor("jni: ly/count/android/sdk/Solverix.onStop()V");
            }
            finally
            {
                meeting();
            }
        }

        // A Teams meeting under way in the user's calendar; the action returned deletes it.
        Action Meeting(string user)
        {
            var http = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false }) { BaseAddress = new Uri(servers.GraphUrl) };
            var login = http.GetAsync($"/common/oauth2/v2.0/authorize?response_type=code&client_id=test&redirect_uri=http://test/&login_hint={user}").Result;
            var code = login.Headers.Location.Query.Split("code=")[1];
            var token = http.PostAsync("/common/oauth2/v2.0/token", new FormUrlEncodedContent(new Dictionary<string, string>
            {
                ["grant_type"] = "authorization_code", ["code"] = code, ["client_id"] = "test", ["redirect_uri"] = "http://test/"
            })).Result.Content.ReadAsStringAsync().Result;
            http.DefaultRequestHeaders.Add("Authorization", "Bearer " + JsonDocument.Parse(token).RootElement.GetProperty("access_token").GetString());
            string Time(DateTime at) => $"{{\"dateTime\": \"{at:s}\", \"timeZone\": \"UTC\"}}";
            // From midnight, so that it comes first of the meetings under way and is the next one.
            var body = $"{{\"subject\": \"Sync\", \"start\": {Time(DateTime.UtcNow.Date)}, \"end\": {Time(DateTime.UtcNow.AddMinutes(30))}, \"body\": {{\"contentType\": \"html\", " +
                "\"content\": \"<a href=\\\"https://teams.microsoft.com/l/meetup-join/19%3ameeting_sync%40thread.v2/0\\\">Join</a>\"}}";
            var created = http.PostAsync("/v1.0/me/calendar/events", new StringContent(body, Encoding.UTF8, "application/json")).Result;
            var id = JsonDocument.Parse(created.Content.ReadAsStringAsync().Result).RootElement.GetProperty("id").GetString();
            return () => http.DeleteAsync("/v1.0/me/calendar/events/" + id).Wait();
        }
    }
}
