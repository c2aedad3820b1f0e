/*
 * Tests the SpotClient Client against a stubs/SpotApi process. One SpotApiFixture starts that
 * process and every test in the "SpotApi" collection shares it. The fixture fixes SPOT_API_URL to
 * a free local port before the first start, so a restarted process answers at the same address.
 * Tests cover creating and finding a spot, the hello UUID, and partner appearance links and
 * shortcuts. Two tests dispose the server mid-test and call Start again, so the fixture must
 * survive repeated stop and start cycles.
 */
using System;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using SpotClient;
using Xunit;

namespace Spot.Tests
{
    /// <summary>Starts stubs/SpotApi and points SPOT_API_URL at it before Client is first used.</summary>
    public sealed class SpotApiFixture : IDisposable
    {
        /// <summary>
        /// Chosen once; Start reuses it, so the URL Client already knows stays valid after a
        /// restart.
        /// </summary>
        readonly int port = StandIn.FreePort();
        StandIn server;

        public string Uuid { get; private set; }

        public SpotApiFixture()
        {
            Environment.SetEnvironmentVariable("SPOT_API_URL", $"http://127.0.0.1:{port}/api");
            Start();
        }

        public void Start()
        {
            server = StandIn.Start("SpotApi", port.ToString());
            // WaitFor blocks until the process prints the line, and the last space-separated word
            // of that line becomes Uuid; each Start reads it again.
            Uuid = server.WaitFor("beacon UUID").Split(' ').Last();
        }

        /// <summary>
        /// Only stops the process; Start may be called again afterwards, which the outage tests
        /// rely on.
        /// </summary>
        public void Dispose() => server.Dispose();
    }

    /// <summary>
    /// xunit creates one SpotApiFixture for every class tagged "SpotApi" and runs those tests one
    /// after another, so outages in one test don't overlap calls in another.
    /// </summary>
    [CollectionDefinition("SpotApi")]
    public class SpotApiCollection : ICollectionFixture<SpotApiFixture>
    {
    }

    [Collection("SpotApi")]
    public class ClientTests
    {
        readonly SpotApiFixture api;
        // The app's own key array: Client decodes it and the stand-in only asks for the header.
        readonly Client client = new Client(new long[8]);

        public ClientTests(SpotApiFixture api)
        {
            this.api = api;
        }

        [Fact]
        public async Task CreatedSpotIsFoundByItsMajorAndMinor()
        {
            // The padded name checks that Client or the API trims it to "Room 4".
            var created = await client.CreateSpot(" Room 4 ", "Floor 2", "Contoso", "hw-42", "teams");

            Assert.Equal("Room 4", created.Name);
            Assert.InRange(created.Major, 0, 99999);
            Assert.InRange(created.Minor, 0, 99999);
            Assert.False(string.IsNullOrEmpty(created.Reference));
            var found = await client.FindSpot(created.Major, created.Minor);
            // Comparing two arrays checks every field in one assertion, including that Creation
            // comes back unchanged from FindSpot.
            Assert.Equal(new object[] { created.Reference, created.Name, "Floor 2", "Contoso", "hw-42", "teams", created.Creation },
                new object[] { found.Reference, found.Name, found.Location, found.Company, found.HardwareId, found.Flavour, found.Creation });
        }

        [Fact]
        public async Task SayHelloGivesTheDirectoryUuid()
        {
            // Holds after an outage test because Start refreshed Uuid.
            Assert.Equal(api.Uuid, (await client.SayHello()).Uuid);
        }

        [Fact]
        public async Task AppearanceLinksOfAKnownAndAnUnknownPartner()
        {
            var known = await client.GetAppearanceLinks("contoso");
            // "nobody" is a partner the stub does not know; the result is expected to hold empty
            // lists, not null.
            var unknown = await client.GetAppearanceLinks("nobody");

            Assert.Equal("https://contoso.example/spot/logo.png", known.Logo.Single().Link);
            Assert.Single(known.Background);
            Assert.Empty(unknown.Logo);
            Assert.Empty(unknown.Background);
        }

        [Fact]
        public async Task CustomShortcutsOfAKnownAndAnUnknownPartner()
        {
            using var known = await client.GetCustomShortcuts("contoso");
            // For an unknown partner the 404 response itself comes back, unlike the links call, so
            // both responses are disposed.
            using var unknown = await client.GetCustomShortcuts("nobody");

            Assert.Contains("Help desk", await known.Content.ReadAsStringAsync());
            Assert.Equal(HttpStatusCode.NotFound, unknown.StatusCode);
        }

        [Fact]
        public async Task FindingAnUnknownSpotGivesNull()
        {
            // Major 0 and minor 0 match no spot; the client gives null rather than throwing.
            Assert.Null(await client.FindSpot(0, 0));
        }

        [Fact]
        public async Task ACallIsRetriedUntilTheServerIsBack()
        {
            // The server is down before the call starts; the unawaited task must keep retrying
            // through the 500 ms gap until Start brings the server back.
            api.Dispose();
            var created = client.CreateSpot("Room 9", "", "", "", "");
            await Task.Delay(500);
            api.Start();

            // The ?. turns a null result into an assertion failure instead of a
            // NullReferenceException.
            Assert.Equal("Room 9", (await created)?.Name);
        }

        [Fact]
        public async Task EveryCallGivesNullWithTheServerDown()
        {
            api.Dispose();
            try
            {
                // Wrapping each call as Task<object> lets five different result types be awaited
                // together while the server stays down, so each must give up and return null.
                var calls = new Task<object>[]
                {
                    Task.Run<object>(async () => await client.SayHello()),
                    Task.Run<object>(async () => await client.FindSpot(1, 1)),
                    Task.Run<object>(async () => await client.CreateSpot("Room", "", "", "", "")),
                    Task.Run<object>(async () => await client.GetAppearanceLinks("contoso")),
                    Task.Run<object>(async () => await client.GetCustomShortcuts("contoso"))
                };
                Assert.All(await Task.WhenAll(calls), Assert.Null);
            }
            finally
            {
                // Restarts the server even when an assertion fails, so later tests in the
                // collection find it up.
                api.Start();
            }
        }
    }
}
