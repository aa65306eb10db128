/*
 * Entry that only declares bindable properties for focus margin, error border, validation,
 * masking, length, width, keyboard and label settings. None of them is read in this class, so
 * their effect depends on the code that renders or handles the control. String properties bind
 * two-way, so values set on the control flow back to the source. The flag, colour and
 * CharactersToRemove properties bind one-way.
 */
namespace LorvaVel.Corporate.CustomControl
{
    /// <summary>
    /// The name passed to each BindableProperty.Create must stay equal to its CLR property name for
    /// XAML and bindings to resolve it, so rename both together.
    /// </summary>
    public class OtpEntry : Entry
    {
        /// <summary>
        /// This is the only flag whose default is true.
        /// </summary>
        public bool SetMarginOnFocus
        {
            get { return (bool)GetValue(SetMarginOnFocusProperty); }
            set { SetValue(SetMarginOnFocusProperty, value); }
        }
        public bool IsBorderErrorVisible
        {
            get { return (bool)GetValue(IsBorderErrorVisibleProperty); }
            set { SetValue(IsBorderErrorVisibleProperty, value); }
        }

        public bool IsValidationRequired
        {
            get { return (bool)GetValue(IsValidationRequiredProperty); }
            set { SetValue(IsValidationRequiredProperty, value); }
        }

        /// <summary>
        /// Defaults to Colors.Transparent, so an error border stays invisible until a colour is
        /// set.
        /// </summary>
        public Color BorderErrorColor
        {
            get { return (Color)GetValue(BorderErrorColorProperty); }
            set { SetValue(BorderErrorColorProperty, value); }
        }

        public string ErrorText
        {
            get { return (string)GetValue(ErrorTextProperty); }
            set { SetValue(ErrorTextProperty, value); }
        }

        public string TextMask
        {
            get { return (string)GetValue(TextMaskProperty); }
            set { SetValue(TextMaskProperty, value); }
        }

        /// <summary>
        /// A string, not a number, so any consumer that needs a length must parse it and handle the
        /// empty default.
        /// </summary>
        public string TextMaxchar
        {
            get { return (string)GetValue(TextMaxcharProperty); }
            set { SetValue(TextMaxcharProperty, value); }
        }

        /// <summary>
        /// A string like TextMaxchar, with an empty default.
        /// </summary>
        public string TextWidth
        {
            get { return (string)GetValue(TextWidthProperty); }
            set { SetValue(TextWidthProperty, value); }
        }

        /// <summary>
        /// A string setting that is separate from the Keyboard property inherited from Entry.
        /// </summary>
        public string KeyboardType
        {
            get { return (string)GetValue(KeyboardTypeProperty); }
            set { SetValue(KeyboardTypeProperty, value); }
        }
        /// <summary>
        /// Empty by default; nothing is removed from Text in this class.
        /// </summary>
        public string CharactersToRemove
        {
            get { return (string)GetValue(CharactersToRemoveProperty); }
            set { SetValue(CharactersToRemoveProperty, value); }
        }
        public bool IsFieldLabelVisible
        {
            get { return (bool)GetValue(IsFieldLabelVisibleProperty); }
            set { SetValue(IsFieldLabelVisibleProperty, value); }
        }

        /// <summary>
        /// The name is used as written, and the property string in its BindableProperty must match
        /// it exactly.
        /// </summary>
        public bool ValidationMessgeToShow
        {
            get { return (bool)GetValue(ValidationMessgeToShowProperty); }
            set { SetValue(ValidationMessgeToShowProperty, value); }
        }

        public bool IsDropDownControl
        {
            get { return (bool)GetValue(IsDropDownControlProperty); }
            set { SetValue(IsDropDownControlProperty, value); }

        }


        public static readonly BindableProperty SetMarginOnFocusProperty = BindableProperty.Create("SetMarginOnFocus", typeof(bool), typeof(OtpEntry), true, BindingMode.OneWay);

        public static readonly BindableProperty IsBorderErrorVisibleProperty = BindableProperty.Create("IsBorderErrorVisible", typeof(bool), typeof(OtpEntry), false, BindingMode.OneWay);

        public static readonly BindableProperty IsValidationRequiredProperty = BindableProperty.Create("IsValidationRequired", typeof(bool), typeof(OtpEntry), false, BindingMode.OneWay);

        /// <summary>
        /// The type must be Color to match the BorderErrorColor getter cast; another type would
        /// make the cast throw.
        /// </summary>
        public static readonly BindableProperty BorderErrorColorProperty = BindableProperty.Create("BorderErrorColor", typeof(Color), typeof(OtpEntry), Colors.Transparent, BindingMode.OneWay);

        /// <summary>
        /// Two-way so a validator bound to the control can push an error message back to the
        /// source.
        /// </summary>
        public static readonly BindableProperty ErrorTextProperty = BindableProperty.Create("ErrorText", typeof(string), typeof(OtpEntry), string.Empty, BindingMode.TwoWay);

        public static readonly BindableProperty TextMaskProperty = BindableProperty.Create("TextMask", typeof(string), typeof(OtpEntry), string.Empty, BindingMode.TwoWay);

        public static readonly BindableProperty TextMaxcharProperty = BindableProperty.Create("TextMaxchar", typeof(string), typeof(OtpEntry), string.Empty, BindingMode.TwoWay);

        public static readonly BindableProperty TextWidthProperty = BindableProperty.Create("TextWidth", typeof(string), typeof(OtpEntry), string.Empty, BindingMode.TwoWay);

        public static readonly BindableProperty KeyboardTypeProperty = BindableProperty.Create("KeyboardType", typeof(string), typeof(OtpEntry), string.Empty, BindingMode.TwoWay);

        /// <summary>
        /// One-way while the other string properties are two-way, so changes on the control are not
        /// written back.
        /// </summary>
        public static readonly BindableProperty CharactersToRemoveProperty = BindableProperty.Create("CharactersToRemove", typeof(string), typeof(OtpEntry), string.Empty, BindingMode.OneWay);

        public static readonly BindableProperty IsFieldLabelVisibleProperty = BindableProperty.Create("IsFieldLabelVisible", typeof(bool), typeof(OtpEntry), false, BindingMode.OneWay);

        public static readonly BindableProperty ValidationMessgeToShowProperty = BindableProperty.Create("ValidationMessgeToShow", typeof(bool), typeof(OtpEntry), false, BindingMode.OneWay);

        public static readonly BindableProperty IsDropDownControlProperty = BindableProperty.Create("IsDropDownControl", typeof(bool), typeof(OtpEntry), false, BindingMode.OneWay);

    }
}
