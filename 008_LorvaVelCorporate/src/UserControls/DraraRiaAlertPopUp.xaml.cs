/*
 * An alert popup view: the hosting page sets its header, content, button text, colour, image and
 * blur flag through bindable properties. The tap handler hides the popup. It then either passes
 * the stored Request to the callback given to the constructor or, if there is no callback, chooses
 * a follow-up action from the FromScreen string.
 */
using System;
using LorvaVel.Shared;
using LorvaVel.Shared.Contracts;
using LorvaVel.Shared.Models;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;
using System.Runtime.CompilerServices;

namespace LorvaVel.Corporate.UserControls;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class DraraRiaAlertPopUp : ContentView
{
    public Request Request { get; set; }
    public Action<Request> MethodToCall { get; private set; }

    /// <summary>
    /// All arguments are optional. With no callback, the tap handler falls back to FromScreen
    /// routing. cp is handed straight to IsChangePassword.
    /// </summary>
    public DraraRiaAlertPopUp(Action<Request> methodToCall = null, Request r = null, ContentPage cp = null)
    {
        InitializeComponent();
        MethodToCall = methodToCall;
        Request = r;
        // When this check matches the page, htmlText is start-aligned both as a view in its layout
        // and as text.
        if (AppUtility.DrarariaUtilityImpl.IsChangePassword(cp))
        {
            htmlText.HorizontalOptions = LayoutOptions.StartAndExpand;
            htmlText.HorizontalTextAlignment = TextAlignment.Start;
        }
    }
    /// <summary>
    /// Each property below defaults to TwoWay binding, so changes made from inside the control flow
    /// back to a bound source.
    /// </summary>
    public static readonly BindableProperty BlurImageProperty = BindableProperty.Create(nameof(BlurImage), typeof(bool), typeof(DraraRiaAlertPopUp), false, BindingMode.TwoWay);

    public bool BlurImage
    {
        get => (bool)GetValue(BlurImageProperty);
        set => SetValue(BlurImageProperty, value);
    }

    public static readonly BindableProperty BGColorProperty = BindableProperty.Create(nameof(BGColor), typeof(Color), typeof(DraraRiaAlertPopUp), null, BindingMode.TwoWay);

    public Color BGColor
    {
        get => (Color)GetValue(BGColorProperty);
        set => SetValue(BGColorProperty, value);
    }

    public static readonly BindableProperty ImgBArProperty = BindableProperty.Create(nameof(ImgBAr), typeof(byte[]), typeof(DraraRiaAlertPopUp), null, BindingMode.TwoWay);

    public byte[] ImgBAr
    {
        get => (byte[])GetValue(ImgBArProperty);
        set => SetValue(ImgBArProperty, value);
    }

    public static readonly BindableProperty PopupHeaderTextProperty = BindableProperty.Create(nameof(PopupHeaderText), typeof(string), typeof(DraraRiaAlertPopUp), string.Empty, BindingMode.TwoWay);

    public string PopupHeaderText
    {
        get => (string)GetValue(PopupHeaderTextProperty);
        set => SetValue(PopupHeaderTextProperty, value);
    }

    public static readonly BindableProperty PopupContentProperty = BindableProperty.Create(nameof(PopupContent), typeof(string), typeof(DraraRiaAlertPopUp), string.Empty, BindingMode.TwoWay);

    public string PopupContent
    {
        get => (string)GetValue(PopupContentProperty);
        set => SetValue(PopupContentProperty, value);
    }

    public static readonly BindableProperty PopupButtonTextProperty = BindableProperty.Create(nameof(PopupButtonText), typeof(string), typeof(DraraRiaAlertPopUp), string.Empty, BindingMode.TwoWay);

    public string PopupButtonText
    {
        get => (string)GetValue(PopupButtonTextProperty);
        set => SetValue(PopupButtonTextProperty, value);
    }

    /// <summary>
    /// The property is registered under the name FromScreen, so bindings must use that name, not
    /// the field's name.
    /// </summary>
    public static readonly BindableProperty PopupFromScreenProperty = BindableProperty.Create(nameof(FromScreen), typeof(string), typeof(DraraRiaAlertPopUp), string.Empty, BindingMode.TwoWay);

    public string FromScreen
    {
        get => (string)GetValue(PopupFromScreenProperty);
        set => SetValue(PopupFromScreenProperty, value);
    }
  
    void TapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        // The popup is hidden before any follow-up runs, so it stays hidden even if the callback
        // or service call throws.
        IsVisible = false;
        if (MethodToCall is not null)
        {
            // The callback takes precedence, and the return skips FromScreen routing even when
            // FromScreen is also set.
            MethodToCall(Request);
            return;
        }
        if(!string.IsNullOrEmpty(FromScreen))
        {
            string reply;
            // Any value not matched below does nothing more than hide the popup.
            switch (FromScreen)
            {
                case "TRANSFER_STANDING_ORDER":
                    // The null-conditional call skips the action without error when ServiceImpl is
                    // null. The same applies to the other ?. calls below.
                    AppUtility.ServiceImpl?.CallTransferOrderService();
                    break;
                case "QRSCANNER":
                    AppUtility.DrarariaUtilityImpl?.GoBack();
                    break;
                case "LOGIN_OTP_EXPIRED":
                    AppUtility.AppImpl?.CloseApp();
                    break;
                case "26":
                    AppUtility.RedirectToWelcomeOrPinVerificationPage();
                    break;
                case "USER_PIN":
                    var pDB = AppUtility.GetDatabaseAsync().Result;
                    reply = pDB.CheckAndRetrieveAppProperty("IS_STARTING_ACTIVATION");
                    // The refresh runs unless IS_STARTING_ACTIVATION reads exactly "1". A missing
                    // value, an empty one or "0" all trigger it.
                    if (string.IsNullOrEmpty(reply) || !"1".Equals(reply))
                    {
                        AppUtility.DrarariaUtilityImpl?.RefreshPinVerificationAfterDisplayAlert();
                    }
                    break;
            }
        }
    }
}   
