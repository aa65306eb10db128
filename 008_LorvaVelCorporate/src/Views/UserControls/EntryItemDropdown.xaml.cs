/*
 * Wraps a text entry in a reusable content view: its XAML is loaded at construction, and the
 * bindable properties here hold the label, placeholder, icon, prefilled label, mask, keyboard,
 * width and validation state it displays. Text edits are relayed out in two steps, from
 * customText_TextChanged to OnTextChanged and then to the public textChanged event, so a page can
 * react to typing without reaching into the inner controls. InputText, InputIsNotValid and
 * ValidationMessgeToShow are two-way by default, so changes made inside the view can flow back to
 * a bound source. All other properties use the default binding mode and only store values for the
 * XAML to read.
 */
using System;
using System.Runtime.CompilerServices;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using LorvaVel.Corporate.CustomControl;

namespace LorvaVel.Corporate.Views.UserControls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EntryItemDropdown : ContentView
    {
        /// <summary>
        /// Starts with an empty delegate, so OnTextChanged can raise it with no subscribers and no
        /// null check. Subscribers receive the inner control as sender, not this view.
        /// </summary>
        public event EventHandler textChanged = delegate { };
        /// <summary>
        /// InitializeComponent runs first so the XAML elements exist before any property is set
        /// here.
        /// </summary>
        public EntryItemDropdown()
        {
            InitializeComponent();
            // Hides the prefilled label at construction. The value matches the default declared
            // for PrefilledLabelTextVisibleProperty.
            PrefilledLabelTextVisible = false;
        }

        /// <summary>
        /// Passes the original sender and event args on unchanged to every textChanged subscriber.
        /// </summary>
        private void OnTextChanged(object sender, TextChangedEventArgs e)
        {
            textChanged(sender, e);
        }

        /// <summary>
        /// The default "g" is a glyph in the LanvaTix icon font that the XAML uses, not readable
        /// text.
        /// </summary>
        public static readonly BindableProperty FieldIconProperty =
            BindableProperty.Create(nameof(FieldIcon), typeof(string), typeof(EntryItemDropdown), "g");
        public string FieldIcon
        {
            get => (string)GetValue(FieldIconProperty);
            set => SetValue(FieldIconProperty, value);
        }

        /// <summary>
        /// The icon shows unless a consumer sets this to false.
        /// </summary>
        public static readonly BindableProperty IsFieldIconVisibleProperty =
            BindableProperty.Create(nameof(IsFieldIconVisible), typeof(bool), typeof(EntryItemDropdown), true);
        public bool IsFieldIconVisible
        {
            get => (bool)GetValue(IsFieldIconVisibleProperty);
            set => SetValue(IsFieldIconVisibleProperty, value);
        }

        /// <summary>
        /// Defaults to an empty string rather than null, so readers get "" when nothing is bound.
        /// </summary>
        public static readonly BindableProperty SourceAccountCurrencyProperty =
            BindableProperty.Create(nameof(SourceAccountCurrency), typeof(string), typeof(EntryItemDropdown), string.Empty);
        public string SourceAccountCurrency
        {
            get => (string)GetValue(SourceAccountCurrencyProperty);
            set => SetValue(SourceAccountCurrencyProperty, value);
        }

        public static readonly BindableProperty PrefilledLabelTextProperty =
            BindableProperty.Create(nameof(PrefilledLabelText), typeof(string), typeof(EntryItemDropdown), string.Empty);
        public string PrefilledLabelText
        {
            get => (string)GetValue(PrefilledLabelTextProperty);
            set => SetValue(PrefilledLabelTextProperty, value);
        }
        /// <summary>
        /// Hidden by default. Showing it needs an explicit true from a consumer or a binding.
        /// </summary>
        public static readonly BindableProperty PrefilledLabelTextVisibleProperty =
            BindableProperty.Create(nameof(PrefilledLabelTextVisible), typeof(bool), typeof(EntryItemDropdown), false);
        public bool PrefilledLabelTextVisible
        {
            get => (bool)GetValue(PrefilledLabelTextVisibleProperty);
            set => SetValue(PrefilledLabelTextVisibleProperty, value);
        }

        public static readonly BindableProperty LabelTextProperty =
            BindableProperty.Create(nameof(LabelText), typeof(string), typeof(EntryItemDropdown), string.Empty);
        public string LabelText
        {
            get => (string)GetValue(LabelTextProperty);
            set => SetValue(LabelTextProperty, value);
        }

        public static readonly BindableProperty EntryNameProperty =
            BindableProperty.Create(nameof(EntryName), typeof(string), typeof(EntryItemDropdown), string.Empty);
        public string EntryName
        {
            get => (string)GetValue(EntryNameProperty);
            set => SetValue(EntryNameProperty, value);
        }

        public static readonly BindableProperty PlaceHolderTextProperty =
            BindableProperty.Create(nameof(PlaceHolderText), typeof(string), typeof(EntryItemDropdown), string.Empty);
        public string PlaceHolderText
        {
            get => (string)GetValue(PlaceHolderTextProperty);
            set => SetValue(PlaceHolderTextProperty, value);
        }

        /// <summary>
        /// Declared two-way by default, so edits in the view reach a bound source without the
        /// caller giving a Mode. Each change runs HandlePropertyChanged.
        /// </summary>
        public static BindableProperty InputTextProperty =
            BindableProperty.Create(
                nameof(InputText),
                typeof(string),
                typeof(EntryItemDropdown),
                string.Empty,
                BindingMode.TwoWay,
                null,
                HandlePropertyChanged);
        public string InputText
        {
            get => (string)GetValue(InputTextProperty);
            set => SetValue(InputTextProperty, value);
        }

        /// <summary>
        /// Called with the old and new InputText values after a change. Only values that are not
        /// null, empty or whitespace pass the first check, so a new value of "   " stops there.
        /// </summary>
        private static void HandlePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (!string.IsNullOrWhiteSpace(Convert.ToString(newValue)))
            {
                var stackLayout = bindable as EntryItemDropdown;
                if (stackLayout != null)
                {
                    var slCustomEntry = stackLayout.FindByName<StackLayout>("SLCustomEntry");
                }
            }
        }

        /// <summary>
        /// Two-way by default, so a flag set inside the view can be read back by a bound source.
        /// </summary>
        public static BindableProperty InputIsNotValidProperty =
            BindableProperty.Create(nameof(InputIsNotValid),
                typeof(bool),
                typeof(EntryItemDropdown),
                false,
                BindingMode.TwoWay);

        public bool InputIsNotValid
        {
            get => (bool)GetValue(InputIsNotValidProperty);
            set => SetValue(InputIsNotValidProperty, value);
        }

        /// <summary>
        /// Holds a bool, separate from ErrorMessgeToShow, which holds the message string. It
        /// defaults to false and is two-way.
        /// </summary>
        public static BindableProperty ValidationMessgeToShowProperty =
            BindableProperty.Create(nameof(ValidationMessgeToShow),
                typeof(bool),
                typeof(EntryItemDropdown),
                false,
                BindingMode.TwoWay);

        public bool ValidationMessgeToShow
        {
            get => (bool)GetValue(ValidationMessgeToShowProperty);
            set => SetValue(ValidationMessgeToShowProperty, value);
        }

        /// <summary>
        /// One-way by default, so only the consumer supplies this text.
        /// </summary>
        public static readonly BindableProperty ErrorMessgeToShowProperty =
            BindableProperty.Create(nameof(ErrorMessgeToShow), typeof(string), typeof(EntryItemDropdown), string.Empty);
        public string ErrorMessgeToShow
        {
            get => (string)GetValue(ErrorMessgeToShowProperty);
            set => SetValue(ErrorMessgeToShowProperty, value);
        }

        /// <summary>
        /// Stored as raw text. This class does no parsing or checking of it.
        /// </summary>
        public static readonly BindableProperty InputMaskProperty =
            BindableProperty.Create(nameof(InputMask), typeof(string), typeof(EntryItemDropdown), string.Empty);
        public string InputMask
        {
            get => (string)GetValue(InputMaskProperty);
            set => SetValue(InputMaskProperty, value);
        }

        /// <summary>
        /// Typed as a string, not a number, so a value such as "120" arrives as text. Nothing here
        /// converts it.
        /// </summary>
        public static readonly BindableProperty InputWidthProperty =
            BindableProperty.Create(nameof(InputWidth), typeof(string), typeof(EntryItemDropdown), string.Empty);
        public string InputWidth
        {
            get => (string)GetValue(InputWidthProperty);
            set => SetValue(InputWidthProperty, value);
        }

        /// <summary>
        /// Also kept as a string. No length is enforced anywhere in this class.
        /// </summary>
        public static readonly BindableProperty InputMaxcharProperty =
            BindableProperty.Create(nameof(InputMaxchar), typeof(string), typeof(EntryItemDropdown), string.Empty);
        public string InputMaxchar
        {
            get => (string)GetValue(InputMaxcharProperty);
            set => SetValue(InputMaxcharProperty, value);
        }

        /// <summary>
        /// A string rather than a Keyboard object. Any mapping from it happens outside the code
        /// shown.
        /// </summary>
        public static readonly BindableProperty InputKeyboardProperty =
            BindableProperty.Create(nameof(InputKeyboard), typeof(string), typeof(EntryItemDropdown), string.Empty);
        public string InputKeyboard
        {
            get => (string)GetValue(InputKeyboardProperty);
            set => SetValue(InputKeyboardProperty, value);
        }
        /// <summary>
        /// This handler has the TextChanged signature and hands straight to OnTextChanged, which
        /// raises the public event.
        /// </summary>
        private void customText_TextChanged(object sender, Microsoft.Maui.Controls.TextChangedEventArgs e)
        {
            OnTextChanged(sender, e);
        }
    }
}
