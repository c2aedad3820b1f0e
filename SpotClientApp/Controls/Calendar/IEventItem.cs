/*
 * Contract for one calendar entry: times and their long-format text, title, location, organiser
 * headshot, attendees and an online meeting link, with async commands for details and launching.
 * Change notification lets bindings observe setters such as Attendees, Organiser, Start, End and
 * IsEventLoaded, which can be set after creation.
 */
using System;
using System.ComponentModel;
using Xamarin.CommunityToolkit.ObjectModel;
using SpotGraph.Model.MeetingLinks;

namespace SpotClientApp.Controls.Calendar
{
    public interface IEventItem : INotifyPropertyChanged
    {
        Attendees Attendees { get; set; }
        string DateLongFormat { get; }
        DateTime End { get; set; }
        IAsyncCommand EventDetailsCommand { get; }
        bool IsEventLoaded { get; set; }
        IAsyncCommand LaunchMeetingCommand { get; }
        string Location { get; }
        MeetingLink OnlineLink { get; }
        Headshot Organiser { get; set; }
        DateTime Start { get; set; }
        string TimeLongFormat { get; }
        string Title { get; }
        Attendees TotalAttendees { get; set; }
        bool IsCalendarLocationSameAsSpot();
    }
}
