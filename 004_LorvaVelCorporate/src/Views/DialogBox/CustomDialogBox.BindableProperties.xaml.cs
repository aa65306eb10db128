/*
 * Declares the bindable properties of the CustomDialogBox partial class, a Border, so its content
 * and look can be set from XAML or through data binding. Each static field registers one property
 * with BindableProperty.Create, giving a name through nameof, the value type, CustomDialogBox as
 * the declaring type, and a default that applies until a value is set.
 */
using LorvaVel.Shared;

namespace LorvaVel.Corporate.Views.DialogBox;

public partial class CustomDialogBox : Border
{
    #region BindableProperty

    /// <summary>
    /// Like the other bool flags here, this defaults to false, so the option stays off unless a
    /// binding or setter turns it on.
    /// </summary>
    public static readonly BindableProperty BlurImageProperty = BindableProperty.Create(
        nameof(BlurImage),
        typeof(bool),
        typeof(CustomDialogBox),
        false
        );

    public static readonly BindableProperty NavigationBackProperty = BindableProperty.Create(
        nameof(NavigationBack),
        typeof(bool),
        typeof(CustomDialogBox),
        false
        );

    /// <summary>
    /// The default colour is parsed from its ARGB hex string once, when the static field is
    /// initialised, and every dialog instance shares that value.
    /// </summary>
    public static readonly BindableProperty BGColorProperty = BindableProperty.Create(
        nameof(BGColor),
        typeof(Color),
        typeof(CustomDialogBox),
        Color.FromArgb("#808080")
        );

    /// <summary>
    /// Reference-typed properties such as this byte array default to null, so code that reads them
    /// has to handle a missing value.
    /// </summary>
    public static readonly BindableProperty ImgBArProperty = BindableProperty.Create(
        nameof(ImgBAr),
        typeof(byte[]),
        typeof(CustomDialogBox),
        null
        );

    /// <summary>
    /// Text properties default to string.Empty rather than null, so bound labels start out blank.
    /// </summary>
    public static readonly BindableProperty ModalHeaderTextProperty = BindableProperty.Create(
        nameof(ModalHeaderText),
        typeof(string),
        typeof(CustomDialogBox),
        string.Empty
        );

    public static readonly BindableProperty ModalHeaderDateTimeProperty = BindableProperty.Create(
        nameof(ModalHeaderDateTime),
        typeof(string),
        typeof(CustomDialogBox),
        string.Empty
        );

    public static readonly BindableProperty ModalHeaderImageProperty = BindableProperty.Create(
        nameof(ModalHeaderImage),
        typeof(ImageSource),
        typeof(CustomDialogBox),
        null
        );

    public static readonly BindableProperty ModalAmoutProperty = BindableProperty.Create(
        nameof(ModalAmount),
        typeof(string),
        typeof(CustomDialogBox),
        string.Empty
        );

    public static readonly BindableProperty ModalStatusProperty = BindableProperty.Create(
        nameof(ModalStatus),
        typeof(string),
        typeof(CustomDialogBox),
        string.Empty
        );

    /// <summary>
    /// A null default keeps a single dictionary from being shared by every dialog, because a
    /// BindableProperty default is one value shared across all instances.
    /// </summary>
    public static readonly BindableProperty ModalTabularDataProperty = BindableProperty.Create(
        nameof(ModalTabularData),
        typeof(BFDictionary<string, string>),
        typeof(CustomDialogBox),
        null
        );

    public static readonly BindableProperty IsStarProperty = BindableProperty.Create(
        nameof(IsStarImage),
        typeof(bool),
        typeof(CustomDialogBox),
        false
        );

    public static readonly BindableProperty IsUploadImageInButtonProperty = BindableProperty.Create(
        nameof(IsUploadImageInButton),
        typeof(bool),
        typeof(CustomDialogBox),
        false
        );

    /// <summary>
    /// Amount text is drawn in Colors.Black unless AmountColor is set.
    /// </summary>
    public static readonly BindableProperty AmountColorProperty = BindableProperty.Create(
       nameof(AmountColor),
       typeof(Color),
       typeof(CustomDialogBox),
        Colors.Black
       );

    public static readonly BindableProperty InstructionTypeProperty = BindableProperty.Create(
        nameof(InstructionType),
        typeof(string),
        typeof(CustomDialogBox),
        string.Empty);

    #endregion
}
