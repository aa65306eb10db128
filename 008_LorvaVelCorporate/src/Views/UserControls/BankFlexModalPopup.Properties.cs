/*
 * Registers BankFlexModalPopup's bindable properties. Each one has a default that the control
 * shows until a value is set, and each is TwoWay, so a bound source receives any change the
 * control makes. BindableProperty.Create takes its name from nameof, so renaming a CLR property
 * renames what the XAML binds to.
 */
using LorvaVel.Shared;

namespace LorvaVel.Corporate.Views.UserControls;

/// <summary>
/// The bindable properties behind BankFlexModalPopup's CLR properties (declared in
/// BankFlexModalPopup.xaml.cs); the XAML binds the header, amount, status and buttons to them.
/// </summary>
public partial class BankFlexModalPopup
{
    /// <summary>
    /// Defaults to false, so the screenshot is not blurred unless a caller asks for it.
    /// </summary>
    public static readonly BindableProperty BlurImageProperty = BindableProperty.Create(nameof(BlurImage), typeof(bool), typeof(BankFlexModalPopup), false, BindingMode.TwoWay);
    public static readonly BindableProperty NavigationBackProperty = BindableProperty.Create(nameof(NavigationBack), typeof(bool), typeof(BankFlexModalPopup), false, BindingMode.TwoWay);
    /// <summary>
    /// The grey background is used when no colour is given.
    /// </summary>
    public static readonly BindableProperty BGColorProperty = BindableProperty.Create(nameof(BGColor), typeof(Color), typeof(BankFlexModalPopup), Color.FromArgb("#808080"), BindingMode.TwoWay);
    /// <summary>
    /// The screenshot's bytes default to null, so the XAML has to cope with an empty image.
    /// </summary>
    public static readonly BindableProperty ImgBArProperty = BindableProperty.Create(nameof(ImgBAr), typeof(byte[]), typeof(BankFlexModalPopup), default(byte[]), BindingMode.TwoWay);
    public static readonly BindableProperty ModalHeaderTextProperty = BindableProperty.Create(nameof(ModalHeaderText), typeof(string), typeof(BankFlexModalPopup), string.Empty, BindingMode.TwoWay);
    public static readonly BindableProperty ModalHeaderDateTimeProperty = BindableProperty.Create(nameof(ModalHeaderDateTime), typeof(string), typeof(BankFlexModalPopup), string.Empty, BindingMode.TwoWay);
    public static readonly BindableProperty ModalHeaderImageProperty = BindableProperty.Create(nameof(ModalHeaderImage), typeof(ImageSource), typeof(BankFlexModalPopup), default(ImageSource), BindingMode.TwoWay);
    /// <summary>
    /// The field is ModalAmoutProperty but the name it registers is ModalAmount. XAML binds by
    /// ModalAmount, while code that calls GetValue, SetValue or SetBinding must use this field's
    /// spelling.
    /// </summary>
    public static readonly BindableProperty ModalAmoutProperty = BindableProperty.Create(nameof(ModalAmount), typeof(string), typeof(BankFlexModalPopup), string.Empty, BindingMode.TwoWay);
    public static readonly BindableProperty ModalStatusProperty = BindableProperty.Create(nameof(ModalStatus), typeof(string), typeof(BankFlexModalPopup), string.Empty, BindingMode.TwoWay);
    public static readonly BindableProperty PrizeMsgProperty = BindableProperty.Create(nameof(PrizeMsg), typeof(string), typeof(BankFlexModalPopup), string.Empty, BindingMode.TwoWay);
    /// <summary>
    /// Defaults to null, not an empty dictionary, so code reading the rows must check for null.
    /// </summary>
    public static readonly BindableProperty ModalTabularDataProperty = BindableProperty.Create(nameof(ModalTabularData), typeof(BFDictionary<string, string>), typeof(BankFlexModalPopup), default(BFDictionary<string, string>), BindingMode.TwoWay);
    /// <summary>
    /// Another mismatch: the field IsStarProperty backs the property IsStarImage.
    /// </summary>
    public static readonly BindableProperty IsStarProperty = BindableProperty.Create(nameof(IsStarImage), typeof(bool), typeof(BankFlexModalPopup), false, BindingMode.TwoWay);
    public static readonly BindableProperty IsWonProperty = BindableProperty.Create(nameof(IsWon), typeof(bool), typeof(BankFlexModalPopup), false, BindingMode.TwoWay);
    public static readonly BindableProperty IsBankFlexCreditProperty = BindableProperty.Create(nameof(IsBankFlexCredit), typeof(bool), typeof(BankFlexModalPopup), false, BindingMode.TwoWay);
    public static readonly BindableProperty IsReturnRepeatProperty = BindableProperty.Create(nameof(IsReturnRepeat), typeof(bool), typeof(BankFlexModalPopup), false, BindingMode.TwoWay);
    public static readonly BindableProperty IsUploadPDFInButtonProperty = BindableProperty.Create(nameof(IsUploadPDFInButton), typeof(bool), typeof(BankFlexModalPopup), false, BindingMode.TwoWay);
    public static readonly BindableProperty IsUploadImageInButtonProperty = BindableProperty.Create(nameof(IsUploadImageInButton), typeof(bool), typeof(BankFlexModalPopup), false, BindingMode.TwoWay);
    public static readonly BindableProperty IsSuccessProperty = BindableProperty.Create(nameof(IsSuccess), typeof(bool), typeof(BankFlexModalPopup), false, BindingMode.TwoWay);
    /// <summary>
    /// Amounts are black unless a colour is set.
    /// </summary>
    public static readonly BindableProperty AmountColorProperty = BindableProperty.Create(nameof(AmountColor), typeof(Color), typeof(BankFlexModalPopup), Colors.Black, BindingMode.TwoWay);
    public static readonly BindableProperty InstructionTypeProperty = BindableProperty.Create(nameof(InstructionType), typeof(string), typeof(BankFlexModalPopup), string.Empty, BindingMode.TwoWay);
}
