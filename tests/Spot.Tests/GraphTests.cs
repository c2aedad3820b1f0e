/*
 * Tests SpotGraph's GraphAuth and GraphAPI against a stubs/Graph process. One GraphService fixture
 * starts that process for the "Graph" collection. The fixture points the Graph URL, login URL and
 * sign-in user settings at the process, and gives each simulated phone its own sign-in cache file
 * under a temporary directory. It signs ada in once through the UI, so GraphApiTests can reuse her
 * token. GraphAuthTests changes the process-wide user and cache variables and puts the user back
 * in finally. GraphApiTests covers user info, calendars, drives, chunked transfers with progress
 * events, folder copies polled through a status monitor, sharing links and token exchange.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using SpotGraph;
using SpotGraph.Model;
using Xunit;

namespace Spot.Tests
{
    /// <summary>
    /// stubs/Graph, started once for the Graph tests before GraphAPI is first used, with GraphAPI's and
    /// the sign-in stand-in's settings pointing at it, and ada's token from an interactive sign-in.
    /// </summary>
    public sealed class GraphService : IDisposable
    {
        /// <summary>
        /// Code sends the same ClientId and RedirectUri that the token-exchange calls later
        /// receive.
        /// </summary>
        public const string ClientId = "spot-tests", RedirectUri = "spot-tests://auth";
        /// <summary>
        /// The N format gives 32 hex digits without hyphens; the directory holds sign-in caches and
        /// transfer files and is deleted recursively in Dispose.
        /// </summary>
        public readonly string Url, Dir = Path.Combine(Path.GetTempPath(), "spot-graph-" + Guid.NewGuid().ToString("N"));
        public readonly string Token;
        readonly StandIn graph;

        public GraphService()
        {
            var port = StandIn.FreePort();
            graph = StandIn.Start("Graph", port.ToString());
            // Waiting for "listening" keeps the first sign-in from racing the process start.
            graph.WaitFor("listening");
            Url = $"http://127.0.0.1:{port}";
            Directory.CreateDirectory(Dir);
            Environment.SetEnvironmentVariable("SPOT_GRAPH_URL", Url);
            // Sign-in traffic goes to the same process as Graph calls.
            Environment.SetEnvironmentVariable("SPOT_LOGIN_URL", Url);
            Environment.SetEnvironmentVariable("SPOT_SIGNIN_USER", "ada@example.org");
            NewSignInCache();
            var auth = new GraphAuth();
            // A constructor cannot await, so it blocks on the sign-in before reading Token.
            auth.SignIn(SignInType.ONLY_UI).GetAwaiter().GetResult();
            Token = auth.Token;
        }

        /// <summary>A phone that has never signed in.</summary>
        public void NewSignInCache() => Environment.SetEnvironmentVariable("SPOT_SIGNIN_CACHE", Path.Combine(Dir, Guid.NewGuid() + ".json"));

        /// <summary>The code the sign-in page hands back to the app for the user.</summary>
        public async Task<string> Code(string user)
        {
            // Redirects are turned off so the Location header holding the code can be read instead
            // of followed to the custom scheme.
            using var http = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false });
            // login_hint picks the user; the redirect URI is escaped because it contains "://".
            var response = await http.GetAsync($"{Url}/common/oauth2/v2.0/authorize?client_id={ClientId}&response_type=code"
                + $"&redirect_uri={Uri.EscapeDataString(RedirectUri)}&scope=User.Read&login_hint={user}");
            return HttpUtility.ParseQueryString(response.Headers.Location.Query)["code"];
        }

        public void Dispose()
        {
            // Stops the process before deleting its files.
            graph.Dispose();
            Directory.Delete(Dir, true);
        }
    }

    [CollectionDefinition("Graph")]
    public class GraphCollection : ICollectionFixture<GraphService>
    {
    }

    [Collection("Graph")]
    public class GraphAuthTests
    {
        readonly GraphService graph;

        public GraphAuthTests(GraphService graph) => this.graph = graph;

        /// <summary>The tokens one GraphAuth raises while it acts; each is a new one, as after a restart of the app.</summary>
        static async Task<List<string>> Raised(Func<GraphAuth, Task> act)
        {
            // A fresh GraphAuth per call keeps events from earlier instances out of the list;
            // tokens are collected in the order raised.
            var auth = new GraphAuth();
            var raised = new List<string>();
            auth.GraphAuthEvent += (sender, args) => raised.Add(args.Token);
            await act(auth);
            return raised;
        }

        [Fact]
        public async Task SignIn_is_interactive_once_then_silent_until_sign_out_and_cancel_gives_null()
        {
            var api = new GraphAPI();
            // A new cache file means ben has never signed in, so the default SignIn has to go
            // interactive.
            graph.NewSignInCache();
            Environment.SetEnvironmentVariable("SPOT_SIGNIN_USER", "ben@example.org");
            try
            {
                // Assert.Single requires exactly one event per action.
                var interactive = Assert.Single(await Raised(auth => auth.SignIn()));
                // A silent sign-in on a new GraphAuth finds the cache the first one wrote, and
                // gets a different token string for the same user.
                var silent = Assert.Single(await Raised(auth => auth.SignIn(SignInType.ONLY_SILENT)));
                Assert.NotEqual(interactive, silent);
                Assert.Equal("ben@example.org", (await api.UserInfo(interactive)).UserPrincipalName);
                Assert.Equal("ben@example.org", (await api.UserInfo(silent)).UserPrincipalName);

                // Signing out raises one event with a null token, and afterwards a silent sign-in
                // finds nothing and also raises null.
                Assert.Null(Assert.Single(await Raised(auth => auth.SignOut())));
                Assert.Null(Assert.Single(await Raised(auth => auth.SignIn(SignInType.ONLY_SILENT))));

                // With no user to sign in as, the interactive sign-in ends with a single null
                // event.
                Environment.SetEnvironmentVariable("SPOT_SIGNIN_USER", null);
                Assert.Null(Assert.Single(await Raised(auth => auth.SignIn())));
            }
            finally
            {
                // Puts back the user the fixture signed in.
                Environment.SetEnvironmentVariable("SPOT_SIGNIN_USER", "ada@example.org");
            }
        }
    }

    [Collection("Graph")]
    public class GraphApiTests
    {
        readonly GraphService graph;
        readonly GraphAPI api = new GraphAPI();
        readonly string token;

        public GraphApiTests(GraphService graph)
        {
            this.graph = graph;
            token = graph.Token;
        }

        [Fact]
        public async Task UserInfo_and_photos_with_404_where_there_is_none()
        {
            var user = await api.UserInfo(token);
            Assert.Equal(("Ada Moreau", "Ada", "Moreau", "ada@example.org"), (user.DisplayName, user.GivenName, user.Surname, user.Mail));
            // The photo must start with the PNG signature bytes.
            Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, (await api.GetPhoto(token)).Take(4));
            Assert.NotNull(await api.GetPhoto(token, "ada@example.org"));
            // A user without a photo gets null, the 404 case.
            Assert.Null(await api.GetPhoto(token, "ben@example.org"));
        }

        [Fact]
        public async Task Calendar_view_pages_and_events_are_created_answered_and_deleted()
        {
            var today = DateTime.UtcNow.Date;
            Assert.Equal(new[] { "Calendar", "Holidays" }, (await api.GetCalendars(token)).Select(c => c.Name));
            var events = await api.CalendarInfo(token, today, today.AddDays(1));
            // Getting all five events shows that CalendarInfo follows the next-page link and
            // merges the pages.
            Assert.Equal(5, events.Count); // two pages
            // Every event falls on today's UTC date and comes back ordered by start.
            Assert.All(events, e => Assert.Equal(today, e.Start.ToUniversalTime().Date));
            Assert.Equal(events.OrderBy(e => e.Start).Select(e => e.Id), events.Select(e => e.Id));

            // Runs 20:00 to 21:00 UTC today, with a non-ASCII subject and an HTML body.
            var created = await api.CreateEvent(token, today.AddHours(20), today.AddHours(21), "Démo", "<p>Show the app</p>",
                new List<Attendee> { new Attendee { Name = "Ben", Email = "ben@example.org" } });
            Assert.Equal((today.AddHours(20), "ada@example.org"), (created.Start.ToUniversalTime(), created.OrganizerEmail));
            Assert.Contains(await api.CalendarInfo(token, today, today.AddDays(1)), e => e.Id == created.Id);

            var standUp = events.Single(e => e.Subject == "Stand-up");
            var review = events.Single(e => e.Subject == "Design review");
            Assert.True(await api.AcceptEvent(token, standUp.Id, "See you"));
            Assert.True(await api.DeclineEvent(token, review.Id, "Sorry"));
            Assert.False(await api.AcceptEvent(token, created.Id, "Mine")); // the organizer is not invited
            var after = await api.CalendarInfo(token, today, today.AddDays(1));
            // Reads ada's own attendee status on an event from the refreshed view.
            string Answer(string id) => after.Single(e => e.Id == id).Attendees.Single(a => a.Email == "ada@example.org").Status;
            Assert.Equal(("accepted", "declined"), (Answer(standUp.Id), Answer(review.Id)));

            Assert.True(await api.DeleteEvent(token, created.Id));
            // A second delete finds nothing and gives false, and the count returns to the original
            // five.
            Assert.False(await api.DeleteEvent(token, created.Id));
            Assert.Equal(5, (await api.CalendarInfo(token, today, today.AddDays(1))).Count);
        }

        [Fact]
        public async Task Drives_are_browsed_across_pages_and_searched_with_a_next_page()
        {
            var drive = await api.CurrentUserDrive(token);
            // Names are sorted before comparing, so the order drives come back in doesn't matter.
            Assert.Equal(new[] { "OneDrive", "Team Site" }, (await api.DrivesList(token)).Select(d => d.Name).OrderBy(n => n));
            var root = await api.CurrentUserRoot(token);
            Assert.True(root.Folder);
            var top = await api.CurrentUserRootDriveItems(token);
            Assert.True(top.Count > 4); // more than a page
            // Three routes to the root listing must agree item for item, in the same order.
            Assert.Equal(top.Select(i => i.Id), (await api.FolderChildren(token, root.Id)).Select(i => i.Id));
            Assert.Equal(top.Select(i => i.Id), (await api.DriveItems(token, drive.Id)).Select(i => i.Id));
            var documents = top.Single(i => i.Name == "Documents");
            Assert.Equal(new[] { "Agenda.txt", "Reports" }, (await api.FolderChildren(token, documents.Id)).Select(i => i.Name));

            var shared = Assert.Single(await api.GetSharedItems(token));
            Assert.Equal("Plans.txt", shared.Name);
            Assert.NotEqual(drive.Id, shared.RemoteDriveId);

            // The first search page holds 4 items plus NextPageUrl; the two pages must not
            // overlap, and every name contains "report".
            var first = await api.SearchItems(token, "report");
            var next = await api.NextPageResults(token, first.NextPageUrl);
            Assert.Equal(4, first.Items.Count);
            Assert.NotEmpty(next.Items);
            Assert.All(first.Items.Concat(next.Items), i => Assert.Contains("report", i.Name, StringComparison.OrdinalIgnoreCase));
            Assert.Empty(first.Items.Select(i => i.Id).Intersect(next.Items.Select(i => i.Id)));
        }

        [Fact]
        public async Task Files_uploaded_whole_and_by_session_download_by_chunks_unchanged()
        {
            var root = await api.CurrentUserRoot(token);
            var small = Encoding.UTF8.GetBytes("hello spot");
            var hello = await api.UploadSmallFile(token, "hello.txt", root.Id, new MemoryStream(small));
            Assert.Equal(small.Length, hello.Size);

            var big = new byte[100_000];
            // Seed 4 makes the bytes the same on every run; UploadFile reads them from a file
            // path.
            new Random(4).NextBytes(big);
            File.WriteAllBytes(Path.Combine(graph.Dir, "big.bin"), big);
            var uploaded = new List<long>();
            var downloaded = new List<long>();
            api.UploadProgress += (sender, args) => uploaded.Add(args.UploadedSize);
            api.DownloadProgress += (sender, args) => downloaded.Add(args.DownloadedSize);
            var item = await api.UploadFile(token, Path.Combine(graph.Dir, "big.bin"), "big.bin", root.Id, chunkSize: 30000);
            Assert.Equal(big.Length, item.Size);
            // Each report gives the end of a 30000-byte chunk. The chunks cover bytes 0–29999,
            // 30000–59999, 60000–89999 and 90000–99999, and the expected final value is 99999, not
            // 100000.
            Assert.Equal(new long[] { 30000, 60000, 90000, 99999 }, uploaded);
            File.WriteAllBytes(Path.Combine(graph.Dir, "even.bin"), big[..60000]);
            uploaded.Clear();
            Assert.Equal(60000, (await api.UploadFile(token, Path.Combine(graph.Dir, "even.bin"), "even.bin", root.Id, chunkSize: 30000)).Size);
            // The final report is again length minus one when the size is an exact multiple of the
            // chunk.
            Assert.Equal(new long[] { 30000, 59999 }, uploaded);

            // The folder is passed with a trailing slash and the file name separately; 40000-byte
            // chunks report 40000, 80000, 99999.
            Assert.True(await api.DownloadItem(token, item.Id, graph.Dir + "/", "down.bin", chunkSize: 40000));
            Assert.Equal(big, File.ReadAllBytes(Path.Combine(graph.Dir, "down.bin")));
            Assert.Equal(new long[] { 40000, 80000, 99999 }, downloaded);
            Assert.True(await api.DownloadItem(token, hello.Id, graph.Dir + "/", "hello.txt"));
            Assert.Equal(small, File.ReadAllBytes(Path.Combine(graph.Dir, "hello.txt")));
        }

        [Fact]
        public async Task Folders_are_created_copied_through_the_monitor_moved_and_deleted()
        {
            var root = await api.CurrentUserRoot(token);
            var archive = await api.CreateFolder(token, "Archive", root.Id);
            // Creating a name that already exists gives "Archive 1" instead of failing.
            var again = await api.CreateFolder(token, "Archive", root.Id);
            Assert.Equal("Archive 1", again.Name);

            var documents = (await api.CurrentUserRootDriveItems(token)).Single(i => i.Name == "Documents");
            var reports = (await api.FolderChildren(token, documents.Id)).Single(i => i.Name == "Reports");
            var monitor = await api.CopyItem(token, reports.Id, reports.DriveId, archive.Id, "Reports 2020");
            var statuses = new List<AsyncJobStatus>();
            // Polls until the job leaves "inProgress", with a cap of 10 polls so a stuck job
            // cannot loop forever.
            do
                statuses.Add(await api.StatusMonitor(monitor));
            while (statuses.Last().Status == "inProgress" && statuses.Count < 10);
            Assert.Equal(new[] { 25.0, 50, 75, 100 }, statuses.Select(s => s.PercentageComplete));
            var copy = Assert.Single(await api.FolderChildren(token, archive.Id));
            // The last status carries the new folder's id as ResourceId.
            Assert.Equal(("Reports 2020", statuses.Last().ResourceId, "completed"), (copy.Name, copy.Id, statuses.Last().Status));
            Assert.Equal(new[] { "Report Q1.txt", "Report Q2.txt", "Report Q3.txt" }, (await api.FolderChildren(token, copy.Id)).Select(i => i.Name));

            // Moves "Archive 1" into Archive under the new name "Old".
            var moved = await api.MoveItem(token, again.Id, archive.Id, "Old");
            Assert.Equal(("Old", archive.Id), (moved.Name, moved.FolderId));
            Assert.True(await api.DeleteItem(token, archive.Id));
            Assert.False(await api.DeleteItem(token, moved.Id)); // gone with its folder
            // StartsWith catches both "Archive" and "Archive 1".
            Assert.DoesNotContain(await api.CurrentUserRootDriveItems(token), i => i.Name.StartsWith("Archive"));
        }

        [Fact]
        public async Task Links_are_created_for_a_future_expiry_only_and_previews_show_the_file()
        {
            var notes = (await api.CurrentUserRootDriveItems(token)).Single(i => i.Name == "Notes.txt");
            using var http = new HttpClient();
            var link = await api.CreateLink(token, notes.Id, 60);
            Assert.Equal(("view", "anonymous"), (link.Type, link.Scope));
            // The link is fetched by a plain HttpClient with no token, matching the anonymous
            // scope.
            Assert.Equal("Call the printer company.", await http.GetStringAsync(link.GetUrl));
            // An expiry of -1 gets no link, so the result is null.
            Assert.Null(await api.CreateLink(token, notes.Id, -1));
            var preview = await api.ItemPreview(token, notes.Id);
            Assert.Equal("Call the printer company.", await http.GetStringAsync(preview.GetUrl));
        }

        [Fact]
        public async Task Tokens_come_from_an_authorization_code_once_and_from_a_refresh_token()
        {
            var code = await graph.Code("cleo@example.org");
            var issued = await api.AccessTokenFromAuthorizationCode(code, GraphService.ClientId, GraphService.RedirectUri);
            Assert.Equal("cleo@example.org", (await api.UserInfo(issued.Token)).Mail);
            // The same code is refused the second time, which gives null rather than an exception.
            Assert.Null(await api.AccessTokenFromAuthorizationCode(code, GraphService.ClientId, GraphService.RedirectUri));

            var refreshed = await api.RefreshToken(issued.RefreshToken, GraphService.ClientId, GraphService.RedirectUri);
            Assert.Equal("cleo@example.org", (await api.UserInfo(refreshed.Token)).Mail);
            // An unknown refresh token gives null, while the next test shows that an unknown
            // access token throws.
            Assert.Null(await api.RefreshToken("never-issued", GraphService.ClientId, GraphService.RedirectUri));
        }

        [Fact]
        public async Task A_token_the_service_never_issued_throws_AccessTokenExpiredException()
        {
            await Assert.ThrowsAsync<AccessTokenExpiredException>(() => api.UserInfo("never-issued"));
        }
    }
}
