/*
 * Builds a short status string for a calendar event, judged against the local clock: "Completed",
 * "Started" or the time left until it starts. The clock is read during conversion, so the text
 * changes only when the binding is evaluated again.
 */
using SpotClientApp.Controls.Calendar;

using System;
using System.Globalization;

using Xamarin.Forms;

namespace SpotClientApp.Converters
{
    internal class EventScheduled : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var scheduled = "";
            if (value is EventItem eventItem)
            {
                // DateTime.Now is local time; the comparisons below do not look at the Kind of
                // Start or End.
                var now = DateTime.Now;
                if (now > eventItem.End)
                {
                    scheduled = "Completed";
                }
                else if (now > eventItem.Start && now < eventItem.End)
                {
                    scheduled = "Started";
                }
                else
                {
                    // Whole hours include the days: 1 day 2 h 5 min shows "26 hours 5 minutes".
                    // Under one minute left gives an empty string.
                    var dif = eventItem.Start - now;
                    // The cast truncates toward zero, so 59 min 59 s gives hours 0 and mins 59,
                    // shown as "59 minutes". When now equals Start or End exactly, both strict
                    // tests above fail. The gap is then zero or negative, and the string stays
                    // empty.
                    var hours = (int)dif.TotalHours;
                    var mins = dif.Minutes;
                    if (hours > 0)
                    {
                        // Example: 1 h 30 min gives "1 hour", then the space and "30 minutes".
                        scheduled = $"{hours} hour"+(hours > 1 ? "s" : "");
                    }
                    if (hours > 0 && mins > 0)
                    {
                        scheduled += " ";
                    }
                    if (mins > 0)
                    {
                        scheduled += $"{mins} minute" + (mins > 1 ? "s" : "");
                    }
                }
            }
            return scheduled;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
