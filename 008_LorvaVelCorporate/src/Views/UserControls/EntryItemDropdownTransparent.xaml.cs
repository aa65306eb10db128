/*
 * A reusable content view whose bindable properties carry an icon, label texts, placeholder, input
 * text, validation flags and input settings for the view's compiled markup to bind to. Most
 * properties bind one-way from source to view, while InputText, InputIsNotValid and
 * ValidationMessgeToShow are two-way, so changes also flow back to a two-way bound source. The
 * constructor builds the view from markup and then resets PrefilledLabelTextVisible. A private
 * TextChanged handler passes each text change on to subscribers of the public textChanged event.
 */
using LorvaVel.Corporate;
using CommunityToolkit.Maui.Behaviors;
using Microsoft.Maui.Controls;
using System;

namespace LorvaVel.Corporate.Views.UserControls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EntryItemDropdownTransparent : ContentView
    {
        /// <summary>
        /// With no value set, FieldIcon reads as the string "g".
        /// </summary>
        public static readonly BindableProperty FieldIconProperty =
            BindableProperty.Create(nameof(FieldIcon), typeof(string), typeof(EntryItemDropdownTransparent), "g", BindingMode.OneWay);

        /// <summary>
        /// The icon is shown by default; a binding must supply false to hide it.
        /// </summary>
        public static readonly BindableProperty IsFieldIconVisibleProperty =
            BindableProperty.Create(nameof(IsFieldIconVisible), typeof(bool), typeof(EntryItemDropdownTransparent), true, BindingMode.OneWay);

        public static readonly BindableProperty SourceAccountCurrencyProperty =
            BindableProperty.Create(nameof(SourceAccountCurrency), typeof(string), typeof(EntryItemDropdownTransparent), string.Empty, BindingMode.OneWay);

        public static readonly BindableProperty PrefilledLabelTextProperty =
            BindableProperty.Create(nameof(PrefilledLabelText), typeof(string), typeof(EntryItemDropdownTransparent), string.Empty, BindingMode.OneWay);

        /// <summary>
        /// Defaults to false, and the constructor sets false again after loading the markup.
        /// </summary>
        public static readonly BindableProperty PrefilledLabelTextVisibleProperty =
            BindableProperty.Create(nameof(PrefilledLabelTextVisible), typeof(bool), typeof(EntryItemDropdownTransparent), false, BindingMode.OneWay);

        public static readonly BindableProperty LabelTextProperty =
            BindableProperty.Create(nameof(LabelText), typeof(string), typeof(EntryItemDropdownTransparent), string.Empty, BindingMode.OneWay);

        public static readonly BindableProperty EntryNameProperty =
            BindableProperty.Create(nameof(EntryName), typeof(string), typeof(EntryItemDropdownTransparent), string.Empty, BindingMode.OneWay);

        public static readonly BindableProperty PlaceHolderTextProperty =
            BindableProperty.Create(nameof(PlaceHolderText), typeof(string), typeof(EntryItemDropdownTransparent), string.Empty, BindingMode.OneWay);

        /// <summary>
        /// Two-way, so a value set here is written back to a two-way bound source. Each actual
        /// change of value, not a reassignment of the same value, runs HandlePropertyChanged.
        /// </summary>
        public static BindableProperty InputTextProperty = BindableProperty.Create(nameof(InputText), typeof(string), typeof(EntryItemDropdownTransparent), string.Empty, BindingMode.TwoWay, propertyChanged: HandlePropertyChanged);

        /// <summary>
        /// Static change callback shared by every instance; the instance comes in as bindable, and
        /// oldValue is not read.
        /// </summary>
        static void HandlePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // Convert.ToString turns a null newValue into an empty string, so null, empty and
            // whitespace-only text all skip the block.
            if (!String.IsNullOrWhiteSpace(Convert.ToString(newValue)))
            {
                // The as cast yields null instead of throwing if the callback reaches some other
                // bindable type.
                var control = bindable as EntryItemDropdownTransparent;
                if (control != null)
                {
                    var SLCustomEntry = control.FindByName<StackLayout>("SLCustomEntry") as StackLayout;
                }
            }
          
        }
        /// <summary>
        /// Two-way validation flag, false until a binding or code sets it.
        /// </summary>
        public static BindableProperty InputIsNotValidProperty = BindableProperty.Create(nameof(InputIsNotValid), typeof(bool), typeof(EntryItemDropdownTransparent), false, BindingMode.TwoWay);
        /// <summary>
        /// A two-way boolean flag with default false; the message text itself lives in
        /// ErrorMessgeToShow.
        /// </summary>
        public static BindableProperty ValidationMessgeToShowProperty = BindableProperty.Create(nameof(ValidationMessgeToShow), typeof(bool), typeof(EntryItemDropdownTransparent), false, BindingMode.TwoWay);

        public static readonly BindableProperty ErrorMessgeToShowProperty =
            BindableProperty.Create(nameof(ErrorMessgeToShow), typeof(string), typeof(EntryItemDropdownTransparent), string.Empty, BindingMode.OneWay);

        /// <summary>
        /// InputMask, InputWidth, InputMaxchar and InputKeyboard are all held as strings with empty
        /// defaults; this class neither parses nor checks them.
        /// </summary>
        public static readonly BindableProperty InputMaskProperty =
          BindableProperty.Create(nameof(InputMask), typeof(string), typeof(EntryItemDropdownTransparent), string.Empty, BindingMode.OneWay);

        public static readonly BindableProperty InputWidthProperty =
           BindableProperty.Create(nameof(InputWidth), typeof(string), typeof(EntryItemDropdownTransparent), string.Empty, BindingMode.OneWay);

        public static readonly BindableProperty InputMaxcharProperty =
       BindableProperty.Create(nameof(InputMaxchar), typeof(string), typeof(EntryItemDropdownTransparent), string.Empty, BindingMode.OneWay);

        public static readonly BindableProperty InputKeyboardProperty =
       BindableProperty.Create(nameof(InputKeyboard), typeof(string), typeof(EntryItemDropdownTransparent), string.Empty, BindingMode.OneWay);
        /// <summary>
        /// Raised by OnTextChanged with the sender and arguments of the original text change, not
        /// with this view as sender.
        /// </summary>
        public event EventHandler textChanged;

        public EntryItemDropdownTransparent()
        {
            InitializeComponent();
            // Runs after InitializeComponent, so it overrides any value the view's own markup
            // assigned. Values that a page using this control sets are applied after construction
            // and still take effect.
            PrefilledLabelTextVisible = false;
        }




        /// <summary>
        /// Each CLR property here only reads or writes its bindable property, so code setters,
        /// bindings and styles all share one stored value.
        /// </summary>
        public string FieldIcon
        {
            get { return (string)GetValue(FieldIconProperty); }
            set { SetValue(FieldIconProperty, value); }
        }

        public bool IsFieldIconVisible
        {
            get { return (bool)GetValue(IsFieldIconVisibleProperty); }
            set { SetValue(IsFieldIconVisibleProperty, value); }
        }

        public string SourceAccountCurrency
        {
            get { return (string)GetValue(SourceAccountCurrencyProperty); }
            set { SetValue(SourceAccountCurrencyProperty, value); }
        }

        public string PrefilledLabelText
        {
            get { return (string)GetValue(PrefilledLabelTextProperty); }
            set { SetValue(PrefilledLabelTextProperty, value); }
        }

        public bool PrefilledLabelTextVisible
        {
            get { return (bool)GetValue(PrefilledLabelTextVisibleProperty); }
            set { SetValue(PrefilledLabelTextVisibleProperty, value); }
        }

        public string LabelText
        {
            get { return (string)GetValue(LabelTextProperty); }
            set { SetValue(LabelTextProperty, value); }
        }

        public string EntryName
        {
            get { return (string)GetValue(EntryNameProperty); }
            set { SetValue(EntryNameProperty, value); }
        }


        public string PlaceHolderText
        {
            get { return (string)GetValue(PlaceHolderTextProperty); }
            set { SetValue(PlaceHolderTextProperty, value); }
        }

        /// <summary>
        /// Assigning through this setter goes through SetValue, so HandlePropertyChanged runs just
        /// as it would for a binding update.
        /// </summary>
        public string InputText
        {
            get { return (string)GetValue(InputTextProperty); }
            set { SetValue(InputTextProperty, value); }
        }
        public bool InputIsNotValid
        {
            get { return (bool)GetValue(InputIsNotValidProperty); }
            set { SetValue(InputIsNotValidProperty, value); }
        }

        public bool ValidationMessgeToShow
        {
            get { return (bool)GetValue(ValidationMessgeToShowProperty); }
            set { SetValue(ValidationMessgeToShowProperty, value); }
        }
        public string ErrorMessgeToShow
        {
            get { return (string)GetValue(ErrorMessgeToShowProperty); }
            set { SetValue(ErrorMessgeToShowProperty, value); }
        }

        public string InputMask
        {
            get { return (string)GetValue(InputMaskProperty); }
            set { SetValue(InputMaskProperty, value); }
        }

        public string InputWidth
        {
            get { return (string)GetValue(InputWidthProperty); }
            set { SetValue(InputWidthProperty, value); }
        }

        public string InputMaxchar
        {
            get { return (string)GetValue(InputMaxcharProperty); }
            set { SetValue(InputMaxcharProperty, value); }
        }

        public string InputKeyboard
        {
            get { return (string)GetValue(InputKeyboardProperty); }
            set { SetValue(InputKeyboardProperty, value); }
        }

        /// <summary>
        /// Receives TextChanged from the inner input and hands it on unchanged.
        /// </summary>
        private void customText_TextChanged(object sender, Microsoft.Maui.Controls.TextChangedEventArgs e)
        {
            OnTextChanged(sender, e);
        }
        void OnTextChanged(object sender, TextChangedEventArgs e)
        {
            // Copying the delegate first means a subscriber removed between the null check and the
            // call cannot cause a null invocation.
            var handler = textChanged;
            // With no subscribers this does nothing; otherwise every subscribed handler runs in
            // subscription order.
            handler?.Invoke(sender, e);
        }

    }
}
