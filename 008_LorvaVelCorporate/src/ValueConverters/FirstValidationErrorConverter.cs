/*
 * Shows only the first message of a bound list of error strings, or an empty string when there is
 * none. Converting back always yields an empty string.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Microsoft.Maui.Controls;

namespace LorvaVel.Corporate.ValueConverters
{
    /// <summary>
    /// Returns the first error message of the supplied list of errors.
    /// </summary>
    public class FirstValidationErrorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null)
            {
                // A value that is not an IList<string> becomes null here and falls through to the
                // empty result. For a list "Required", "Too short" the result is "Required".
                var errors = value as IList<string>;

                if (errors != null && errors.Count > 0)
                {
                    return errors[0];
                }
            }

            return string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return string.Empty;
        }
    }
}
