/*
 * A reusable MAUI content view for an authorization-style popup. Its text, amounts, colour, icon
 * and images are two-way bindable properties that the XAML layout and host pages bind to, and the
 * tap handlers and the button click all forward to one caller-supplied callback. A host sets the
 * properties and assigns ButtonClickedInvoke, then gets the same parameterless call whichever
 * control was activated. Only the button click passes through the debouncer; the two tap handlers
 * call straight through. CalledFromPageName is the one value not held in the bindable-property
 * store.
 */
using System;
using LorvaVel.Corporate.Common;
using LorvaVel.Shared.Resources;
using CommunityToolkit.Maui.Core;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;

namespace LorvaVel.Corporate.Views.UserControls;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class AuthorizationAlert : ContentView
{
    public AuthorizationAlert()
    {
        // Builds the compiled XAML tree. The bindable properties below are static and are
        // registered before any instance exists, so bindings set in XAML can resolve during this
        // call.
        InitializeComponent();
    }

    /// <summary>
    /// Every property here uses TwoWay binding, so a layout control that changes a bound value
    /// writes it back to the host's source. Defaults are false, an empty string or null.
    /// </summary>
    public static readonly BindableProperty BlurImageProperty = BindableProperty.Create(nameof(BlurImage), typeof(bool), typeof(AuthorizationAlert), false, BindingMode.TwoWay);

    public static readonly BindableProperty MessageProperty = BindableProperty.Create(nameof(Message), typeof(string), typeof(AuthorizationAlert), string.Empty, BindingMode.TwoWay);

    public static readonly BindableProperty MessageDescProperty = BindableProperty.Create(nameof(MessageDesc), typeof(string), typeof(AuthorizationAlert), string.Empty, BindingMode.TwoWay);

    /// <summary>
    /// The default is null, so the getter returns null until a colour is set, and any consumer must
    /// handle that.
    /// </summary>
    public static readonly BindableProperty BGColorProperty = BindableProperty.Create(nameof(BGColor), typeof(Microsoft.Maui.Graphics.Color), typeof(AuthorizationAlert), null, BindingMode.TwoWay);

    public static readonly BindableProperty ImgBArProperty = BindableProperty.Create(nameof(ImgBAr), typeof(byte[]), typeof(AuthorizationAlert), null, BindingMode.TwoWay);

    public static readonly BindableProperty PopupHeaderTextProperty = BindableProperty.Create(nameof(PopupHeaderText), typeof(string), typeof(AuthorizationAlert), string.Empty, BindingMode.TwoWay);

    public static readonly BindableProperty ReferenceIDProperty = BindableProperty.Create(nameof(ReferenceID), typeof(string), typeof(AuthorizationAlert), string.Empty, BindingMode.TwoWay);

    public static readonly BindableProperty LoanAmountProperty = BindableProperty.Create(nameof(LoanAmount), typeof(string), typeof(AuthorizationAlert), string.Empty, BindingMode.TwoWay);

    /// <summary>
    /// Registered under the name Amount and backing the Amount property; the field name does not
    /// follow the Property suffix convention, so AmountProperty below refers to the same property
    /// for XAML and code that look for it.
    /// </summary>
    public static readonly BindableProperty _amount = BindableProperty.Create(nameof(Amount), typeof(string), typeof(AuthorizationAlert), string.Empty, BindingMode.TwoWay);
    public static readonly BindableProperty AmountProperty = _amount;
    /// <summary>
    /// This field is static, so every AuthorizationAlert shares it: setting CalledFromPageName on
    /// one instance changes what all the others return, and no property-changed notification is
    /// raised.
    /// </summary>
    public static string _calledFrom = string.Empty;

    public static readonly BindableProperty PopupSubTextProperty = BindableProperty.Create(nameof(PopupSubText), typeof(string), typeof(AuthorizationAlert), string.Empty, BindingMode.TwoWay);

    public static readonly BindableProperty PopupRefTextProperty = BindableProperty.Create(nameof(PopupRefText), typeof(string), typeof(AuthorizationAlert), string.Empty, BindingMode.TwoWay);

    public static readonly BindableProperty PopupIconProperty = BindableProperty.Create(nameof(PopupIcon), typeof(ImageSource), typeof(AuthorizationAlert), null, BindingMode.TwoWay);

    public static readonly BindableProperty BackgroundImageProperty = BindableProperty.Create(nameof(BackgroundImage), typeof(ImageSource), typeof(AuthorizationAlert), null, BindingMode.TwoWay);

    public bool BlurImage
    {
        get => (bool)GetValue(BlurImageProperty);
        set => SetValue(BlurImageProperty, value);
    }

    public string Message
    {
        get => (string)GetValue(MessageProperty);
        set => SetValue(MessageProperty, value);
    }

    public string MessageDesc
    {
        get => (string)GetValue(MessageDescProperty);
        set => SetValue(MessageDescProperty, value);
    }

    public Microsoft.Maui.Graphics.Color BGColor
    {
        get => (Microsoft.Maui.Graphics.Color)GetValue(BGColorProperty);
        set => SetValue(BGColorProperty, value);
    }

    public byte[] ImgBAr
    {
        get => (byte[])GetValue(ImgBArProperty);
        set => SetValue(ImgBArProperty, value);
    }

    public string PopupHeaderText
    {
        get => (string)GetValue(PopupHeaderTextProperty);
        set => SetValue(PopupHeaderTextProperty, value);
    }

    public string ReferenceID
    {
        get => (string)GetValue(ReferenceIDProperty);
        set => SetValue(ReferenceIDProperty, value);
    }

    public string LoanAmount
    {
        get => (string)GetValue(LoanAmountProperty);
        set => SetValue(LoanAmountProperty, value);
    }

    public string Amount
    {
        get => (string)GetValue(_amount);
        set => SetValue(_amount, value);
    }

    /// <summary>
    /// A plain CLR wrapper over the static field rather than a bindable property, so it cannot be
    /// the target of a binding.
    /// </summary>
    public string CalledFromPageName
    {
        get => _calledFrom;
        set => _calledFrom = value;
    }

    public string PopupSubText
    {
        get => (string)GetValue(PopupSubTextProperty);
        set => SetValue(PopupSubTextProperty, value);
    }

    public string PopupRefText
    {
        get => (string)GetValue(PopupRefTextProperty);
        set => SetValue(PopupRefTextProperty, value);
    }

    public ImageSource PopupIcon
    {
        get => (ImageSource)GetValue(PopupIconProperty);
        set => SetValue(PopupIconProperty, value);
    }

    public ImageSource BackgroundImage
    {
        get => (ImageSource)GetValue(BackgroundImageProperty);
        set => SetValue(BackgroundImageProperty, value);
    }

    /// <summary>
    /// Null until a host assigns it. The handlers below use a null-conditional call, so a tap or
    /// click does nothing while no callback is assigned.
    /// </summary>
    public AuthorizationAlert.ButtonClickedDelegate? ButtonClickedInvoke { get; set; }

    public delegate void ButtonClickedDelegate();

    private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        ButtonClickedInvoke?.Invoke();
    }

    private void ImgBckgrnd_Tapped(object sender, EventArgs e)
    {
        ButtonClickedInvoke?.Invoke();
    }

    private void Button_Clicked(object sender, EventArgs e)
    {
        // The key is the sender's Id, a Guid unique to each element, so each button is debounced
        // on its own. The callback runs only when ShouldBounce returns true for that key;
        // otherwise the click is dropped.
        if (!EventDebouncer.ShouldBounce(((Element)sender).Id.ToString())) return;
        ButtonClickedInvoke?.Invoke();
    }
}
