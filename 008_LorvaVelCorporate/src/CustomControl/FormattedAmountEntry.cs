/*
 * Entry based on CustomEntry that exposes a decimal Value, defaulting to zero, and an
 * IsFloatLabelOnFocused flag as two-way bindable properties. It also carries plain settings and
 * culture separators. No formatting logic is declared here.
 */
using System.Globalization;

namespace LorvaVel.Corporate.CustomControl;

public class FormattedAmountEntry : CustomEntry
{
	public static readonly BindableProperty ValueProperty = BindableProperty.Create("Value",
																					typeof(decimal),
																					typeof(FormattedAmountEntry),
																					decimal.Zero,
																					BindingMode.TwoWay);
	/// <summary>
	/// These are strings to match the string-typed NumberOfDecimalPlaces and
	/// NumberOfDigitsBeforeDecimalPlaces properties.
	/// </summary>
	public const string NUMBER_OF_DECIMAL_PLACES = "2";
	public const string NUMBER_OF_DIGITS_BEFORE_DECIMAL_PLACES = "15";
	public static readonly BindableProperty IsFloatLabelOnFocusedProperty =
			BindableProperty.Create("IsFloatLabelOnFocused", typeof(bool), typeof(FormattedAmountEntry), false, BindingMode.TwoWay);

	public string NumberOfDecimalPlaces { get; set; }
	public string NumberOfDigitsBeforeDecimalPlaces { get; set; }

	public decimal Value
	{
		get { return (decimal)GetValue(ValueProperty); }
		set { SetValue(ValueProperty, value); }
	}
	public bool IsFloatLabelOnFocused
	{
		get { return (bool)GetValue(IsFloatLabelOnFocusedProperty); }
		set { SetValue(IsFloatLabelOnFocusedProperty, value); }
	}
	public bool ShouldReactToTextChanges { get; set; }

	public bool IsTapUntap { get; set; }

	public bool IsControlIsInFocus { get; set; }

	/// <summary>
	/// Read once per instance as a field initializer, so a culture change afterwards is not picked
	/// up. The decimal separator comes from the currency format but the group separator from the
	/// number format.
	/// </summary>
	public string decimalSeparator = CultureInfo.CurrentCulture.NumberFormat.CurrencyDecimalSeparator;
	public string thousandSeparator = CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator;
	public FormattedAmountEntry()
	{
		// Text-change reaction starts enabled for every instance.
		this.ShouldReactToTextChanges = true;
	}
}
