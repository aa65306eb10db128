/*
 * Drives a bill payment form: it fills the source account list from stored account records, picks
 * a default account, and configures the amount, currency, scan and limit settings from the
 * biller's field definitions. It also replays a repeated instruction into the form and validates
 * the consumer number against configured prefixes and lengths. The view model `vm` holds the state
 * that these steps share. PopulateApplicableAccount fills vm.FromAccountList, and Populate then
 * builds PayFromItemsSource from that list. PopulateRepeat looks up the account in
 * PayFromItemsSource and uses the currency dropdown state that PopulateOtherField set up. Back
 * navigation depends on flags kept as app properties in the local database, on whether a repeat
 * instruction is loaded, and on whether the pay-from popup is open.
 */
using LorvaVel.Corporate.Behaviors;
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.CustomControl;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.ViewModel;
using LorvaVel.Corporate.ViewModel.BillPayment;
using LorvaVel.Shared;
using LorvaVel.Shared.Data;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;

namespace LorvaVel.Corporate.Views.BillPayment;

public partial class BillPaymentMerchantInfo : ContentPage, IQueryAttributable
{
    /// <summary>
    /// Runs when the pay-from account changes. If no consumer currency has been chosen yet, every
    /// validation entry whose currency matches the new account rewrites TransLimit, so the last
    /// match wins. For example, MinAmount 10, MaxAmount 500 and Currency USD give "10 USD - 500
    /// USD".
    /// </summary>
    private void DropDown_textChanged(object sender, EventArgs e)
    {
        if (billPaymentMerchantFieldValidationList != null && string.IsNullOrWhiteSpace(vm.ConsumerCurrency.Value))
        {
            foreach (var objBillPaymentMerchantFieldValidationList in billPaymentMerchantFieldValidationList)
            {
                // PayFromItemSelected must already be set here, because its Currency is read
                // without a null check.
                if (vm.PayFromItemSelected.Currency.Equals(objBillPaymentMerchantFieldValidationList.Currency))
                {
                    string message = string.IsNullOrEmpty(objBillPaymentMerchantFieldValidationList.amountRangeValidationMsgCurr) ? BankFlexResx.ENTER_VALID_NUMBER : objBillPaymentMerchantFieldValidationList.amountRangeValidationMsgCurr;
                     vm.IsTransLimitVisible=false;
                    vm.TransLimit = $"{objBillPaymentMerchantFieldValidationList.MinAmount} {objBillPaymentMerchantFieldValidationList.Currency} - {objBillPaymentMerchantFieldValidationList.MaxAmount} {objBillPaymentMerchantFieldValidationList.Currency}";
                }
            }
        }
        // The amount-dependent state is refreshed with an empty argument, unlike the amount
        // handler, which passes "Amount".
        ChangeEvent("");
        if (!string.IsNullOrEmpty(vm.DebitAmount.Value))
        {
            // Commission and the equivalent amount are requested only when an amount has been
            // entered.
            GetCommissionAndEquivalentAmount();
        }
    }

    

    /// <summary>
    /// Returning true tells the platform the back press was handled. Returning false lets the
    /// default back behaviour run.
    /// </summary>
    protected override bool OnBackButtonPressed()
    {
        // Calling .Result blocks the calling thread until the database task completes.
        LorvaVelDatabase database = AppUtility.GetDatabaseAsync().Result;
        if (RepeatInstructionDB != null)
        {
            AppUtility.BankflexUtilityImpl?.NavigateToHome();
            return true;
        }
        else if (!string.IsNullOrEmpty(database.CheckAndRetrieveAppProperty("RETRIEVE_BUTTON_TAPPED")) && Convert.ToBoolean(database.CheckAndRetrieveAppProperty("RETRIEVE_BUTTON_TAPPED")))
        {
          
            // The stack trimming is queued on the main thread, so this method returns false before
            // the loop runs.
            MainThread.BeginInvokeOnMainThread(() =>
            {
                
                    // The loop walks down from the top of the stack and removes the top page while
                    // the page beneath it is not TransferList. For example, with [Home,
                    // TransferList, A, B, this], it removes this and then B. It stops when
                    // TransferList is beneath A and resets the flag.
                    for (var i = Navigation.NavigationStack.Count; i > 1; i--)
                    {
                        // The match is a substring test on the page's ToString. If no page
                        // matches, pages are removed down to the root and the flag stays set.
                        if (!Navigation.NavigationStack[i - 2].ToString().Contains("TransferList"))
                        {
                            Navigation.RemovePage(Navigation.NavigationStack[i - 1]);
                        }
                        else
                        {
                            database.CheckAndCreateOrUpdateAppProperty("RETRIEVE_BUTTON_TAPPED", "false");
                            return;
                        }
                    }
                
            }); 
          
            return false;
        }
        else if (PayFromPopup.IsVisible)
        {
            PayFromPopup.IsVisible = false;
            return true;
        }
        else
        {
            Navigation.PopAsync();
            return true;
        }
    }
    /// <summary>
    /// Applies the same precedence as the hardware back handler, except that a REPEAT_BUTTON_TAPPED
    /// flag is checked first. That flag is compared case-sensitively with "TRUE". It is removed
    /// before popping, so it affects a single back press.
    /// </summary>
    private void ProcessBackPress()
    {
        LorvaVelDatabase database = AppUtility.GetDatabaseAsync().Result;
        if (!string.IsNullOrWhiteSpace(database.CheckAndRetrieveAppProperty("REPEAT_BUTTON_TAPPED")) && database.CheckAndRetrieveAppProperty("REPEAT_BUTTON_TAPPED").Equals("TRUE"))
        {
            database.CheckAndRemoveAppProperty("REPEAT_BUTTON_TAPPED");
            Navigation.PopAsync();
        }
        else if (RepeatInstructionDB != null)
        {
            AppUtility.BankflexUtilityImpl?.NavigateToHome();
        }
        else if (PayFromPopup.IsVisible)
        {
            PayFromPopup.IsVisible = false;
        }
        else
        {
            Navigation.PopAsync();
        }
    }

    private void OnTextChange(object sender, TextChangedEventArgs e, string OldValue = "", string NewValue = "", string type = "")
    {
      
        

    }
    /// <summary>
    /// Calling this more than once adds the handlers again, and each change would then run them
    /// once per subscription.
    /// </summary>
    private void AssignEvents()
    {
        PayFrom.textChanged += DropDown_textChanged;
        txtConsumerNumberCard.textChanged += TxtConsumerNumberCard_textChanged;
    }
    /// <summary>
    /// Prefix and length validation runs before ValidateForm, so the form check reads flags that
    /// have already been updated for the new text.
    /// </summary>
    private void TxtConsumerNumberCard_textChanged(object ?sender, EventArgs e)
    {
        string text = ((CustomEntry?)sender).Text;
        CheckInvoiceValidation(text);
        vm.IsButtonEnable = ValidateForm();
    }

    /// <summary>
    /// Prefixes are matched case-insensitively. The isInvoicePrefixCalled flag makes the limits
    /// load once when the text first starts matching a prefix. The flag clears only when the text
    /// matches no prefix. For a prefix AB with lengths 5 to 10, the text "ab12" loads the limits
    /// and then shows "Invalid Length", because 4 is less than 5.
    /// </summary>
    private void CheckInvoiceValidation(string text)
    {
        if (vm.InputPrefixList.Count > 0)
        {
            if (vm.InputPrefixList.Any(x => text.StartsWith(x.Prefix, StringComparison.OrdinalIgnoreCase)))
            {
                if (!isInvoicePrefixCalled)
                {
                    isInvoicePrefixCalled = true;
                    // When several prefixes match, the first one in list order supplies the
                    // limits. The preceding Any guarantees that a match exists.
                    BillPaymentMerchantFieldInputPrefixListModel ? selectedInputPrefixList = vm.InputPrefixList.FirstOrDefault(x => text.StartsWith(x.Prefix, StringComparison.OrdinalIgnoreCase));
                    // A blank length becomes 0, which the length check below treats as no limit. A
                    // non-numeric value makes Convert.ToInt32 throw.
                    vm.InputMaxCharacter = !string.IsNullOrWhiteSpace(selectedInputPrefixList.MaxLength) ? Convert.ToInt32(selectedInputPrefixList.MaxLength) : 0;
                    vm.InputMinCharacter = !string.IsNullOrWhiteSpace(selectedInputPrefixList.MinLength) ? Convert.ToInt32(selectedInputPrefixList.MinLength) : 0;
                    vm.IsInvoiceValidWithPrefix = true;
                    isInvoiceValid = true;
                    vm.InputMaxChar = vm.InputMaxCharacter.ToString();
                    CustomEntry? entry = txtConsumerNumberCard.FindByName<CustomEntry?>("customText");
                    if (entry != null)
                    {
                        // The first behavior on the inner entry is swapped for
                        // EmptyEntryBehaviorNew, but only when the entry has at least one
                        // behavior.
                        if (entry.Behaviors.Count > 0)
                        {
                            entry.Behaviors.RemoveAt(0);
                            entry.Behaviors.Add(new EmptyEntryBehaviorNew());
                        }
                    }
                }
            }
            else
            {
                // The min and max limits from the earlier prefix stay on the view model after this
                // reset, so the length check below can still apply them.
                isInvoicePrefixCalled = false;
                vm.IsInvoiceValidWithPrefix = false;
            }
        }
        else
        {
            // With no prefixes configured, any text passes the prefix check.
            vm.IsInvoiceValidWithPrefix = true;
        }
        // Validate the input based on the selected prefix
        if (!vm.IsInvoiceValidWithPrefix && !string.IsNullOrEmpty(text))
        {
            // A prefix failure takes priority over a length failure. Empty text never shows the
            // prefix message.
            vm.IsInvoiceValidationVisibile = true;
            vm.InvoiceValidationText = "Invalid Prefix";
        }
        else if ((vm.InputMinCharacter > 0 && text.Length < vm.InputMinCharacter) || (vm.InputMaxCharacter > 0 && text.Length > vm.InputMaxCharacter))
        {
            vm.IsInvoiceValidationVisibile = true;
            vm.InvoiceValidationText = "Invalid Length";
        }
        else
        {
            vm.IsInvoiceValidationVisibile = false;
        }
    }

    /// <summary>
    /// The rate and conversion text are cleared so that values computed for the previous amount are
    /// not shown for the new one.
    /// </summary>
    private void TxtDebitAmount_textChanged(object? sender, EventArgs e)
    {
        vm.DisplayRateConversion = string.Empty;
        vm.ExchangeRate = string.Empty;
        ChangeEvent("Amount");
    }
    /// <summary>
    /// The list is cleared first, so repeated calls do not duplicate accounts. When there are no
    /// applicable accounts, the zero-balance notice is shown instead.
    /// </summary>
    private void PopulateApplicableAccount()
    {
        vm.FromAccountList?.Clear();
        if (applicableAccountDB != null && applicableAccountDB.Count > 0)
        {
            if (AppUtility.AccountBalanceResponseList == null)
            {
                // The balance fetch is started and not awaited, so the loop below uses the amounts
                // stored in applicableAccountDB for this run.
                Task.Factory.StartNew(async () => AppUtility.WebServiceManager?.NativeMBGetAccountWithBalanceAsync());
            }

            foreach (var objAccount in applicableAccountDB)
            {
                // Three known account type values are replaced by localized labels. Any other
                // value is shown as stored.
                var ddam = new DropDownAccountModel()
                {
                    AccountNumber = objAccount["1031"],
                    AccountType = objAccount["1082"].Equals("Savings") ? BankFlexResx.label_saving_account : objAccount["1082"].Equals("Current") ? BankFlexResx.label_current_account : objAccount["1082"].Equals("Current Elite") ? BankFlexResx.label_current_elite_account : objAccount["1082"],
                    Currency = objAccount["1033"],
                    AccountHolderName = objAccount["1297"],
                    Amount = objAccount["1584"],
                    IsMainAccount = "Y".Equals(objAccount["1750"])
                };
                // A stored balance is replaced only when a balance record with "44" under key 1017
                // has the same account number and currency.
                if (AppUtility.AccountBalanceResponseList != null && AppUtility.AccountBalanceResponseList.Any(x => "44".Equals(x["1017"]) && ddam.AccountNumber.Equals(x["1031"]) && ddam.Currency.Equals(x["1033"])))
                {
                    ddam.Amount = AppUtility.AccountBalanceResponseList.First(x => "44".Equals(x["1017"]) && ddam.AccountNumber.Equals(x["1031"]) && ddam.Currency.Equals(x["1033"]))["1584"];
                }
                vm.FromAccountList.Add(ddam);
            }
        }
        else
        {
            Utility.ShowZeroBalanceAccount(this);
        }

    }


    /// <summary>
    /// The main account is preselected first. An account saved under
    /// SELECTED_ACCOUNT_FOR_TRANSACTION then overrides it, but only if that account exists in
    /// PayFromItemsSource.
    /// </summary>
    private void Populate()
    {
        LorvaVelDatabase database = AppUtility.GetDatabaseAsync().Result;
        vm.PayFromItemsSource?.Clear();
        vm.PayFromItemsSource = AppUtility.CreateDataSourceForFromAccountDropDown(vm.FromAccountList, BankFlexResx.label_main_small_case, BankFlexResx.label_account_small_case);
        if (vm.FromAccountList.Any(x => x.IsMainAccount.Equals(true)))
        {
            string ?defaultAccNumber = vm.FromAccountList.Where(x => x.IsMainAccount.Equals(true)).FirstOrDefault()?.AccountNumber;
            vm.PayFromItemSelected = vm.PayFromItemsSource.Where(x => x.AccountNumber.Equals(defaultAccNumber)).FirstOrDefault();
        }
        if (!string.IsNullOrEmpty(database.CheckAndRetrieveAppProperty("SELECTED_ACCOUNT_FOR_TRANSACTION")) &&
            vm.PayFromItemsSource.Any(x => x.AccountNumber.Equals(database.CheckAndRetrieveAppProperty("SELECTED_ACCOUNT_FOR_TRANSACTION"))))
        {
            vm.PayFromItemSelected = vm.PayFromItemsSource.Where(x => x.AccountNumber.Equals(database.CheckAndRetrieveAppProperty("SELECTED_ACCOUNT_FOR_TRANSACTION"))).FirstOrDefault();
        }
        // The decimal places come from the selected account's currency and are stored on
        // AppUtility, where other code reads them.
        AppUtility.DecimalPlacesRequired = AppUtility.decimalPlacesRequiredFn(vm.PayFromItemSelected.Currency);
       
    }


    /// <summary>
    /// Each merchant field overwrites the same view model properties, so the last field decides the
    /// caption, keyboard, amount flags and scan type. All scan icons end up hidden in both
    /// branches, and only scanType differs between them.
    /// </summary>
    private void PopulateOtherField()
    {
        vm.IsPredefinedAmount = billerDB!.ContainsKey("1794") && !string.IsNullOrEmpty(billerDB?["1794"]);
        IsCreditCard = categoriesWithDirectInvoiceNumber != null && categoriesWithDirectInvoiceNumber.Contains(Convert.ToString(billerDB!["1578"]));
        if (billerCategoriesNotRequireTemplate != null && billerCategoriesNotRequireTemplate.Any(x => x.Equals(Convert.ToString(billerDB!["1578"]))))
        {
            vm.IsFavouriteIconVisible = false;
        }
        foreach (var objbillPaymentMerchantFieldObj in billPaymentMerchantFieldList!)
        {

            if (!string.IsNullOrEmpty(objbillPaymentMerchantFieldObj.InvoiceValidation))
            {
                vm.InvoiceValidation = objbillPaymentMerchantFieldObj.InvoiceValidation;
            }
            if (objbillPaymentMerchantFieldObj.IsAlphanumeric || objbillPaymentMerchantFieldObj.IsNoneField)
            {
                vm.KeyBoardType = "Default";
            }
            if (objbillPaymentMerchantFieldObj.InputPrefixList.Count > 0)
            {
                vm.InputPrefixList = objbillPaymentMerchantFieldObj.InputPrefixList;
            }

            vm.IsAmountFieldVisible = true;
            // The amount is editable unless Useramtallowed equals the integer value of
            // UserAmount.BILLERLIMIT written as text.
            vm.IsAmountEnable = !objbillPaymentMerchantFieldObj.Useramtallowed.Equals((Convert.ToInt32(BillerPayment.UserAmount.BILLERLIMIT)).ToString());
            vm.IsAmountField = !objbillPaymentMerchantFieldObj.Useramtallowed.Equals((Convert.ToInt32(BillerPayment.UserAmount.BILLERLIMIT)).ToString());
            UserAmtAllowed = objbillPaymentMerchantFieldObj.Useramtallowed;
            // A predefined amount list is built only when the amount is not editable and the
            // biller has a non-empty value under key 1794.
            if (!vm.IsAmountField && vm.IsPredefinedAmount)
            {
                var items = new System.Collections.ObjectModel.ObservableCollection<PopupDropDownModel>();
                foreach (var predefinedAmount in objbillPaymentMerchantFieldObj.predefinedAmountList)
                {
                    items.Add(new PopupDropDownModel(predefinedAmount, predefinedAmount));
                }
                vm.PredefinedAmountItemsSource = items;
            }
            if (objbillPaymentMerchantFieldObj.ColumnName == "Credit Card")
            {
                IsCreditCard = true;
                vm.ConsumerLabelText = objbillPaymentMerchantFieldObj.FieldCaption;
                imgScanBAR.IsVisible = false;
                imgScanQR.IsVisible = false;
                imgScanOCR.IsVisible = false;
                scanType = "QR";
                vm.IsFavouriteIconVisible = false;
            }
            else
            {
                vm.ConsumerLabelText = objbillPaymentMerchantFieldObj.FieldCaption;
                imgScanBAR.IsVisible = false;
                imgScanQR.IsVisible = false;
                imgScanOCR.IsVisible = false;
                scanType = "BAR";
            }
        }
        // InvoiceValidation holds the enum's integer as text, so each mode is compared against the
        // stringified integer. One currency entry hides the dropdown and fixes the currency.
        // Several entries bind the dropdown. Zero entries change nothing.
        if (vm.InvoiceValidation == $"{(int)InvoiceValidation.Directly}")
        {
            string SelectCurrency = string.Empty;
            if (billPaymentMerchantFieldValidationList.Count == 1)
            {
                ddlCurrency.IsVisible = false;
                SelectCurrency = billPaymentMerchantFieldValidationList[0].Currency;
                vm.SelectedDebitCurrency = SelectCurrency;
                vm.ConsumerCurrency.Value = SelectCurrency;
                // The symbol is empty when the currency is blank or missing from
                // CurrencySymbolMap, and CurrencySymbolToShow follows from that.
                vm.SourceAccountCurrency = !string.IsNullOrEmpty(SelectCurrency) ? vm.CurrencySymbolMap.ContainsKey(SelectCurrency) ? vm.CurrencySymbolMap[SelectCurrency] : string.Empty : string.Empty;
                vm.CurrencySymbolToShow = vm.SourceAccountCurrency.Length > 0;
                AppUtility.DecimalPlacesRequired = AppUtility.decimalPlacesRequiredFn(SelectCurrency);
            } 
            else if (billPaymentMerchantFieldValidationList.Count > 1)
            {
                BindCurrencyDropDown();
            }
        }
        else if (vm.InvoiceValidation == $"{(int)InvoiceValidation.Validate}")
        {
            
            string SelectCurrency = string.Empty;
            if (billPaymentMerchantFieldValidationList.Count == 1)
            {
                ddlCurrency.IsVisible = false;
                SelectCurrency = billPaymentMerchantFieldValidationList[0].Currency;
                // In Validate mode a single currency sets the symbol and ConsumerCurrency but
                // leaves SelectedDebitCurrency unchanged.
                vm.SourceAccountCurrency = !string.IsNullOrEmpty(SelectCurrency) ? vm.CurrencySymbolMap.ContainsKey(SelectCurrency) ? vm.CurrencySymbolMap[SelectCurrency] : string.Empty : string.Empty;
                vm.CurrencySymbolToShow = vm.SourceAccountCurrency.Length > 0;
                AppUtility.DecimalPlacesRequired = AppUtility.decimalPlacesRequiredFn(SelectCurrency);
                vm.ConsumerCurrency.Value = SelectCurrency;
            } 
            else if (billPaymentMerchantFieldValidationList.Count > 1)
            {
                ddlCurrency.IsVisible = true;
                BindCurrencyDropDown();
            }
        }
        else if (vm.InvoiceValidation == $"{(int)InvoiceValidation.Pending}" || vm.InvoiceValidation == $"{(int)InvoiceValidation.StaticEntry}")
        {
            string SelectCurrency = string.Empty;
            if (billPaymentMerchantFieldValidationList.Count == 1)
            {
                ddlCurrency.IsVisible = false;
                SelectCurrency = billPaymentMerchantFieldValidationList[0].Currency;
                vm.ConsumerCurrency.Value = SelectCurrency;
                vm.SelectedDebitCurrency = SelectCurrency;
                vm.SourceAccountCurrency = !string.IsNullOrEmpty(SelectCurrency) ? vm.CurrencySymbolMap.ContainsKey(SelectCurrency) ? vm.CurrencySymbolMap[SelectCurrency] : string.Empty : string.Empty;
                vm.CurrencySymbolToShow = vm.SourceAccountCurrency.Length > 0;
                AppUtility.DecimalPlacesRequired = AppUtility.decimalPlacesRequiredFn(SelectCurrency);
            } 
            else if (billPaymentMerchantFieldValidationList.Count > 1)
            {
                ddlCurrency.IsVisible = true;
                BindCurrencyDropDown();
            }
        }

        baseCurrency = Convert.ToString(configurationDB?["1192"]);
        if (dailyLimitDB != null)
        {
            // When several records have 1017 set to "6", the last one decides whether the daily
            // limit applies.
            foreach (BFDictionary<string, string> Version in dailyLimitDB.Where(x => "6".Equals(x["1017"])))
            {
                vm.IsDailyLimitApplicable = Version.ContainsKey("1635") && "Y".Equals(Version["1635"]);
            }
        }
        if (vm.IsDailyLimitApplicable)
        {
            foreach (BFDictionary<string, string> Version in serviceLimitDB!)
            {
                var serviceLimitName = Version["1253"];
                // The text after the first '-' is trimmed and compared with the biller's 1126
                // value; "BP - 1234" gives "1234". Without a '-', IndexOf returns -1 and the whole
                // name is compared.
                if (serviceLimitName.Substring(serviceLimitName.IndexOf('-') + 1).Trim().Equals(Convert.ToString(billerDB!["1126"])))
                {
                    // The N format adds group separators and, by default, two decimals, so 1500
                    // becomes "1,500.00" in an English culture. The base currency code follows it.
                    vm.ServiceLimit = string.Format("{0:N}", AppUtility.TryCastToDecimal(Version["1310"])) + " " + baseCurrency;
                    break;
                }
            }
        }
        else
        {
            vm.IsDailyLimitApplicable = false;
        }
    }


    /// <summary>
    /// Replays a stored repeat instruction into the form: it sets the account, consumer number,
    /// currency, amount and notes, then requests invoice details.
    /// </summary>
    private void PopulateRepeat()
    {
        isFirstTime = true;
        vm.EntryTappedCommand.Execute("txtConsumerNumberCard");
        vm.PrefilledData = billerDB!.ContainsKey("1877") && !string.IsNullOrEmpty(billerDB["1877"]) ? billerDB["1877"] : string.Empty;
        // The account is looked up in PayFromItemsSource, so Populate must have built that list
        // first.
        vm.PayFromItemSelected = vm.PayFromItemsSource.Where(x => x.AccountNumber.Equals(RepeatInstructionDB!["1078"])).FirstOrDefault();
        var ConsumerNumber = RepeatInstructionDB!["1991"];
        vm.ConsumerCurrency.Value = RepeatInstructionDB!["1216"];
        // All occurrences of the prefilled text are removed from the stored consumer number before
        // the rest is appended. For example, prefilled "05" and stored "0512345" append "12345".
        // If the prefilled text does not occur, nothing is appended.
        if (!string.IsNullOrEmpty(vm.PrefilledData))
        {
            if (ConsumerNumber.IndexOf(vm.PrefilledData) >= 0)
            {
                ConsumerNumber = ConsumerNumber.Replace(vm.PrefilledData, "");
                vm.ConsumerNumber.Value += ConsumerNumber;
            }
        }
        else
        {
            vm.ConsumerNumber.Value += ConsumerNumber;
        }
        calledforRepeat = true;
        FormattedAmountEntry? scanEntry = (txtDebitAmount.FindByName("customAmount")) as FormattedAmountEntry;
        if (scanEntry != null)
        {
            // Reacting to text changes is switched off before the stored amount is assigned, so
            // the entry does not treat the replayed value as user typing.
            scanEntry.ShouldReactToTextChanges = false;
        }
        vm.DebitAmount.Value = RepeatInstructionDB!["1036"];
        vm.Notes.Value = RepeatInstructionDB!["1912"];
        // The stored debit currency is restored only when the dropdown is visible and offers more
        // than one currency.
        if (ddlCurrency.IsVisible && vm.CurrencyItemsSource != null && vm.CurrencyItemsSource.Count > 1)
        {
            vm.CurrencyItemSelected = new PopupDropDownModel(Convert.ToString(RepeatInstructionDB!["1043"]), Convert.ToString(RepeatInstructionDB!["1043"]));
            vm.SelectedDebitCurrency = Convert.ToString(RepeatInstructionDB!["1043"]);

        }
        AppUtility.DecimalPlacesRequired = AppUtility.decimalPlacesRequiredFn(vm.PayFromItemSelected.Currency);
        // Validate mode needs an amount before it fetches invoice details. With an empty amount,
        // neither fetch runs. Every other mode fetches without an amount.
        if (vm.InvoiceValidation == $"{(int)InvoiceValidation.Validate}" && !string.IsNullOrEmpty(vm.DebitAmount.Value))
        {
            GetInvoiceAdditionalDetailsWithAmount();
        }
        else if (vm.InvoiceValidation != $"{(int)InvoiceValidation.Validate}")
        {
            GetInvoiceAdditionalDetails();
        }
        // The loader is hidden at the end, whichever fetch branch was taken.
        AppUtility.BankflexUtilityImpl?.HideLoader();
    }
}
