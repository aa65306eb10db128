/*
 * Shows a popup menu of delete, edit and transfer actions for a beneficiary. Each tap handler is
 * debounced by the tapped layout's Id. Then, only if the host assigned the matching callback, it
 * hides the menu and forwards the tap. Hiding goes through the shadowing IsVisible, which keeps
 * AppUtility.PopupBoxShown set to the shown menu or null. Two bindable booleans, both false by
 * default, carry the top and bottom arrow flags.
 */
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.ViewModel;
using LorvaVel.Shared;
using LorvaVel.Shared.Contracts;
using System;
using System.Collections.Generic;

namespace LorvaVel.Corporate.Views.UserControls;

public partial class OptionMenuBeneficiary : ContentView, IMessageTransfer
{
    public static readonly BindableProperty IsTopVisibleArrowProperty = BindableProperty.Create(nameof(IsTopVisibleArrow), typeof(bool), typeof(OptionMenuBeneficiary), false);
    public static readonly BindableProperty IsBottomVisibleArrowProperty = BindableProperty.Create(nameof(IsBottomVisibleArrow), typeof(bool), typeof(OptionMenuBeneficiary), false);

    internal ViewModelBase _vm;
    public OptionMenuBeneficiary()
    {
        InitializeComponent();
        CheckPrivilages();
        _vm = new ViewModelBase(this.Navigation, null); // a control is no page: the view model gets none
        this.BindingContext = _vm;
        
    }

    private void CheckPrivilages()
    {
        foreach (var item in AppUtility.Privileges)
        {
        }
    }



    public DeleteBeneficiaryTapped DeleteBeneficiary { get; set; }
    public delegate void DeleteBeneficiaryTapped(object sender, EventArgs e);

    private void Delete_Tapped(object sender, EventArgs e)
    {
        // The sender must be a StackLayout or the cast throws; the handler goes on only when
        // ShouldBounce returns true for that Id.
        if (!EventDebouncer.ShouldBounce(((StackLayout)sender).Id.ToString())) return;
        if (DeleteBeneficiary != null)
        {
            // Hiding first clears AppUtility.PopupBoxShown before the callback runs; with no
            // callback assigned, the tap does nothing and the menu stays open.
            IsVisible = false;
            DeleteBeneficiary(sender, e);
        }
    }

    public EditBeneficiaryTapped EditBeneficiary { get; set; }
    public delegate void EditBeneficiaryTapped(object sender, EventArgs e);

    private void Edit_Tapped(object sender, EventArgs e)
    {

        if (!EventDebouncer.ShouldBounce(((StackLayout)sender).Id.ToString())) return;
        if (EditBeneficiary != null)
        {
            IsVisible = false;
            EditBeneficiary(sender, e);
        }
    }
    public TransferBeneficiaryTapped TransferBeneficiary { get; set; }
    public delegate void TransferBeneficiaryTapped(object sender, EventArgs e);

    private void Transfer_Tapped(object sender, EventArgs e)
    {
        if (!EventDebouncer.ShouldBounce(((StackLayout)sender).Id.ToString())) return;
        if (TransferBeneficiary != null)
        {
            IsVisible = false;
            TransferBeneficiary(sender, e);
        }
    }


    /// <summary>
    /// Hides the base property with new, so only assignments made through this type update
    /// AppUtility.PopupBoxShown; setting it through a ContentView reference or a binding skips that
    /// step.
    /// </summary>
    public new bool IsVisible
    {
        get => base.IsVisible;
        set
        {
            base.IsVisible = value;
            // Hiding any instance clears the shared slot, even when another menu is the one
            // recorded there.
            if (value) AppUtility.PopupBoxShown = this;
            else if (!value) AppUtility.PopupBoxShown = null;
        }
    }
    
    public bool IsTopVisibleArrow
    {
        get => (bool)GetValue(IsTopVisibleArrowProperty);
        set => SetValue(IsTopVisibleArrowProperty, value);
    }

    public bool IsBottomVisibleArrow
    {
        get => (bool)GetValue(IsBottomVisibleArrowProperty);
        set => SetValue(IsBottomVisibleArrowProperty, value);
    }
}
