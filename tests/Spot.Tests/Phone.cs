using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Spot.Tests
{
    /// <summary>The spot directory and the Graph and login service, started once for the tests that drive the app.</summary>
    public sealed class PhoneServers : IDisposable
    {
        readonly StandIn api, graph;
        public readonly string ApiUrl, GraphUrl;

        public PhoneServers()
        {
            var port = StandIn.FreePort();
            api = StandIn.Start("SpotApi", port.ToString());
            api.WaitFor("listening");
            ApiUrl = $"http://127.0.0.1:{port}/api";
            port = StandIn.FreePort();
            graph = StandIn.Start("Graph", port.ToString());
            graph.WaitFor("listening");
            GraphUrl = $"http://127.0.0.1:{port}";
        }

        /// <summary>
        /// Puts a meeting in the user's calendar through the Graph stand-in, signed in as them, with an
        /// HTML body when one is given; the action returned deletes it.
        /// </summary>
        public Action AddMeeting(string user, string subject, DateTime start, DateTime end, string html = null)
        {
            var http = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false }) { BaseAddress = new Uri(GraphUrl) };
            var code = http.GetAsync($"/common/oauth2/v2.0/authorize?client_id=tests&response_type=code&redirect_uri=tests://auth&login_hint={user}").Result.Headers.Location;
            var token = JObject.Parse(http.PostAsync("/common/oauth2/v2.0/token", new FormUrlEncodedContent(new Dictionary<string, string>
            {
                ["grant_type"] = "authorization_code", ["client_id"] = "tests", ["redirect_uri"] = "tests://auth",
                ["code"] = HttpUtility.ParseQueryString(code.Query)["code"]
            })).Result.Content.ReadAsStringAsync().Result);
            http.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", (string)token["access_token"]);
            JObject At(DateTime time) => new JObject { ["dateTime"] = time.ToString("s"), ["timeZone"] = "UTC" };
            var meeting = new JObject { ["subject"] = subject, ["start"] = At(start), ["end"] = At(end) };
            if (html != null)
                meeting["body"] = new JObject { ["contentType"] = "html", ["content"] = html };
            var posted = http.PostAsync("/v1.0/me/calendar/events", new StringContent(meeting.ToString(), Encoding.UTF8, "application/json")).Result;
            Assert.True(posted.IsSuccessStatusCode);
            var id = (string)JObject.Parse(posted.Content.ReadAsStringAsync().Result)["id"];
            return () => http.DeleteAsync("/v1.0/me/calendar/events/" + id).Wait();
        }

        public void Dispose()
        {
            api.Dispose();
            graph.Dispose();
        }
    }

    [CollectionDefinition("Phone")]
    public class PhoneCollection : ICollectionFixture<PhoneServers>
    {
    }

    /// <summary>
    /// The app on the phone host (stubs/AndroidHost), driven as a user drives it: lines typed to it
    /// (tap, type, allow, beacon, ...) and the screen it prints waited for. Each phone has its own
    /// storage, so it starts with no account unless given one to sign in with.
    /// </summary>
    public sealed class Phone : IDisposable
    {
        readonly PhoneServers servers;
        readonly StandIn host;
        readonly List<StandIn> devices = new List<StandIn>();
        public readonly string Storage = Path.Combine(Path.GetTempPath(), "spot-phone-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// Starts the app; user is the account an interactive sign-in signs in (none: the user cancels);
        /// settings are the host's environment beyond, or instead of, the servers'.
        /// </summary>
        public Phone(PhoneServers servers, string user = null, IDictionary<string, string> settings = null)
        {
            this.servers = servers;
            host = StandIn.Start("AndroidHost", $"\"{Storage}\"", Settings(new Dictionary<string, string>(settings ?? new Dictionary<string, string>())
            {
                ["SPOT_SIGNIN_USER"] = user ?? "",
                ["SPOT_SIGNIN_CACHE"] = Path.Combine(Storage, "signin.json"),
            }));
        }

        /// <summary>Starts the app, signs the user in and allows location: DevicesPage looks for devices.</summary>
        public static Phone SignedIn(PhoneServers servers, string user = "ada@example.org", bool denyFirst = false, IDictionary<string, string> settings = null)
        {
            var phone = new Phone(servers, user, settings);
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
        public static string Number(StandIn device) => Regex.Match(device.Output, @"Number: (\d{10})").Groups[1].Value;

        public static string QR(StandIn device) => Regex.Match(device.Output, @"QR: (\S+)").Groups[1].Value;

        public static string Beacon(StandIn device, string proximity) => $"beacon {Number(device).Substring(0, 5)} {Number(device).Substring(5)} {proximity}";

        /// <summary>The last screen printed, once the app has settled; the next WaitFor sees only what comes after.</summary>
        public static string Screen(Phone phone)
        {
            Thread.Sleep(1000);
            phone.host.Skip();
            var output = phone.Output;
            return output.Substring(output.LastIndexOf("\n--- "));
        }

        Dictionary<string, string> Settings(Dictionary<string, string> more)
        {
            var all = new Dictionary<string, string>
            {
                ["SPOT_API_URL"] = servers.ApiUrl,
                ["SPOT_GRAPH_URL"] = servers.GraphUrl,
                ["SPOT_LOGIN_URL"] = servers.GraphUrl,
                ["SPOT_BROKER_HOST"] = "localhost",
            };
            foreach (var setting in more)
                all[setting.Key] = setting.Value;
            return all;
        }

        /// <summary>Everything the host printed: the screens, and on its log the jni: lines of the Java calls.</summary>
        public string Output => host.Output;

        public void Type(string line) => host.Type(line);

        public string WaitFor(string text, int seconds = 60) => host.WaitFor(text, seconds);

        /// <summary>A room device beside the phone (stubs/SpotDevice), registered and on the broker.</summary>
        public StandIn Device(string name)
        {
            var device = StandIn.Start("SpotDevice", $"\"{name}\"", Settings(new Dictionary<string, string>()));
            devices.Add(device);
            device.WaitFor("Commands:");
            return device;
        }

        /// <summary>A room device beside the phone, heard nearby and tapped: ConnectedPage.</summary>
        public StandIn Connect(string room)
        {
            var device = Device(room);
            Type(Beacon(device, "near"));
            WaitFor("row: " + room);
            Type("tap " + room);
            WaitFor("label: Connected to " + room);
            device.WaitFor("Connected app");
            return device;
        }

        public void Dispose()
        {
            host.Dispose();
            devices.ForEach(d => d.Dispose());
            if (Directory.Exists(Storage)) Directory.Delete(Storage, true);
        }
    }
}
