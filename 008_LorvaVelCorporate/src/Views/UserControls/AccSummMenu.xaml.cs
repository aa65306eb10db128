/*
 * A menu view bound to its own view model that offers a tap-to-hide-account option through the
 * HiddenAccount callback. A tap passing EventDebouncer.ShouldBounce hides the menu, then runs the
 * callback. The IsVisible setter keeps AppUtility.PopupBoxShown pointing at this menu while shown
 * and null once hidden.
 */
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.ViewModel;
using LorvaVel.Shared;
using LorvaVel.Shared.Contracts;
using LorvaVel.Shared.Resources;

namespace LorvaVel.Corporate.Views.UserControls;

public partial class AccSummMenu : ContentView, IMessageTransfer
{
    internal ViewModelBase _vm;
    public delegate void DelegateViewHiddenAccount(object sender, EventArgs e);

    public AccSummMenu()
    {
        InitializeComponent();
        _vm = new ViewModelBase(Navigation, null); // a control is no page: the view model gets none
        BindingContext = _vm;
    }
    public static readonly BindableProperty MenuDataProperty =
        BindableProperty.Create("MenuData", typeof(MenuDataModel), typeof(OptionMenu), null,
            BindingMode.OneWay, null, null);

    public MenuDataModel MenuData
    {
        get => (MenuDataModel)GetValue(MenuDataProperty);
        set => SetValue(MenuDataProperty, value);
    }

    public delegate void viewHidden();
    public viewHidden HiddenAccount { get; set; }

    private void ViewHiddenAccount_Tapped(object sender, EventArgs e)
    {
        if (EventDebouncer.ShouldBounce((sender as StackLayout).Id.ToString()))
        {
            if (HiddenAccount != null)
            {
                // Hiding first clears AppUtility.PopupBoxShown before the callback runs.
                IsVisible = false;
                HiddenAccount();
            }
        }
    }

    /// <summary>
    /// Because this uses new rather than override, only calls made through an AccSummMenu reference
    /// update PopupBoxShown.
    /// </summary>
    public new bool IsVisible
    {
        get => base.IsVisible;
        set
        {
            base.IsVisible = value;
            if (value)
                AppUtility.PopupBoxShown = this;
            else if (!value)
                AppUtility.PopupBoxShown = null;
        }
    }
}
