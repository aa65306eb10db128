/*
 * A popup control that shows a header, two button labels, an image and a background color through
 * one-way bindable properties, and can place a phone call to the number in its header. Tapping the
 * left button or the background hides it. Tapping the right button opens a "tel:" URI built from
 * PopupHeaderText, then hides it. Every visibility change made through the IsVisible property here
 * is mirrored into the shared static AppUtility.PopupBoxShown, which holds the shown popup or
 * null.
 */
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.ViewModel;
using LorvaVel.Shared;
using LorvaVel.Shared.Contracts;

namespace LorvaVel.Corporate.Views.UserControls;

public partial class CallingPopUp: IMessageTransfer
{
    internal ViewModelBase _vm;
    public delegate void leftclick(object sender, EventArgs e);
    public delegate void rightclick(object sender, EventArgs e);
    public CallingPopUp()
    {
        InitializeComponent();
    }
    public leftclick LeftButtonEvent { get; set; }
    public rightclick RightButtonEvent { get; set; }
    /// <summary>
    /// One-way bindable properties push values from the binding source into the control only.
    /// BlurImage defaults to false.
    /// </summary>
    public static readonly BindableProperty BlurImageProperty = BindableProperty.Create(nameof(BlurImage), typeof(bool), typeof(CallingPopUp), default(bool), BindingMode.OneWay);
    public bool BlurImage
    {
        get
        {
            return (bool)GetValue(BlurImageProperty);
        }
        set
        {
            SetValue(BlurImageProperty, value);
        }
    }

    public static readonly BindableProperty BGColorProperty = BindableProperty.Create(nameof(BGColor), typeof(Color), typeof(CallingPopUp), default(Color), BindingMode.OneWay);
    public Color BGColor
    {
        get
        {
            return (Color)GetValue(BGColorProperty);
        }
        set
        {
            SetValue(BGColorProperty, value);
        }
    }

    /// <summary>
    /// The image arrives as raw bytes, and the default is null.
    /// </summary>
    public static readonly BindableProperty ImgBArProperty = BindableProperty.Create(nameof(ImgBAr), typeof(byte[]), typeof(CallingPopUp), default(byte[]), BindingMode.OneWay);
    public byte[] ImgBAr
    {
        get
        {
            return (byte[])GetValue(ImgBArProperty);
        }
        set
        {
            SetValue(ImgBArProperty, value);
        }
    }

    public static readonly BindableProperty PopupHeaderTextProperty = BindableProperty.Create(nameof(PopupHeaderText), typeof(string), typeof(CallingPopUp), string.Empty, BindingMode.OneWay);
    public string PopupHeaderText
    {
        get
        {
            return (string)GetValue(PopupHeaderTextProperty);
        }
        set
        {
            SetValue(PopupHeaderTextProperty, value);
        }
    }

    public static readonly BindableProperty PopupLeftButtonTextProperty = BindableProperty.Create(nameof(PopupLeftButtonText), typeof(string), typeof(CallingPopUp), string.Empty, BindingMode.OneWay);
    public string PopupLeftButtonText
    {
        get
        {
            return (string)GetValue(PopupLeftButtonTextProperty);
        }
        set
        {
            SetValue(PopupLeftButtonTextProperty, value);
        }
    }

    public static readonly BindableProperty PopupRightButtonTextProperty = BindableProperty.Create(nameof(PopupRightButtonText), typeof(string), typeof(CallingPopUp), string.Empty, BindingMode.OneWay);
    public string PopupRightButtonText
    {
        get
        {
            return (string)GetValue(PopupRightButtonTextProperty);
        }
        set
        {
            SetValue(PopupRightButtonTextProperty, value);
        }
    }
    private void LeftButton_Tapped(object sender, EventArgs e)
    {
        // The sender must be a Frame, or the cast throws. The debounce key is that frame's Id
        // string, and the popup hides only when ShouldBounce returns true for it.
        if (EventDebouncer.ShouldBounce(((Frame)sender).Id.ToString()))
            IsVisible = false;
    }
    private async void RightButton_Tapped(object sender, EventArgs e)
    {
        if (EventDebouncer.ShouldBounce(((Frame)sender).Id.ToString()))
        {
           
            // The header text is used unchanged as the number, so a header of 5551234 gives
            // tel:5551234. If OpenAsync throws, the popup stays visible, because the hide comes
            // after the await.
            await Browser.Default.OpenAsync(new Uri("tel:"+PopupHeaderText));
            IsVisible = false;
        }
    }
    /// <summary>
    /// This hides the base property rather than overriding it. Bindings, or assignments through a
    /// base-typed reference, skip the PopupBoxShown tracking.
    /// </summary>
    public new bool IsVisible
    {
        get => base.IsVisible;
        set
        {
            base.IsVisible = value;
            if (value)
                AppUtility.PopupBoxShown = this;
            else if(!value)
                 AppUtility.PopupBoxShown = null;
        }
    }

    /// <summary>
    /// The background tap hides the popup without any debounce check.
    /// </summary>
    private void TapGestureRecognizer_Tapped(object? sender, EventArgs e)
    {
        IsVisible = false;
    }
}
