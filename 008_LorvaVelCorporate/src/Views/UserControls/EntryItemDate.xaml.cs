/*
 * A date-entry view that wraps a date picker named customDate and exposes its settings as bindable
 * properties. The minimum and maximum date properties are copied onto the picker both from their
 * setters and from property-changed callbacks. The picker's date-selected and unfocused events are
 * raised again as this view's textChanged and OnDateControlUnfocussed events, passing the picker's
 * sender and arguments on unchanged. When ErrorIconToShow becomes true, the text colour of a label
 * found by name is switched to a colour from the app's merged resource dictionaries.
 */
using System;
using System.Runtime.CompilerServices;
using LorvaVel.Corporate.CustomControl;
using LorvaVel.Shared;
using LorvaVel.Shared.CustomEventArgs;

namespace LorvaVel.Corporate.Views.UserControls;

public partial class EntryItemDate : ContentView
{
    /// <summary>
    /// Raised from OnTextChanged each time the picker reports a selected date. The sender is the
    /// picker and the args are its DateChangedEventArgs.
    /// </summary>
    public event EventHandler? textChanged;
    /// <summary>
    /// Raised when the picker loses focus, with the picker as sender and its FocusEventArgs.
    /// </summary>
    public event EventHandler? OnDateControlUnfocussed;

    public static readonly BindableProperty LabelTextProperty =
        BindableProperty.Create(propertyName: "LabelText", returnType: typeof(string), declaringType: typeof(EntryItemDate), defaultValue: string.Empty, BindingMode.TwoWay);


    public static readonly BindableProperty IsDateVisibleProperty =
       BindableProperty.Create(propertyName: "IsDateVisible", returnType: typeof(bool), declaringType: typeof(EntryItemDate), defaultValue: true, BindingMode.TwoWay);


    /// <summary>
    /// One-way date limit. Its callback copies each new DateTime value to customDate.MaximumDate,
    /// so values that come in through a binding also reach the picker.
    /// </summary>
    public static readonly BindableProperty MaximumDateValueProperty =
        BindableProperty.Create(propertyName: "MaximumDateValue", returnType: typeof(DateTime), declaringType: typeof(EntryItemDate), defaultValue: null, BindingMode.OneWay, propertyChanged: MaximumDateValuePropertyChanged);

    public static readonly BindableProperty MinimumDateValueProperty =
        BindableProperty.Create(propertyName: "MinimumDateValue", returnType: typeof(DateTime), declaringType: typeof(EntryItemDate), defaultValue: null, BindingMode.OneWay, propertyChanged: MinimumDateValuePropertyChanged);

    /// <summary>
    /// If the new value is not a DateTime, the pattern match fails and the picker limit is left as
    /// it was.
    /// </summary>
    private static void MaximumDateValuePropertyChanged(BindableObject bindable, object oldValue, object newValue)
    {
        if (bindable is EntryItemDate o && newValue is DateTime date)
            o.customDate.MaximumDate = date;
    }

    /// <summary>
    /// Works the same way as the maximum callback, but writes to customDate.MinimumDate.
    /// </summary>
    private static void MinimumDateValuePropertyChanged(BindableObject bindable, object oldValue, object newValue)
    {
        if (bindable is EntryItemDate o && newValue is DateTime date)
            o.customDate.MinimumDate = date;
    }

    public static readonly BindableProperty EntryNameProperty =
         BindableProperty.Create(propertyName: "EntryName", returnType: typeof(string), declaringType: typeof(EntryItemDate), defaultValue: string.Empty, BindingMode.TwoWay);

    public static readonly BindableProperty PlaceHolderTextProperty =
        BindableProperty.Create(propertyName: "PlaceHolderText", returnType: typeof(string), declaringType: typeof(EntryItemDate), defaultValue: string.Empty, BindingMode.TwoWay);

    /// <summary>
    /// Holds a DateTime despite its name. In this file it is only read and written by the
    /// clear-date handler.
    /// </summary>
    public static readonly BindableProperty InputTextProperty =
        BindableProperty.Create(propertyName: "InputText", returnType: typeof(DateTime), declaringType: typeof(EntryItemDate), defaultValue: null, BindingMode.OneWay);


    public static BindableProperty InputIsNotValidProperty =
        BindableProperty.Create(propertyName: "InputIsNotValid", returnType: typeof(bool), declaringType: typeof(EntryItemDate), defaultValue: false, BindingMode.OneWay);

    /// <summary>
    /// This is a bool flag. The text to show is held separately in ErrorMessgeToShow.
    /// </summary>
    public static BindableProperty ValidationMessgeToShowProperty =
        BindableProperty.Create(propertyName: "ValidationMessgeToShow", returnType: typeof(bool), declaringType: typeof(EntryItemDate), defaultValue: false, BindingMode.OneWay);

    public static readonly BindableProperty ErrorMessgeToShowProperty =
        BindableProperty.Create(propertyName: "ErrorMessgeToShow", returnType: typeof(string), declaringType: typeof(EntryItemDate), defaultValue: string.Empty, BindingMode.TwoWay);

    public static readonly BindableProperty InputMaskProperty =
        BindableProperty.Create(propertyName: "InputMask", returnType: typeof(string), declaringType: typeof(EntryItemDate), defaultValue: string.Empty, BindingMode.TwoWay);

    public static readonly BindableProperty InputWidthProperty =
        BindableProperty.Create(propertyName: "InputWidth", returnType: typeof(string), declaringType: typeof(EntryItemDate), defaultValue: string.Empty, BindingMode.TwoWay);

    public static readonly BindableProperty InputMaxcharProperty =
        BindableProperty.Create(propertyName: "InputMaxchar", returnType: typeof(string), declaringType: typeof(EntryItemDate), defaultValue: string.Empty, BindingMode.TwoWay);

    public static readonly BindableProperty InputKeyboardProperty =
        BindableProperty.Create(propertyName: "InputKeyboard", returnType: typeof(string), declaringType: typeof(EntryItemDate), defaultValue: string.Empty, BindingMode.TwoWay);


    /// <summary>
    /// Only its property-changed callback acts on the value. Setting it to true recolours the named
    /// label.
    /// </summary>
    public static BindableProperty ErrorIconToShowProperty =
            BindableProperty.Create(propertyName: "ErrorIconToShow", returnType: typeof(bool), declaringType: typeof(EntryItemDate), defaultValue: false, BindingMode.OneWay, propertyChanged: ErrorIconToShowPropertyChanged);
    static void ErrorIconToShowPropertyChanged(BindableObject bindable, object oldValue, object newValue)
    {
        // Only a change to true is handled. Changing back to false does nothing here, so the label
        // keeps whatever colour it last had.
        if ((bool)newValue == true)
        {
            if (bindable is EntryItemDate o)
            {

                // Looks the element up by name in this view's name scope. If nothing by that name
                // is found, or it is not a Label, nothing happens.
                if (o.FindByName("hello") is Label label)
                {
                    // Indexes the merged dictionary keyed "Colors", then the entry "lipstick", and
                    // casts the result to Color.
                    label.TextColor = (Color)AppUtility.MergedDictionaries["Colors"]["lipstick"];
                }

            }
        }
    }
    /// <summary>
    /// InitializeComponent assigns the customDate field. The min/max setters and callbacks
    /// dereference that field, so they depend on the constructor having finished.
    /// </summary>
    public EntryItemDate()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Copies the delegate to a local before the null check. A handler removed between the check
    /// and the call therefore cannot cause a null invocation.
    /// </summary>
    private void OnTextChanged(object? sender, EventArgs e)
    {
        EventHandler? ch = textChanged;

        
        if (ch is not null)
            ch(sender, e);
    }

    public string LabelText
    {
        get

        {
            
            return (string)GetValue(LabelTextProperty);
        }
        set

        {
            SetValue(LabelTextProperty, value);
        }
    }


    public bool IsDateVisible
    {
        get

        {

            return (bool)GetValue(IsDateVisibleProperty);
        }
        set

        {
            SetValue(IsDateVisibleProperty, value);
        }
    }

    /// <summary>
    /// The getter reads the stored bindable value, not the picker's own MaximumDate.
    /// </summary>
    public DateTime MaximumDateValue
    {
        get

        {

            return (DateTime)GetValue(MaximumDateValueProperty);
        }
        set
        {
            SetValue(MaximumDateValueProperty, value);
            // The picker limit is pushed here and also by the property-changed callback, so a value
            // that arrives through a binding or SetValue reaches the picker too.
            customDate.MaximumDate = value;

        }
    }

    public DateTime MinimumDateValue
    {
        get

        {

            return (DateTime)GetValue(MinimumDateValueProperty);
        }
        set
        {
            SetValue(MinimumDateValueProperty, value);
            // The same rule as for the maximum applies: this setter and the property-changed
            // callback copy the minimum to the picker.
            customDate.MinimumDate = value;
        }
    }


    public string EntryName
    {
        get

        {
           
            return (string)GetValue(EntryNameProperty);
        }
        set
        {
            SetValue(EntryNameProperty, value);
        }
    }


    public string PlaceHolderText
    {
        get

        {
            
            return (string)GetValue(PlaceHolderTextProperty);
        }
        set

        {
            SetValue(PlaceHolderTextProperty, value);
        }
    }

    /// <summary>
    /// Reads and writes go straight through the bindable property. Nothing here copies the value to
    /// or from customDate.Date.
    /// </summary>
    public DateTime InputText
    {
        get

        {

            return (DateTime)GetValue(InputTextProperty);
        }
        set

        {
            SetValue(InputTextProperty, value);
        }
    }


    public bool InputIsNotValid
    {
        get

        {
           
            return (bool)GetValue(InputIsNotValidProperty);
        }
        set

        {
            SetValue(InputIsNotValidProperty, value);
        }
    }

    public bool ValidationMessgeToShow
    {
        get

        {

            return (bool)GetValue(ValidationMessgeToShowProperty);
        }
        set

        {
            SetValue(ValidationMessgeToShowProperty, value);
        }
    }

    public string ErrorMessgeToShow
    {
        get

        {

            return (string)GetValue(ErrorMessgeToShowProperty);
        }
        set

        {
            SetValue(ErrorMessgeToShowProperty, value);
        }
    }

    public string InputMask
    {
        get
        {

            return (string)GetValue(InputMaskProperty);
        }
        set

        {
            SetValue(InputMaskProperty, value);
        }
    }

    public string InputWidth
    {
        get

        {
            
            return (string)GetValue(InputWidthProperty);
        }
        set

        {
            SetValue(InputWidthProperty, value);
        }
    }

    public string InputMaxchar
    {
        get

        {
            
            return (string)GetValue(InputMaxcharProperty);
        }
        set

        {
            SetValue(InputMaxcharProperty, value);
        }
    }

    public string InputKeyboard
    {
        get

        {
           
            return (string)GetValue(InputKeyboardProperty);
        }
        set

        {
            SetValue(InputKeyboardProperty, value);
        }
    }


    /// <summary>
    /// The callback only reacts to the value true. It never clears the colour it applied.
    /// </summary>
    public bool ErrorIconToShow
    {
        get

        {

            return (bool)GetValue(ErrorIconToShowProperty);
        }
        set

        {
            SetValue(ErrorIconToShowProperty, value);
        }
    }

    /// <summary>
    /// Forwards the picker's own sender and DateChangedEventArgs, so textChanged subscribers
    /// receive the picker rather than this view.
    /// </summary>
    private void customDate_DateSelected(object sender, DateChangedEventArgs e)
    {
        OnTextChanged(sender,e);
    }

    /// <summary>
    /// Writes the current InputText back through its setter. The clear event's arguments are not
    /// read.
    /// </summary>
    private void customDate_OnClearDate(object sender, CustomDatePickerClearEventArgs e)
    {
        this.InputText = this.InputText;
    }

    /// <summary>
    /// The explicit null check means the event is raised only when at least one handler is
    /// attached. The picker's sender and FocusEventArgs are passed through unchanged.
    /// </summary>
    private void customDate_Unfocused(object sender, FocusEventArgs e)
    {
        if (this.OnDateControlUnfocussed != null)
        {
            this.OnDateControlUnfocussed(sender, e);
        }
    }
}
