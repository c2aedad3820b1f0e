/*
 * Turns a meeting link into the display name of its meeting service, using one fixed English
 * string per LinkType. A value that is not a MeetingLink, or a link type with no case, gives an
 * empty string. ConvertBack throws, so bindings must be one-way.
 */
using System;
using System.Globalization;
using SpotGraph.Model.MeetingLinks;

using Xamarin.Forms;

namespace SpotClientApp.Converters
{
    internal class EventLinkText : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is MeetingLink meeting)
            {
                // Covers the same eight types as EventLinkIcon, so the displayed name and icon
                // stay in step when a type is added.
                switch (meeting.Type)
                {
                    case LinkType.Teams:
                        return "Microsoft Teams";
                    case LinkType.SkypeForBusiness:
                        return "Skype for Business";
                    case LinkType.Zoom:
                        return "Zoom";
                    case LinkType.GoToMeeting:
                        return "GoToMeeting";
                    case LinkType.BlueJeans:
                        return "BlueJeans";
                    case LinkType.Lifesize:
                        return "Lifesize";
                    case LinkType.Webex:
                        return "Webex";
                    case LinkType.GoogleMeet:
                        return "Google meet";
                }
            }
            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
