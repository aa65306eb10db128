/*
 * Handles server responses for the authorization list page. When a removal succeeds, it shows a
 * success popup over a blurred screenshot and reloads the list. It merges filtered instruction
 * detail records with the cached unfiltered bundle before display. For a selected instruction, it
 * fetches commercial exchange rates, then requests the transfer screen matching the instruction's
 * service type. Every prepare-screen handler first checks for a locked-facility response, then for
 * exceptions, then opens its screen on the main thread. The handlers share state through `vm`
 * (SelectedInstruction, CommertialExchangeRates, AuthorisationIntructionList) and through page
 * flags, so `vm.SelectedInstruction` must be set before the rates request starts.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared;
using LorvaVel.Corporate.ViewModel.Authorization;
using LorvaVel.Shared.Common;
using LorvaVel.Shared.Data;
using LorvaVel.Shared.Models;
//using LorvaVel.Shared.Progress; // namespace not in this program
using LorvaVel.Shared.Resources;
//using LorvaVel.Shared.Utilities; // namespace not in this program
using Microcharts;
using SkiaSharp;
//using LorvaVel.Shared.Request; // namespace not in this program
using Color = Microsoft.Maui.Graphics.Color;
//using ValtaVik.ViewsAD; // namespace not in this program

namespace LorvaVel.Corporate.Authorization;

public partial class MaintainAuthorization
{
    #region General Methods

    #region Remove Instruction

    /// <summary>
    /// The loader is hidden whatever the check returns. The popup appears only when at least one
    /// record carries the RemoveInstructionSuccessful response code; any other valid response ends
    /// without visible change.
    /// </summary>
    public void NativeMBRemoveInstructionsOwnPendingCompleted(
        IList<BFDictionary<string, string>> rsList)
    {
        IList<BFDictionary<string, string>> parsedResponse = rsList;

        bool isValid = Utility.CheckForException(parsedResponse, null, "", "", false);
        AppUtility.BankflexUtilityImpl?.HideLoader();
        if (isValid)
        {
            // The popup properties and the bound instruction list are UI state, so all updates
            // after the check are marshalled to the main thread.
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                if (parsedResponse.Any(x => x[PropertyIDs.ResponseCode].Equals(ReponseIndicators.RemoveInstructionSuccessful)))
                {
                    vm.Message = BankFlexResx.label_success;
                    vm.MessageDescription = BankFlexResx.instruction_removed_successfully;
                    // The screenshot is taken before the popup becomes visible, so the blurred
                    // backdrop shows the page without the popup on it.
                    var bytes = await AppUtility.AppImpl?.CaptureScreenAsync(true);
                    authorizationAlertPopUp.ImgBAr = bytes;
                    authorizationAlertPopUp.BGColor = (Color)AppUtility.MergedDictionaries["Colors"]["black-with-opacity"];
                    authorizationAlertPopUp.BlurImage = true;
                    authorizationAlertPopUp.Message = vm.Message;
                    authorizationAlertPopUp.MessageDesc = vm.MessageDescription;
                    authorizationAlertPopUp.IsVisible = true;
                    // The list is emptied and isFromRemoveInstruction is raised before
                    // RetreiveAuthorizationList runs, so the reload starts from an empty list and
                    // is marked as following a removal.
                    vm.AuthorisationIntructionList.Clear();
                    isFromRemoveInstruction = true;
                    RetreiveAuthorizationList();
                }
            });
        }
    }


    /// <summary>
    /// Runs the same steps as NativeMBRemoveInstructionsOwnPendingCompleted for the
    /// maintain-instruction removal response: it checks for exceptions, hides the loader, shows the
    /// success popup over a blurred capture, then clears and reloads the list.
    /// </summary>
    public void NativeMBMaintainInstructionRemoveInstructionCompleted(
        IList<BFDictionary<string, string>> rsList)
    {
        IList<BFDictionary<string, string>> parsedResponse = rsList;

        bool isValid = Utility.CheckForException(parsedResponse, null, "", "", false);
        AppUtility.BankflexUtilityImpl?.HideLoader();
        if (isValid)
        {
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                if (parsedResponse.Any(x => x[PropertyIDs.ResponseCode].Equals(ReponseIndicators.RemoveInstructionSuccessful)))
                {
                    vm.Message = BankFlexResx.label_success;
                    vm.MessageDescription = BankFlexResx.instruction_removed_successfully;
                    var bytes = await AppUtility.AppImpl?.CaptureScreenAsync(true);
                    authorizationAlertPopUp.ImgBAr = bytes;
                    authorizationAlertPopUp.BGColor = (Color)AppUtility.MergedDictionaries["Colors"]["black-with-opacity"];
                    authorizationAlertPopUp.BlurImage = true;
                    authorizationAlertPopUp.Message = vm.Message;
                    authorizationAlertPopUp.MessageDesc = vm.MessageDescription;
                    authorizationAlertPopUp.IsVisible = true;
                    vm.AuthorisationIntructionList.Clear();
                    isFromRemoveInstruction = true;
                    RetreiveAuthorizationList();
                }
            });
        }
    }
    #endregion

    /// <summary>
    /// The running flag is cleared and the loader hidden before anything else, so the page is
    /// released on the error path as well as on success. An error message from the response
    /// replaces the list with the empty-result state and stops processing.
    /// </summary>
    void PopulateFilteredInstructions(IList<BFDictionary<string, string>> parsedResponse)
    {
        isTransactionRunning = false;
        AppUtility.BankflexUtilityImpl?.HideLoader();
        var msg = Utility.GetMessageFromException(parsedResponse, null);

        if (!string.IsNullOrEmpty(msg))
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                vm.ErrorMessage = msg;
                vm.IsInstructionResultEmpty = true;
                vm.AuthorisationIntructionList.Clear();
            });
            return;
        }


        // These flags are reset only once no error message was found, so a previous error stays
        // cleared for the successful load.
        vm.ErrorMessage = string.Empty;
        vm.IsInstructionResultEmpty = false;

        bool isValid = Utility.CheckForException(parsedResponse, this);
        AppUtility.BankflexUtilityImpl?.HideLoader();
        if (isValid)
        {
            foreach (var item in parsedResponse)
            {
                // Only records with the InstructionDetails response code are merged with the
                // cache; all other records go on to display unchanged.
                if (ReponseIndicators.InstructionDetails.Equals(item[PropertyIDs.ResponseCode]))
                {
                    // The credit-card identifier is used only when it is present, non-empty, and
                    // the plain identifier is empty. Example: plain "" and credit card "C7" give
                    // "C7"; plain "A1" and credit card "C7" give "A1".
                    var insId = (item.ContainsKey(PropertyIDs.InstructionIdentifierCreditCard) && !string.IsNullOrEmpty(item[PropertyIDs.InstructionIdentifierCreditCard])
                        && string.IsNullOrEmpty(item[PropertyIDs.InstructionIdentifier])) ? item[PropertyIDs.InstructionIdentifierCreditCard] : item[PropertyIDs.InstructionIdentifier];
                    // A cached entry matches only when its key "1017" equals "22" and either of
                    // its identifiers equals insId. First repeats the same predicate, so it
                    // returns the first such entry.
                    if (vm.AllUnfilteredInstructionsBundle.Any(x => "22".Equals(x["1017"]) && (insId.Equals(x[PropertyIDs.InstructionIdentifierCreditCard]) || insId.Equals(x[PropertyIDs.InstructionIdentifier]))))
                    {
                        var matchedItem = vm.AllUnfilteredInstructionsBundle.First(x => "22".Equals(x["1017"]) && (insId.Equals(x[PropertyIDs.InstructionIdentifierCreditCard]) || insId.Equals(x[PropertyIDs.InstructionIdentifier])));
                        // An empty short description falls back to the custom arrangement owner
                        // name, so the cached entry always gets one of the two values.
                        matchedItem[PropertyIDs.InstructionShortDescription] = string.IsNullOrEmpty(item[PropertyIDs.InstructionShortDescription]) ? item[PropertyIDs.CustomArrangementOwnerName] : item[PropertyIDs.InstructionShortDescription];
                        matchedItem[PropertyIDs.BankArrangmentIdentifier] = item[PropertyIDs.BankArrangmentIdentifier];

                        // Status and status time always take the detail record's values,
                        // overwriting what the cache held.
                        matchedItem[PropertyIDs.TransactionStatus] = item[PropertyIDs.TransactionStatus];
                        matchedItem[PropertyIDs.TransactionStatusDateTime] = item[PropertyIDs.TransactionStatusDateTime];
                        // The language code is merged in both directions. A non-empty detail value
                        // goes into the cache; otherwise a non-empty cached value is copied back
                        // into the detail record; when both are empty, the empty value is written.
                        // Example: detail "" with cache "X" leaves both as "X".
                        if (!string.IsNullOrEmpty(item[PropertyIDs.LanguageCode]))
                        {
                            matchedItem[PropertyIDs.LanguageCode] = item[PropertyIDs.LanguageCode];
                        }
                        else if (!string.IsNullOrEmpty(matchedItem[PropertyIDs.LanguageCode]))
                        {
                            item[PropertyIDs.LanguageCode] = matchedItem[PropertyIDs.LanguageCode];
                        }
                        else
                        {
                            matchedItem[PropertyIDs.LanguageCode] = item[PropertyIDs.LanguageCode];
                        }

                        // Key "1051" follows the same three-way rule as the language code, so
                        // whichever side holds a non-empty value ends up on both.
                        if (!string.IsNullOrEmpty(item["1051"]))
                        {
                            matchedItem["1051"] = item["1051"];
                        }
                        else if (!string.IsNullOrEmpty(matchedItem["1051"]))
                        {
                            item["1051"] = matchedItem["1051"];
                        }
                        else
                        {
                            matchedItem["1051"] = item["1051"];
                        }

                        // Payee type, "1058" and user name flow only from the detail record into
                        // the cache, with no emptiness check.
                        matchedItem[PropertyIDs.PayeeType] = item[PropertyIDs.PayeeType];

                        matchedItem["1058"] = item["1058"];

                        matchedItem[PropertyIDs.UserName] = item[PropertyIDs.UserName];
                        // From here on values flow the other way. The identifiers, "1547", "1444",
                        // "1066", "1442", "1445" and the set-up date ticks are copied from the
                        // cached entry into the detail record, so the record later displayed from
                        // parsedResponse carries the cached values for these keys.
                        item["1547"] = matchedItem["1547"];
                        item[PropertyIDs.InstructionIdentifier] = matchedItem[PropertyIDs.InstructionIdentifier];
                        item[PropertyIDs.InstructionIdentifierCreditCard] = matchedItem[PropertyIDs.InstructionIdentifierCreditCard];
                        item["1444"] = matchedItem["1444"];

                        item["1066"] = matchedItem["1066"];
                        item["1442"] = matchedItem["1442"];
                        item["INSTRUCTION_SET_UP_DATE_TICKS"] = matchedItem["INSTRUCTION_SET_UP_DATE_TICKS"];
                        item["1445"] = matchedItem["1445"];
                    }
                }
            }

            // With lazy filtering, the whole response is appended to the earlier records and the
            // combined list is displayed. Otherwise the response is displayed only when a filter
            // is applied; with neither flag set, nothing is populated.
            if (IsLazyFilterInvoked)
            {
                IList<BFDictionary<string, string>> previousRecords = vm.LazyFilterPreviousData;
                // Concat with ToList builds a new list, so vm.LazyFilterPreviousData itself is not
                // extended here.
                previousRecords = previousRecords.Concat(parsedResponse).ToList();
                PopulateData(previousRecords);
            }
            else
            {
                if (IsFilterApplied)
                {
                    // The full response is kept in AllInstructionsBundle, but at most 30 records
                    // are displayed. Example: 45 records store 45 and show the first 30; 12
                    // records show all 12.
                    vm.AllInstructionsBundle = parsedResponse;
                    IList<BFDictionary<string, string>>
                    dataForDispaly = parsedResponse.Count > 30 ? parsedResponse.Take(30).ToList() : parsedResponse;
                    PopulateData(dataForDispaly);
                }
            }
        }
    }

    void NotImplementedAlert()
    {
    }

    #region Load Exchange Rate
    /// <summary>
    /// Sends one exchange-rate enquiry on the corporate channel and passes the awaited response
    /// straight to NativeMBGetCommercialExchangeRatesCompleted, which continues into
    /// PopulateTransferData.
    /// </summary>
    public async void RetireiveCommercialExchangeRate()
    {
        var rqList = new ObservableCollection<Dictionary<string, string>>();
        rqList.Add(new BFDictionary<string, string>
        {
            { PropertyIDs.ChannelId, ChannelIds.Corporate },
            { PropertyIDs.ServiceType, ServiceTypes.ExchangeRateEnquiry }
        });

        NativeMBGetCommercialExchangeRatesCompleted(await AppUtility.WebServiceManager.NativeMBGetCommercialExchangeRatesAsync(rqList));
    }

    /// <summary>
    /// Only currency-rate records are kept; with none present, or an exception response, the loader
    /// is hidden and no transfer screen opens.
    /// </summary>
    public void NativeMBGetCommercialExchangeRatesCompleted(IList<BFDictionary<string, string>> rsList)
    {
        IList<BFDictionary<string, string>> parsedResponse = rsList;

        if (Utility.CheckForException(parsedResponse, null))
        {
            if (parsedResponse.Any(x => x[PropertyIDs.ResponseCode].Equals(ReponseIndicators.CurrencyRates)))
            {
                var items = parsedResponse.Where(x => x[PropertyIDs.ResponseCode].Equals(ReponseIndicators.CurrencyRates)).ToList();

                if (items != null && items.Count > 0)
                {
                    // The rates are stored before PopulateTransferData runs, because each transfer
                    // screen push passes vm.CommertialExchangeRates.
                    vm.CommertialExchangeRates = items;
                    PopulateTransferData();
                    // Returning here skips HideLoader, so the loader stays up while the
                    // prepare-screen request runs. The prepare handlers hide it only on a
                    // locked-facility response.
                    return;
                }
            }
            // No rates came back: the loader is hidden and no transfer screen opens.
            AppUtility.BankflexUtilityImpl?.HideLoader();
        }
    }

    #endregion

    /// <summary>
    /// Chooses the transfer screen from vm.SelectedInstruction.ServiceType, so the selection must
    /// already be set. Edit, delete and standing-instruction variants open the same screen as their
    /// base service.
    /// </summary>
    void PopulateTransferData()
    {
        switch (vm.SelectedInstruction.ServiceType)
        {
            case ServiceTypes.EditInternationalTransfer:
            case ServiceTypes.DeleteInternationalTransfer:
            // This literal service-type string is routed together with the international payment
            // constants.
            case "INTERNATIONAL_PAYMENTS_SI":
            case ServiceTypes.InternationalPayment:
                PrepareOverseasTransferScreen();
                break;
            // All four same-bank variants, including the CAB single standing-instruction forms,
            // open the same-bank screen.
            case ServiceTypes.TransferToSameBank:
            case ServiceTypes.TransferToCABAccountSingleSI:
            case ServiceTypes.EditTransferToCABAccountSingleSI:
            case ServiceTypes.DeleteTransferToCABAccountSingleSI:
                PrepareTransferToSameBankScreen();
                break;
            case ServiceTypes.EditDomesticPaymentSingleSI:
            case ServiceTypes.DeleteDomesticPaymentSingleSI:
            case ServiceTypes.DomesticPaymentSingleSI:
            case ServiceTypes.DomesticPaymentSingle:
                PrepareDomesticTransferScreen();
                break;
            case ServiceTypes.MaintainOrdinaryBeneficiary:
            case ServiceTypes.SetUpOrdinaryBeneficiary:
            case ServiceTypes.DeleteDomesticBeneficiary:
                NotImplementedAlert();
                break;
            case ServiceTypes.MaintainOverseasBeneficiary:
            case ServiceTypes.SetUpOverseasBeneficiary:
            case ServiceTypes.DeleteOverseasBeneficiary:
                NotImplementedAlert();
                break;
            //section (Accounts)
            case ServiceTypes.OpenTimeDeposit:
                NotImplementedAlert();
                break;
            case ServiceTypes.PlaceStopOrder:
                NotImplementedAlert();
                break;
            case ServiceTypes.CloseLetterOfGuarantee:
                NotImplementedAlert();
                break;
            case ServiceTypes.RequestLetterOfGuarantee:
            case ServiceTypes.StandbyLetterOfCredit:
                NotImplementedAlert();
                break;
            case ServiceTypes.AmendLetterOfGuarantee:
                NotImplementedAlert();
                break;
            case ServiceTypes.AmendLetterOfCredit:
                NotImplementedAlert();
                break;
            case ServiceTypes.CloseLetterOfCredit:
                NotImplementedAlert();
                break;
            //section  Apply for Loans
            case ServiceTypes.OpenLetterOfCredit:
                NotImplementedAlert();
                break;
            case ServiceTypes.RevolvingShortTermLoan:
            case ServiceTypes.TrustReceipt:
                NotImplementedAlert();
                break;
            // The inter-account cases and the bill/payment group below break without starting any
            // request from this method.
            case ServiceTypes.EditInterAccounTransferSingleSI:
            case ServiceTypes.DeleteInterAccountTransferSingleSI:
            case ServiceTypes.InterAccountTransferSingleSI:
            case ServiceTypes.InterAccountTransferSingle:
                break;
            //bill and payment
            case ServiceTypes.DeleteBillPaymentSI:
            case ServiceTypes.DomesticPaymentBulk:
            case ServiceTypes.DomesticPaymentBulkSI:
            case ServiceTypes.EditDomesticPaymentBulkSI:
            case ServiceTypes.InternationalPaymensBulkSI:
            case ServiceTypes.DeleteDomesticPaymentBulkSI:
            case ServiceTypes.InternationalPaymentBulk:
            case ServiceTypes.DeleteInternationalPaymentBulkSI:
            case ServiceTypes.EditInternationalPaymentBulkSI:
            case ServiceTypes.EditTransferBetweenOwnAccountsSI:
            case ServiceTypes.DeleteTransferBetweenOwnAccountsSI:
            case ServiceTypes.EditPayrollSI:
            case ServiceTypes.DeletePayrollSI:
            case ServiceTypes.Payroll:
            case ServiceTypes.Payment:
            case ServiceTypes.ChequeBookRequest:
            case ServiceTypes.EditBillPaymentServiceSI:
            case ServiceTypes.ApplyForLoan:
                break;
            default:
                NotImplementedAlert();
                break;
        }
    }

    #region Transfer To Same Bank

    /// <summary>
    /// Every same-bank variant sends TransferToSameBank as its service type, whichever variant was
    /// selected.
    /// </summary>
    private async void PrepareTransferToSameBankScreen()
    {
        var requests = new ObservableCollection<Dictionary<string, string>>();
        requests.Add(new Dictionary<string, string>
        {
            { PropertyIDs.ChannelId, ChannelIds.Corporate },
            { PropertyIDs.ServiceType, ServiceTypes.TransferToSameBank }
        });

        NativeMBPrepareTransferCABAccountsScreenResult(await AppUtility.WebServiceManager.NativeMBPrepareTransferScreenAsync(requests));
    }

    private void NativeMBPrepareTransferCABAccountsScreenResult(IList<BFDictionary<string, string>> rsList)
    {
        IList<BFDictionary<string, string>> parsedResponse = rsList;
        // A locked-facility response hides the loader and stops before the exception check, so no
        // screen opens.
        if (vm.IsTransactionFacilityLockedIndicator(parsedResponse))
        {
            AppUtility.BankflexUtilityImpl?.HideLoader();
            return;
        }

        if (Utility.CheckForException(parsedResponse, this))
        {
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                // The CAB transfer screen receives the prepare response, the stored exchange rates
                // and InstructionData. The second argument is passed as null.
                AppUtility.BankflexUtilityImpl?.PushOpenCABTransfer(parsedResponse, null, vm.CommertialExchangeRates, InstructionData);
            });
        }
    }

    #endregion

    /// <summary>
    /// Every domestic variant is requested as DomesticPaymentSingle. Unlike the other prepare
    /// requests, this one also carries ReturnBankBranch.
    /// </summary>
    private async void PrepareDomesticTransferScreen()
    {
        var requests = new ObservableCollection<Dictionary<string, string>>();
        requests.Add(new Dictionary<string, string>
        {
            { PropertyIDs.ChannelId, ChannelIds.Corporate },
            { PropertyIDs.ServiceType, ServiceTypes.DomesticPaymentSingle },
            {PropertyIDs.ReturnBankBranch,ReturnBankBranch }
        });

        NativeMBPrepareTransferDomesticScreenResult(await AppUtility.WebServiceManager.NativeMBPrepareTransferScreenAsync(requests));
    }

    private void NativeMBPrepareTransferDomesticScreenResult(IList<BFDictionary<string, string>> rsList)
    {
        IList<BFDictionary<string, string>> parsedResponse = rsList;
        if (vm.IsTransactionFacilityLockedIndicator(parsedResponse))
        {
            AppUtility.BankflexUtilityImpl?.HideLoader();
            return;
        }

        if (Utility.CheckForException(parsedResponse, this))
        {
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                // Before the domestic screen opens, five transfer-related app properties are
                // removed from the local database, so those keys are absent when it starts.
                LorvaVelDatabase? db = AppUtility.GetDatabaseAsync().Result;
                db!.CheckAndRemoveAppProperty(PropertyIDs.CustomArrangementIdentifierCorporate);
                db!.CheckAndRemoveAppProperty(PropertyIDs.XferCurrencyBalance);
                db!.CheckAndRemoveAppProperty(PropertyIDs.XferUserName);
                db!.CheckAndRemoveAppProperty(PropertyIDs.XferPromoCode);
                db!.CheckAndRemoveAppProperty(PropertyIDs.XferDescriptionOfTransfer);

                AppUtility.BankflexUtilityImpl?.PushOpenDomesticTransferFromFavourite(parsedResponse, null, vm.CommertialExchangeRates, InstructionData);
            });
        }
    }


    /// <summary>
    /// A true toggle value selects other users' instructions and false selects own instructions.
    /// The list is cleared in both cases before the reload.
    /// </summary>
    private void Switch_Toggled(object sender, ToggledEventArgs e)
    {
        // If Own instructions are selected then change the UI. by showing the label.

        vm.IsAllInstruction = e.Value;
        if (vm.IsAllInstruction)
        {
            lblInstructions.Text = BankFlexResx.others_authorization;
            vm.AuthorisationIntructionList.Clear();
        }
        else
        {
            lblInstructions.Text = BankFlexResx.own_authorization;
            vm.AuthorisationIntructionList.Clear();
        }

        bool stop;
        // ApplyFilter decides the reload path. When stop is false, the full list is retrieved;
        // when it is true, the returned arrangement ids go to the filter request instead.
        var custArrIds = ApplyFilter(out stop);

        if (!stop)
        {
            RetreiveAuthorizationList();
        }
        else
        {
            InvokeInstructionFilter(custArrIds);
        }
    }

    void RemoveTapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        // The tapped layout's binding context is cast with `as`, so a context of any other type
        // yields null. The selection is stored before the confirmation, so RemoveInstruction, run
        // from the confirm callback, works on this instruction.
        var _id = ((StackLayout)sender).BindingContext as AuthorisationIntructionModel;
        vm.SelectedInstruction = _id;
        Utility.ShowConfirmPopup(this, BankFlexResx.lbl_confirmation, BankFlexResx.lbl_remove_confirmation, BankFlexResx.btnYes, BankFlexResx.btnCancel, () => RemoveInstruction(null), true);

    }

    /// <summary>
    /// Every overseas variant is requested as InternationalPayment.
    /// </summary>
    private async void PrepareOverseasTransferScreen()
    {
        var requests = new ObservableCollection<Dictionary<string, string>>();
        requests.Add(new Dictionary<string, string>
        {
            { PropertyIDs.ChannelId, ChannelIds.Corporate },
            { PropertyIDs.ServiceType, ServiceTypes.InternationalPayment }
        });

        NativeMBPrepareTransferOverseasScreenResult(await AppUtility.WebServiceManager.NativeMBPrepareTransferScreenAsync(requests));
    }

    public void NativeMBPrepareTransferOverseasScreenResult(IList<BFDictionary<string, string>> rsList)
    {
        IList<BFDictionary<string, string>> parsedResponse = rsList;
        if (vm.IsTransactionFacilityLockedIndicator(parsedResponse))
        {
            AppUtility.BankflexUtilityImpl?.HideLoader();
            return;
        }

        if (Utility.CheckForException(parsedResponse, this))
        {
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                // The same five app properties cleared for domestic transfers are removed before
                // the overseas beneficiary screen opens with the response, rates and
                // InstructionData.
                LorvaVelDatabase? db = AppUtility.GetDatabaseAsync().Result;
                db!.CheckAndRemoveAppProperty(PropertyIDs.CustomArrangementIdentifierCorporate);
                db!.CheckAndRemoveAppProperty(PropertyIDs.XferCurrencyBalance);
                db!.CheckAndRemoveAppProperty(PropertyIDs.XferUserName);
                db!.CheckAndRemoveAppProperty(PropertyIDs.XferPromoCode);
                db!.CheckAndRemoveAppProperty(PropertyIDs.XferDescriptionOfTransfer);
                AppUtility.BankflexUtilityImpl?.PushOpenOverseasPaymentBeneficiary(parsedResponse, null, vm.CommertialExchangeRates, InstructionData);
            });
        }
    }

    #region Prepare Inter Account Transfer Screen

    /// <summary>
    /// Requests inter-account details through a separate service call. Its handler pushes only the
    /// response and InstructionData, without exchange rates.
    /// </summary>
    private async void PrepareInterAccountTransferScreen()
    {
        var requests = new ObservableCollection<Dictionary<string, string>>();
        requests.Add(new Dictionary<string, string>
        {
            { PropertyIDs.ChannelId, ChannelIds.Corporate},
            { PropertyIDs.ServiceType, ServiceTypes.InterAccountTransferSingle }
        });

        NativeMBGetInterAccountTransferDetailsResult(await AppUtility.WebServiceManager.NativeMBGetInterAccountTransferDetailsAsync(requests));
    }

    public void NativeMBGetInterAccountTransferDetailsResult(
      IList<BFDictionary<string, string>> rsList)
    {
        IList<BFDictionary<string, string>> parsedResponse = rsList;
        // The locked-facility check comes before the exception check, as in the other prepare
        // handlers.
        if (vm.IsTransactionFacilityLockedIndicator(parsedResponse))
        {
            AppUtility.BankflexUtilityImpl?.HideLoader();
            return;
        }

        if (Utility.CheckForException(parsedResponse, this))
        {
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                AppUtility.BankflexUtilityImpl?.PushOpenInterAccountTransfer(parsedResponse, InstructionData);
            });
        }
    }

    #endregion

    /// <summary>
    /// Hides the alert popup and then makes the same choice as the toggle between a full reload and
    /// the filter request. All of it runs on the main thread.
    /// </summary>
    private void RefreshAuthorisationList()
    {
        MainThread.BeginInvokeOnMainThread(() =>
        {
            // To Remove Popup
            authorizationAlertPopUp.IsVisible = false;
            bool stop;
            var custArrIds = ApplyFilter(out stop);
            if (!stop)
            {
                RetreiveAuthorizationList();
            }
            else
            {
                InvokeInstructionFilter(custArrIds);
            }
        });
    }

    #endregion
}
