/*
 * Runs the page that filters authorization items by transaction status and instruction status,
 * shows signature-check popups, and routes tapped payees to detail pages. The constructor makes
 * one view model the binding context of the page and of both filter grids, then wires the three
 * dropdown popups to shared dismiss handlers. Tap handlers work as open/close pairs: they switch
 * the visibility of named page elements and set view-model flags such as IsCheckSignature,
 * IsPopupCheckSignature and the filter-open flags, and later handlers read those flags to decide
 * what to close. Opening a filter grid also starts a background refresh of its data. OnAppearing
 * reloads the view model each time, keeping the page's filter models only after a completed refer
 * action.
 */
using LorvaVel.Corporate.ViewModel.Authorization;
//using LorvaVel.Corporate.ViewModel.Payments; // namespace not in this program
//using LorvaVel.Corporate.ViewModels.DomesticPayments; // namespace not in this program
using LorvaVel.Shared;
//using LorvaVel.Shared.ApplicationConstants; // namespace not in this program
using static LorvaVel.Shared.AppUtility;
using LorvaVel.Shared.Models;
using CommunityToolkit.Maui.Core.Extensions;
using CommunityToolkit.Maui.Extensions;
using CommunityToolkit.Maui.Views;
using AbstractModels = LorvaVel.Shared.Models;
using Microcharts;
using Microsoft.Extensions.Logging;
using Microsoft.Maui.Controls.Xaml;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using ResourceCommon = LorvaVel.Shared.AppUtility.ResourceExtension;

namespace LorvaVel.Corporate.Authorization;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class MaintainAuthorization : ContentPage, IQueryAttributable
{
    /// <summary>
    /// Page-held filter models; OnAppearing copies them into the view model only when
    /// IsReferActionComplete is set, and otherwise sets the view model's filters to null.
    /// </summary>
    public TransactionStatusFilterModel TransactionStatusFilterModelData { get; set; }
    public InstructionStatusFilterModel InstructionStatusFilterModelData { get; set; }

    #region PickerSource

    /// <summary>
    /// Dropdown sources, each an ObservableCollection built from a fresh AccountFilterConstants
    /// list when the page is constructed.
    /// </summary>
    public ObservableCollection<PopupDropDownModel> ServiceTypeList =
        new(LorvaVel.Shared.AppUtility.Authorisation.AccountFilterConstants.GetServiceTypeList());
    public ObservableCollection<PopupDropDownModel> StatusList =
        new(LorvaVel.Shared.AppUtility.Authorisation.AccountFilterConstants.GetTransctionStatusList());
    public ObservableCollection<PopupDropDownModel> InstructionsStatusList =
        new(LorvaVel.Shared.AppUtility.Authorisation.AccountFilterConstants.GetInstructionStatusList());


    #endregion


    /// <summary>
    /// The order of steps matters: named elements such as the grids and popups are assigned only by
    /// InitializeComponent, so every step that touches them comes after it.
    /// </summary>
    public MaintainAuthorization(MaintainAuthorizationViewModel _vm)
    {
        // The page and the vm field share one view model instance, which is set before any handler
        // can use vm.
        BindingContext = vm = _vm;
        vm.SetNavigation(BindingContext as MaintainAuthorizationViewModel, this.Navigation, Constants.MaintainAuthorizationPage);
        InitializeComponent();
        // Setting vm = _vm again leaves vm unchanged; only the grid binding contexts are new.
        transactionStatusFilterGrid.BindingContext = vm = _vm;
        instructionStatusFilterGrid.BindingContext = vm = _vm;
        _vm.LoadBundle();
        // Runs after LoadBundle, so the dropdowns get their closed state and handlers only once
        // the view model is loaded.
        InitialisePopUps();
        NavBarView.HamburgerMenuTapped += HamburgerMenu_Tapped;
    }

    /// <summary>
    /// Closes an open signature check. A tapped Frame while a popup check is showing closes only
    /// the section named by its StyleId. Otherwise, when the page-level check is open, null closes
    /// both sections. A Frame tap with no popup check still falls through to the IsCheckSignature
    /// test.
    /// </summary>
    private void MaintainAuthorization_OnPopupTapped(object sender, TappedEventArgs e)
    {
        if (sender is Frame f)
        { if (vm.IsPopupCheckSignature) {
                PopupFrame(f.StyleId, vm);
                return;
            }
        
        }

        if (vm.IsCheckSignature)
        {
            PopupFrame(null, vm);
        }
    }

    /// <summary>
    /// The sender string picks the section: "transactionStatusFilterFrame" or
    /// "instructionStatusFilterFrame" runs one block, null runs both, and any other value changes
    /// nothing. Each block greys out and disables Approve, closes its signature popup, clears both
    /// check flags, shows checkSignaturePopup again, hides its filter grid and clears its open
    /// flag. Both callers pass vm, so _vm and vm are the same instance.
    /// </summary>
    private void PopupFrame(string sender, MaintainAuthorizationViewModel _vm)
    {
        if (sender == "transactionStatusFilterFrame" || sender == null)
        {
            vm.IsApproveButtonEnable = false;
            vm.ApproveButtonColor = Colors.LightGray;
            // Only the two signature popups are null-checked before they are closed; the other
            // elements are used directly.
            if (checkSignatureTransactionPopUp != null)
            {
                checkSignatureTransactionPopUp.IsVisible = false;
                checkSignatureTransactionPopUp.IsOpen = false;
            }
            checkSignaturePopupView.IsVisible = false;
            _vm.IsCheckSignature = false;
            _vm.IsPopupCheckSignature = false;
            checkSignaturePopup.IsVisible = true;
       
            transactionStatusFilterGrid.IsVisible = false;
            _vm.IsTransactionStatusFilterPopUpIsOpen = false;
        }

        if (sender == "instructionStatusFilterFrame" || sender == null)
        {
            instructionStatusFilterGrid.IsVisible = false;
            vm.IsApproveButtonEnable = false;
            vm.ApproveButtonColor = Colors.LightGray;
        
            if (checkSignatureInstructionStatusPopUp != null)
            {
                checkSignatureInstructionStatusPopUp.IsVisible = false;
                checkSignatureInstructionStatusPopUp.IsOpen = false;
            }
            checkSignaturePopupView.IsVisible = false;
            _vm.IsCheckSignature = false;
            _vm.IsPopupCheckSignature = false;
            checkSignaturePopup.IsVisible = true;

            instructionStatusFilterGrid.IsVisible = false;
            _vm.IsInstructionStatusFilterPopUpOpen = false;
        }
    }

    private void HamburgerMenu_Tapped(object sender, TappedEventArgs e)
    {
        HamburgerFunction.OpenHamburgerMenu();
    }

    /// <summary>
    /// All three dropdowns start closed with offset 1 and share the same two dismiss handlers.
    /// OutsideTouched goes to the TappedEventArgs handler and the back-button event goes to the
    /// EventArgs one, which also resets offsets. Each dropdown has its own SelectionDone.
    /// </summary>
    private void InitialisePopUps()
    {
        popupDropDownshowResultType.IsOpen = false;
        popupDropDownshowResultType.BaseVerticalOffset = 1;
        popupDropDownshowResultType.OutsideTouched += PopupInputViewDropDownDropDownTapped;
        popupDropDownshowResultType.OutsideBackButtonTouched += PopupInputViewDropDownTapped;
        popupDropDownshowResultType.SelectionDone += PopupDropDownshowResultType_SelectionDone;

        popupDropDownshowResultStatus.IsOpen = false;
        popupDropDownshowResultStatus.BaseVerticalOffset = 1;
        popupDropDownshowResultStatus.OutsideTouched += PopupInputViewDropDownDropDownTapped;
        popupDropDownshowResultStatus.OutsideBackButtonTouched += PopupInputViewDropDownTapped;
        popupDropDownshowResultStatus.SelectionDone += PopupDropDownshowResultStatus_SelectionDone;

        popupDropDownshowResultInstruction.IsOpen = false;
        popupDropDownshowResultInstruction.BaseVerticalOffset = 1;
        popupDropDownshowResultInstruction.OutsideTouched += PopupInputViewDropDownDropDownTapped;
        popupDropDownshowResultInstruction.OutsideBackButtonTouched += PopupInputViewDropDownTapped;
        popupDropDownshowResultInstruction.SelectionDone += PopupDropDownshowResultInstruction_SelectionDone;

    }

    #region Popup Dropdown Event

    /// <summary>
    /// The type dropdown feeds the transaction status selection. The old item is unmarked before
    /// the null check, so a close with no pick leaves nothing marked. A pick is marked within
    /// TransactionStatusItemSource and stored. The grid is hidden even when the sender is not an
    /// ItemSelectorPopup.
    /// </summary>
    private void PopupDropDownshowResultType_SelectionDone(object sender, EventArgs e)
    {
        if (sender is ItemSelectorPopup popup)
        {
            var popupSelectedItem = popup.SelectedItem as PopupDropDownModel;
            // Needs TransactionStatusItemSelected to be non-null; a null value throws here.
            vm.TransactionStatusItemSelected.IsSelected = false;

            if (popupSelectedItem != null)
            {
                Shared.AppUtility.Authorisation.AccountFilterConstants.SetSelectedItem(popupSelectedItem, vm.TransactionStatusItemSource);
                vm.TransactionStatusItemSelected = popupSelectedItem;
            }
        }
        transactionStatusFilterGrid.IsVisible = false;
        vm.IsTransactionStatusFilterPopUpIsOpen = false;
    }

    /// <summary>
    /// The status dropdown updates InstructionStatusItemSelected through the same unmark-then-mark
    /// steps, then hides the instruction filter grid and clears its open flag.
    /// </summary>
    private void PopupDropDownshowResultStatus_SelectionDone(object sender, EventArgs e)
    {
        if (sender is ItemSelectorPopup popup)
        {

            var popupSelectedItem = popup.SelectedItem as PopupDropDownModel;
            vm.InstructionStatusItemSelected.IsSelected = false;

            if (popupSelectedItem != null)
            {
                Shared.AppUtility.Authorisation.AccountFilterConstants.SetSelectedItem(popupSelectedItem, vm.InstructionStatusItemSource);
                vm.InstructionStatusItemSelected = popupSelectedItem;
            }
        }

        instructionStatusFilterGrid.IsVisible = false;
        vm.IsInstructionStatusFilterPopUpOpen = false;
    }

    /// <summary>
    /// After a decline/revert type is picked, this dropdown closes and instructionDeclinePopup
    /// reopens, so the user goes back to the decline form with the new choice.
    /// </summary>
    private void PopupDropDownshowResultInstruction_SelectionDone(object? sender, EventArgs e)
    {
        if (sender is ItemSelectorPopup popup)
        {
            var popupSelectedItem = popup.SelectedItem as PopupDropDownModel;
            vm.DeclineRevertTypeItemSelected.IsSelected = false;

            if (popupSelectedItem != null)
            {
                Shared.AppUtility.Authorisation.AccountFilterConstants.SetSelectedItem(popupSelectedItem, vm.DeclineRevertTypeItemSource);
                vm.DeclineRevertTypeItemSelected = popupSelectedItem;
            }
        }
        popupDropDownshowResultInstruction.IsOpen = false;
        vm.IsPopUpDropDownOpen = false;
        instructionDeclinePopup.IsOpen = true;
    }

    /// <summary>
    /// Dismisses every dropdown on an outside tap. It clears IsSelected on all three current
    /// selections, so each of them must be non-null. The instruction filter flag and the grid
    /// visibility stay as they are.
    /// </summary>
    private void PopupInputViewDropDownDropDownTapped(object sender, TappedEventArgs e)
    {
        vm.IsTransactionStatusFilterPopUpIsOpen = false;
        vm.IsPopUpDropDownOpen = false;
        vm.DeclineRevertTypeItemSelected.IsSelected = false;
        vm.TransactionStatusItemSelected.IsSelected = false;
        vm.InstructionStatusItemSelected.IsSelected = false;
        popupDropDownshowResultStatus.IsOpen = false;
        popupDropDownshowResultInstruction.IsOpen = false;
        popupDropDownshowResultType.IsOpen = false;
    }

    /// <summary>
    /// Same resets as the outside-tap handler, plus each dropdown's BaseVerticalOffset goes back to
    /// 1 so the next open starts from the same position.
    /// </summary>
    private void PopupInputViewDropDownTapped(object sender, EventArgs e)
    {
        vm.IsTransactionStatusFilterPopUpIsOpen = false;
        vm.IsPopUpDropDownOpen = false;
        vm.DeclineRevertTypeItemSelected.IsSelected = false;
        vm.TransactionStatusItemSelected.IsSelected = false;
        vm.InstructionStatusItemSelected.IsSelected = false;
        popupDropDownshowResultType.IsOpen = false;
        popupDropDownshowResultType.BaseVerticalOffset = 1;
        popupDropDownshowResultStatus.IsOpen = false;
        popupDropDownshowResultStatus.BaseVerticalOffset = 1;
        popupDropDownshowResultInstruction.IsOpen = false;
        popupDropDownshowResultInstruction.BaseVerticalOffset = 1;
    }


    /// <summary>
    /// Dismisses the service dropdown only; ServiceTypeItemSelected must be non-null.
    /// </summary>
    private void PopupInputServiceView_DropDownTapped(object sender, EventArgs e)
    {
        vm.IsServiceFilterPopUpIsOpen = false;
        vm.IsPopUpDropDownOpen = false;
        vm.ServiceTypeItemSelected.IsSelected = false;
        popupDropDownServiceType.IsOpen = false;
        popupDropDownServiceType.BaseVerticalOffset = 1;
    }
    #endregion
}

public partial class MaintainAuthorization : ContentPage, IQueryAttributable
{
    /// <summary>
    /// Assigned in the constructor; every handler below dereferences it without a null check.
    /// </summary>
    MaintainAuthorizationViewModel vm;
    public bool IsLazyFilterInvoked;

    /// <summary>
    /// Flips the expansion flag, and exactly one branch runs because neither branch changes it.
    /// Expanding sets "chevron_down" and hides account details. Collapsing sets "chevron_up" and
    /// hides the account list, its grid and the details.
    /// </summary>
    private void OnShowAccountsTapped(object sender, TappedEventArgs e)
    {
        vm.ShowAccountsIsExpanded = !vm.ShowAccountsIsExpanded;
        if (vm.ShowAccountsIsExpanded)
        {
            vm.ItemChevronDownUp = "chevron_down";
            vm.AccountDetailsVisible = false;
        }
        if (!vm.ShowAccountsIsExpanded)
        {
            vm.AccountListVisible = false;
            vm.ItemChevronDownUp = "chevron_up";
            accountDetails.AccountListGrid.IsVisible = false;
            vm.AccountDetailsVisible = false;
        }
    }

    private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        // Delegates to OnAccountSelectionChanged with the same sender and arguments.
        OnAccountSelectionChanged(sender, e);
    }

    protected override bool OnBackButtonPressed()
    {
        // Returning true consumes the hardware back button, so it never pops this page.
        return true;
    }

    /// <summary>
    /// Clears the decline remark on every appearance. Load is discarded rather than awaited, so
    /// IsFilterApplied is reset and the navigation bar hidden before loading finishes.
    /// </summary>
    protected override void OnAppearing()
    {
        base.OnAppearing();
        vm.IsPreviousPageSettings = false;
        vm.DeclineRevertRemark = string.Empty;
        if (vm.IsReferActionComplete)
        {
            vm.IsReferActionComplete = false;
            // Keeps the filters captured on the page, because a completed refer action returns
            // here with the same filters.
            vm.TransactionStatusFilterModelData = TransactionStatusFilterModelData;
            vm.InstructionStatusFilterModelData = InstructionStatusFilterModelData;
            _ = vm.Load();
        }
        else
        {
            vm.TransactionStatusFilterModelData = null;
            vm.InstructionStatusFilterModelData = null;
            _ = vm.Load();
        }
        vm.IsFilterApplied = false;
        NavigationPage.SetHasNavigationBar(this, false);
    }

    /// <summary>
    /// Makes sure an instruction filter model exists for the next refer-complete appearance; the
    /// transaction filter model is not defaulted.
    /// </summary>
    protected override void OnDisappearing()
    {
        if (InstructionStatusFilterModelData == null)
        {
            InstructionStatusFilterModelData = new InstructionStatusFilterModel();
        }
        base.OnDisappearing();
    }

    /// <summary>
    /// Reads only the "ServiceAccount" query key; the as cast stores null if the value is not a
    /// PopupDropDownModel.
    /// </summary>
    void IQueryAttributable.ApplyQueryAttributes(IDictionary<string, object> query)
    {
        if (query.ContainsKey("ServiceAccount"))
            vm.SelectedServiceAccount = query["ServiceAccount"] as LorvaVel.Shared.Models.PopupDropDownModel;
    }
    #region New CR Implementation

    protected async override void OnNavigatedTo(NavigatedToEventArgs args)
    {
        // Rebuilds the checkbox view each time the page is navigated to.
        vm.SetUpCheckboxView();
    }

    /// <summary>
    /// The tapped Image's StyleId picks which signature view opens. A sender that is not an Image
    /// gives a null StyleId and reaches case null, the page-level check. An unmatched StyleId opens
    /// nothing but still disables Approve. Popup cases set IsPopupCheckSignature and case null sets
    /// IsCheckSignature, which tells MaintainAuthorization_OnPopupTapped how to close it.
    /// </summary>
    private void NavigateToCheckSignaturePopUp(object sender, ClickEventArgs e)
    {
        var imageButton = sender as Image;
        switch (imageButton?.StyleId)
        {
            case "transactionStatusFilterFrame":
                checkSignature.IsVisible = true;
                checkSignaturePopupView.IsVisible = true;
                checkSignatureTransactionPopUp.IsOpen = true;
                vm.IsPopupCheckSignature = true;
                checkSignaturePopup.IsVisible = false;
                break;
            case "instructionStatusFilterFrame":
                checkSignature.IsVisible = true;
                checkSignaturePopupView.IsVisible = true;
                checkSignatureInstructionStatusPopUp.IsOpen = true;
                vm.IsCheckSignatureInstruction = true;
                vm.IsPopupCheckSignature = true;
                checkSignaturePopup.IsVisible = false;
                break;
            case null:
                checkSignature.IsVisible = true;
                checkSignaturePopupView.IsVisible = true;
                checkSignaturePopup.IsVisible = true;
                vm.IsCheckSignature = true;
                break;
        }
        vm.IsApproveButtonEnable = false;
        vm.ApproveButtonColor = Colors.LightGray;
    }

    /// <summary>
    /// Opens the transaction filter grid. It clears the signature flags, enables an orange Approve,
    /// closes all three dropdowns with reset offsets and hides the transaction signature popup. It
    /// then refreshes transactions on a thread-pool thread.
    /// </summary>
    private async void OpenTransactionFiltersPopUp(object sender, TappedEventArgs e)
    {
        checkSignature.IsVisible = false;
        vm.IsPopupCheckSignature = false;
        vm.IsPopUpDropDownOpen = false;
        vm.IsPopupCheckSignature = false;
        vm.IsCheckSignature = false;
        transactionStatusFilterGrid.IsVisible = true;
        vm.IsTransactionStatusFilterPopUpIsOpen = true;
        vm.ApproveButtonColor = Colors.Orange;
        vm.IsApproveButtonEnable = true;
        popupDropDownshowResultType.IsOpen = false;
        popupDropDownshowResultType.BaseVerticalOffset = 1;
        popupDropDownshowResultStatus.IsOpen = false;
        popupDropDownshowResultStatus.BaseVerticalOffset = 1;
        popupDropDownshowResultInstruction.IsOpen = false;
        popupDropDownshowResultInstruction.BaseVerticalOffset = 1;
        checkSignaturePopupView.IsVisible = false;
        checkSignatureTransactionPopUp.IsOpen = false;

        await Task.Run(this.GetPaymentsTransaction);
    }

    /// <summary>
    /// Closes the transaction filter: clears the signature and dropdown flags and hides the grid
    /// and its message.
    /// </summary>
    private void OpenTransactionFiltersPopUp1(object sender, TappedEventArgs e)
    {
        vm.IsPopupCheckSignature = false;
        vm.IsPopUpDropDownOpen = false;
        vm.IsCheckSignatureFx = false;
        vm.IsCheckSignature = false;
        transactionDisplayMessage.IsVisible = false;
        transactionStatusFilterGrid.IsVisible = false;
        vm.IsTransactionStatusFilterPopUpIsOpen = false;
    }

   
    /// <summary>
    /// A Frame's StyleId opens the matching dropdown with offset 1; an unknown StyleId or a
    /// non-Frame sender does nothing.
    /// </summary>
    private void OpenDropDownPopUpClick(object sender, TappedEventArgs e)
    {
        if (sender is Frame s)
        {
            switch (s.StyleId)
            {
                case "TransactionStatusFilter":
                    popupDropDownshowResultType.IsOpen = true;
                    popupDropDownshowResultType.BaseVerticalOffset = 1;
                    break;
                case "StatusFilter":
                    popupDropDownshowResultStatus.IsOpen = true;
                    popupDropDownshowResultStatus.BaseVerticalOffset = 1;
                    break;
                case "InstructionFilter":
                    popupDropDownshowResultInstruction.IsOpen = true;
                    popupDropDownshowResultInstruction.BaseVerticalOffset = 1;
                    break;
            }
        }
    }

    /// <summary>
    /// Toggles the service dropdown. The view-model open flags are flipped on their own, while the
    /// popup is toggled from its IsOpen, and both branches reset the offset to 1. Each tap clears
    /// the signature flags and enables Approve.
    /// </summary>
    private void OpenServicePopUpClick(object sender, TappedEventArgs e)
    {
        if (sender is Frame m)
        {
            vm.IsCheckSignatureFx = false;
            vm.IsPopupCheckSignature = false;
            vm.IsCheckSignature = false;
            vm.IsKeyboardFunctionalityRequired = false;
            vm.IsServiceFilterPopUpIsOpen = !vm.IsServiceFilterPopUpIsOpen;
            vm.IsPopUpDropDownOpen = !vm.IsPopUpDropDownOpen;
            vm.ApproveButtonColor = Colors.Orange;
            vm.IsApproveButtonEnable = true;
           if (popupDropDownServiceType.IsOpen) {
                popupDropDownServiceType.IsOpen = false;
                popupDropDownServiceType.BaseVerticalOffset = 1;
            }
            else {
                popupDropDownServiceType.IsOpen = true;
                popupDropDownServiceType.BaseVerticalOffset = 1;
            }
        }
    }

    /// <summary>
    /// Instruction counterpart of OpenTransactionFiltersPopUp: it clears the flags, shows the grid,
    /// enables Approve, closes the dropdowns and then awaits GetInstructions on a thread-pool
    /// thread, discarding its result.
    /// </summary>
    private async void OpenInstructionFiltersPopUp(object sender, TappedEventArgs e)
    {
        checkSignature.IsVisible = false;
        vm.IsPopupCheckSignature = false;
        instructionStatusFilterGrid.IsVisible = true;
        vm.IsPopUpDropDownOpen = false;
        vm.IsCheckSignature = false;
        vm.IsCheckSignatureInstruction = false;
        vm.ApproveButtonColor = Colors.Orange;
        vm.IsApproveButtonEnable = true;
        vm.IsInstructionStatusFilterPopUpOpen = true;
        popupDropDownshowResultType.IsOpen = false;
        popupDropDownshowResultType.BaseVerticalOffset = 1;
        popupDropDownshowResultStatus.IsOpen = false;
        popupDropDownshowResultStatus.BaseVerticalOffset = 1;
        popupDropDownshowResultInstruction.IsOpen = false;
        popupDropDownshowResultInstruction.BaseVerticalOffset = 1;
        checkSignaturePopupView.IsVisible = false;
        checkSignatureInstructionStatusPopUp.IsOpen = false;
        _ = await Task.Run(this.GetInstructions);
    }

    /// <summary>
    /// Closes the instruction filter: clears the flags and hides its grid and message.
    /// </summary>
    private void OpenInstructionFiltersPopUp1(object sender, TappedEventArgs e)
    {
        vm.IsPopupCheckSignature = false;
        vm.IsPopUpDropDownOpen = false;
        vm.IsCheckSignatureFx1 = false;
        vm.IsCheckSignature = false;
        instructionDisplayMessage.IsVisible = false;
        instructionStatusFilterGrid.IsVisible = false;
        vm.IsInstructionStatusFilterPopUpOpen = false;
    }

    /// <summary>
    /// Waits for vm.Task1 before reading ActiveAccount, so the account is taken only after that
    /// task ends. When started through Task.Run this runs off the UI thread.
    /// </summary>
    public async Task GetPaymentsTransaction()
    {
        await vm.Task1;
        var account = vm.ActiveAccount;

        vm.GetPaymentTransactionUpdate(account);
    }

    private async void GoToAuthorisePayments(object sender, TappedEventArgs e)
    {
        // Navigation is dispatched to the application's dispatcher. NavService.NavPop and the
        // dictionary entry are set before GoToAsync so they are in place when the dashboard route
        // loads.
        Application.Current.Dispatcher.Dispatch(async () => {
            NavService.NavPop = 1;
            SingletonDraraRiaDictionary.DictionaryInstance.To_27 = "12";
            await Shell.Current.GoToAsync(RoutingManager.GetRoute(Constants.ViewTransactionDashboardPage), true);
        });
    }

    /// <summary>
    /// Acts only on a Frame whose AutomationId is "stackPayeeDB" and whose binding context is a
    /// BFDictionary. After logging the navigation it takes one of three routes based on the row's
    /// keyed values: the maintain payment page, the payment detail population page, or the
    /// instruction page.
    /// </summary>
    private async void OpenPayeeDetails(object sender, TappedEventArgs e)
    {
        if (sender is Frame { AutomationId: "stackPayeeDB" } frameOrBorder)
        {
            if (frameOrBorder.BindingContext is BFDictionary<string, string> db)
            {
                if (db != null)
                {
                    await DataServiceManager.LogPageNavEvent(
                        authResultMainGrid, Constants.ReviewRequestPageSubmit);

                    // Takes the maintain-payment route when any grouped row has "44" under key
                    // "1017" and the same "1140" value as the tapped row.
                    if (vm.GroupedPaymentTimingList
                        .BFDictionary
                        .Any(x => "44".Equals(x["1017"]) && x["1140"].Equals(db["1140"])))
                    {
                        await RoutingManager.GoToAsync<MaintainAuthorizationViewModel, MaintainPaymentViewModel, MPayment>
                        (
                            ServiceMapping.S169,
                            Constants
                                .MaintainPaymentPage,
                            MaintainAuthorizationViewModel.
                                MAISERVICE57,
                            Constants
                                .ServicesPage,
                            vm,
                            new()
                            {
                                {
                                    "PaymentDetailsItem",
                                    db
                                }
                            });
                    }
                    else if ("126".Equals(db["1017"]))
                    {
                        var paymentResidenceWithCurr =
                            $"{LocalizationResourceManager.Instance[ActivityConstants.CountryOfResidenceKey]} - {LocalizationResourceManager.Instance[ActivityConstants.CurrencyCode]}";
                        // If "1124" holds the localized residence-and-currency text, it becomes
                        // "PAYMENTDETAILS"; other values stay. The change is made on db before db
                        // is passed to the next page.
                        db["1124"] = db["1124"] == paymentResidenceWithCurr ? "PAYMENTDETAILS" : db["1124"];

                        await RoutingManager.GoToAsync<
                        MaintainAuthorizationViewModel, PaymentDetailPopulationViewModel, PaymentDetailPopulation>
                    (
                        ServiceMapping.S147,
                        Constants.PaymentDetailPopulationPopulationPage,
                        MaintainAuthorizationViewModel.MAISERVICE55,

                        Constants.MaintainAuthorizationPage,
                         vm,
                        new()
                        {
                                    { "PageContext","SAA" },
                                    { "PaymentDetailObject",db }
                        });
                    }
                    else
                    {
                        // Any row matching neither case goes to the instruction page with no
                        // parameters.
                        await RoutingManager.GoToAsync(RoutingManager.GetRoute(Constants.SAAMaintainInstructionPage), true);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Works as a toggle. When a decline/revert type is marked, the tap unmarks it and closes the
    /// dropdown; otherwise the tap reopens the dropdown.
    /// </summary>
    private void CancelCsReason(object s, TappedEventArgs e)
    {
        if (vm.DeclineRevertTypeItemSelected.IsSelected) {
            vm.DeclineRevertTypeItemSelected.IsSelected = false;
            popupDropDownshowResultInstruction.IsOpen = false;
            vm.IsPopUpDropDownOpen = false;
        }
        else
            popupDropDownshowResultInstruction.IsOpen = true;
    }

    #endregion New CR Implementation
}
