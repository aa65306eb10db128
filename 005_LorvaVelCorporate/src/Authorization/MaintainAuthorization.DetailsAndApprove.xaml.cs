/*
 * Handles the instruction-details response and the approve action on the authorization maintenance
 * page. A details response is split by the value under its "1017" key into single records
 * (FinancialDB, OtherDB) and lists (destination banks, payroll employees, supporting documents),
 * which are kept in page fields for the later steps. If vm.IsEditTapped is set,
 * CallForEditAuthorization sends the user to an edit flow for the instruction's service type.
 * Otherwise MoveToAppropriateCompletionPage pushes a view in "maintain" mode. Approve_Click
 * validates, builds the authorise bundles on the view model and then requests the authorisation
 * mechanism.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using LorvaVel.Shared;
using LorvaVel.Shared.Resources;
using LorvaVel.Corporate.Common;
//using LorvaVel.Shared.Const; // namespace not in this program
//using LorvaVel.Corporate.ViewModel.Common; // namespace not in this program
using LorvaVel.Corporate.ViewModel.Authorization;
using Application = Microsoft.Maui.Controls.Application;

namespace LorvaVel.Corporate.Authorization;

public partial class MaintainAuthorization : ContentPage, IQueryAttributable
{
    #region APi Calls
    //GetInstructionDetailsNEW Api Call
    //parsedResponse is GetInstructionDetailsNEW

    private void NativeMBGetInstructionDetailsNewResult(IList<BFDictionary<string, string>> rsList)
    {
        var parsedResponse = rsList;

        // The response is processed only when Utility.CheckForException returns true. Otherwise
        // the edit flag is cleared, so the next successful details response opens the view flow
        // instead of repeating the edit flow.
        if (Utility.CheckForException(parsedResponse, this))
        {
            // Field updates and navigation are queued to the main thread, so this method returns
            // before any of them run.
            Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(() =>
            {

                InstructionData = parsedResponse;
                // FirstOrDefault keeps only the first matching row, while Where keeps every match.
                // For example, two rows tagged "173" give DestinationBankDB two entries. With no
                // "1390" row, OtherDB is null, but the lists are empty rather than null.
                OtherDB = parsedResponse.FirstOrDefault(x => x["1017"].Equals("1390"));
                FinancialDB = parsedResponse.FirstOrDefault(x => x["1017"].Equals("22"));
                DestinationBankDB = parsedResponse.Where(x => x["1017"].Equals("173")).ToList();
                EmployeePayrollDB = parsedResponse.Where(x => x["1017"].Equals("18")).ToList();
                supportingDocs = parsedResponse.Where(x => x["1017"].Equals("104")).ToList();

                // The null test comes first, so the indexer is never used on a missing record.
                // "2495" is overwritten only when "1337" holds a non-empty value; an empty "1337"
                // leaves "2495" unchanged.
                if (FinancialDB != null && !string.IsNullOrEmpty(FinancialDB["1337"]))
                {
                    FinancialDB["2495"] = FinancialDB["1337"];
                }

                // Without a financial record, neither flow can run, because both read FinancialDB.
                // The loader is hidden and vm.IsEditTapped keeps its current value.
                if (FinancialDB == null)
                {
                    AppUtility.DrarariaUtilityImpl?.HideLoader();
                    return;
                }

                // The edit path returns before the view path, so only one navigation happens per
                // response. This branch does not reset IsEditTapped.
                if (vm.IsEditTapped)
                {
                    CallForEditAuthorization();
                    return;
                }

                MoveToAppropriateCompletionPage();
            });
        }
        else
        {
            vm.IsEditTapped = false;
        }
    }

    #endregion

    #region Navigation
    private void CallForEditAuthorization()
    {
        // International, same-bank, domestic single and domestic bulk types all start with
        // RetireiveCommercialExchangeRate. Inter-account and own-account transfers go to
        // PrepareInterAccountTransferScreen. Bill payments go to InvokeBillPaymentEdit and loan
        // applications go to GetLoanDetails. International bulk types have no case here, so in
        // edit mode they reach the default branch.
        switch (vm.SelectedInstruction.ServiceType)
        {
            case "EDIT_INTERNATIONAL_TRANSFER_SI":
            case "DELETE_INTERNATIONAL_TRANSFER_SI":
            case "INTERNATIONAL_PAYMENTS_SI":
            case "INTERNATIONAL_PAYMENTS":
                RetireiveCommercialExchangeRate();
                break;
            case "TRANSFER_TO_SAME_BANK":
            case "TRANSFER_TO_SAME_BANK_SI":
            case "EDIT_TRANSFER_TO_SAME_BANK_SI":
            case "DELETE_TRANSFER_TO_SAME_BANK_SI":
                RetireiveCommercialExchangeRate();
                break;
            case "EDIT_DOMESTIC_PAYMENT_SINGLE_SI":
            case "DELETE_DOMESTIC_PAYMENT_SINGLE_SI":
            case "DOMESTIC_PAYMENT_SINGLE_SI":
            case "DOMESTIC_PAYMENT_SINGLE":
                RetireiveCommercialExchangeRate();
                break;
            case "DOMESTIC_PAYMENT_BULK":
            case "DOMESTIC_PAYMENT_BULK_SI":
            case "EDIT_DOMESTIC_PAYMENT_BULK_SI":
            case "DELETE_DOMESTIC_PAYMENT_BULK_SI":
                RetireiveCommercialExchangeRate();
                break;
            case "EDIT_INTER_ACCOUNT_TRANSFER_SI":
            case "DELETE_INTER_ACCOUNT_TRANSFER_SI":
            case "INTER_ACCOUNT_TRANSFER_SI":
            case "INTER_ACCOUNT_TRANSFER":
            case "EDIT_TRANSFER_BETWEEN_OWN_ACCOUNTS_SI":
            case "DELETE_TRANSFER_BETWEEN_OWN_ACCOUNTS_SI":
                PrepareInterAccountTransferScreen();
                break;
            case "EDIT_PAYROLL_SI":
            case "DELETE_PAYROLL_SI":
            case "PAYROLL":
                NotImplementedAlert();
                break;
            case "MAINTAIN_ORDINARY_BENEFICIARY":
            case "SETUP_ORDINARY_BENEFICIARY":
            case "DELETE_DOMESTIC_BENEFICIARY":
                // Both beneficiary groups navigate to "NewBeneficiary" with the same keys: the map
                // under "153" and true under "199". Only the map builder differs:
                // CreateBeneficiaryMap here, CreateOverseasBeneficiaryMap for overseas types.
                // NavigateToAsync is not awaited.
                var beneficiaryMap = CreateBeneficiaryMap();
                var navigationParameterBundle = new Dictionary<string, object>
                {
                    {"153", beneficiaryMap},
                    {"199", true}
                };
                AppUtility.DrarariaUtilityImpl?.NavigateToAsync("NewBeneficiary", navigationParameterBundle);
                break;
            case "MAINTAIN_OVERSEAS_BENEFICIARY":
            case "SETUP_OVERSEAS_BENEFICIARY":
            case "DELETE_OVERSEAS_BENEFICIARY":
                var o_beneficiaryMap = CreateOverseasBeneficiaryMap();
                var o_navigationParameterBundle = new Dictionary<string, object>
                {
                    {"153", o_beneficiaryMap},
                    {"199", true}
                };
                AppUtility.DrarariaUtilityImpl?.NavigateToAsync("NewBeneficiary", o_navigationParameterBundle);
                break;
            case "OPEN_FIXED_DEPOSIT":
                NotImplementedAlert();
                break;
            case "CHEQUE_BOOK_REQUEST":
                NotImplementedAlert();
                break;
            case "STOP_CHEQUE_REQUEST":
                NotImplementedAlert();
                break;
            case "DELETE_BILL_PAYMENT_SI":
            case "PAYMENT":
            case "EDIT_BILL_PAYMENT_SI":
                InvokeBillPaymentEdit();
                break;
            case "CLOSE_LETTER_OF_GUARANTEE":
                NotImplementedAlert();
                break;
            case "REQUEST_BANK_GUARANTEE":
            case "STANDBY_LETTER_OF_CREDIT":
                NotImplementedAlert();
                break;
            case "AMEND_LETTER_OF_GUARANTEE":
                NotImplementedAlert();
                break;
            case "AMEND_LETTER_OF_CREDIT":
                NotImplementedAlert();
                break;
            case "CLOSE_LETTER_OF_CREDIT":
                NotImplementedAlert();
                break;
            case "OPEN_LETTER_OF_CREDIT":
                NotImplementedAlert();
                break;
            case "REVOLVING_SHORT_TERM_LOAN":
            case "TRUST_RECEIPT":
                NotImplementedAlert();
                break;
            case "APPLY_FOR_LOAN":
                GetLoanDetails();
                break;
            default:
                NotImplementedAlert();
                break;
        }
    }
    /// <summary>
    /// Because this method is async void, the caller cannot await it or catch its exceptions. The
    /// result handler runs only after the web call completes.
    /// </summary>
    public async void GetLoanDetails()
    {

        var selectAccounts = false;
        ObservableCollection<Dictionary<string, string>> DataBundle = new ObservableCollection<Dictionary<string, string>>();

        Dictionary<string, string> LoanDetailsMap = new Dictionary<string, string>();
        LoanDetailsMap["1017"] = "62";
        // bool.ToString gives "False", with a capital F, so the request always carries that text
        // under "1728".
        LoanDetailsMap["1728"] = selectAccounts.ToString();
        DataBundle.Add(LoanDetailsMap);

        NativeMBGetLoanApplicationDetailsResult(await AppUtility.WebServiceManager.NativeMBGetLoanApplicationDetailsAsync(DataBundle));
    }

    /// <summary>
    /// On success, the raw response goes to "LoanForm02" under "2" and the loan map goes under
    /// "100". On failure, only the loader is hidden. Unlike the details handler, CheckForException
    /// is not passed the page here.
    /// </summary>
    public void NativeMBGetLoanApplicationDetailsResult(IList<BFDictionary<string, string>> rsList)
    {
        var parsedResponse = rsList;
        if (Utility.CheckForException(parsedResponse))
        {
            var loanMap = CreateLoanMap();
            var ParametersBundle = new Dictionary<string, object>{ { "2", parsedResponse }, { "100", loanMap } };
            AppUtility.DrarariaUtilityImpl?.NavigateToAsync("LoanForm02", ParametersBundle);
        }
        else
        {
            AppUtility.DrarariaUtilityImpl?.HideLoader();
        }
    }

    /// <summary>
    /// Copies eleven fields from FinancialDB. Ten keep their key, but "1473" takes its value from
    /// FinancialDB["1105"]. FinancialDB must be non-null; on the edit path it is checked before
    /// CallForEditAuthorization can reach this method.
    /// </summary>
    private Dictionary<string, string> CreateLoanMap()
    {
        Dictionary<string, string> theDictionary = new Dictionary<string, string>
        {
            ["1036"] = FinancialDB["1036"],
            ["1589"] = FinancialDB["1589"],
            ["1737"] = FinancialDB["1737"],
            ["1043"] = FinancialDB["1043"],
            ["1290"] = FinancialDB["1290"],
            ["1636"] = FinancialDB["1636"],
            ["2352"] = FinancialDB["2352"],
            ["1067"] = FinancialDB["1067"],
            ["1439"] = FinancialDB["1439"],
            ["1473"] = FinancialDB["1105"],
            ["1440"] = FinancialDB["1440"],

        };

        return theDictionary;
    }
    #endregion
    /// <summary>
    /// Each branch pushes its view with FinancialDB, the "maintain" mode and the selected
    /// service-type option value. Extra data depends on the type: international and domestic single
    /// payments get OtherDB and supportingDocs, same-bank transfers and loans get supportingDocs,
    /// bulk payments get DestinationBankDB and supportingDocs, and payroll gets EmployeePayrollDB.
    /// </summary>
    private void MoveToAppropriateCompletionPage()
    {
        switch (vm.SelectedInstruction.ServiceType)
        {
            case "EDIT_INTERNATIONAL_TRANSFER_SI":
            case "DELETE_INTERNATIONAL_TRANSFER_SI":
            case "INTERNATIONAL_PAYMENTS_SI":
            case "INTERNATIONAL_PAYMENTS":
                AppUtility.DrarariaUtilityImpl?.PushOpenOverseasTransferView(FinancialDB, "maintain", vm.ServiceTypeItemSelected.OptionValue,
                OtherDB,supportingDocs);
                break;
            case "TRANSFER_TO_SAME_BANK":
            case "TRANSFER_TO_SAME_BANK_SI":
            case "EDIT_TRANSFER_TO_SAME_BANK_SI":
            case "DELETE_TRANSFER_TO_SAME_BANK_SI":
                // Same-bank transfers get supportingDocs but not OtherDB, unlike the international
                // and domestic single branches.
                AppUtility.DrarariaUtilityImpl?.PushOpenTransferToDalnevanView(FinancialDB, "maintain", vm.ServiceTypeItemSelected.OptionValue, supportingDocs);
                break;
            case "EDIT_DOMESTIC_PAYMENT_SINGLE_SI":
            case "DELETE_DOMESTIC_PAYMENT_SINGLE_SI":
            case "DOMESTIC_PAYMENT_SINGLE_SI":
            case "DOMESTIC_PAYMENT_SINGLE":
                AppUtility.DrarariaUtilityImpl?.PushOpenDomesticTransferView(FinancialDB, "maintain",
                    vm.ServiceTypeItemSelected.OptionValue, OtherDB,supportingDocs);
                break;
            case "DOMESTIC_PAYMENT_BULK":
            case "DOMESTIC_PAYMENT_BULK_SI":
            case "EDIT_DOMESTIC_PAYMENT_BULK_SI":
            case "DELETE_DOMESTIC_PAYMENT_BULK_SI":
                AppUtility.DrarariaUtilityImpl?.PushOpenDomesticPaymentBulkView(FinancialDB, "maintain", vm.ServiceTypeItemSelected.OptionValue, DestinationBankDB, supportingDocs);
                break;
            case "INTERNATIONAL_PAYMENT_BULK_SI":
            case "INTERNATIONAL_PAYMENT_BULK":
            case "DELETE_INTERNATIONAL_PAYMENT_BULK_SI":
            case "EDIT_INTERNATIONAL_PAYMENT_BULK_SI":
                // International bulk types are handled only in this view switch. The edit switch
                // has no case for them.
                AppUtility.DrarariaUtilityImpl?.PushOpenInternationalPaymentBulkView(FinancialDB, "maintain", vm.ServiceTypeItemSelected.OptionValue, DestinationBankDB, supportingDocs);
                break;
            case "EDIT_INTER_ACCOUNT_TRANSFER_SI":
            case "DELETE_INTER_ACCOUNT_TRANSFER_SI":
            case "INTER_ACCOUNT_TRANSFER_SI":
            case "INTER_ACCOUNT_TRANSFER":
            case "EDIT_TRANSFER_BETWEEN_OWN_ACCOUNTS_SI":
            case "DELETE_TRANSFER_BETWEEN_OWN_ACCOUNTS_SI":
                AppUtility.DrarariaUtilityImpl?.PushOpenInterAccountTransferView(FinancialDB, "maintain", vm.ServiceTypeItemSelected.OptionValue);
                break;
            case "EDIT_PAYROLL_SI":
            case "DELETE_PAYROLL_SI":
            case "PAYROLL":
                AppUtility.DrarariaUtilityImpl?.PushOpenPayrollView(FinancialDB, "maintain", vm.ServiceTypeItemSelected.OptionValue,EmployeePayrollDB);
                break;
            case "MAINTAIN_ORDINARY_BENEFICIARY":
            case "SETUP_ORDINARY_BENEFICIARY":
            case "DELETE_DOMESTIC_BENEFICIARY":
                // Ordinary and overseas beneficiary types make the same PushOpenBeneficiaryView
                // call. Unlike the edit flow, they are not told apart here.
                AppUtility.DrarariaUtilityImpl?.PushOpenBeneficiaryView(FinancialDB, "maintain", vm.ServiceTypeItemSelected.OptionValue);
                break;
            case "MAINTAIN_OVERSEAS_BENEFICIARY":
            case "SETUP_OVERSEAS_BENEFICIARY":
            case "DELETE_OVERSEAS_BENEFICIARY":
                AppUtility.DrarariaUtilityImpl?.PushOpenBeneficiaryView(FinancialDB, "maintain", vm.ServiceTypeItemSelected.OptionValue);
                break;
            case "OPEN_FIXED_DEPOSIT":
                NotImplementedAlert();
                break;
            case "CHEQUE_BOOK_REQUEST":
                // Cheque book requests can be viewed here, while the edit switch sends them to
                // NotImplementedAlert.
                AppUtility.DrarariaUtilityImpl?.PushRequestChequeBookView(FinancialDB, "maintain", vm.ServiceTypeItemSelected.OptionValue);
                break;
            case "STOP_CHEQUE_REQUEST":

                NotImplementedAlert();
                break;
            case "DELETE_BILL_PAYMENT_SI":
            case "PAYMENT":
            case "EDIT_BILL_PAYMENT_SI":
                AppUtility.DrarariaUtilityImpl?.PushOpenBillPaymentView(FinancialDB, "maintain", vm.ServiceTypeItemSelected.OptionValue);
                break;
            case "CLOSE_LETTER_OF_GUARANTEE":

                NotImplementedAlert();
                break;
            case "REQUEST_BANK_GUARANTEE":
            case "STANDBY_LETTER_OF_CREDIT":
                NotImplementedAlert();
                break;
            case "AMEND_LETTER_OF_GUARANTEE":
                NotImplementedAlert();
                break;
            case "AMEND_LETTER_OF_CREDIT":
                NotImplementedAlert();
                break;
            case "CLOSE_LETTER_OF_CREDIT":
                NotImplementedAlert();
                break;
            case "OPEN_LETTER_OF_CREDIT":
                NotImplementedAlert();
                break;
            case "REVOLVING_SHORT_TERM_LOAN":
            case "TRUST_RECEIPT":
                NotImplementedAlert();
                break;
            case "APPLY_FOR_LOAN":
                AppUtility.DrarariaUtilityImpl?.PushOpenApplyForLoanView(FinancialDB, "maintain", vm.ServiceTypeItemSelected.OptionValue, supportingDocs);
                break;
            default:
                NotImplementedAlert();
                break;
        }



    }

    /// <summary>
    /// Builds a view map from vm.AllInstructionsBundle. The row is found by matching "1439" against
    /// InstructionId, or against AdhocInstructionId when InstructionId is null or empty. If nothing
    /// matches, it falls back to matching "1547" against SelectedMenu.
    /// </summary>
    private BFDictionary<object,object> createViewMap()
    {
        BFDictionary<string, string> transactionObject = new BFDictionary<string, string>();

        if (!string.IsNullOrEmpty(vm.SelectedInstruction.InstructionId))
        {
            // The ContainsKey check skips rows without "1439", so the indexer is only read where
            // the key exists. FirstOrDefault returns null when no row matches, and that null
            // triggers the fallback lookup below.
            transactionObject = vm.AllInstructionsBundle.Where(i => i.ContainsKey("1439") && i["1439"].Equals(vm.SelectedInstruction.InstructionId)).FirstOrDefault();
        }
        else
        {
            transactionObject = vm.AllInstructionsBundle.Where(i => i.ContainsKey("1439") && i["1439"].Equals(vm.SelectedInstruction.AdhocInstructionId)).FirstOrDefault();
        }
        if (transactionObject == null)
        {
            transactionObject = vm.AllInstructionsBundle.Where(i => i.ContainsKey("1547") && i["1547"].Equals(vm.SelectedInstruction.SelectedMenu)).FirstOrDefault();
        }

        // The constructor argument 2 is only an initial capacity; the map grows as more entries
        // are added. "1017" is always "22". If no row was found, the map holds only that one
        // entry.
        var transferMap = new BFDictionary<object,object>(2);
        transferMap.Add("1017", "22");

        if (transactionObject != null)
        {
            transferMap.Add("1444", transactionObject["1444"]);
            // The "1442" and "1550" entries take their values from the row's tick-named columns,
            // not from columns with matching numeric keys.
            transferMap.Add("1442", transactionObject["INSTRUCTION_SET_UP_DATE_TICKS"]);
            transferMap.Add("1550", transactionObject["INSTRUCTION_VALUE_DATETIME_TICKS"]);
            transferMap.Add("1066", transactionObject["1066"]);
            transferMap.Add("1462", transactionObject["1462"]);
            transferMap.Add("1463", transactionObject["1463"]);
            transferMap.Add("1441", transactionObject["1441"]);
            transferMap.Add("1445", transactionObject["1445"]);
            transferMap.Add("1461", transactionObject["1461"]);
            transferMap.Add("1062", transactionObject["1062"]);
            transferMap.Add("1551", transactionObject["1551"]);
            transferMap.Add("1552", transactionObject["1552"]);
            transferMap.Add("1547", transactionObject["1547"]);
            transferMap.Add("1439", transactionObject["1439"]);
            transferMap.Add("1440", transactionObject["1440"]);
            transferMap.Add("1239", transactionObject["1239"]);
            transferMap.Add("1171", transactionObject["1171"]);
            transferMap.Add("1216", transactionObject["1216"]);
            transferMap.Add("1051", transactionObject["1051"]);
            transferMap.Add("1553", transactionObject["1553"]);
            transferMap.Add("1067", transactionObject["1067"]);
            transferMap.Add("1453", transactionObject["1453"]);
            transferMap.Add("1078", transactionObject["1078"]);
            transferMap.Add("1058", transactionObject["1058"]);

            // The same decline reason from the view model is written under both "1392" and "1549".
            // These are the only entries not copied from the found row.
            transferMap.Add("1392", vm.DeclineReason);
            transferMap.Add("1549", vm.DeclineReason);

            transferMap.Add("1554", transactionObject["1554"]);

        }

        return transferMap;
    }





    #region Action
    private void Approve_Click(object sender, EventArgs e)
    {
        // The handler continues only when EventDebouncer.ShouldBounce returns true for this
        // button's Id. Otherwise the tap is ignored.
        if (!EventDebouncer.ShouldBounce(((Button)sender).Id.ToString())) return;

        Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(async () =>
        {
            // The flag must be cleared before PerformAuthoriseDeauthorise runs, because that
            // method reads it to choose "Authorised" rather than "Deauthorised". The work proceeds
            // only if the awaited validation returns true.
            vm.IsDeauthorise = false;
            if (await ValidateInstructionsForAuthorizeOrDeauthorize())
            {
                PerformAuthoriseDeauthorise();
            }
        });
    }
    /// <summary>
    /// Builds the request bundles but does not send them. The instruction rows go to vm.DataBundle
    /// and the header map goes to vm.GenericDataBundle, then GetAuthorisationMechanism sends only
    /// the mechanism request.
    /// </summary>
    private void PerformAuthoriseDeauthorise()
    {

        IList<BFDictionary<string, string>> instructionsListMap = RetrieveInstructionItems();

        var theDictionary = new BFDictionary<string, string>();
        theDictionary.Add("1017", "62");
        theDictionary.Add("1473",
                vm.InstructionStatusItemSelected.OptionValue);
        theDictionary.Add("1444", "OWN");
        theDictionary.Add("1233", "1230");

        if (vm.IsDeauthorise)
        {
            theDictionary.Add("1438", "Deauthorised");
        }
        else
        {
            theDictionary.Add("1438", "Authorised");
        }



        // The indexer sets these two keys directly and would replace any earlier value, unlike the
        // Add calls above. Both keys get the same decline reason.
        theDictionary["1392"] = vm.DeclineReason;
        theDictionary["1549"] = vm.DeclineReason;

        vm.GenericDataBundle = theDictionary;

        // Both bundles are in place before GetAuthorisationMechanism is called, so they are
        // already set on the view model when its web call returns.
        vm.DataBundle = instructionsListMap;

        GetAuthorisationMechanism();
    }
    /// <summary>
    /// Shows the loader and sends a single map with "1017" set to "62" and "1253" set to
    /// "AUTHORIZATION_INSTRUCTIONS". The response goes to NativeMBGetAuthorisationMechanismResult.
    /// Because the method is async void, the caller continues without waiting for it.
    /// </summary>
    private async void GetAuthorisationMechanism()
    {

        AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);
        ObservableCollection<Dictionary<string, string>> DataBundle = new ObservableCollection<Dictionary<string, string>>();
        BFDictionary<string, string> aMap3 = new BFDictionary<string, string>();
        aMap3.Add("1017", "62");
        aMap3["1253"] = "AUTHORIZATION_INSTRUCTIONS";
        DataBundle.Add(aMap3);

        NativeMBGetAuthorisationMechanismResult(await AppUtility.WebServiceManager.NativeMBGetAuthorisationMechanismAsync(DataBundle));
    }

    #endregion
}
