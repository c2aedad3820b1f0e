/*
 * Drives the app on the phone host through a connected room device, checking what the phone prints
 * and what the device logs. Connected gives each test a signed-in phone on ConnectedPage plus the
 * StandIn device, which can also type requests at the phone (credentials, expired, disconnect) and
 * stand in for beacons. Screen snapshots the newest page and skips past it, so later WaitFor calls
 * see only fresh output. xUnit hands the shared PhoneServers to the class through the Phone
 * collection.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;
using static Spot.Tests.Phone;

namespace Spot.Tests
{
    /// <summary>
    /// Connected to a room device: today's meetings and their details, launching one, the
    /// credentials the spot asks for, a token the spot says expired, and each way of disconnecting.
    /// </summary>
    [Collection("Phone")]
    public class MeetingTests
    {
        // The phone's clock shows about noon, whatever the hour here, so that ben's meetings (minutes from
        // the Graph stand-in's start) fall today on it.
        static readonly int Offset = 12 - DateTime.UtcNow.Hour;
        readonly PhoneServers servers;

        public MeetingTests(PhoneServers servers)
        {
            this.servers = servers;
        }

        // Signed in, with a room device heard nearby and tapped: ConnectedPage.
        Phone Connected(out StandIn device, string user = "ben@example.org", Dictionary<string, string> settings = null)
        {
            settings ??= new Dictionary<string, string>();
            // Etc zones carry a reversed sign: at 09:00 UTC Offset is 3, -Offset formats through
            // the negative section as -3, and TZ=Etc/GMT-3 puts the phone at UTC+3, showing 12:00;
            // an Offset of zero formats as +0.
            settings["TZ"] = $"Etc/GMT{-Offset:+0;-0;+0}";
            var phone = SignedIn(servers, user, settings: settings);
            device = phone.Connect("Room A");
            return phone;
        }

        [Fact]
        public void TodaysMeetingsShowTheNextOneAndThoseLater()
        {
            using var phone = Connected(out _);
            // Waiting for the running meeting's last attendee headshot makes the snapshot below
            // hold the whole list rather than a partly drawn page.
            phone.WaitFor("row: headshot CL 96x96");
            // The header with ben's headshot (his initials: he has no photo), the meeting running now with
            // its organiser's and attendees' headshots and its link's kind, then the later ones.
            Assert.Matches(@"image: headshot BO 96x96\n  label: Connected to Room A\n  label: Next\n  label: Design review\n"
                + @"  label: \d\d:\d\d - \d\d:\d\d\n  label: Room Everest\n  image: headshot BO 96x96\n  row: headshot AM 8x8\n"
                + @"  row: headshot CL 96x96\n  button: \[Launch meeting\]\n  label: Microsoft Teams\n  label: Later today\n"
                + @"  row: Customer call \| \d\d:\d\d - \d\d:\d\d\n  row: Budget \| \d\d:\d\d - \d\d:\d\d\n  button: \[Refresh list\]", Screen(phone));
        }

        [Fact]
        public void NoMeetingsUntilOneIsAddedAndRefreshedAndACalendarProblem()
        {
            using (var phone = Connected(out _, "cleo@example.org"))
            {
                phone.WaitFor("label: No meetings today");
                // Added after the first load, so it shows only once Refresh list fetches the
                // calendar again.
                var start = DateTime.UtcNow.AddMinutes(30);
                servers.AddMeeting("cleo@example.org", "Coffee", start, start.AddMinutes(30));
                phone.Type("tap Refresh list");
                phone.WaitFor("label: Coffee");
                // The phone shows UTC plus Offset: with Offset 3 and a start of 09:30 UTC the
                // label reads 12:30 - 13:00.
                Assert.Contains($"label: {start.AddHours(Offset):HH:mm} - {start.AddHours(Offset).AddMinutes(30):HH:mm}", Screen(phone));
            }
            // A free port with nothing listening makes the Graph requests fail, so the page must
            // show the load error instead of treating the failure as an empty calendar.
            using var failing = Connected(out _, settings: new Dictionary<string, string> { ["SPOT_GRAPH_URL"] = $"http://127.0.0.1:{StandIn.FreePort()}" });
            failing.WaitFor("label: Your calendar could not be loaded.");
            Assert.DoesNotContain("No meetings today", Screen(failing));
        }

        [Fact]
        public void AMeetingsDetailsShowAndBackClosesThem()
        {
            using var phone = Connected(out _);
            phone.WaitFor("row: Customer call");
            phone.Type("tap Customer call");
            phone.WaitFor("popup EventDetails:");
            // The popup shows the time range with its 45-minute length, the link kind, a Launch
            // button, the organiser and an attendee's headshot row; lines matched by .* are left
            // unchecked.
            Assert.Matches(@"label: Customer call\n.*\n  label: Date and time\n.*\n  label: \d\d:\d\d - \d\d:\d\d \(45 mins\)\n(.*\n){3}"
                + @"  label: Google meet\n  button: \[Launch meeting\]\n  label: Organiser\n  label: Ben Okafor\n.*\n.*\n  row: headshot AM 8x8 \| Ada Moreau \| ada@example.org", Screen(phone));
            // Tapping Meeting details in the popup closes it, as Back does for Design review
            // below.
            phone.Type("tap Meeting details");
            Assert.DoesNotContain("popup", Screen(phone));

            phone.Type("tap Design review");
            phone.WaitFor("popup EventDetails:");
            phone.Type("back");
            Assert.DoesNotContain("popup", Screen(phone));
        }

        [Fact]
        public void LaunchingSendsTheLinkAndAnEarlyStartAsksFirst()
        {
            using var phone = Connected(out var device);
            phone.WaitFor("button: [Launch meeting]");
            phone.Type("tap Launch meeting");
            // The running meeting's link goes to the device without a question, and the device
            // logs the link it was told to launch.
            device.WaitFor("Launch: https://teams.microsoft.com/l/meetup-join/19%3ameeting_review%40thread.v2/0");

            // Customer call starts in more than ten minutes.
            phone.Type("tap Customer call");
            phone.WaitFor("popup EventDetails:");
            phone.Type("tap Launch meeting");
            phone.WaitFor("alert: [Meeting not started] This meeting starts at");
            phone.Type("alert Cancel");
            Assert.DoesNotContain("alert:", Screen(phone));
            // Cancelling sends no link, and the next tap asks again rather than remembering the
            // answer.
            Assert.DoesNotContain("meet.google.com", device.Output);
            phone.Type("tap Launch meeting");
            phone.WaitFor("alert: [Meeting not started]");
            phone.Type("alert Launch");
            device.WaitFor("Launch: https://meet.google.com/abc-defg-hij");
        }

        [Fact]
        public void CredentialsAskedOnceAreSentAndCancelCloses()
        {
            using var phone = Connected(out var device);
            device.Type("credentials");
            phone.WaitFor("popup CredentialsPage:");
            // A second request while the popup is open is sent too, yet the phone must show only
            // one CredentialsPage.
            device.Type("credentials");
            device.WaitFor("Sent credentials");
            device.WaitFor("Sent credentials");
            Assert.Single(Regex.Matches(Screen(phone), "popup CredentialsPage:"));
            phone.Type("type User name ben@example.org");
            // A password with a space and a non-ASCII letter checks that it reaches the device
            // unchanged.
            phone.Type("type Password pa55 wörd");
            phone.Type("tap Log in");
            device.WaitFor("Credentials: ben@example.org pa55 wörd");
            Assert.DoesNotContain("popup", Screen(phone));

            device.Type("credentials");
            phone.WaitFor("popup CredentialsPage:");
            phone.Type("tap Cancel");
            Assert.DoesNotContain("popup", Screen(phone));
        }

        [Fact]
        public void AnExpiredTokenSignsInAgainAndReconnects()
        {
            using var phone = Connected(out var device);
            // The device tells the phone its token has expired; nothing is typed on the phone, so
            // the new sign-in and reconnect happen by themselves.
            device.Type("expired");
            device.WaitFor("Sent expired");
            // A new token from a new sign-in is sent with a new connect to the same spot.
            device.WaitFor("Connected app");
            Assert.Contains("label: Connected to Room A", Screen(phone));
        }

        [Fact]
        public void TheUserOrTheSpotDisconnects()
        {
            using var phone = Connected(out var device);
            phone.WaitFor("label: Design review");
            // Tapping the exit icon disconnects: the phone returns to the device list and the
            // device logs that the app freed it.
            phone.Type("tap ConnectedPage_icon-24-icon-exit-accent-red");
            phone.WaitFor("--- DevicesPage");
            device.WaitFor("Free (DISCONNECT from app");

            phone.Type("tap Room A");
            phone.WaitFor("label: Connected to Room A");
            // The meetings load again as the page appears.
            phone.WaitFor("label: Design review");
            // This time the device ends the connection, and the phone goes back to the device list
            // on its own.
            device.Type("disconnect");
            phone.WaitFor("--- DevicesPage");
        }

        [Fact]
        public void LostKeepAlivesDisconnect()
        {
            // Disposing the device stops its keep-alives, so with the shortened timeout the phone
            // must give up on it and return to the list within the 40-second wait.
            using var phone = Connected(out var device, settings: new Dictionary<string, string> { ["SPOT_KEEPALIVE_TIMEOUT"] = "15000" });
            device.Dispose();
            phone.WaitFor("--- DevicesPage", 40);
        }

        [Fact]
        public void ALostBeaconAsksToStayConnected()
        {
            using var phone = Connected(out var device, settings: new Dictionary<string, string> { ["SPOT_AUTODISCONNECT_TIMEOUT"] = "10000" });
            // Lose reports the device's beacon with unknown proximity; the phone then asks whether
            // to stay connected and tells the device it is lost.
            void Lose()
            {
                phone.Type(Beacon(device, "unknown"));
                phone.WaitFor("alert: [Device not detected] The device is no longer detected. Do you want to stay connected? (Yes | No)", 40);
                device.WaitFor("Lost by app");
            }
            Lose();
            phone.Type("alert Yes");
            // After Yes, ConnectedPage must still be the page 12 s later, with no near beacon
            // heard since.
            Thread.Sleep(12000);
            Assert.StartsWith("\n--- ConnectedPage", Screen(phone));

            // A near beacon marks the device heard again before the second loss; the pause gives
            // the phone time to take it in.
            phone.Type(Beacon(device, "near"));
            Thread.Sleep(3000);
            Lose();
            phone.Type("alert No");
            phone.WaitFor("--- DevicesPage");
            device.WaitFor("Free (DISCONNECT from app");

            // Connected again at once, then unanswered: the device is told it is lost, then disconnected.
            phone.Type(Beacon(device, "near"));
            phone.WaitFor("row: Room A");
            phone.Type("tap Room A");
            phone.WaitFor("label: Connected to Room A");
            Lose();
            phone.WaitFor("--- DevicesPage", 20);
            device.WaitFor("Free (DISCONNECT from app");
        }
    }
}
