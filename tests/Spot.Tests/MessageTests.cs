/*
 * Checks the messaging layer end to end through a live broker: an app-side and a spot-side
 * RabbitService, each wrapped by a JsonMessageProtocol, send commands to each other and the tests
 * read what arrives. Each service's MessageReceived event pushes into its own BlockingCollection,
 * and Next takes from it with a ten-second limit, so arrival order can be checked. xUnit builds a
 * new instance per test, so each test has fresh ids and its own two connections.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Linq;
using SpotMessage;
using Xunit;

namespace Spot.Tests
{
    /// <summary>
    /// The messaging layer through the real broker (SPOT_BROKER_HOST, default localhost): an app
    /// side and a spot side, each a RabbitService with the JSON protocol over it.
    /// </summary>
    public class MessageTests
    {
        readonly string appId = Guid.NewGuid().ToString();
        readonly string spotReference = Guid.NewGuid().ToString();
        readonly RabbitService app = new RabbitService();
        readonly RabbitService spot = new RabbitService();
        readonly JsonMessageProtocol appProtocol;
        readonly JsonMessageProtocol spotProtocol;
        readonly BlockingCollection<Message> toApp = new BlockingCollection<Message>();
        readonly BlockingCollection<Message> toSpot = new BlockingCollection<Message>();

        public MessageTests()
        {
            app.Source = appId;
            spot.Source = spotReference;
            appProtocol = new JsonMessageProtocol { Service = app, CurrentAppVersion = "2.1" };
            spotProtocol = new JsonMessageProtocol { Service = spot };
            app.MessageReceived += (s, m) => toApp.Add(m);
            spot.MessageReceived += (s, m) => toSpot.Add(m);
            // The app starts tied to no spot and the spot under its own reference; the connect
            // test re-points the app at the spot with ResetAsClient first.
            app.InitAsClient("uuid", string.Empty);
            spot.InitAsClient("device", spotReference);
        }

        static Message Next(BlockingCollection<Message> messages)
        {
            // Fails the test with a message instead of blocking forever when nothing arrives
            // within ten seconds.
            Assert.True(messages.TryTake(out var message, TimeSpan.FromSeconds(10)), "no message came");
            return message;
        }

        [Fact]
        public void ConnectReachesTheSpotWithItsTokenAndTheRepliesReachTheApp()
        {
            app.ResetAsClient("uuid", spotReference);
            Assert.Equal(StatusType.Connected, app.Status);
            appProtocol.Connect(appId, spotReference, "token-1");

            var connect = Next(toSpot);
            // The spot receives the connect with the app's id as source, the version set on
            // appProtocol, and the token as payload.
            Assert.Equal((JsonMessageProtocol.CONNECT_CMD, appId, "2.1", "token-1"), (connect.Command, connect.Source, connect.Version, connect.Payload));

            spotProtocol.Send(spotReference, connect.Source, JsonMessageProtocol.CONNECTED_CMD, "True");
            spotProtocol.KeepAlive(spotReference, appId);
            spotProtocol.Disconnect(spotReference, appId);
            // The three replies reach the app in the order sent, each from the spot, and nothing
            // comes back into the spot's own queue.
            foreach (var expected in new[] { JsonMessageProtocol.CONNECTED_CMD, JsonMessageProtocol.KEEPALIVE_CMD, JsonMessageProtocol.DISCONNECT_CMD })
            {
                var message = Next(toApp);
                Assert.Equal((expected, spotReference), (message.Command, message.Source));
            }
            Assert.Empty(toSpot);
        }

        [Fact]
        public void LaunchAndCredentialsArriveWithTheirPayloads()
        {
            var password = new byte[] { 0, 1, 200, 255 };
            appProtocol.Launch(appId, spotReference, "https://meet.example/j/1?a=b&c=d");
            // The password travels as raw bytes and must come back byte for byte through
            // ReadCredentials.
            appProtocol.SendS4BCredentials(appId, spotReference, "ana@example.com", password);

            var launch = Next(toSpot);
            Assert.Equal((JsonMessageProtocol.LAUNCH_CMD, "https://meet.example/j/1?a=b&c=d"), (launch.Command, launch.Payload));
            var credentials = Next(toSpot);
            Assert.Equal(JsonMessageProtocol.S4B_CREDENTIALS_CMD, credentials.Command);
            var (user, received) = JsonMessageProtocol.ReadCredentials(credentials.Payload);
            Assert.Equal("ana@example.com", user);
            Assert.Equal(password, received);
        }

        [Fact]
        public void ABrokerClosedConnectionReportsDisconnectedThenRecovers()
        {
            var statuses = new BlockingCollection<StatusType>();
            app.ConnectionStatusChanged += (s, e) => statuses.Add(e.Status);

            // -s drops the header lines; the test relies on the app's connection listing its id in
            // its client properties, and takes the connection pid from the first tab-separated
            // field.
            var line = Rabbitmqctl("-s list_connections pid client_properties").Split('\n').Single(l => l.Contains(appId));
            Rabbitmqctl($"close_connection \"{line.Split('\t')[0]}\" test");

            // Closing it from the broker side must first report Disconnected, then within 30 s a
            // further status change after which the service reads Connected.
            Assert.True(statuses.TryTake(out var status, TimeSpan.FromSeconds(10)));
            Assert.Equal(StatusType.Disconnected, status);
            Assert.True(statuses.TryTake(out status, TimeSpan.FromSeconds(30)));
            Assert.Equal(StatusType.Connected, app.Status);

            // Keep-alives reach the app again over the recovered connection.
            spotProtocol.KeepAlive(spotReference, appId);
            Assert.Equal(JsonMessageProtocol.KEEPALIVE_CMD, Next(toApp).Command);
        }

        static string Rabbitmqctl(string arguments)
        {
            // Standard output is read to the end before waiting, so a full pipe cannot stall the
            // child; a non-zero exit fails the test.
            var process = Process.Start(new ProcessStartInfo("rabbitmqctl", arguments) { RedirectStandardOutput = true });
            var output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            Assert.Equal(0, process.ExitCode);
            return output;
        }
    }
}
