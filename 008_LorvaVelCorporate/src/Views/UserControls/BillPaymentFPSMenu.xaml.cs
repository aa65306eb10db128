/*
 * Shows a delete menu whose tap, after an EventDebouncer check, hides the menu and runs the
 * caller-set DeleteSchedule delegate. Its shadowed IsVisible registers the view as
 * AppUtility.PopupBoxShown when shown and clears it when hidden.
 */
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.ViewModel;
using LorvaVel.Shared;
using LorvaVel.Shared.Contracts;
using LorvaVel.Shared.Resources;

namespace LorvaVel.Corporate.Views.UserControls;

public partial class BillPaymentFPSMenu : ContentView, IMessageTransfer
{
    internal ViewModelBase _vm;
    public BillPaymentFPSMenu()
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

    public delegate void delDelete();
    public delDelete DeleteSchedule { get; set; }

    private void Delete_Tapped(object sender, EventArgs e)
    {
        // The sender must be a StackLayout, and its Id is the debounce key.
        if (!EventDebouncer.ShouldBounce(((StackLayout)sender).Id.ToString()))
        {
            return;
        }
        if (DeleteSchedule != null)
        {
            // Hiding first means PopupBoxShown is already null when DeleteSchedule runs.
            this.IsVisible = false;
            DeleteSchedule();
        }

    }

    /// <summary>
    /// Because this is declared with new, only assignments through a BillPaymentFPSMenu reference
    /// update PopupBoxShown.
    /// </summary>
    public new bool IsVisible
    {
        get => base.IsVisible;
        set
        {
            base.IsVisible = value;

            if (value == true)
            {

                AppUtility.PopupBoxShown = this;
            }
            else if (value == false)
            {
                AppUtility.PopupBoxShown = null;

            }
        }
    }

}
