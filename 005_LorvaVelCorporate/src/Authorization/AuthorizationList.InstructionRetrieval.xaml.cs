/*
 * Loads the authorization instruction list for AuthorizationList and opens a chosen instruction's
 * details. RetrieveAllInstruction() sends a request filtered by the selected status and type
 * options. The reply passes through NativeMBRetrieveListForMaintainFundsTransferResult into
 * RetrieveAllInstruction(list), which saves it as vm.InstructionBundle and hands it to
 * PopulateInstructionDetails to build the Instructions rows on the main thread.
 * PopulateFilteredInstructions handles a later reply by merging it with that saved bundle before
 * the same rendering step. Tapping a row or the view button calls GetFinancialInstructionDetails,
 * whose reply is sorted into page fields by each entry's 1017 value and then routed by
 * MoveToAppropriateCompletionPage to a type-specific view.
 */
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.ViewModel.Authorization;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;
using Microsoft.Maui.Graphics;
using System.Collections.ObjectModel;

namespace LorvaVel.Corporate.Authorization;

public partial class AuthorizationList : ContentPage, IQueryAttributable
{
    /// <summary>
    ///  To populate instructions based on their respective status 
    /// </summary>
    /// <param name="parsedResponse"></param>
    private void PopulateFilteredInstructions(IList<BankflexDictionary> parsedResponse)
    {
        // Hide the loader after the progress is done
        AppUtility.BankflexUtilityImpl?.HideLoader();
        // Expects to run after RetrieveAllInstruction(list), because the merge below looks entries
        // up in vm.InstructionBundle. A non-empty exception message skips all merging and
        // rendering, and only the dropdowns are refreshed at the end.
        var exceptionMessage = Utility.GetMessageFromException(parsedResponse);
        if (!string.IsNullOrEmpty(exceptionMessage))
        {
            // The error state is applied on the main thread: the message is shown, both
            // instruction collections are set to null and the list view is hidden.
            MainThread.BeginInvokeOnMainThread(() =>
            {
                vm.ErrorMessage = exceptionMessage;
                vm.IsInstructionResultEmpty = true;
                vm.InstructionList = null;
                vm.InstructionsList = null;
                InstructionArrangementList.IsVisible = false;
            });
        }
        else
        {
            vm.ErrorMessage = string.Empty;
            vm.IsInstructionResultEmpty = false;
            // CheckForException receives the page, unlike GetMessageFromException above; the
            // response is merged and rendered only when it returns true.
            bool isValidResponse = Utility.CheckForException(parsedResponse, this);
            // Hide the loader after the progress is done
            AppUtility.BankflexUtilityImpl?.HideLoader();
            if (isValidResponse)
            {
                foreach (var item in parsedResponse)
                {
                    // Only entries whose 1017 value is "22" take part in the merge; other entries
                    // reach PopulateInstructionDetails unchanged.
                    if ("22".Equals(item["1017"]))
                    {
                        // A bundle entry matches when either its 1439 or its 1440 value equals the
                        // incoming entry's 1439. The first such entry is used, so later duplicates
                        // in the bundle are never updated.
                        if (vm.InstructionBundle.Any(x => (x["1439"]!.Equals(item["1439"]) || x["1440"]!.Equals(item["1439"]))) == true)
                        {
                            var existingItem = vm.InstructionBundle.First(x => (x["1439"]!.Equals(item["1439"]) || x["1440"]!.Equals(item["1439"])));
                            // Values flow both ways. The bundle entry takes the fresh 1171, 1216,
                            // 1051, 1553, 1067, 1078, 1453, 1058 and 1552 values;
                            // PopulateInstructionDetails reads 1171, 1216, 1051 and 1078 as
                            // amount, currency, beneficiary name and source account.
                            existingItem["1171"] = item["1171"]!;
                            existingItem["1216"] = item["1216"]!;
                            existingItem["1051"] = item["1051"]!;
                            existingItem["1553"] = item["1553"]!;
                            existingItem["1067"] = item["1067"]!;
                            existingItem["1078"] = item["1078"]!;
                            existingItem["1453"] = item["1453"]!;
                            existingItem["1058"] = item["1058"]!;
                            existingItem["1552"] = item["1552"]!;
                            // The incoming entry then takes back the stored 1547, 1439, 1440,
                            // 1444, 1066, 1442 and 1445 values, so the row's id, type, status and
                            // date come from the bundle. For example, an entry that matched
                            // through the bundle's 1440 has its 1439 replaced by the bundle's
                            // 1439.
                            item["1547"] = existingItem["1547"]!;
                            item["1439"] = existingItem["1439"]!;
                            item["1440"] = existingItem["1440"]!;
                            item["1444"] = existingItem["1444"]!;
                            item["1066"] = existingItem["1066"]!;
                            item["1442"] = existingItem["1442"]!;
                            item["1445"] = existingItem["1445"]!;
                        }
                    }
                }
                // The whole response, merged and unmerged entries alike, is rendered, so the list
                // reflects this reply rather than the saved bundle.
                PopulateInstructionDetails(parsedResponse);
            }
        }

        // Runs on every path, including the error path.
        SetDropdownItems();
    }

    /// <summary>
    /// Sets the default value for the authorisation type dropdown.
    /// </summary>
    /// <param name="key">The key to set as the default value.</param>
    /// <param name="value">The value to set as the default value.</param>
    private void SetDefaultValueForAuthorisationType(string key, string value)
    {
        // Only the view model's selected item is replaced; the dropdown item lists are left as
        // they are.
        vm.AuthorisationTypeSelectedItem = new KeyValuePair<string, string>(key, value);
    }

    /// <summary>
    /// Retrieves all instructions from the server and processes the response.
    /// </summary>
    /// <param name="parsedResponse">The parsed response from the server containing instruction details.</param>
    private void RetrieveAllInstruction(IList<BankflexDictionary> parsedResponse)
    {
        AppUtility.BankflexUtilityImpl?.HideLoader();
        vm.InstructionBundle = new List<BankflexDictionary>();
        // The raw response is stored as the bundle before any error check, so
        // PopulateFilteredInstructions merges against it even when this reply carried an exception
        // message.
        vm.InstructionBundle = parsedResponse;
        // Here the page is passed, unlike the call in PopulateFilteredInstructions; a non-empty
        // message leads to the same main-thread error state as there.
        var exceptionMessage = Utility.GetMessageFromException(parsedResponse, this);
        if (!string.IsNullOrEmpty(exceptionMessage))
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                vm.ErrorMessage = exceptionMessage;
                vm.IsInstructionResultEmpty = true;
                vm.InstructionList = null;
                vm.InstructionsList = null;
                InstructionArrangementList.IsVisible = false;
            });
        }
        else
        {
            vm.ErrorMessage = string.Empty;
            vm.IsInstructionResultEmpty = false;
            bool isValidResponse = Utility.CheckForException(parsedResponse, this);
            AppUtility.BankflexUtilityImpl?.HideLoader();
            if (isValidResponse)
            {
                // Rendering uses the response as received, with no merge.
                PopulateInstructionDetails(parsedResponse);
            }
        }

        SetDropdownItems();
    }

    /// <summary>
    /// To populate instructions based on their respective status and their respective details
    /// </summary>
    /// <param name="parsedResponse"></param>
    private void PopulateInstructionDetails(IList<BankflexDictionary> parsedResponse)
    {
        // Everything below, including building the rows, runs inside one main-thread callback, so
        // the view model and InstructionArrangementList are touched only from the UI thread.
        MainThread.BeginInvokeOnMainThread(() =>
        {
            List<Instructions> instructionList = new();
            // Check if vm.InstructionsList is not null
            if (vm.InstructionsList != null)
            {
                // Clear the InstructionsList before adding new items
                vm.InstructionsList.Clear();
            }
            // If no entry has 1017 equal to "22", the rows are left alone apart from the clear
            // above and no empty message is set. The 2315 and 4 entries are still read below.
            if (parsedResponse.Any(x => "22".Equals(x["1017"])))
            {
                // Counts only the entries that become rows, so ItemIndex runs without gaps over
                // the list. A response ordered [2315, 22, 4, 22] yields rows with indexes 0 and 1.
                int tempCounter = 0;

                foreach (var item in parsedResponse)
                {
                    if (item["1017"].Equals("22"))
                    {
                        // The default display text is the resource looked up by the 1444 type
                        // value; three types in the icon switch below replace it.
                        string tempInstructionType = Utility.GetResource(Convert.ToString(item["1444"])!);
                        string instructionTypeIcon = string.Empty;
                        // These starting values matter only when no case sets them. Colors.Pink is
                        // always replaced because the status switch has a default, while
                        // Colors.Red survives for types that fall to the icon switch's default.
                        Color instructionTypeIconColor = Colors.Red;
                        Color authorizationBackGround = Colors.Pink;
                        string instructionStatus = Utility.GetInstructionStatusForAuthorizationListAndView(Convert.ToString(item["1066"])!, Convert.ToString(item["1445"])!);
                        // The background color is picked from the text returned for the 1066 and
                        // 1445 pair. Any text not listed here takes the default color #72c11a.
                        switch (instructionStatus)
                        {
                            case "Waiting for Approval":
                                authorizationBackGround = Color.FromArgb("#4A90E2");
                                break;
                            case "Waiting for Approval 1":
                                authorizationBackGround = Color.FromArgb("#D88600");
                                break;
                            case "Reverted back":
                                authorizationBackGround = Color.FromArgb("#ef5350");
                                break;
                            case "Waiting for Approval 2":
                                authorizationBackGround = Color.FromArgb("#00abbb");
                                break;
                            case "Expired":
                                authorizationBackGround = Color.FromArgb("#515149");
                                break;
                            case "Declined":
                                authorizationBackGround = Color.FromArgb("#ee5351");
                                break;
                            default:
                                authorizationBackGround = Color.FromArgb("#72c11a");  // greenish
                                break;
                        }
                        // Icon and icon color are chosen by the raw 1444 value, not by its
                        // localized display text. The three transfer types also swap the display
                        // text for a fixed resource key; for example, "INTER_ACCOUNT_TRANSFER"
                        // shows the "transfers_ownAccounts" resource.
                        switch (item["1444"])
                        {
                            case "MAINTAIN_ORDINARY_BENEFICIARY":
                            case "MAINTAIN_OVERSEAS_BENEFICIARY":
                            case "DELETE_OVERSEAS_BENEFICIARY":
                            case "DELETE_DOMESTIC_BENEFICIARY":
                                instructionTypeIcon = "\uF1CD";
                                instructionTypeIconColor = Color.FromArgb("#005d85");
                                break;
                            case "CLOSE_VIRTUAL_ACCOUNT":
                            case "CREATE_VIRTUAL_ACCOUNT":
                            case "CREATE_MULTIPLE_VIRTUAL_ACCOUNTS":
                            case "EDIT_VIRTUAL_ACCOUNT":
                            case "ACTIVE_INACTIVE_VIRTUAL_ACCOUNT":
                                instructionTypeIcon = "\uF210";
                                instructionTypeIconColor = Color.FromArgb("#005d85");
                                break;
                            case "PAYROLL":
                                instructionTypeIcon = "\uF1C5";
                                instructionTypeIconColor = Color.FromArgb("#00bcd4");
                                break;
                            case "PAYMENT":
                                instructionTypeIcon = "\uF208";
                                instructionTypeIconColor = Color.FromArgb("#005d85");
                                break;
                            case "OPEN_FIXED_DEPOSIT":

                                instructionTypeIcon = "\uF1D4";
                                instructionTypeIconColor = Color.FromArgb("#ef5350");
                                break;
                            case "INTER_ACCOUNT_TRANSFER":
                                tempInstructionType = Utility.GetResource("transfers_ownAccounts");
                                instructionTypeIcon = "\uF1B2";
                                instructionTypeIconColor = Color.FromArgb("#005d85");
                                break;
                            case "DOMESTIC_PAYMENT_SINGLE":
                                tempInstructionType = Utility.GetResource("Transfer_LocalBanks");
                                instructionTypeIcon = "\uF1B6";
                                instructionTypeIconColor = Color.FromArgb("#8bc643");
                                break;
                            case "INTERNATIONAL_PAYMENTS":
                                tempInstructionType = Utility.GetResource("transfer_International");
                                instructionTypeIcon = "\uF1B4";
                                instructionTypeIconColor = Color.FromArgb("#2542a1");
                                break;
                            default:
                                // Unlisted types get this icon but keep the Colors.Red icon color
                                // set above.
                                instructionTypeIcon = "\uF160";
                                break;
                        }


                        // INSTRUCTION_STATUS_FOR_DISPLAY recomputes the same status text already
                        // held in instructionStatus.
                        var item1 = new Instructions
                        {
                            Parent = vm,
                            ItemIndex = tempCounter,
                            INSTRUCTION_ID = Convert.ToString(item["1439"])!,
                            INSTRUCTION_TYPE = Convert.ToString(item["1444"])!,
                            INSTRUCTION_TYPE_DISPLAY = tempInstructionType,
                            BENEFICIARY_NAME = Convert.ToString(item["1051"])!,
                            AuthorizationColor = authorizationBackGround,
                            AuthorizationIconColor = instructionTypeIconColor,
                            AuthorizationIcon = instructionTypeIcon,
                            SOURCE_ACCOUNT_NUMBER = Convert.ToString(item["1078"])!,
                            INSTRUCTION_DATE = Convert.ToString(item["1442"])!,
                            TRANSACTION_STATUS = Convert.ToString(item["1066"])!,
                            INSTRUCTION_STATUS_FOR_DISPLAY = Utility.GetInstructionStatusForAuthorizationListAndView(Convert.ToString(item["1066"])!, Convert.ToString(item["1445"])!),
                            TRANSACTION_AMOUNT = Convert.ToString(item["1171"])!,
                            TRANSACTION_CURRENCY = Convert.ToString(item["1216"])!,
                            MESSAGE_FROM_BANK = Convert.ToString(item["1062"])!,
                            SELECTED_MENU = Convert.ToString(item["1547"])!,
                            KIND_OF_PAYMENT = Convert.ToString(item["1239"])!
                        };
                        // GetInstructionStatusFromBank writes its results into view model
                        // properties shared by all rows. They must be copied into this row at
                        // once, before the next entry's call overwrites them.
                        vm.GetInstructionStatusFromBank(item["1066"], item["1547"]);
                        item1.TransactionStatusToShow = vm.TransactionStatusToShow;
                        item1.InstructionProcessingStatus = vm.MessageFromBank;
                        item1.InstructionStatusBackgroundColor = vm.InstructionStatusBackgroundColor;
                        instructionList.Add(item1);
                        tempCounter++;
                    }
                }

                // vm.InstructionList receives the plain list even when it is empty, while
                // vm.InstructionsList is rebuilt as a new ObservableCollection only when rows
                // exist.
                vm.InstructionList = instructionList;
                if (instructionList is not null)
                {
                    if (instructionList.Count != 0)
                    {
                        InstructionArrangementList.IsVisible = true;
                        vm.ErrorMessage = string.Empty;
                        vm.IsInstructionResultEmpty = false;
                        vm.InstructionsList = new ObservableCollection<Instructions>(instructionList);
                        InstructionArrangementList.ItemsSource = vm._instructionsList;
                    }
                    else
                    {
                        // The empty state shows the no-instructions resource and hides the list
                        // view.
                        InstructionArrangementList.IsVisible = false;
                        vm.ErrorMessage = BankFlexResx.payments_transactions_no_instructions_found;
                        vm.IsInstructionResultEmpty = true;
                    }
                }
            }
            // The first entry with 1017 "2315" becomes the count message dictionary, and the first
            // with "4" becomes the pending total dictionary. Later duplicates are ignored, and
            // when either is absent the existing view model value is kept.
            if (parsedResponse.Any(x => "2315".Equals(x["1017"])))
            {
                vm.InstructionCountDisplayMessage = (Dictionary<string, string>)parsedResponse.First(x => "2315".Equals(x["1017"]));
            }
            if (parsedResponse.Any(x => "4".Equals(x["1017"])))
            {
                vm.PendingInstructionsTotalAmount = (Dictionary<string, string>)parsedResponse.First(x => "4".Equals(x["1017"]));
            }
        });
    }
    /// <summary>
    /// Retrieves the status of an instruction based on its status code and the next authorization level ID.
    /// </summary>
    /// <param name="InInstructionStatus">The status of the instruction.</param>
    /// <param name="InNextAuthorisactionLevelId">The next authorization level ID.</param>
    /// <returns>The status of the instruction as a string.</returns>
    /// <remarks>
    /// This method returns a string representation of the instruction status based on the provided status code and next authorization level ID.
    /// </remarks>
    private string GetInstructionStatus(string InInstructionStatus, string InNextAuthorisactionLevelId)
    {
        // Maps a status string to localized text. "In Authorisation" with level "2" gives the
        // waiting-for-approval text followed by " 2", while "Waiting For Authorisation" always
        // appends " 1".
        string tempStatus = string.Empty;
        switch (InInstructionStatus)
        {
            case "Cancelled":
                tempStatus = Utility.GetResource("authorization_historyStatus_cancelled");
                break;
            case "In Authorisation":
                tempStatus = Utility.GetResource("authorization_historyStatus_waitingForApproval") + " " + InNextAuthorisactionLevelId;
                break;
            // "Processed", "InProcess" and "Authorised" all resolve to the same approved text.
            case "Processed":
                tempStatus = Utility.GetResource("AUTHORISATION_STATUS_APPROVED");
                break;
            case "InProcess":
                tempStatus = Utility.GetResource("AUTHORISATION_STATUS_APPROVED");
                break;
            case "Waiting For Authorisation":
                tempStatus = Utility.GetResource("authorization_historyStatus_waitingForApproval") + " " + 1;
                break;
            case "Authorised":
                tempStatus = Utility.GetResource("AUTHORISATION_STATUS_APPROVED");
                break;
            case "Deauthorised":
                tempStatus = Utility.GetResource("authorization_historyStatus_deauthorised");
                break;
            case "Expired":
                tempStatus = Utility.GetResource("authorization_historyStatus_expired");
                break;
            // "Rejected" and any unlisted status build the key from the lowercased status, so
            // "Rejected" looks up "cb_inst_status_rejected". Any spaces in an unlisted status are
            // kept in the key.
            case "Rejected":
                tempStatus = Utility.GetResource("cb_inst_status_" + InInstructionStatus.ToLower());
                break;
            case "Waiting For Checker":
                tempStatus = Utility.GetResource("authorization_historyStatus_waitingForApproval");
                break;
            default:
                tempStatus = Utility.GetResource("cb_inst_status_" + InInstructionStatus.ToLower());
                break;
        }
        return tempStatus;
    }

    /// <summary>
    /// Retrieves all instructions from the server.
    /// </summary>
    private async void RetrieveAllInstruction()
    {
        // Show the loader before the request begins
        AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);

        // The request is a one-element collection holding a single map; the service call takes the
        // collection, not the map.
        ObservableCollection<Dictionary<string, string>> insList = new();
        // Empty status or type option values fall back to "All" and "ALL_INSTRUCTION", and keys
        // 1107 and 1108 are sent as empty strings.
        BankflexDictionary requestMap = new()
        {
            { "1017", "62" },
            { "1473", (!string.IsNullOrEmpty(vm.InstructionStatusItemSelected.OptionValue)) ? vm.InstructionStatusItemSelected.OptionValue :"All"},
            { "1444", (!string.IsNullOrEmpty(vm.InstructionTypeItemSelected.OptionValue)) ? vm.InstructionTypeItemSelected.OptionValue:"ALL_INSTRUCTION"},
            { "1107", string.Empty },
            { "1108", string.Empty },
        };
        insList.Add(requestMap);
        // The awaited result goes through the result handler into RetrieveAllInstruction(list),
        // which hides the loader shown above.
        NativeMBRetrieveListForMaintainFundsTransferResult(await AppUtility.WebServiceManager.NativeMBRetrieveListForMaintainFundsTransferAsync(insList));
    }

    /// <summary>
    /// Handles the result of the NativeMBRetrieveListForMaintainFundsTransfer asynchronous operation.
    /// </summary>
    /// <param name="rsList">The list of BankflexDictionary objects containing the response data.</param>
    private void NativeMBRetrieveListForMaintainFundsTransferResult(IList<BankflexDictionary> rsList)
    {
        var parsedResponse = rsList;
        RetrieveAllInstruction(parsedResponse);
    }

    /// <summary>
    /// View Instruction confirmation repeated again
    /// Navigate to View for each instruction based on Instruction Type
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void btnViewDelete_Click(object sender, EventArgs e)
    {
        // Continues only when EventDebouncer.ShouldBounce returns true for this button's Id;
        // otherwise the tap is dropped before any loader is shown.
        if (!EventDebouncer.ShouldBounce(((Button)sender).Id.ToString()))
        {
            return;
        }

        AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
        // No request is made when INSTRUCTION_TYPE is empty. Otherwise the amend and OTP flags are
        // reset to false before the detail request.
        if (!string.IsNullOrEmpty(_selectedInstruction.INSTRUCTION_TYPE))
        {
            isAmendClicked = false;
            isOtpClicked = false;
            GetFinancialInstructionDetails();
        }
    }

    private async void GetFinancialInstructionDetails()
    {
        // Like the list request, the detail request wraps the map from createViewMap in a
        // one-element collection.
        ObservableCollection<Dictionary<string, string>> requestBody = new();
        var requestMap = createViewMap(); // createViewMap builds a BFDictionary<object, object>
        requestBody.Add(requestMap);

        NativeMBGetInstructionDetailsNewResult(await AppUtility.WebServiceManager.NativeMBGetInstructionDetailsNewAsync(requestBody));
    }

    private void NativeMBGetInstructionDetailsNewResult(IList<BankflexDictionary> rsList)
    {
        var parsedResponse = rsList;
        // The loader is hidden after the exception check whatever its outcome, and the response is
        // parsed only when the check passes.
        bool isValidResponse = Utility.CheckForException(parsedResponse, this);
        AppUtility.BankflexUtilityImpl?.HideLoader();
        if (isValidResponse)
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                // Each entry is routed by its 1017 value. For the single-valued fields a later
                // entry of the same kind replaces an earlier one, while "18" entries are appended
                // to empPayroll.
                foreach (BankflexDictionary dic in parsedResponse)
                {
                    if (dic["1017"].Equals("22"))
                    {
                        finTran = dic;
                    }
                    if (dic["1017"].Equals("18"))
                    {
                        empPayroll.Add(dic);
                    }
                    else if (dic["1017"].Equals("81"))
                    {
                        CutOffDataBundle = dic;
                    }
                    else if (dic["1017"].Equals("84"))
                    {
                        actorServiceLimitDataBundle = dic;
                    }
                    else if (dic["1017"].Equals("1390"))
                    {
                        oiDB = dic;
                    }
                }
                // destinationbank and employeePayroll are rebuilt from the whole response on each
                // call, collecting every "173" and every "18" entry in response order.
                destinationbank = parsedResponse.Where(x => x["1017"].Equals("173")).ToList();
                employeePayroll = parsedResponse.Where(x => x["1017"].Equals("18")).ToList();

                // Navigation requires finTran to be set, and the selected row's instruction type,
                // not the response, picks the target view.
                if (finTran != null)
                {
                    MoveToAppropriateCompletionPage();
                }
            });
        }
    }

    private void MoveToAppropriateCompletionPage()
    {
        // Five types are handled. The FX transfer shows an error alert instead of a view, and the
        // other four open their views in "maintain" mode with the selected type filter; any other
        // type does nothing.
        string instrType = _selectedInstruction.INSTRUCTION_TYPE;
        if (instrType.Equals("INTER_ACCOUNT_TRANSFER_FX"))
        {
            AppUtility.BankflexUtilityImpl?.ShowBankflexAlert(BankFlexResx.error, string.Format(Utility.GetResource("InstructionDetailsVisibleInInternetBankingOnly"), Array.Empty<object>()), BankFlexResx.btnOk);
        }
        else if (instrType.Equals("INTER_ACCOUNT_TRANSFER"))
        {
            AppUtility.BankflexUtilityImpl?.PushOpenInterAccountTransferView(finTran, "maintain", vm.InstructionTypeItemSelected.OptionValue);
        }
        else if (instrType.Equals("PAYROLL"))
        {
            // Only the payroll view also receives employeePayroll, the "18" entries from the
            // detail response.
            AppUtility.BankflexUtilityImpl?.PushOpenPayrollView(finTran, "maintain", vm.InstructionTypeItemSelected.OptionValue, employeePayroll);
        }
        else if (instrType.Equals("APPLY_FOR_LOAN"))
        {
            AppUtility.BankflexUtilityImpl?.PushOpenApplyForLoanView(finTran, "maintain", vm.InstructionTypeItemSelected.OptionValue);
        }
        else if (instrType.Equals("PAYMENT"))
        {
            AppUtility.BankflexUtilityImpl?.PushOpenBillPaymentView(finTran, "maintain", vm.InstructionTypeItemSelected.OptionValue);
        }
    }
    #region Event Handlers

    private void OnItemTapped(object sender, SelectedItemChangedEventArgs e)
    {
        // Uses the same debounce gate as the view button, keyed by the list view's Id. The handler
        // reads _selectedInstruction rather than the event arguments.
        if(!EventDebouncer.ShouldBounce(((ListView)sender).Id.ToString()))
        {
            return;
        }
        if (_selectedInstruction != null)
        {
            AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
            // As with the view button, an empty INSTRUCTION_TYPE skips the detail request, and
            // both flags are reset before it is sent.
            if (!string.IsNullOrEmpty(_selectedInstruction.INSTRUCTION_TYPE))
            {
                isAmendClicked = false;
                isOtpClicked = false;
                GetFinancialInstructionDetails();
            }
        }
    }
    #endregion
}
