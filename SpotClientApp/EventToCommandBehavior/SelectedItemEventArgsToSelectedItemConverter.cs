/*
 * Turns a selection-changed event argument into the selected item, one way only, for command
 * binding.
 */
using System;
using Xamarin.Forms;
using System.Globalization;

namespace EventToCommandBehavior
{
    public class SelectedItemEventArgsToSelectedItemConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Any other value type casts to null, so the property read throws.
            return (value as SelectedItemChangedEventArgs).SelectedItem;
		}

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
