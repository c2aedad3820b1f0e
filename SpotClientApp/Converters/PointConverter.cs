/*
 * Parses an "x,y" string into a Point, scaling both coordinates through
 * DesignRefSizes.ScaleHeight. On any other input the original value is returned unchanged.
 */
namespace SpotClientApp.Converters
{
    using Serilog;

    using System;
    using System.Globalization;

    using Xamarin.Essentials;
    using Xamarin.Forms;

    class PointConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                var rawValue = value as string;
                // Null input throws here and is logged. A part count other than two skips the
                // branch and returns the raw value without logging, so "10" or "1,2,3" come back
                // unchanged.
                var values = rawValue.Split(',');
                if (values.Length == 2)
                {
                    double x = DesignRefSizes.ScaleHeight(values[0]);
                    double y = DesignRefSizes.ScaleHeight(values[1]);

                    return new Point(x, y);
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex, ex.Message);
            }

            return value;

        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

}
