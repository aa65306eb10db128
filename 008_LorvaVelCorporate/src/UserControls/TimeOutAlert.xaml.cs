/*
 * Shows a full-page alert whose header, body text and button text come from bindable properties,
 * over an optional background image. A tap on it either closes the app or navigates home. Setting
 * BGColor or ImgBAr through their property setters also pushes the value straight onto named page
 * elements. A value set through SetValue or a binding only updates the stored property.
 * CallForTimeout, which is true by default, decides what the tap does.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using LorvaVel.Shared;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;

namespace LorvaVel.Corporate.UserControls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TimeOutAlert : ContentPage
    {
        public static readonly BindableProperty BlurImageProperty = BindableProperty.Create(nameof(BlurImage), typeof(bool), typeof(AccountBlockedAlert), default(bool), BindingMode.OneWay);
        public static readonly BindableProperty BGColorProperty = BindableProperty.Create(nameof(BGColor), typeof(Color), typeof(AccountBlockedAlert), null, BindingMode.OneWay);
        public static readonly BindableProperty ImgBArProperty = BindableProperty.Create(nameof(ImgBAr), typeof(byte[]), typeof(AccountBlockedAlert), default(byte[]), BindingMode.OneWay);
        public static readonly BindableProperty PopupHeaderTextProperty = BindableProperty.Create(nameof(PopupHeaderText), typeof(string), typeof(AccountBlockedAlert), string.Empty, BindingMode.OneWay);
        public static readonly BindableProperty PopupContentProperty = BindableProperty.Create(nameof(PopupContent), typeof(string), typeof(AccountBlockedAlert), string.Empty, BindingMode.OneWay);
        public static readonly BindableProperty PopupButtonTextProperty = BindableProperty.Create(nameof(PopupButtonText), typeof(string), typeof(AccountBlockedAlert), string.Empty, BindingMode.OneWay);
        /// <summary>
        /// Because the default is true, a tap closes the app unless the caller sets CallForTimeout
        /// to false.
        /// </summary>
        public static readonly BindableProperty CallForTimoutProperty = BindableProperty.Create(nameof(CallForTimeout), typeof(bool), typeof(AccountBlockedAlert), true, BindingMode.OneWay);

        public EventHandler OkClicked;

        public TimeOutAlert()
        {
            InitializeComponent();
        }
        public bool BlurImage
        {
            get => (bool)GetValue(BlurImageProperty);
            set
            {
                SetValue(BlurImageProperty, value);
            }
        }
        public Color BGColor
        {
            get => (Color)GetValue(BGColorProperty);
            set
            {
                SetValue(BGColorProperty, value);
                // The colour is copied onto ALMain by hand because there is no property-changed
                // callback, so a colour set by a binding changes the stored value but not the
                // visible background.
                ALMain.BackgroundColor = value;
            }
        }
        public byte[] ImgBAr
        {
            get => (byte[])GetValue(ImgBArProperty);
            set
            {
                SetValue(ImgBArProperty, value);
                // A null array leaves the previous image source in place rather than clearing it.
                if (value != null)
                {
                    // The factory wraps the same array in a new MemoryStream each time the source
                    // is read, so edits made to the array after assignment would appear if the
                    // image is reloaded.
                    BackgroundImage.Source = ImageSource.FromStream(() => new MemoryStream(value));
                }
            }
        }
        public string PopupHeaderText
        {
            get => (string)GetValue(PopupHeaderTextProperty);
            set
            {
                SetValue(PopupHeaderTextProperty, value);
            }
        }
        public string PopupContent
        {
            get => (string)GetValue(PopupContentProperty);
            set
            {
                SetValue(PopupContentProperty, value);
            }
        }
        public string PopupButtonText
        {
            get => (string)GetValue(PopupButtonTextProperty);
            set
            {
                SetValue(PopupButtonTextProperty, value);
            }
        }
        public bool CallForTimeout
        {
            get => (bool)GetValue(CallForTimoutProperty);
            set
            {
                SetValue(CallForTimoutProperty, value);
            }
        }

        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            // Both branches use null-conditional calls, so if the matching AppUtility
            // implementation is null the tap does nothing.
            if (CallForTimeout)
            {
                AppUtility.AppImpl?.CloseApp();
            }
            else
            {
                AppUtility.BankflexUtilityImpl?.NavigateToHome();
            }
        }
    }
}
