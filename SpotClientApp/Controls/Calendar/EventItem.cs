/*
 * Wraps one calendar entry for the calendar view. It exposes the entry's times, title and location
 * as display text, loads the organiser's and attendees' photos in the background as soon as it is
 * built, and offers commands to launch the online meeting and to show a details popup. Both photo
 * loads run at the same time from the constructor. IsEventLoaded is set on the main thread once
 * both finish, and each property change for loaded data is also posted to the main thread. If the
 * access token has expired during photo loading, a new login is started on the main thread.
 * EventItemFactory builds instances through the constructor that resolves its own services.
 */
using Rg.Plugins.Popup.Contracts;
using Rg.Plugins.Popup.Services;
using Serilog;
using SpotClientApp.Analytics;
using SpotClientApp.Resx;
using SpotClientApp.Views;
using SpotClientApp.Wrappers;
using SpotGraph;
using SpotGraph.Model;
using SpotGraph.Model.MeetingLinks;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;
using CalendarItem = SpotGraph.Model.CalendarItem;

namespace SpotClientApp.Controls.Calendar
{
    public class EventItem : BindableObject, IEventItem
    {
        private bool _isEventLoaded;
        private readonly ViewModels.ISpotService _spotService;
        private readonly ISpotPreferences _spotPreferences;
        private readonly IGraphApi _graphApi;
        private readonly string _token;
        private readonly CalendarItem _item;
        private readonly IPopupNavigation _popupNavigation;
        private readonly IAnalytics _analytics;
        /// <summary>
        /// Non-null only while this item's details popup is open; OnEventDetailsCommand uses it to
        /// refuse a second popup for the same item.
        /// </summary>
        private EventDetails _detailsPage;
        private readonly IApplicationWrapper _application;
        private readonly IPopupFactory _popupFactory;

        public IAsyncCommand LaunchMeetingCommand { get; }
        public IAsyncCommand EventDetailsCommand { get; }
        /// <summary>
        /// Skips links of type Unknown, so an entry whose only links are Unknown has no online link and
        /// launching does nothing.
        /// </summary>
        public MeetingLink OnlineLink => _item?.MeetingLinks?.Count > 0 ? _item?.MeetingLinks?.Where(c => c.Type != LinkType.Unknown).FirstOrDefault() : null;

        /// <summary>
        /// Convenience constructor that takes its services from App.Service,
        /// PopupNavigation.Instance and DependencyService, then delegates to the full constructor.
        /// </summary>
        public EventItem(CalendarItem item, IGraphApi graphApi, string token) : this(
            item,
            App.Service,
            graphApi,
            token,
            PopupNavigation.Instance,
            DependencyService.Get<IAnalytics>(),
            DependencyService.Get<ISpotPreferences>())
        {
        }

        /// <summary>
        /// Caps how many attendee headshots go into Attendees.Headshots; the rest are summarised by
        /// a single "+ n" entry.
        /// </summary>
        private readonly int MAX_HEADSHOTS = 4;
        public EventItem(CalendarItem item,
                         ViewModels.ISpotService spotService,
                         IGraphApi graphApi,
                         string token,
                         IPopupNavigation popupNavigation,
                         IAnalytics analytics,
                         ISpotPreferences spotPreferences)
        {
            _item = item;
            _spotService = spotService;
            _graphApi = graphApi;
            _token = token;
            _popupNavigation = popupNavigation;
            _analytics = analytics;
            _spotPreferences = spotPreferences;
            // Unlike the other dependencies, these two are always taken from DependencyService,
            // even when the caller passes the rest in.
            _application = DependencyService.Get<IApplicationWrapper>();
            _popupFactory = DependencyService.Get<IPopupFactory>();
            LaunchMeetingCommand = new AsyncCommand(OnLaunchMeetingCommand);
            EventDetailsCommand = new AsyncCommand(OnEventDetailsCommand);
            // Both photo loads start here, unawaited. IsEventLoaded turns true only after both
            // finish, and it is raised on the main thread.
            var eventLoadedTask = Task.WhenAll(PopulateOrganiser(), PopulateAttendees());
            Task.Run(async () =>
            {
                await eventLoadedTask;
                Xamarin.Forms.Device.BeginInvokeOnMainThread(() => IsEventLoaded = true);
            });
        }

        public bool IsEventLoaded 
        {
            get => _isEventLoaded;
            set 
            {
                _isEventLoaded = value;
                OnPropertyChanged(nameof(IsEventLoaded));
            }
        }

        private async Task OnLaunchMeetingCommand()
        {
            if (OnlineLink == null)
            {
                return;
            }

            if (!await LaunchMeetingConfirmation())
            {
                return;
            }

            // Must be read before CallLaunched below records this launch, otherwise every call
            // would be reported as not the first.
            var isFirst = !_spotPreferences.AnyCallLaunched();

            _analytics.Event(EventAnalytics.MeetingLaunched, properties: new Dictionary<string, string>()
            {
                {"Type", OnlineLink.Type.ToString()},
                {"Is first call", isFirst.ToString()}
            });

            _spotPreferences.CallLaunched();

            _spotService.Launch(OnlineLink.Url);
        }

        private async Task<bool> LaunchMeetingConfirmation()
        {
            // Launches without asking when the start is at most 10 minutes away or already past,
            // because the difference is then negative. For example, with a start of 14:00 and a
            // time of 13:45 the gap is 15 minutes, so the confirmation dialog is shown.
            if ((Start - DateTime.Now).TotalMinutes <= 10)
            {
                return true;
            }

            return await _application.DisplayAlert(AppResources.UnscheduledStart_Title,
                string.Format(AppResources.UnscheduledStart_Content, $"{_item.Start:HH:mm}"),
                AppResources.UnscheduledStart_Ok,
                AppResources.UnscheduledStart_Cancel);
        }

        private async Task OnEventDetailsCommand()
        {
            // Blocks a second popup for this item, and any popup while another item's details are
            // showing.
            if (_detailsPage != null || IsAnyOtherEventItemDetailLoaded(this))
            {
                return;
            }

            // Something must complete this source to close the popup, for example a back command
            // such as EventDetailsViewModel.HandleBackCommand, if it is given this source. Until
            // then the method waits here, and then it removes the page and clears _detailsPage.
            var result = new TaskCompletionSource<bool>();
            _detailsPage = _popupFactory.GetDetailsPage(this, result);
            _popupNavigation.PushAsync(_detailsPage);
            await result.Task;
            await _popupNavigation.RemovePageAsync(_detailsPage);
            _detailsPage = null;
        }

        private bool IsAnyOtherEventItemDetailLoaded(EventItem thisItem)
        {
            if (_popupNavigation.PopupStack == null)
            {
                return false;
            }
            // An entry that is not an EventDetails gives null, which differs from thisItem, so any
            // popup of another kind also counts as loaded.
            return _popupNavigation.PopupStack.Any(e => (e as EventDetails)?.EventItem != thisItem);
        }

        public DateTime Start
        {
            get => _item.Start;
            set
            {
                _item.Start = value;
                OnPropertyChanged(nameof(Start));
            }
        }

        public DateTime End
        {
            get => _item.End;
            set
            {
                _item.End = value;
                OnPropertyChanged(nameof(End));
            }
        }

        public string Title => _item.Subject;

        public string Location
        {
            get
            {
                if (!IsCalendarLocationSameAsSpot())
                    return _item.Location;

                // Marks the location as this room when it matches the current spot, for example
                // "This Room (Room 1)".
                return $"This Room ({_item.Location})";
            }
        }

        public bool IsCalendarLocationSameAsSpot()
        {
            try
            {
                var spotLocation = _spotService.CurrentSpot?.Location;
                // Compares with current-culture rules, ignoring case. A null, empty or whitespace
                // spot location never counts as a match.
                return !string.IsNullOrWhiteSpace(spotLocation) && spotLocation.Equals(_item.Location, StringComparison.CurrentCultureIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }

        public string DateLongFormat => _item.Start.ToString("dddd, dd MMMM");
        /// <summary>
        /// For a 09:00–09:45 entry this gives "09:00 - 09:45 (45 mins)". The cast drops any partial
        /// minute.
        /// </summary>
        public string TimeLongFormat => string.Format("{0:HH:mm} - {1:HH:mm} ({2} mins)", _item.Start, _item.End, (int)(_item.End - _item.Start).TotalMinutes);

        public Headshot Organiser { get; set; }

        public Attendees Attendees { get; set; }
        public Attendees TotalAttendees { get; set; }

        public enum MeetingType
        {
            Skype,
            Teams,
            Other
        }

        private async Task PopulateOrganiser()
        {
            if (_item == null)
            {
                Log.Error("Cannot populate organiser, _item is null");
                return;
            }

            // With no email no photo can be fetched, so only a headshot without a photo is built.
            // No Organiser change is raised here; the bound view sees it when it next reads the
            // property.
            if (_item.OrganizerEmail == null)
            {
                Log.Warning("Failed to get email");
                try
                {
                    Organiser = new Headshot(_item.OrganizerName, _item.OrganizerEmail, null);
                }
                catch { }

                return;
            }

            try
            {
                var photo = await _graphApi.GetPhoto(_token, _item.OrganizerEmail);
                if (photo == null)
                {
                    Log.Warning("Failed to get photo for " + _item.OrganizerEmail);
                }
                Organiser = new Headshot(_item.OrganizerName, _item.OrganizerEmail, photo);
                Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
                {
                    OnPropertyChanged(nameof(Organiser));
                });
            }
            catch (Exception ex)
            {
                Log.Warning("Failed to get photo for " + _item.OrganizerEmail);
                try
                {
                    Organiser = new Headshot(_item.OrganizerName, _item.OrganizerEmail, null);
                    Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
                    {
                        OnPropertyChanged(nameof(Organiser));
                    });
                }
                catch { }
                // After the fallback headshot is set, an expired token also starts a new login on
                // the main thread.
                if (ex is AccessTokenExpiredException)
                {
                    Log.Warning("Failed to get photo for " + _item.OrganizerEmail + ", token has expired");
                    Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
                    {
                        App.Service.Login(false);
                    });
                }
            }
        }

        private async Task PopulateAttendees()
        {
            var attendeesHeadshots = new List<Headshot>();
            var totalAttendeesHeadshots = new List<Headshot>();
            int headshotsCounted = 0;
            bool maxHeadshotsReached = false;
            // Count covers every attendee, including those with no email or whose photo load
            // failed, so it can be larger than the number of headshots.
            Attendees = new Attendees() { Count = _item.Attendees.Count };
            TotalAttendees = new Attendees() { Count = _item.Attendees.Count };
            foreach (var attendee in _item.Attendees)
            {
                // Runs at the top of the iteration after the cap is reached. With 7 attendees who
                // all have emails, the fifth pass adds "+ 3" (7 − 4), and from then on attendees
                // go only into the total list. With exactly 4 attendees no "+" entry is added.
                if (headshotsCounted == MAX_HEADSHOTS && !maxHeadshotsReached)
                {
                    var extras = Attendees.Count - headshotsCounted;
                    var headshot = new Headshot(string.Format("+ {0}", extras), string.Empty, null);
                    attendeesHeadshots.Add(headshot);
                    maxHeadshotsReached = true;
                }

                var email = attendee.Email;
                if (email != null)
                {
                    try
                    {
                        var photo = await _graphApi.GetPhoto(_token, email);
                        Headshot attendeeHeadshot = new Headshot(attendee.Name, attendee.Email, photo);
                        if (!maxHeadshotsReached)
                        {
                            attendeesHeadshots.Add(attendeeHeadshot);
                            headshotsCounted++;
                        }
                        totalAttendeesHeadshots.Add(attendeeHeadshot);
                    }
                    catch (AccessTokenExpiredException)
                    {
                        Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
                        {
                            App.Service.Login(false);
                        });
                        continue;
                    }
                    continue;
                }
                else
                {
                    // Attendees with no email get no headshot in either list but are still counted
                    // in Count.
                    Log.Debug("Email is null");
                }
            }
            // The lists are attached only after the loop ends, so bindings see the full result in
            // one change, raised on the main thread.
            Attendees.Headshots = attendeesHeadshots;
            TotalAttendees.Headshots = totalAttendeesHeadshots;
            Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
            {
                OnPropertyChanged(nameof(Attendees));
                OnPropertyChanged(nameof(TotalAttendees));
            });
        }
    }

    /// <summary>
    /// Count is the full attendee total; Headshots holds only the entries built for display.
    /// </summary>
    public class Attendees : BindableObject
    {
        public int Count { get; set; }
        public List<Headshot> Headshots { get; set; }
    }

    public class EventItemFactory : IEventItemFactory
    {
        /// <summary>
        /// Each call builds a new EventItem, whose photo loading starts at once.
        /// </summary>
        public IEventItem Create(CalendarItem item, IGraphApi graphApi, string token) => new EventItem(item, graphApi, token);
    }
}
