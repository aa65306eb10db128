namespace LorvaVel.Corporate.Views.UserControls;

/// <summary>
/// The validation message under an entry (RevertDeclinePopup binds it to the decline reason's
/// ErrorText and shows it while that entry has a message to show).
/// </summary>
public class ValidationDisplayBlock : ContentView
{
    public static readonly BindableProperty ErrorTextProperty =
        BindableProperty.Create(nameof(ErrorText), typeof(string), typeof(ValidationDisplayBlock), string.Empty);

    public ValidationDisplayBlock()
    {
        var message = new Label { TextColor = Colors.Red, FontSize = 12 };
        message.SetBinding(Label.TextProperty, new Binding(nameof(ErrorText), source: this));
        Content = message;
    }

    public string ErrorText
    {
        get => (string)GetValue(ErrorTextProperty);
        set => SetValue(ErrorTextProperty, value);
    }
}
