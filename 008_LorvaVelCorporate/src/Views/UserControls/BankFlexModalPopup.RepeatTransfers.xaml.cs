/*
 * Repeats a past transfer, downloads a transaction document and returns home from the transaction
 * popup. Each service call builds one string dictionary whose "1017" key is "62", wraps it in a
 * collection, awaits an AppUtility.WebServiceManager method and passes the returned list to a
 * matching result handler. Repeat_Tapped sets a stored flag, then CallServiceByTransferType picks
 * the flow from the transfer type held in _vm.Response["1444"]. Each result handler hides the
 * loader that its request method showed. It stops on a locked-facility indicator, otherwise hands
 * the response and _vm.Response to a BankflexUtilityImpl repeat method on the main thread, or
 * routes an exception response to Utility.CheckForException.
 */
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.Models;
using LorvaVel.Shared;
using LorvaVel.Shared.Resources;
using LorvaVel.Shared.Data;
using LorvaVel.Corporate.ViewModel.BankFlexModalPopup;
using System.Collections.ObjectModel;

namespace LorvaVel.Corporate.Views.UserControls;

public partial class BankFlexModalPopup : ContentPage, IQueryAttributable
{
    /// <summary>
    /// Builds the download request from the tapped row's id, account, date, display amount,
    /// currency and type, and shows the loader that NativeMBGetAccountTransactionDownloadCompleted
    /// later hides.
    /// </summary>
    private async void GetAccountTransactionDownload(transactionModel newvm)
    {
        AppUtility.BankflexUtilityImpl?.ShowLoader(LorvaVel.Shared.Resources.BankFlexResx.loading_msg);
        var str = new ObservableCollection<Dictionary<string, string>>();
        Dictionary<string, string> TokenData;
        TokenData = new Dictionary<string, string>();

        TokenData.Add("1017", "62");
        TokenData.Add("1061", newvm.TRANSACTION_ID);
        TokenData.Add("1031", newvm.ACCOUNT_NUMBER);
        TokenData.Add("1070", newvm.DATE.ToString());
        TokenData.Add("1036", newvm.AMOUNTFORDISPLAY.ToString());
        TokenData.Add("1043", newvm.CURRENCY.ToString());
        TokenData.Add("1284", newvm.TRANSACTION_TYPE);
        // The name is the customer's first and last name joined by one space, so first "A" and
        // last "B" give "A B".
        TokenData.Add("1509", AppUtility.CustomerFirstName + " " + AppUtility.CustomerLastName);
        str.Add(TokenData);

        // Runs once the awaited call returns, so the completion handler always sees a finished
        // response list.
        NativeMBGetAccountTransactionDownloadCompleted(await AppUtility.WebServiceManager.NativeMBGetAccountTransactionDownloadAsync(str));

    }

    /// <summary>
    /// Hides the loader before checking anything, so it is removed on every outcome.
    /// </summary>
    public void NativeMBGetAccountTransactionDownloadCompleted(IList<BFDictionary<string, string>> rsList)
    {
        var parsedResponse = rsList;
        AppUtility.BankflexUtilityImpl?.HideLoader();
        // The document is read only when Utility.CheckForException returns true for this page.
        if (Utility.CheckForException(parsedResponse, this))
        {

            if (parsedResponse.Any(x => "25".Equals(x["1017"])))
            {
                // The Any check ensures at least one entry has "1017" equal to "25". Single still
                // throws if more than one does.
                var response = parsedResponse.Single(x => "25".Equals(x["1017"]));
                if (response != null)
                {
                    string mime = string.Empty;
                    string data = string.Empty;
                    // The "1432" value is passed as the MIME type and "1407" as the content, in
                    // that order, to DownloadDocumentShare.
                    mime = response["1432"];
                    data = response["1407"];
                    DownloadDocumentShare(data, mime);
                }
            }
        }
    }

    /// <summary>
    /// Shows the loader and, for a processed or in-process transaction, sets a stored flag before
    /// asking the account service to load.
    /// </summary>
    private void TapGestureRecognizer_Home(object sender, EventArgs e)
    {
        AppUtility.BankflexUtilityImpl?.ShowLoader(LorvaVel.Shared.Resources.BankFlexResx.loading_msg);

        // With no response, or no "1473" status, the flag is left unchanged and the account
        // service is still called.
        if (_vm.Response != null)
        {
            if (_vm.Response.ContainsKey("1473"))
            {
                // Only the exact strings "Processed" and "InProcess" set the flag. Any other
                // status, such as a failed one, skips it.
                if (_vm.Response["1473"].Equals("Processed") || _vm.Response["1473"].Equals("InProcess"))
                {
                    var Database = AppUtility.GetDatabaseAsync().Result;
                    // Both branches end with ACCOUNT_FROM_COMPLETION stored as "TRUE". An existing
                    // non-blank value is removed first and then written again.
                    var isAccountFromCompletionPageFlowRetrieved = Database.CheckAndRetrieveAppProperty("ACCOUNT_FROM_COMPLETION");
                    if (!string.IsNullOrWhiteSpace(isAccountFromCompletionPageFlowRetrieved))
                    {
                        Database.CheckAndRemoveAppProperty("ACCOUNT_FROM_COMPLETION");
                        Database.CheckAndCreateOrUpdateAppProperty("ACCOUNT_FROM_COMPLETION", "TRUE");
                    }
                    else
                    {
                        Database.CheckAndCreateOrUpdateAppProperty("ACCOUNT_FROM_COMPLETION", "TRUE");
                    }

                }
            }

        }
        // Called on every path, with null and true, after any flag update.
        AppUtility.ServiceImpl?.CallAccountService(null, true);

    }

    /// <summary>
    /// Records that the repeat button was tapped, then starts the flow chosen by the transfer type
    /// in _vm.Response["1444"].
    /// </summary>
    private void Repeat_Tapped(object sender, EventArgs e)
    {
        var Database = AppUtility.GetDatabaseAsync().Result;
        var isRepeatButtonTappedRetrieved = Database.CheckAndRetrieveAppProperty("RETRIEVE_BUTTON_TAPPED");
        // As in the home handler, an existing value is removed before writing, so the property
        // ends as "TRUE" either way.
        if (!string.IsNullOrWhiteSpace(isRepeatButtonTappedRetrieved))
        {
            Database.CheckAndRemoveAppProperty("RETRIEVE_BUTTON_TAPPED");
            Database.CheckAndCreateOrUpdateAppProperty("RETRIEVE_BUTTON_TAPPED", "TRUE");
        }
        else
        {
            Database.CheckAndCreateOrUpdateAppProperty("RETRIEVE_BUTTON_TAPPED", "TRUE");
        }
        CallServiceByTransferType(_vm.Response["1444"]);
    }

    /// <summary>
    /// Writes the credit marker into _vm.Response before dispatching, so every repeat flow receives
    /// it in the dictionary passed to BankflexUtilityImpl.
    /// </summary>
    async void CallServiceByTransferType(string transtype)
    {
        // For a credit, "2002" becomes "TRUE". When transModal is present, its amount and currency
        // replace "1036" and "1043" in the response.
        if (IsBankFlexCredit)
        {
            _vm.Response["2002"] = "TRUE";
            if (transModal != null)
            {
                _vm.Response["1036"] = transModal.AMOUNT;
                _vm.Response["1043"] = transModal.CURRENCY;
            }

        }
        else
        {
            // The non-credit marker is written in lower case, "false", unlike the upper-case
            // "TRUE" above.
            _vm.Response["2002"] = "false";
        }
        // A transfer type that matches no case starts no flow and shows no loader.
        switch (transtype)
        {
            case "INTER_ACCOUNT_TRANSFER":
                RepeatInterAccountTransfer();
                break;
            case "TRANSFER_TO_SAME_BANK":
                RepeatBriroRenTransfer();
                break;
            case "DOMESTIC_PAYMENT_SINGLE":
                RepeatDomesticTransfer();
                break;
            case "INTERNATIONAL_PAYMENTS":
                RepeatInternationalTransfer();
                break;
            case "PAYMENT":
                GetBillerData();
                break;
            // Both top-up types share the same number-details path.
            case "TOPUP_OWN_MOBILE_PHONE":
            case "TOPUP_OTHER_NUMBER":
                GetNumberDetails();
                break;
            case "TRANSFER_LOCAL_WALLET":
                GetAllWallet();
                break;

        }
    }
    /// <summary>
    /// Requests the data needed to repeat a transfer between the customer's own accounts. Key
    /// "1253" names the transfer type.
    /// </summary>
    async void RepeatInterAccountTransfer()
    {
        AppUtility.BankflexUtilityImpl?.ShowLoader(LorvaVel.Shared.Resources.BankFlexResx.loading_msg);
        var str = new ObservableCollection<Dictionary<string, string>>();
        Dictionary<string, string> TokenData;
        TokenData = new Dictionary<string, string>();
        TokenData.Add("1017", "62");
        TokenData.Add("1253", "INTER_ACCOUNT_TRANSFER");
        str.Add(TokenData);

        NativeMBGetInterAccountTransferDetailsResult(await AppUtility.WebServiceManager.NativeMBGetInterAccountTransferDetailsAsync(str));
    }
    /// <summary>
    /// A locked-facility response returns with the loader already hidden and nothing further shown.
    /// Otherwise exactly one of the two HasException branches runs.
    /// </summary>
    public void NativeMBGetInterAccountTransferDetailsResult(IList<BFDictionary<string, string>> rsList)
    {
        var parsedResponse = rsList;
        AppUtility.BankflexUtilityImpl?.HideLoader();
        if (_vm.IsTransactionFacilityLockedIndicator(parsedResponse))
        {
            return;
        }
        else if (!_vm.HasException(parsedResponse))
        {
            // The handoff to BankflexUtilityImpl is queued on the main thread because it drives
            // the UI.
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                AppUtility.BankflexUtilityImpl?.RepeatinterAccountTransfer(parsedResponse, _vm.Response);
            });
        }
        else if (_vm.HasException(parsedResponse))
        {
            Utility.CheckForException(parsedResponse, this);
        }
    }
    /// <summary>
    /// Uses the shared prepare-transfer-screen call with type "TRANSFER_TO_SAME_BANK". The result
    /// goes to RepeatCABTransfer.
    /// </summary>
    async void RepeatBriroRenTransfer()
    {
        AppUtility.BankflexUtilityImpl?.ShowLoader(LorvaVel.Shared.Resources.BankFlexResx.loading_msg);
        var str = new ObservableCollection<Dictionary<string, string>>();
        Dictionary<string, string> TokenData;
        TokenData = new Dictionary<string, string>();
        TokenData.Add("1017", "62");
        TokenData.Add("1253", "TRANSFER_TO_SAME_BANK");
        str.Add(TokenData);
        NativeMBPrepareTransferBriroRenAccountsScreenResult(await AppUtility.WebServiceManager.NativeMBPrepareTransferScreenAsync(str));
    }
    private void NativeMBPrepareTransferBriroRenAccountsScreenResult(IList<BFDictionary<string, string>> rsList)
    {
        var parsedResponse = rsList;
        AppUtility.BankflexUtilityImpl?.HideLoader();
        if (_vm.IsTransactionFacilityLockedIndicator(parsedResponse))
        {
            return;
        }
        else if (!_vm.HasException(parsedResponse))
        {
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                AppUtility.BankflexUtilityImpl?.RepeatCABTransfer(parsedResponse, _vm.Response);
            });
        }
        else if (_vm.HasException(parsedResponse))
        {
            Utility.CheckForException(parsedResponse, this);
        }
    }
    /// <summary>
    /// Same prepare-screen call as the same-bank flow, but with type "DOMESTIC_PAYMENT_SINGLE" and
    /// an extra "2154" value of "Y".
    /// </summary>
    async void RepeatDomesticTransfer()
    {
        AppUtility.BankflexUtilityImpl?.ShowLoader(LorvaVel.Shared.Resources.BankFlexResx.loading_msg);
        var str = new ObservableCollection<Dictionary<string, string>>();
        Dictionary<string, string> TokenData;
        TokenData = new Dictionary<string, string>();
        TokenData.Add("1017", "62");
        TokenData.Add("1253", "DOMESTIC_PAYMENT_SINGLE");
        TokenData.Add("2154", "Y");
        str.Add(TokenData);

        NativeMBPrepareTransferDomesticScreenResult(await AppUtility.WebServiceManager.NativeMBPrepareTransferScreenAsync(str));
    }

    /// <summary>
    /// Follows the same locked, success and exception order as the other prepare-screen handlers,
    /// handing success to RepeatDomesticTransfer.
    /// </summary>
    private void NativeMBPrepareTransferDomesticScreenResult(IList<BFDictionary<string, string>> rsList)
    {
        var parsedResponse = rsList;
        AppUtility.BankflexUtilityImpl?.HideLoader();
        if (_vm.IsTransactionFacilityLockedIndicator(parsedResponse))
        {
            return;
        }
        else if (!_vm.HasException(parsedResponse))
        {
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                AppUtility.BankflexUtilityImpl?.RepeatDomesticTransfer(parsedResponse, _vm.Response);
            });
        }
        else if (_vm.HasException(parsedResponse))
        {
            Utility.CheckForException(parsedResponse, this);
        }
    }
    /// <summary>
    /// Uses the prepare-screen call with type "INTERNATIONAL_PAYMENTS". Its handler clears stored
    /// values before the overseas repeat starts.
    /// </summary>
    async void RepeatInternationalTransfer()
    {
        AppUtility.BankflexUtilityImpl?.ShowLoader(LorvaVel.Shared.Resources.BankFlexResx.loading_msg);
        var str = new ObservableCollection<Dictionary<string, string>>();
        Dictionary<string, string> TokenData;
        TokenData = new Dictionary<string, string>();
        TokenData.Add("1017", "62");
        TokenData.Add("1253", "INTERNATIONAL_PAYMENTS");
        str.Add(TokenData);

        NativeMBPrepareTransferOverseasScreenResult(await AppUtility.WebServiceManager.NativeMBPrepareTransferScreenAsync(str));
    }
    private void NativeMBPrepareTransferOverseasScreenResult(IList<BFDictionary<string, string>> rsList)
    {
        var parsedResponse = rsList;
        AppUtility.BankflexUtilityImpl?.HideLoader();
        if (_vm.IsTransactionFacilityLockedIndicator(parsedResponse))
        {
            return;
        }
        else if (!_vm.HasException(parsedResponse))
        {
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                // Removes five stored properties, including PROMO_CODE, before
                // RepeatOverSeasTransfer runs, so that flow starts without them. This happens only
                // on the success path.
                var Database = AppUtility.GetDatabaseAsync().Result;
                Database.CheckAndRemoveAppProperty("1058");
                Database.CheckAndRemoveAppProperty("1459");
                Database.CheckAndRemoveAppProperty("1804");
                Database.CheckAndRemoveAppProperty("PROMO_CODE");
                Database.CheckAndRemoveAppProperty("1038");

                AppUtility.BankflexUtilityImpl?.RepeatOverSeasTransfer(parsedResponse, _vm.Response);
            });
        }
        else if (_vm.HasException(parsedResponse))
        {
            Utility.CheckForException(parsedResponse, this);
        }
    }
    /// <summary>
    /// Requests bill-payment account and field details for a repeated "PAYMENT" transfer.
    /// </summary>
    async void GetBillerData()
    {
        AppUtility.BankflexUtilityImpl?.ShowLoader(LorvaVel.Shared.Resources.BankFlexResx.loading_msg);
        var str = new ObservableCollection<Dictionary<string, string>>();
        Dictionary<string, string> TokenData;
        TokenData = new Dictionary<string, string>();
        TokenData.Add("1017", "62");
        var Database = AppUtility.GetDatabaseAsync().Result;
        // Copies the stored app property "1871" into request key "1578".
        TokenData.Add("1578", Database.CheckAndRetrieveAppProperty("1871"));
        TokenData.Add("1253", "PAYMENT");
        str.Add(TokenData);

        // Passes the awaited list to NativeMBGetBillPaymentAccountAndFieldDetailsResult, which
        // continues the bill-payment repeat.
        NativeMBGetBillPaymentAccountAndFieldDetailsResult(await AppUtility.WebServiceManager.NativeMBGetBillPaymentAccountAndFieldDetailsAsync(str));
    }
}
