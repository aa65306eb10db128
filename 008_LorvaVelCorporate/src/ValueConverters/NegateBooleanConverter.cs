/*
 * Flips a bound bool in both directions, so a two-way binding round-trips. A null or non-bool
 * value makes the unboxing cast throw.
 */
using System;
using System.Globalization;

namespace LorvaVel.Corporate.ValueConverters
{
    public class NegateBooleanConverter : Microsoft.Maui.Controls.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !(bool)value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !(bool)value;
        }

    }
}
