using LorvaVel.Shared;

namespace LorvaVel.Corporate.Views.UserControls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DraraRiaModalPopup : ContentPage, IQueryAttributable
    {
       public bool BlurImage { get; set; }
       public bool NavigationBack { get; set; }

        public Color BGColor { get; set; }

        public byte[]? ImgBAr { get; set; }

        public string ModalHeaderText { get; set; }

        public string ModalHeaderDateTime { get; set; }

        public ImageSource ModalHeaderImage { get; set; }

        public string ModalAmount { get; set; }

        public string ModalStatus { get; set; }

        public string PrizeMsg { get; set; }

        public BFDictionary<string, string> ModalTabularData { get; set; }   

        public bool IsStarImage { get; set; }

        public bool IsWon { get; set; }

        public bool IsDraraRiaCredit { get; set; }

        public bool IsReturnRepeat { get; set; }

        public bool IsUploadPDFInButton { get; set; }

        public bool IsUploadImageInButton { get; set; }

        public bool IsSuccess { get; set; }

        public Color AmountColor { get; set; }

        public string InstructionType { get; set; }

        /// <summary>
        /// Every registration uses nameof, so renaming a CLR property also renames its bindable
        /// name, and existing XAML bindings to the old name stop matching.
        /// </summary>
        public static readonly BindableProperty BlurImageProperty = BindableProperty.Create(nameof(BlurImage), typeof(bool), typeof(DraraRiaModalPopup), false, BindingMode.TwoWay);
        
        public static readonly BindableProperty NavigationBackProperty = BindableProperty.Create(nameof(NavigationBack), typeof(bool), typeof(DraraRiaModalPopup), false, BindingMode.TwoWay);

        /// <summary>
        /// Grey (#808080) is used as the background until another colour is supplied.
        /// </summary>
        public static readonly BindableProperty BGColorProperty = BindableProperty.Create(nameof(BGColor), typeof(Color), typeof(DraraRiaModalPopup), Color.FromArgb("#808080"), BindingMode.TwoWay);

        /// <summary>
        /// Defaults to null, so consumers of the image bytes must handle the case where no image
        /// was supplied.
        /// </summary>
        public static readonly BindableProperty ImgBArProperty = BindableProperty.Create(nameof(ImgBAr), typeof(byte[]), typeof(DraraRiaModalPopup), default(byte[]), BindingMode.TwoWay);

        /// <summary>
        /// Text properties default to an empty string rather than null, so bound labels start
        /// blank.
        /// </summary>
        public static readonly BindableProperty ModalHeaderTextProperty = BindableProperty.Create(nameof(ModalHeaderText), typeof(string), typeof(DraraRiaModalPopup), string.Empty, BindingMode.TwoWay);
        
        public static readonly BindableProperty ModalHeaderDateTimeProperty = BindableProperty.Create(nameof(ModalHeaderDateTime), typeof(string), typeof(DraraRiaModalPopup), string.Empty, BindingMode.TwoWay);
        
        /// <summary>
        /// The default is null, so no header image is shown unless one is set.
        /// </summary>
        public static readonly BindableProperty ModalHeaderImageProperty = BindableProperty.Create(nameof(ModalHeaderImage), typeof(ImageSource), typeof(DraraRiaModalPopup), default(ImageSource), BindingMode.TwoWay);
        
        /// <summary>
        /// The field name differs from the property, but nameof registers this under "ModalAmount",
        /// so XAML bindings must use ModalAmount.
        /// </summary>
        public static readonly BindableProperty ModalAmoutProperty = BindableProperty.Create(nameof(ModalAmount), typeof(string), typeof(DraraRiaModalPopup), string.Empty, BindingMode.TwoWay);
        
        public static readonly BindableProperty ModalStatusProperty = BindableProperty.Create(nameof(ModalStatus), typeof(string), typeof(DraraRiaModalPopup), string.Empty, BindingMode.TwoWay);
        
        public static readonly BindableProperty PrizeMsgProperty = BindableProperty.Create(nameof(PrizeMsg), typeof(string), typeof(DraraRiaModalPopup), string.Empty, BindingMode.TwoWay);
        
        /// <summary>
        /// The default is null, so the details table starts with no rows until a dictionary is
        /// assigned.
        /// </summary>
        public static readonly BindableProperty ModalTabularDataProperty = BindableProperty.Create(nameof(ModalTabularData), typeof(BFDictionary<string, string>), typeof(DraraRiaModalPopup), default(BFDictionary<string, string>), BindingMode.TwoWay);
        
        /// <summary>
        /// Registered as "IsStarImage" through nameof, so the field name IsStarProperty does not
        /// affect the binding path.
        /// </summary>
        public static readonly BindableProperty IsStarProperty = BindableProperty.Create(nameof(IsStarImage), typeof(bool), typeof(DraraRiaModalPopup), false, BindingMode.TwoWay);

        public static readonly BindableProperty IsWonProperty = BindableProperty.Create(nameof(IsWon), typeof(bool), typeof(DraraRiaModalPopup), false, BindingMode.TwoWay);

        public static readonly BindableProperty IsDraraRiaCreditProperty = BindableProperty.Create(nameof(IsDraraRiaCredit), typeof(bool), typeof(DraraRiaModalPopup), false, BindingMode.TwoWay);

        public static readonly BindableProperty IsReturnRepeatProperty = BindableProperty.Create(nameof(IsReturnRepeat), typeof(bool), typeof(DraraRiaModalPopup), false, BindingMode.TwoWay);

        public static readonly BindableProperty IsUploadPDFInButtonProperty = BindableProperty.Create(nameof(IsUploadPDFInButton), typeof(bool), typeof(DraraRiaModalPopup), false, BindingMode.TwoWay);

        public static readonly BindableProperty IsUploadImageInButtonProperty = BindableProperty.Create(nameof(IsUploadImageInButton), typeof(bool), typeof(DraraRiaModalPopup), false, BindingMode.TwoWay);

        /// <summary>
        /// All flag properties default to false, so success, win, credit, repeat and upload states
        /// stay off unless set explicitly.
        /// </summary>
        public static readonly BindableProperty IsSuccessProperty = BindableProperty.Create(nameof(IsSuccess), typeof(bool), typeof(DraraRiaModalPopup), false, BindingMode.TwoWay);

        /// <summary>
        /// Black is the amount colour until another colour is set.
        /// </summary>
        public static readonly BindableProperty AmountColorProperty = BindableProperty.Create(nameof(AmountColor), typeof(Color), typeof(DraraRiaModalPopup), Colors.Black, BindingMode.TwoWay);

        public static readonly BindableProperty InstructionTypeProperty = BindableProperty.Create(nameof(InstructionType), typeof(string), typeof(DraraRiaModalPopup), string.Empty, BindingMode.TwoWay);
    }
}
