/*
 * Implements a popup menu of account actions. Each tap handler first asks the shared debouncer
 * about the tapped StackLayout's Id, then hides the menu and calls whichever delegate the host
 * assigned. Showing and hiding go through the IsVisible property, which records or clears this
 * menu as AppUtility's shown popup. Bindable properties let the host pass account flags and QR
 * data, and a static helper copies a stream into a byte array.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LorvaVel.Corporate.ViewModel;
using LorvaVel.Shared;
using LorvaVel.Shared.Contracts;
using LorvaVel.Shared.Resources;
using Microsoft.Extensions.DependencyInjection;

namespace LorvaVel.Corporate.Views.UserControls;

public partial class ASContextMenu : ContentView, IMessageTransfer
{
    internal ViewModelBase _vm;
    public static readonly BindableProperty IsMainAccountVisibleProperty = BindableProperty.Create(
      propertyName: "IsMainAccountVisible",
      returnType: typeof(bool),
      declaringType: typeof(OptionMenu),
      defaultValue: default(bool),
       defaultBindingMode: BindingMode.TwoWay);

    public static readonly BindableProperty IshiddenAccountProperty = BindableProperty.Create(
     propertyName: "IshiddenAccount",
     returnType: typeof(bool),
     declaringType: typeof(OptionMenu),
     defaultValue: default(bool),
      defaultBindingMode: BindingMode.TwoWay);

    public bool IsMainAccountVisible
    {
        get { return (bool)GetValue(IsMainAccountVisibleProperty); }
        set { SetValue(IsMainAccountVisibleProperty, value); }
    }
    public bool IshiddenAccount
    {
        get { return (bool)GetValue(IshiddenAccountProperty); }
        set { SetValue(IshiddenAccountProperty, value); }
    }
    public ASContextMenu()
	{
		InitializeComponent();
        CheckPrivilages();
        _vm = new ViewModelBase(Navigation, null); // a control is no page: the view model gets none
        // XAML bindings without their own source resolve against this view model, not against the
        // bindable properties declared here.
        BindingContext = _vm;
    }

    /// <summary>
    /// One-way, so the host supplies the QR data item and changes made here are never pushed back
    /// to the host's binding.
    /// </summary>
    public static readonly BindableProperty QRDataTextProperty = BindableProperty.Create(
      propertyName: "QRDataText",
      returnType: typeof(QRDataItemModel),
      declaringType: typeof(OptionMenu),
      defaultValue: null,
      defaultBindingMode: BindingMode.OneWay);
    public QRDataItemModel QRDataText
    {
        get { return (QRDataItemModel)GetValue(QRDataTextProperty); }
        set { SetValue(QRDataTextProperty, value); }
    }

    private void CheckPrivilages()
    {
        foreach (KeyValuePair<string, string> priv in AppUtility.Privileges)
        {
        }
    }
    

    private async void AccountQR_Tapped(object sender, EventArgs e)
    {
        // The handler goes on only when ShouldBounce returns true for this Id. The cast throws
        // InvalidCastException if the gesture is attached to anything other than a StackLayout.
        if (!Common.EventDebouncer.ShouldBounce(((StackLayout)sender).Id.ToString())) { return; }
        // Unlike the other handlers, this one leaves the menu visible and passes on the original
        // sender and event args.
        OnDelegateSetMainAccount?.Invoke(sender, e);
    }
    
    private void AcctStatement_Tapped(object sender, EventArgs e)
    {
        if (!Common.EventDebouncer.ShouldBounce(((StackLayout)sender).Id.ToString())) { return; }
        // With no delegate assigned, the tap does nothing and the menu stays open.
        if (this.DownloadStatement != null)
        {
            // Hiding comes before the callback, so a callback that shows the menu again leaves it
            // shown.
            this.IsVisible = false;
            this.DownloadStatement();
        }
    }

    public static byte[] ReadFully(Stream input)
    {
        // Copies in chunks of at most 16 KB. For example, a 40,000-byte stream might arrive as
        // reads of 16,384, 16,384 and 7,232 bytes, and then a 0 ends the loop.
        byte[] buffer = new byte[16 * 1024];
        using (MemoryStream ms = new MemoryStream())
        {
            int read;
            while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
            {
                ms.Write(buffer, 0, read);
            }
            // ToArray returns only the bytes written, not the stream's larger internal capacity.
            return ms.ToArray();
        }
    }

    public delegate void SetMain();
    public SetMain SetMainAccount { get; set; }

    public delegate void UnmuteNoti();
    public UnmuteNoti UnmuteNotify { get; set; }

    public delegate void SetVisi();
    public SetVisi SetVisibility { get; set; }

    public delegate void DownloadAccountStatement();
    public DownloadAccountStatement DownloadStatement { get; set; }

    
    private void MainAcct_Tapped(object sender, EventArgs e)
    {
        if (!Common.EventDebouncer.ShouldBounce(((StackLayout)sender).Id.ToString())) { return; }
        if (this.SetMainAccount != null)
        {
            this.IsVisible = false;
            this.SetMainAccount();
        }
    }

    private void HideAccount_Tapped(object sender, EventArgs e)
    {
        if (!Common.EventDebouncer.ShouldBounce(((StackLayout)sender).Id.ToString())) { return; }
        if (this.SetVisibility != null)
        {
            this.IsVisible = false;
            this.SetVisibility();
        }
    }
    public delegate void DelegateSetMainAccount(object sender, EventArgs e);
    public DelegateSetMainAccount OnDelegateSetMainAccount { get; set; }

    public delegate void DelegateSetVisibility(object sender, EventArgs e);

    private void UnmuteNotication_Tapped(object sender, EventArgs e)
    {
        if (!Common.EventDebouncer.ShouldBounce(((StackLayout)sender).Id.ToString())) { return; }
        if (this.UnmuteNotify != null)
        {
            this.IsVisible = false;
            this.UnmuteNotify();
        }
    }

    /// <summary>
    /// Because this hides the base property with new, only assignments through an
    /// ASContextMenu-typed reference update AppUtility.PopupBoxShown.
    /// </summary>
    public new bool IsVisible
    {
        get
        {
            return base.IsVisible;
        }
        set
        {
            base.IsVisible = value;
            // Showing this menu replaces any popup already recorded, and hiding it clears the
            // record even if another popup was recorded later.
            if (value) AppUtility.PopupBoxShown = this;
            else if (!value) AppUtility.PopupBoxShown = null;
        }
    }
}
