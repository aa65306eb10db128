namespace LorvaVel.Corporate.CustomControl;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

/// <summary>
/// Custom Control
/// </summary>
public class CustomEntryTransparent : Entry
{

	/// <summary>
	/// Gets or sets SetMarginOnFocus bindable property
	/// </summary>
	public static readonly BindableProperty SetMarginOnFocusProperty =
	BindableProperty.Create(nameof(SetMarginOnFocus), typeof(bool), typeof(CustomEntryTransparent), true, BindingMode.TwoWay);

	/// <summary>
	/// Gets or sets IsBorderErrorVisible bindable property
	/// </summary>
	public static readonly BindableProperty IsBorderErrorVisibleProperty =
	BindableProperty.Create(nameof(IsBorderErrorVisible), typeof(bool), typeof(CustomEntryTransparent), false, BindingMode.TwoWay);

	/// <summary>
	/// Gets or sets IsValidationRequired bindable property
	/// </summary>
	public static readonly BindableProperty IsValidationRequiredProperty =
	BindableProperty.Create(nameof(IsValidationRequired), typeof(bool), typeof(CustomEntryTransparent), default(bool), BindingMode.TwoWay);

	/// <summary>
	/// Gets or sets BorderErrorColor bindable property
	/// </summary>
	public static readonly BindableProperty BorderErrorColorProperty =
	BindableProperty.Create(nameof(BorderErrorColor), typeof(Microsoft.Maui.Graphics.Color), typeof(CustomEntryTransparent), Colors.Transparent, BindingMode.TwoWay);

	/// <summary>
	/// Gets or sets ErrorText bindable property
	/// </summary>
	public static readonly BindableProperty ErrorTextProperty =
	BindableProperty.Create(nameof(ErrorText), typeof(string), typeof(CustomEntryTransparent), string.Empty);

	/// <summary>
	/// Gets or sets TextMask bidnable property
	/// </summary>
	public static readonly BindableProperty TextMaskProperty =
	BindableProperty.Create(nameof(TextMask), typeof(string), typeof(CustomEntryTransparent), string.Empty);

    /// <summary>
    /// Gets or sets TextMaxChar bidable property
    /// </summary>
    public static readonly BindableProperty TextMaxcharProperty =
	BindableProperty.Create(nameof(TextMaxchar), typeof(string), typeof(CustomEntryTransparent), string.Empty);

    /// <summary>
    /// Gets or sets TextWidth bindable property
    /// </summary>
    public static readonly BindableProperty TextWidthProperty =
	BindableProperty.Create(nameof(TextWidth), typeof(string), typeof(CustomEntryTransparent), string.Empty);

	/// <summary>
	/// Gets or sets KeyboardType bidable property
	/// </summary>
	public static readonly BindableProperty KeyboardTypeProperty =
	BindableProperty.Create(nameof(KeyboardType), typeof(string), typeof(CustomEntryTransparent), string.Empty);

	/// <summary>
	/// Gets or sets CharactersToRemove bidable property
	/// </summary>
	public static readonly BindableProperty CharactersToRemoveProperty =
	BindableProperty.Create(nameof(CharactersToRemove), typeof(string), typeof(CustomEntryTransparent), string.Empty, BindingMode.TwoWay);

	/// <summary>
	/// Gets or sets IsSuggestionToDisable bindable property
	/// </summary>
	public static readonly BindableProperty IsSuggestionToDisableProperty =
	BindableProperty.Create(nameof(IsSuggestionToDisable), typeof(bool), typeof(CustomEntryTransparent), true, BindingMode.TwoWay);

	/// <summary>
	/// Gets or sets IsFieldLabelVisible bindable property
	/// </summary>
	public static readonly BindableProperty IsFieldLabelVisibleProperty =
	BindableProperty.Create(nameof(IsFieldLabelVisible), typeof(bool), typeof(CustomEntryTransparent), false, BindingMode.TwoWay);

	/// <summary>
	/// Gets or sets ValidationMessgeToShow bindable property
	/// </summary>
	public static readonly BindableProperty ValidationMessgeToShowProperty =
	BindableProperty.Create(nameof(ValidationMessgeToShow), typeof(bool), typeof(CustomEntryTransparent), false, BindingMode.TwoWay);

	/// <summary>
	/// Gets or sets IsDropDownControl bindable property
	/// </summary>
	public static readonly BindableProperty IsDropDownControlProperty =
	BindableProperty.Create(nameof(IsDropDownControl), typeof(bool), typeof(CustomEntryTransparent), false, BindingMode.TwoWay);

	/// <summary>
	/// Gets or sets the SetMarginOnFocus
	/// </summary>
	public bool SetMarginOnFocus
	{
		// Defaults to true, the same as CustomEntry, so both entry types start in the same
		// focus-margin state.
		get => (bool)this.GetValue(SetMarginOnFocusProperty);
		set => this.SetValue(SetMarginOnFocusProperty, value);
	}

	/// <summary>
	/// Gets or sets the IsBorderErrorVisible
	/// </summary>
	public bool IsBorderErrorVisible
	{
		// Defaults to false; the error border is hidden until a binding turns it on.
		get => (bool)this.GetValue(IsBorderErrorVisibleProperty);
		set => this.SetValue(IsBorderErrorVisibleProperty, value);
	}

	/// <summary>
	/// Gets or sets the IsValidationRequired
	/// </summary>
	public bool IsValidationRequired
	{
		// Validation is off by default and has to be enabled on each entry.
		get => (bool)this.GetValue(IsValidationRequiredProperty);
		set => this.SetValue(IsValidationRequiredProperty, value);
	}

	/// <summary>
	/// Gets or sets the BorderErrorColor
	/// </summary>
	public Microsoft.Maui.Graphics.Color BorderErrorColor
	{
		// Transparent by default, so the error border is invisible until a color is provided.
		get => (Microsoft.Maui.Graphics.Color)this.GetValue(BorderErrorColorProperty);
		set => this.SetValue(BorderErrorColorProperty, value);
	}

	/// <summary>
	/// Gets or sets the ErrorText
	/// </summary>
	public string ErrorText
	{
		// Empty rather than null by default, so it can be displayed or measured straight away.
		get => (string)this.GetValue(ErrorTextProperty);
		set => this.SetValue(ErrorTextProperty, value);
	}

	/// <summary>
	/// Gets or sets TextMask
	/// </summary>
	public string TextMask
	{
		// An empty string means no mask; the properties are owned by this type, separate from
		// CustomEntry's.
		get => (string)this.GetValue(TextMaskProperty);
		set => this.SetValue(TextMaskProperty, value);
	}

	/// <summary>
	/// Gets or sets the TextMaxchar
	/// </summary>
	public string TextMaxchar
	{
		// This is a numeric limit held as text, so callers parse it; the empty default is not a
		// number.
		get => (string)this.GetValue(TextMaxcharProperty);
		set => this.SetValue(TextMaxcharProperty, value);
	}

	/// <summary>
	/// Gets or sets the TextWidth
	/// </summary>
	public string TextWidth
	{
		// Stored as text; the empty default means no width has been supplied.
		get => (string)this.GetValue(TextWidthProperty);
		set => this.SetValue(TextWidthProperty, value);
	}

	/// <summary>
	/// Gets or sets the Keyboardtype
	/// </summary>
	public string KeyboardType
	{
		// This is not Entry.Keyboard; assigning it does not change the platform keyboard.
		get => (string)this.GetValue(KeyboardTypeProperty);
		set => this.SetValue(KeyboardTypeProperty, value);
	}

	/// <summary>
	/// Gets or sets the CharactersToRemove
	/// </summary>
	public string CharactersToRemove
	{
		// Two-way bound; empty means there are no characters to strip.
		get => (string)this.GetValue(CharactersToRemoveProperty);
		set => this.SetValue(CharactersToRemoveProperty, value);
	}

	/// <summary>
	/// Gets or sets the IsSuggestionToDisable
	/// </summary>
	public bool IsSuggestionToDisable
	{
		// Defaults to true, which matches CustomEntry.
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
		// A flag for showing the validation message, not the message text.
		get => (bool)this.GetValue(ValidationMessgeToShowProperty);
		set => this.SetValue(ValidationMessgeToShowProperty, value);
	}

	/// <summary>
	/// Gets or sets the IsDropDownControl
	/// </summary>
	public bool IsDropDownControl
	{
		// False by default; set it only on entries that open a drop-down.
		get => (bool)this.GetValue(IsDropDownControlProperty);
		set => this.SetValue(IsDropDownControlProperty, value);
	}
}
