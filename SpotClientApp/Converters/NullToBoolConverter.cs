using System;
using System.Globalization;
using Xamarin.Forms;

namespace SpotClientApp.Converters
{
    /// <summary>
    /// True when there is a value, so a view bound to it shows only then.
    /// </summary>
    class NullToBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value != null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
