/*
 * Declares the bindable settings of a multi-line editor: error display, keyboard and mask
 * settings, size limits, cursor state, and flags for reply, field label, validation and drop-down
 * use. The class adds no logic. Each CLR property only reads or writes its BindableProperty, and
 * the class itself attaches no behavior to any value, so any effect comes from whatever reads
 * them. String settings default to an empty string and flags to false.
 */
using CommunityToolkit.Maui.Behaviors;
using Microsoft.Maui.Dispatching;


namespace LorvaVel.Corporate.CustomControl
{
    public class CustomEditor : Editor
    {
        /// <summary>
        /// Two-way, so a change made on the control is pushed back to the bound source, as with
        /// every bool setting here.
        /// </summary>
        public static readonly BindableProperty IsBorderErrorVisibleProperty =
                             BindableProperty.Create(nameof(IsBorderErrorVisible), typeof(bool), typeof(CustomEditor), false, BindingMode.TwoWay);

        /// <summary>
        /// This and the next four string settings are one-way: they flow only from the binding
        /// source into the control. Width and maximum length are typed as strings, so whatever
        /// reads them must parse them.
        /// </summary>
        public static readonly BindableProperty KeyboardTypeProperty =
                             BindableProperty.Create(nameof(KeyboardType), typeof(string), typeof(CustomEditor), string.Empty, BindingMode.OneWay);

        public static readonly BindableProperty TextMaskProperty =
                             BindableProperty.Create(nameof(TextMask), typeof(string), typeof(CustomEditor), string.Empty, BindingMode.OneWay);

        public static readonly BindableProperty TextWidthProperty =
                             BindableProperty.Create(nameof(TextWidth), typeof(string), typeof(CustomEditor), string.Empty, BindingMode.OneWay);

        public static readonly BindableProperty TextMaxcharProperty =
                             BindableProperty.Create(nameof(TextMaxchar), typeof(string), typeof(CustomEditor), string.Empty, BindingMode.OneWay);

        public static readonly BindableProperty ErrorTextProperty =
                             BindableProperty.Create(nameof(ErrorText), typeof(string), typeof(CustomEditor), string.Empty, BindingMode.OneWay);

        public static readonly BindableProperty IsCursorPositionSetProperty =
                             BindableProperty.Create(nameof(IsCursorPositionSet), typeof(bool), typeof(CustomEditor), false, BindingMode.TwoWay);

        /// <summary>
        /// Registered under the name IsReplyMessage, matching the property that reads it.
        /// </summary>
        public static readonly BindableProperty IsComposeOrReplyProperty =
                             BindableProperty.Create(nameof(IsReplyMessage), typeof(bool), typeof(CustomEditor), false, BindingMode.TwoWay);

        /// <summary>
        /// Alias of the same property object, not a second property, so both fields read and write
        /// one shared value. The alias gives IsReplyMessage a field following the
        /// name-plus-Property pattern that XAML binding lookups use.
        /// </summary>
        public static readonly BindableProperty IsReplyMessageProperty = IsComposeOrReplyProperty;

        /// <summary>
        /// Two-way string with an empty default; nothing in this class removes any characters from
        /// Text.
        /// </summary>
        public static readonly BindableProperty CharactersToRemoveProperty =
                             BindableProperty.Create(nameof(CharactersToRemove), typeof(string), typeof(CustomEditor), string.Empty, BindingMode.TwoWay);

        public static readonly BindableProperty IsFieldLabelVisibleProperty =
                             BindableProperty.Create(nameof(IsFieldLabelVisible), typeof(bool), typeof(CustomEditor), false, BindingMode.TwoWay);

        /// <summary>
        /// Typed as bool, so this is a flag rather than message text.
        /// </summary>
        public static readonly BindableProperty ValidationMessgeToShowProperty =
                             BindableProperty.Create(nameof(ValidationMessgeToShow), typeof(bool), typeof(CustomEditor), false, BindingMode.TwoWay);

        public static readonly BindableProperty IsValidationRequiredProperty =
                             BindableProperty.Create(nameof(IsValidationRequired), typeof(bool), typeof(CustomEditor), false, BindingMode.TwoWay);

        public static readonly BindableProperty IsDropDownControlProperty =
                     BindableProperty.Create(nameof(IsDropDownControl), typeof(bool), typeof(CustomEntry), false, BindingMode.TwoWay);

        public bool IsBorderErrorVisible
        {
            get { return (bool)GetValue(IsBorderErrorVisibleProperty); }
            set { SetValue(IsBorderErrorVisibleProperty, value); }

        }
        public string KeyboardType
        {
            get { return (string)GetValue(KeyboardTypeProperty); }
            set { SetValue(KeyboardTypeProperty, value); }
        }

        public string TextMask
        {
            get { return (string)GetValue(TextMaskProperty); }
            set { SetValue(TextMaskProperty, value); }
        }

        public string TextWidth
        {
            get { return (string)GetValue(TextWidthProperty); }
            set { SetValue(TextWidthProperty, value); }
        }

        public string TextMaxchar
        {
            get { return (string)GetValue(TextMaxcharProperty); }
            set { SetValue(TextMaxcharProperty, value); }
        }

        public string ErrorText
        {
            get { return (string)GetValue(ErrorTextProperty); }
            set { SetValue(ErrorTextProperty, value); }
        }

        public bool IsCursorPositionSet
        {
            get { return (bool)GetValue(IsCursorPositionSetProperty); }
            set { SetValue(IsCursorPositionSetProperty, value); }

        }

        /// <summary>
        /// Reads and writes through IsComposeOrReplyProperty, which is the same object as
        /// IsReplyMessageProperty.
        /// </summary>
        public bool IsReplyMessage
        {
            get { return (bool)GetValue(IsComposeOrReplyProperty); }
            set { SetValue(IsComposeOrReplyProperty, value); }

        }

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

        public bool ValidationMessgeToShow
        {
            get { return (bool)GetValue(ValidationMessgeToShowProperty); }
            set { SetValue(ValidationMessgeToShowProperty, value); }

        }

        public bool IsValidationRequired
        {
            get { return (bool)GetValue(IsValidationRequiredProperty); }
            set { SetValue(IsValidationRequiredProperty, value); }

        }

        /// <summary>
        /// Defaults to false like the other flags; this class attaches no behavior to it.
        /// </summary>
        public bool IsDropDownControl
        {
            get { return (bool)GetValue(IsDropDownControlProperty); }
            set { SetValue(IsDropDownControlProperty, value); }
        }

    }
}
