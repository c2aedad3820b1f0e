/*
 * Shows the connected spot and the signed-in user's calendar for the rest of the day. Populate
 * fetches calendar entries from now until midnight through the graph API, wraps each one in an
 * event item from the factory, then splits them into a next item and the items after it. The
 * refresh command runs Populate behind the busy guard. An expired access token leads to a new
 * sign-in on the main thread, whether it is thrown during Populate or raised by the spot service.
 * The disconnect command records an analytics event before asking the service to disconnect.
 */
using SpotClientApp.Controls.Calendar;
using SpotClientApp.Wrappers;
using SpotClientLib.Model;
using SpotGraph;
using SpotGraph.Model;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;
using Device = Xamarin.Forms.Device;
using Serilog;
using SpotClientApp.Analytics;

namespace SpotClientApp.ViewModels
{
    public class ConnectedViewModel : UserViewModel
    {
        private static readonly ILogger _log = Log.ForContext<ConnectedViewModel>();
        /// <summary>
        /// Plain auto property with no change notification, so Populate raises HasEventsToday
        /// itself after assigning it.
        /// </summary>
        public List<IEventItem> CalendarItemsForToday { get; set; }
        public SpotClientLib.Model.Spot CurrentSpot { get => _spotService.CurrentSpot; }

        public ICommand DisconnectCommand { get; }
        public IAsyncCommand RefreshCommand { get; }

        private readonly IAnalytics _analytics;
        private IEventItem _nextItem;
        private List<IEventItem> _laterTodayItems = new List<IEventItem>();

        private readonly IEventItemFactory _eventItemFactory;

        private bool _calendarProblem = false;
        public int RefreshDelay { get; set; } = 600;

        public bool HasEventsToday => CalendarItemsForToday != null && CalendarItemsForToday.Count != 0;
        public bool HasLaterToday => LaterTodayItems != null && LaterTodayItems.Count != 0;
        public IEventItem NextItem 
        {
            get => _nextItem; 
            set => SetProperty(ref _nextItem, value); 
        }

        public List<IEventItem> LaterTodayItems
        {
            get => _laterTodayItems;
            set 
            {
                SetProperty(ref _laterTodayItems, value);
                // HasLaterToday is derived from this list, so its bindings are told to re-read
                // whenever the list is replaced.
                OnPropertyChanged(nameof(HasLaterToday));
            }
        }
        
        public bool CalendarProblem 
        { 
            get => _calendarProblem;
            set => SetProperty(ref _calendarProblem, value);
        }

        #region ctor
        public ConnectedViewModel(ISpotService spotService, IGraphApi graphApi, IApplicationWrapper application, string token, IAnalytics analytics)
            : base(spotService, graphApi, application, token)
        {
            DisconnectCommand = new Command(OnDisconnectCommand);
            // The command can run only while IsNotBusy is true, so a refresh is not started during
            // another one.
            RefreshCommand = new AsyncCommand(OnRefreshCommand, () => IsNotBusy);

            _analytics = analytics;
            _eventItemFactory = DependencyService.Get<IEventItemFactory>();
            // A token-expired signal from the spot service starts a new sign-in on the main
            // thread.
            _spotService.GraphApiTokenExpired += GraphApiTokenExpired;
        }
        #endregion

        #region commands        
        private void OnDisconnectCommand(object obj)
        {
            _log.Debug("DisconnectCommand");

            _analytics.Event(EventAnalytics.MobileManualDisconnection);
            _spotService.Disconnect();
        }

        private Task OnRefreshCommand()
        {
            return ExecuteProtectedByIsBusyAsync(async () => 
            {
                try
                {
                    // The delay starts before Populate and both are awaited together, so a refresh
                    // lasts at least RefreshDelay milliseconds (600 by default) even when the
                    // calendar answers at once.
                    var task = Task.Delay(RefreshDelay);
                    await Task.WhenAll(Populate(), task);
                }
                catch(Exception e)
                {
                    _log.Error(e, e.Message);
                }
            });
        }


        #endregion

        #region events token
        private void GraphApiTokenExpired(object sender, EventArgs args)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                _spotService.Login();
            });
        }
        #endregion

        #region Populate
        public async Task Populate()
        {
            try
            {
                CalendarProblem = false;
                List<IEventItem> eventItems = new List<IEventItem>();
                // The window runs from this moment to midnight, so at 15:20 the range is 15:20 to
                // 00:00 of the next day.
                DateTime from = DateTime.Now;
                DateTime to = DateTime.Now.Date.AddDays(1);

                var ci = await _graphApi.CalendarInfo(_token, from, to);

                if (ci == null)
                {
                    // A null answer becomes an exception so the general catch below sets
                    // CalendarProblem and clears the list.
                    throw new Exception("Error getting calendar info");
                }

                foreach (CalendarItem calendarItem in ci)
                {
                    IEventItem eventItem = _eventItemFactory.Create(calendarItem, _graphApi, _token);
                    eventItems.Add(eventItem);
                }

                CalculateNextAndLaterItems(eventItems);

                CalendarItemsForToday = eventItems;
            }
            catch (AccessTokenExpiredException)
            {
                // An expired token leaves the previous items and CalendarProblem as they were and
                // only starts a sign-in.
                Device.BeginInvokeOnMainThread(() =>
                {
                    _spotService.Login();
                });
            }
            catch (Exception e)
            {
                CalendarItemsForToday = null;
                CalendarProblem = true;
                _log.Error(e, e.Message);
            }
            finally
            {
                // Raised in every outcome, because CalendarItemsForToday sends no notification of
                // its own.
                OnPropertyChanged(nameof(HasEventsToday));
            }
        }

		/// <summary>
		/// Walks the list in order. The first item that is in progress, or that starts later and is
		/// first or follows an item that has ended, becomes NextItem. Every item after it goes to
		/// LaterTodayItems. At 10:30 with 9:00-10:00, 11:00-12:00 and 13:00-14:00, the first is
		/// past, the second is picked because the first ended at 10:00, and the third is later. At
		/// 9:30 the first is in progress and the other two are later.
		/// </summary>
		private void CalculateNextAndLaterItems(List<IEventItem> items)
		{
			var now = DateTime.Now;
            IEventItem nextItem = null;
            int nextIndex = -1;
			var laterItems = new List<IEventItem>();

            for(int i = 0; items != null && i < items.Count; i++)
            {
                IEventItem item = items[i];
                bool isMeetingNow = item.Start <= now && item.End > now;
                bool willMeetInFuture = item.Start > now;
                bool timeBefore = i == 0 || items[i - 1].End <= now;

                if(nextIndex != -1)
                {
                    laterItems.Add(item);
                }
                else if (isMeetingNow)
                {
                    nextItem = item;
                    nextIndex = i;
                }
                else if (willMeetInFuture && timeBefore)
                {
                    nextItem = item;
                    nextIndex = i;
                }
            }

            // Assigned on the main thread because both setters raise property-changed events for
            // bound views. With no items, NextItem becomes null and the later list is empty.
            Device.BeginInvokeOnMainThread(() =>
            {
                NextItem = nextItem;
                LaterTodayItems = laterItems;
            });
        }
		#endregion
	}
}
