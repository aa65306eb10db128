/*
 * A reusable search view that exposes bindable InputText and PlaceHolderName properties and
 * re-raises its search bar's text changes through the public textChanged event with the original
 * sender and arguments.
 */
namespace LorvaVel.Corporate.UserControls;

public partial class EntryItemSearch : ContentView
{
    public event EventHandler<TextChangedEventArgs> textChanged;

    public EntryItemSearch()
	{
		InitializeComponent();

    }

    /// <summary>
    /// Defaults to an empty string, so InputText reads "" rather than null until set.
    /// </summary>
    public static BindableProperty InputTextProperty = 
        BindableProperty.Create(
           propertyName: "InputText",
           returnType: typeof(string),
           declaringType: typeof(EntryItemSearch),
           defaultValue: string.Empty);

    public string InputText
    {
        get { return (string)GetValue(InputTextProperty); }
        set { SetValue(InputTextProperty, value); }
    }

    void searchBar_TextChanged(System.Object sender, Microsoft.Maui.Controls.TextChangedEventArgs e)
    {
        // The sender passed on is whatever raised the change, not this view.
        OnTextChanged(sender, e);
    }

    private void OnTextChanged(object sender, TextChangedEventArgs e)
    {
        // With no subscribers, the null-conditional call does nothing.
        textChanged?.Invoke(sender, e);
    }

    /// <summary>
    /// Bindings to PlaceHolderName are TwoWay unless they set another mode, so changes flow back to
    /// their source.
    /// </summary>
    public static readonly BindableProperty PlaceHolderNameProperty =
        BindableProperty.Create(
              propertyName: "PlaceHolderName",
              returnType: typeof(string),
              declaringType: typeof(EntryItemSearch),
              defaultValue: string.Empty,
              defaultBindingMode: BindingMode.TwoWay);

    public string PlaceHolderName
    {
        get { return (string)GetValue(PlaceHolderNameProperty); }
        set { SetValue(PlaceHolderNameProperty, value); }
    }
}
