// Stand-in for CommunityToolkit.Maui (namespace CommunityToolkit.Maui.Converters): turns a bool
// into its opposite, both ways.
using System.Globalization;
using Microsoft.Maui.Controls;

namespace CommunityToolkit.Maui.Converters
{
    public class InvertedBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => Invert(value);

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => Invert(value);

        static object Invert(object value) =>
            value is bool flag ? !flag : throw new ArgumentException("InvertedBoolConverter expects a bool.", nameof(value));
    }
}
