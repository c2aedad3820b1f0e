using System;
using System.Globalization;
using Xamarin.Forms;

namespace SpotClientApp.Converters
{
    /// <summary>
    /// True for false and the other way round; anything that is not true gives true.
    /// </summary>
    class InverseBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !(value is bool flag && flag);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
