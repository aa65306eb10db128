/*
 * Looks up a bill's invoice details once the consumer number loses focus and fills the payment
 * form from the reply. The focus handler picks GetInvoiceAdditionalDetails or
 * GetInvoiceAdditionalDetailsWithAmount by the InvoiceValidation mode; both build one request
 * record, await the web service and pass the reply to
 * NativeMBGetInvoiceAdditionalDetailsByMerchantIdResult. That handler either turns a returned
 * error code into display text through a second service call, or hands the reply to
 * ProcessMerchantIdCall. ProcessMerchantIdCall copies consumer name, amount and currency into the
 * view model and may start the commission lookup. The shared flags isInvoiceBeingRetrieved and
 * isInvoiceServiceCalled keep requests from overlapping.
 */
using LorvaVel.Corporate.Behaviors;
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.CustomControl;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.ViewModel;
using LorvaVel.Corporate.Views;
using LorvaVel.Corporate.Views.BillPayment;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;
using CommunityToolkit.Maui.Core.Extensions;
using CommunityToolkit.Maui.Extensions;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Media;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using static System.Runtime.InteropServices.JavaScript.JSType;

namespace LorvaVel.Corporate.Views.BillPayment;

public partial class BillPaymentMerchantInfo : ContentPage, IQueryAttributable
{
    /// <summary>
    /// Chooses the lookup by mode. Mode "3" with an amount already typed sends the amount too.
    /// Modes other than "3" and "4" look up without an amount, but only when no lookup is pending
    /// and the amount is not predefined. Otherwise the previous invalid-invoice message is cleared,
    /// so mode "4" never starts a lookup from here.
    /// </summary>
    public void txtConsumerNumberEducation_Unfocused(object sender, FocusEventArgs e)
    {
        if (vm.InvoiceValidation == "3" && !string.IsNullOrEmpty(vm.DebitAmount.Value))
        {
            GetInvoiceAdditionalDetailsWithAmount();
        }
        else
        {
            if (vm.InvoiceValidation != "3" && vm.InvoiceValidation != "4" && !isInvoiceServiceCalled && !vm.IsPredefinedAmount)
            {
                GetInvoiceAdditionalDetails();
            }
            else
            {
                invalidInvoiceMessage = "";
            }
        }
    }

    /// <summary>
    ///     Gets the invoice additional details.
    ///     Gets the additional details for the specified consumer number. (Without amount)
    /// </summary>
    private async void GetInvoiceAdditionalDetails()
    {
        // A request is already awaiting its reply; the result handler clears this flag, so a
        // second focus change during that time is dropped.
        if (isInvoiceBeingRetrieved)
        {
            return;
        }
        // Waits for a running commission lookup by sleeping in 100 ms steps. hold runs 0..50, so
        // the wait ends after at most 51 steps (about 5.1 seconds) even if the flag never clears.
        if (isCommissionBeingRetrieved)
        {
            int hold = 0;
            do
            {
                Thread.Sleep(100);
                hold++;
            } while (isCommissionBeingRetrieved && hold <= 50);
        }
        btnCreateMerchantInfoClicked = false;
        vm.IsConsumerNameVisible = false;
        // The merchant id joins the two biller values with "±"; for values "A" and "B" it is
        // "A±B".
        string merchantId = Convert.ToString(billerDB["1579"]) + "±" + Convert.ToString(billerDB["1578"]);

        // Sends the request in three cases: a first lookup in a mode other than "3" or "4" with a
        // consumer number; mode "3" with an amount; or mode "6" with a chosen debit currency. The
        // first two cases exclude predefined amounts.
        if ((!isInvoiceServiceCalled && vm.InvoiceValidation != "3" && vm.InvoiceValidation != "4" && !string.IsNullOrEmpty(vm.ConsumerNumber.Value) && !vm.IsPredefinedAmount) || (vm.InvoiceValidation == "3" && !string.IsNullOrEmpty(vm.DebitAmount.Value) && !vm.IsPredefinedAmount) || (vm.InvoiceValidation == "6" && !string.IsNullOrEmpty(vm.SelectedDebitCurrency)))
        {
            // Set before the await so the focus handler does not start another lookup; it is reset
            // when the reply is processed or fails.
            isInvoiceServiceCalled = true;

            AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);

            ObservableCollection <Dictionary<string, string>> listOfTransactions = new ObservableCollection <Dictionary<string, string>>();
            // Key "1200" sends the prefilled prefix joined to the consumer number. "1036" carries
            // the amount only in mode "3". "1043" sends the chosen debit currency in mode "6", or
            // else the pay-from account's currency.
            listOfTransactions.Add(new Dictionary<string, string> { { "1017", "62" }, { "1126", merchantId }, { "1200", vm.PrefilledData + vm.ConsumerNumber.Value }, { "2081", IsCreditCard ? "TRUE" :"false" }, { "1036", vm.InvoiceValidation == "3" ? vm.DebitAmount.Value : string.Empty}, { "1043", vm.InvoiceValidation == "6" ? vm.SelectedDebitCurrency : vm.PayFromItemSelected.Currency == "" ? string.Empty : vm.PayFromItemSelected.Currency } });
            // Marks the request as in flight before awaiting it;
            // NativeMBGetInvoiceAdditionalDetailsByMerchantIdResult clears this flag first thing.
            isInvoiceBeingRetrieved = true;
            NativeMBGetInvoiceAdditionalDetailsByMerchantIdResult(await AppUtility.WebServiceManager.NativeMBGetInvoiceAdditionalDetailsByMerchantIdAsync(listOfTransactions));
        }
        else
        {
            // No lookup was sent, so the prefix is dropped and the form is reset. Billers whose
            // category (value "1578") is listed as needing no template go on to the amount
            // follow-up. Others are cleared unless the mode is "2", which keeps the entered data.
            vm.PrefilledData = "";
            if (billerCategoriesNotRequireTemplate != null && billerCategoriesNotRequireTemplate.Any(x => x.Equals(Convert.ToString(billerDB["1578"]))))
            {
                ExecuteFollowUpAfterAmountChange();
            }
            else if(vm.InvoiceValidation != "2")
            {
                ClearForm();
            }
            AppUtility.DrarariaUtilityImpl?.HideLoader();
        }
}

/// <summary>
///     Gets the invoice additional details WITH the amount.
///     Gets the additional details for the specified consumer number. (WITH amount)
/// </summary>
private async void GetInvoiceAdditionalDetailsWithAmount()
    {
        // Same in-flight guard and bounded commission wait as GetInvoiceAdditionalDetails.
        if (isInvoiceBeingRetrieved)
        {
            return;
        }
        if (isCommissionBeingRetrieved)
        {
            int hold = 0;
            do
            {
                Thread.Sleep(100);
                hold++;
            } while (isCommissionBeingRetrieved && hold <= 50);
        }
        btnCreateMerchantInfoClicked = false;
        vm.IsConsumerNameVisible = false;
        string merchantId = Convert.ToString(billerDB["1579"]) + "±" + Convert.ToString(billerDB["1578"]);

        // Needs a consumer number and an amount. Unlike the no-amount lookup, the mode is not
        // checked here.
        if (!isInvoiceServiceCalled
            && !string.IsNullOrEmpty(vm.ConsumerNumber.Value)
            && !string.IsNullOrEmpty(vm.DebitAmount.Value))
        {
            isInvoiceServiceCalled = true;

            AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);

            ObservableCollection<Dictionary<string, string>> listOfTransactions = [];
            // Differs from the no-amount request only in key "1043", which takes the consumer
            // currency already on the form. "1036" still carries the amount only in mode "3".
            listOfTransactions.Add(new Dictionary<string, string> { { "1017", "62" }, { "1126", merchantId }, { "1200", vm.PrefilledData + vm.ConsumerNumber.Value }, { "2081", IsCreditCard ? "TRUE" : "false" }, { "1036", vm.InvoiceValidation == "3" ? vm.DebitAmount.Value : string.Empty }, { "1043", vm.ConsumerCurrency.Value } });
            isInvoiceBeingRetrieved = true;
            var response = await AppUtility.WebServiceManager.NativeMBGetInvoiceAdditionalDetailsByMerchantIdAsync(listOfTransactions);
            NativeMBGetInvoiceAdditionalDetailsByMerchantIdResult(response);
        }
        else
        {
            // Nothing was sent; only the prefix is reset and the loader hidden, and the form is
            // kept.
            vm.PrefilledData = "";
            AppUtility.DrarariaUtilityImpl?.HideLoader();
        }
    }

/// <summary>
/// Returns the form to its empty, unvalidated state: amount and consumer number emptied,
/// cross-currency and fee display off, currency picker hidden, and the submit button greyed with
/// the "whiteThree" colour.
/// </summary>
private void ClearForm()
    {
        vm.IsButtonEnable = false;
        vm.IsInputTransparent = false;
        isInvoiceValid = false;
        vm.DebitAmount.Value = "";
        vm.TransferFeeVisible = false;
        vm.isCrossCurr = false;
        vm.ConsumerNumber.Value = string.Empty;
        ddlCurrency.IsVisible = false;
        vm.CurrencySymbolToShow = false;
        bttnCreateMerchantInfo.BackgroundColor = (Color)AppUtility.MergedDictionaries["Colors"]["whiteThree"];
    }

    /// <summary>
    /// Entry point for the invoice reply. It first releases the in-flight guard so later lookups
    /// can run.
    /// </summary>
    public void NativeMBGetInvoiceAdditionalDetailsByMerchantIdResult(IList<BFDictionary<string, string>> rsList)
    {
        isInvoiceBeingRetrieved = false;
        var parsedResponse = rsList;

        // Records typed "39" or "1018" may carry an error code in "2249". If the first such record
        // has one, its text is fetched instead of processing the reply. Otherwise, even with such
        // records present, the reply goes to ProcessMerchantIdCall.
        if (parsedResponse.Any(x => "39".Equals(x["1017"]) || "1018".Equals(x["1017"])))
        {
            var first = parsedResponse.FirstOrDefault(x => "39".Equals(x["1017"]) || "1018".Equals(x["1017"]));
            if (first != null && first.ContainsKey("2249") && !string.IsNullOrEmpty(first["2249"]))
            {
                GetErrorTextFromErrorCode(first["2249"]);
                return;
            }
            else
            {
                ProcessMerchantIdCall(parsedResponse);
                return;
            }
        }
        else
        {
            ProcessMerchantIdCall(parsedResponse);
        }
    }

    /// <summary>
    /// Asks the service for the text of an error code in the "General" group. The loader stays
    /// shown until NativeMBRetrieveErrorCodeTextResult hides it.
    /// </summary>
    private async void GetErrorTextFromErrorCode(string erroCode)
    {
        ObservableCollection<Dictionary<string, string>> listOfTransactions = new ObservableCollection<Dictionary<string, string>>();
        listOfTransactions.Add(new Dictionary<string, string> { { "1017", "62" }, { "2249", erroCode }, { "2546", "General" } });
        // Blocks new invoice lookups again while the error text is fetched.
        isInvoiceBeingRetrieved = true;
        NativeMBRetrieveErrorCodeTextResult(await AppUtility.WebServiceManager.NativeMBRetrieveErrorCodeTextAsync(listOfTransactions));
    }

    public void NativeMBRetrieveErrorCodeTextResult(IList<BFDictionary<string, string>> rsList)
    {
        isInvoiceBeingRetrieved = false;
        var parsedResponse = rsList;

        // The outcome is checked here on the calling thread, and the view model updates are then
        // queued on the main thread.
        var stat = Common.Utility.CheckForException(parsedResponse, this);
        MainThread.BeginInvokeOnMainThread(() =>
        {
            if (stat)
            {
                // The text comes from the first record typed "181": "2500" when the device
                // language is Khmer ("km"), "2499" otherwise. If the reply succeeded but has no
                // such record, the previous validation text stays.
                if (parsedResponse.Any(x => "181".Equals(x["1017"])))
                {
                    var first = parsedResponse.FirstOrDefault(x => "181".Equals(x["1017"]));
                    if (first != null)
                    {
                        var deviceCulture = AppUtility.DEVICE_CULTURE.TwoLetterISOLanguageName;
                        vm.InvoiceValidationText = deviceCulture.Equals("km") ? first["2500"] : first["2499"];
                    }
                }
            }
            else
            {
                vm.InvoiceValidationText = DraraRiaResx.general_error_message;
            }

            // Reset so the next focus change can retry the lookup. The invoice is marked invalid
            // and the message shown before the form is revalidated.
            isInvoiceServiceCalled = false;
            isInvoiceValid = false;
            vm.IsInvoiceValidationVisibile = true;
            ValidateForm();
            
            AppUtility.DrarariaUtilityImpl?.HideLoader();
        });
    }

    /// <summary>
    /// Process NativeMBGetInvoiceAdditionalDetailsByMerchantId API- 39/128
    /// </summary>
    private void ProcessMerchantIdCall(IList<BFDictionary<string, string>> parsedResponse)
    {
        // Handles only replies that pass the shared exception check; a failing reply goes to the
        // general-error branch at the end.
        if (Common.Utility.CheckForException(parsedResponse, this))
        {
            try
            {
                // A record typed "39" means no invoice details were returned; that branch only
                // shows the consumer name area and hides the loader.
                if (!parsedResponse.Any(x => x["1017"].Equals("39")))
                {
                    var isInvoicevalidationLogicToBeExecuted = false;
                    if (parsedResponse.Any(x => x["1017"].Equals("128")))
                    {
                        // The first record typed "128" holds the invoice details and is kept in
                        // emaResponseDB for later steps.
                        emaResponseDB = parsedResponse.First(x => x["1017"].Equals("128"));
                        // Status "05" or "84" in "2058" rejects the invoice. The reason text from
                        // "1983" is shown in an alert and the form is cleared.
                        if("05".Equals(emaResponseDB["2058"]) || "84".Equals(emaResponseDB["2058"]))
                        {
                            AppUtility.DrarariaUtilityImpl?.HideLoader();
                            AppUtility.DrarariaUtilityImpl?.ShowDrarariaAlert(DraraRiaResx.label_information, emaResponseDB["1983"], DraraRiaResx.btnCapitalOK, null, null, true, true);
                            ClearForm();
                        }
                        else
                        {
                            isInvoiceValid = true;
                            invalidInvoiceMessage = "";
                            // The consumer name falls back to the typed consumer number when
                            // "1149" is empty. The overpaid amount defaults to "0.00" when "2006"
                            // is missing or empty.
                            vm.ConsumerName = !string.IsNullOrEmpty(emaResponseDB["1149"]) ? emaResponseDB["1149"] : vm.ConsumerNumber.Value;
                            vm.IsConsumerNameVisible = !string.IsNullOrEmpty(vm.ConsumerName);
                            vm.BillReferenceNo = emaResponseDB.ContainsKey("2552") ?emaResponseDB["2552"]: string.Empty;
                            vm.OverpaidAmountVisible = emaResponseDB.ContainsKey("2006") && !string.IsNullOrEmpty(emaResponseDB["2006"]);
                            vm.OverpaidAmount = emaResponseDB.ContainsKey("2006") && !string.IsNullOrEmpty(emaResponseDB["2006"]) ? emaResponseDB["2006"] : "0.00";

                            // The returned amount "1980" is applied unless this reply belongs to a
                            // repeat instruction; calledforRepeat is reset below, so the skip
                            // lasts for one reply only.
                            if (!calledforRepeat && !string.IsNullOrEmpty(emaResponseDB["1980"]))
                            {
                                string amt = emaResponseDB["1980"];
                                // For a fixed KHR amount the fraction is dropped when exactly two
                                // parts remain. "12500.00" becomes "12500"; "12500." splits into
                                // one part and is left as is.
                                if (!vm.IsAmountEnable && "KHR".Equals(emaResponseDB["1043"], StringComparison.InvariantCultureIgnoreCase))
                                {
                                    string[] amtValue = amt.Split(new string[] { "." }, StringSplitOptions.RemoveEmptyEntries);
                                    if (amtValue.Length == 2)
                                    {
                                        amt = amtValue[0];
                                    }
                                }
                                // The decimal-places behavior is taken off the "customAmount"
                                // entry while the amount is written, so it does not react to this
                                // programmatic value, and it is put back afterwards. If several
                                // match, only the last one found is detached.
                                FormattedAmountEntry? amtEntry = this.txtDebitAmount.FindByName<FormattedAmountEntry>("customAmount");
                                AmountWithDecimalPlacesBehaviorNew behavior = null;
                                if (amtEntry != null && amtEntry.Behaviors != null)
                                {
                                    foreach (Behavior behaviorLoop in amtEntry.Behaviors)
                                    {
                                        if (behaviorLoop is AmountWithDecimalPlacesBehaviorNew)
                                        {
                                            behavior = behaviorLoop as AmountWithDecimalPlacesBehaviorNew;
                                        }
                                    }
                                    if (behavior != null)
                                    {
                                        amtEntry.Behaviors.Remove(behavior);
                                    }
                                }

                                // Parsing and printing with the invariant culture always writes
                                // "." as the decimal separator, whatever the device culture.
                                vm.DebitAmount.Value = AppUtility.TryCastToDecimal(amt).ToString(System.Globalization.CultureInfo.InvariantCulture);
                                if (amtEntry != null && behavior != null)
                                {
                                    amtEntry.Behaviors.Add(behavior);
                                }
                            }
							isInvoiceServiceCalled = false;
                            calledforRepeat = false;

                            // In mode "3" the user's chosen currency is kept; in other modes the
                            // invoice currency "1043" replaces it. If no currency results, the
                            // currency picker is shown and filled.
                            if (vm.InvoiceValidation != "3")
                            {
                                vm.ConsumerCurrency.Value = emaResponseDB["1043"];
                            }
                            if (string.IsNullOrEmpty(vm.ConsumerCurrency.Value))
                            {
                                ddlCurrency.IsVisible = true;
                                BindCurrencyDropDown();
                            }

                            // Takes the equivalent amount and currency from the bundle entry in
                            // the consumer currency. SingleOrDefault requires at most one such
                            // entry.
                            if (!string.IsNullOrEmpty(vm.ConsumerCurrency.Value) && vm.EquivalentDataBundle != null && vm.EquivalentDataBundle.Any((x) => x["1043"].Equals(vm.ConsumerCurrency.Value)))
                            {
                                vm.EquiUSDAmount = vm.EquivalentDataBundle.Where((x) => x["1043"].Equals(vm.ConsumerCurrency.Value)).Select<BFDictionary<string,string>,string>((m)=> m["1036"]).SingleOrDefault();
                                vm.EquiUSDCurrency = vm.EquivalentDataBundle.Where((x) => x["1043"].Equals(vm.ConsumerCurrency.Value)).Select<BFDictionary<string, string>, string>((m) => m["1043"]).SingleOrDefault();
                            }

                            // The currency symbol comes from CurrencySymbolMap, or is empty when
                            // there is no currency or it is unmapped; the symbol is shown only if
                            // non-empty.
                            vm.SourceAccountCurrency = !string.IsNullOrEmpty(vm.ConsumerCurrency.Value)
                                       ? vm.CurrencySymbolMap.ContainsKey(vm.ConsumerCurrency.Value)
                                             ? vm.CurrencySymbolMap[vm.ConsumerCurrency.Value]
                                         : string.Empty
                                       : string.Empty;
                            vm.CurrencySymbolToShow = vm.SourceAccountCurrency.Length > 0;
                            vm.PredefinedAmountCurrency = !string.IsNullOrEmpty(vm.ConsumerCurrency.Value)
                                       ? vm.CurrencySymbolMap.ContainsKey(vm.ConsumerCurrency.Value)
                                             ? vm.CurrencySymbolMap[vm.ConsumerCurrency.Value]
                                         : string.Empty
                                       : string.Empty;
                            // The decimal places used for amount entry follow the consumer
                            // currency.
                            AppUtility.DecimalPlacesRequired = AppUtility.decimalPlacesRequiredFn(vm.ConsumerCurrency.Value);

                            // When the amount is still empty and user amounts are allowed (value
                            // "3"), the amount starts at "0", again written with the behavior
                            // detached.
                            if (string.IsNullOrEmpty(vm.DebitAmount.Value) && UserAmtAllowed.Equals("3"))
                            {
                                FormattedAmountEntry? amtEntry = this.txtDebitAmount.FindByName<FormattedAmountEntry>("customAmount");
                                AmountWithDecimalPlacesBehaviorNew behavior = null;
                                if (amtEntry != null && amtEntry.Behaviors != null)
                                {
                                    foreach (Behavior behaviorLoop in amtEntry.Behaviors)
                                    {
                                        if (behaviorLoop is AmountWithDecimalPlacesBehaviorNew)
                                        {
                                            behavior = behaviorLoop as AmountWithDecimalPlacesBehaviorNew;
                                        }
                                    }
                                    if (behavior != null)
                                    {
                                        amtEntry.Behaviors.Remove(behavior);
                                    }
                                }
                                vm.DebitAmount.Value = "0";
                                if (amtEntry != null && behavior != null)
                                {
                                    amtEntry.Behaviors.Add(behavior);
                                }
                            }

                            // Equivalent to: the amount is non-empty, or the mode is "3". In that
                            // case the commission lookup starts and the loader is left for that
                            // flow to hide.
                            if (!(string.IsNullOrEmpty(Convert.ToString(vm.DebitAmount.Value)) && vm.InvoiceValidation != "3"))
                            {
                                isInvoicevalidationLogicToBeExecuted = true;
                                GetCommissionAndEquivalentAmount();
                            }
                        }

                        // A repeat instruction overrides the amount with its saved "1036" value.
                        // This runs after both the rejected and the accepted outcome.
                        if (RepeatInstructionDB is not null)
                        {
                            FormattedAmountEntry? amtEntry = this.txtDebitAmount.FindByName<FormattedAmountEntry>("customAmount");
                            AmountWithDecimalPlacesBehaviorNew behavior = null;
                            if (amtEntry != null && amtEntry.Behaviors != null)
                            {
                                foreach (Behavior behaviorLoop in amtEntry.Behaviors)
                                {
                                    if (behaviorLoop is AmountWithDecimalPlacesBehaviorNew)
                                    {
                                        behavior = behaviorLoop as AmountWithDecimalPlacesBehaviorNew;
                                    }
                                }
                                if (behavior != null)
                                {
                                    amtEntry.Behaviors.Remove(behavior);
                                }
                            }
                            vm.DebitAmount.Value = RepeatInstructionDB["1036"];
                            if (amtEntry != null && behavior != null)
                            {
                                amtEntry.Behaviors.Add(behavior);
                            }
                        }

                        if (billPaymentMerchantFieldValidationList != null)
                        {
                            // For each limit entry in the consumer currency the limit text is
                            // rebuilt, so the last match wins. For example, MinAmount 10,
                            // MaxAmount 500 and USD give "10 USD - 500 USD".
                            foreach (BillPaymentMerchantFieldValidationListModel bill in billPaymentMerchantFieldValidationList)
                            {
                                if (!string.IsNullOrWhiteSpace(vm.ConsumerCurrency.Value) &&
                                !string.IsNullOrWhiteSpace(bill.Currency) &&
                                vm.ConsumerCurrency.Value.Equals(bill.Currency))
                                {
                                    vm.IsTransLimitVisible = false;
                                    vm.TransLimit = $"{bill.MinAmount} {bill.Currency} - {bill.MaxAmount} {bill.Currency}";
                                }
                            }
                        }

                        // The loader is hidden here only when no commission lookup was started.
                        if (!isInvoicevalidationLogicToBeExecuted)
                        {
                            AppUtility.DrarariaUtilityImpl?.HideLoader();
                        }
                    }
                    else
                    {
                        // With no "128" record the amount cannot be edited, and input is
                        // re-enabled.
                        vm.IsAmountEnable = false;
                        vm.IsInputTransparent = false;
                        AppUtility.DrarariaUtilityImpl?.HideLoader();
                    }
                }
                else
                {
                    vm.IsConsumerNameVisible = true;
                    vm.IsInputTransparent = false;
                    AppUtility.DrarariaUtilityImpl?.HideLoader();
                }
                // Runs after all successful-reply paths. The finally block resets
                // isInvoiceServiceCalled even if processing throws, so a later focus change can
                // retry.
                ValidateForm();
            }
            finally
            {
                isInvoiceServiceCalled = false;
            }
        }
        else
        {
            // Failed reply: the invoice is marked invalid, the general error is shown, and the
            // guard is reset for a retry.
            isInvoiceServiceCalled = false;
            isInvoiceValid = false;
            vm.IsInvoiceValidationVisibile = true;
            vm.InvoiceValidationText = DraraRiaResx.general_error_message;
            ValidateForm();
            AppUtility.DrarariaUtilityImpl?.HideLoader();
        }
    }

    private void RecurringDate_Unfocused(object sender, FocusEventArgs e)
    {
        // The button state follows ValidateForm's result each time the recurring date loses focus.
        vm.IsButtonEnable = ValidateForm();
    }
}
