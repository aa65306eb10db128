/*
 * Drives the top-up page. A service response is split by the "1017" value of each row into
 * accounts, a base currency, a fee flag, a daily-limit flag and a service limit, and the account
 * rows fill the source-account drop-down. Amount buttons pick a top-up amount and enable Continue,
 * which either asks for a commission or goes straight on to creation.
 * ExecuteAfterCommissionAccountCall builds a confirmation and a review model and navigates to the
 * review page. PerformPayment sends a request whose response is fed back into the same completion
 * handler, and the view model vm holds the state these steps share.
 */
using System.Collections.ObjectModel;
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Corporate.ViewModel.TopUp;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Compatibility;

namespace LorvaVel.Corporate.Views.TopUp;

public partial class TopUp01 : ContentPage, IQueryAttributable
{
    /// <summary>
    /// Handles the parsed rows of a response, each tagged by its "1017" value. The blocks run in a
    /// fixed order because later blocks read what earlier ones set: baseCurrency and
    /// IsDailyLimitApplicable must exist before the "84" block formats ServiceLimit.
    /// </summary>
    public async void NativeMBGetAccountTransactionsByDateRangeCompleted(
        IList<BFDictionary<string, string>> parsedResponse)
    {
        // Hides the loader that PerformPayment shows before its request, so the same call closes
        // it whichever caller triggered this handler.
        AppUtility.BankflexUtilityImpl?.HideLoader();

        // check whether 44 service is available or not
        if (parsedResponse.Any(x => "44".Equals(x["1017"]) && "Y".Equals(x["1048"])))
        {
            // Balances are fetched once, only when no cached list exists yet, so the matching
            // below can read "1584" from it.
            if (AppUtility.AccountBalanceResponseList == null)
            {
                await AppUtility.WebServiceManager.NativeMBGetAccountWithBalanceAsync();
            }
            
            // An account row is kept only when the balance list has a row with the same "1031",
            // "1039" and "1033" values. The new dictionary built from it gets that row's "1584"
            // value. Nothing here clears AllAccountList first, so each completed response appends
            // its matches.
            foreach (BFDictionary<string, string> account in parsedResponse.Where(x => "44".Equals(x["1017"])))
            {
                if (AppUtility.AccountBalanceResponseList != null && AppUtility.AccountBalanceResponseList.Any(x =>
                        "44".Equals(x["1017"]) && account["1031"].Equals(x["1031"]) && account["1039"].Equals(x["1039"])
                        && account["1033"].Equals(x["1033"])))
                {
                    BFDictionary<string, string> newAccount = new(account);
                    newAccount["1584"] = AppUtility.AccountBalanceResponseList.First(x =>
                        "44".Equals(x["1017"]) && account["1031"].Equals(x["1031"]) &&
                        account["1039"].Equals(x["1039"]) && account["1033"].Equals(x["1033"]))["1584"];
                    vm.AllAccountList.Add(newAccount);
                }

            }


            // Binding changes are marshalled to the UI thread because this handler can resume on a
            // background thread after the awaited balance call. vm.parsedResponse is kept so
            // ExecuteAfterCommissionAccountCall can later find the selected account's row.
            Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(() =>
            {
                vm.parsedResponse = parsedResponse;
                fillDropDown(parsedResponse);
                BindingContext = vm;
            });
        }
        else
        {
            // Reached when no "44" row has "1048" equal to "Y". The later blocks still run.
            Common.Utility.ShowZeroBalanceAccount(this);
        }

        // check whether 52 service is available or not
        if (parsedResponse.Any(x => "52".Equals(x["1017"])))
        {
            // Only the first "52" row is read; its "1192" value is appended to the service limit
            // text below.
            var exchange = parsedResponse.Where(x => "52".Equals(x["1017"])).First();
            baseCurrency = Convert.ToString(exchange["1192"]);
        }

        // check whether 42 service is available or not
        if (parsedResponse.Any(x => "42".Equals(x["1017"])))
        {
            // Each "42" row overwrites feeIndicator, so the last such row decides it; it is true
            // only for the exact value "Y".
            foreach (var instructionDetails in parsedResponse.Where(x => "42".Equals(x["1017"])))
            {
                feeIndicator = (!string.IsNullOrEmpty(Convert.ToString(instructionDetails["2024"])) &&
                                Convert.ToString(instructionDetails["2024"]).Equals("Y"));
            }
        }

        // check whether 6 service is available or not
        if (parsedResponse.Any(x => "6".Equals(x["1017"])))
        {
            BFDictionary<string, string> globalCustomerProfile =
                parsedResponse.Where(x => "6".Equals(x["1017"])).First();

            if (globalCustomerProfile != null)
            {
                // A missing "1635" key gives false rather than throwing.
                vm.IsDailyLimitApplicable = globalCustomerProfile.ContainsKey("1635") &&
                                            "Y".Equals(globalCustomerProfile["1635"]);
            }
        }

        // check whether 84 service is available or not
        if (parsedResponse.Any(x => "84".Equals(x["1017"])))
        {
            BFDictionary<string, string> customerServiceDetails = parsedResponse.Where(x => "84".Equals(x["1017"])).First();
            if (vm.IsDailyLimitApplicable)
            {
                // Formats "1310" with "N" in the current culture, e.g. "1500" becomes "1,500.00"
                // under en-US, then appends baseCurrency.
                vm.ServiceLimit = $"{string.Format("{0:N}", AppUtility.TryCastToDecimal(customerServiceDetails["1310"]))}" + " " + baseCurrency;
            }
            else
            {
                vm.IsDailyLimitApplicable = false;
            }
        }
    }

    /// <summary>
    /// Builds the source-account choices and picks a default. Later rules override earlier ones: a
    /// repeat selection from dataList[8], then the main account or the only account, and finally a
    /// stored "SELECTED_ACCOUNT_FOR_TRANSACTION" value when it matches an item.
    /// </summary>
    void fillDropDown(IList<BFDictionary<string, string>> parsedResponse)
    {
        vm.FromAccountList = AppUtility.CreateFromAccountDropDownModel(parsedResponse);

        if (vm.FromAccountList != null && vm.FromAccountList.Count > 0)
        {
            vm.TransferFromItemsSource = AppUtility.CreateDataSourceForFromAccountDropDown(vm.FromAccountList,
                LorvaVel.Shared.Resources.BankFlexResx.label_main_small_case, 
                LorvaVel.Shared.Resources.BankFlexResx.label_account_small_case);

            if (vm.isRepeat && !string.IsNullOrEmpty(dataList[8]))
            {
                // dataList[8] has its spaces removed before comparing, so "012 345" matches
                // "012345".
                vm.TransferFromItemSelected = vm.TransferFromItemsSource.Where(x => x.AccountNumber.Equals(dataList[8].Replace(" ", ""))).FirstOrDefault();
            }

            if (vm.FromAccountList.Any(x => x.IsMainAccount.Equals(true)))
            {
                string accntNumber = vm.FromAccountList.Where(x => x.IsMainAccount.Equals(true)).FirstOrDefault()
                    .AccountNumber;
                vm.TransferFromItemSelected =
                    vm.TransferFromItemsSource.Where(x => x.AccountNumber.Equals(accntNumber)).FirstOrDefault();
            }
            else if (vm.TransferFromItemsSource.Count == 1)
            {
                vm.TransferFromItemSelected = vm.TransferFromItemsSource[0];
            }


            // Waits synchronously for the database task before reading the stored account.
            var db = AppUtility.GetDatabaseAsync().Result;
            if (!string.IsNullOrEmpty(db.CheckAndRetrieveAppProperty("SELECTED_ACCOUNT_FOR_TRANSACTION")) && vm.TransferFromItemsSource.Any(x => x.AccountNumber.Equals(db.CheckAndRetrieveAppProperty("SELECTED_ACCOUNT_FOR_TRANSACTION"))))
            {
                vm.TransferFromItemSelected = vm.TransferFromItemsSource.Where(x => x.AccountNumber.Equals(db.CheckAndRetrieveAppProperty("SELECTED_ACCOUNT_FOR_TRANSACTION"))).FirstOrDefault();
            }
        }
        else
        {
            Common.Utility.ShowZeroBalanceAccount(this);
        }

        BindingContext = vm;
    }

    /// <summary>
    /// Each amount button carries its amount in ClassId; a button with ClassId "5" sets TopupAmount
    /// to "5".
    /// </summary>
    void Button_Clicked(object sender, EventArgs e)
    {
        Button KHRTopup = (Button)sender;

        // The handler goes on only when EventDebouncer.ShouldBounce returns true for this button's
        // Id.
        if(!EventDebouncer.ShouldBounce(((Button)sender).Id.ToString()))
        {
            return;
        }
        if (vm.isRepeat)
        {
            // In repeat mode the first click removes the highlight from the preselected pay item,
            // once, guarded by iscleared.
            if (!iscleared)
            {
                var ItemToSearch = (BoxImageModel)payCollection.SelectedItem;
                foreach (var item in vm.ItemPayCollection)
                {
                    if (item.TextDescription.Equals(ItemToSearch.TextDescription))
                    {

                        var item2 = item;
                        item2.BoxColor = Color.FromHex("#FFF5F1F1");
                        item2.TextColor = Color.FromHex("#FF000000");
                        // Removing and reinserting the item at the same index raises
                        // collection-change events, so the list redraws the recoloured item.
                        var index = vm.ItemPayCollection.IndexOf(item);
                        vm.ItemPayCollection.RemoveAt(index);
                        vm.ItemPayCollection.Insert(index, item2);

                        break;
                    }
                }
                ItemToSearch.BoxColor = Color.FromHex("#FFF5F1F1");
                ItemToSearch.TextColor = Color.FromHex("#FF000000");
                payCollection.SelectedItem = ItemToSearch;
                BindingContext = vm;
                iscleared = true;
            }
        }
        // The previous amount button is given the same colours as the deselected pay item before
        // the new one is highlighted.
        if (vm.Lastbuttonclicked != null)
        {
            vm.Lastbuttonclicked.BackgroundColor = Color.FromHex("#FFF5F1F1");
            vm.Lastbuttonclicked.TextColor = Color.FromHex("#FF000000");
        }
        else
        {
            vm.Lastbuttonclicked = KHRTopup;
        }

        vm.isAmt = false;
        vm.Lastbuttonclicked = (Button)sender;
        // Without a selected source account the amount is not recorded and Continue stays as it
        // was.
        if (!string.IsNullOrEmpty(vm.TransferFrom.Value))
        {
            vm.TopupAmount.Value = KHRTopup.ClassId.ToString();

            //validation
            vm.IsButtonEnable = !string.IsNullOrEmpty(vm.TopupAmount.Value);

            if (vm.IsButtonEnable)
            {
                KHRTopup.BackgroundColor = Color.FromHex("#FF0a4a7b");
                KHRTopup.TextColor = Color.FromHex("#FFFFFFFF");
                btn_Continue.BackgroundColor = Color.FromHex("#0a4a7b");
            }
        }
    }

    void TapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        vm.isAmt = false;
        vm.IsPopUpDropDownOpen = false;
        TransferFromPopUp.IsVisible = false;
    }

    /// <summary>
    /// isCommissionBeingRetrieved stops repeated taps while a commission request is in progress.
    /// IsInputTransparent blocks input while continuing and is reset when the button is not
    /// enabled.
    /// </summary>
    void btnContinue_Clicked(object sender, EventArgs e)
    {
        if(isCommissionBeingRetrieved) return;
        vm.IsInputTransparent = true;
        if (vm.IsButtonEnable)
        {
            // Evaluated as (selected account not in USD and amount present) or feeIndicator, so a
            // set fee flag always leads to the commission call.
            if (vm.TransferFromItemSelected != null && (!vm.TransferFromItemSelected.Currency.Equals("USD")&& !string.IsNullOrEmpty(vm.TopupAmount.Value)) || feeIndicator)
            {
                GetCommissionAndEquivalentAmount();
            }
            else
            {
                PerformCreation(null, null, null);
            }
        }
        else
        {
            vm.IsInputTransparent = false;
        }
    }

    private void ExecuteAfterCommissionAccountCall()
    {
        // fromAccountModel is looked up by AccntNumberFrom and may be null, hence the
        // null-conditional use below.
        string topUpAmount = vm.TopupAmount.Value;
        DropDownAccountModel fromAccountModel = vm.FromAccountList.Where(x => vm.AccntNumberFrom.Value.Equals(x.AccountNumber)).FirstOrDefault();
        VMPaymentConfirmation confirmation = new();
        decimal equivalentAmount = AppUtility.TryCastToDecimal(topUpAmount);
        
        // For a riel source account the amount is converted with the exchange rate, e.g. amount
        // "5" and rate "4100" give 20500. The product is printed in the invariant culture and
        // parsed back to a decimal.
        if(vm.SourceAccountCurrency == "៛")
        {
            var cleanAmount = (AppUtility.TryCastToDouble(topUpAmount) * AppUtility.TryCastToDouble(vm.ExchangeRate));
            equivalentAmount = AppUtility.TryCastToDecimal(cleanAmount.ToString(System.Globalization.CultureInfo.InvariantCulture));

        }

        confirmation.TopSection.Add(new Detail { Value = Utility.GetResource("label_you_are_about_to_topup"), Style = "ConfirmationTitle" });
        // The headline amount, in KHR when converted above, is rounded to two decimals, so 20500.456 is shown as 20500.46.
        confirmation.TopSection.Add(new Detail { Value = Shared.AppUtility.ConvertAmountToCurrencySpecific(decimal.Round(equivalentAmount, 2).ToString(System.Globalization.CultureInfo.InvariantCulture), vm.SourceAccountCurrency == "៛" ? "KHR" : "USD", true), Style = "ConfirmationAmount" });
        confirmation.BottomSection.Add(new Detail { Value = vm.MerchantName.Value, Style = "Item1" });
        confirmation.BottomSection.Add(new Detail { Value = vm.DisplayTopupNumber, Style = "ConfirmationAmount" });

        // AccountBundle uses First, so parsedResponse must hold a row whose "1031" equals the
        // selected account number, or this throws.
        ReviewDataModel rdm = new()
        {
            ExchangeRate = vm.ExchangeRate,
            FromAccountNumber = fromAccountModel?.AccountNumber,
            To = vm.TopupNumber,
            IsCrossCurrency = vm.isCrossCurr,
            Provider = vm.MerchantName.Value,
            Amount = topUpAmount + " USD",
            TopAmount = topUpAmount,
            TopUpImage = vm.MerchantName.Value.ToLower()+".png",
            AccountBundle = (vm.parsedResponse.Where(x => x.GetValueOrDefault("1031") == vm.TransferFromItemSelected.AccountNumber)).First(), // rows other than accounts carry no 1031
            TransferCurrency = vm.TransferCurrency.Value,
            MerchantID = vm.MerchantID,
            Currency = vm.Currency,
            ServiceName = serviceName,
            DisplayRate = vm.isShowRate ? $"{Shared.Resources.BankFlexResx.label_rate} {string.Format("{0:0,0}", Shared.AppUtility.ConvertAmountToCurrencySpecific("1", vm.LowPriorityCurr,true))} = {string.Format("{0:0,0}", Shared.AppUtility.ConvertExchangeRateToCurrencySpecific(vm.ExchangeRate, vm.HighPriorityCurr))}" : "",
            SourceAccountCurrency = vm.SourceAccountCurrency,
            EquivalentAmount = vm.EquivalentAmount,
            TransferFeeAmount = vm.TransferFeeAmount,
            Fee = vm.TransferFeeAmount,
            IsFeeVisible = vm.IsFeeVisible,
            IsShowRate = vm.isShowRate,
            HighPriorityCurr = vm.HighPriorityCurr,
            LowPriorityCurr = vm.LowPriorityCurr
        };

        MainThread.BeginInvokeOnMainThread(async () =>
        {
            // The confirmation and review model are passed to the review page under keys "62" and
            // "63".
            var navigationParameter = new Dictionary<string, object>
            {
                { "62", confirmation },
                { "63", rdm }
            };

            AppUtility.BankflexUtilityImpl.NavigateToAsync("TopUpReview", navigationParameter);
        });
    }

    /// <summary>
    /// Shows the loader, prepares the bill payment bundle and requests service details with "1017"
    /// set to "62". The response goes through the same completion handler as account loading, which
    /// hides the loader.
    /// </summary>
    async private void PerformPayment()
    {
        AppUtility.BankflexUtilityImpl?.ShowLoader(LorvaVel.Shared.Resources.BankFlexResx.loading_msg);
        CreateBillPaymentBundle();

        ObservableCollection<Dictionary<string, string>> reqParameters = new();
        reqParameters.Add(new Dictionary<string, string>(2) { {"1017","62" }, { "1253", serviceName }, {"1578",vm.MerchantCategory.Value} });

        var response = await AppUtility.WebServiceManager.NativeMBGetBillPaymentAccountAndFieldDetailsAsync(reqParameters);
        NativeMBGetAccountTransactionsByDateRangeCompleted(response);

    }
}
