/*
 * CustomEntry subclass for amounts. It holds a bindable decimal Value, string limits for decimal
 * and integer digits, text-reaction and focus flags, and separators read from the current culture.
 */
using System.Globalization;

namespace LorvaVel.Corporate.Renderer
{
    public class FormattedAmountEntry : CustomEntry
    {
        #region Bindable Properties
        public static readonly BindableProperty ValueProperty =
                    BindableProperty.Create("Value",
                                            typeof(decimal),
                                            typeof(FormattedAmountEntry),
                                            decimal.Zero,
                                            BindingMode.OneWay);
        #endregion
        public const string NUMBER_OF_DECIMAL_PLACES = "2";

        public const string NUMBER_OF_DIGITS_BEFORE_DECIMAL_PLACES = "12";
        /// <summary>
        /// These start null, because this class does not copy the constants "2" and "12" above into
        /// them.
        /// </summary>
        public string NumberOfDecimalPlaces { get; set; }
        public string NumberOfDigitsBeforeDecimalPlaces { get; set; }
        public decimal Value
        {
            get { return (decimal)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public bool ShouldReactToTextChanges { get; set; }
        public bool IsControlIsInFocus { get; set; }
        /// <summary>
        /// Read once per instance at construction, so en-US gives "." and "," and de-DE gives ","
        /// and ".", and later culture changes are not picked up.
        /// </summary>
        public string decimalSeparator = CultureInfo.CurrentCulture.NumberFormat.CurrencyDecimalSeparator;
        public string thousandSeparator = CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator;
        public FormattedAmountEntry()
        {
            ShouldReactToTextChanges = true;
        }       
    }
}
