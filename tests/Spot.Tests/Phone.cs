using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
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

        /// <summary>Starts the app; user is the account an interactive sign-in signs in (none: the user cancels).</summary>
        public Phone(PhoneServers servers, string user = null)
        {
            this.servers = servers;
            host = StandIn.Start("AndroidHost", $"\"{Storage}\"", Settings(new Dictionary<string, string>
            {
                ["SPOT_SIGNIN_USER"] = user ?? "",
                ["SPOT_SIGNIN_CACHE"] = Path.Combine(Storage, "signin.json"),
            }));
        }

        Dictionary<string, string> Settings(Dictionary<string, string> more) => new Dictionary<string, string>
        {
            ["SPOT_API_URL"] = servers.ApiUrl,
            ["SPOT_GRAPH_URL"] = servers.GraphUrl,
            ["SPOT_LOGIN_URL"] = servers.GraphUrl,
            ["SPOT_BROKER_HOST"] = "localhost",
        }.Concat(more).ToDictionary(p => p.Key, p => p.Value);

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

        public void Dispose()
        {
            host.Dispose();
            devices.ForEach(d => d.Dispose());
            if (Directory.Exists(Storage)) Directory.Delete(Storage, true);
        }
    }
}
