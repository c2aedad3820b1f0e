using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Rg.Plugins.Popup.Services;
using SpotClientApp;
using SpotClientApp.Controls;
using SpotClientApp.Controls.Calendar;
using SpotClientApp.Location;
using SpotClientApp.Resx;
using SpotClientApp.Services;
using SpotClientApp.ViewModels;
using SpotClientApp.Views;
using SpotGraph;
using SpotGraph.Model;
using SpotGraph.Model.MeetingLinks;
using Xamarin.Forms;
using Xunit;

namespace Spot.Tests
{
    /// <summary>
    /// The shared app (SpotClientApp) on the phone stand-in: the App and each page, popup and templated
    /// control load with every resource, converter and string they name.
    /// </summary>
    public class ClientAppTests
    {
        // The background service of the Android head, here the app's own SpotService in-process.
        class InProcessService : SpotService, ISpotBackgroundService
        {
            public InProcessService() : base(null, new GraphAuth("tests")) { }
            public Task Start(ISpotService spotService) => Task.CompletedTask;
        }

        class NoLocation : ILocationObserver
        {
            public event EventHandler Authorized;
            public void Initialise() { }
            public void CheckAuthorization() { }
            public bool IsLocationServiceEnabled() => false;
            public Task StartMonitoring(Shiny.Beacons.IBeaconMonitoringManager beaconManager, Shiny.Beacons.BeaconRegion spotBeaconRegion) => Task.CompletedTask;
        }

        [Fact]
        public void TheAppAndEachPageAndPopupLoadWithTheirResourcesAndStrings()
        {
            var phone = new Android.App.Application();
            Forms.Init(phone, null);
            Shiny.AndroidShinyHost.Init(phone, new SpotClientApp.Beacons.ShinyStartup(), null);
            DependencyService.Register<ISpotBackgroundService, InProcessService>();
            DependencyService.Register<ILocationObserver, NoLocation>();

            var app = new App();
            Assert.IsType<SplashPage>(app.MainPage);
            App.Service.Token = "token";
            var item = new EventItem(new CalendarItem
            {
                Subject = "Review", Location = "Turing", Start = DateTime.Now.AddHours(1), End = DateTime.Now.AddHours(2),
                MeetingLinks = { new MeetingLink(LinkType.Teams, "https://teams.example/meet") }
            }, App.Service, new GraphAPI(), "token", PopupNavigation.Instance, null, new SpotPreferences());
            var pages = new Page[]
            {
                new StartingPage(), new DevicesPage(), new ConnectByNumberPage(), new ConnectedPage(),
                new CredentialsPage(), new LocationInfo(new TaskCompletionSource<bool>()), new LoadingOverlayPopup(AppResources.Connecting),
                new EventDetails(item, new TaskCompletionSource<bool>()),
            };
            var templated = new View[] { new EventCard { BindingContext = item }, new SpotRow() };
            Android.Phone.RunPending();

            // Each string the XAML translates is shown by the page or control that names it.
            var shown = pages.Concat<Element>(templated).SelectMany(Texts).ToHashSet();
            var src = Path.Combine(StandIn.Root, "SpotClientApp");
            var files = Directory.GetFiles(src, "*.*", SearchOption.AllDirectories).Where(f => !f.Contains("Resx") && !f.Contains("obj")).ToList();
            Assert.All(files.Where(f => f.EndsWith(".xaml")).SelectMany(f => Regex.Matches(File.ReadAllText(f), @"Translate (?:Text=)?(\w+)")).Select(m => m.Groups[1].Value),
                key => Assert.Contains(AppResources.ResourceManager.GetString(key), shown));

            // Strings the code reads from AppResources, and resources it looks up by name.
            Assert.All(typeof(AppResources).GetProperties(BindingFlags.Public | BindingFlags.Static).Where(p => p.PropertyType == typeof(string)),
                p => Assert.False(string.IsNullOrEmpty((string)p.GetValue(null)), p.Name));
            var keys = files.SelectMany(f => Regex.Matches(File.ReadAllText(f), @"(?:\{\w+Resource |SetDynamicResource ?\([^,]+, ""|(?:Find|Static)Resource ?\(""|(?:Converted|CreateImage)\(""[^""]*"", ""|CreateLabel\(""|resource = "")([\w-]+)"))
                .Select(m => m.Groups[1].Value).Distinct().ToList();
            Assert.True(keys.Count > 60);
            Assert.All(keys, key => Assert.True(app.Resources.TryGetValue(key, out _), key));

            // A nearby row takes its spot's proximity, and a 64-high line of the 736-high design is
            // scaled to the phone's 1920 pixels at density 2.625.
            var row = new SpotRow { Proximity = SpotClientLib.Model.BLEProximity.Near };
            Assert.Equal(SpotClientLib.Model.BLEProximity.Near, row.Proximity);
            Assert.Equal(63.602, row.FindByName<Label>("name").HeightRequest);
            // A meeting a day and more ahead counts its days in the hours left.
            item.Start = DateTime.Now.AddDays(1).AddHours(2).AddMinutes(5).AddSeconds(30);
            Assert.Equal("26 hours 5 minutes", ((IValueConverter)app.Resources["EventScheduled"]).Convert(item, typeof(string), null, null));
        }

        static IEnumerable<string> Texts(Element element)
        {
            var own = element switch
            {
                Label label => label.FormattedText?.Spans.Select(span => span.Text) ?? new[] { label.Text },
                Button button => new[] { button.Text },
                Entry entry => new[] { entry.Placeholder },
                _ => new string[0],
            };
            return own.Concat(((IElementController)element).LogicalChildren.SelectMany(Texts));
        }
    }
}
