/*
 * Parses a comma-separated string from XAML into a Thickness, scaling each number through
 * DesignRefSizes. Any exception is logged, and the input is returned as is.
 */
namespace SpotClientApp.Converters
{
	using Serilog;

	using System;
	using System.Globalization;

	using Xamarin.Essentials;
    using Xamarin.Forms;

	class PaddingMarginConverter : IValueConverter
    {
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			try
			{
				var rawValue = value as string;
				// A null or non-string value leaves rawValue null, so Split throws and the catch
				// hands back the input.
				var values = rawValue.Split(',');
                // Four parts, such as "8,4,8,4", give left, top, right and bottom. Left and right
                // go through ScaleWidth, top and bottom through ScaleHeight. Any other count sends
                // the whole string to ScaleWidth for one uniform thickness.
                if (values.Length == 4)
                {
					double left = DesignRefSizes.ScaleWidth(values[0]);
					double top = DesignRefSizes.ScaleHeight(values[1]);

					double right = DesignRefSizes.ScaleWidth(values[2]);
					double bottom = DesignRefSizes.ScaleHeight(values[3]);

					return new Thickness(left, top, right, bottom);
				} 
                else
                    return new Thickness(DesignRefSizes.ScaleWidth(rawValue));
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
