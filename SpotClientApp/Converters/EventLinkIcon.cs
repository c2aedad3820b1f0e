/*
 * Maps a meeting link to the app resource that holds its icon, for use in XAML bindings. Convert
 * passes the binding parameter to StringToIconType to pick one of three icon variants. It then
 * switches on the link's type, and a nested switch on the variant picks the resource key that
 * App.GetResourceValue resolves. A value that is not a MeetingLink gives an empty string and no
 * lookup. ConvertBack throws, so bindings using this converter must be one-way.
 */
using System;
using System.Globalization;
using SpotGraph.Model.MeetingLinks;

using Xamarin.Forms;

namespace SpotClientApp.Converters
{
    internal class EventLinkIcon : IValueConverter
    {
        /// <summary>
        /// Matching is exact and case-sensitive. Only "big" gives Big and only "color" gives Color.
        /// "Big", an empty string, null or a non-string parameter such as a number all fall to
        /// Regular, so a typo in XAML yields the default icon rather than an error.
        /// </summary>
        private IconType StringToIconType(object type)
        {
            switch (type as string)
            {
                case "big":
                    return IconType.Big;
                case "color":
                    return IconType.Color;
                default:
                    return IconType.Regular;
            }
        }

        /// <summary>
        /// Example: a Zoom link bound with ConverterParameter=color builds the key
        /// MeetingLinks_icon-24-app-icon-zoom-color; with no parameter it builds the -16-...-dark-1
        /// Zoom key instead.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is MeetingLink meeting)
            {
                var iconType = StringToIconType(parameter);
                // Starts empty, so a link type with no case below still reaches the lookup, with
                // string.Empty as the key.
                var resource = string.Empty;
                // The eight cases match those in EventLinkText. A new LinkType needs a case here
                // with all three variants, and a display name there, for its name and icon to stay
                // paired.
                switch (meeting.Type)
                {
                    case LinkType.Teams:
                        // Each inner switch follows the same key pattern: Regular picks the
                        // -16-...-dark-1 name, Big the -32-...-grey-light-1 name and Color the
                        // -24-...-color name.
                        switch (iconType)
                        {
                            case IconType.Regular:
                                resource = "MeetingLinks_icon-16-app-icon-teams-dark-1";
                                break;
                            case IconType.Big:
                                resource = "MeetingLinks_icon-32-app-icon-teams-grey-light-1";
                                break;
                            case IconType.Color:
                                resource = "MeetingLinks_icon-24-app-icon-teams-color";
                                break;
                        }
                        break;
                    case LinkType.SkypeForBusiness:
                        switch (iconType)
                        {
                            case IconType.Regular:
                                resource = "MeetingLinks_icon-16-app-icon-skypefb-dark-1";
                                break;
                            case IconType.Big:
                                resource = "MeetingLinks_icon-32-app-icon-skypefb-grey-light-1";
                                break;
                            case IconType.Color:
                                resource = "MeetingLinks_icon-24-app-icon-skypefb-color";
                                break;
                        }
                        break;
                    case LinkType.Zoom:
                        switch (iconType)
                        {
                            case IconType.Regular:
                                resource = "MeetingLinks_icon-16-app-icon-zoom-dark-1";
                                break;
                            case IconType.Big:
                                resource = "MeetingLinks_icon-32-app-icon-zoom-grey-light-1";
                                break;
                            case IconType.Color:
                                resource = "MeetingLinks_icon-24-app-icon-zoom-color";
                                break;
                        }
                        break;
                    case LinkType.GoToMeeting:
                        switch (iconType)
                        {
                            case IconType.Regular:
                                resource = "MeetingLinks_icon-16-app-icon-go-to-meeting-dark-1";
                                break;
                            case IconType.Big:
                                resource = "MeetingLinks_icon-32-app-icon-go-to-meeting-grey-light-1";
                                break;
                            case IconType.Color:
                                resource = "MeetingLinks_icon-24-app-icon-go-to-meeting-color";
                                break;
                        }
                        break;
                    case LinkType.BlueJeans:
                        switch (iconType)
                        {
                            case IconType.Regular:
                                resource = "MeetingLinks_icon-16-app-icon-blue-jeans-dark-1";
                                break;
                            case IconType.Big:
                                resource = "MeetingLinks_icon-32-app-icon-blue-jeans-grey-light-1";
                                break;
                            case IconType.Color:
                                resource = "MeetingLinks_icon-24-app-icon-blue-jeans-color";
                                break;
                        }
                        break;
                    case LinkType.Lifesize:
                        switch (iconType)
                        {
                            case IconType.Regular:
                                resource = "MeetingLinks_icon-16-app-icon-lifesize-dark-1";
                                break;
                            case IconType.Big:
                                resource = "MeetingLinks_icon-32-app-icon-lifesize-grey-light-1";
                                break;
                            case IconType.Color:
                                resource = "MeetingLinks_icon-24-app-icon-lifesize-color";
                                break;
                        }
                        break;
                    case LinkType.Webex:
                        switch (iconType)
                        {
                            case IconType.Regular:
                                resource = "MeetingLinks_icon-16-app-icon-webex-dark-1";
                                break;
                            case IconType.Big:
                                resource = "MeetingLinks_icon-32-app-icon-webex-grey-light-1";
                                break;
                            case IconType.Color:
                                resource = "MeetingLinks_icon-24-app-icon-webex-color";
                                break;
                        }
                        break;

                    case LinkType.GoogleMeet:
                        switch (iconType)
                        {
                            case IconType.Regular:
                                resource = "MeetingLinks_icon-16-app-icon-meet-dark-1";
                                break;
                            case IconType.Big:
                                resource = "MeetingLinks_icon-32-app-icon-meet-grey-light-1";
                                break;
                            case IconType.Color:
                                resource = "MeetingLinks_icon-24-app-icon-meet-color";
                                break;
                        }
                        break;

                }
                // The returned object is whatever App.GetResourceValue yields for the key, so its
                // type comes from the app resources, not from targetType.
                return App.GetResourceValue(resource);
            }
            // Any input that is not a MeetingLink, including null, returns an empty string without
            // touching the resources.
            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Reverse conversion is not supported; a TwoWay binding would throw here when the
            // target pushes a value back.
            throw new NotImplementedException();
        }

        /// <summary>
        /// Variant chosen per binding from the converter parameter, with Regular as the fallback.
        /// </summary>
        enum IconType
        {
            Regular,
            Big,
            Color
        }
    }
}
