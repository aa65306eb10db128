using System;
using System.Globalization;
using Microsoft.Maui.Controls;

namespace LorvaVel.Corporate.ValueConverters
{
    /// <summary>
    /// This converter allows conversion from a null value to a boolean true or false
    /// </summary>
    public class NullToBooleanConverter : Microsoft.Maui.Controls.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Returns the opposite of NotNullToBooleanConverter: true only for null, and false for
            // empty strings or default values.
            return value == null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null-ness cannot be turned back into a value, so a two-way binding throws.
            throw new NotSupportedException();
        }

    }
}
