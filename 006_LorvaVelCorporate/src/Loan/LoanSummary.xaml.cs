/*
 * Shows one loan's summary page and starts requests for that loan's transactions. Shell query data
 * reaches ApplyQueryAttributes, which stores the parsed response records. PopulateData then copies
 * the first record whose "1017" value is "176" into the view model as display strings, and shows
 * or hides the next-repayment labels. OnNavigatedTo afterwards sets IsLoadedFirstTime, so that
 * loading happens only once. Both buttons send the view model's loan account number to
 * NativeMBGetLoanTransactionsAsync; the completion handlers hide the loader and pass the response
 * to either the loan schedule screen or the loan transaction screen.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.ViewModel.Loan;
using LorvaVel.Shared;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using System.Globalization;

namespace LorvaVel.Corporate.Loan
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoanSummary : ContentPage, IQueryAttributable
    {
        LoanSummaryViewModel vm;
        /// <summary>
        /// Starts empty, so if the query brings no "2" entry, PopulateData finds no matching record
        /// and leaves the view model untouched.
        /// </summary>
        IList<BFDictionary<string, string>> parsedResponse = new List<BFDictionary<string, string>>();

        public LoanSummary(LoanSummaryViewModel _vm)
        {
            InitializeComponent();
            vm = _vm;
            vm.RemoveSafeAreaInset(this);
            vm.ContentPage = this;
            BindingContext = vm;
        }

        public void ApplyQueryAttributes(IDictionary<string, object> query)
        {
            // IsLoadedFirstTime is set only in OnNavigatedTo, so the query is read and the page
            // filled only while that flag is still false; later query calls skip this and only
            // reset the status bar color.
            if (!vm.IsLoadedFirstTime)
            {
                // The "2" entry is used only when it is a list of BFDictionary records; any other
                // type leaves parsedResponse as it was.
                if (query != null && query.ContainsKey("2") && query["2"] is IList<BFDictionary<string, string>>)
                {
                    parsedResponse = query["2"] as IList<BFDictionary<string, string>>;
                }
                InitializeUIElement();
            }
            RestoreOriginalStatusBarColor();
        }

        protected override void OnNavigatedTo(NavigatedToEventArgs args)
        {
            base.OnNavigatedTo(args);
            if (!vm.IsLoadedFirstTime)
            {
                // Set here rather than in ApplyQueryAttributes, so the query that arrives before
                // this navigation still fills the page.
                this.vm.IsLoadedFirstTime = true;
                AppUtility.BankflexUtilityImpl.HideLoader();
            }
        }

        private void RestoreOriginalStatusBarColor()
        {
            try
            {
                // A missing "Colors" dictionary, a missing key or a value that is not a Color
                // raises an exception, and the catch below swallows it, leaving the color
                // unchanged.
                statusBar.StatusBarColor = (Microsoft.Maui.Graphics.Color)AppUtility.MergedDictionaries["Colors"]["lisptick"];
            }
            catch
            {
                // ignored
            }
        }

        public void InitializeUIElement()
        {
            PopulateData(parsedResponse);
            BindingContext = this.vm;
        }

        private void PopulateData(IList<BFDictionary<string, string>> parsedResponse)
        {
            // Only the first record whose "1017" value equals "176" is used; any other matching
            // records are ignored.
            if (parsedResponse.Any(x => x["1017"].Equals("176")))
            {
                var respDict = parsedResponse.FirstOrDefault(x => x["1017"].Equals("176"));
                if (respDict != null)
                {
                    vm.LoanAccountNumber = respDict["1031"];
                    vm.OutstandingAmount = respDict["1102"];
                    vm.PrincipaAmount = AppUtility.ConvertAmountToCurrencySpecific(respDict["1276"], respDict["1043"]);
                    vm.TotalPaidAmount = AppUtility.ConvertAmountToCurrencySpecific(respDict["2536"], respDict["1043"]);

                    // Int64.Parse output goes to the DateTime(long) constructor, which reads it as
                    // ticks of 100 nanoseconds, not milliseconds.
                    var convertedDate = new DateTime(Int64.Parse(respDict["1934"]));
                    vm.MaturityDate = convertedDate.ToString("dd MMM, yyyy", AppUtility.DEVICE_CULTURE);

                    // Parsed and formatted with en-US on both sides, so "12.5" becomes "12.50 %"
                    // whatever the device culture is.
                    vm.PaidOff = Convert.ToDecimal(respDict["2390"], new CultureInfo("en-US")).ToString("N", new CultureInfo("en-US")) + " %";
                    vm.InterestRate = respDict["1290"] + " % p.a.";

                    // A null "1863" gives DateTime.MinValue; that value and any tick count of zero
                    // or less both lead to "-" below.
                    var NextdatestimeInMilliseconds = respDict["1863"] != null ? new DateTime(Int64.Parse(respDict["1863"])) : DateTime.MinValue;
                    if (respDict["1863"] != null && Int64.Parse(respDict["1863"]) > 0)
                    {
                        vm.NextPaymentDate = NextdatestimeInMilliseconds.ToString("MMM dd,yyyy", AppUtility.DEVICE_CULTURE);
                    }
                    else
                    {
                        vm.NextPaymentDate = "-";
                    }


                    vm.SettlementAccountNumber = respDict["2389"];
                    vm.LoanAccountType = respDict["1297"];

                    var datestimeInMilliseconds = new DateTime(Int64.Parse(respDict["1809"]));
                    vm.DrawDownDate = datestimeInMilliseconds.ToString("dd MMM, yyyy", AppUtility.DEVICE_CULTURE);
                    vm.InitialLoanAmount = AppUtility.ConvertAmountToCurrencySpecific(respDict["1101"], respDict["1043"], false, true);
                    vm.AmountDisbursed = AppUtility.ConvertAmountToCurrencySpecific(respDict["2392"], respDict["1043"], false, true);
                    vm.RemainingAmountDisbursed = AppUtility.ConvertAmountToCurrencySpecific(respDict["2393"], respDict["1043"], false, true);
                    vm.RepaymentFrequency = respDict["1629"];
                    vm.Purpose = respDict["1682"];

                    // A tenor such as "12" gives "12" plus the plural label; "1", "0.5" or an
                    // empty value gets the singular label.
                    var label_months = !string.IsNullOrEmpty(respDict["2394"]) && AppUtility.TryCastToDouble(respDict["2394"]) > 1 ? LorvaVel.Shared.Resources.BankFlexResx.label_months : LorvaVel.Shared.Resources.BankFlexResx.label_month;
                    vm.Tenor = respDict["2394"] + " " + label_months;

                    // Only records whose "1627" value equals "BFBBC" show the next repayment
                    // principal and interest labels, and only that branch sets
                    // NextRepaymentPrinciple.
                    if (respDict["1627"] == "BFBBC")
                    {
                        lblNextRepayment.IsVisible = true;
                        lblNextRepaymenttxt.IsVisible = true;
                        vm.NextRepaymentPrinciple = AppUtility.ConvertAmountToCurrencySpecific(respDict["2387"], respDict["1043"], false, true);
                        lblNextRepaymentInterest.IsVisible = true;
                        lblNextRepaymentInterestText.IsVisible = true;
                    }
                    else
                    {
                        lblNextRepayment.IsVisible = false;
                        lblNextRepaymenttxt.IsVisible = false;
                        lblNextRepaymentInterest.IsVisible = false;
                        lblNextRepaymentInterestText.IsVisible = false;
                    }
                    // Set for every record, even when the interest labels above are hidden.
                    vm.NextRepaymentInterest = AppUtility.ConvertAmountToCurrencySpecific(respDict["2388"], respDict["1043"], false, true);
                    vm.OverdueAmount = AppUtility.ConvertAmountToCurrencySpecific(respDict["1860"], respDict["1043"], false, true);
                    vm.Overduedays = respDict["2395"];
                    // Uses "1298" when the record has that key and its value is not blank;
                    // otherwise falls back to "1589".
                    vm.LoanNickname = (respDict.ContainsKey("1298") && !string.IsNullOrEmpty(respDict["1298"]) && respDict["1298"].Trim() != "") ? respDict["1298"] : respDict["1589"];
                }
            }
        }

        async void Button_Clicked(System.Object sender, System.EventArgs e)
        {
            AppUtility.BankflexUtilityImpl?.ShowLoader(LorvaVel.Shared.Resources.BankFlexResx.loading_msg);
            ObservableCollection<Dictionary<string, string>> servicelist = new ObservableCollection<Dictionary<string, string>>();
            // "1017" is set to "62", and the account number comes from the view model, so this
            // request depends on PopulateData having run first.
            Dictionary<string, string> req = new Dictionary<string, string>()
                {
                        { "1017", "62" },
                        { "1031", vm.LoanAccountNumber}
                };
            servicelist.Add(req);

            // The awaited response goes straight to the completion handler, which runs after the
            // await returns.
            NativeMBGetLoanTransactionsCompleted(await AppUtility.WebServiceManager.NativeMBGetLoanTransactionsAsync(servicelist));
        }

        public void NativeMBGetLoanTransactionsCompleted(IList<BFDictionary<string, string>> rList)
        {
            var resp = rList;
            AppUtility.BankflexUtilityImpl?.HideLoader();
            if (Utility.CheckForException(resp, this))
            {
                // The response is passed to the schedule screen only when
                // Utility.CheckForException returns true for it.
                AppUtility.BankflexUtilityImpl?.PushOpenLoanSchedule(resp);
            }
            else
            {
                AppUtility.BankflexUtilityImpl?.HideLoader();
            }
        }

        private async void TransactionButton_Clicked(object sender, EventArgs e)
        {
            AppUtility.BankflexUtilityImpl?.ShowLoader(LorvaVel.Shared.Resources.BankFlexResx.loading_msg);
            ObservableCollection<Dictionary<string, string>> servicelist = new ObservableCollection<Dictionary<string, string>>();
            // Matches the schedule request except for the extra "2002" = "TRUE" entry, and its
            // response goes to the transaction list handler.
            Dictionary<string, string> req = new Dictionary<string, string>()
                {
                        { "1017", "62" },
                        { "1031", vm.LoanAccountNumber},
                        { "2002","TRUE"}
                };
            servicelist.Add(req);

            NativeMBGetLoanTransactionsListCompleted(await AppUtility.WebServiceManager.NativeMBGetLoanTransactionsAsync(servicelist));
        }

        public void NativeMBGetLoanTransactionsListCompleted(IList<BFDictionary<string, string>> rList)
        {
            var resp = rList;
            AppUtility.BankflexUtilityImpl?.HideLoader();
            if (Utility.CheckForException(resp, this))
            {
                // Packs view model values that PopulateData already formatted, such as the
                // currency amounts and the "dd MMM, yyyy" maturity date, under new keys; "1132"
                // carries TotalPaidAmount and "1570" carries MaturityDate.
                var respdict = new BFDictionary<string, string>();
                respdict["1471"] = vm.LoanAccountNumber;
                respdict["1276"] = vm.PrincipaAmount;
                respdict["1132"] = vm.TotalPaidAmount;
                respdict["1298"] = vm.LoanNickname;
                respdict["1570"] = vm.MaturityDate;
                respdict["2389"] = vm.SettlementAccountNumber;
                AppUtility.BankflexUtilityImpl?.PushOpenLoanTransaction(resp, respdict);
            }
            else
            {
                AppUtility.BankflexUtilityImpl?.HideLoader();

            }

        }
    }
}
