/*
 * Prepares and checks a transfer between the user's own accounts. It builds the payment request
 * map from the source and destination account rows and the view-model state. It gets the
 * commission and equivalent amount either from the web service or from the selected contract's
 * rates. It also validates the form to enable the continue button, cleans the promo code and sends
 * template creation. These methods share `vm`, `RecurringControl` and the
 * `isCommissionBeingRetrieved` flag, which `GetCommissionAndEquivalentAmount` sets before its
 * awaited request and `NativeMBGetCommissionAmountIATResult` clears. Each amount path ends by
 * calling `ValidateForm`, so the button state follows the latest data.
 */
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.ViewModel.Transfer;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;
using CommunityToolkit.Maui.Converters;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Text.RegularExpressions;
using Debug = System.Diagnostics.Debug;
using static LorvaVel.Shared.AppEnums;

namespace LorvaVel.Corporate.Views.Transfer.BetweenYourAccount;


public partial class TransferBetweenYourAccount : ContentPage, IQueryAttributable
{
    #region global variables
    /// <summary>
    /// Flattens the selected source row (`dr1`) and destination row (`dr2`) plus view-model values
    /// into one request map. Any exception, such as a missing key or no matching destination, shows
    /// an alert and returns the map filled only up to that point.
    /// </summary>
    BFDictionary<string, string> createPaymentMap()
    {
        BFDictionary<string, string> map = new BFDictionary<string, string>();
        try
        {
            BFDictionary<string, string> dr1 = new BFDictionary<string, string>();
            BFDictionary<string, string> dr2 = new BFDictionary<string, string>();

            // The source row comes from `GetSelectedSourceAccount`. The destination row is found
            // by matching its 1031 value against the chosen destination account number.
            dr1 = GetSelectedSourceAccount();
            // `First` throws when no account matches, and the catch below handles that.
            dr2 = vm.AllAccountList.Where(i => i["1031"].Equals(vm.TransferToItemSelected.AccountNumber)).First();
            map.Add("DEBIT_ACCOUNT_TO_DISPLAY", dr1["1056"]);
            map.Add("1078", dr1["1031"]);
            map.Add("1446", dr1["1315"]);
            map.Add("1447", dr1["1297"]);
            map.Add("1754", dr1["1033"]);
            // Some values go under two keys: source 1297 into 1447 and 1435, destination 1297 into
            // 1459 and 1055, and `HashData` into 1554 and 102.
            map.Add("1435", dr1["1297"]);
            map.Add("1079", dr1["1039"]);
            map.Add("1083", dr1["1032"]);
            map.Add("1451", dr1["1633"]);
            map.Add("1064", dr1["1033"]);
            map.Add("1448", dr1["1047"]);

            map.Add("1058", dr2["1031"]);
            map.Add("1459", dr2["1297"]);
            map.Add("1055", dr2["1297"]);
            map.Add("1554", vm.HashData);
            map.Add("102", vm.HashData);
            map.Add("1317", dr2["1047"]);
            map.Add("CREDIT_ACCOUNT_TO_DISPLAY", dr2["1056"]);
            map.Add("1089", dr2["1039"]);
            map.Add("1348", dr2["1633"]);
            map.Add("1077", dr2["1033"]);
            map.Add("1090", dr2["1032"]);
            map.Add("1460", dr2["1315"]);
            map.Add("1067", vm.Notes.Value.Trim());
            map.Add("1439", vm.InstructionId);
            map.Add("1440", vm.AdhocInstructionId);
            map.Add("1473", vm.InstructionStatus);
            map.Add("2305", vm.Narration.Value.Trim());
            map.Add("1123", "1123");
            map.Add("1036", vm.DebitAmount.Value.Trim());
            // 1036 keeps the trimmed amount as typed, while 1515 holds the culture-invariant
            // conversion of the untrimmed value.
            map.Add("1515", Utility.ConvertToCultureInvariantAmount(vm.DebitAmount.Value));
            map.Add("1216", vm.TransactionCurrency);
            map.Add("1557", vm.TransferFeeAmount);
            map.Add("1732", vm.EquivalentAmount);
            map.Add("1071", vm.ExchangeRate);
            map.Add("PROMO_CODE", vm.PromoCode.Value);
            map.Add("1436", TemplateName);
            map.Add("1127", vm.ContractsNumber.Value);
            map.Add("1044", vm.BuyRate);
            map.Add("1769", vm.BuyRateCurrency);
            map.Add("1045", vm.SellRate);
            map.Add("1770", vm.SellRateCurrency);
            map.Add("1561", vm.HighPriorityCurr);
            map.Add("1562", vm.LowPriorityCurr);

            // The parse result is ignored. On failure `currentDate` is `DateTime.MinValue`, so the
            // scheduled ticks at 87 would count from that value.
            DateTime.TryParseExact(AppUtility.CurrentDate, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime currentDate);
            TimeSpan ts = DateTime.Now.TimeOfDay;
            // Immediate is the default; the recurring or future-dated branch below overwrites 1063
            // and 1304.
            map.Add("1070", AppUtility.CurrentDate);
            map.Add("1063", "Immediate");
            map.Add("1304", "Immediate");

            // Indexer assignment, so the recurring branch can later overwrite this value with
            // "TRUE".
            map["1309"] = "false";

            // Future-dated transfers reuse the recurring fields, with frequency fixed to "70" and
            // end type "0".
            if (vm.IsRecurringTransfer || vm.IsFutureDated)
            {
                // The date part plus the current time of day, in ticks. For example, one hour past
                // midnight adds 36,000,000,000 ticks.
                map.Add("1298", Convert.ToString(currentDate.AddTicks(ts.Ticks).Ticks));
                map["1304"] = "Recurring";
                map["1063"] = "Recurring";
                map.Add("1307", vm.IsFutureDated ? "70": vm.FrequencyItemSelected.OptionValue);
                map.Add("1328", vm.IsFutureDated ? Utility.getFrequencyDetails("70") : Utility.getFrequencyDetails(vm.FrequencyItemSelected.OptionValue));
                // End type: "0" when future-dated, "3" when the no-end option is visible,
                // otherwise "1".
                map.Add("1308", vm.IsFutureDated ? "0" : RecurringControl.IsNoEndVisible ? "3" : "1");
                map["1309"] = "TRUE";
                // 1302 and 1303 both carry the start date ticks; 2382 is its display form.
                map.Add("1302", Convert.ToString(RecurringControl.StartRecurringDate.Ticks));
                map.Add("1303", Convert.ToString(RecurringControl.StartRecurringDate.Ticks));
                map.Add("2382", RecurringControl.StartRecurringDate.ToString("MMM dd,yyyy"));

                // End handling: a future-dated transfer ends on its start date, a no-end schedule
                // sends zeros plus the until-further-notice label, and otherwise the chosen end
                // date is sent.
                if (vm.IsFutureDated)
                {
                    map.Add("1337", "0");
                    map.Add("1306", Convert.ToString(RecurringControl.StartRecurringDate.Ticks));
                }
                else if (RecurringControl.IsNoEndVisible)
                {
                    map.Add("1337", "0");
                    map.Add("1306", "0");
                    map.Add("1934", BankFlexResx.lbl_Until_Further_Notice);
                }
                else
                {
                    map.Add("1337", Convert.ToString(RecurringControl.EndRecurringDate.Ticks));
                    map.Add("1306", Convert.ToString(RecurringControl.EndRecurringDate.Ticks));
                    map.Add("1934", RecurringControl.EndRecurringDate.ToString("MMM dd,yyyy"));
                }
            }
        }
        catch (Exception e)
        {
            // Only the stack trace is shown, not the exception message.
            AppUtility.BankflexUtilityImpl?.ShowBankflexAlert("Error", e.StackTrace);
        }
        return map;
    }

    /// <summary>
    /// Three paths. Template transfers only revalidate. When there is no contract, or the contract
    /// is "Indicative" and a payment currency is set, the server is asked for commission. When a
    /// contract number is chosen, amounts are computed locally from the contract's row.
    /// </summary>
    public async void GetCommissionAndEquivalentAmount(IList<BFDictionary<string, string>>? parsedResponse = null)
    {
        // Cleared on every call; only the contract path can set it again.
        vm.IsContractLimitExceed = false;
        if (isAmountBeingEdited)
        {
            isAmountBeingEdited = false;
        }

        // Blocks a second request while one is pending. The flag is set just before the await at
        // 169 and cleared by the result handler.
        if (isCommissionBeingRetrieved)
        {

            return;
        }

        if (vm.IsFromTemplate)
        {
            vm.IsButtonEnable = ValidateForm();
            return;
        }

        if (!vm.HasContractNumber || (vm.HasContractNumber && "Indicative".Equals(vm.ContractsNumber.Value) && !string.IsNullOrEmpty(vm.PaymentCurrency.Value)))
        {
            vm.TransferFee = "0";
            // With any input missing, or the amount disabled, no request is sent and only the
            // loader is hidden.
            if (string.IsNullOrEmpty(vm.DebitAmount.Value) || string.IsNullOrEmpty(vm.TransferFromItemSelected.OptionText) || string.IsNullOrEmpty(vm.TransferToItemSelected.OptionText) || !vm.IsAmountEnable)
            {
                AppUtility.BankflexUtilityImpl?.HideLoader();
            }
            else
            {
                BFDictionary<string, string> dr2 = new BFDictionary<string, string>();
                dr2 = vm.AllAccountList.Where(i => i["1031"].Equals(vm.TransferToItemSelected.AccountNumber)).FirstOrDefault();
                ObservableCollection<Dictionary<string, string>> interAccountMap = new ObservableCollection<Dictionary<string, string>>();
                Dictionary<string, string> interAccountMapRow = new Dictionary<string, string>();
                vm.TransferAmount = vm.DebitAmount.Value.ToString() + " " + vm.PaymentCurrency.Value;
                interAccountMapRow.Add("1017", "62");
                interAccountMapRow.Add("1253", "INTER_ACCOUNT_TRANSFER");
                interAccountMapRow.Add("1036", vm.DebitAmount.Value.ToString());
                // The request currency is the payment currency when currency choice is shown;
                // otherwise it is the source account's currency.
                interAccountMapRow.Add("1731", vm.ShowCurrency ? vm.PaymentCurrency.Value : vm.TransferFromItemSelected.Currency);
                interAccountMapRow.Add("1317", dr2["1634"]);
                interAccountMapRow.Add("1078", vm.TransferFromItemSelected.AccountNumber);
                interAccountMapRow.Add("1754", vm.TransferFromItemSelected.Currency);
                interAccountMapRow.Add("2309", vm.TransferToItemSelected.Currency);
                interAccountMap.Add(interAccountMapRow);
                isCommissionBeingRetrieved = true;
                AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
                // The awaited service result goes straight to the handler, which fills the view
                // model and releases the flag.
                NativeMBGetCommissionAmountIATResult(await AppUtility.WebServiceManager.NativeMBGetCommissionAndEquivalentAmountAsync(interAccountMap));
            }
        }
        else if (!string.IsNullOrEmpty(vm.ContractsNumber.Value))
        {
            // The contract row is found by matching its 1127 value to the chosen contract number.
            BFDictionary<string, string>? selectedAccountList = vm.AllContractDBList.Where(x => x["1127"].Equals(vm.ContractsNumber.Value)).FirstOrDefault();
            // If no contract row is found, both priorities stay 0. The multiply branch then runs,
            // and the rate fields keep their earlier values.
            int highPriority = 0;
            int lowPriority = 0;
            if (selectedAccountList != null)
            {
                vm.BuyRateCurrency = selectedAccountList["2373"];
                vm.SellRateCurrency = selectedAccountList["2374"];
                vm.ExchangeRate = selectedAccountList["1071"];
                vm.BuyRate = selectedAccountList["1044"];
                vm.SellRate = selectedAccountList["1045"];
                vm.HighPriorityCurr = selectedAccountList["1592"];
                vm.LowPriorityCurr = selectedAccountList["1591"];
                vm.HashData = selectedAccountList["1554"];
                highPriority = Convert.ToInt32(selectedAccountList["2492"]);
                lowPriority = Convert.ToInt32(selectedAccountList["2493"]);
            }
            vm.IsCrossCurrency = true;

            vm.IsShowSummary = true;
            decimal equvAmount = 0.0M;

            // The currency priority decides the direction of conversion. For example, with
            // priorities 1 and 2, amount 100 and rate 4, the result is 100 / 4 = 25. With 2 and 1
            // it is 100 * 4 = 400.
            if (highPriority < lowPriority)
            {
                equvAmount = AppUtility.TryCastToDecimal(vm.DebitAmount.Value) / AppUtility.TryCastToDecimal(vm.ExchangeRate);
            }
            else
            {
                equvAmount = AppUtility.TryCastToDecimal(vm.DebitAmount.Value) * AppUtility.TryCastToDecimal(vm.ExchangeRate);
            }
            // A debit above the `SellRate` value (say 1500 against 1000) flags the contract limit,
            // and `ValidateForm` then disables the button.
            if (!string.IsNullOrEmpty(vm.SellRate))
            {
                if (AppUtility.TryCastToDecimal(vm.DebitAmount.Value) > AppUtility.TryCastToDecimal(vm.SellRate))
                {
                    vm.IsContractLimitExceed = true;
                }
                else
                {
                    vm.IsContractLimitExceed = false;
                }
            }
            // The transfer amount shows "0.00" when the contract has no `SellRate`.
            vm.TransferAmount = AppUtility.ConvertAmountToCurrencySpecific(string.IsNullOrEmpty(vm.SellRate) ? "0.00" : vm.DebitAmount.Value, vm.SellRateCurrency);
            vm.EquivalentAmount = equvAmount.ToString();
            // The invariant-culture string keeps the decimal point before currency formatting.
            vm.EquiAmount = AppUtility.ConvertAmountToCurrencySpecific(string.IsNullOrEmpty(equvAmount.ToString(CultureInfo.InvariantCulture)) ? "0.00" : equvAmount.ToString(CultureInfo.InvariantCulture), vm.BuyRateCurrency);
            // Produces text like "1 <low> = <rate> <high>", using the contract's priority
            // currencies.
            vm.DisplayRateConversion = string.Format("{0} = {1} {2}", AppUtility.ConvertAmountToCurrencySpecific("1", vm.LowPriorityCurr), vm.ExchangeRate, vm.HighPriorityCurr);
            vm.TotalDebitAmount = AppUtility.ConvertAmountToCurrencyWithRoundOff(equvAmount.ToString(), vm.BuyRateCurrency);
            AppUtility.BankflexUtilityImpl?.HideProgressBarAfterDelay();
        }
        vm.IsButtonEnable = ValidateForm();
    }

    /// <summary>
    /// Handles the commission response. It reads the row whose 1017 is "102" into the view model.
    /// The finally block revalidates and hides the loader on every exit, including the early
    /// return.
    /// </summary>
    public void NativeMBGetCommissionAmountIATResult(IList<BFDictionary<string, string>> rlist)
    {
        // Released first, so a later amount change can request again even if this response fails.
        isCommissionBeingRetrieved = false;
        IList<BFDictionary<string, string>>? parsedResponse = rlist;

        try
        {
            if (!vm.HasException(parsedResponse))
            {
                if (parsedResponse.Any(x => x["1017"].Equals("102")))
                {
                    BFDictionary<string, string> IAT_DATA = parsedResponse.First(x => x["1017"].Equals("102"));
                    vm.ExchangeRate = IAT_DATA["1071"];
                    vm.HighPriorityCurr = IAT_DATA["1561"];
                    vm.LowPriorityCurr = IAT_DATA["1562"];
                    vm.EquivalentAmountForReceiver = IAT_DATA["1732"];
                    // The amount pairs are chosen by currency. If the transfer currency equals the
                    // transaction currency, 1755 and 1073 are used. If the source currency differs
                    // from it, 1073 and 1072 are used. Otherwise the earlier values stay.
                    if (vm.TransferCurrency.Value == vm.TransactionCurrency)
                    {
                        vm.TransferAmount = AppUtility.ConvertAmountToCurrencySpecific(string.IsNullOrEmpty(IAT_DATA["1755"]) ? "0.00" : IAT_DATA["1755"], IAT_DATA["1731"]);
                        vm.EquiAmount = AppUtility.ConvertAmountToCurrencySpecific(string.IsNullOrEmpty(IAT_DATA["1073"]) ? "0.00" : IAT_DATA["1073"], IAT_DATA["1086"]);
                        vm.EquivalentAmount = IAT_DATA["1073"];
                    }
                    else if (vm.SourceAccountCurrency != vm.TransactionCurrency)
                    {
                        vm.TransferAmount = AppUtility.ConvertAmountToCurrencySpecific(string.IsNullOrEmpty(IAT_DATA["1073"]) ? "0.00" : IAT_DATA["1073"], IAT_DATA["1086"]);
                        vm.EquiAmount = AppUtility.ConvertAmountToCurrencySpecific(string.IsNullOrEmpty(IAT_DATA["1072"]) ? "0.00" : IAT_DATA["1072"], IAT_DATA["1085"]);
                        vm.EquivalentAmount = IAT_DATA["1072"];
                    }
                    vm.DestinationBranchCode = IAT_DATA["1317"];
                    vm.TotalDebitAmount = AppUtility.ConvertAmountToCurrencyWithRoundOff(IAT_DATA["1132"], IAT_DATA["1085"]);
                    // Cross-currency means the 1085 and 1086 currencies differ; this toggles the
                    // rate display.
                    vm.IsCrossCurrency = !IAT_DATA["1085"].Equals(IAT_DATA["1086"]);
                    if (vm.IsCrossCurrency == true)
                    {
                        vm.isShowRate = true;
                        vm.isCrossCurr = true;
                    }
                    else
                    {
                        vm.isShowRate = false;
                        vm.isCrossCurr = false;
                    }

                    vm.BuyRate = IAT_DATA["1073"];
                    vm.SellRate = IAT_DATA["1072"];
                    vm.BuyRateCurrency = IAT_DATA["1086"];
                    vm.SellRateCurrency = IAT_DATA["1085"];
                    vm.IsShowSummary = true;
                    vm.DisplayRateConversion = string.Format("{0} = {1}", AppUtility.ConvertAmountToCurrencySpecific("1", vm.LowPriorityCurr), AppUtility.ConvertExchangeRateToCurrencySpecific(IAT_DATA["1071"], vm.HighPriorityCurr));
                    vm.ServiceLimitError = false;
                    return;
                }
            }

            // A response with no exception and no "102" row changes nothing beyond the finally
            // block.
            if (vm.HasException(parsedResponse))
            {
                Utility.CheckForException(parsedResponse, this);
            }
        }
        finally
        {
            vm.IsButtonEnable = ValidateForm();
            AppUtility.BankflexUtilityImpl?.HideLoader();
        }
    }
    #endregion

    /// <summary>
    /// Clears amount, contract and rate fields so a new selection starts clean, then revalidates.
    /// The validation result is discarded here.
    /// </summary>
    private void ClearDetails()
    {
        vm.isShowRate = false;
        vm.DebitAmount.Value = string.Empty;
        vm.ContractsNumber.Value = string.Empty;
        vm.IsFeeVisible = false;
        vm.isCrossCurr = false;
        vm.ExchangeRate = string.Empty;
        vm.EquiAmount = string.Empty;
        ValidateForm();
    }

    #region Promo Code event
    /// <summary>
    /// Removes every character except ASCII letters, digits and whitespace, then marks codes
    /// shorter than 15 as invalid. For example, "AB-12" becomes "AB12", which is length 4 and so
    /// invalid. An empty code leaves the flag unchanged.
    /// </summary>
    private void PromoCode_TextChanged(object sender, EventArgs e)
    {
        Regex rg = new Regex("[^a-zA-Z0-9\\s]");
        if (!string.IsNullOrEmpty(vm.PromoCode.Value))
        {
            if (rg.IsMatch(vm.PromoCode.Value))
            {
                vm.PromoCode.Value = rg.Replace(vm.PromoCode.Value.ToString(), String.Empty);
            }
            if (vm.PromoCode.Value.Length < 15)
            {
                vm.PromoCode.IsNotValid = true;
            }
            else
            {
                vm.PromoCode.IsNotValid = false;
            }
        }
    }
    #endregion

    #region Common Functions Used for Validation

    /// <summary>
    /// Sets each field's invalid flag and combines them with the extra rules into one result. The
    /// result is written to both `IsButtonEnable` and `IsInputTransparent` and then returned.
    /// </summary>
    private bool ValidateForm()
    {
        bool proceed = true;
        vm.TransferFrom.IsNotValid = string.IsNullOrEmpty(vm.TransferFrom.Value) ? true : false;
        vm.TransferTo.IsNotValid = string.IsNullOrEmpty(vm.TransferTo.Value) ? true : false;
        vm.DebitAmount.IsNotValid = AppUtility.ValidateAmount(vm.DebitAmount.Value);
        vm.ContractsNumber.IsNotValid = string.IsNullOrEmpty(vm.ContractsNumber.Value) ? true : false;
        vm.Notes.IsNotValid = string.IsNullOrEmpty(vm.Notes.Value) ? true : false;

        // Cross-currency transfers that are not from a template need an exchange rate, which comes
        // from the commission response or the contract.
        if (!vm.TransferFromItemSelected.Currency.Equals(vm.TransferToItemSelected.Currency) && !vm.IsFromTemplate)
        {
            proceed = !string.IsNullOrEmpty(vm.ExchangeRate);
        }

        if (vm.IsFutureDated || vm.IsRecurringTransfer)
        {
            proceed = proceed && RecurringControl.StartRecurringDate != null;
        }

        if (vm.IsRecurringTransfer)
        {
            if (vm.FrequencyItemSelected != null)
            {
                vm.Frequency.IsNotValid = string.IsNullOrEmpty(vm.FrequencyItemSelected.OptionValue) ? true : false;
            }

            // An end date before the start date shows an alert on the main thread and blocks the
            // form. Every validation run while the dates stay in this order raises the alert
            // again.
            if (RecurringControl.IsNoEndVisible == false && RecurringControl.EndRecurringDate < RecurringControl.StartRecurringDate)
            {
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    await AppUtility.BankflexUtilityImpl?.ShowBankflexAlert(AppUtility.GetResouceValueForChannel("bankflex"),
                        BankFlexResx.startdt_enddt_comparision_error, BankFlexResx.btnOk, null, null, true, true, null, "RECURRING_DATE_ERROR")!;
                });
                proceed = false;
            }
            // Recurring transfers also need a valid frequency and both dates.
            proceed = proceed && !vm.Frequency.IsNotValid && RecurringControl.StartRecurringDate != null && RecurringControl.EndRecurringDate != null;
        }

        if (vm.HasContractNumber)
        {
            proceed = proceed && !vm.ContractsNumber.IsNotValid;
        }

        // An exceeded contract limit blocks the form whatever the other checks found.
        if (vm.IsContractLimitExceed == true)
        {
            proceed = false;
        }

        // The field flags and `proceed` must all pass. One assignment drives both the button and
        // input transparency.
        vm.IsInputTransparent = vm.IsButtonEnable = !vm.TransferFrom.IsNotValid && !vm.TransferTo.IsNotValid && !vm.DebitAmount.IsNotValid && !vm.Notes.IsNotValid && proceed;

        return vm.IsButtonEnable;
    }

    #endregion

    #region Common Methods used for Button click event
    /// <summary>
    /// Dispatches navigation to the review page on the main thread.
    /// </summary>
    private void Button_Clicked(object sender, EventArgs e)
    {
        MainThread.BeginInvokeOnMainThread(async () =>
        {
            MoveToReviewPage();
        });
    }
    #endregion

    #region Template Creation

    /// <summary>
    /// Builds a template-save request from the same payment map used for a transfer. The extra
    /// 1017/1235 entries, and 1304 (the map's "Immediate" replaced), mark it as an inter-account transfer template.
    /// </summary>
    public async void PerformTemplateCreation()
    {
        // The loader stays up until `NativeMBCreateFavoriteResult` handles the response.
        AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
        ObservableCollection<Dictionary<string, string>> req = new ObservableCollection<Dictionary<string, string>>();
        Dictionary<string, string> row1 = new Dictionary<string, string>();
        // The `BFDictionary` returned by `createPaymentMap` replaces the empty dictionary, so the
        // template carries every payment field.
        row1 = createPaymentMap();
        // `Add` is safe here because `createPaymentMap` never sets 1017.
        row1.Add("1017", "62");
        row1["1304"] = "TRANSFER";
        row1.Add("1235", "INTER_ACCOUNT_TRANSFER");
        req.Add(row1);

        // Sent as a one-row request, and the awaited result goes to the favorite-creation handler.
        NativeMBCreateFavoriteResult(await AppUtility.WebServiceManager.NativeMBCreateFavoriteAsync(req));
    }
    #endregion
}
