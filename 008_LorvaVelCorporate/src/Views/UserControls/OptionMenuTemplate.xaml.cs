/*
 * A popup options menu that lets its host delete, transfer or rename a template through callback
 * properties. Each tap handler debounces, then hides the menu and invokes the matching callback if
 * one is assigned. Showing or hiding through the redeclared IsVisible records or clears this
 * control in the shared AppUtility.PopupBoxShown slot. Two bindable flags expose top and bottom
 * arrow visibility.
 */
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.ViewModel;
using LorvaVel.Shared;
using LorvaVel.Shared.Contracts;
using LorvaVel.Shared.Resources;
using System.Runtime.CompilerServices;

namespace LorvaVel.Corporate.Views.UserControls;

public partial class OptionMenuTemplate : IMessageTransfer
{
    internal ViewModelBase _vm;
    public delegate void DeleteTemplate();
    public delegate void TransferFromTemplate();
    public delegate void RenameTemplate();

    public OptionMenuTemplate()
	{
		InitializeComponent();
        CheckPrivilages();
       
        _vm = new ViewModelBase(Navigation, null); // a control is no page: the view model gets none
        BindingContext = _vm;
    }

    private void CheckPrivilages()
    {
        foreach (KeyValuePair<string, string> item in AppUtility.Privileges)
        {
        }
    }

    private void Delete_Tapped(object? sender, EventArgs e)
    {
        // The sender must be a StackLayout, or the cast throws. The tap proceeds only when
        // ShouldBounce returns true for the key built from that element's Id.
        if (!EventDebouncer.ShouldBounce(((StackLayout)sender).Id.ToString())) return;
        if (DelTemplate != null)
        {
            // Hiding first clears AppUtility.PopupBoxShown before the callback runs. Any popup the
            // callback shows then stays registered instead of being cleared afterwards.
            IsVisible = false;
            DelTemplate();
        }
    }

    public DeleteTemplate? DelTemplate
    {
        get; set;
    }
    public TransferFromTemplate? TransFrmTemplate
    {

        get; set;
    }
    private void Transfer_Tapped(object? sender, EventArgs e)
    {
        if (!EventDebouncer.ShouldBounce(((StackLayout)sender).Id.ToString())) return;
        if (TransFrmTemplate != null)
        {
            IsVisible = false;
            TransFrmTemplate();
        }
    }
    /// <summary>
    /// This hides the base property, so only writes through an OptionMenuTemplate-typed reference
    /// update PopupBoxShown. Bindings or writes through the base type bypass it.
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
            if (value)
            {
                AppUtility.PopupBoxShown = this;
            }
            else if (!value)
            {
                AppUtility.PopupBoxShown = null;
            }
        }
    }


    private void Rename_Tapped(object? sender, EventArgs e)
    {
        if (!EventDebouncer.ShouldBounce(((StackLayout)sender).Id.ToString())) return;
        if (RenmTemplate != null)
        {

            IsVisible = false;
            RenmTemplate();
        }
    }

    public RenameTemplate? RenmTemplate
    {

        get; set;
    }

    /// <summary>
    /// Both arrow flags default to false and bind one way.
    /// </summary>
    public static readonly BindableProperty IsTopVisibleArrowProperty =
    BindableProperty.Create(
       nameof(IsTopVisibleArrow),
       typeof(bool),
       typeof(OptionMenuTemplate),
       defaultValue: false
       , BindingMode.OneWay);

    public bool IsTopVisibleArrow
    {
        get { return (bool)GetValue(IsTopVisibleArrowProperty); }
        set { SetValue(IsTopVisibleArrowProperty, value); }
    }
    public static readonly BindableProperty IsBottomVisibleArrowProperty =
    BindableProperty.Create(
       nameof(IsBottomVisibleArrow),
       typeof(bool),
       typeof(OptionMenuTemplate),
       defaultValue: false
       , BindingMode.OneWay);

    public bool IsBottomVisibleArrow
    {
        get { return (bool)GetValue(IsBottomVisibleArrowProperty); }
        set { SetValue(IsBottomVisibleArrowProperty, value); }
    }
}
