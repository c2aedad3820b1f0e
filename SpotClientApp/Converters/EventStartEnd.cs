/*
 * Formats an event's span as its start and end clock times joined by a dash.
 */
using SpotClientApp.Controls.Calendar;

using System;
using System.Globalization;

using Xamarin.Forms;

namespace SpotClientApp.Converters
{
    /// <summary>
    /// Calendar Event start and end time converter.
    /// </summary>
    internal class EventStartEnd : IValueConverter
    {
        private static readonly string TimeFormat = "HH:mm";

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is EventItem eventItem)
            {
                // HH:mm is 24-hour with no date, so an event from 23:30 to 00:30 the next day
                // shows "23:30 - 00:30". Formatting uses the thread's current culture, not the
                // culture argument.
                return eventItem.Start.ToString(TimeFormat)+ " - " +eventItem.End.ToString(TimeFormat);
            }
            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
