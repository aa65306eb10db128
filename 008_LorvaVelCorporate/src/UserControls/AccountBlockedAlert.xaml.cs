/*
 * Shows a popup alert whose header, message and button text are held in bindable properties, drawn
 * over an optional background image and color. The color and image setters also push their values
 * straight onto named XAML elements. A tap handler hides the popup and then notifies whatever is
 * assigned to OkClicked.
 */
using System;
using System.IO;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;

namespace LorvaVel.Corporate.UserControls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AccountBlockedAlert : ContentView
    {
        /// <summary>
        /// Raised from the tap handler after the popup is already hidden, so a subscriber that
        /// makes it visible again wins; when null, a tap only hides the popup.
        /// </summary>
        public EventHandler OkClicked;

        public AccountBlockedAlert()
        {
            InitializeComponent();
        }

        // Blur Image
        public static readonly BindableProperty BlurImageProperty =
                BindableProperty.Create(nameof(BlurImage),
                typeof(Boolean), typeof(AccountBlockedAlert), false, BindingMode.TwoWay);

        public Boolean BlurImage
        {
            get { return (Boolean)GetValue(BlurImageProperty); }
            set { SetValue(BlurImageProperty, value); }
        }

        // Background Color
        public static readonly BindableProperty BGColorProperty =
            BindableProperty.Create(nameof(BGColor),
            typeof(Color), typeof(AccountBlockedAlert), null, BindingMode.TwoWay);

        public Color BGColor
        {
            get { return (Color)GetValue(BGColorProperty); }
            // The color reaches ALMain only when assigned through this property; a binding or
            // style calls SetValue on BGColorProperty directly and skips this assignment.
            set { SetValue(BGColorProperty, value); ALMain.BackgroundColor = value; }
        }

        // Background Image Source
        public static readonly BindableProperty ImgBArProperty =
            BindableProperty.Create(nameof(ImgBAr),
            typeof(byte[]), typeof(AccountBlockedAlert), default, BindingMode.TwoWay);

        public byte[] ImgBAr
        {
            get { return (byte[])GetValue(ImgBArProperty); }
            set
            {
                SetValue(ImgBArProperty, value);
                // A null array leaves the previous image in place rather than clearing it, and
                // like the color, this only runs when set through the property.
                if (value != null)
                {
                    // The factory wraps the same array in a fresh MemoryStream each time the
                    // source loads, so no stream has to be rewound or kept open between loads.
                    BackgroundImage.Source = ImageSource.FromStream(() => new MemoryStream(value));
                }
            }
        }

        public static readonly BindableProperty PopupHeaderTextProperty =
            BindableProperty.Create(nameof(PopupHeaderText), typeof(string), typeof(AccountBlockedAlert),
                string.Empty, BindingMode.TwoWay);

        public string PopupHeaderText
        {
            get { return (string)GetValue(PopupHeaderTextProperty); }
            set { SetValue(PopupHeaderTextProperty, value); }
        }

        public static readonly BindableProperty PopupContentProperty =
                BindableProperty.Create(nameof(PopupContent), typeof(string), typeof(AccountBlockedAlert),
                    string.Empty, BindingMode.TwoWay);

        public string PopupContent
        {
            get { return (string)GetValue(PopupContentProperty); }
            set { SetValue(PopupContentProperty, value); }
        }

        public static readonly BindableProperty PopupButtonTextProperty =
                        BindableProperty.Create(nameof(PopupButtonText), typeof(string), typeof(AccountBlockedAlert),
                            string.Empty, BindingMode.TwoWay);

        public string PopupButtonText
        {
            get { return (string)GetValue(PopupButtonTextProperty); }
            set { SetValue(PopupButtonTextProperty, value); }
        }

        void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            // Hiding happens before the callback so a handler can reopen or replace the popup
            // without this line undoing it afterwards.
            AccountBlockedPopup.IsVisible = false;
            OkClicked?.Invoke(sender, e);
        }
    }
}
