//using DrarariaMobile.CustomControls; // namespace not in this program
//using DrarariaMobile.Flow; // namespace not in this program
using LorvaVel.Base;
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.ViewModel.Authorization;
using LorvaVel.Shared;
using static LorvaVel.Shared.AppUtility;
using LorvaVel.Shared.Constants;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;
using CommunityToolkit.Maui.Views;
using System.Collections.ObjectModel;
//using static LorvaVel.Shared.Constants.AmplitudeConstants; // namespace not in this program

namespace LorvaVel.Corporate.Authorization;

public partial class MaintainAuthorization : ContentPage, IQueryAttributable
{
    #region Methods
    /// <summary>
    /// Builds the rows sent to the filtered-list service from vm.AllUnfilteredInstructionsBundle by
    /// chaining up to three filters in order: service type, then instruction status, then
    /// transaction status. Each filter that is not "ALL" sets filterAppled to true. A later filter
    /// narrows the rows already chosen when an earlier filter applied, and otherwise selects from
    /// the full bundle itself. Only bundle rows whose "1017" value is "22" are ever chosen. When
    /// every selection is "ALL", the result is an empty list and filterAppled stays false.
    /// </summary>
    private IList<BFDictionary<object, object>> ApplyFilter(out bool filterAppled)
    {
        // The out parameter must be assigned on every path; it starts false so that it stays false
        // when all three selections are "ALL".
        filterAppled = false;
        // An empty or null OptionValue counts as no filter, and the string "ALL" is the sentinel
        // that every later check compares against.
        var filterCriteria = !string.IsNullOrEmpty(vm.ServiceTypeItemSelected.OptionValue) ? vm.ServiceTypeItemSelected.OptionValue : "ALL";
        IList<BFDictionary<object, object>> iList = new List<BFDictionary<object, object>>();
        // The bundle row each projected row was made from: the projection carries no status (1473).
        var bundleRows = new Dictionary<BFDictionary<object, object>, BFDictionary<string, string>>();


        if (!"ALL".Equals(filterCriteria))
        {
            filterAppled = true;
            if (vm.AllUnfilteredInstructionsBundle.Count > 0)
            {
                // A selection may carry several comma-separated values, and empty pieces are
                // dropped, so "A,,B" yields two criteria, "A" and "B".
                var searchCriteriaArray = filterCriteria.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);

                // ToList snapshots the matches before the loop. A row matches only when its "1017"
                // value is "22" and its activity-type value is among the criteria.
                foreach (var item in vm.AllUnfilteredInstructionsBundle.Where(r => "22".Equals(r["1017"]) && r[LorvaVel.Shared.Constants.FoundationIdConstants.NEW_USER_ACTIVITY_TYPE].In(searchCriteriaArray)).ToList())
                {
                    // Each match is projected into a new object-keyed record that holds only the
                    // fields copied below, tagged with "1017" = "22".
                    Shared.BFDictionary<object, object> bFDictionary1 = [];
                    bFDictionary1.Add("1017", "22");
                    bFDictionary1["1627"] = item["1627"];
                    var instructionIDValue = string.Empty;
                    // The "1439" value is taken first and is then replaced by "1440" when that
                    // value is not blank. A row with both filled therefore gets "1440", and a row
                    // with neither gets an empty string.
                    if (item.ContainsKey("1439") && !string.IsNullOrWhiteSpace(item["1439"]))
                    {
                        instructionIDValue = item["1439"];
                    }
                    if (item.ContainsKey("1440") && !string.IsNullOrWhiteSpace(item["1440"]))
                    {
                        instructionIDValue = item["1440"];
                    }
                    bFDictionary1["1439"] = instructionIDValue;
                    bFDictionary1["1239"] = item["1239"];

                    bFDictionary1["1547"] = item["1547"];
                    bFDictionary1["1318"] = item["1318"];
                    bFDictionary1["1066"] = item["1066"];
                    iList.Add(bFDictionary1);
                    // Remembers the source bundle row so that the status filters below can read
                    // its RESPONSE_STATUS, which the projection does not copy.
                    bundleRows[bFDictionary1] = item;
                }
            }
        }
        // Uses the same defaulting as the service-type selection: an empty OptionValue means
        // "ALL".
        var instructionStatusCriteria = !string.IsNullOrEmpty(vm.InstructionStatusItemSelected.OptionValue) ? vm.InstructionStatusItemSelected.OptionValue : "ALL";
        if (!"ALL".Equals(instructionStatusCriteria))
        {
            filterAppled = true;
            var instructionStatusArray = instructionStatusCriteria.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);

            // The earlier result is narrowed in place. Only when no earlier filter applies does
            // this filter start from the full unfiltered bundle.
            if (iList.Count > 0 || !"ALL".Equals(filterCriteria))
            {

                // Match is done with In against the split values, on the RESPONSE_STATUS field of
                // the bundle row the record was projected from.
                iList = iList.Where(r => bundleRows[r][LorvaVel.Shared.Constants.FoundationIdConstants.RESPONSE_STATUS].In(instructionStatusArray)).ToList();
            }
            else
            {
                // This branch is reached only when the service-type selection is "ALL" and iList
                // is still empty. It selects from the full bundle by RESPONSE_STATUS and projects
                // each match the same way as the branch above.
                foreach (var item in vm.AllUnfilteredInstructionsBundle.Where(r => "22".Equals(r["1017"]) && r[LorvaVel.Shared.Constants.FoundationIdConstants.RESPONSE_STATUS].In(instructionStatusArray)).ToList())
                {
                    BFDictionary<object, object> bFDictionary1 = [];
                    bFDictionary1.Add("1017", "22");
                    bFDictionary1["1627"] = item["1627"];
                    var instructionIDValue = string.Empty;
                    if (item.ContainsKey("1439") && !string.IsNullOrWhiteSpace(item["1439"]))
                    {
                        instructionIDValue = item["1439"];
                    }
                    if (item.ContainsKey("1440") && !string.IsNullOrWhiteSpace(item["1440"]))
                    {
                        instructionIDValue = item["1440"];
                    }
                    bFDictionary1["1439"] = instructionIDValue;
                    bFDictionary1["1239"] = item["1239"];

                    bFDictionary1["1318"] = item["1318"];
                    bFDictionary1["1066"] = item["1066"];

                    iList.Add(bFDictionary1);
                    // Recorded so that the transaction-status filter below can look up the status
                    // of this row.
                    bundleRows[bFDictionary1] = item;
                }
            }
        }
        // Third filter. The selections "Scheduled" and "PENDING" are mapped onto a prefix test
        // against "Authorised" instead of being matched literally.
        var transactionStatusFilterCriteria = !string.IsNullOrEmpty(vm.TransactionStatusItemSelected.OptionValue) ? vm.TransactionStatusItemSelected.OptionValue : "ALL";
        if (!transactionStatusFilterCriteria.Equals("ALL"))
        {
            filterAppled = true;
            // This condition is true whenever either earlier selection was not "ALL", even if that
            // selection matched nothing. An empty earlier result therefore stays empty instead of
            // falling back to the full bundle.
            if (iList.Count > 0 || !"ALL".Equals(filterCriteria) || !"ALL".Equals(instructionStatusCriteria))
            {
                // The comparison ignores case. For example, a status of "Authorised" upper-cases
                // to "AUTHORISED", which starts with "AUTHORISED", so the row is kept under
                // "Scheduled".
                if (transactionStatusFilterCriteria.Equals("Scheduled", StringComparison.InvariantCultureIgnoreCase))
                {
                    // The variable is reassigned before the Where runs, and ToList evaluates the
                    // query at once, so the lambda compares each upper-cased status against
                    // "AUTHORISED".
                    transactionStatusFilterCriteria = "Authorised";
                    iList = iList.Where(r => bundleRows[r][LorvaVel.Shared.Constants.FoundationIdConstants.RESPONSE_STATUS].ToString().ToUpperInvariant().StartsWith(transactionStatusFilterCriteria.ToUpperInvariant())).ToList();
                }
                else if (transactionStatusFilterCriteria.Equals("PENDING", StringComparison.InvariantCultureIgnoreCase))
                {
                    // PENDING is the complement of Scheduled: rows whose status does not start
                    // with "AUTHORISED" are kept. A status of "Rejected" passes and "Authorised"
                    // does not.
                    transactionStatusFilterCriteria = "Authorised";
                    iList = iList.Where(r => !bundleRows[r][LorvaVel.Shared.Constants.FoundationIdConstants.RESPONSE_STATUS].ToString().ToUpperInvariant().StartsWith(transactionStatusFilterCriteria.ToUpperInvariant())).ToList();
                }
                else
                {
                    // Any other selection is used as a case-insensitive prefix of the status, so a
                    // selection of "rej" would keep a status of "Rejected".
                    iList = iList.Where(r => bundleRows[r][LorvaVel.Shared.Constants.FoundationIdConstants.RESPONSE_STATUS].ToString().ToUpperInvariant().StartsWith(transactionStatusFilterCriteria.ToUpperInvariant())).ToList();
                }
            }
            else
            {
                // With no earlier filter applied, the transaction-status filter selects
                // from the full bundle and then projects the matches the same way as above.
                IList<BFDictionary<string, string>> instructionBundleList = null;
                // This branch is reached only when both earlier selections were "ALL", so iList is
                // still empty here. The same three cases are applied to the full bundle instead.
                if (transactionStatusFilterCriteria.Equals("Scheduled", StringComparison.InvariantCultureIgnoreCase))
                {
                    transactionStatusFilterCriteria = "Authorised";
                    instructionBundleList = vm.AllUnfilteredInstructionsBundle.Where(r => "22".Equals(r["1017"]) && r[LorvaVel.Shared.Constants.FoundationIdConstants.RESPONSE_STATUS].ToString().ToUpperInvariant().StartsWith(transactionStatusFilterCriteria.ToUpperInvariant())).ToList();
                }
                else if (transactionStatusFilterCriteria.Equals("PENDING", StringComparison.InvariantCultureIgnoreCase))
                {
                    transactionStatusFilterCriteria = "Authorised";
                    instructionBundleList = vm.AllUnfilteredInstructionsBundle.Where(r => "22".Equals(r["1017"]) && !r[LorvaVel.Shared.Constants.FoundationIdConstants.RESPONSE_STATUS].ToString().ToUpperInvariant().StartsWith(transactionStatusFilterCriteria.ToUpperInvariant())).ToList();
                }
                else
                {
                    instructionBundleList = vm.AllUnfilteredInstructionsBundle.Where(r => "22".Equals(r["1017"]) && r[LorvaVel.Shared.Constants.FoundationIdConstants.RESPONSE_STATUS].ToString().ToUpperInvariant().StartsWith(transactionStatusFilterCriteria.ToUpperInvariant())).ToList();
                }


                // The projection matches the earlier branches. No bundleRows entry is kept because
                // no filter runs after this one.
                foreach (var item in instructionBundleList)
                {
                    BFDictionary<object, object> bFDictionary1 = [];
                    bFDictionary1.Add("1017", "22");
                    bFDictionary1["1627"] = item["1627"];
                    var instructionIDValue = string.Empty;
                    if (item.ContainsKey("1439") && !string.IsNullOrWhiteSpace(item["1439"]))
                    {
                        instructionIDValue = item["1439"];
                    }
                    if (item.ContainsKey("1440") && !string.IsNullOrWhiteSpace(item["1440"]))
                    {
                        instructionIDValue = item["1440"];
                    }
                    bFDictionary1["1439"] = instructionIDValue;
                    bFDictionary1["1239"] = item["1239"];

                    bFDictionary1["1318"] = item["1318"];
                    bFDictionary1["1066"] = item["1066"];

                    iList.Add(bFDictionary1);
                }
            }
        }
        // Mirrors the out value in the page property so that other code can read whether any
        // filter is active.
        IsFilterApplied = filterAppled;
        return iList;

    }
    /// <summary>
    /// Sends the projected rows to the filtered-list service and hands the response to
    /// NativeMBRetrieveFilteredListForMaintainFundsTransferCompleted. An empty list skips the call
    /// and shows the no-instructions message instead. Because the method is async void, callers
    /// cannot await it, and its exceptions do not reach them.
    /// </summary>
    private async void InvokeInstructionFilter(IList<BFDictionary<object, object>> iList)
    {
        isTransactionRunning = true;
        // An empty list here means either that the filters produced no matches or that every
        // selection was "ALL". Both cases show the empty state.
        if (iList.Count > 0)
        {
            // Clears the displayed list before the call so that stale rows are not shown while the
            // loader is up.
            vm.AuthorisationIntructionList.Clear();
            vm.IsInstructionResultEmpty = false;
            AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);
            ObservableCollection<Dictionary<string, string>> transactionDetailRecord_MultipleItems = new ObservableCollection<Dictionary<string, string>>();
            // The request starts with one header record tagged "1017" = "62" that carries the
            // current selections. Each projected row follows it in order.
            Shared.BFDictionary<object, object> iOTPmutationByTAGRecord2 = [];
            iOTPmutationByTAGRecord2.Add("1017", "62");
            // Empty selections are sent as "All" and "ALL_INSTRUCTION" rather than as empty
            // strings.
            iOTPmutationByTAGRecord2.Add("1473", string.IsNullOrEmpty(vm.InstructionStatusItemSelected.OptionValue) ? "All" : vm.InstructionStatusItemSelected.OptionValue);
            iOTPmutationByTAGRecord2.Add("1444", string.IsNullOrEmpty(vm.ServiceTypeItemSelected.OptionValue) ? "ALL_INSTRUCTION" : vm.ServiceTypeItemSelected.OptionValue);
            iOTPmutationByTAGRecord2.Add("1107", "");
            iOTPmutationByTAGRecord2.Add("1108", "");
            transactionDetailRecord_MultipleItems.Add(iOTPmutationByTAGRecord2);
            foreach (var item in iList)
            {
                transactionDetailRecord_MultipleItems.Add(item);
            }
            var rsList = await AppUtility.WebServiceManager.NativeMBRetrieveFilteredListForMaintainFundsTransferAsync(transactionDetailRecord_MultipleItems);
            NativeMBRetrieveFilteredListForMaintainFundsTransferCompleted(rsList);
        }
        else
        {
            vm.ErrorMessage = DraraRiaResx.payments_transactions_no_instructions_found;
            vm.IsInstructionResultEmpty = true;
            vm.AuthorisationIntructionList.Clear();
        }
    }

    /// <summary>
    /// Hides the loader whatever the outcome, but repopulates the list only when
    /// Utility.CheckForException reports success. On failure the list stays cleared from the
    /// earlier call.
    /// </summary>
    private void NativeMBRetrieveFilteredListForMaintainFundsTransferCompleted(IList<BFDictionary<string, string>> rsList)
    {
        IList<BFDictionary<string, string>> response = rsList;
        bool isSuccess = Utility.CheckForException(response, this);
        AppUtility.DrarariaUtilityImpl?.HideLoader();
        if (isSuccess)
        {
            this.PopulateFilteredInstructions(response);
        }

    }

    /// <summary>
    /// Opens the instruction summary page on the main thread. It passes the full unfiltered bundle
    /// under the key "2", so that page receives every instruction regardless of the active filters.
    /// </summary>
    private void BtnPendingInstructionSummary_Clicked(object sender, EventArgs e)
    {
        MainThread.BeginInvokeOnMainThread(() =>
        {
            Dictionary<string, object> keyValuePairs = new() { { "2", vm.AllUnfilteredInstructionsBundle } };
            AppUtility.DrarariaUtilityImpl?.NavigateToAsync("InstructionSummary", keyValuePairs);
        });
    }

    /// <summary>
    /// Handles a tap on a row. The row's binding context identifies the instruction, which must
    /// also be found in vm.AllInstructionsBundle before any action is taken.
    /// </summary>
    private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        StackLayout stackLayout = (StackLayout)sender;
        // The as cast gives null when the tapped layout is bound to something else, and in that
        // case the tap does nothing.
        AuthorisationIntructionModel selectedInstructionBundle = stackLayout.BindingContext as AuthorisationIntructionModel;

        if (selectedInstructionBundle is not null)
        {
            vm.SelectedInstruction = selectedInstructionBundle;

            Shared.BFDictionary<string, string> dict = [];
            // Rows with an InstructionId are matched on "1439"; otherwise the AdhocInstructionId
            // is matched on "1440". FirstOrDefault yields null when nothing matches.
            if (!string.IsNullOrEmpty(vm.SelectedInstruction.InstructionId))
            {
                dict = vm.AllInstructionsBundle.Where(i => i.ContainsKey("1439") && i["1439"].Equals(vm.SelectedInstruction.InstructionId)).FirstOrDefault();
            }
            else
            {
                dict = vm.AllInstructionsBundle.Where(i => i.ContainsKey("1440") && i["1440"].Equals(vm.SelectedInstruction.AdhocInstructionId)).FirstOrDefault();
            }

            // A null or empty lookup result means the row is not in vm.AllInstructionsBundle, so
            // the tap is ignored.
            if (dict is not null && dict.Count > 0)
            {
                // Only these service types open the edit flow; a tap on any other type does
                // nothing.
                switch (selectedInstructionBundle.ServiceType)
                {
                    case "SETUP_ORDINARY_BENEFICIARY":
                    case "SETUP_OVERSEAS_BENEFICIARY":
                    case "DOMESTIC_PAYMENT_SINGLE":
                    case "INTERNATIONAL_PAYMENTS":
                    case "INTER_ACCOUNT_TRANSFER":
                    case "TRANSFER_TO_SAME_BANK":
                    case "PAYMENT":
                    case "MAINTAIN_ORDINARY_BENEFICIARY":
                    case "MAINTAIN_OVERSEAS_BENEFICIARY":
                    case "EDIT_TRANSFER_TO_SAME_BANK_SI":
                    case "EDIT_DOMESTIC_PAYMENT_SINGLE_SI":
                    case "EDIT_INTER_ACCOUNT_TRANSFER_SI":
                    case "EDIT_INTERNATIONAL_TRANSFER_SI":
                    case "APPLY_FOR_LOAN":
                        // The flag is set before GetFinancialInstructionDetails runs, so it is
                        // already true when that method starts.
                        vm.IsEditTapped = true;
                        this.GetFinancialInstructionDetails();
                        break;
                    default:
                        break;

                }
            }
        }

    }

    /// <summary>
    /// Stores the tapped row as the selection and asks for confirmation. Only the confirming action
    /// calls DeleteInstruction, which reads the selection back from vm.SelectedInstruction.
    /// </summary>
    private void DeleteTapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        StackLayout stackLayout = (StackLayout)sender;
        AuthorisationIntructionModel selectedInstructionBundle = stackLayout.BindingContext as AuthorisationIntructionModel;
        // There is no null check here, because DeleteInstruction checks vm.SelectedInstruction
        // itself.
        vm.SelectedInstruction = selectedInstructionBundle;
        Utility.ShowConfirmPopup(this, DraraRiaResx.lbl_confirmation, DraraRiaResx.lbl_remove_confirmation, DraraRiaResx.btnYes, DraraRiaResx.btnCancel, () => DeleteInstruction(null), true);
    }


    /// <summary>
    /// Resolves the selected instruction to its bundle row the same way the row tap does. It then
    /// sends a single removal record to the maintain-instruction removal service and passes the
    /// response to NativeMBMaintainInstructionRemoveInstructionCompleted. Nothing is sent when
    /// there is no selection or no matching row.
    /// </summary>
    public async void DeleteInstruction(Request r)
    {
        if (vm.SelectedInstruction is not null)
        {
            Shared.BFDictionary<string, string> dict = [];
            if (!string.IsNullOrEmpty(vm.SelectedInstruction.InstructionId))
            {
                dict = vm.AllInstructionsBundle.Where(i => i.ContainsKey("1439") && i["1439"].Equals(vm.SelectedInstruction.InstructionId)).FirstOrDefault();
            }
            else
            {
                dict = vm.AllInstructionsBundle.Where(i => i.ContainsKey("1440") && i["1440"].Equals(vm.SelectedInstruction.AdhocInstructionId)).FirstOrDefault();
            }
            if (dict is not null && dict.Count > 0)
            {
                // The loader is shown only once a matching row is found, so a lookup miss leaves
                // no loader on screen.
                AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);
                ObservableCollection<Dictionary<string, string>> transactionDetailRecord_MultipleItems = new ObservableCollection<Dictionary<string, string>>();
                Shared.BFDictionary<object, object> iOTPmutationByTAGRecord2 = [];
                iOTPmutationByTAGRecord2.Add("1017", "62");
                // The "1253" field is sent as an empty string.
                iOTPmutationByTAGRecord2.Add("1253", string.Empty);
                // When "1239" is "2", the row's "1440" value is sent under the "1439" key;
                // otherwise the row's own "1439" value is sent. For example, a row with "1239" =
                // "2" and "1440" = "A7" sends "1439" = "A7".
                if (dict["1239"].Equals("2"))
                {
                    iOTPmutationByTAGRecord2.Add("1439", dict["1440"]);
                }
                else
                {
                    iOTPmutationByTAGRecord2.Add("1439", dict["1439"]);
                }
                iOTPmutationByTAGRecord2.Add("1239", dict["1239"]);
                transactionDetailRecord_MultipleItems.Add(iOTPmutationByTAGRecord2);
                var rsList = await AppUtility.WebServiceManager.NativeMBMaintainInstructionRemoveInstructionAsync(transactionDetailRecord_MultipleItems);
                NativeMBMaintainInstructionRemoveInstructionCompleted(rsList);
            }
        }
    }

    /// <summary>
    /// Builds the same single removal record as DeleteInstruction, but sends it to the own-pending
    /// removal service and passes the response to NativeMBRemoveInstructionsOwnPendingCompleted.
    /// </summary>
    public async void RemoveInstruction(Request r)
    {
        if (vm.SelectedInstruction is not null)
        {
            // The initial empty dictionary is always replaced by the lookup result, which may be
            // null.
            Shared.BFDictionary<string, string> dict = new Shared.BFDictionary<string, string>();

            if (!string.IsNullOrEmpty(vm.SelectedInstruction.InstructionId))
            {
                dict = vm.AllInstructionsBundle.Where(i => i.ContainsKey("1439") && i["1439"].Equals(vm.SelectedInstruction.InstructionId)).FirstOrDefault();
            }
            else
            {
                dict = vm.AllInstructionsBundle.Where(i => i.ContainsKey("1440") && i["1440"].Equals(vm.SelectedInstruction.AdhocInstructionId)).FirstOrDefault();
            }
            if (dict is not null && dict.Count > 0)
            {
                AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);
                ObservableCollection<Dictionary<string, string>> transactionDetailRecord_MultipleItems = new ObservableCollection<Dictionary<string, string>>();
                Shared.BFDictionary<object, object> iOTPmutationByTAGRecord2 = [];
                iOTPmutationByTAGRecord2.Add("1017", "62");
                iOTPmutationByTAGRecord2.Add("1253", string.Empty);


                // Uses the same key choice as DeleteInstruction: the "1440" value is sent under
                // "1439" when "1239" is "2".
                if (dict["1239"].Equals("2"))
                {
                    iOTPmutationByTAGRecord2.Add("1439", dict["1440"]);
                }
                else
                {
                    iOTPmutationByTAGRecord2.Add("1439", dict["1439"]);
                }
                iOTPmutationByTAGRecord2.Add("1239", dict["1239"]);

                transactionDetailRecord_MultipleItems.Add(iOTPmutationByTAGRecord2);
                var rsList = await AppUtility.WebServiceManager.NativeMBRemoveInstructionsOwnPendingAsync(transactionDetailRecord_MultipleItems);
                NativeMBRemoveInstructionsOwnPendingCompleted(rsList);
            }

        }

    }
    #endregion

}
