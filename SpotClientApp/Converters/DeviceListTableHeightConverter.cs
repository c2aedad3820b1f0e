/*
 * Converts a row count into a list height scaled to the screen height. It returns 0 for
 * non-integer input or when scaling throws.
 */
using System;
using System.Globalization;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace SpotClientApp.Converters
{
    class DeviceListTableHeightConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (value is Int32 count)
                {
                    Int32 rowHeight = 76; // design rows are 80 px high - with 4px spacer
                    // Example: 3 rows give 228 reference units, which are then multiplied by
                    // screen height over 736.
                    return DesignRefSizes.Scale(count * rowHeight);
                }
            }
            catch (Exception e)
            {
                Serilog.Log.Error(e, e.Message);
            }
            return 0;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
