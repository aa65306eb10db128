/*
 * Shows a confirmation popup as a view whose header, body, button captions, background color,
 * image bytes and blur flag are bindable two-way, so a hosting page can fill them from XAML or
 * code. The constructor keeps an optional page and two optional callbacks, and their private
 * setters keep them fixed after construction. One tap handler hides the view and then, depending
 * on the tapped button's ClassId, calls the cancel callback with the stored page or the success
 * callback with a new Request.
 */
using System;
using LorvaVel.Shared.Models;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;

namespace LorvaVel.Corporate.UserControls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UserExistConfirmPopup : ContentView
    {
        /// <summary>
        /// Called only for a button whose ClassId is "OKButton"; it receives a newly built,
        /// default-constructed Request rather than data gathered by the popup.
        /// </summary>
        public Action<LorvaVel.Shared.Models.Request> SuccessMethodToCall { get; private set; }
        /// <summary>
        /// Called only for a button whose ClassId is "CancelButton", with the page stored at
        /// construction; that page may be null.
        /// </summary>
        public Action<ContentPage> CancelMethodToCall { get; private set; }
        public ContentPage Page {get; private set;}
        /// <summary>
        /// Every argument is optional, so a popup made with none of them only hides itself when
        /// tapped.
        /// </summary>
        public UserExistConfirmPopup(ContentPage page = null, Action<LorvaVel.Shared.Models.Request> successMethodToCall = null, Action<ContentPage> cancelMethodToCall = null)
        {
            // Runs before the assignments so the XAML-defined layout exists before any state is
            // stored.
            InitializeComponent();
            Page = page;
            SuccessMethodToCall = successMethodToCall;
            CancelMethodToCall = cancelMethodToCall;
        }
        /// <summary>
        /// Defaults to false and binds two-way.
        /// </summary>
        public static readonly BindableProperty BlurImageProperty =
         BindableProperty.Create(nameof(BlurImage), typeof(bool), typeof(UserExistConfirmPopup), false, BindingMode.TwoWay);
        public bool BlurImage
        {
            get { return (bool)GetValue(BlurImageProperty); }
            set { SetValue(BlurImageProperty, value); }
        }

        public static readonly BindableProperty BankAssistanceTextProperty =
          BindableProperty.Create(nameof(BankAssistanceText), typeof(string), typeof(UserExistConfirmPopup), string.Empty, BindingMode.TwoWay);
    
        public string BankAssistanceText
        {
            get { return (string)GetValue(BankAssistanceTextProperty); }
            set { SetValue(BankAssistanceTextProperty, value); }
        }

        /// <summary>
        /// The default is null, so BGColor is null until a color is set or bound.
        /// </summary>
        public static readonly BindableProperty BGColorProperty =
         BindableProperty.Create(nameof(BGColor), typeof(Microsoft.Maui.Graphics.Color), typeof(UserExistConfirmPopup), null, BindingMode.TwoWay);
       
        public Microsoft.Maui.Graphics.Color BGColor
        {
            get { return (Microsoft.Maui.Graphics.Color)GetValue(BGColorProperty); }
            set { SetValue(BGColorProperty, value); }
        }

        /// <summary>
        /// Holds raw image bytes; the default is null.
        /// </summary>
        public static readonly BindableProperty ImgBArProperty =
          BindableProperty.Create(nameof(ImgBAr), typeof(byte[]), typeof(UserExistConfirmPopup),null, BindingMode.TwoWay);

        public byte[] ImgBAr
        {
            get { return (byte[])GetValue(ImgBArProperty); }
            set { SetValue(ImgBArProperty, value); }
        }

        public static readonly BindableProperty PopupHeaderTextProperty =
         BindableProperty.Create(nameof(PopupHeaderText), typeof(string), typeof(UserExistConfirmPopup), string.Empty, BindingMode.TwoWay);

        public string PopupHeaderText
        {
            get { return (string)GetValue(PopupHeaderTextProperty); }
            set { SetValue(PopupHeaderTextProperty, value); }
        }

        public static readonly BindableProperty PopupContentProperty =
        BindableProperty.Create(nameof(PopupContent), typeof(string), typeof(UserExistConfirmPopup), string.Empty, BindingMode.TwoWay);

        public string PopupContent
        {
            get { return (string)GetValue(PopupContentProperty); }
            set { SetValue(PopupContentProperty, value); }
        }

        public static readonly BindableProperty PopupOkButtonTextProperty =
       BindableProperty.Create(nameof(PopupOkButtonText), typeof(string), typeof(UserExistConfirmPopup), string.Empty, BindingMode.TwoWay);

        public string PopupOkButtonText
        {
            get { return (string)GetValue(PopupOkButtonTextProperty); }
            set { SetValue(PopupOkButtonTextProperty, value); }
        }

        public static readonly BindableProperty PopupCancelButtonTextProperty =
       BindableProperty.Create(nameof(PopupCancelButtonText), typeof(string), typeof(UserExistConfirmPopup), string.Empty, BindingMode.TwoWay);

        public string PopupCancelButtonText
        {
            get { return (string)GetValue(PopupCancelButtonTextProperty); }
            set { SetValue(PopupCancelButtonTextProperty, value); }
        }

        /// <summary>
        /// The property is registered under the name FromScreen, which is the name that bindings
        /// and change notifications use.
        /// </summary>
        public static readonly BindableProperty PopupFromScreenProperty =
       BindableProperty.Create(nameof(FromScreen), typeof(string), typeof(UserExistConfirmPopup), string.Empty, BindingMode.TwoWay);

        public string FromScreen
        {
            get { return (string)GetValue(PopupFromScreenProperty); }
            set { SetValue(PopupFromScreenProperty, value); }
        }

        /// <summary>
        /// Handles taps from both buttons; the ClassId set on each button in XAML chooses the
        /// branch, and the comparison is exact and case-sensitive.
        /// </summary>
        void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            Button Buttonsender = sender as Button;
            // The popup is hidden before any branch runs, so it also closes when the sender isn't
            // a Button or has an unrecognised ClassId.
            IsVisible = false;
            if (Buttonsender != null && Buttonsender.ClassId == "CancelButton")
            {
                // A missing callback is skipped, so tapping still just hides the popup.
                if (CancelMethodToCall != null)
                {
                    CancelMethodToCall(Page);
                }

            }
            else if (Buttonsender != null && Buttonsender.ClassId == "OKButton")
            {
                if (SuccessMethodToCall != null)
                {
                    // A new Request is created on every OK tap, so no state carries over between
                    // taps.
                    LorvaVel.Shared.Models.Request request = new LorvaVel.Shared.Models.Request();
                    SuccessMethodToCall(request);
                }
            }
        }
    }
}
