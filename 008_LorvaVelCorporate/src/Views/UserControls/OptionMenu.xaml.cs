/*
 * Pop-up options menu for an account or loan: bindable flags choose which options the host shows,
 * and two flags switch option labels between hide/unhide and mute/unmute text. Each option's tap
 * handler goes through EventDebouncer, closes the menu, then calls a delegate the host assigned,
 * so the host page does the actual work. Opening and closing go through the hiding IsVisible
 * property, which records this menu in AppUtility.PopupBoxShown while shown and clears it on
 * close. The constructor creates a ViewModelBase and makes it the binding context for the
 * control's XAML.
 */
using System;
using LorvaVel.Corporate.Common;
using LorvaVel.Shared;
using LorvaVel.Shared.Contracts;
using LorvaVel.Shared.Resources;
using Microsoft.Maui.Controls.Xaml;

namespace LorvaVel.Corporate.Views.UserControls;

public partial class OptionMenu : ContentView, IMessageTransfer
{

    #region Bindable Properties

    /// <summary>
    /// Like the other Is...Visible flags below, this defaults to false, so the option stays hidden
    /// until the host sets it to true.
    /// </summary>
    public static readonly BindableProperty IsAcctStatementVisibleProperty = BindableProperty.Create(nameof(IsAcctStatementVisible),
        typeof(bool), typeof(OptionMenu),
        false, BindingMode.OneWay);

    public bool IsAcctStatementVisible
    {
        get => (bool)GetValue(IsAcctStatementVisibleProperty);
        set => SetValue(IsAcctStatementVisibleProperty, value);
    }

    public static readonly BindableProperty IsAccountOperationVisibleProperty = BindableProperty.Create(nameof(IsAccountOperationVisible),
        typeof(bool), typeof(OptionMenu),
        false, BindingMode.OneWay);

    public bool IsAccountOperationVisible
    {
        get => (bool)GetValue(IsAccountOperationVisibleProperty);
        set => SetValue(IsAccountOperationVisibleProperty, value);
    }

    public static readonly BindableProperty IsLoanOperationVisibleProperty = BindableProperty.Create(nameof(IsLoanOperationVisible),
        typeof(bool), typeof(OptionMenu),
        false, BindingMode.OneWay);

    public bool IsLoanOperationVisible
    {
        get => (bool)GetValue(IsLoanOperationVisibleProperty);
        set => SetValue(IsLoanOperationVisibleProperty, value);
    }

    public static readonly BindableProperty IsLoanScheduleVisibleProperty = BindableProperty.Create(nameof(IsLoanScheduleVisible),
        typeof(bool), typeof(OptionMenu),
        false, BindingMode.OneWay);

    public bool IsLoanScheduleVisible
    {
        get => (bool)GetValue(IsLoanScheduleVisibleProperty);
        set => SetValue(IsLoanScheduleVisibleProperty, value);
    }

    public static readonly BindableProperty IsMainAccountVisibleProperty = BindableProperty.Create(nameof(IsMainAccountVisible),
        typeof(bool), typeof(OptionMenu),
        false, BindingMode.OneWay);

    public bool IsMainAccountVisible
    {
        get => (bool)GetValue(IsMainAccountVisibleProperty);
        set => SetValue(IsMainAccountVisibleProperty, value);
    }

    public static readonly BindableProperty IsHideOptionVisibleProperty = BindableProperty.Create(nameof(IsHideOptionVisible),
        typeof(bool), typeof(OptionMenu),
        false, BindingMode.OneWay);

    public static readonly BindableProperty IsMuteNotificationOptionVisibleProperty = BindableProperty.Create(nameof(IsMuteNotificationOptionVisible),
        typeof(bool), typeof(OptionMenu),
        false, BindingMode.OneWay);

    public bool IsHideOptionVisible
    {
        get => (bool)GetValue(IsHideOptionVisibleProperty);
        set => SetValue(IsHideOptionVisibleProperty, value);
    }


    public bool IsMuteNotificationOptionVisible
    {
        get => (bool)GetValue(IsMuteNotificationOptionVisibleProperty);
        set => SetValue(IsMuteNotificationOptionVisibleProperty, value);
    }

  
    /// <summary>
    /// Unlike the visibility flags above, this defaults to true, so it is on unless the host turns
    /// it off.
    /// </summary>
    public static readonly BindableProperty IsAccountQRProperty = BindableProperty.Create(nameof(IsAccountQR),
    typeof(bool), typeof(OptionMenu),
    true, BindingMode.OneWay);

    public bool IsAccountQR
    {
        get => (bool)GetValue(IsAccountQRProperty);
        set => SetValue(IsAccountQRProperty, value);
    }


    public static readonly BindableProperty IshiddenAccountProperty =
        BindableProperty.Create(propertyName: nameof(IshiddenAccount),
            returnType: typeof(bool), declaringType: typeof(OptionMenu),
            defaultValue: false, propertyChanged: HiddenAccountPropertyChanged);

    /// <summary>
    /// Sets the text of the XAML label named UnhideAccount: true gives the unhide text, false the
    /// hide text. If no element by that name exists, or it is not a Label, nothing changes. The
    /// callback runs only when the value actually changes, so at the default false the label keeps
    /// whatever text the XAML gave it.
    /// </summary>
    private static void HiddenAccountPropertyChanged(BindableObject bindable, object oldValue, object newValue)
    {
        var current = bindable as OptionMenu;
        if (current is not null)
        {
            if (current.FindByName("UnhideAccount") is Label lbl)
            {
                var val = Convert.ToBoolean(newValue);
                lbl.Text = (val) ? BankFlexResx.label_unhide_account : BankFlexResx.label_hide_account;
            }
        }
    }

    public bool IshiddenAccount
    {
        get => (bool)GetValue(IshiddenAccountProperty);
        set => SetValue(IshiddenAccountProperty, value);
    }

    public static readonly BindableProperty IsNotificationMutedProperty =
       BindableProperty.Create(propertyName: nameof(IsNotificationMuted),
           returnType: typeof(bool), declaringType: typeof(OptionMenu),
           defaultValue: false, propertyChanged: NotificationMutedPropertyChanged);

    /// <summary>
    /// Same scheme as the hidden-account callback: true (muted) shows the turn-on text on the
    /// UnmuteNotification label, false shows the turn-off text.
    /// </summary>
    private static void NotificationMutedPropertyChanged(BindableObject bindable, object oldValue, object newValue)
    {
        var current = bindable as OptionMenu;
        if (current is not null)
        {
            if (current.FindByName("UnmuteNotification") is Label lbl)
            {
                var val = Convert.ToBoolean(newValue);
                lbl.Text = (val) ? BankFlexResx.label_turn_on_notification : BankFlexResx.label_turn_off_notification;
            }
        }
    }

    public bool IsNotificationMuted
    {
        get => (bool)GetValue(IsNotificationMutedProperty);
        set => SetValue(IsNotificationMutedProperty, value);
    }

    #endregion

    /// <summary>
    /// Internal, so other code in the assembly can reach the same view model the constructor
    /// installs as BindingContext.
    /// </summary>
    internal ViewModel.ViewModelBase _vm;

    /// <summary>
    /// InitializeComponent must run first so the named XAML elements exist before anything looks
    /// them up; the binding context is assigned last.
    /// </summary>
    public OptionMenu()
    {
        InitializeComponent();

        _vm = new ViewModel.ViewModelBase(Navigation, null); // a control is no page: the view model gets none

        CheckPrivilages();

        BindingContext = _vm;
    }

    #region access Bindable Properties

    /// <summary>
    /// TwoWay, so a value set on the control is written back to the bound source; the default is
    /// null.
    /// </summary>
    public static readonly BindableProperty QRDataTextProperty = BindableProperty.Create(nameof(QRDataText),
        typeof(QRDataItemModel), typeof(OptionMenu),
        null, BindingMode.TwoWay);

    public QRDataItemModel QRDataText
    {
        get => (QRDataItemModel)GetValue(QRDataTextProperty);
        set => SetValue(QRDataTextProperty, value);
    }

    #endregion


    void CheckPrivilages()
    {
        foreach (var item in AppUtility.Privileges)
        {

        }
    }



    /// <summary>
    /// Unlike the other handlers, this one closes the menu even when no handler is assigned, and it
    /// passes the original sender and event args on to the host.
    /// </summary>
    private async void AccountQR_Tapped(object sender, EventArgs e)
    {
        // The debounce key is the tapped StackLayout's Id, a Guid, so each option is throttled on
        // its own; a false result drops the tap. The cast throws if the handler is attached to
        // anything other than a StackLayout.
        if (!EventDebouncer.ShouldBounce(((StackLayout)sender).Id.ToString()))
            return;

        IsVisible = false;

        OnDelegateSetMainAccount?.Invoke(sender, e);
    }

    /// <summary>
    /// Pattern shared by the handlers below: with no delegate assigned, the tap is ignored and the
    /// menu stays open. With one, the menu closes first, so AppUtility.PopupBoxShown is already
    /// null when the callback runs.
    /// </summary>
    private void AcctStatement_Tapped(object sender, EventArgs e)
    {
        if (!EventDebouncer.ShouldBounce(((StackLayout)sender).Id.ToString()))
            return;

        if (DownloadStatement != null)
        {
            IsVisible = false;
            DownloadStatement.Invoke();
        }
    }

    private void LoanSchedule_Tapped(object sender, EventArgs e)
    {
        if (!EventDebouncer.ShouldBounce(((StackLayout)sender).Id.ToString()))
            return;

        if (DownloadSchedule != null)
        {
            IsVisible = false;
            DownloadSchedule.Invoke();
        }
    }

    private void LoanOperation_Tapped(object sender, EventArgs e)
    {
        if (!EventDebouncer.ShouldBounce(((StackLayout)sender).Id.ToString()))
            return;

        if (LoanOperationTapped != null)
        {
            IsVisible = false;
            LoanOperationTapped.Invoke();
        }
    }

    private void AccountOperation_Tapped(object sender, EventArgs e)
    {
       
        if (!EventDebouncer.ShouldBounce(((StackLayout)sender).Id.ToString()))
            return;

        if (AccountOperationTapped != null)
        {
            IsVisible = false;
            AccountOperationTapped.Invoke();
        }
    }
   
    private void AcctSummary_Tapped(object sender, EventArgs e)
    {
        if (!EventDebouncer.ShouldBounce(((StackLayout)sender).Id.ToString()))
            return;

        if (SummaryAccountTapped != null)
        {
            IsVisible = false;
            SummaryAccountTapped.Invoke();
        }
    }

    /// <summary>
    /// Copies a stream from its current position to its end into a byte array, 16 KB at a time;
    /// Read may return fewer bytes than asked for, and only 0 ends the loop. A 40,000-byte stream
    /// might be read as 16384, 16384 and 7232 bytes, then 0. The input stream is not disposed here.
    /// </summary>
    public static byte[] ReadFully(Stream input)
    {
        var buffer = new byte[16384];
        using (MemoryStream ms = new MemoryStream())
        {
            int read;
            while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
            {
                ms.Write(buffer, 0, read);
            }
            return ms.ToArray();
        }
    }

    #region set delegates

    /// <summary>
    /// Host callbacks, one per option. Each is a plain settable property rather than an event, so
    /// assigning one replaces the previous handler, and a null one disables its option's action.
    /// </summary>
    public delegate void SetMain();
    public SetMain SetMainAccount { get; set; }

    public delegate void SetVisi();
    public SetVisi SetVisibility { get; set; }

    public delegate void DownloadAccountStatement();
    public DownloadAccountStatement DownloadStatement { get; set; }

    public delegate void DownloadLoanSchedule();
    public DownloadLoanSchedule DownloadSchedule { get; set; }

    public delegate void AccountOperationEvnt();
    public AccountOperationEvnt AccountOperationTapped { get; set; }


    public delegate void LoanOperationEvnt();
    public LoanOperationEvnt LoanOperationTapped { get; set; }

    public delegate void SummaryAccount();
    public SummaryAccount SummaryAccountTapped { get; set; }

    public delegate void UnmuteNoti();
    public UnmuteNoti UnmuteNotify { get; set; }

    #endregion

    private void MainAcct_Tapped(object sender, EventArgs e)
    {
        if (!EventDebouncer.ShouldBounce(((StackLayout)sender).Id.ToString())) return;

        if (SetMainAccount != null)
        {
            IsVisible = false;
            SetMainAccount.Invoke();
        }
    }

    /// <summary>
    /// The label text follows IshiddenAccount, not this tap, so the host must update that property
    /// for the hide/unhide wording to change.
    /// </summary>
    private void UnhideAccount_Tapped(object sender, EventArgs e)
    {
        if (!EventDebouncer.ShouldBounce(((StackLayout)sender).Id.ToString())) return;

        if (SetVisibility != null)
        {
            IsVisible = false;
            SetVisibility.Invoke();
        }
    }

    public delegate void DelegateSetMainAccount(object sender, EventArgs e);
    public DelegateSetMainAccount OnDelegateSetMainAccount { get; set; }

    /// <summary>
    /// As with hiding, the wording follows IsNotificationMuted, which the host has to update after
    /// handling UnmuteNotify.
    /// </summary>
    private void UnmuteNotication_Tapped(object sender, EventArgs e)
    {
        if (!EventDebouncer.ShouldBounce(((StackLayout)sender).Id.ToString())) return;

        if (UnmuteNotify != null)
        {
            IsVisible = false;
            UnmuteNotify.Invoke();
        }
    }

    /// <summary>
    /// Hides the inherited IsVisible with new, so the AppUtility.PopupBoxShown bookkeeping runs
    /// only when the property is set through an OptionMenu-typed reference. XAML or code that sets
    /// it through a base type changes visibility without updating the registry.
    /// </summary>
    public new bool IsVisible
    {
        set
        {
            base.IsVisible = value;
            if (value)
            {
                // Registers this menu as the currently shown popup; this replaces any earlier
                // entry.
                AppUtility.PopupBoxShown = this;
            }
            else if (!value)
            {
                AppUtility.PopupBoxShown = null;
            }
        }

        get => base.IsVisible;
    }
}
