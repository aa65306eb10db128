/*
 * A confirmation popup view whose header, message, button texts, background colour, image bytes
 * and blur flag are bindable properties, with two callbacks that can come through bindings or the
 * constructor. When either button frame is tapped, the handler first hides the popup and then
 * reads the frame's ClassId. A Cancel tap passes the stored Page to the cancel callback. An OK tap
 * passes a newly created Request to the success callback.
 */
using LorvaVel.Shared.Models;

namespace LorvaVel.Corporate.Views.UserControls;

/// <summary>
/// Confirmation popup with OK and Cancel buttons.
/// </summary>
public partial class BankFlexConfirmPopup : ContentView
{
    /// <summary>
    /// No default value is given, so the callback is null until set; a Cancel tap then only hides
    /// the popup.
    /// </summary>
    public static readonly BindableProperty CancelMethodToCallProperty =
        BindableProperty.Create(
            nameof(CancelMethodToCall),
            typeof(Action<ContentPage>),
            typeof(BankFlexConfirmPopup));

    /// <summary>
    /// Also null by default; when set, it receives a new Request on each OK tap.
    /// </summary>
    public static readonly BindableProperty SuccessMethodToCallProperty =
    BindableProperty.Create(
        nameof(SuccessMethodToCall),
        typeof(Action<Request>),
        typeof(BankFlexConfirmPopup));

    /// <summary>
    /// The page is used only as the argument handed to the cancel callback.
    /// </summary>
    public static readonly BindableProperty PageProperty =
        BindableProperty.Create(
            nameof(Page),
            typeof(ContentPage),
            typeof(BankFlexConfirmPopup));

    /// <summary>
    /// Defaults to false.
    /// </summary>
    public static readonly BindableProperty BlurImageProperty =
        BindableProperty.Create(
            nameof(BlurImage),
            typeof(bool),
            typeof(BankFlexConfirmPopup),
            false);

    public static readonly BindableProperty BGColorProperty =
        BindableProperty.Create(
            nameof(BGColor),
            typeof(Color),
            typeof(BankFlexConfirmPopup));

    /// <summary>
    /// No default is given, so the value is null until assigned.
    /// </summary>
    public static readonly BindableProperty ImgBArProperty =
        BindableProperty.Create(
            nameof(ImgBAr),
            typeof(byte[]),
            typeof(BankFlexConfirmPopup));

    /// <summary>
    /// This and the other text properties default to an empty string rather than null.
    /// </summary>
    public static readonly BindableProperty PopupHeaderTextProperty =
        BindableProperty.Create(
            nameof(PopupHeaderText),
            typeof(string),
            typeof(BankFlexConfirmPopup),
            string.Empty);

    public static readonly BindableProperty PopupContentProperty =
        BindableProperty.Create(
            nameof(PopupContent),
            typeof(string),
            typeof(BankFlexConfirmPopup),
            string.Empty);

    public static readonly BindableProperty PopupOkButtonTextProperty =
        BindableProperty.Create(
            nameof(PopupOkButtonText),
            typeof(string),
            typeof(BankFlexConfirmPopup),
            string.Empty);

    public static readonly BindableProperty PopupCancelButtonTextProperty =
        BindableProperty.Create(
            nameof(PopupCancelButtonText),
            typeof(string),
            typeof(BankFlexConfirmPopup),
            string.Empty);

    /// <summary>
    /// Registered under the name "FromScreen", which matches the FromScreen wrapper below even
    /// though this field has a different name.
    /// </summary>
    public static readonly BindableProperty PopupFromScreenProperty =
        BindableProperty.Create(
            "FromScreen",
            typeof(string),
            typeof(BankFlexConfirmPopup),
            string.Empty);

    public Action<ContentPage> CancelMethodToCall
    {
        get
        {
            return (Action<ContentPage>)this.GetValue(CancelMethodToCallProperty);
        }

        set
        {
            this.SetValue(CancelMethodToCallProperty, value);
        }
    }

    public Action<Request> SuccessMethodToCall
    {
        get
        {
            return (Action<Request>)this.GetValue(SuccessMethodToCallProperty);
        }

        set
        {
            this.SetValue(SuccessMethodToCallProperty, value);
        }
    }

    public ContentPage Page
    {
        get
        {
            return (ContentPage)this.GetValue(PageProperty);
        }

        set
        {
            this.SetValue(PageProperty, value);
        }
    }

    public bool BlurImage
    {
        get { return (bool)this.GetValue(BlurImageProperty); }
        set { SetValue(BlurImageProperty, value); }
    }

    public Color BGColor
    {
        get { return (Color)this.GetValue(BGColorProperty); }
        set { SetValue(BGColorProperty, value); }
    }

    public byte[] ImgBAr
    {
        get { return (byte[])this.GetValue(ImgBArProperty); }
        set { SetValue(ImgBArProperty, value); }
    }

    public string PopupHeaderText
    {
        get { return (string)this.GetValue(PopupHeaderTextProperty); }
        set { SetValue(PopupHeaderTextProperty, value); }
    }

    public string PopupContent
    {
        get { return (string)this.GetValue(PopupContentProperty); }
        set { SetValue(PopupContentProperty, value); }
    }

    public string PopupOkButtonText
    {
        get { return (string)this.GetValue(PopupOkButtonTextProperty); }
        set { SetValue(PopupOkButtonTextProperty, value); }
    }

    public string PopupCancelButtonText
    {
        get { return (string)this.GetValue(PopupCancelButtonTextProperty); }
        set { SetValue(PopupCancelButtonTextProperty, value); }
    }

    public string FromScreen
    {
        get { return (string)this.GetValue(PopupFromScreenProperty); }
        set { SetValue(PopupFromScreenProperty, value); }
    }

    /// <summary>
    /// A call with no arguments binds to this overload, because C# prefers it over the one whose
    /// parameters would all be filled by defaults.
    /// </summary>
    public BankFlexConfirmPopup()
    {
        this.InitializeComponent();
    }

    /// <summary>
    /// The values go through the property wrappers, so they are stored as bindable values just as
    /// XAML bindings would store them.
    /// </summary>
    public BankFlexConfirmPopup(ContentPage page = null, Action<Request> successMethodToCall = null, Action<ContentPage> cancelMethodToCall = null)
    {
        this.InitializeComponent();
        this.Page = page;
        this.SuccessMethodToCall = successMethodToCall;
        this.CancelMethodToCall = cancelMethodToCall;
    }

    private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        // Any sender that is not a Frame becomes null here, so the tap only hides the popup.
        var clickedBtn = sender as Frame;
        // The popup is hidden before any callback runs, so it closes even when no callback is set
        // or the ClassId matches neither case.
        this.IsVisible = false;
        if (clickedBtn != null)
        {
            // Only the ClassIds "CancelButton" and "OKButton" are handled; any other value leaves
            // the popup hidden with nothing else done.
            switch (clickedBtn.ClassId)
            {
                case "CancelButton":
                    if (this.CancelMethodToCall != null)
                    {
                        // Page may be null if neither the constructor nor a binding supplied it.
                        this.CancelMethodToCall(this.Page);
                    }

                    break;
                case "OKButton":
                    if (this.SuccessMethodToCall != null)
                    {
                        // The Request is created fresh on each tap, and no members are set on it
                        // here.
                        var objRequest = new Request();
                        this.SuccessMethodToCall(objRequest);
                    }

                    break;
            }
        }
    }
}
