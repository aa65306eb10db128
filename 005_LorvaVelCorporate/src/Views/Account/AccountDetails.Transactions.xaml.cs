/*
 * Handles the transaction features of the account details page: loading the account's transactions
 * for a date range one page at a time, loading blocked-balance transactions and opening their
 * view, and fetching extra details for a selected transaction. Each request puts numeric-keyed
 * fields into a single dictionary and sends it through AppUtility.WebServiceManager. A matching
 * completion method then receives the response, checks it with Utility.CheckForException, and does
 * its UI work on the main thread. Both date-range requests cover
 * AppUtility.AccountStatementPeriodInDays days back from AppUtility.CurrentDate and send each end
 * as a tick count.
 */
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.ViewModel.Account;
using LorvaVel.Shared;
using LorvaVel.Shared.Resources;
using CommunityToolkit.Maui.Core.Extensions;
using Microcharts;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.PlatformConfiguration;
using SkiaSharp;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

namespace LorvaVel.Corporate.Views.Account
{
    public partial class AccountDetails : ContentPage, IQueryAttributable
    {
        /// <summary>
        /// Starts a balance refresh first, then stores vm.AccountNumber under the selected-account
        /// property. A non-blank earlier value is removed before the write, and both branches end
        /// with the same create-or-update call.
        /// </summary>
        private void InvokeTransferPayment()
        {
            GetAccountBalance();

            // Waits synchronously on the database task, so the property steps below run only once
            // the database has been obtained.
            var db = AppUtility.GetDatabaseAsync().Result;
            if (!string.IsNullOrWhiteSpace(db.CheckAndRetrieveAppProperty("SELECTED_ACCOUNT_FOR_TRANSACTION")))
            {
                db.CheckAndRemoveAppProperty("SELECTED_ACCOUNT_FOR_TRANSACTION");
                db.CheckAndCreateOrUpdateAppProperty("SELECTED_ACCOUNT_FOR_TRANSACTION", vm.AccountNumber);

            }
            else
            {
                db.CheckAndCreateOrUpdateAppProperty("SELECTED_ACCOUNT_FOR_TRANSACTION", vm.AccountNumber);
            }
        }

        /// <summary>
        /// Runs only when the cached balance list exists, and starts the balance request on a
        /// background task without awaiting it, so the caller continues at once.
        /// </summary>
        void GetAccountBalance()
        {
            if (AppUtility.AccountBalanceResponseList != null)
            {
                // A request is sent when at least one entry has a "1017" value other than "44".
                // For example, entries of "44" and "44" send nothing, while entries of "44" and
                // "62" send a request.
                if (AppUtility.AccountBalanceResponseList.Any(x => !"44".Equals(x["1017"])))
                {
                    _=Task.Factory.StartNew(async () =>
                    {
                        return AppUtility.WebServiceManager.NativeMBGetAccountWithBalanceAsync(null, null, null, null);
                    });
                }
            }
        }

        /// <summary>
        /// Sets isTransactionRunning for the whole round trip; the completion handler clears it.
        /// pageIdstr is sent as the page id.
        /// </summary>
        private async void PopulateTransactions(string pageIdstr)
        {
            isTransactionRunning = true;


            ObservableCollection<Dictionary<string, string>> requestdata1 = new ObservableCollection<Dictionary<string, string>>();
            Dictionary<string, string> requestdict1 = new Dictionary<string, string>(2);
            requestdict1.Add("1017", "62");//SERVICE_TYPE
            requestdict1.Add("1031", vm.AccountNumber);
            // A date that fails to parse leaves serverDate at DateTime.MinValue, because the out
            // parameter receives its default value.
            DateTime.TryParseExact(AppUtility.CurrentDate, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime serverDate);
            // For a period of 30 days, the range starts 30 days before the parsed date. Both ends
            // are sent as ticks, which count 100-nanosecond units from the start of year 1.
            requestdict1.Add("1107", Convert.ToString(serverDate.AddDays(-AppUtility.AccountStatementPeriodInDays).Ticks));
            requestdict1.Add("1108", Convert.ToString(serverDate.Ticks));
            // On page 1 this sends "1". On later pages it sends the number of transactions already
            // held; for example, after 20 rows are loaded, page 2 sends "20".
            requestdict1.Add("1619", pageId > 1 ? Convert.ToString(vm.AllTransactionModels.Count) : "1");
            requestdict1.Add("2421", pageIdstr);//PAGE_ID
            requestdict1.Add("1620", "Printable");//RQD_PRNT_YN
            requestdict1.Add("1061", "Printable");//Transaction ID
            requestdata1.Add(requestdict1);

            IList<BFDictionary<string, string>> NativeMBGetAccountTransactionsByDateRangeResponse = await AppUtility.WebServiceManager.NativeMBGetAccountTransactionsByDateRangeAsync(requestdata1);
            NativeMBGetAccountTransactionsByDateRangeCompleted(NativeMBGetAccountTransactionsByDateRangeResponse);

        }

        void NativeMBGetAccountTransactionsByDateRangeCompleted(IList<BFDictionary<string, string>> rsList)
        {
            var parsedResponse = rsList;
            // The flag is cleared before the error check, so a failed response also ends the
            // running state.
            isTransactionRunning = false;
            if (Utility.CheckForException(parsedResponse, this, "", ""))
            {
                // Parsing is moved to the main thread because it fills the page's view model.
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                   
                    ParseResponseToPopulateScreen(parsedResponse);
                    

                });
            }

        }

        

        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            // Opens the overdraft view for the account data held in _ema.
            AppUtility.DrarariaUtilityImpl.PushOpenOverDraftView(_ema);
        }
        
        private async void BlockedTapGestureRecognizer_Tapped(object sender, EventArgs e)
        {

            // Goes on only when ShouldBounce returns true for the tapped label's Id. The cast
            // requires the sender to be a Label.
            if(!EventDebouncer.ShouldBounce(((Label)sender).Id.ToString())) return;
            // The loader stays up until the blocked-transactions completion handler hides it.
            AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);

            ObservableCollection<Dictionary<string, string>> requestdata1 = new ObservableCollection<Dictionary<string, string>>();
            Dictionary<string, string> requestdict1 = new Dictionary<string, string>(2);
            requestdict1.Add("1017", "62");//SERVICE_TYPE
            requestdict1.Add("1031", vm.AccountNumber);
            DateTime.TryParseExact(AppUtility.CurrentDate, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime serverDate);
            requestdict1.Add("1107", Convert.ToString(serverDate.AddDays(-AppUtility.AccountStatementPeriodInDays).Ticks));
            requestdict1.Add("1108", Convert.ToString(serverDate.Ticks));
            // This request sends an empty "1619" value and no page id, unlike the paged
            // transaction request.
            requestdict1.Add("1619", string.Empty);                                    
            requestdata1.Add(requestdict1);
           
            IList<BFDictionary<string, string>>     NativeMBGetBlockedAccountTransactionsByDateRangeResponse = await AppUtility.WebServiceManager.NativeMBGetBlockedAccountTransactionsByDateRangeAsync(requestdata1);
            NativeMBGetBlockedAccountTransactionsByDateRangeCompleted(NativeMBGetBlockedAccountTransactionsByDateRangeResponse);


        }

        void NativeMBGetBlockedAccountTransactionsByDateRangeCompleted( IList<BFDictionary<string, string>> rsList)
        {
            var parsedResponse = rsList;
            // The loader is hidden before the error check, so it also disappears when the response
            // reports a failure.
            AppUtility.DrarariaUtilityImpl?.HideLoader();
            if (Utility.CheckForException(parsedResponse, this, "", ""))
            {
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    // Builds the header values for the blocked view from _mas and passes them with
                    // the raw response rows.
                    BFDictionary<string, string> requestParams = new BFDictionary<string, string>();
                    requestParams["1031"] = _mas.AccountNumber;
                    requestParams["1297"] = _mas.AccountName;
                    requestParams["2451"] = _mas.BlockedBalance;
                    requestParams["1043"] = _mas.BlockedCurrency;
                    AppUtility.DrarariaUtilityImpl?.PushOpenBlockedTransactions(parsedResponse, requestParams);
                });
            }
        }

        /// <summary>
        /// Asks for the details of the transaction in selectedItem, identified by its account
        /// number and transaction id.
        /// </summary>
        private async void RetriveAccountTransactionDetailsCustomized()
        {
            AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);

            ObservableCollection<Dictionary<string, string>> requestdata1 = new ObservableCollection<Dictionary<string, string>>();
            Dictionary<string, string> requestdict1 = new Dictionary<string, string>(2);
            requestdict1.Add("1017", "62");//SERVICE_TYPE
            requestdict1.Add("1031", selectedItem.ACCOUNT_NUMBER);
            requestdict1.Add("1061", selectedItem.TRANSACTION_ID);
            requestdata1.Add(requestdict1);
            IList<BFDictionary<string, string>> NativeMBRetriveAccountTransactionDetailsCustomizedResponse = await AppUtility.WebServiceManager.NativeMBRetriveAccountTransactionDetailsCustomizedAsync(requestdata1);
            NativeMBRetriveAccountTransactionDetailsCustomizedCompleted(NativeMBRetriveAccountTransactionDetailsCustomizedResponse);


        }

        void NativeMBRetriveAccountTransactionDetailsCustomizedCompleted(IList<BFDictionary<string, string>> rsList)
        {
            var parsedResponse = rsList;
                if (Utility.CheckForException(parsedResponse, this, "", ""))
                {
                    // Details are copied only when some response entry has "1017" equal to "13";
                    // otherwise selectedItem is left unchanged.
                    if (parsedResponse.Any(x => x["1017"].Equals("13")))
                    {
                        BFDictionary<string, string> corporatecustomerdetailsresponse = new();
                        // The Any check above guarantees that FirstOrDefault finds a matching
                        // entry here.
                        corporatecustomerdetailsresponse = parsedResponse.FirstOrDefault(x => x["1017"].Equals("13"));
                        selectedItem.BENEFICIARY_ACCOUNT_NUMBER = corporatecustomerdetailsresponse["2273"];                        
                        selectedItem.BENEFICIARY_NAME = corporatecustomerdetailsresponse["1051"];
                        selectedItem.BENEFICIARY_BANK_NAME = corporatecustomerdetailsresponse["1055"];
                        selectedItem.BENEFICIARY_BANK_SWIFT_BIC = corporatecustomerdetailsresponse["1054"];
                        selectedItem.PAYMENT_PURPOSE = corporatecustomerdetailsresponse["1556"];
                        selectedItem.NARRATION = corporatecustomerdetailsresponse["2350"];
                    selectedItem.CHARGE_PAYER = corporatecustomerdetailsresponse["1555"];
                    // Case-sensitive comparison: only the exact text "TRUE" sets the flag, so
                    // "true" leaves it false.
                    selectedItem.IS_APPLICABLE = corporatecustomerdetailsresponse["1635"].Equals("TRUE");
                    selectedItem.txn_value_datetime = corporatecustomerdetailsresponse["1070"];
                    selectedItem.INSTRUCTION_TYPE = corporatecustomerdetailsresponse["1444"];
                    selectedItem.SOURCE_ACCOUNT_NUMBER = corporatecustomerdetailsresponse["1078"];
                    selectedItem.SOURCE_ACCOUNT_NAME = corporatecustomerdetailsresponse["1435"];
                    
                    // Hands the enriched selectedItem on once all of its detail fields have been
                    // filled.
                    GetAccountDetails(selectedItem);
                }
                }
            
        }


    }
}
