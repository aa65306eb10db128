/*
 * A MAUI ContentView that packages a labelled text input: callers set its label, placeholder,
 * mask, width, length limit, keyboard and validation state through bindable properties, and it
 * passes the inner input's text-changed and unfocused events on as its own public events.
 * InputText, InputIsNotValid, ValidationMessgeToShow and ErrorIconToShow bind two-way by default,
 * so changes made inside the control flow back to the bound source. When ErrorIconToShow becomes
 * true, a Label named "hello" in the compiled XAML takes a colour from the shared "Colors"
 * dictionary. The handlers customText_TextChanged and customText_Unfocused go through
 * OnTextChanged and OnUnFocused, which raise textChanged and unfocused.
 */
using LorvaVel.Corporate.Behaviors;
using LorvaVel.Corporate.CustomControl;
using LorvaVel.Shared;
using Microsoft.Maui.Accessibility;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Layouts;
using static Microsoft.Maui.ApplicationModel.Permissions;

namespace LorvaVel.Corporate.Views.UserControls;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class EntryItemEditor : ContentView
{
    #region Variables and Properties

    public static readonly BindableProperty LabelTextProperty =
             BindableProperty.Create("LabelText", typeof(string), typeof(EntryItemEditor), string.Empty);

    public string LabelText
    {
        get { return (string)GetValue(LabelTextProperty); }
        set { SetValue(LabelTextProperty, value); }
    }

    public static readonly BindableProperty EntryNameProperty =
            BindableProperty.Create("EntryName", typeof(string), typeof(EntryItemEditor), string.Empty);

    public string EntryName
    {
        get { return (string)GetValue(EntryNameProperty); }
        set { SetValue(EntryNameProperty, value); }
    }

    public static readonly BindableProperty PlaceHolderTextProperty =
            BindableProperty.Create("PlaceHolderText", typeof(string), typeof(EntryItemEditor), string.Empty);

    public string PlaceHolderText
    {
        get { return (string)GetValue(PlaceHolderTextProperty); }
        set { SetValue(PlaceHolderTextProperty, value); }
    }

    /// <summary>
    /// Two-way by default, so a binding written without a Mode still pushes text typed into the
    /// control back to the source property.
    /// </summary>
    public static BindableProperty InputTextProperty =
            BindableProperty.Create("InputText", typeof(string), typeof(EntryItemEditor), defaultValue: string.Empty, defaultBindingMode: BindingMode.TwoWay);

    public string InputText
    {
        get { return (string)GetValue(InputTextProperty); }
        set { SetValue(InputTextProperty, value); }
    }


    public static BindableProperty InputIsNotValidProperty =
            BindableProperty.Create("InputIsNotValid", typeof(bool), typeof(EntryItemEditor), defaultValue: false, defaultBindingMode: BindingMode.TwoWay);

    public bool InputIsNotValid
    {
        get { return (bool)GetValue(InputIsNotValidProperty); }
        set { SetValue(InputIsNotValidProperty, value); }
    }


    /// <summary>
    /// A flag of whether to show a validation message; the message text itself comes from
    /// ErrorMessgeToShow.
    /// </summary>
    public static BindableProperty ValidationMessgeToShowProperty =
               BindableProperty.Create("ValidationMessgeToShow", typeof(bool), typeof(EntryItemEditor), defaultValue: false, defaultBindingMode: BindingMode.TwoWay);

    public bool ValidationMessgeToShow
    {
        get { return (bool)GetValue(ValidationMessgeToShowProperty); }
        set { SetValue(ValidationMessgeToShowProperty, value); }
    }


    public static readonly BindableProperty ErrorMessgeToShowProperty =
            BindableProperty.Create("ErrorMessgeToShow", typeof(string), typeof(EntryItemEditor), string.Empty);

    public String ErrorMessgeToShow
    {
        get { return (string)GetValue(ErrorMessgeToShowProperty); }
        set { SetValue(ErrorMessgeToShowProperty, value); }
    }


    public static readonly BindableProperty InputMaskProperty =
       BindableProperty.Create("InputMask", typeof(string), typeof(EntryItemEditor), string.Empty);

    public string InputMask
    {
        get { return (string)GetValue(InputMaskProperty); }
        set { SetValue(InputMaskProperty, value); }
    }


    /// <summary>
    /// Kept as a string rather than a number, so any conversion to a layout width happens wherever
    /// it is consumed.
    /// </summary>
    public static readonly BindableProperty InputWidthProperty =
            BindableProperty.Create("InputWidth", typeof(string), typeof(EntryItemEditor), string.Empty);

    public string InputWidth
    {
        get { return (string)GetValue(InputWidthProperty); }
        set { SetValue(InputWidthProperty, value); }
    }


    /// <summary>
    /// Defaults to 5000 characters when no limit is given.
    /// </summary>
    public static readonly BindableProperty InputMaxcharProperty =
            BindableProperty.Create("InputMaxchar", typeof(int), typeof(EntryItemEditor), 5000);

    public int InputMaxchar
    {
        get { return (int)GetValue(InputMaxcharProperty); }
        set
        {
            // The value goes through text and back; for any int this gives the same number (for
            // example 120 becomes "120" and then 120), and a failed parse would leave result at 0.
            _ = int.TryParse(value.ToString(), out int result);
            SetValue(InputMaxcharProperty, result);
        }
    }

    public static readonly BindableProperty InputKeyboardProperty =
        BindableProperty.Create("InputKeyboard", typeof(string), typeof(EntryItemEditor), string.Empty);

    public string InputKeyboard
    {
        get { return (string)GetValue(InputKeyboardProperty); }
        set { SetValue(InputKeyboardProperty, value); }
    }

    public static BindableProperty ErrorIconToShowProperty =
              BindableProperty.Create("ErrorIconToShow", typeof(bool), typeof(EntryItemEditor), defaultValue: false, defaultBindingMode: BindingMode.TwoWay, propertyChanged: ErrorIconToShowPropertyChanged);


    /// <summary>
    /// Reacts only when the new value is true; setting it back to false leaves the label's colour
    /// unchanged. If the object is not an EntryItemEditor or no Label named "hello" is found,
    /// nothing happens.
    /// </summary>
    static void ErrorIconToShowPropertyChanged(BindableObject bindable, object oldValue, object newValue)
    {
        if ((bool)newValue)
        {
            if (bindable is EntryItemEditor entryItemEditor && entryItemEditor.FindByName("hello") is Label hello)
            {
                // The colour comes from the "lipstick" entry of the shared "Colors" dictionary and
                // is cast to Color.
                hello.TextColor = (Color)AppUtility.MergedDictionaries["Colors"]["lipstick"];
            };
        }
    }

    public bool ErrorIconToShow
    {
        get { return (bool)GetValue(ErrorIconToShowProperty); }
        set { SetValue(ErrorIconToShowProperty, value); }
    }

    #endregion  
    /// <summary>
    /// Both events are raised with the inner input as sender rather than this view, and their args
    /// are the original TextChangedEventArgs or FocusEventArgs passed as plain EventArgs.
    /// </summary>
    public event EventHandler? textChanged;
    public event EventHandler? unfocused;

    public EntryItemEditor()
    {
        // Builds the XAML tree; FindByName in ErrorIconToShowPropertyChanged can only find the
        // "hello" label after this has run.
        InitializeComponent();
    }

    private void OnTextChanged(object sender, TextChangedEventArgs e)
    {
        // The null-conditional call means nothing is raised and no exception occurs when no one
        // has subscribed.
        textChanged?.Invoke(sender,e);       
    }
    private void OnUnFocused(object sender, FocusEventArgs e)
    {
        unfocused?.Invoke(sender, e);
    }



    /// <summary>
    /// Handler for the inner input; it adds nothing of its own and only forwards to OnTextChanged
    /// with the same sender and args.
    /// </summary>
    private void customText_TextChanged(object sender, TextChangedEventArgs e)
    {
        OnTextChanged(sender, e);
    }

    /// <summary>
    /// Forwards loss of focus on the inner input to OnUnFocused, keeping the original sender and
    /// args.
    /// </summary>
    private void customText_Unfocused(object sender, FocusEventArgs e)
    {
        OnUnFocused(sender, e);
    }


}
