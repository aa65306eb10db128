/*
 * Holds the display state of a modal page as bindable properties. Each CLR property reads and
 * writes through GetValue and SetValue using a static BindableProperty key, so its value lives in
 * the page's property store rather than in a backing field. Each key is registered with
 * BindingMode.TwoWay, so a binding that names no mode also copies changes made on the page back to
 * its source. The values cover header text, date and image, an amount with its colour, a status, a
 * message, a string dictionary and several boolean flags. The XamlCompilation attribute has the
 * page's XAML compiled at build time.
 */
using LorvaVel.Shared;

namespace LorvaVel.Corporate.Views.UserControls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DraraRiaModalPopup : ContentPage, IQueryAttributable
    {
       /// <summary>
       /// The cast unboxes the stored object, and an unset property returns the registered default
       /// of false, so reading it before any assignment does not fail the cast. The other boolean
       /// properties below read the same way.
       /// </summary>
       public bool BlurImage { get => (bool)GetValue(BlurImageProperty); set => SetValue(BlurImageProperty, value); }
       public bool NavigationBack { get => (bool)GetValue(NavigationBackProperty); set => SetValue(NavigationBackProperty, value); }

        /// <summary>
        /// Reads the shared default colour from BGColorProperty until a value is set on this
        /// instance.
        /// </summary>
        public Color BGColor { get => (Color)GetValue(BGColorProperty); set => SetValue(BGColorProperty, value); }

        /// <summary>
        /// Returns null until something is assigned, because the registered default is
        /// default(byte[]); code that uses the bytes has to handle null.
        /// </summary>
        public byte[]? ImgBAr { get => (byte[]?)GetValue(ImgBArProperty); set => SetValue(ImgBArProperty, value); }

        /// <summary>
        /// The string properties are registered with string.Empty as their default, so reading one
        /// before any assignment gives an empty string rather than null.
        /// </summary>
        public string ModalHeaderText { get => (string)GetValue(ModalHeaderTextProperty); set => SetValue(ModalHeaderTextProperty, value); }

        public string ModalHeaderDateTime { get => (string)GetValue(ModalHeaderDateTimeProperty); set => SetValue(ModalHeaderDateTimeProperty, value); }

        public ImageSource ModalHeaderImage { get => (ImageSource)GetValue(ModalHeaderImageProperty); set => SetValue(ModalHeaderImageProperty, value); }

        /// <summary>
        /// Its key field is ModalAmoutProperty. The name registered with the property system comes
        /// from nameof(ModalAmount), so renaming the field leaves that name unchanged.
        /// </summary>
        public string ModalAmount { get => (string)GetValue(ModalAmoutProperty); set => SetValue(ModalAmoutProperty, value); }

        public string ModalStatus { get => (string)GetValue(ModalStatusProperty); set => SetValue(ModalStatusProperty, value); }

        public string PrizeMsg { get => (string)GetValue(PrizeMsgProperty); set => SetValue(PrizeMsgProperty, value); }

        /// <summary>
        /// The registered default is null, so this returns null until a dictionary is assigned.
        /// </summary>
        public BFDictionary<string, string> ModalTabularData { get => (BFDictionary<string, string>)GetValue(ModalTabularDataProperty); set => SetValue(ModalTabularDataProperty, value); }   

        /// <summary>
        /// Its key field is IsStarProperty, but the registered name is IsStarImage, taken from
        /// nameof.
        /// </summary>
        public bool IsStarImage { get => (bool)GetValue(IsStarProperty); set => SetValue(IsStarProperty, value); }

        public bool IsWon { get => (bool)GetValue(IsWonProperty); set => SetValue(IsWonProperty, value); }

        public bool IsDraraRiaCredit { get => (bool)GetValue(IsDraraRiaCreditProperty); set => SetValue(IsDraraRiaCreditProperty, value); }

        public bool IsReturnRepeat { get => (bool)GetValue(IsReturnRepeatProperty); set => SetValue(IsReturnRepeatProperty, value); }

        public bool IsUploadPDFInButton { get => (bool)GetValue(IsUploadPDFInButtonProperty); set => SetValue(IsUploadPDFInButtonProperty, value); }

        public bool IsUploadImageInButton { get => (bool)GetValue(IsUploadImageInButtonProperty); set => SetValue(IsUploadImageInButtonProperty, value); }

        public bool IsSuccess { get => (bool)GetValue(IsSuccessProperty); set => SetValue(IsSuccessProperty, value); }

        public Color AmountColor { get => (Color)GetValue(AmountColorProperty); set => SetValue(AmountColorProperty, value); }

        public string InstructionType { get => (string)GetValue(InstructionTypeProperty); set => SetValue(InstructionTypeProperty, value); }

        /// <summary>
        /// Create takes the property name, the value type, the declaring type, the default value
        /// and the default binding mode, in that order. The static readonly keys are created once,
        /// when the type is initialized.
        /// </summary>
        public static readonly BindableProperty BlurImageProperty = BindableProperty.Create(nameof(BlurImage), typeof(bool), typeof(DraraRiaModalPopup), false, BindingMode.TwoWay);
        
        public static readonly BindableProperty NavigationBackProperty = BindableProperty.Create(nameof(NavigationBack), typeof(bool), typeof(DraraRiaModalPopup), false, BindingMode.TwoWay);

        /// <summary>
        /// The default is parsed from the hex string once, when the key is created, and is then the
        /// value read by every instance that has no BGColor of its own.
        /// </summary>
        public static readonly BindableProperty BGColorProperty = BindableProperty.Create(nameof(BGColor), typeof(Color), typeof(DraraRiaModalPopup), Color.FromArgb("#808080"), BindingMode.TwoWay);

        /// <summary>
        /// typeof(byte[]) matches the nullable byte[]? property, because nullable reference
        /// annotations do not change the runtime type.
        /// </summary>
        public static readonly BindableProperty ImgBArProperty = BindableProperty.Create(nameof(ImgBAr), typeof(byte[]), typeof(DraraRiaModalPopup), default(byte[]), BindingMode.TwoWay);

        public static readonly BindableProperty ModalHeaderTextProperty = BindableProperty.Create(nameof(ModalHeaderText), typeof(string), typeof(DraraRiaModalPopup), string.Empty, BindingMode.TwoWay);
        
        public static readonly BindableProperty ModalHeaderDateTimeProperty = BindableProperty.Create(nameof(ModalHeaderDateTime), typeof(string), typeof(DraraRiaModalPopup), string.Empty, BindingMode.TwoWay);
        
        public static readonly BindableProperty ModalHeaderImageProperty = BindableProperty.Create(nameof(ModalHeaderImage), typeof(ImageSource), typeof(DraraRiaModalPopup), default(ImageSource), BindingMode.TwoWay);
        
        /// <summary>
        /// Registered under the name ModalAmount, which differs from this field's name.
        /// </summary>
        public static readonly BindableProperty ModalAmoutProperty = BindableProperty.Create(nameof(ModalAmount), typeof(string), typeof(DraraRiaModalPopup), string.Empty, BindingMode.TwoWay);
        
        public static readonly BindableProperty ModalStatusProperty = BindableProperty.Create(nameof(ModalStatus), typeof(string), typeof(DraraRiaModalPopup), string.Empty, BindingMode.TwoWay);
        
        public static readonly BindableProperty PrizeMsgProperty = BindableProperty.Create(nameof(PrizeMsg), typeof(string), typeof(DraraRiaModalPopup), string.Empty, BindingMode.TwoWay);
        
        /// <summary>
        /// The default is null, so no dictionary instance is shared between pages through the
        /// default.
        /// </summary>
        public static readonly BindableProperty ModalTabularDataProperty = BindableProperty.Create(nameof(ModalTabularData), typeof(BFDictionary<string, string>), typeof(DraraRiaModalPopup), default(BFDictionary<string, string>), BindingMode.TwoWay);
        
        public static readonly BindableProperty IsStarProperty = BindableProperty.Create(nameof(IsStarImage), typeof(bool), typeof(DraraRiaModalPopup), false, BindingMode.TwoWay);

        public static readonly BindableProperty IsWonProperty = BindableProperty.Create(nameof(IsWon), typeof(bool), typeof(DraraRiaModalPopup), false, BindingMode.TwoWay);

        public static readonly BindableProperty IsDraraRiaCreditProperty = BindableProperty.Create(nameof(IsDraraRiaCredit), typeof(bool), typeof(DraraRiaModalPopup), false, BindingMode.TwoWay);

        public static readonly BindableProperty IsReturnRepeatProperty = BindableProperty.Create(nameof(IsReturnRepeat), typeof(bool), typeof(DraraRiaModalPopup), false, BindingMode.TwoWay);

        public static readonly BindableProperty IsUploadPDFInButtonProperty = BindableProperty.Create(nameof(IsUploadPDFInButton), typeof(bool), typeof(DraraRiaModalPopup), false, BindingMode.TwoWay);

        public static readonly BindableProperty IsUploadImageInButtonProperty = BindableProperty.Create(nameof(IsUploadImageInButton), typeof(bool), typeof(DraraRiaModalPopup), false, BindingMode.TwoWay);

        public static readonly BindableProperty IsSuccessProperty = BindableProperty.Create(nameof(IsSuccess), typeof(bool), typeof(DraraRiaModalPopup), false, BindingMode.TwoWay);

        /// <summary>
        /// Unlike BGColor, this default is a predefined colour and needs no parsing.
        /// </summary>
        public static readonly BindableProperty AmountColorProperty = BindableProperty.Create(nameof(AmountColor), typeof(Color), typeof(DraraRiaModalPopup), Colors.Black, BindingMode.TwoWay);

        public static readonly BindableProperty InstructionTypeProperty = BindableProperty.Create(nameof(InstructionType), typeof(string), typeof(DraraRiaModalPopup), string.Empty, BindingMode.TwoWay);
    }
}
