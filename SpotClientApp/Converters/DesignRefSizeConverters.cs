/*
 * Converts a bound value into a screen size. Convert turns the value into invariant-culture text
 * and hands it to Scale, which each subclass maps to one DesignRefSizes method for font, height or
 * width. If scaling throws, the error is logged and the value passes through unchanged. Converting
 * back is not supported.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace SpotClientApp.Converters
{
    /// <summary>
    /// Scales a design size, given as text or a number, to the screen through DesignRefSizes.
    /// </summary>
    abstract class DesignRefSizeConverter : IValueConverter
    {
        protected abstract double Scale(string value);

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // The invariant culture makes 12.5 become "12.5" whatever the device's locale.
                return Scale(System.Convert.ToString(value, CultureInfo.InvariantCulture));
            }
            catch (Exception e)
            {
                Serilog.Log.Error(e, e.Message);
            }
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only one-way bindings can use these converters; a binding that converts back throws
            // here.
            throw new NotImplementedException();
        }
    }

    class FontSizeConverter : DesignRefSizeConverter
    {
        protected override double Scale(string value) => DesignRefSizes.ScaleFont(value);
    }

    class HeightConverter : DesignRefSizeConverter
    {
        protected override double Scale(string value) => DesignRefSizes.ScaleHeight(value);
    }

    class WidthConverter : DesignRefSizeConverter
    {
        protected override double Scale(string value) => DesignRefSizes.ScaleWidth(value);
    }
}
