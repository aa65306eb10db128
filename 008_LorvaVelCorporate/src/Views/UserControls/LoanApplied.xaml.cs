namespace LorvaVel.Corporate.Views.UserControls;

using LorvaVel.Corporate.Common;
using LorvaVel.Shared;
using LorvaVel.Shared.Resources;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

/// <summary>
/// Loan Applied user control.
/// </summary>
public partial class LoanApplied
{
    /// <summary>
    /// XAML binds this to the visibility of the dark overlay, which also holds the background tap
    /// handler. While it is false, taps outside the card do nothing.
    /// </summary>
    public static readonly BindableProperty BlurImageProperty = BindableProperty.Create(nameof(BlurImage), typeof(bool), typeof(LoanApplied), false, BindingMode.TwoWay);

    /// <summary>
    /// Message and MessageDesc default to empty strings. The two labels stay blank, but still take
    /// up their margins, until these are set.
    /// </summary>
    public static readonly BindableProperty MessageProperty = BindableProperty.Create(nameof(Message), typeof(string), typeof(LoanApplied), string.Empty, BindingMode.TwoWay);

    public static readonly BindableProperty MessageDescProperty = BindableProperty.Create(nameof(MessageDesc), typeof(string), typeof(LoanApplied), string.Empty, BindingMode.TwoWay);

    /// <summary>
    /// The default is null, so BGColor returns null until it is set.
    /// </summary>
    public static readonly BindableProperty BGColorProperty = BindableProperty.Create(nameof(BGColor), typeof(Microsoft.Maui.Graphics.Color), typeof(LoanApplied), null, BindingMode.TwoWay);

    /// <summary>
    /// The default is null, so ImgBAr returns null until it is set.
    /// </summary>
    public static readonly BindableProperty ImgBArProperty = BindableProperty.Create(nameof(ImgBAr), typeof(byte [ ]), typeof(LoanApplied), null, BindingMode.TwoWay);

    public static readonly BindableProperty PopupHeaderTextProperty = BindableProperty.Create(nameof(PopupHeaderText), typeof(string), typeof(LoanApplied), string.Empty, BindingMode.TwoWay);

    public static readonly BindableProperty ReferenceIDProperty = BindableProperty.Create(nameof(ReferenceID), typeof(string), typeof(LoanApplied), string.Empty, BindingMode.TwoWay);

    public static readonly BindableProperty LoanAmountProperty = BindableProperty.Create(nameof(LoanAmount), typeof(string), typeof(LoanApplied), string.Empty, BindingMode.TwoWay);

    /// <summary>
    /// Registered under the name "Amount", so bindings and SetValue go through Amount even though
    /// the field is named _amount.
    /// </summary>
    public static readonly BindableProperty _amount = BindableProperty.Create(nameof(Amount), typeof(string), typeof(LoanApplied), string.Empty, BindingMode.TwoWay);

    /// <summary>
    /// This field is static, so every LoanApplied instance shares one value. CalledFromPageName
    /// uses the per-instance field below instead.
    /// </summary>
    public static string _calledFrom = string.Empty;

    private string calledFromPageName = string.Empty;

    public static readonly BindableProperty PopupSubTextProperty = BindableProperty.Create(nameof(PopupSubText), typeof(string), typeof(LoanApplied), string.Empty, BindingMode.TwoWay);

    public static readonly BindableProperty PopupRefTextProperty = BindableProperty.Create(nameof(PopupRefText), typeof(string), typeof(LoanApplied), string.Empty, BindingMode.TwoWay);

    public static readonly BindableProperty PopupIconProperty = BindableProperty.Create(nameof(PopupIcon), typeof(Microsoft.Maui.Controls.ImageSource), typeof(LoanApplied), null, BindingMode.TwoWay);

    public static readonly BindableProperty BackgroundImageProperty = BindableProperty.Create(nameof(BackgroundImage), typeof(Microsoft.Maui.Controls.ImageSource), typeof(LoanApplied), null, BindingMode.TwoWay);

    /// <summary>
    /// Initializes a new instance of the <see cref="LoanApplied"/> class.
    /// </summary>
    public LoanApplied()
    {
        this.InitializeComponent();
    }

    /// <summary>
    /// Gets or sets a value indicating whether the dimmed background is shown.
    /// </summary>
    public bool BlurImage
    {
        get { return (bool)this.GetValue(BlurImageProperty); }
        set { this.SetValue(BlurImageProperty, value); }
    }

    /// <summary>
    /// Gets or sets the message.
    /// </summary>
    public string Message
    {
        get { return (string)this.GetValue(MessageProperty); }
        set { this.SetValue(MessageProperty, value); }
    }

    /// <summary>
    /// Gets or sets the message description.
    /// </summary>
    public string MessageDesc
    {
        get { return (string)this.GetValue(MessageDescProperty); }
        set { this.SetValue(MessageDescProperty, value); }
    }

    /// <summary>
    /// Gets or sets the background color.
    /// </summary>
    public Microsoft.Maui.Graphics.Color BGColor
    {
        get { return (Microsoft.Maui.Graphics.Color)this.GetValue(BGColorProperty); }
        set { this.SetValue(BGColorProperty, value); }
    }

    /// <summary>
    /// Gets or sets the image bytes.
    /// </summary>
    public byte [ ] ImgBAr
    {
        get { return (byte [ ])this.GetValue(ImgBArProperty); }
        set { this.SetValue(ImgBArProperty, value); }
    }

    /// <summary>
    /// Gets or sets header text.
    /// </summary>
    public string PopupHeaderText
    {
        get { return (string)this.GetValue(PopupHeaderTextProperty); }
        set { this.SetValue(PopupHeaderTextProperty, value); }
    }

    /// <summary>
    /// Gets or sets reference id.
    /// </summary>
    public string ReferenceID
    {
        get { return (string)this.GetValue(ReferenceIDProperty); }
        set { this.SetValue(ReferenceIDProperty, value); }
    }

    /// <summary>
    /// Gets or sets loan amount.
    /// </summary>
    public string LoanAmount
    {
        get { return (string)this.GetValue(LoanAmountProperty); }
        set { this.SetValue(LoanAmountProperty, value); }
    }

    /// <summary>
    /// Gets or sets amount.
    /// </summary>
    public string Amount
    {
        get { return (string)this.GetValue(_amount); }
        set { this.SetValue(_amount, value); }
    }

    /// <summary>
    /// Gets or sets called from page name.
    /// </summary>
    public string CalledFromPageName
    {
        get { return this.calledFromPageName; }
        set { this.calledFromPageName = value; }
    }

    /// <summary>
    /// Gets or sets subtext.
    /// </summary>
    public string PopupSubText
    {
        get { return (string)this.GetValue(PopupSubTextProperty); }
        set { this.SetValue(PopupSubTextProperty, value); }
    }

    /// <summary>
    /// Gets or sets reference text.
    /// </summary>
    public string PopupRefText
    {
        get { return (string)this.GetValue(PopupRefTextProperty); }
        set { this.SetValue(PopupRefTextProperty, value); }
    }

    /// <summary>
    /// Gets or sets the icon.
    /// </summary>
    public Microsoft.Maui.Controls.ImageSource PopupIcon
    {
        get { return (Microsoft.Maui.Controls.ImageSource)this.GetValue(PopupIconProperty); }
        set { this.SetValue(PopupIconProperty, value); }
    }

    /// <summary>
    /// Gets or sets the background image.
    /// </summary>
    public Microsoft.Maui.Controls.ImageSource BackgroundImage
    {
        get { return (Microsoft.Maui.Controls.ImageSource)this.GetValue(BackgroundImageProperty); }
        set { this.SetValue(BackgroundImageProperty, value); }
    }

    /// <summary>
    /// Close popup.
    /// </summary>
    /// <param name="sender">sender object.</param>
    /// <param name="e">Event arguments.</param>
    private async void TapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
        // This is an exact, case-sensitive match on "Guest". Every other value, including the
        // empty default, reloads the accounts instead. The loader is left showing on both paths.
        if (this.CalledFromPageName.Equals("Guest"))
        {
            AppUtility.BankflexUtilityImpl?.PushOpenHomeGuest();
        }
        else
        {
            AppUtility.ServiceImpl?.CallAccountService(null, true);
        }
    }

    /// <summary>
    /// Event on background image tap.
    /// </summary>
    /// <param name="sender">sender object.</param>
    /// <param name="e">Event arguments.</param>
    private async void ImgBckgrnd_Tapped(object sender, EventArgs e)
    {
        AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);

        // A guest tap on the background pops pages here, while a tap on the icon calls
        // PushOpenHomeGuest instead. The two handlers do not lead to the same screen.
        if (this.CalledFromPageName.Equals("Guest"))
        {
            // The stack is copied before dispatching, so the index is fixed by the page count at
            // tap time, not when the queued action runs.
            var nav = this.Navigation.NavigationStack.ToList();
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                // The bounds both equal nav.Count - 1, so this loop runs once and removes only the
                // topmost page of the snapshot. The PopAsync below then pops one more, so a guest
                // goes back two levels in total.
                for (int i = nav.Count - 1; i >= nav.Count - 1; i--)
                {
                    this.Navigation.RemovePage(this.Navigation.NavigationStack [ i ]);
                }

                await this.Navigation.PopAsync(false);
            });
            // BeginInvokeOnMainThread only queues the removal, so the loader is hidden before the
            // pages are actually removed or popped.
            AppUtility.BankflexUtilityImpl?.HideLoader();
        }
        else
        {
            AppUtility.ServiceImpl?.CallAccountService(null, true);
        }
    }

    /// <summary>
    /// Close popup.
    /// </summary>
    /// <param name="sender">sender object.</param>
    /// <param name="e">Event arguments.</param>
    private void Button_Clicked(object sender, EventArgs e)
    {
        // The handler carries on only when ShouldBounce returns true for this button's Id. The key
        // is per button, so separate buttons do not affect each other. The sender must be a Button
        // or the cast throws.
        if (!EventDebouncer.ShouldBounce(((Microsoft.Maui.Controls.Button)sender).Id.ToString()))
        {
            return;
        }

        // The loader is shown here and not hidden in this handler.
        AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
        // The OK button always reloads the accounts, whatever CalledFromPageName holds. Only the
        // icon and background taps check for a guest.
        AppUtility.ServiceImpl?.CallAccountService(null, true);
    }
}
