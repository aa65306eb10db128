/*
 * Code-behind for an amount-entry view that exposes bindable properties for the label,
 * placeholder, input text, validation state, currency, mask, width, length limit and keyboard, and
 * forwards text-changed and unfocus events from an inner control to outside subscribers. Its
 * handlers pass the inner control's sender and event args through unchanged, so subscribers see
 * that control rather than this view as the sender.
 */
using Microsoft.Maui.Controls;
using System;

namespace LorvaVel.Corporate.Views.UserControls
{
    public partial class EntryItemAmount : ContentView
    {
        #region "Events"

        /// <summary>
        /// Raised with the original TextChangedEventArgs, so a subscriber can cast the args to read
        /// the old and new text values.
        /// </summary>
        public event EventHandler? textChanged;
        /// <summary>
        /// Raised when the inner control loses focus; the sender is that inner control, not this
        /// view.
        /// </summary>
        public event EventHandler? onUnfoucused;

        #endregion

        #region "Constructors"

        public EntryItemAmount()
        {

            // Builds the visual tree from markup and wires any handlers the markup names, so
            // neither event can fire before the constructor has finished.
            InitializeComponent();
        }

        #endregion
        #region "Bindable Properties"

        /// <summary>
        /// Uses OneWay binding with an empty-string default, so changes flow from the bound source
        /// into the view but never back.
        /// </summary>
        public static readonly BindableProperty LabelTextProperty =
            BindableProperty.Create(
                nameof(LabelText),
                typeof(string),
                typeof(EntryItemAmount),
                string.Empty,
                BindingMode.OneWay);

        public string LabelText
        {
            // The cast cannot fail for a value stored through the typed setter, because the
            // property is registered as string with a string default.
            get { return (string)GetValue(LabelTextProperty); }
            set { SetValue(LabelTextProperty, value); }
        }

        public static readonly BindableProperty EntryNameProperty =
            BindableProperty.Create(
                nameof(EntryName),
                typeof(string),
                typeof(EntryItemAmount),
                string.Empty,
                BindingMode.OneWay);


        public string EntryName
        {
            get { return (string)GetValue(EntryNameProperty); }
            set { SetValue(EntryNameProperty, value); }
        }

        public static readonly BindableProperty PlaceHolderTextProperty =
          BindableProperty.Create(
              nameof(PlaceHolderText),
              typeof(string),
              typeof(EntryItemAmount),
              string.Empty,
              BindingMode.OneWay);

        public string PlaceHolderText
        {
            get { return (string)GetValue(PlaceHolderTextProperty); }
            set { SetValue(PlaceHolderTextProperty, value); }
        }

        /// <summary>
        /// Registered as TwoWay, so an updated value is written back to the bound source as well as
        /// read from it.
        /// </summary>
        public static BindableProperty InputTextProperty =
            BindableProperty.Create(nameof(InputText), typeof(string), typeof(EntryItemAmount), string.Empty, BindingMode.TwoWay);

        public string InputText
        {
            get { return (string)GetValue(InputTextProperty); }
            set
            {
                SetValue(InputTextProperty, value);
            }
        }


        /// <summary>
        /// TwoWay with a false default, so the view starts out treating the input as valid until a
        /// binding or code sets this to true.
        /// </summary>
        public static BindableProperty InputIsNotValidProperty =
            BindableProperty.Create(nameof(InputIsNotValid), typeof(bool), typeof(EntryItemAmount), false, BindingMode.TwoWay);

        public bool InputIsNotValid
        {
            get { return (bool)GetValue(InputIsNotValidProperty); }
            set { SetValue(InputIsNotValidProperty, value); }
        }


        /// <summary>
        /// Despite its name, this holds a bool flag with a false default; the message text itself
        /// is carried by ErrorMessgeToShow.
        /// </summary>
        public static BindableProperty ValidationMessgeToShowProperty =
            BindableProperty.Create(nameof(ValidationMessgeToShow), typeof(bool), typeof(EntryItemAmount), false, BindingMode.TwoWay);

        public bool ValidationMessgeToShow
        {
            get { return (bool)GetValue(ValidationMessgeToShowProperty); }
            set { SetValue(ValidationMessgeToShowProperty, value); }
        }

        public static readonly BindableProperty ErrorMessgeToShowProperty =
            BindableProperty.Create(
                nameof(ErrorMessgeToShow),
                typeof(string),
                typeof(EntryItemAmount),
                string.Empty,
                BindingMode.OneWay);

        public string ErrorMessgeToShow
        {
            get { return (string)GetValue(ErrorMessgeToShowProperty); }
            set { SetValue(ErrorMessgeToShowProperty, value); }
        }




        /// <summary>
        /// Holds the currency as plain text with no checking, so any string, including empty, is
        /// accepted.
        /// </summary>
        public static readonly BindableProperty SourceAccountCurrencyProperty =
           BindableProperty.Create(
               nameof(SourceAccountCurrency),
               typeof(string),
               typeof(EntryItemAmount),
               string.Empty,
               BindingMode.OneWay);

        public string SourceAccountCurrency
        {
            get { return (string)GetValue(SourceAccountCurrencyProperty); }
            set { SetValue(SourceAccountCurrencyProperty, value); }
        }

        /// <summary>
        /// TwoWay bool defaulting to false; it is independent of SourceAccountCurrency, so setting
        /// a currency does not change this flag.
        /// </summary>
        public static BindableProperty CurrencySymbolToShowProperty =
           BindableProperty.Create(nameof(CurrencySymbolToShow), typeof(bool), typeof(EntryItemAmount), false, BindingMode.TwoWay);

        public bool CurrencySymbolToShow
        {
            get { return (bool)GetValue(CurrencySymbolToShowProperty); }
            set { SetValue(CurrencySymbolToShowProperty, value); }
        }

        public static readonly BindableProperty InputMaskProperty =
         BindableProperty.Create(
             nameof(InputMask),
             typeof(string),
             typeof(EntryItemAmount),
             string.Empty,
             BindingMode.OneWay);

        public string InputMask
        {
            get { return (string)GetValue(InputMaskProperty); }
            set { SetValue(InputMaskProperty, value); }
        }

        /// <summary>
        /// Width is stored as a string rather than a number, so whatever consumes it must parse it,
        /// and the empty default is not numeric.
        /// </summary>
        public static readonly BindableProperty InputWidthProperty =
        BindableProperty.Create(
            nameof(InputWidth),
            typeof(string),
            typeof(EntryItemAmount),
            string.Empty,
            BindingMode.OneWay);

        public string InputWidth
        {
            get { return (string)GetValue(InputWidthProperty); }
            set { SetValue(InputWidthProperty, value); }
        }

        /// <summary>
        /// The length limit is also a string with an empty default, so any consumer must convert it
        /// before using it as a count.
        /// </summary>
        public static readonly BindableProperty InputMaxcharProperty =
        BindableProperty.Create(
            nameof(InputMaxchar),
            typeof(string),
            typeof(EntryItemAmount),
            string.Empty,
            BindingMode.OneWay);

        public string InputMaxchar
        {
            get { return (string)GetValue(InputMaxcharProperty); }
            set { SetValue(InputMaxcharProperty, value); }
        }

        /// <summary>
        /// Keyboard choice is kept as text, so mapping it to an actual keyboard is left to whatever
        /// reads this property.
        /// </summary>
        public static readonly BindableProperty InputKeyboardProperty =
       BindableProperty.Create(
           nameof(InputKeyboard),
           typeof(string),
           typeof(EntryItemAmount),
           string.Empty,
           BindingMode.OneWay);

        public string InputKeyboard
        {
            get { return (string)GetValue(InputKeyboardProperty); }
            set { SetValue(InputKeyboardProperty, value); }
        }

        #endregion

        #region "Functions"
        /// <summary>
        /// Delegates to OnTextChanged without changing the sender or args, keeping the raise logic
        /// in one place.
        /// </summary>
        void customText_TextChanged(object sender, TextChangedEventArgs e)
        {
            OnTextChanged(sender, e);
        }

        private void OnTextChanged(object sender, TextChangedEventArgs e)
        {
            // The null-conditional call means that with no subscribers the change is simply
            // dropped and nothing is thrown.
            textChanged?.Invoke(sender, e);
        }
        #endregion

        private void customAmount_Unfocused(object sender, FocusEventArgs e)
        {
            // Forwards the focus-loss args unchanged; with no subscribers the null-conditional
            // call does nothing.
            onUnfoucused?.Invoke(sender, e);
        }
    }
}
