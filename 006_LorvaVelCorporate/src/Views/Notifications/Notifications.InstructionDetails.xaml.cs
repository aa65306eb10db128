/*
 * Turns a notification's instruction into the matching maintenance screen, using two service round
 * trips. The handler for the instruction lookup picks the record whose field "1017" is "22",
 * stores it in SelectedItemIWDB and calls GetFinancialInstructionDetails. That method sends a
 * request map built from the record by CreateViewMap. The details handler splits the reply by its
 * "1017" values into the financial record and related lists, and MoveToAppropriateCompletionPage
 * then picks a screen from the original record's "1444" value. The lookup record must be set
 * before CreateViewMap runs, and the split fields must be set before the switch reads them.
 */
using LorvaVel.Shared.Resources;
using LorvaVel.Corporate.Common;
using LorvaVel.Shared;
using System.Collections.ObjectModel;
using Microsoft.Maui.ApplicationModel;
using LorvaVel.Shared.Models;
using LorvaVel.Corporate.Models;
using System.Linq;

namespace LorvaVel.Corporate.Views.Notifications;

public partial class Notifications : ContentPage, IQueryAttributable
{
    /// <summary>
    /// Goes on only when CheckForException returns true; otherwise it returns after hiding the
    /// loader, with nothing stored and _isInitialized left unchanged.
    /// </summary>
    private void NativeMBRetrieveInstructionByInstructionIdCompleted(IList<BFDictionary<string, string>> rList)
    {
        // The loader is hidden before the check, so it is dismissed on both paths.
        AppUtility.DrarariaUtilityImpl?.HideLoader();
        var parsedResponse = rList;
        bool isException = parsedResponse.CheckForException(this);

        if (!isException)
        {
            return;
        }
        else
        {
            // Set before the lookup below, so the page counts as initialized even when no matching
            // record is found.
            _isInitialized = true;
            // The notification's instruction is the first record whose type field "1017" is "22";
            // a missing entry leaves SelectedItemIWDB null and no details are requested.
            SelectedItemIWDB = parsedResponse.FirstOrDefault(x => x["1017"].Equals("22"));
            if (SelectedItemIWDB is null)
            {
                return;
            }
            // SelectedItemIWDB is non-null from here on, which matters because CreateViewMap and
            // the later switch on "1444" both index it without checking.
            GetFinancialInstructionDetails();

        }
    }

    /// <summary>
    /// Declared async void, so the caller carries on before the reply arrives, and an exception
    /// from the awaited call does not come back to the caller. The loader shown here is hidden by
    /// NativeMBGetInstructionDetailsNewResult.
    /// </summary>
    private async void GetFinancialInstructionDetails()
    {
        AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);
        ObservableCollection<Dictionary<string, string>> data = new ObservableCollection<Dictionary<string, string>>();
        BFDictionary<object, object> view = CreateViewMap();

        // The request carries exactly one map, the one built from the selected instruction.
        data.Add(view);
        NativeMBGetInstructionDetailsNewResult((await AppUtility.WebServiceManager.NativeMBGetInstructionDetailsNewAsync(data)));
    }
    private void NativeMBGetInstructionDetailsNewResult(IList<BFDictionary<string, string>> rList)
    {
        var parsedResponse = rList;
        // Uses the same CheckForException rule as the lookup handler: processing goes on only when
        // it returns true.
        bool isException = parsedResponse.CheckForException(this);
        // Hidden after the check but before any data is stored, so the loader is dismissed on both
        // paths.
        AppUtility.DrarariaUtilityImpl?.HideLoader();

        if (!isException)
        {
            return;
        }
        else
        {
            // All fields are assigned and the screen is chosen inside one main-thread callback, so
            // MoveToAppropriateCompletionPage reads the values set just above.
            MainThread.BeginInvokeOnMainThread(() =>
            {
                InstructionData = parsedResponse;
                // Records are split by their "1017" value. "1390" and "22" each give a single
                // record or null, while "173", "18" and "104" give lists that are empty when
                // nothing matches. For example, a reply with two "173" records and one "22" record
                // gives DestinationBankDB two entries and makes that one record FinancialDB.
                OtherDB = parsedResponse.FirstOrDefault(x => x["1017"].Equals("1390"));
                FinancialDB = parsedResponse.FirstOrDefault(x => x["1017"].Equals("22"));
                DestinationBankDB = parsedResponse.Where(x => x["1017"].Equals("173")).ToList();
                EmployeePayrollDB = parsedResponse.Where(x => x["1017"].Equals("18")).ToList();
                supportingDocs = parsedResponse.Where(x => x["1017"].Equals("104")).ToList();
                // Without the financial record no screen opens, though the other fields still keep
                // their new values.
                if (FinancialDB is null)
                {
                    return;
                }

                MoveToAppropriateCompletionPage();

            });

        }
    }


    /// <summary>
    /// Routes on the "1444" value of SelectedItemIWDB, the record from the first lookup, not the
    /// one in FinancialDB. Every screen gets FinancialDB in "maintain" mode. The groups differ in
    /// which extra data they pass: OtherDB for single overseas and domestic transfers,
    /// DestinationBankDB for bulk payments, EmployeePayrollDB for payroll, and supportingDocs for
    /// most transfers and for loan applications.
    /// </summary>
    private void MoveToAppropriateCompletionPage()
    {

        // For example, "EDIT_DOMESTIC_PAYMENT_BULK_SI" opens the domestic bulk view with the "173"
        // records, and "PAYMENT" opens the bill payment view.
        switch (SelectedItemIWDB["1444"])
        {
            case "EDIT_INTERNATIONAL_TRANSFER_SI":
            case "DELETE_INTERNATIONAL_TRANSFER_SI":
            case "INTERNATIONAL_PAYMENTS_SI":
            case "INTERNATIONAL_PAYMENTS":
                AppUtility.DrarariaUtilityImpl?.PushOpenOverseasTransferView(FinancialDB, "maintain", string.Empty, OtherDB, supportingDocs, null);
                break;
            case "TRANSFER_TO_SAME_BANK":
            case "TRANSFER_TO_SAME_BANK_SI":
            case "EDIT_TRANSFER_TO_SAME_BANK_SI":
            case "DELETE_TRANSFER_TO_SAME_BANK_SI":
                AppUtility.DrarariaUtilityImpl?.PushOpenTransferToDalnevanView(FinancialDB, "maintain", string.Empty, supportingDocs, null);
                break;
            case "EDIT_DOMESTIC_PAYMENT_SINGLE_SI":
            case "DELETE_DOMESTIC_PAYMENT_SINGLE_SI":
            case "DOMESTIC_PAYMENT_SINGLE_SI":
            case "DOMESTIC_PAYMENT_SINGLE":
                AppUtility.DrarariaUtilityImpl?.PushOpenDomesticTransferView(FinancialDB, "maintain", string.Empty, OtherDB, supportingDocs, null);
                break;
            case "DOMESTIC_PAYMENT_BULK":
            case "DOMESTIC_PAYMENT_BULK_SI":
            case "EDIT_DOMESTIC_PAYMENT_BULK_SI":
            case "DELETE_DOMESTIC_PAYMENT_BULK_SI":
                AppUtility.DrarariaUtilityImpl?.PushOpenDomesticPaymentBulkView(FinancialDB, "maintain", string.Empty, DestinationBankDB, supportingDocs, null);
                break;
            case "INTERNATIONAL_PAYMENT_BULK_SI":
            case "INTERNATIONAL_PAYMENT_BULK":
            case "DELETE_INTERNATIONAL_PAYMENT_BULK_SI":
            case "EDIT_INTERNATIONAL_PAYMENT_BULK_SI":
                AppUtility.DrarariaUtilityImpl?.PushOpenInternationalPaymentBulkView(FinancialDB, "maintain", string.Empty, DestinationBankDB, supportingDocs, null);
                break;
            case "EDIT_INTER_ACCOUNT_TRANSFER_SI":
            case "DELETE_INTER_ACCOUNT_TRANSFER_SI":
            case "INTER_ACCOUNT_TRANSFER_SI":
            case "INTER_ACCOUNT_TRANSFER":
            case "EDIT_TRANSFER_BETWEEN_OWN_ACCOUNTS_SI":
            case "DELETE_TRANSFER_BETWEEN_OWN_ACCOUNTS_SI":
                // Inter-account and own-account transfers pass only the financial record, with no
                // related lists.
                AppUtility.DrarariaUtilityImpl?.PushOpenInterAccountTransferView(FinancialDB, "maintain", string.Empty, null);
                break;
            case "EDIT_PAYROLL_SI":
            case "DELETE_PAYROLL_SI":
            case "PAYROLL":
                AppUtility.DrarariaUtilityImpl?.PushOpenPayrollView(FinancialDB, "maintain", string.Empty, EmployeePayrollDB, null);
                break;
            // Ordinary and overseas beneficiary types open the same beneficiary view with the same
            // arguments.
            case "MAINTAIN_ORDINARY_BENEFICIARY":
            case "SETUP_ORDINARY_BENEFICIARY":
            case "DELETE_DOMESTIC_BENEFICIARY":
                AppUtility.DrarariaUtilityImpl?.PushOpenBeneficiaryView(FinancialDB, "maintain", null);
                break;
            case "MAINTAIN_OVERSEAS_BENEFICIARY":
            case "SETUP_OVERSEAS_BENEFICIARY":
            case "DELETE_OVERSEAS_BENEFICIARY":
                AppUtility.DrarariaUtilityImpl?.PushOpenBeneficiaryView(FinancialDB, "maintain", null);
                break;
            case "OPEN_FIXED_DEPOSIT":
                NotImplementedAlert();
                break;
            case "CHEQUE_BOOK_REQUEST":
                AppUtility.DrarariaUtilityImpl?.PushRequestChequeBookView(FinancialDB, "maintain", string.Empty);
                break;
            case "STOP_CHEQUE_REQUEST":
                NotImplementedAlert();
                break;
            case "DELETE_BILL_PAYMENT_SI":
            case "PAYMENT":
            case "EDIT_BILL_PAYMENT_SI":
                AppUtility.DrarariaUtilityImpl?.PushOpenBillPaymentView(FinancialDB, "maintain", string.Empty, null);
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
                // Loan applications pass the supporting documents but no trailing null argument,
                // unlike most of the other screens.
                AppUtility.DrarariaUtilityImpl?.PushOpenApplyForLoanView(FinancialDB, "maintain", string.Empty, supportingDocs);
                break;
            default:
                NotImplementedAlert();
                break;
        }
    }
    private void NotImplementedAlert()
    {
    }
    /// <summary>
    /// Builds the request map from SelectedItemIWDB and reads every key listed below from it; the
    /// caller runs it only after the null check in the lookup handler. "1017" is fixed to "22" so
    /// the request names the financial record type, and "1392" and "1549" are always sent empty.
    /// Every other value is copied unchanged, so a selected record with "1444" set to "PAYROLL"
    /// sends "PAYROLL" back, and the reply then routes to the payroll screen.
    /// </summary>
    private BFDictionary<object, object> CreateViewMap()
    {
        BFDictionary<string, string> source = SelectedItemIWDB;
        BFDictionary<object, object> payInstructionData = new BFDictionary<object, object>(2)
            {
                {"1017","22"},
                {"1444",source["1444"]},
                {"1442",source["1442"]},
                {"1550",source["1550"]},
                {"1066",source["1066"]},
                {"1462",source["1462"]},
                {"1463",source["1463"]},
                {"1441",source["1441"]},
                {"1445",source["1445"]},
                {"1461",source["1461"]},
                {"1062",source["1062"]},
                {"1551",source["1551"]},
                {"1552",source["1552"]},
                {"1547",source["1547"]},
                {"1439",source["1439"]},
                {"1440",source["1440"]},
                {"1239",source["1239"]},
                {"1171",source["1171"]},
                {"1216",source["1216"]},
                {"1051",source["1051"]},
                {"1553",source["1553"]},
                {"1067",source["1067"]},
                {"1453",source["1453"]},
                {"1078",source["1078"]},
                {"1058",source["1058"]},
                {"1392",string.Empty},
                {"1549",string.Empty},
                {"1554",source["1554"]},
        };
        return payInstructionData;

    }
}
