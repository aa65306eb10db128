/*
 * Fetches the commission and equivalent amount for a bill payment, copies the service's answer
 * into the view model, saves the current payment as a template, and fills the form back in from a
 * saved template. GetCommissionAndEquivalentAmount checks the form, builds a one-entry request
 * list and passes the web service result to NativeMBGetCommissionAmountIATResult, which applies it
 * on the main thread. Shared flags coordinate these steps: isCommissionBeingRetrieved marks a
 * request in flight, isCommissionCalled stops a second request from being issued, and
 * btnCreateMerchantInfoClicked tells the result handler to continue into submission. Template
 * creation runs PerformTemplateCreation, then NativeMBCreateFavoriteResult, then an alert whose
 * callback reloads the favorites list.
 */
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.ViewModel;
using LorvaVel.Corporate.ViewModel.BillPayment;
using LorvaVel.Shared;
using LorvaVel.Shared.Contracts;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;
using System.Collections.ObjectModel;
using System.Text.Json;

namespace LorvaVel.Corporate.Views.BillPayment
{
    public partial class BillPaymentMerchantInfo : ContentPage, IQueryAttributable
    {
        /// <summary>
        /// Validates the form, finds the applicable account record for the selected pay-from
        /// account, and sends the service a single map of eight keys. The result goes to
        /// NativeMBGetCommissionAmountIATResult, which applies it and clears the flags set here. On
        /// each early exit the loader is hidden.
        /// </summary>
        private async void GetCommissionAndEquivalentAmount()
        {
            // Any amount edit counts as finished once a fee lookup starts.
            if (vm.IsAmountBeingEdited)
            {
                vm.IsAmountBeingEdited = false;
            }
            // A request is already in flight, so this call is dropped. The flag is cleared at the
            // top of the result handler.
            if (isCommissionBeingRetrieved)
                return;

            // Polls every 100 ms while an invoice lookup runs. count goes 1, 2 … 51 before the
            // condition fails, so the wait ends after at most 51 sleeps (about 5.1 s), even if the
            // invoice lookup is still running.
            if (isInvoiceBeingRetrieved)
            {
                int count = 0;
                do
                {
                    System.Threading.Thread.Sleep(100);
                    count++;
                } while ((isInvoiceBeingRetrieved && count <= 50));
            }

            // A fee cannot be computed without an amount, so the loader is hidden and nothing is
            // requested.
            if (string.IsNullOrEmpty(vm.DebitAmount.Value))
            {
                AppUtility.BankflexUtilityImpl?.HideLoader();
                return;
            }

            // For InvoiceValidation "4" or "6" only an amount and a currency are needed. Every
            // other value goes through the stricter field check in the else branch.
            if (vm.InvoiceValidation == "4" || vm.InvoiceValidation == "6")
            {
                // An empty consumer currency falls back to the selected debit currency. The check
                // below therefore fails only when both are empty.
                if (string.IsNullOrEmpty(vm.ConsumerCurrency.Value))
                {
                    vm.ConsumerCurrency.Value = vm.SelectedDebitCurrency;
                }
                if (!string.IsNullOrEmpty(vm.ConsumerCurrency.Value))
                {
                    if (!isCommissionCalled)
                    {
                        isCommissionCalled = true;
                        BFDictionary<string, string> data = new BFDictionary<string, string>();
                        // FirstOrDefault yields null when no applicable account has a "1031" value
                        // equal to the selected account number. The next line then clears
                        // isCommissionCalled, so a later call can try again.
                        data = applicableAccountDB.Where(x => x["1031"].Equals(vm.PayFromItemSelected.AccountNumber)).FirstOrDefault()!;
                        isCommissionCalled = data != null;
                        if (data != null)
                        {
                            AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
                            ObservableCollection<Dictionary<string, string>> rList = new ObservableCollection<Dictionary<string, string>>();
                            // Both branches build this same request: the amount and consumer
                            // currency from the form, the biller's "1579" value, the matched
                            // account's "1634" value, and the pay-from account number and
                            // currency.
                            Dictionary<string, string> dict = new Dictionary<string, string>()
                        {
                          {"1253","PAYMENT"},
                          {"1036",vm.DebitAmount.Value},
                          {"1579",billerDB["1579"]},
                          {"1731",vm.ConsumerCurrency.Value},
                          {"1317",data["1634"]},
                          {"1078",vm.PayFromItemSelected.AccountNumber},
                          {"1754",vm.PayFromItemSelected.Currency},
                          {"1017","62"},
                        };
                            rList.Add(dict);
                            isCommissionBeingRetrieved = true;
                            // isCommissionBeingRetrieved is set before the await, so any call made
                            // while the response is pending returns at the guard above.
                            NativeMBGetCommissionAmountIATResult(await AppUtility.WebServiceManager.NativeMBGetCommissionAndEquivalentAmountAsync(rList));
                        }
                    }
                    else
                    {
                        // A request has already been issued, so the fee and cross-currency display
                        // is hidden and the button state is recomputed from ValidateForm.
                        vm.TransferFeeVisible = false;
                        vm.isCrossCurr = false;
                        AppUtility.BankflexUtilityImpl?.HideLoader();
                        vm.IsButtonEnable = ValidateForm();
                    }
                }
                else
                {
                    vm.TransferFeeVisible = false;
                    vm.isCrossCurr = false;
                    vm.IsButtonEnable = ValidateForm();
                    AppUtility.BankflexUtilityImpl?.HideLoader();
                }
            }
            else
            {
                // && binds tighter than ||, so this reads as (amount shown or predefined, and
                // amount empty) or consumer number empty or pay-from option empty. Any one of
                // these stops the lookup.
                if ((vm.IsAmountFieldVisible || vm.IsPredefinedAmount) && string.IsNullOrEmpty(vm.DebitAmount.Value) || string.IsNullOrEmpty(vm.ConsumerNumber.Value) || string.IsNullOrEmpty(vm.PayFromItemSelected.OptionValue))
                {
                    AppUtility.BankflexUtilityImpl?.HideLoader();
                }
                else
                {
                    // A predefined amount may go ahead without a consumer currency. Otherwise a
                    // currency is required.
                    if (vm.IsPredefinedAmount || !string.IsNullOrEmpty(vm.ConsumerCurrency.Value))
                    {
                        if (!string.IsNullOrEmpty(vm.ConsumerNumber.Value) || string.IsNullOrEmpty(vm.PayFromItemSelected.OptionValue))
                        {                               
                            if (!isCommissionCalled)
                            {
                            isCommissionCalled = true;
                            BFDictionary<string, string> data = new BFDictionary<string, string>();
                            data = applicableAccountDB.Where(x => x["1031"].Equals(vm.PayFromItemSelected.AccountNumber)).FirstOrDefault()!;
                            isCommissionCalled = data != null;
                            if (data != null)
                            {
                                AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
                                ObservableCollection<Dictionary<string, string>> rList = new ObservableCollection<Dictionary<string, string>>();
                                Dictionary<string, string> dict = new Dictionary<string, string>()
                            {
                              {"1253","PAYMENT"},
                              {"1036",vm.DebitAmount.Value},
                              {"1579",billerDB["1579"]},
                              {"1731",vm.ConsumerCurrency.Value},
                              {"1317",data["1634"]},
                              {"1078",vm.PayFromItemSelected.AccountNumber},
                              {"1754",vm.PayFromItemSelected.Currency},
                              {"1017","62"},
                            };
                                // As in the branch above, the in-flight flag is set before the
                                // request list is sent and awaited.
                                isCommissionBeingRetrieved = true;
                                rList.Add(dict);
                                IList<BFDictionary<string, string>> resultsMap = await AppUtility.WebServiceManager.NativeMBGetCommissionAndEquivalentAmountAsync(rList);
                                NativeMBGetCommissionAmountIATResult(resultsMap);
                            }
                               
                            }
                            else
                            {
                                vm.TransferFeeVisible = false;
                                vm.isCrossCurr = false;
                                AppUtility.BankflexUtilityImpl?.HideLoader();
                                vm.IsButtonEnable = ValidateForm();
                            }
                        }
                        else
                        {
                            vm.TransferFeeVisible = false;
                            vm.isCrossCurr = false;
                            vm.IsButtonEnable = ValidateForm();
                            AppUtility.BankflexUtilityImpl?.HideLoader();
                        }
                    }
                    else
                    {
                        vm.TransferFeeVisible = false;
                        vm.isCrossCurr = false;
                        vm.IsButtonEnable = ValidateForm();
                        AppUtility.BankflexUtilityImpl?.HideLoader();
                    }
                }
            }
        }        


        /// <summary>
        /// Applies a commission response. Only the first entry whose "1017" equals "102" is used;
        /// any other response just hides the loader. The finally block runs on every outcome and
        /// resets the click and call flags, then recomputes the button state.
        /// </summary>
        public void NativeMBGetCommissionAmountIATResult(IList<BFDictionary<string, string>> rsList)
        {
            // Cleared right away, before the UI work is queued, so a new request can start as soon
            // as a response has arrived.
            isCommissionBeingRetrieved = false;
            IList<BFDictionary<string, string>> rsMap = rsList;
            MainThread.BeginInvokeOnMainThread(() =>
            {
                try
                {
                    // When Utility.CheckForException returns false, the response is not applied
                    // and only the loader is hidden.
                    if (Utility.CheckForException(rsMap, this))
                    {
                        if (rsMap.Any(x => x["1017"].Equals("102")))
                        {
                            BFDictionary<string, string> rMap = rsMap.First(x => x["1017"].Equals("102"));
                            commisionExchangeRateDB = rMap;
                            vm.ExchangeRate = rMap["1071"];
                            vm.HashData = rMap["1554"];
                            // An empty amount field is formatted as "0.00" instead of being passed
                            // on empty. The same fallback is used for "1073" and "1132" below.
                            vm.TransferAmount = AppUtility.ConvertAmountToCurrencySpecific(string.IsNullOrEmpty(rMap["1755"]) ? "0.00" : rMap["1755"], rMap["1731"], false, false);
                            vm.TransferAmountDisplay = AppUtility.ConvertAmountToCurrencySpecific(string.IsNullOrEmpty(rMap["1073"]) ? "0.00" : rMap["1073"], rMap["1086"], false, true);
                            vm.HighPriorityCurr = rMap["1561"];
                            vm.LowPriorityCurr = rMap["1562"];
                            vm.EquivalentAmount = rMap["1132"];
                            vm.EquivalentAmountForReceiver = rMap["1732"];
                            vm.EquiAmount = AppUtility.ConvertAmountToCurrencySpecific(string.IsNullOrEmpty(rMap["1132"]) ? "0.00" : vm.EquivalentAmount, rMap["1085"], false, true);
                            vm.DestinationBranchCode = rMap["1317"];
                            vm.TotalDebitAmount = AppUtility.ConvertAmountToCurrencyWithRoundOff(rMap["1132"], rMap["1085"], false, true);
                            // The payment is cross-currency when the "1085" and "1086" currencies
                            // differ. isShowRate and isCrossCurr simply mirror that result.
                            vm.IsCrossCurrency = !(rMap["1085"] == rMap["1086"]);
                            if (vm.IsCrossCurrency)
                            {
                                vm.isShowRate = true;
                                vm.isCrossCurr = true;
                            }
                            else
                            {
                                vm.isShowRate = false;
                                vm.isCrossCurr = false;
                            }
                            vm.BuyRate = rMap["1073"];
                            vm.SellRate = rMap["1072"];
                            vm.BuyRateCurrency = rMap["1086"];
                            vm.SellRateCurrency = rMap["1085"];
                            // The summary is shown only once a formatted transfer amount exists.
                            vm.IsShowSummary = !string.IsNullOrEmpty(vm.TransferAmount) ? true : false;
                            // Builds "one unit of LowPriorityCurr = rate in HighPriorityCurr": the
                            // left side is "1" formatted for the low-priority currency and the
                            // right side is the "1071" rate formatted for the high-priority
                            // currency.
                            vm.DisplayRateConversion = string.Format("{0} = {1}", AppUtility.ConvertAmountToCurrencySpecific("1", vm.LowPriorityCurr, false, true), AppUtility.ConvertExchangeRateToCurrencySpecific(rMap["1071"], vm.HighPriorityCurr));
                            vm.ServiceLimitError = false;
                            // isCommissionCalled is reset here and again in the finally block, so
                            // every outcome lets a later call contact the service.
                            isCommissionCalled = false;
                            // If the user pressed create while the fee was still pending,
                            // submission continues here after a fresh validation. Otherwise only
                            // the progress bar is dismissed.
                            if (btnCreateMerchantInfoClicked)
                            {
                                if (ValidateForm())
                                {
                                    ExecuteAfterCheck();
                                    ExecuteCodeAfterLimitCheck();
                                }
                            }
                            else
                            {
                                AppUtility.BankflexUtilityImpl?.HideProgressBarAfterDelay();
                            }
                        }
                        else
                        {
                            AppUtility.BankflexUtilityImpl?.HideLoader();
                        }
                    }
                    else
                    {
                        AppUtility.BankflexUtilityImpl?.HideLoader();
                    }
                }
                finally
                {
                    // Cleared on every outcome, so one click continues into submission at most
                    // once.
                    btnCreateMerchantInfoClicked = false;
                    isCommissionCalled = false;
                    // The first result after a repeat instruction has been loaded enables the
                    // button unconditionally and marks the invoice as valid. Every later result
                    // relies on ValidateForm.
                    if(RepeatInstructionDB!=null && isFirstTime)
                    {
                        vm.IsButtonEnable = true;
                        isInvoiceValid = true;
                        isFirstTime = false;
                    }
                    else
                    {
                        vm.IsButtonEnable = ValidateForm();
                    }
                }

            });
        }

        /// <summary>
        /// Extends the map from createPaymentMap with biller fields and fixed type values, then
        /// sends it as a single-entry request list. Dictionary.Add throws if createPaymentMap
        /// already contains any of these keys.
        /// </summary>
        public async void PerformTemplateCreation()
        {
            AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
            var mRequestList = new ObservableCollection<Dictionary<string, string>>();
            Dictionary<string, string> map = new Dictionary<string, string>();
            map = createPaymentMap();
            // Both keys take the current tick count. Each is read separately, so the two values
            // may differ slightly.
            map.Add("1913", DateTime.Now.Ticks.ToString());
            map.Add("1914", DateTime.Now.Ticks.ToString());
            map.Add("1578", billerDB["1578"]);
            map.Add("1126", billerDB["1126"]);
            map.Add("1125", billerDB["1125"]);
            map.Add("1579", billerDB["1579"]);
            map.Add("1580", billerDB["1580"]);
            // Key "1581" is filled from the biller's "1877" entry, not from a "1581" entry.
            map.Add("1581", billerDB["1877"]);
            map.Add("1577", billerDB["1577"]);
            map.Add("1440", AdhocInstructionId);
            map.Add("1017", "62");
            map.Add("1304", "PAYMENT");
            map.Add("1149", billerDB["1125"]);
            map.Add("1235", "PAYMENT");
            mRequestList.Add(map);
            // The response is handed straight to NativeMBCreateFavoriteResult, which hides the
            // loader shown above.
            IList<BFDictionary<string,string>> rMapList = await AppUtility.WebServiceManager.NativeMBCreateFavoriteAsync(mRequestList);
            NativeMBCreateFavoriteResult(rMapList);
            
        }
        /// <summary>
        /// On success, the confirmation alert is queued on the main thread. The loader is hidden
        /// whether or not the check passed.
        /// </summary>
        public void NativeMBCreateFavoriteResult(IList<BFDictionary<string, string>> rsList)
        {
            if (Utility.CheckForException(rsList, this))
            {
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    InvokeTemplateCreated();
                });
            }
            AppUtility.BankflexUtilityImpl?.HideLoader();
        }

        /// <summary>
        /// Shows the template-created alert with a single button. RetreiveTemplate is passed as its
        /// callback, so the favorites list is reloaded from the alert.
        /// </summary>
        private void InvokeTemplateCreated()
        {
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                await AppUtility.BankflexUtilityImpl?.ShowBankflexAlert(AppUtility.GetResouceValueForChannel("bankflex"), BankFlexResx.template_Created_information, BankFlexResx.btnYes, null, RetreiveTemplate, true, true, null, "TEMPLATE_CREATE");

            });
        }

        /// <summary>
        /// Ignores the request argument and asks Utility to fetch the favorites list with the
        /// "1970" argument.
        /// </summary>
        public void RetreiveTemplate(Request r)
        {
            Utility.GetFavoriteList("1970");
        }
        /// <summary>
        /// Builds the data for a "template created" modal popup when the response has an entry
        /// whose "1017" equals "43". Otherwise it only hides the loader. First throws if no
        /// applicable account matches the selected account number.
        /// </summary>
        private async Task NavigateToTransferTemplateCreated(IList<BFDictionary<string, string>> result)
        {
            BFDictionary<string, string> accountBundle = new BFDictionary<string, string>();
            accountBundle = applicableAccountDB.Where(i => i["1031"].Equals(vm.PayFromItemSelected.AccountNumber)).First();
            if (result.Any(x => x["1017"].Equals("43")))
            {
                BFDictionary<string, string> whDataBundle = result.Where(x => x["1017"].Equals("43")).First();
                BFDictionary<string, string> list = new BFDictionary<string, string>
                {
                    {BankFlexResx.label_from_acc,AppUtility.FormatAccountNumberForDisplay(accountBundle["1031"])},
                    {BankFlexResx.template_name_label,TemplateName.ToString()},
                    {BankFlexResx.label_note_colon,txtNote.InputText}
                };
                byte[]? visualStateImage = await AppUtility.AppImpl?.CaptureScreenAsync(true)!;
                // The date under "71" comes from Convert.ToDateTime on the "1726" value, which
                // parses using the current culture, and is shown as "MMM dd, yyyy". The amount
                // under "72" is formatted in the account's "1033" currency.
                var navigationParameter = new Dictionary<string, object>
                {
                    {"67",list},
                    {"48",BankFlexResx.label_Template},
                    {"71",Convert.ToDateTime(whDataBundle["1726"]).ToString("MMM dd, yyyy")},
                    {"72",AppUtility.ConvertAmountToCurrencySpecific(txtDebitAmount.InputText,accountBundle["1033"], false, true)},
                    {"73","Created"},
                    {"74","transfer_icon"},
                    {"77",(Color)AppUtility.MergedDictionaries["Colors"]["black-with-opacity"] },
                    {"78",visualStateImage},
                    {"79",true },
                    {"83",true }
                };
                AppUtility.BankflexUtilityImpl?.NavigateToAsync("BankFlexModalPopup", navigationParameter);
            }
            else
            {
                AppUtility.BankflexUtilityImpl?.HideLoader();
            }
        }
        /// <summary>
        /// Template creation starts only when the form validates. PerformTemplateCreation is async
        /// void, so this handler does not wait for it.
        /// </summary>
        private void TemplateCreateButton_Clicked(object sender, EventArgs e)
        {
            if (ValidateForm())
            {
                PerformTemplateCreation();
            }
        }

        /// <summary>
        /// Copies each saved template into the form. Every item writes the same fields, so with
        /// several items the last one wins.
        /// </summary>
        private void PopulateFromTemplate(IList<FavoriteListModel> favlist)
        {
            foreach (FavoriteListModel item in favlist)
            {
                vm.DebitAmount.Value = item.AMOUNT;
                AdhocInstructionId = item.ADHOC_INSTRUCTION_ID;
                InstructionId = item.INSTRUCTION_ID;
                InstructionStatus = item.INSTRUCTION_STATUS;
                // The pay-from account changes only when the template's source account is still in
                // the list. Otherwise the current selection is kept.
                if (vm.PayFromItemsSource.Any(x => x.AccountNumber.Equals(item.SOURCE_ACCOUNT_NUMBER)))
                {
                    vm.PayFromItemSelected = vm.PayFromItemsSource.Where(x => x.AccountNumber.Equals(item.SOURCE_ACCOUNT_NUMBER)).FirstOrDefault()!;
                }
                RecurringBlock.IsEnabled = false;
                if (Convert.ToBoolean(item.IS_RECURRING))
                {
                    // Frequency "70" is loaded as a single future-dated transfer with deferred
                    // mode on. Any other frequency is loaded as a recurring transfer with start
                    // and end dates.
                    if (item.FREQUENCY.Equals("70"))
                    {
                        vm.IsFutureDated = true;
                        vm.IsRecurringTransfer = false;
                        RecurringControl.IsDeferredActive = true;
                        // Tries "MMM dd,yyyy" (no space after the comma) and then "yyyy-MM-dd". If
                        // both fail, startDate stays DateTime.MinValue, the default for a failed
                        // TryParseExact.
                        if (!DateTime.TryParseExact(item.TRANSFER_SCHEDULED_DATE, "MMM dd,yyyy", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out DateTime startDate))
                        {
                            DateTime.TryParseExact(item.TRANSFER_SCHEDULED_DATE, "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture,
                                                       System.Globalization.DateTimeStyles.None, out startDate);
                        }
                        RecurringControl.StartRecurringDate = startDate;
                    }
                    else
                    {
                        // FirstOrDefault gives null when no frequency option matches the
                        // template's frequency.
                        vm.FrequencyItemSelected = vm.FrequencyItemSource.Where(x => x.OptionValue.Equals(item.FREQUENCY)).FirstOrDefault()!;
                        if (!DateTime.TryParseExact(item.TRANSFER_SCHEDULED_DATE, "MMM dd,yyyy", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out DateTime startDate))
                        {
                            DateTime.TryParseExact(item.TRANSFER_SCHEDULED_DATE, "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture,
                                                        System.Globalization.DateTimeStyles.None, out startDate);
                        }
                        // The end date uses the same two formats and the same MinValue fallback as
                        // the start date.
                        if (!DateTime.TryParseExact(item.LAST_PAYMENT_DATE, "MMM dd,yyyy", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out DateTime endDate))
                        {
                            DateTime.TryParseExact(item.LAST_PAYMENT_DATE, "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture,
                                                        System.Globalization.DateTimeStyles.None, out endDate);
                        }
                        RecurringControl.IsRecurringTapped = true;
                        RecurringControl.StartRecurringDate = startDate;
                        // An UNTIL value of "0" shows the no-end option.
                        RecurringControl.IsNoEndVisible = item.UNTIL.Equals("0");
                        RecurringControl.EndRecurringDate = endDate;
                        vm.IsRecurringTransfer = true;
                    }
                }
                vm.Notes.Value = item.PAYMENT_PURPOSE;
                vm.ConsumerCurrency.Value = item.TRANSACTION_CURRENCY;
                // The symbol is empty when the currency is empty or missing from
                // CurrencySymbolMap.
                vm.PredefinedAmountCurrency = !string.IsNullOrEmpty(vm.ConsumerCurrency.Value) ? vm.CurrencySymbolMap.ContainsKey(vm.ConsumerCurrency.Value) ? vm.CurrencySymbolMap[vm.ConsumerCurrency.Value] : string.Empty : string.Empty;
                txtConsumerNumberEducation_Focused(null, null);
                if (!string.IsNullOrWhiteSpace(item.billNumber))
                {
                    // Removes every occurrence of PrefilledData (with its spaces taken out) from
                    // the bill number, then removes all spaces. For example, "AB 123" with
                    // PrefilledData "A B" becomes " 123" and then "123". With no PrefilledData,
                    // the first Replace only strips spaces.
                    vm.ConsumerNumber.Value = item.billNumber.Replace(!string.IsNullOrEmpty(vm.PrefilledData)?vm.PrefilledData.Replace(" ",""):" ", "").Replace(" ", "");
                }
                // InvoiceValidation "3" fetches invoice details with the amount, but only when an
                // amount is present. "3" without an amount and "4" fetch nothing. Every other
                // value fetches details without the amount.
                if (vm.InvoiceValidation == "3" && !string.IsNullOrEmpty(vm.DebitAmount.Value))
                {
                    GetInvoiceAdditionalDetailsWithAmount();
                }
                else
                {
                    if (vm.InvoiceValidation != "3" && vm.InvoiceValidation != "4")
                    {
                        GetInvoiceAdditionalDetails();
                    }
                }
                vm.IsAmountEnable = true;
                // Stops the amount entry from reacting to text changes once the template amount
                // has been set.
                var formatEntry = txtDebitAmount.FindByName("customAmount") as LorvaVel.Corporate.CustomControl.FormattedAmountEntry;
                if (formatEntry != null)
                {
                    formatEntry.ShouldReactToTextChanges = false;
                }
            }
        }

        /// <summary>
        /// Keeps the view model's save-template flag equal to the switch state.
        /// </summary>
        private void useTemplate_Toggled(object sender, ToggledEventArgs e)
        {
            vm.IsSaveTemplate = useTemplate.IsToggled;
        }
    }
}
