/*
 * Returns true for any non-null bound value and false for null, whatever the target type or
 * parameter. Converting back throws NotSupportedException.
 */
using System;
using System.Globalization;

namespace LorvaVel.Corporate.ValueConverters
{
    public class NotNullToBooleanConverter : Microsoft.Maui.Controls.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value != null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

    }
}
