/*
 * Reusable labeled input view whose appearance and validation state are driven entirely by
 * bindable properties set from XAML or a view model. A change handler on the inner control passes
 * through OnTextChanged, which re-raises the public textChanged event with the original sender and
 * arguments. When ErrorIconToShow becomes true, a static callback looks up the element named
 * "hello" and recolors it with the "lipstick" color taken from the "Colors" dictionary in
 * AppUtility.MergedDictionaries. Properties are plain storage; this class does no parsing or
 * validation itself.
 */
using LorvaVel.Shared;
using Color = Microsoft.Maui.Graphics.Color;

namespace LorvaVel.Corporate.Views.UserControls;
public partial class EntryItemTime : ContentView
{
    /// <summary>
    /// Subscribers receive the inner control as sender, not this view, because OnTextChanged
    /// forwards the sender unchanged.
    /// </summary>
    public event EventHandler textChanged;
    public EntryItemTime()
    {
        // Must run before anything calls FindByName, since the named elements such as "hello" only
        // exist once the markup is loaded.
        InitializeComponent();
    }
    private void OnTextChanged(object sender, EventArgs e)
    {
        // The null-conditional invoke makes a change with no subscribers a no-op instead of a
        // NullReferenceException.
        textChanged?.Invoke(sender, e);
    }
    //(BindingObject)EntryItemText notifie un changement sur la priopriété lié à la Class
    public static readonly BindableProperty LabelTextProperty = BindableProperty.Create(nameof(LabelText), typeof(string), typeof(EntryItemText), string.Empty);
    public string LabelText
    {
        get => (string)GetValue(LabelTextProperty);
        set => SetValue(LabelTextProperty, value);
    }
    public static readonly BindableProperty EntryNameProperty = BindableProperty.Create(nameof(EntryName), typeof(string), typeof(EntryItemText), string.Empty);
    public string EntryName
    {
        get => (string)GetValue(EntryNameProperty);
        set => SetValue(EntryNameProperty, value);
    }
    public static readonly BindableProperty PlaceHolderTextProperty = BindableProperty.Create(nameof(PlaceHolderText), typeof(string), typeof(EntryItemText), string.Empty);
    public string PlaceHolderText
    {
        get => (string)GetValue(PlaceHolderTextProperty);
        set => SetValue(PlaceHolderTextProperty, value);
    }
    /// <summary>
    /// TwoWay as the default mode, so edits made inside the view flow back to the bound source
    /// without the binding having to request it.
    /// </summary>
    public static BindableProperty InputTextProperty = BindableProperty.Create(nameof(InputText), typeof(string), typeof(EntryItemText), string.Empty, BindingMode.TwoWay);
    public string InputText
    {
        get => (string)GetValue(InputTextProperty);
        set => SetValue(InputTextProperty, value);
    }
    public static BindableProperty InputIsNotValidProperty = BindableProperty.Create(nameof(InputIsNotValid), typeof(bool), typeof(EntryItemText), false, BindingMode.TwoWay);
    public bool InputIsNotValid
    {
        get => (bool)GetValue(InputIsNotValidProperty);
        set => SetValue(InputIsNotValidProperty, value);
    }
    /// <summary>
    /// Despite the message-like name, this holds a bool flag with a false default.
    /// </summary>
    public static BindableProperty ValidationMessgeToShowProperty = BindableProperty.Create(nameof(ValidationMessgeToShow), typeof(bool), typeof(EntryItemText), false, BindingMode.TwoWay);
    public bool ValidationMessgeToShow
    {
        get => (bool)GetValue(ValidationMessgeToShowProperty);
        set => SetValue(ValidationMessgeToShowProperty, value);
    }
    public static readonly BindableProperty ErrorMessgeToShowProperty = BindableProperty.Create(nameof(ErrorMessgeToShow), typeof(string), typeof(EntryItemText), string.Empty);
    public string ErrorMessgeToShow
    {
        get => (string)GetValue(ErrorMessgeToShowProperty);
        set => SetValue(ErrorMessgeToShowProperty, value);
    }
    public static readonly BindableProperty InputMaskProperty = BindableProperty.Create(nameof(InputMask), typeof(string), typeof(EntryItemText), string.Empty);
    public string InputMask
    {
        get => (string)GetValue(InputMaskProperty);
        set => SetValue(InputMaskProperty, value);
    }
    /// <summary>
    /// InputWidth, InputMaxchar and InputKeyboard are all stored as strings defaulting to empty;
    /// any conversion to numbers or keyboard types must happen wherever they are consumed.
    /// </summary>
    public static readonly BindableProperty InputWidthProperty = BindableProperty.Create(nameof(InputWidth), typeof(string), typeof(EntryItemText), string.Empty);
    public string InputWidth
    {
        get => (string)GetValue(InputWidthProperty);
        set => SetValue(InputWidthProperty, value);
    }

    public static readonly BindableProperty InputMaxcharProperty = BindableProperty.Create(nameof(InputMaxchar), typeof(string), typeof(EntryItemText), string.Empty);
    public string InputMaxchar
    {
        get => (string)GetValue(InputMaxcharProperty);
        set => SetValue(InputMaxcharProperty, value);
    }

    public static readonly BindableProperty InputKeyboardProperty = BindableProperty.Create(nameof(InputKeyboard), typeof(string), typeof(EntryItemText), string.Empty);
    public string InputKeyboard
    {
        get => (string)GetValue(InputKeyboardProperty);
        set => SetValue(InputKeyboardProperty, value);
    }

    /// <summary>
    /// The propertyChanged callback fires only when the stored value actually changes, so setting
    /// true twice recolors once.
    /// </summary>
    public static BindableProperty ErrorIconToShowProperty = BindableProperty.Create(nameof(ErrorIconToShow), typeof(bool), typeof(EntryItemText), false, BindingMode.TwoWay, propertyChanged: ErrorIconToShowPropertyChanged);

    static void ErrorIconToShowPropertyChanged(BindableObject bindable, object oldValue, object newValue)
    {
        // Only the switch to true is handled; setting the property back to false leaves the label
        // in the error color.
        if ((bool)newValue)
        {
            //Changement de couleur du label lors du telechargement de l'icon d'erreur
            if (bindable is EntryItemTime entryItemTimeControl)
            {
                // FindByName returns null when no element has that name, so the pattern match
                // simply skips the recolor.
                if (entryItemTimeControl.FindByName("hello") is Label label)
                {
                    // The cast requires the "lipstick" resource to be a Color; any other type
                    // would throw InvalidCastException.
                    label.TextColor = (Color)AppUtility.MergedDictionaries["Colors"]["lipstick"];
                }
            }
        }
    }

    public bool ErrorIconToShow
    {
        get => (bool)GetValue(ErrorIconToShowProperty);
        set => SetValue(ErrorIconToShowProperty, value);
    }

    /// <summary>
    /// Sends the inner control's change through the same path as other changes, so textChanged is
    /// raised whenever it fires.
    /// </summary>
    private void customTime_TimeChanged(object sender, EventArgs e)
    {
        OnTextChanged(sender, e);
    }
}
