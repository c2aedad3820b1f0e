using Serilog;
using System;
using System.Globalization;

using Xamarin.Forms;

namespace SpotClientApp.Converters
{
    /// <summary>
    /// Returns true when the value is a string that is not blank or any DateTime, which can be bound to
    /// IsVisible.
    /// </summary>
    class StringIsNullOrWhiteSpaceToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string stringValue ="";
            if (value is DateTime)
            {
                // A DateTime is formatted in the current culture, which always yields text, so a
                // date is always visible.
                stringValue = ((DateTime)value).ToString();
            }
            else
                stringValue = (string)value;
            return !string.IsNullOrWhiteSpace(stringValue);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
