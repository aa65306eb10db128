/*
 * Builds the pay-from account list, sets up the payment form from the selected biller's field
 * definitions, and requests commission and exchange-rate figures for the entered payment.
 * PopulateApplicableAccount fills vm.FromAccountList, and PopulateAcc then turns that list into
 * vm.PayFromItemsSource and picks a selection. PopulateOtherField sets vm.InvoiceValidation, the
 * currency fields and the amount flags, which GetCommissionAndEquivalentAmount reads later to
 * decide whether and how to send its request. Amount edits pass through ChangeEvent, which
 * validates the form and may start that request; NativeMBGetCommissionAmountIATResult then writes
 * the response into vm on the main thread. The flags isCommissionCalled and
 * isCommissionBeingRetrieved are shared between the request and its handler and keep a second
 * request from starting while one is pending.
 */
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.ViewModel.Favourite;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared;
using LorvaVel.Shared.Data;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls.Shapes;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using static LorvaVel.Shared.AppUtility;

namespace LorvaVel.Corporate.Views.Favorites;

public partial class NewFavourite
{
    /// <summary>
    /// Converts each record in applicableAccountDB into a DropDownAccountModel and adds it to
    /// vm.FromAccountList, so PopulateAcc should run after this method. An account is kept only if
    /// it has a positive balance or IncludeZeroBalanceAccount is set.
    /// </summary>
    private void PopulateApplicableAccount()
        {
            if (applicableAccountDB != null && applicableAccountDB.Count > 0)
            {
                if (AppUtility.AccountBalanceResponseList == null)
                {
                  Task.Factory.StartNew<Task<Task>>(async () =>
                {
                    return AppUtility.WebServiceManager.NativeMBGetAccountWithBalanceAsync();
                });
                }

                foreach (var item in applicableAccountDB)
                {
                    // The account types "Savings", "Current" and "Current Elite" are replaced by
                    // localized labels; any other type text is shown exactly as stored.
                    var dropDownAccount = new DropDownAccountModel
                    {
                        AccountNumber     = item["1031"],
                        AccountType       = (item["1082"].Equals("Savings") ? BankFlexResx.label_saving_account : (item["1082"].Equals("Current") ? BankFlexResx.label_current_account : (item["1082"].Equals("Current Elite") ? BankFlexResx.label_current_elite_account : item["1082"]))),
                        Currency          = item["1033"],
                        AccountHolderName = item["1297"],
                        Amount            = item["1584"],
                        IsMainAccount     = "Y".Equals(item["1750"])
                    };

                    // A matching "44" record in AccountBalanceResponseList (same account number
                    // and currency) takes priority over the stored "1584" amount; if the list is
                    // null or has no match, the stored amount stays.
                    if (AccountBalanceResponseList != null && AccountBalanceResponseList.Any(x => "44".Equals(x["1017"]) && dropDownAccount.AccountNumber.Equals(x["1031"]) && dropDownAccount.Currency.Equals(x["1033"])))
                    {
                        dropDownAccount.Amount = AccountBalanceResponseList.First(x => "44".Equals(x["1017"]) && dropDownAccount.AccountNumber.Equals(x["1031"]) && dropDownAccount.Currency.Equals(x["1033"]))["1584"];
                    }
                    // A balance of zero or less drops the account unless IncludeZeroBalanceAccount
                    // is set; for example "0.00" and "-5" are skipped while "12.50" is kept.
                    if (IncludeZeroBalanceAccount ||
                        !(LorvaVel.Shared.AppUtility.TryCastToDecimal(dropDownAccount.Amount)<=0))
                    {
                        vm.FromAccountList.Add(dropDownAccount);
                    }

                }

            }

            else
            {
                // Runs only when applicableAccountDB is null or empty, and vm.FromAccountList is
                // left untouched in that case.
                Common.Utility.ShowZeroBalanceAccount(this);
            }

        }

        /// <summary>
        /// Builds the pay-from picker from vm.FromAccountList and chooses the default account. The
        /// main account is selected first, and an account number saved under
        /// SELECTED_ACCOUNT_FOR_TRANSACTION replaces that choice when the number matches an entry
        /// in the picker.
        /// </summary>
        private void PopulateAcc()
        {
            var appDB = AppUtility.GetDatabaseAsync().Result;
            // The two localized words are passed in so the helper can tag the main account in the
            // dropdown labels.
            vm.PayFromItemsSource = AppUtility.CreateDataSourceForFromAccountDropDown(vm.FromAccountList, BankFlexResx.label_main_small_case, BankFlexResx.label_account_small_case);
            if (vm.FromAccountList.Any(x => x.IsMainAccount.Equals(true)))
            {
                var accntNumber = vm.FromAccountList.Where(x => x.IsMainAccount.Equals(true)).FirstOrDefault().AccountNumber;
                vm.PayFromItemSelected = vm.PayFromItemsSource.Where(x => x.AccountNumber.Equals(accntNumber)).FirstOrDefault();
            }

            // The saved account number is honoured only when it is non-empty and also matches an
            // entry in the list, so a stale value keeps the main-account choice.
            if (!string.IsNullOrEmpty(appDB.CheckAndRetrieveAppProperty("SELECTED_ACCOUNT_FOR_TRANSACTION"))  &&
                 vm.PayFromItemsSource.Any(x=> x.AccountNumber.Equals(appDB.CheckAndRetrieveAppProperty("SELECTED_ACCOUNT_FOR_TRANSACTION"))))
            {
                vm.PayFromItemSelected = vm.PayFromItemsSource.Where(x =>
                                         x.AccountNumber.Equals(appDB.CheckAndRetrieveAppProperty("SELECTED_ACCOUNT_FOR_TRANSACTION"))).FirstOrDefault();
            }
           
              // The decimal precision used for amounts follows the currency of whichever account
              // ended up selected.
              DecimalPlacesRequired  = AppUtility.decimalPlacesRequiredFn(vm.PayFromItemSelected.Currency);
        }

        /// <summary>
        /// Any change to the debit amount clears the previously shown rate and exchange rate,
        /// because those figures were calculated for the old amount.
        /// </summary>
        private void TxtDebitAmount_textChanged(object sender, EventArgs e)
        {
            vm.DisplayRateConversion = string.Empty;
            vm.ExchangeRate          = string.Empty;
            // Passing "Amount" keeps the continue button disabled even when the form is valid.
            ChangeEvent("Amount");
        }

        /// <summary>
        /// Validates the form, fetches commission when a consumer number exists and the amount is
        /// not user-editable, and then sets vm.IsButtonEnable. Only callers that pass a value other
        /// than "Amount" can enable the button from here, and an invalid form always disables it.
        /// </summary>
        private void ChangeEvent(string runFrom = "")
        {
            if (ValidateForm())
            {
                if (!string.IsNullOrEmpty(vm.ConsumerNumber.Value) && !vm.IsAmountEnable)
                {
                    GetCommissionAndEquivalentAmount();
                }

                if (runFrom.Equals("Amount"))
                {
                    vm.IsButtonEnable = false;
                }
                else
                {
                    vm.IsButtonEnable = true;
                }
            }

            else
            {
                vm.IsButtonEnable = false;
            }

        }

        /// <summary>
        /// Decides whether a commission and equivalent-amount request is needed, builds the request
        /// fields, and passes the awaited result to NativeMBGetCommissionAmountIATResult. The
        /// CommissonAndFee validation mode sends a request only for a cross-currency debit or when
        /// feeIndicator is set. Other modes send one once the consumer number and account are
        /// present and either no amount is needed or one has been entered.
        /// </summary>
        private async void GetCommissionAndEquivalentAmount()
        {
            if (vm.IsAmountBeingEdited)
            {
                vm.IsAmountBeingEdited = false;
            }

            // A request that is already pending makes this call a no-op; the result handler clears
            // the flag.
            if (isCommissionBeingRetrieved)
            {
                return;
            }

            // Polls every 100 ms while an invoice lookup is running, giving up after 51 sleeps
            // (trial goes from 1 to 51), which is at most about 5.1 seconds of waiting.
            if (isInvoiceBeingRetrieved)
            {
                int trial = 0;
                do
                {
                    Thread.Sleep(100);
                    trial++;
                } while (isInvoiceBeingRetrieved && trial <= 50);
            }

            if (vm.InvoiceValidation == ((int)BFInputEntityClass.InvoiceValidation.CommissonAndFee).ToString())
            {
                // PopulateOtherField fills only vm.SelectedDebitCurrency for a single-currency
                // CommissonAndFee biller, so the consumer currency is copied from it here.
                if (string.IsNullOrEmpty(vm.ConsumerCurrency.Value))
                {
                    vm.ConsumerCurrency.Value = vm.SelectedDebitCurrency;
                }
                if (!string.IsNullOrEmpty(vm.ConsumerCurrency.Value))
                {

                    // isCommissionCalled stays true until the result handler receives a "102"
                    // record, so repeated edits do not send duplicate requests meanwhile.
                    if (!isCommissionCalled)
                    {
                        // With the same currency and no fee indicator no request is needed, and
                        // the else branch hides the fee and cross-currency display.
                        if (!vm.PayFromItemSelected.Currency.Equals(vm.ConsumerCurrency.Value) || feeIndicator)
                        {
                            isCommissionCalled = true;

                            var selectedAccount = new BFDictionary<string,string>();
                            selectedAccount = applicableAccountDB.Where(i => i["1031"].Equals(vm.PayFromItemSelected.AccountNumber)).FirstOrDefault();
                            // If the selected account is not found in applicableAccountDB, the
                            // method ends before showing the loader or sending anything.
                            if (selectedAccount == null) return;

                            
                            AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
                            var inputValues = new ObservableCollection<Dictionary<string, string>>();
                            var fieldDic    = new Dictionary<string, string>();
                            // The request is a single dictionary that carries the amount, the
                            // biller's "1579" value, the consumer currency, the account's "1634"
                            // value, and the debit account number and its currency.
                            fieldDic.Add("1253", "PAYMENT");
                            fieldDic.Add("1036", vm.DebitAmount.Value);
                            fieldDic.Add("1579", biller["1579"]);
                            fieldDic.Add("1731", vm.ConsumerCurrency.Value);
                            fieldDic.Add("1317", selectedAccount["1634"]);
                            fieldDic.Add("1078", vm.PayFromItemSelected.AccountNumber);
                            fieldDic.Add("1754", vm.PayFromItemSelected.Currency);
                            fieldDic.Add("1017", "62");

                            inputValues.Add(fieldDic);
                            // Set just before awaiting so that overlapping calls stop at the
                            // pending-request check.
                            isCommissionBeingRetrieved = true;

                            NativeMBGetCommissionAmountIATResult(await
                                AppUtility.WebServiceManager.NativeMBGetCommissionAndEquivalentAmountAsync(inputValues));
                        }
                        else
                        {
                            // Clears the fee and cross-currency display and recalculates the
                            // button state from validation alone.
                            vm.TransferFeeVisible    = false;
                            vm.isCrossCurr          = false;
                            vm.IsButtonEnable = ValidateForm();
                        }
                    }
                    else
                    {
                        vm.TransferFeeVisible    = false;
                        vm.isCrossCurr          = false;
                        vm.IsButtonEnable = ValidateForm();
                    }

                }
                else
                {
                    vm.TransferFeeVisible = false;
                    vm.isCrossCurr = false;
                    vm.IsButtonEnable = ValidateForm();
                }
            }

            else if ((!vm.IsAmountFieldVisible && !vm.IsPredefinedAmount) || !string.IsNullOrEmpty(vm.DebitAmount.Value))
            {
                // Reached when the validation mode is not CommissonAndFee and either the amount
                // field is hidden with no predefined amount, or an amount has been typed.
                if (!string.IsNullOrEmpty(vm.ConsumerNumber.Value) && !string.IsNullOrEmpty(vm.PayFromItemSelected.OptionValue))
                {
                    // A predefined-amount biller can proceed without a consumer currency;
                    // otherwise the currency must be chosen first.
                    if (vm.IsPredefinedAmount || !string.IsNullOrEmpty(vm.ConsumerCurrency.Value))
                    {
                        if (!string.IsNullOrEmpty(vm.ConsumerNumber.Value) && !string.IsNullOrEmpty(vm.PayFromItemSelected.OptionValue))
                        {
                            if (!isCommissionCalled)
                            {
                                isCommissionCalled = true;

                                var selectedAccount = new BFDictionary<string,string>();
                                
                                selectedAccount = applicableAccountDB.Where(i => i["1031"].Equals(vm.PayFromItemSelected.AccountNumber)).FirstOrDefault();
                                if (selectedAccount == null) return;

                                AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
                                var inputValues = new ObservableCollection<Dictionary<string, string>>();
                                var    fieldDic    = new Dictionary<string, string>();
                                fieldDic.Add("1253", "PAYMENT");
                                fieldDic.Add("1036", vm.DebitAmount.Value);
                                fieldDic.Add("1579", biller["1579"]);
                                fieldDic.Add("1731", vm.ConsumerCurrency.Value);
                                fieldDic.Add("1317", selectedAccount["1634"]);
                                fieldDic.Add("1078", vm.PayFromItemSelected.AccountNumber);
                                fieldDic.Add("1754", vm.PayFromItemSelected.Currency);
                                fieldDic.Add("1017", "62");

                                inputValues.Add(fieldDic);
                                isCommissionBeingRetrieved = true;
                                // Sends the same request fields as the CommissonAndFee branch and
                                // hands the response to the same handler.
                                var response = await AppUtility.WebServiceManager.NativeMBGetCommissionAndEquivalentAmountAsync(inputValues);
                                NativeMBGetCommissionAmountIATResult(response);

                            }
                            else
                            {
                                vm.TransferFeeVisible    = false;
                                vm.isCrossCurr          = false;
                                vm.IsButtonEnable = ValidateForm();
                            }
                        }
                        else
                        {
                            vm.TransferFeeVisible    = false;
                            vm.isCrossCurr          = false;
                            vm.IsButtonEnable = ValidateForm();
                        }
                    }
                    else
                    {
                        vm.TransferFeeVisible    = false;
                        vm.isCrossCurr          = false;
                        vm.IsButtonEnable = ValidateForm();
                    }

                }

            }
        }

    /// <summary>
    /// Handles a commission response by clearing the pending flag at once and then updating vm on
    /// the main thread. Only a response that passes CheckForException and contains a "102" record
    /// fills the fee, equivalent-amount and rate fields, and only that path clears
    /// isCommissionCalled.
    /// </summary>
    public void NativeMBGetCommissionAmountIATResult(IList<LorvaVel.Shared.BFDictionary<string, string>> rList)
        {
            isCommissionBeingRetrieved = false;
            var parsedResponse = rList;

                MainThread.BeginInvokeOnMainThread(() =>
                {
                    if (Common.Utility.CheckForException( parsedResponse, this))
                    {
                        if (parsedResponse.Any(x => x["1017"].Equals("102")))
                        {
                            var rAdditionalInfo = parsedResponse.FirstOrDefault(x => x["1017"].Equals("102"));


                            double.TryParse(rAdditionalInfo["1071"], out var exchRate);

                            vm.ExchangeRate          = rAdditionalInfo["1071"];
                            vm.HashData              = rAdditionalInfo["1554"];
                            // An empty "1755" value is shown as "0.00" formatted in the "1731"
                            // currency.
                            vm.TransferAmount        = LorvaVel.Shared.AppUtility.ConvertAmountToCurrencySpecific(string.IsNullOrEmpty(rAdditionalInfo["1755"]) ? "0.00" : rAdditionalInfo["1755"], rAdditionalInfo["1731"]);
                            vm.HighPriorityCurr      = rAdditionalInfo["1561"];
                            vm.LowPriorityCurr       = rAdditionalInfo["1562"];
                            vm.EquivalentAmount      = rAdditionalInfo["1732"];
                            vm.EquivalentAmountForReceiver = rAdditionalInfo["1732"];
                            // vm.EquivalentAmount already holds "1732", so this formats that same
                            // value in the "1086" currency.
                            vm.EquiAmount            = LorvaVel.Shared.AppUtility.ConvertAmountToCurrencySpecific(string.IsNullOrEmpty(rAdditionalInfo["1732"]) ? "0.00" : vm.EquivalentAmount, rAdditionalInfo["1086"]);
                            vm.DestinationBranchCode = rAdditionalInfo["1317"];
                            vm.TotalDebitAmount      = LorvaVel.Shared.AppUtility.ConvertAmountToCurrencyWithRoundOff(rAdditionalInfo["1132"], rAdditionalInfo["1085"]);
                            // The payment counts as cross-currency when "1085" and "1086" differ;
                            // that decides whether the rate row is shown.
                            vm.IsCrossCurrency       = !rAdditionalInfo["1085"].Equals(rAdditionalInfo["1086"]);

                            if (vm.IsCrossCurrency)
                            {
                                vm.isShowRate   = true;
                                vm.isCrossCurr = true;
                            }
                            else
                            {
                                vm.isShowRate   = false;
                                vm.isCrossCurr = false;
                            }

                            vm.BuyRate               = rAdditionalInfo["1073"];
                            vm.SellRate              = rAdditionalInfo["1072"];
                            vm.BuyRateCurrency       = rAdditionalInfo["1086"];
                            vm.SellRateCurrency      = rAdditionalInfo["1085"];

                            vm.IsShowSummary         = true;
                            // Shows a one-unit conversion: 1 in the low-priority currency equals
                            // the rate formatted for the high-priority currency.
                            vm.DisplayRateConversion = $"{AppUtility.ConvertAmountToCurrencySpecific("1", vm.LowPriorityCurr)} = {AppUtility.ConvertExchangeRateToCurrencySpecific(rAdditionalInfo["1071"], vm.HighPriorityCurr)}";
                            vm.ServiceLimitError     = false;
                            isCommissionCalled     = false;
                            AppUtility.BankflexUtilityImpl?.HideLoader();
                            return;
                        }

                    }
                    // Reached for responses rejected by CheckForException or lacking a "102"
                    // record; the summary fields keep their previous values.
                    AppUtility.BankflexUtilityImpl?.HideLoader();

                });
        }

        /// <summary>
        /// Loads the biller that matches the selected service provider and sets up the form from
        /// it: credit-card and predefined-amount flags, consumer and amount field settings,
        /// currency handling per validation mode, and the daily service limit. Its results feed
        /// GetCommissionAndEquivalentAmount and BindCurrencyDropDown.
        /// </summary>
        private void PopulateOtherField()
        {
            // First throws InvalidOperationException if no biller has a "1126" value equal to the
            // selected OptionValue.
            biller = billerDB.First(bf => bf["1126"].Equals(vm.ServiceProviderItemSelected.OptionValue));
            vm.IsPredefinedAmount = biller.ContainsKey("1794") && !string.IsNullOrEmpty(biller["1794"]);

            if (categoriesWithDirectInvoiceNumber != null &&
                categoriesWithDirectInvoiceNumber.Contains(Convert.ToString(biller["1578"])))
            {
                IsCreditCard = true;
            }

            else
            {
                IsCreditCard = false;
            }
            // This method only ever hides the favourite icon; it never makes it visible again.
            if(billerCategoriesNotRequireTemplate != null && billerCategoriesNotRequireTemplate.Any(x => x.Equals(Convert.ToString(biller["1578"]))))
            {
                vm.IsFavouriteIconVisible = false;
            }
            // Each field definition overwrites the shared values, so the last field with a
            // non-empty setting wins. For example, a consumer field followed by an amount field
            // leaves vm.IsConsumerVisible false.
            foreach (var fieldList in billPaymentMerchantFieldList)
            {
                if (!string.IsNullOrEmpty(fieldList.InvoiceValidation))
                {
                    vm.InvoiceValidation = fieldList.InvoiceValidation;
                }
                if (fieldList.InputPrefixList.Count > 0)
                {
                    vm.InputPrefixList = fieldList.InputPrefixList;
                }

                if (fieldList.IsAmountField)
                {
                    // The amount is shown and editable unless Useramtallowed equals the numeric
                    // value of UserAmountAllowed.Never.
                    vm.IsAmountFieldVisible = !fieldList.Useramtallowed.Equals(((int)BFInputEntityClass.UserAmountAllowed.Never).ToString());
                    vm.IsAmountEnable       = !fieldList.Useramtallowed.Equals(((int)BFInputEntityClass.UserAmountAllowed.Never).ToString());
                    vm.IsAmountField        = vm.IsAmountFieldVisible;
                    UserAmtAllowed          = fieldList.Useramtallowed;
                    // The predefined amount list is offered only when the user cannot type an
                    // amount and the biller defines predefined amounts.
                    if (!vm.IsAmountField && vm.IsPredefinedAmount)
                    {
                        var predefinedAmtList                = new ObservableCollection<PopupDropDownModel>();
                        foreach (var item in fieldList.predefinedAmountList)
                        {
                            predefinedAmtList.Add(new PopupDropDownModel(item, item));
                        }
                        vm.PredefinedAmountItemsSource = predefinedAmtList;
                    }
                }
                else
                {
                    vm.IsConsumerVisible = !fieldList.IsAmountField;
                }

                if (!fieldList.IsAmountField)
                {
                    // A "Credit Card" field marks the payment as a credit card, sets scanType to
                    // "QR" and hides the favourite icon; any other field sets "BAR". All three
                    // scan buttons are hidden either way.
                    if (fieldList.ColumnName == "Credit Card")
                    {
                        IsCreditCard                = true;
                        vm.ConsumerLabelText        = fieldList.FieldCaption;
                        imgScanBAR.IsVisible        = false;
                        imgScanQR.IsVisible         = false;
                        imgScanOCR.IsVisible        = false;
                        scanType                    = "QR";
                        vm.IsFavouriteIconVisible    = false;
                    }
                    else
                    {
                        vm.ConsumerLabelText       = fieldList.FieldCaption;

                        imgScanBAR.IsVisible  = false;
                        imgScanQR.IsVisible   = false;
                        imgScanOCR.IsVisible  = false;
                        scanType              = "BAR";
                    }
                }
                else
                {
                    vm.IsConsumerVisible = !fieldList.IsAmountField;
                }
            }

            // Exactly one validation entry fixes the currency and hides the picker; more than one
            // fills the picker through BindCurrencyDropDown. With no entries nothing about
            // currency is set here.
            if (vm.InvoiceValidation == ((int)BFInputEntityClass.InvoiceValidation.MaataFees).ToString())
            {
                var currency = string.Empty;
                if (billPaymentMerchantFieldValidationList.Count == 1)
                {
                    ddlCurrency.IsVisible       = false;
                    currency                    = billPaymentMerchantFieldValidationList[0].Currency;
                    vm.SelectedDebitCurrency    = currency;
                    vm.ConsumerCurrency.Value   = currency;
                    // The symbol is empty when the currency is empty or missing from
                    // vm.CurrencySymbolMap, and CurrencySymbolToShow then becomes false.
                    vm.SourceAccountCurrency    = !string.IsNullOrEmpty(currency) ? vm.CurrencySymbolMap.ContainsKey(currency) ? vm.CurrencySymbolMap[currency] : string.Empty : string.Empty;
                    vm.CurrencySymbolToShow     = vm.SourceAccountCurrency.Length > 0;
                    DecimalPlacesRequired       = AppUtility.decimalPlacesRequiredFn(currency);
                }

                else if (billPaymentMerchantFieldValidationList.Count > 1)
                {
                    BindCurrencyDropDown();
                }
            }
            else if (vm.InvoiceValidation == ((int)BFInputEntityClass.InvoiceValidation.CRTS).ToString())
            {
                var currency = string.Empty;
                if (billPaymentMerchantFieldValidationList.Count == 1)
                {
                    // For CRTS the single currency goes to vm.ConsumerCurrency but not
                    // vm.SelectedDebitCurrency.
                    ddlCurrency.IsVisible = false;
                    currency = billPaymentMerchantFieldValidationList[0].Currency;
                    vm.SourceAccountCurrency = !string.IsNullOrEmpty(currency) ? vm.CurrencySymbolMap.ContainsKey(currency) ? vm.CurrencySymbolMap[currency] : string.Empty : string.Empty;
                    vm.CurrencySymbolToShow  = vm.SourceAccountCurrency.Length > 0;
                    DecimalPlacesRequired    = AppUtility.decimalPlacesRequiredFn(currency);
                    vm.ConsumerCurrency.Value         = currency;
                }
                else if (billPaymentMerchantFieldValidationList.Count > 1)
                {
                    ddlCurrency.IsVisible = true;
                    BindCurrencyDropDown();
                }
            }
            else if (vm.InvoiceValidation == ((int)BFInputEntityClass.InvoiceValidation.CommissonAndFee).ToString())
            {
                var currency = string.Empty;
                if (billPaymentMerchantFieldValidationList.Count == 1)
                {
                    // For CommissonAndFee only vm.SelectedDebitCurrency is set;
                    // GetCommissionAndEquivalentAmount later copies it to the consumer currency
                    // when that is empty.
                    ddlCurrency.IsVisible       = false;
                    currency                    = billPaymentMerchantFieldValidationList[0].Currency;
                    vm.SelectedDebitCurrency    = currency;
                    vm.SourceAccountCurrency    = !string.IsNullOrEmpty(currency) ? vm.CurrencySymbolMap.ContainsKey(currency) ? vm.CurrencySymbolMap[currency] : string.Empty : string.Empty;
                    vm.CurrencySymbolToShow     = vm.SourceAccountCurrency.Length > 0;
                    DecimalPlacesRequired       = AppUtility.decimalPlacesRequiredFn(currency);
                }

                else if (billPaymentMerchantFieldValidationList.Count > 1)
                {
                    ddlCurrency.IsVisible = true;
                    BindCurrencyDropDown();
                }
            }

            baseCurrency = Convert.ToString(configurationDB["1192"]);
            if (dailyLimitDB is not null)
            {
                // When several "6" records exist, the last one decides whether the daily limit
                // applies.
                foreach (var item in dailyLimitDB.Where(x => "6".Equals(x["1017"])))
                {
                    vm.IsDailyLimitApplicable = item.ContainsKey("1635") && "Y".Equals(item["1635"]);
                }
            }

            if (vm.IsDailyLimitApplicable && serviceLimitDB is not null)
            {
                foreach (var item in serviceLimitDB)
                {
                    var br = item["1253"];
                    // Compares the text after the first '-' in "1253", trimmed, with the biller's
                    // "1126" value; for "Utility - 123" that text is "123". Without a '-', IndexOf
                    // gives -1, so the whole string is compared.
                    if (br.Substring(br.IndexOf('-') + 1).Trim().Equals(Convert.ToString(biller["1126"])))
                    {
                        // The "N" format uses the current culture with two decimals, so 5000 reads
                        // "5,000.00" in an en-US culture, followed by the base currency code.
                        vm.ServiceLimit = string.Format("{0:N}", AppUtility.TryCastToDecimal(item["1310"])) + " " + baseCurrency;
                        break;
                    }
                }
            }
            else
            {
                // Also reached when the daily limit applies but serviceLimitDB is null, which
                // turns the flag off.
                vm.IsDailyLimitApplicable = false;
            }
        }

        /// <summary>
        /// Refills vm.CurrencyItemsSource with the currency of each validation entry whose
        /// MerchantId text matches the selected provider's OptionValue. It does nothing when there
        /// are one or no entries, so an earlier list is kept in that case.
        /// </summary>
        public void BindCurrencyDropDown()
        {
            if (billPaymentMerchantFieldValidationList.Count > 1)
            {
                vm.CurrencyItemsSource.Clear();
                foreach (var item in billPaymentMerchantFieldValidationList)
                {
                    if (item.MerchantId.ToString().Equals(vm.ServiceProviderItemSelected.OptionValue))
                    {
                        vm.CurrencyItemsSource.Add(new PopupDropDownModel(item.Currency, item.Currency));
                    }
                }
            }
        }
}
