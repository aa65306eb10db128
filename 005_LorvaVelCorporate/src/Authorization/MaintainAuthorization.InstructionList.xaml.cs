/*
 * Fills the MaintainAuthorization list page: it builds the status filter choices, turns the rows
 * of a list answer into AuthorisationIntructionModel items with their action flags and labels, and
 * loads more rows as the user scrolls. A response reaches PopulateData, which keeps it in
 * vm.LazyFilterPreviousData, uses only rows whose "1017" is "22" and publishes the list on the
 * main thread. When the last shown row appears, Transaction_ItemAppearing has ApplyLazyFilter take
 * the next 30 type-22 rows of vm.AllInstructionsBundle, and InvokeInstructionLazyLoading sends
 * them behind a filter header. The shared isTransactionRunning flag blocks a second page request:
 * it is set when a page is requested and cleared only when PopulateData runs.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
//using Bank_FlexApp.Resources; // namespace not in this program
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.ViewModel.Authorization;
//using LorvaVel.Corporate.Views.Reports; // namespace not in this program
using LorvaVel.Shared;
using LorvaVel.Shared.Constants;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;
//using LorvaVel.Shared.Services.Interfaces; // namespace not in this program
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;

namespace LorvaVel.Corporate.Authorization;

public partial class MaintainAuthorization : ContentPage, IQueryAttributable
{
    /// <summary>
    /// Each choice's option value is what InvokeInstructionLazyLoading later sends as "1473".
    /// Grouped choices join several status names with commas, so picking the authorised entry sends
    /// "Authorised,Processed,Rejected,InProcess,PartialProcessed".
    /// </summary>
    private void PopulateInstructionStatus()
    {
        string[] r = AppUtility.AuthorizationStatus.Split(',');
        string str = ",";
        ObservableCollection<PopupDropDownModel> data = new ObservableCollection<PopupDropDownModel>();
        data.Add(new PopupDropDownModel(BankFlexResx.label_all_status, "ALL"));

        data.Add(new PopupDropDownModel(BankFlexResx.authorization_historyStatus_waitingForApproval, "Waiting For Checker"+str+"Waiting For Authorisation"));
        data.Add(new(BankFlexResx.cb_inst_status_inauthorization, "In Authorisation"));
        data.Add(new(BankFlexResx.AUTHORISATION_STATUS_AUTHORISED, "Authorised" + str+"Processed" + str + "Rejected" + str + "InProcess" + str + "PartialProcessed"));
        data.Add(new(BankFlexResx.INSTRUCTION_STATUS_EXPIRED, "Expired"));
        data.Add(new(BankFlexResx.AUTHORISATION_STATUS_REVERT_BACK, "Deauthorised"));
        vm.InstructionStatusItemSource = data;
        // The match is on the option value, not the label, so the filter starts on the "ALL" entry
        // added first, whatever the localized text is.
        vm.InstructionStatusItemSelected = vm.InstructionStatusItemSource.FirstOrDefault(x => x.OptionValue.Equals("ALL"));
    }

    /// <summary>
    /// Rebuilds the whole displayed list from one answer; ItemIndex and the action flags are worked
    /// out per row here and in the IsInstructionCould* helpers.
    /// </summary>
    private void PopulateData(IList<BFDictionary<string, string>> parsedResponse)
    {
        // Clearing this flag lets the next appearance of the last row request another page.
        isTransactionRunning = false;
        vm.LazyFilterPreviousData = parsedResponse;
        ObservableCollection<AuthorisationIntructionModel> _authorisationIntructionList = new ObservableCollection<AuthorisationIntructionModel>();

        int i = 0;
        // The list answer also carries its summary rows (2315, 4): only the instructions (22) are listed.
        foreach (BFDictionary<string, string> item in parsedResponse.Where(x => "22".Equals(x["1017"])))
        {
            Color color = Colors.Pink;
            string authorizationListColor = "";
            string instDescription = Utility.GetInstructionStatusForAuthorizationListAndView(Convert.ToString(item["1066"]), Convert.ToString(item["1445"]));
            // All action flags start false and stay false for a row whose "1547" is empty, so such
            // a row offers no approve, decline, edit, delete or remove action.
            var should_approve = false;
            var should_edit = false;
            var should_decline = false;
            var should_delete = false;
            var should_remove = false;
            if (!string.IsNullOrEmpty(item["1547"]))
            {
                // "1547" holds "|±|"-separated parts read by position here and in the helpers: 0
                // service type, 2 status name, 7 edit/delete flag, 9 approve flag, 11 a code, 13
                // remove flag. A non-empty value needs at least 14 parts, since
                // IsInstructionCouldBeRemoved reads part 13.
                string[] transactionData = item["1547"].Split(new string[] { "|±|" }, StringSplitOptions.None);
                authorizationListColor = Utility.GetInstructionStatusForAuthorizationListColor(transactionData[2]);
                should_approve = transactionData[9].Equals("TRUE", StringComparison.InvariantCultureIgnoreCase) ? true : false;
                // Decline follows approve except for deauthorised rows: part 9 "true" with status
                // "Deauthorised" gives approve true and decline false.
                should_decline = transactionData[9].Equals("TRUE", StringComparison.InvariantCultureIgnoreCase) && !transactionData[2].Equals("Deauthorised", StringComparison.InvariantCultureIgnoreCase) ? true : false;
                should_edit = IsInstructionCouldBeEdited(item);
                should_delete = IsInstructionCouldBeDeleted(item);
                should_remove = IsInstructionCouldBeRemoved(item);
            }

            // True for the listed beneficiary, card and cheque types, or for any other type that
            // is not a loan application or letter-of-credit/guarantee type and has a non-empty
            // "1051". For example, "INTER_ACCOUNT_TRANSFER" with a name in "1051" gives true, and
            // "APPLY_FOR_LOAN" gives false.
            bool beneficiaryNameVisible = item["1444"].Equals("DELETE_OVERSEAS_BENEFICIARY") || item["1444"].Equals("MAINTAIN_OVERSEAS_BENEFICIARY") || item["1444"].Equals("SETUP_OVERSEAS_BENEFICIARY") || item["1444"].Equals("MAINTAIN_ORDINARY_BENEFICIARY") || item["1444"].Equals("SETUP_ORDINARY_BENEFICIARY") || item["1444"].Equals("DELETE_DOMESTIC_BENEFICIARY") || item["1444"].Equals("CARD_SETTING") || item["1444"].Equals("STOP_CHEQUE_REQUEST") || (!item["1444"].Equals("APPLY_FOR_LOAN") && !item["1444"].Contains("LETTER_OF_CREDIT") && 
            !item["1444"].Contains("CLOSE_LETTER_OF_CREDIT") && !item["1444"].Contains("CLOSE_LETTER_OF_GUARANTEE") &&
                                        !string.IsNullOrEmpty(item["1051"]));


            // Rows with neither id are skipped without advancing i, so ItemIndex is the position
            // in the built list, not in the answer.
            if (!string.IsNullOrEmpty(item["1439"]) || !string.IsNullOrEmpty(item["1440"]))
            {
                // IsBeneficiary uses the same type list as beneficiaryNameVisible but ends with an
                // empty "1078" test instead of a non-empty "1051". The amount is displayed only
                // when "1171" parses above zero, while TransactionAmount falls back to "1036". The
                // date comes from the tick count formatted with the invariant culture.
                AuthorisationIntructionModel instruction = new AuthorisationIntructionModel
                {
                    InstructionId = item["1439"],
                    AdhocInstructionId = item["1440"],
                    SelectedMenu = item["1547"],
                    ServiceType = item["1444"],
                    ServiceTypeDisplay = GetInstructionTypeToDisplay(item["1444"], item["1078"], item["2356"]),
                    InstructionDate = item["1442"],
                    InstructionDateDisplay = new DateTime(Convert.ToInt64(item["INSTRUCTION_SET_UP_DATE_TICKS"])).ToString("dd MMM yyyy", System.Globalization.CultureInfo.InvariantCulture),
                    TransactionStatus = item["1066"],
                    InstructionStatusColor = authorizationListColor,
                    ShouldApprove = should_approve,
                    ShouldDecline = should_decline,
                    ShouldEdit = should_edit,
                    ShouldDelete = should_delete,
                    ShouldRemove = should_remove,
                    KindOfPayment= string.IsNullOrEmpty(item["1239"]) ? string.Empty: item["1239"],
                    TransactionStatusDisplay = instDescription,
                    ItemIndex = i,
                    AuthorizationColor = GetStatusColor(instDescription),
                    TransactionAmountDisplay = (!string.IsNullOrEmpty(item["1171"]) && AppUtility.TryCastToDouble(item["1171"]) > 0) ? AppUtility.ConvertAmountToCurrencySpecific(!string.IsNullOrEmpty(item["1171"]) ? item["1171"] : item["1036"], item["1216"], false) : String.Empty,
                    TransactionCurrency = item["1216"],
                    TransactionAmount = !string.IsNullOrEmpty(item["1171"]) ? item["1171"] : item["1036"],
                    BeneficiaryName = item["1051"],
                    IsBeneficiary = item["1444"].Equals("DELETE_OVERSEAS_BENEFICIARY") || item["1444"].Equals("MAINTAIN_OVERSEAS_BENEFICIARY") || item["1444"].Equals("SETUP_OVERSEAS_BENEFICIARY") || item["1444"].Equals("MAINTAIN_ORDINARY_BENEFICIARY") || item["1444"].Equals("SETUP_ORDINARY_BENEFICIARY") || item["1444"].Equals("DELETE_DOMESTIC_BENEFICIARY") || item["1444"].Equals("CARD_SETTING") || item["1444"].Equals("STOP_CHEQUE_REQUEST") || (!item["1444"].Equals("APPLY_FOR_LOAN") && !item["1444"].Contains("LETTER_OF_CREDIT") && !item["1444"].Contains("CLOSE_LETTER_OF_CREDIT") 
                    && !item["1444"].Contains("CLOSE_LETTER_OF_GUARANTEE") && string.IsNullOrEmpty(item["1078"])),
                    BeneficiaryNameVisible = beneficiaryNameVisible,
                };

                // For an empty "1547" the split yields one empty string, so part 0 exists and none
                // of the loan exclusions match.
                string instructionServiceType = item["1547"].Split(new string[] { "|±|" }, StringSplitOptions.None)[0];
                instruction.ShouldFromTxtDisplay = !instruction.IsBeneficiary && !instructionServiceType.Equals("APPLY_FOR_LOAN") && !instructionServiceType.Equals("TRUST_RECEIPT") && !instructionServiceType.Equals("REVOLVING_SHORT_TERM_LOAN");
                // A "-" in "1078" counts as no type, the same as a missing or empty value.
                instruction.InstructionTypeDisplay = item.ContainsKey("1078") && !string.IsNullOrEmpty(item["1078"]) && !"-".Equals(item["1078"]) ? item["1078"] : string.Empty;
                // This call sets vm.TransactionStatusToShow and
                // vm.InstructionStatusBackgroundColor, which the lines below copy. They must be
                // read right after it, before the next row overwrites them.
                vm.GetInstructionStatusFromBank(item["1066"], item["1547"]);
                instruction.TransactionStatusToShow = vm.TransactionStatusToShow;
                instruction.InstructionProcessingStatus = AppUtility.GetTransactionStatus(item["1547"], instruction.IsBeneficiary);
                instruction.TransactionSStatusColor = AppUtility.GetTransactionStatusColor(item["1547"]);
                instruction.InstructionStatusBackgroundColor = vm.InstructionStatusBackgroundColor;
                _authorisationIntructionList.Add(instruction);
                i++;
            }
        }
        // The built collection is swapped in as a whole on the main thread, and
        // IsInstructionResultEmpty follows its count, so an answer with no usable rows shows the
        // empty state.
        MainThread.BeginInvokeOnMainThread(delegate ()
        {
            vm.AuthorisationIntructionList = _authorisationIntructionList;
            if (vm.AuthorisationIntructionList.Count > 0)
            {
                vm.IsInstructionResultEmpty = false;
            }
            else
            {
                vm.IsInstructionResultEmpty = true;
            }
        });

    }

    /// <summary>
    /// Deletion needs status "Deauthorised" plus either the part 7 flag or a part 0 type among the
    /// listed DELETE_..._SI types. For example, "Deauthorised" with "DELETE_PAYROLL_SI" is
    /// deletable even when part 7 is "FALSE".
    /// </summary>
    private bool IsInstructionCouldBeDeleted(BFDictionary<string, string> item)
    {
        string[] transactionData = item["1547"].Split(new string[] { "|±|" }, StringSplitOptions.None);
        return (transactionData[7].Equals("TRUE", StringComparison.InvariantCultureIgnoreCase) && transactionData[2].Equals("Deauthorised", StringComparison.InvariantCultureIgnoreCase))
            || (transactionData[2].Equals("Deauthorised", StringComparison.InvariantCultureIgnoreCase) && (transactionData[0].Equals("DELETE_DOMESTIC_PAYMENT_SINGLE_SI") || transactionData[0].Equals("DELETE_BILL_PAYMENT_SI") || transactionData[0].Equals("DELETE_DOMESTIC_PAYMENT_BULK_SI") || transactionData[0].Equals("DELETE_TRANSFER_TO_SAME_BANK_SI") || transactionData[0].Equals("DELETE_INTERNATIONAL_TRANSFER_SI") || transactionData[0].Equals("DELETE_INTER_ACCOUNT_TRANSFER_SI") || transactionData[0].Equals("DELETE_PAYROLL_SI")));
    }

    /// <summary>
    /// Maps a service type to its display label. Same-bank labels put FinancialInstitutionId before
    /// the key suffix, and the loan labels put it after the key. Any unlisted type is looked up
    /// with the type name itself as the resource key. The last two parameters are passed "1078" and
    /// "2356" but are not read here.
    /// </summary>
    private string GetInstructionTypeToDisplay(string instructionType, string sourceAccountNumber, string beneficiaryBankCode)
    {
        // Matching is exact and case-sensitive, unlike the case-insensitive tests in the edit
        // rule.
        if (instructionType.Equals("INTER_ACCOUNT_TRANSFER")) { return BankFlexResx.auth_transfers_ownAccounts; }
        if (instructionType.Equals("INTER_ACCOUNT_TRANSFER_SI")) { return BankFlexResx.auth_transfers_ownAccounts_si; }
        if (instructionType.Equals("TRANSFER_TO_SAME_BANK")) { return AppUtility.GetResource(AppUtility.FinancialInstitutionId + "_auth_SameBankTransfer"); }
        if (instructionType.Equals("TRANSFER_TO_SAME_BANK_SI")) { return AppUtility.GetResource(AppUtility.FinancialInstitutionId + "_auth_SameBankTransfer_si"); }
        if (instructionType.Equals("DOMESTIC_PAYMENT_SINGLE")) { return BankFlexResx.auth_LocalBankTransfer; }
        if (instructionType.Equals("DOMESTIC_PAYMENT_BULK_SI")) { return BankFlexResx.auth_BatchLocalBankTransfer_si; }
        if (instructionType.Equals("EDIT_DOMESTIC_PAYMENT_BULK_SI")) { return BankFlexResx.auth_edit_BatchLocalBankTransfer_si; }
        if (instructionType.Equals("DELETE_DOMESTIC_PAYMENT_BULK_SI")) { return BankFlexResx.auth_delete_BatchLocalBankTransfer_si; }
        if (instructionType.Equals("EDIT_TRANSFER_TO_SAME_BANK_SI")) { return AppUtility.GetResource(AppUtility.FinancialInstitutionId + "_auth_edit_SameBankTransfer_si"); }
        if (instructionType.Equals("DELETE_TRANSFER_TO_SAME_BANK_SI")) { return AppUtility.GetResource(AppUtility.FinancialInstitutionId + "_auth_delete_SameBankTransfer_si"); }
        if (instructionType.Equals("DOMESTIC_PAYMENT_SINGLE_SI")) { return BankFlexResx.auth_LocalBankTransfer_si; }
        if (instructionType.Equals("INTERNATIONAL_PAYMENTS")) { return BankFlexResx.auth_International_Transfer; }
        if (instructionType.Equals("INTERNATIONAL_PAYMENTS_SI")) { return BankFlexResx.auth_International_Transfer_si; }
        if (instructionType.Equals("SETUP_ORDINARY_BENEFICIARY")) { return BankFlexResx.beneficiary_ordinary_setup; }
        if (instructionType.Equals("MAINTAIN_ORDINARY_BENEFICIARY")) { return BankFlexResx.beneficiary_ordinary_maintain; }
        if (instructionType.Equals("DELETE_DOMESTIC_BENEFICIARY")) { return BankFlexResx.beneficiary_ordinary_delete; }
        if (instructionType.Equals("SETUP_OVERSEAS_BENEFICIARY")) { return BankFlexResx.beneficiary_overseas_setup; }
        if (instructionType.Equals("MAINTAIN_OVERSEAS_BENEFICIARY")) { return BankFlexResx.beneficiary_overseas_maintain; }
        if (instructionType.Equals("DELETE_OVERSEAS_BENEFICIARY")) { return BankFlexResx.beneficiary_overseas_delete; }
        if (instructionType.Equals("REVOLVING_SHORT_TERM_LOAN")) { return AppUtility.GetResource("label_REVOLVING_SHORT_TERM_LOAN_" + AppUtility.FinancialInstitutionId); }
        if (instructionType.Equals("TRUST_RECEIPT")) { return AppUtility.GetResource("label_TRUST_RECEIPT_" + AppUtility.FinancialInstitutionId); }
        if (instructionType.Equals("DOMESTIC_PAYMENT_BULK")) { return BankFlexResx.auth_BatchLocalBankTransfer; }
        if (instructionType.Equals("INTERNATIONAL_PAYMENT_BULK")) { return BankFlexResx.INTERNATIONAL_PAYMENT_BULK; }
        if (instructionType.Equals("EDIT_INTERNATIONAL_PAYMENT_BULK_SI")) { return BankFlexResx.EDIT_INTERNATIONAL_PAYMENT_BULK_SI; }
        if (instructionType.Equals("DELETE_INTERNATIONAL_PAYMENT_BULK_SI")) { return BankFlexResx.DELETE_INTERNATIONAL_PAYMENT_BULK_SI; }
        if (instructionType.Equals("APPLY_FOR_LOAN")) { return BankFlexResx.lbl_apply_for_loan; }
        return AppUtility.GetResource(instructionType);
    }

    /// <summary>
    /// Editing needs the part 7 flag, a part 11 code other than 14 or 15, a non-null "1444", and a
    /// service type outside the listed bulk, payroll, delete and edit types, compared
    /// case-insensitively.
    /// </summary>
    private bool IsInstructionCouldBeEdited(BFDictionary<string, string> item)
    {
        string[] transactionData = item["1547"].Split(new string[] { "|±|" }, StringSplitOptions.None);
        var result = transactionData[7].Equals("TRUE", StringComparison.InvariantCultureIgnoreCase)
                           && !transactionData[11].Equals("14", StringComparison.InvariantCultureIgnoreCase)
                           && !transactionData[11].Equals("15", StringComparison.InvariantCultureIgnoreCase)
                           && item["1444"] != null
                           && (!item["1444"].Equals("DELETE_OVERSEAS_BENEFICIARY", StringComparison.InvariantCultureIgnoreCase)
                           && !item["1444"].Equals("PAYROLL", StringComparison.InvariantCultureIgnoreCase)
                           && !item["1444"].Equals("DOMESTIC_PAYMENT_BULK", StringComparison.InvariantCultureIgnoreCase)
                           && !item["1444"].Equals("DELETE_DOMESTIC_BENEFICIARY", StringComparison.InvariantCultureIgnoreCase)
                           && !item["1444"].Equals("INTERNATIONAL_PAYMENT_BULK", StringComparison.InvariantCultureIgnoreCase)
                           && !item["1444"].Equals("DELETE_BILL_PAYMENT_SI", StringComparison.InvariantCultureIgnoreCase)
                           && !item["1444"].Equals("DELETE_DOMESTIC_PAYMENT_BULK_SI", StringComparison.InvariantCultureIgnoreCase)
                           && !item["1444"].Equals("DELETE_INTERNATIONAL_PAYMENT_BULK_SI", StringComparison.InvariantCultureIgnoreCase)
                           && !item["1444"].Equals("DELETE_DOMESTIC_PAYMENT_SINGLE_SI", StringComparison.InvariantCultureIgnoreCase)
                           && !item["1444"].Equals("DELETE_INTERNATIONAL_TRANSFER_SI", StringComparison.InvariantCultureIgnoreCase)
                           && !item["1444"].Equals("DELETE_INTER_ACCOUNT_TRANSFER_SI", StringComparison.InvariantCultureIgnoreCase)
                           && !item["1444"].Equals("DELETE_PAYROLL_SI", StringComparison.InvariantCultureIgnoreCase)
                           && !item["1444"].Equals("DELETE_TRANSFER_TO_SAME_BANK_SI", StringComparison.InvariantCultureIgnoreCase)
                           && !item["1444"].Equals("EDIT_BILL_PAYMENT_SI", StringComparison.InvariantCultureIgnoreCase)
                           && !item["1444"].Equals("EDIT_DOMESTIC_PAYMENT_BULK_SI", StringComparison.InvariantCultureIgnoreCase)
                           && !item["1444"].Equals("EDIT_INTERNATIONAL_PAYMENT_BULK_SI", StringComparison.InvariantCultureIgnoreCase)
                           && !item["1444"].Equals("EDIT_DOMESTIC_PAYMENT_SINGLE_SI", StringComparison.InvariantCultureIgnoreCase)
                           && !item["1444"].Equals("EDIT_INTERNATIONAL_TRANSFER_SI", StringComparison.InvariantCultureIgnoreCase)
                           && !item["1444"].Equals("EDIT_INTER_ACCOUNT_TRANSFER_SI", StringComparison.InvariantCultureIgnoreCase)
                           && !item["1444"].Equals("EDIT_PAYROLL_SI", StringComparison.InvariantCultureIgnoreCase)
                           && !item["1444"].Equals("EDIT_TRANSFER_TO_SAME_BANK_SI", StringComparison.InvariantCultureIgnoreCase));

        // In the all-instructions view no row is editable, whatever the row data says.
        return result && !vm.IsAllInstruction;
    }

    /// <summary>
    /// Removal needs the part 13 flag, the list not in the all-instructions view, and status
    /// "Waiting For Checker", "Waiting For Authorisation" or "Pending", compared
    /// case-insensitively.
    /// </summary>
    private bool IsInstructionCouldBeRemoved(BFDictionary<string, string> item)
    {
        string[] transactionData = item["1547"].Split(new string[] { "|±|" }, StringSplitOptions.None);
        return !vm.IsAllInstruction
            && transactionData[13].Equals("TRUE", StringComparison.InvariantCultureIgnoreCase)
            && !transactionData[2].Equals("Deauthorised", StringComparison.InvariantCultureIgnoreCase)
            && (transactionData[2].Equals("Waiting For Checker", StringComparison.InvariantCultureIgnoreCase)
                || transactionData[2].Equals("Waiting For Authorisation", StringComparison.InvariantCultureIgnoreCase)
                || transactionData[2].Equals("Pending", StringComparison.InvariantCultureIgnoreCase));
    }

    /// <summary>
    /// Scroll paging: a page is requested only when the row that appears is the last one of the
    /// current list and no request is running.
    /// </summary>
    private void Transaction_ItemAppearing(object sender, ItemVisibilityEventArgs e)
    {
        if (!isTransactionRunning && e.Item != null)
        {
            BFDictionary<string, string> lastItemObject = new BFDictionary<string, string>();
            AuthorisationIntructionModel? authItem = null;
            if (e.Item != null)
            {
                if (e.Item is AuthorisationIntructionModel)
                {
                    authItem = (AuthorisationIntructionModel)e.Item;
                }
                // A non-model item leaves authItem null, so IndexOf returns -1 and no page is
                // requested. Because currentIndex must be above 0, a one-row list never pages.
                int currentIndex = vm.AuthorisationIntructionList.IndexOf(authItem);
                _lastItemIndex = vm.AuthorisationIntructionList.Count();
                if (vm.AuthorisationIntructionList.Count > 0 && currentIndex > 0 && _lastItemIndex > 0)
                {
                    // With 30 rows shown, the row at index 29 triggers the load, and
                    // ApplyLazyFilter then skips 30 and takes the next 30.
                    if (currentIndex == _lastItemIndex - 1 && !isTransactionRunning)
                    {
                        // Set before the request is built, so further appearances are ignored
                        // until PopulateData clears the flag.
                        isTransactionRunning = true;

                        pageId++;
                        string currentPageId = Convert.ToString(pageId);

                        var iList = ApplyLazyFilter(currentIndex, _lastItemIndex);

                        // When iList is empty, nothing is sent and the flag stays set until
                        // PopulateData runs again.
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            if (iList.Count > 0)
                            {
                                IsLazyFilterInvoked = true;

                                InvokeInstructionLazyLoading(iList);
                            }
                        });
                    }
                }
            }
        }
    }

    /// <summary>
    /// Builds the row part of a page request from vm.AllInstructionsBundle, carrying only the keys
    /// the server needs for each instruction.
    /// </summary>
    private IList<BFDictionary<object, object>> ApplyLazyFilter(int currentIndex, int lastItemIndex)
    {
        if (!string.IsNullOrEmpty(vm.ServiceTypeItemSelected.OptionValue))
        {
            var serviceType = vm.ServiceTypeItemSelected.OptionValue;
        }

        IList<BFDictionary<object, object>> lList = new List<BFDictionary<object, object>>();

        // Skips lastItemIndex entries of the filtered bundle. With 30 rows shown, entries 0 to
        // 29 are skipped and entries 30 to 59 are requested, 30 per page.
        int skipCount = lastItemIndex;
        int takeCount = 30;


        // The bundle is filtered to type-22 rows before Skip, so only instruction rows are counted
        // against lastItemIndex.
        foreach (var item in vm.AllInstructionsBundle.Where(x => "22".Equals(x["1017"])).Skip(skipCount).Take(takeCount).ToList())
        {
            BFDictionary<object, object> o = new BFDictionary<object, object>();

            o.Add("1017", "22");
            o["1627"] = item["1627"];

            string instructionKey = string.Empty;

            // When both ids are present the adhoc id "1440" wins, and either one is sent under
            // "1439". A row with "1439" = "A1" and "1440" = "B2" sends "B2".
            if(item.ContainsKey("1439") && !string.IsNullOrWhiteSpace(item["1439"]) ){
               instructionKey = item["1439"];
            }
            if(item.ContainsKey("1440") && !string.IsNullOrWhiteSpace(item["1440"])){
               instructionKey = item["1440"];
            }

            o["1439"] = instructionKey;
            // These keys, and "1627" above, are read with the indexer, so every type-22 bundle row
            // must carry them.
            o["1239"] = item["1239"];
            o["1318"] = item["1318"];
            o["1066"] = item["1066"];
            lList.Add(o);
        }

        return lList;
    }

    /// <summary>
    /// Sends one page request and hands the answer to
    /// NativeMBRetrieveFilteredListForMaintainFundsTransferCompleted. Being async void, it returns
    /// to its caller at the first await and cannot be awaited.
    /// </summary>
    private async void InvokeInstructionLazyLoading(IList<BFDictionary<object, object>> iList)
    {
        isTransactionRunning = true;

        if (iList.Count > 0)
        {
            vm.IsInstructionResultEmpty = false;
            AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
            ObservableCollection<Dictionary<string, string>> idcList = new ObservableCollection<Dictionary<string, string>>();
            BFDictionary<object, object> mainBody = new BFDictionary<object, object>();
            // The first entry is a "62" header carrying the filters, with defaults "All" for
            // status and "ALL_INSTRUCTION" for service type. The status may be a comma-joined
            // group from PopulateInstructionStatus.
            mainBody.Add("1017", "62");
            mainBody.Add("1473", !string.IsNullOrEmpty(vm.InstructionStatusItemSelected.OptionValue) ? vm.InstructionStatusItemSelected.OptionValue : "All");
            mainBody.Add("1444", !string.IsNullOrEmpty(vm.ServiceTypeItemSelected.OptionValue) ? vm.ServiceTypeItemSelected.OptionValue : "ALL_INSTRUCTION");
            mainBody.Add("1107", string.Empty);
            mainBody.Add("1108", string.Empty);

            // The request order is the header first, then one entry per instruction in page order.
            idcList.Add((Dictionary<string, string>)mainBody);

            foreach (var item in iList)
            {
                idcList.Add((Dictionary<string, string>)item);
            }

            var response = await AppUtility.WebServiceManager.NativeMBRetrieveFilteredListForMaintainFundsTransferAsync(idcList);

            NativeMBRetrieveFilteredListForMaintainFundsTransferCompleted(response);

        }
        else
        {
            // Only reached when called with an empty list, because Transaction_ItemAppearing calls
            // this only when iList has entries.
            vm.ErrorMessage = BankFlexResx.payments_transactions_no_instructions_found;
        }
    }

    /// <summary>
    /// Shows the loader, sends the single map from createViewMap, and passes the answer to
    /// NativeMBGetInstructionDetailsNewResult. Like the paging call, it is async void and cannot be
    /// awaited.
    /// </summary>
    private async void GetFinancialInstructionDetails()
    {
        AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
        ObservableCollection<Dictionary<string, string>> idcList = new ObservableCollection<Dictionary<string, string>>();
        BFDictionary<object, object> mainBody = createViewMap();
        idcList.Add((Dictionary<string, string>)mainBody);

        var results = await AppUtility.WebServiceManager.NativeMBGetInstructionDetailsNewAsync(idcList);
        NativeMBGetInstructionDetailsNewResult(results);
    }

}
