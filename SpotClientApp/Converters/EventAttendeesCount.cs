/*
 * Formats an integer attendee count as localized text. Exactly one uses the singular resource and
 * any other count uses the plural. Negative or non-integer values give an empty string.
 */
using System;
using System.Globalization;
using SpotClientApp.Resx;
using Xamarin.Forms;

namespace SpotClientApp.Converters
{
    class EventAttendeesCount : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if(value is Int32 count)
            {
                if (count >= 0)
                    return String.Format(count == 1 ? AppResources.EventAttendeeCount : AppResources.EventAttendeesCount, count);
            }
            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
