/*
 * Shows one standing order's details and lets the user cancel it. The constructor binds the
 * injected view model. On the first navigation, the query attributes copy the order's fields into
 * that view model, and then OnNavigatedTo marks the page as loaded. OnAppearing enables the
 * three-dot menu and wires the menu's delete event to DeleteTemplate. DeleteTemplate sends a
 * cancel request, and its result handler shows an alert on the main thread, pops the page and
 * calls the transfer order service.
 */
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.ViewModel.Transfer.TransferStandingOrder;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Microsoft.Maui;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace LorvaVel.Corporate.Views.Transfer.TransferStandingOrder;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class OrderDetails : ContentPage, IQueryAttributable
{
    internal bool _isInitialised;
    /// <summary>
    /// Shared view model; OnAppearing reassigns it from BindingContext.
    /// </summary>
    internal VMOrderDetails _vm;

    public OrderDetails(VMOrderDetails vm)
    {
        InitializeComponent();
        _vm = vm;
        _vm.RemoveSafeAreaInset(this);
        BindingContext = _vm;

    }

    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        // IsLoadedFirstTime is only set in OnNavigatedTo, so the field copy runs until the first
        // navigation completes; later calls only reset the status bar color.
        if (!_vm.IsLoadedFirstTime)
        {

            if (query != null)
            {
                // Only an OrderDetailModel under key "170" replaces DetailModel; otherwise the
                // copy below reads whatever DetailModel already holds.
                if (query.ContainsKey("170") && query["170"] is OrderDetailModel)
                {
                    _vm.DetailModel = query["170"] as OrderDetailModel;
                }

                // Flattens the model into separate view-model properties so the page binds to them
                // individually.
                _vm.ReferenceNumber = _vm.DetailModel.ReferenceNumber;
                _vm.Amount = _vm.DetailModel.Amount;
                _vm.RecurringDate = _vm.DetailModel.RecurringDate;
                _vm.AccountFrom = _vm.DetailModel.AccountFrom;
                _vm.AccountTo = _vm.DetailModel.AccountTo;
                _vm.ReceiverName = _vm.DetailModel.ReceiverName;
                _vm.Frequency = _vm.DetailModel.Frequency;
                _vm.RecurringDay = _vm.DetailModel.RecurringDay;
                _vm.StartOn = _vm.DetailModel.StartOn;
                _vm.EndOn = _vm.DetailModel.EndOn;
                _vm.Note = _vm.DetailModel.Note;
            }
            InitializeUIElement();
        }

        RestoreOriginalStatusBarColor();
    }

    protected override void OnNavigatedTo(NavigatedToEventArgs args)
    {
        base.OnNavigatedTo(args);
        if (!_vm.IsLoadedFirstTime)
        {
            // Set once here, this flag stops ApplyQueryAttributes from overwriting the fields on
            // later navigations.
            _vm.IsLoadedFirstTime = true;
            AppUtility.DrarariaUtilityImpl.HideLoader();
        }
    }

    private void RestoreOriginalStatusBarColor()
    {

        try
        {
            // Any failure in the lookup or cast is swallowed, leaving the status bar at its
            // current color.
            statusBar.StatusBarColor = (Microsoft.Maui.Graphics.Color)AppUtility.MergedDictionaries["Colors"]["lipstick"];
        }
        catch
        {
        }
    }
    public void InitializeUIElement()
    {

    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
        if (BindingContext != null)
        {
            // The as-cast yields null if the binding context is another type.
            _vm = BindingContext as VMOrderDetails;
            _vm.Is3DotsVisible = true;
        }

        if (!_isInitialised)
        {
            _isInitialised = true;
        }
        // Removing before adding keeps exactly one DeleteTemplate handler however often the page
        // appears, so one tap sends one cancel request.
        Menuoption.DelTemplate -= DeleteTemplate;
        Menuoption.DelTemplate += DeleteTemplate;
    }
    private async void DeleteTemplate()
    {
        blurbackground.IsVisible = false;
        AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);
        // The request is a collection with a single dictionary: key "1017" set to "62" and key
        // "1903" set to the order's reference number.
        ObservableCollection<Dictionary<string, string>> cbaRequest = new ObservableCollection<Dictionary<string, string>>();
        Dictionary<string, string> reqParams = new Dictionary<string, string>();
        reqParams.Add("1017", "62");
        reqParams.Add("1903", _vm.ReferenceNumber);
        cbaRequest.Add(reqParams);
        NativeMBCancelTemplateStandingOrderResult(await AppUtility.WebServiceManager.NativeMBCancelTransferToSameBankSIAsync(cbaRequest));
    }

    public void NativeMBCancelTemplateStandingOrderResult(IList<BFDictionary<string, string>> rlist)
    {
        var stat = Common.Utility.CheckForException(rlist, this);
        IList<BFDictionary<string, string>> parsedResponse = rlist;

        // The response handling touches UI, so it is marshalled to the main thread.
        MainThread.BeginInvokeOnMainThread(async () =>
        {
            if (stat)
            {
                // The response entry whose "1017" is "STANDING_ORDER_CANCEL" carries the status
                // under "1105"; SingleOrDefault throws if more than one such entry exists.
                if (parsedResponse.Any(x => "STANDING_ORDER_CANCEL".Equals(x["1017"])))
                {
                    var result = parsedResponse.Where(x => "STANDING_ORDER_CANCEL".Equals(x["1017"])).SingleOrDefault();
                    // "Processed" shows the deleted alert and clears AppUtility.OrderDetails; any
                    // other status, for example "InProcess", shows the not-deleted message with
                    // the status appended, giving "<message> InProcess".
                    if (result["1105"].Equals("Processed"))
                    {
                        await AppUtility.DrarariaUtilityImpl?.ShowDrarariaAlert(AppUtility.GetResouceValueForChannel("drararia"), DraraRiaResx.standingorder_Deleted_information, DraraRiaResx.btnOk);
                        AppUtility.OrderDetails = null;
                    }
                    else if (result["1105"].Equals("InProcess"))
                    {
                        await AppUtility.DrarariaUtilityImpl?.ShowDrarariaAlert(AppUtility.GetResouceValueForChannel("drararia"), DraraRiaResx.standingorder_Not_Deleted_information + " " + result["1105"], DraraRiaResx.btnOk);
                    }
                    else
                    {
                        await AppUtility.DrarariaUtilityImpl?.ShowDrarariaAlert(AppUtility.GetResouceValueForChannel("drararia"), DraraRiaResx.standingorder_Not_Deleted_information + " " + result["1105"], DraraRiaResx.btnOk);
                    }

                }
            }
            else
            {
                AppUtility.DrarariaUtilityImpl?.HideLoader();
            }

            // Runs on every outcome, including when no cancel entry was found: the page closes and
            // the order list service is called.
            this.Navigation.PopAsync();
            AppUtility.ServiceImpl?.CallTransferOrderService();
        });

    }

    private void blurTapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        // The debouncer is keyed by the tapped element's Id; the body runs only when ShouldBounce
        // returns true.
        if (EventDebouncer.ShouldBounce(((Element)sender).Id.ToString()))
        {
            Menuoption.IsVisible = false;
            blurbackground.IsVisible = false;
        }
    }
    private async void Menuoption_Clicked(object sender, EventArgs e)
    {
        if (EventDebouncer.ShouldBounce(((Element)sender).Id.ToString()))
        {
            await Menuoption.ScaleTo(1, 5, Easing.CubicInOut);
            Menuoption.IsVisible = !Menuoption.IsVisible;
            // The overlay follows the menu's visibility, so tapping the visible overlay closes
            // both.
            blurbackground.IsVisible = Menuoption.IsVisible;
        }
    }
    /// <summary>
    /// Same toggle as Menuoption_Clicked but without debouncing, for callers outside the page.
    /// </summary>
    public async void LaunchOptionMenu()
    {
        await Menuoption.ScaleTo(1, 5, Easing.CubicInOut);
        Menuoption.IsVisible = !Menuoption.IsVisible;
        blurbackground.IsVisible = Menuoption.IsVisible;
    }
}
