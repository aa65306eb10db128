namespace LorvaVel.Corporate.CustomControl;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

/// <summary>
/// Custom Entry LineEntry
/// </summary>
public class CustomEntry : Entry
{

	/// <summary>
	/// Gets or sets SetMarginOnFocus bindable property
	/// </summary>
	public static readonly BindableProperty SetMarginOnFocusProperty =
	BindableProperty.Create(nameof(SetMarginOnFocus), typeof(bool), typeof(CustomEntry), true, BindingMode.TwoWay);

	/// <summary>
	/// Gets or sets IsBorderErrorVisible bindable propety
	/// </summary>
	public static readonly BindableProperty IsBorderErrorVisibleProperty =
	BindableProperty.Create(nameof(IsBorderErrorVisible), typeof(bool), typeof(CustomEntry), false, BindingMode.TwoWay);

	/// <summary>
	/// Gets or sets IsValidationRequired bindable property
	/// </summary>
	public static readonly BindableProperty IsValidationRequiredProperty =
	BindableProperty.Create(nameof(IsValidationRequired), typeof(bool), typeof(CustomEntry), default(bool), BindingMode.TwoWay);

	/// <summary>
	/// Gets or sets BorderErrorColor bindable property
	/// </summary>
	public static readonly BindableProperty BorderErrorColorProperty =
	BindableProperty.Create(nameof(BorderErrorColor), typeof(Microsoft.Maui.Graphics.Color), typeof(CustomEntry), Colors.Transparent, BindingMode.TwoWay);

	/// <summary>
	/// Gets or sets ErrorText bindable property
	/// </summary>
	public static readonly BindableProperty ErrorTextProperty =
	BindableProperty.Create(nameof(ErrorText), typeof(string), typeof(CustomEntry), string.Empty);

	/// <summary>
	/// Gets or sets TextMask bindable property
	/// </summary>
	public static readonly BindableProperty TextMaskProperty =
	BindableProperty.Create(nameof(TextMask), typeof(string), typeof(CustomEntry), string.Empty);

    /// <summary>
    /// Gets or sets TextMaxChar bidable property
    /// </summary>
    public static readonly BindableProperty TextMaxcharProperty =
	BindableProperty.Create(nameof(TextMaxchar), typeof(string), typeof(CustomEntry), string.Empty);

    /// <summary>
    /// Gets or sets TextWidth bindable property
    /// </summary>
    public static readonly BindableProperty TextWidthProperty =
	BindableProperty.Create(nameof(TextWidth), typeof(string), typeof(CustomEntry), string.Empty);

	/// <summary>
	/// Gets or sets KeyboardType bindable property
	/// </summary>
	public static readonly BindableProperty KeyboardTypeProperty =
	BindableProperty.Create(nameof(KeyboardType), typeof(string), typeof(CustomEntry), string.Empty);

	/// <summary>
	/// Gets or sets CharactersToRemove bindable property
	/// </summary>
	public static readonly BindableProperty CharactersToRemoveProperty =
	BindableProperty.Create(nameof(CharactersToRemove), typeof(string), typeof(CustomEntry), string.Empty, BindingMode.TwoWay);

	/// <summary>
	/// Gets or sets IsSuggestionToDisable bindable property
	/// </summary>
	public static readonly BindableProperty IsSuggestionToDisableProperty =
	BindableProperty.Create(nameof(IsSuggestionToDisable), typeof(bool), typeof(CustomEntry), true, BindingMode.TwoWay);

	/// <summary>
	/// Gets or sets IsFieldLabelVisible bindable property
	/// </summary>
	public static readonly BindableProperty IsFieldLabelVisibleProperty =
	BindableProperty.Create(nameof(IsFieldLabelVisible), typeof(bool), typeof(CustomEntry), false, BindingMode.TwoWay);

	/// <summary>
	/// Gets or sets ValidationMessgeToShow bindable property
	/// </summary>
	public static readonly BindableProperty ValidationMessgeToShowProperty =
	BindableProperty.Create(nameof(ValidationMessgeToShow), typeof(bool), typeof(CustomEntry), false, BindingMode.TwoWay);

	/// <summary>
	/// Gets or sets IsDropDownControl bindable property
	/// </summary>
	public static readonly BindableProperty IsDropDownControlProperty =
	BindableProperty.Create(nameof(IsDropDownControl), typeof(bool), typeof(CustomEntry), false, BindingMode.TwoWay);

	/// <summary>
	/// Gets or sets the SetMarginOnFocus
	/// </summary>
	public bool SetMarginOnFocus
	{
		// Defaults to true, so an entry that never sets this property still reports that a margin
		// should be applied on focus.
		get => (bool)this.GetValue(SetMarginOnFocusProperty);
		set => this.SetValue(SetMarginOnFocusProperty, value);
	}

	/// <summary>
	/// Gets or sets the IsBorderErrorVisible
	/// </summary>
	public bool IsBorderErrorVisible
	{
		// Defaults to false, so no error border is reported until a binding or a caller turns it
		// on.
		get => (bool)this.GetValue(IsBorderErrorVisibleProperty);
		set => this.SetValue(IsBorderErrorVisibleProperty, value);
	}

	/// <summary>
	/// Gets or sets the IsValidationRequired
	/// </summary>
	public bool IsValidationRequired
	{
		// Defaults to false; validation is opt-in for each entry.
		get => (bool)this.GetValue(IsValidationRequiredProperty);
		set => this.SetValue(IsValidationRequiredProperty, value);
	}

	/// <summary>
	/// Gets or sets the BorderErrorColor
	/// </summary>
	public Microsoft.Maui.Graphics.Color BorderErrorColor
	{
		// The default is Colors.Transparent, so even if the error border is shown before a color
		// is bound, it draws nothing visible.
		get => (Microsoft.Maui.Graphics.Color)this.GetValue(BorderErrorColorProperty);
		set => this.SetValue(BorderErrorColorProperty, value);
	}

	/// <summary>
	/// Gets or sets the ErrorText
	/// </summary>
	public string ErrorText
	{
		// Defaults to an empty string rather than null, so readers can test for length without a
		// null check.
		get => (string)this.GetValue(ErrorTextProperty);
		set => this.SetValue(ErrorTextProperty, value);
	}

	/// <summary>
	/// Gets or sets the TextMask
	/// </summary>
	public string TextMask
	{
		// Stored as a string and empty by default; an empty mask is the state where no mask has
		// been assigned.
		get => (string)this.GetValue(TextMaskProperty);
		set => this.SetValue(TextMaskProperty, value);
	}

	/// <summary>
	/// Gets or sets the TextMaxchar
	/// </summary>
	public string TextMaxchar
	{
		// Kept as a string, not an int, so any consumer has to parse it; the empty default holds
		// no number.
		get => (string)this.GetValue(TextMaxcharProperty);
		set => this.SetValue(TextMaxcharProperty, value);
	}

	/// <summary>
	/// Gets or sets the TextWidth
	/// </summary>
	public string TextWidth
	{
		// Also a string with an empty default, so a width can only be used after it has been
		// parsed.
		get => (string)this.GetValue(TextWidthProperty);
		set => this.SetValue(TextWidthProperty, value);
	}

	/// <summary>
	/// Gets or sets the Keyboardtype
	/// </summary>
	public string KeyboardType
	{
		// This is a separate string property that hides nothing on Entry's Keyboard; setting it
		// leaves the actual keyboard unchanged.
		get => (string)this.GetValue(KeyboardTypeProperty);
		set => this.SetValue(KeyboardTypeProperty, value);
	}

	/// <summary>
	/// Gets or sets the CharactersToRemove
	/// </summary>
	public string CharactersToRemove
	{
		// Two-way binding with an empty default, so by default no characters are listed for
		// removal.
		get => (string)this.GetValue(CharactersToRemoveProperty);
		set => this.SetValue(CharactersToRemoveProperty, value);
	}

	/// <summary>
	/// Gets or sets the IsSuggestionToDisable
	/// </summary>
	public bool IsSuggestionToDisable
	{
		// Defaults to true, so suggestions are flagged to be disabled unless a page sets this to
		// false.
		get => (bool)this.GetValue(IsSuggestionToDisableProperty);
		set => this.SetValue(IsSuggestionToDisableProperty, value);
	}

	/// <summary>
	/// Gets or sets the IsFieldLabelVisible
	/// </summary>
	public bool IsFieldLabelVisible
	{
		get => (bool)this.GetValue(IsFieldLabelVisibleProperty);
		set => this.SetValue(IsFieldLabelVisibleProperty, value);
	}

	/// <summary>
	/// Gets or sets the ValidationMessgeToShow
	/// </summary>
	public bool ValidationMessgeToShow
	{
		// A bool despite its name: it flags whether a message is shown, and the text itself is in
		// ErrorText.
		get => (bool)this.GetValue(ValidationMessgeToShowProperty);
		set => this.SetValue(ValidationMessgeToShowProperty, value);
	}

	/// <summary>
	/// Gets or sets the IsDropDownControl
	/// </summary>
	public bool IsDropDownControl
	{
		// Defaults to false; only entries that act as drop-down pickers set it.
		get => (bool)this.GetValue(IsDropDownControlProperty);
		set => this.SetValue(IsDropDownControlProperty, value);
	}
}
