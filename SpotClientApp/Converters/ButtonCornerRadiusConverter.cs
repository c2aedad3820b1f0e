/*
 * Turns a bound corner-radius value into a whole number scaled to the screen height. If that
 * conversion throws, it falls back to the input value unchanged.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace SpotClientApp.Converters
{
    class ButtonCornerRadiusConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // The value is formatted with the invariant culture so DesignRefSizes can parse it
                // back. For example, 20 stays 20 on a screen 736 units high.
                return System.Convert.ToInt32(Math.Round(DesignRefSizes.ScaleHeight(System.Convert.ToString(value,CultureInfo.InvariantCulture))));
            }
            catch (Exception e)
            {
                Serilog.Log.Error(e, e.Message);
            }
            // Reached only after an error has been logged, so the binding gets the unscaled input.
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
