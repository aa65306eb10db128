/*
 * A reusable MAUI view for an account entry with a dropdown, holding its label, placeholder, input
 * text, currency, validation flags and input-format settings as bindable properties. Two private
 * handlers pass changes on to consumers through the public textChanged event:
 * customText_TextChanged for text changes, and Label_PropertyChanged for changes to a label's
 * formatted text. When InputText gets a non-blank value, the element named lblFieldLabel has its
 * margin set to zero. Label_PropertyChanged also recomputes IsValueSelected from InputText.
 */
using System.ComponentModel;
using Microsoft.Maui.Controls;
using System;
using Microsoft.Maui;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Layouts;

namespace LorvaVel.Corporate.Views.UserControls;

public partial class EntryAccountDropDown : ContentView
{

    /// <summary>
    /// FieldIcon defaults to "A" rather than an empty string like the other text properties.
    /// </summary>
    public static readonly BindableProperty FieldIconProperty =
          BindableProperty.Create(nameof(FieldIcon), typeof(string), typeof(EntryItemDropdown), "A");
    public static readonly BindableProperty LabelTextProperty =
       BindableProperty.Create(nameof(LabelText), typeof(string), typeof(EntryAccountDropDown), string.Empty);
    public static readonly BindableProperty EntryNameProperty =
      BindableProperty.Create(nameof(EntryName), typeof(string), typeof(EntryAccountDropDown), string.Empty);
    public static readonly BindableProperty PlaceHolderTextProperty =
     BindableProperty.Create(nameof(PlaceHolderText), typeof(string), typeof(EntryAccountDropDown), string.Empty);
    /// <summary>
    /// Two-way binding writes user edits back to the bound source, and HandlePropertyChanged runs
    /// after every change of value.
    /// </summary>
    public static BindableProperty InputTextProperty =
       BindableProperty.Create(nameof(InputText), typeof(string), typeof(EntryAccountDropDown), string.Empty, BindingMode.TwoWay, null, HandlePropertyChanged);

    public static BindableProperty CurrencyTextProperty =
      BindableProperty.Create(nameof(CurrencyText), typeof(string), typeof(EntryAccountDropDown), string.Empty, BindingMode.TwoWay, null);

    /// <summary>
    /// InputIsNotValid, ValidationMessgeToShow and CurrencyText are two-way, so changes made inside
    /// the view reach the bound source.
    /// </summary>
    public static BindableProperty InputIsNotValidProperty =
      BindableProperty.Create(nameof(InputIsNotValid), typeof(bool), typeof(EntryAccountDropDown), false, BindingMode.TwoWay, null);

    public static BindableProperty ValidationMessgeToShowProperty =
    BindableProperty.Create(nameof(ValidationMessgeToShow), typeof(bool), typeof(EntryAccountDropDown), false, BindingMode.TwoWay, null);

    /// <summary>
    /// ErrorMessgeToShow holds the text, while the bool ValidationMessgeToShow holds whether it is
    /// shown.
    /// </summary>
    public static readonly BindableProperty ErrorMessgeToShowProperty =
      BindableProperty.Create(nameof(ErrorMessgeToShow), typeof(string), typeof(EntryAccountDropDown), string.Empty);


    public static readonly BindableProperty InputMaskProperty =
       BindableProperty.Create(nameof(InputMask), typeof(string), typeof(EntryItemText), string.Empty);

    public static readonly BindableProperty InputWidthProperty =
      BindableProperty.Create(nameof(InputWidth), typeof(string), typeof(EntryItemText), string.Empty);

    public static readonly BindableProperty InputMaxcharProperty =
      BindableProperty.Create(nameof(InputMaxchar), typeof(string), typeof(EntryItemText), string.Empty);

    public static readonly BindableProperty InputKeyboardProperty =
     BindableProperty.Create(nameof(InputKeyboard), typeof(string), typeof(EntryItemText), string.Empty);

    /// <summary>
    /// The control sets IsValueSelected itself in Label_PropertyChanged, and outside code may also
    /// set it.
    /// </summary>
    public static readonly BindableProperty IsValueSelectedProperty =
       BindableProperty.Create(nameof(IsValueSelected), typeof(bool), typeof(EntryItemText), false);
    public EntryAccountDropDown()
    {
        // InitializeComponent creates the named elements, so FindByName in HandlePropertyChanged
        // can find lblFieldLabel.
        InitializeComponent();
    }

    /// <summary>
    /// Subscribers receive the original sender, and when the event comes from Label_PropertyChanged
    /// the args are null.
    /// </summary>
    public event EventHandler textChanged;

    private void OnTextChanged(object sender, TextChangedEventArgs e)
    {
        // With no subscribers the delegate is null, and calling it would throw a
        // NullReferenceException.
        if (this.textChanged != null)
            this.textChanged(sender, e);
    }

    public string FieldIcon
    {
        get { return (string)GetValue(FieldIconProperty); }
        set { SetValue(FieldIconProperty, value); }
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

    public string InputText
    {
        get { return (string)GetValue(InputTextProperty); }
        set { SetValue(InputTextProperty, value); }
    }

    /// <summary>
    /// Convert.ToString(null) returns an empty string, so null, "" and "   " all skip the body,
    /// while a value such as "1200" zeroes the label margin.
    /// </summary>
    private static void HandlePropertyChanged(BindableObject bindable, object oldValue, object newValue)
    {
        if (!string.IsNullOrWhiteSpace(Convert.ToString(newValue)))
        {
            // The callback is static and gets a plain BindableObject, so the as-cast with a null
            // check picks out this control.
            var control = bindable as EntryAccountDropDown;
            if (control != null)
            {
                // If no element has that name, or the element is not a Label, the cast gives null
                // and nothing changes.
                var lblFieldLabel = control.FindByName("lblFieldLabel") as Label;
                if (lblFieldLabel != null)
                {
                    lblFieldLabel.Margin = new Thickness(0, 0, 0, 0);
                }
            }
        }
    }

    public string CurrencyText
    {
        get { return (string)GetValue(CurrencyTextProperty); }
        set { SetValue(CurrencyTextProperty, value); }
    }
    public bool InputIsNotValid
    {
        get { return (bool)GetValue(InputIsNotValidProperty); }
        set { SetValue(InputIsNotValidProperty, value); }
    }

    public bool ValidationMessgeToShow
    {
        get { return (bool)GetValue(ValidationMessgeToShowProperty); }
        set
        {

            SetValue(ValidationMessgeToShowProperty, value);
        }
    }
    public string ErrorMessgeToShow
    {
        get { return (string)GetValue(ErrorMessgeToShowProperty); }
        set
        {
            SetValue(ErrorMessgeToShowProperty, value);
        }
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
    public bool IsValueSelected
    {
        get { return (bool)GetValue(IsValueSelectedProperty); }
        set { SetValue(IsValueSelectedProperty, value); }
    }

    /// <summary>
    /// The sender is passed through unchanged, so handlers can tell which element raised the
    /// change.
    /// </summary>
    private void customText_TextChanged(object sender, TextChangedEventArgs e)
    {
        // This invokes activities that are defined in the main class that uses the component
        // that's why we need to call the event handler.
        OnTextChanged(sender, e);
    }

    private void Label_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        // Only FormattedText changes count, so the label's other property notifications, such as
        // layout or text color, are ignored.
        if (e.PropertyName == nameof(Label.FormattedText))
        {
            // The call passes null as the event args, so every textChanged handler has to accept a
            // null e.
            customText_TextChanged(sender, null);
            // IsNullOrEmpty is used here, while HandlePropertyChanged uses IsNullOrWhiteSpace. So
            // an InputText of "  " marks a value as selected but leaves the label margin alone.
            IsValueSelected = !string.IsNullOrEmpty(InputText);
        }
    }
}
