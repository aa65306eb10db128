/*
 * Validates the bill-payment creation form, builds keyed request maps for the payment and passes
 * them on to the next step. A button click runs ValidateForm, which calls ValidateAmount, and then
 * checks the selected source account with Utility.ValidateAvailableAccountBalance. After that it
 * either fetches invoice details from the web service or runs ExecuteAfterCheck. ExecuteAfterCheck
 * rebuilds paymentMap through createPaymentMap, builds recurringPayment for scheduled payments and
 * packs both, with the other page data, into paymentBundles before
 * ExecuteCodeAfterAmountLimitCheck2 is queued on the main thread. The view model's
 * IsInputTransparent and IsButtonEnable flags are shared state that the steps set to lock or
 * release the form. PerformCreation separately sends the create-instruction request.
 */
using LorvaVel.Base.Common;
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.ViewModel.BillPayment;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared;
using LorvaVel.Shared.Controls;
using LorvaVel.Shared.Data;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;
using CommunityToolkit.Maui.Alerts;
using CommunityToolkit.Maui.Core.Extensions;
using CommunityToolkit.Maui.Views;
using Microcharts;
using Microcharts.Maui;
using Microsoft.Maui.Controls;
using SkiaSharp;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using static LorvaVel.Base.Common.GlobalSettings;
using static LorvaVel.Base.Common.GlobalSettings.ApplicationConstants;

namespace LorvaVel.Corporate.Views.BillPayment;

public partial class BillPaymentMerchantInfo : ContentPage, IQueryAttributable
{
    /// <summary>
    /// Folds every check into one flag that each later check can only keep or clear, then copies it
    /// to the view model: IsButtonEnable gets the result and IsInputTransparent gets its opposite.
    /// A failed check therefore leaves the form editable with the submit button off. The same flag
    /// is returned, and both the click handler and ExecuteAfterCheck rely on it.
    /// </summary>
    private bool ValidateForm()
    {
        bool value = vm.IsCalendarCancelButtonClicked;
        bool IsWithinLimit = false;
      

        // Pay-from is marked invalid only when an option is selected but its OptionValue is empty;
        // with nothing selected the flag stays false here.
        vm.PayFrom.IsNotValid = vm.PayFromItemSelected != null && string.IsNullOrEmpty(vm.PayFromItemSelected.OptionValue);

        /// validate invoice
        if (vm.InvoiceValidation != ((byte)BillPayment.enumInvoiceValidationActions.NoValidation).ToString())
        {
            // Any invoice-validation mode also requires the earlier invoice lookup
            // (isInvoiceValid) to have succeeded; in both branches a visible invoice-validation
            // message blocks submission.
            IsWithinLimit = !vm.PayFrom.IsNotValid && isInvoiceValid && !vm.IsInvoiceValidationVisibile;
        }
        else
        {
            IsWithinLimit = !vm.PayFrom.IsNotValid && !vm.IsInvoiceValidationVisibile;
        }

        /// validate Amount
        if (vm.IsPredefinedAmount)
        {
            // ValidateAmount returns true for an invalid amount, hence the negation; an empty
            // debit amount also fails here.
            IsWithinLimit = IsWithinLimit && !ValidateAmount()&& vm.DebitAmount.Value != "";
        }

        // When the paying account's currency differs from the consumer currency and the amount is
        // not predefined, an exchange rate must already be present, or the form stays blocked.
        if (vm.PayFromItemSelected != null && !vm.PayFromItemSelected.Currency.Equals(vm.ConsumerCurrency.Value) && !vm.IsPredefinedAmount)
        {
            IsWithinLimit = IsWithinLimit && !string.IsNullOrEmpty(vm.ExchangeRate);
        }

        /// validate StartDate  EndDate
        if (vm.IsRecurringTransfer)
        {
            // A recurring payment needs a frequency option with a non-empty value.
            vm.Frequency.IsNotValid = string.IsNullOrEmpty(vm.FrequencyItemSelected.OptionValue);

            // When IsNoEndVisible is true the end date is not compared with the start date.
            if (!RecurringControl.IsNoEndVisible)
            {
                if (RecurringControl.EndRecurringDate < RecurringControl.StartRecurringDate)
                {
                    // The alert is queued on the main thread and not awaited, so the method goes
                    // on and returns false while the message appears afterwards.
                    Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(async () =>
                    {
                        await AppUtility.DrarariaUtilityImpl?.ShowDrarariaAlert(AppUtility.GetResouceValueForChannel("drararia"), LorvaVel.Shared.Resources.DraraRiaResx.startdt_enddt_comparision_error, LorvaVel.Shared.Resources.DraraRiaResx.btnOk, null, null, true, true, null, "RECURRING_DATE_ERROR");
                    });
                    IsWithinLimit = false;
                }
            }
            // Combines with the earlier result, so a date-order failure set just above stays false
            // through the leading IsWithinLimit.
            IsWithinLimit = IsWithinLimit && !vm.Frequency.IsNotValid && RecurringControl.StartRecurringDate != null && RecurringControl.EndRecurringDate != null;
        }

        vm.IsInputTransparent = !IsWithinLimit;
        vm.IsButtonEnable = IsWithinLimit;

        return IsWithinLimit;
    }

   
    /// <summary>
    /// Returns true when the amount is invalid and leaves the same result in
    /// vm.DebitAmount.IsNotValid. After the basic check from AppUtility.ValidateAmount, each
    /// validation entry whose Currency equals the consumer currency applies an inclusive min/max
    /// range. If several entries match, the last one decides. With min 10 and max 500, an amount of
    /// 250 or 500 passes, and 500.01 fails and sets the range message.
    /// </summary>
    private bool ValidateAmount()
    {
        bool isMatchedWithCurrency = false;
        vm.DebitAmount.IsNotValid = AppUtility.ValidateAmount(vm.DebitAmount.Value);
        if (!vm.DebitAmount.IsNotValid)
        {
            if (billPaymentMerchantFieldValidationList != null)
            {
                foreach (BillPaymentMerchantFieldValidationListModel billPaymentMerchantFieldValidation in billPaymentMerchantFieldValidationList)
                {
                    if (vm.ConsumerCurrency.Value.Equals(billPaymentMerchantFieldValidation.Currency))
                    {
                        isMatchedWithCurrency = true;

                        // Each value starts at zero and stays zero if its conversion throws
                        // ArgumentException, so an unreadable MaxAmount makes every positive
                        // amount fail, and an unreadable MinAmount removes the lower bound for
                        // non-negative amounts.
                        Decimal debitDecimalAmt = default(Decimal); Decimal minAmtDecimal = default(Decimal); Decimal maxAmtDecimal = default(Decimal);

                        try
                        {
                            debitDecimalAmt = AppUtility.TryCastToDecimal(vm.DebitAmount.Value);
                        }
                        catch (ArgumentException e)
                        {
                        }
                        try
                        {
                            minAmtDecimal = AppUtility.TryCastToDecimal(billPaymentMerchantFieldValidation.MinAmount);
                        }
                        catch (ArgumentException e)
                        {
                        }
                        try
                        {
                            maxAmtDecimal = AppUtility.TryCastToDecimal(billPaymentMerchantFieldValidation.MaxAmount);
                        }
                        catch (ArgumentException e)
                        {
                        }

                        if (debitDecimalAmt >= minAmtDecimal && debitDecimalAmt <= maxAmtDecimal)
                        {
                            vm.DebitAmount.IsNotValid = false;
                        }
                        else
                        {
                            vm.DebitAmount.IsNotValid = true;
                            // Uses the entry's own range message when it has one, otherwise the
                            // generic valid-number text.
                            string amountRangeValidationMessg = !String.IsNullOrEmpty(billPaymentMerchantFieldValidation.amountRangeValidationMsgCurr) ? billPaymentMerchantFieldValidation.amountRangeValidationMsgCurr : LorvaVel.Shared.Resources.DraraRiaResx.ENTER_VALID_NUMBER;
                            vm.DebitAmount.ValidationMessage = amountRangeValidationMessg;
                        }
                    }
                }

                // An amount whose currency has no configured range is accepted; with a null list
                // only the basic check counts.
                if (!isMatchedWithCurrency)
                {
                    vm.DebitAmount.IsNotValid = false;
                }
            }
        }
        else
        {
            // The basic check failed: the amount control's message flag is switched off, while
            // IsNotValid stays true and is returned.
            txtDebitAmount.ValidationMessgeToShow = false;
        }

        return vm.DebitAmount.IsNotValid;
    }

    /// <summary>
    /// Builds the bill-payment request map from the selected account record, the view-model fields
    /// and the schedule. The account record is the first entry of applicableAccountDB whose 1031
    /// value equals the selected account number. First() throws when there is none, and like any
    /// other exception here it is caught: a stack-trace alert is started without waiting, and the
    /// map is returned holding only the keys added before the failure.
    /// </summary>
    private BFDictionary<string, string> createPaymentMap()
    {
        BFDictionary<string, string> paymentMap = new BFDictionary<string, string>();
        try
        {

            BFDictionary<string, string> index = new BFDictionary<string, string>();
            index = applicableAccountDB.Where(i => i["1031"].Equals(vm.PayFromItemSelected.AccountNumber)).First();
            // The 1017 entry is added only when no template value is set.
            if (string.IsNullOrEmpty(template))
                paymentMap.Add("1017", "22");

            paymentMap.Add("1910", "false");

            // A template name is stored only when the useTemplate switch is on and a name was
            // entered; otherwise 1436 is still present but empty.
            if (useTemplate.IsToggled && !string.IsNullOrEmpty(vm.TemplateName.Value))
            {
                paymentMap.Add("1436", vm.TemplateName.Value);
            }
            else
            {
                paymentMap.Add("1436", string.Empty);
            }

            paymentMap.Add("1437", "Own");
            paymentMap.Add("1438", "Confirm");
            // These entries copy fields of the matched account record under the request's own
            // keys.
            paymentMap.Add("1078", index["1031"]);
            paymentMap.Add("1446", index["1315"]);
            paymentMap.Add("1447", index["1316"]);
            paymentMap.Add("1079", index["1039"]);
            paymentMap.Add("1083", index["1032"]);
            paymentMap.Add("1451", index["1633"]);
            paymentMap.Add("1064", index["1033"]);
            paymentMap.Add("1439", InstructionId);
            paymentMap.Add("1440", AdhocInstructionId);
            // A non-empty InstructionStatus from the page wins; otherwise the account record's
            // 1105 value is sent.
            paymentMap.Add("1473", !string.IsNullOrEmpty(InstructionStatus) ? InstructionStatus : index["1105"]);
            paymentMap.Add("1450", index["1082"]);
            paymentMap.Add("1448", index["1047"]);
            paymentMap.Add("1760", vm.isCrossCurr ? "TRUE" : "false");
            paymentMap.Add("1067", vm.Notes.Value.Trim());
            paymentMap.Add("1912", vm.Notes.Value.Trim());
            paymentMap.Add("1123", "1123");
            // The amount goes in twice: trimmed as typed, and converted by
            // Utility.ConvertToCultureInvariantAmount.
            paymentMap.Add("1036", vm.DebitAmount.Value.Trim());
            paymentMap.Add("1515", Utility.ConvertToCultureInvariantAmount(vm.DebitAmount.Value));

            // Reads app property 1871 by blocking on the database task. When it equals
            // AppUtility.PhoneBillerCategoryId the consumer currency is sent. Otherwise a
            // predefined amount is sent in the pay-from account's currency and any other amount in
            // the consumer currency.
            string billerAppPropertyValue = AppUtility.GetDatabaseAsync(nameof(createPaymentMap)).Result.CheckAndRetrieveAppProperty("1871", nameof(createPaymentMap));
            if (!string.IsNullOrWhiteSpace(billerAppPropertyValue) && !string.IsNullOrWhiteSpace(AppUtility.PhoneBillerCategoryId) && billerAppPropertyValue.Equals(AppUtility.PhoneBillerCategoryId))
            {
                paymentMap.Add("1216", vm.ConsumerCurrency.Value);
            }
            else
            {
                paymentMap.Add("1216", vm.IsPredefinedAmount ? vm.PayFromItemSelected.Currency : vm.ConsumerCurrency.Value);
            }


            string CurrentDate = AppUtility.CurrentDate;
            DateTime dt;
            // CurrentDate is parsed as yyyyMMdd, and dt stays DateTime.MinValue if it does not
            // parse. The local time of day is then added, so 1298 holds the business date at the
            // current clock time, written as ticks.
            DateTime.TryParseExact(AppUtility.CurrentDate, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out dt);
            TimeSpan ts = DateTime.Now.TimeOfDay;
            // Future-dated single payments and recurring payments share this branch; a
            // future-dated one uses frequency 70 in place of the chosen frequency.
            if (vm.IsRecurringTransfer || vm.IsFutureDated)
            {
                paymentMap.Add("1298", Convert.ToString(dt.AddTicks(ts.Ticks).Ticks));

                paymentMap["1304"] = "Recurring";
                paymentMap["1063"] = "Recurring";
                paymentMap.Add("1307", vm.IsFutureDated ? "70" : vm.FrequencyItemSelected.OptionValue);
                paymentMap.Add("1328", vm.IsFutureDated ? Utility.getFrequencyDetails("70") : Utility.getFrequencyDetails(vm.FrequencyItemSelected.OptionValue));
                paymentMap.Add("1308", vm.IsFutureDated ? "0" : RecurringControl.IsNoEndVisible ? "3" : "1"); // 0-future dated single transfer, 1 - date specified, 3 - never expire
                paymentMap["1309"] = "TRUE";
                // The start date is written twice as ticks and once as display text in MMM dd,yyyy
                // form.
                paymentMap.Add("1302", Convert.ToString(RecurringControl.StartRecurringDate.Ticks));
                paymentMap.Add("1303", Convert.ToString(RecurringControl.StartRecurringDate.Ticks));
                paymentMap.Add("2382", RecurringControl.StartRecurringDate.ToString("MMM dd,yyyy"));
                // End fields depend on the schedule: a future-dated payment ends on its start
                // date, an open-ended one gets zeros and the until-further-notice label, and a
                // dated one gets the end date's ticks and display text.
                if (vm.IsFutureDated)
                {
                    paymentMap.Add("1337", "0"); // since future dated single transfer it is set 0
                    paymentMap.Add("1306", Convert.ToString(RecurringControl.StartRecurringDate.Ticks));
                }
                else if (RecurringControl.IsNoEndVisible)
                {
                    paymentMap.Add("1337", "0");
                    paymentMap.Add("1306", "0");
                    paymentMap.Add("1934", LorvaVel.Shared.Resources.DraraRiaResx.lbl_Until_Further_Notice);
                }
                else
                {
                    paymentMap.Add("1337", Convert.ToString(RecurringControl.EndRecurringDate.Ticks));
                    paymentMap.Add("1306", Convert.ToString(RecurringControl.EndRecurringDate.Ticks));
                    paymentMap.Add("1934", RecurringControl.EndRecurringDate.ToString("MMM dd,yyyy"));
                }
            }
            else
            {
                // Immediate payments carry only the type; no schedule keys are added.
                paymentMap.Add("1063", "Immediate");
            }
            paymentMap.Add("1070", AppUtility.CurrentDate);
            paymentMap.Add("2081", IsCreditCard ? "TRUE" : "false");
            // 1993 joins prefix and consumer number with no separator, while the display copy
            // below puts a space between them.
            paymentMap.Add("1993", vm.PrefilledData + vm.ConsumerNumber.Value);
            paymentMap.Add("CONSUMER_NUMBER_TO_DISPLAY", vm.PrefilledData + " " + vm.ConsumerNumber.Value);
        }
        catch (Exception e)
        {
            AppUtility.DrarariaUtilityImpl?.ShowDrarariaAlert(LorvaVel.Shared.Resources.DraraRiaResx.label_information, e.StackTrace, LorvaVel.Shared.Resources.DraraRiaResx.btnOk);
        }
        return paymentMap;
    }

    /// <summary>
    /// Does nothing while a commission or invoice lookup is still running. ValidateForm overwrites
    /// the flags set just before it. If the form and invoice are valid, the button is disabled, and
    /// if the source account is found and passes the balance check, ExecuteCodeAfterLimitCheck
    /// takes over without the flags being reset here. A failed balance check re-enables the button
    /// and input.
    /// </summary>
    private async void bttnCreateMerchantInfo_Clicked(object sender, EventArgs e)
    {
        if (this.isCommissionBeingRetrieved || isInvoiceBeingRetrieved)
        {
            return;
        }
        vm.IsInputTransparent = true;
        if (ValidateForm() && isInvoiceValid)
        {
            btnCreateMerchantInfoClicked = true;
            vm.IsButtonEnable = false;
            BFDictionary<string, string> sourceAccount = GetSelectedSourceAccount();
            // The balance check gets the account's 1584 value, the culture-invariant transfer
            // amount, sell rate, fee and whether the payment crosses currencies.
            if (sourceAccount != null && Utility.ValidateAvailableAccountBalance(Utility.GetPageForNavigationStack() as ContentPage, sourceAccount["1584"], Utility.ConvertToCultureInvariantAmount(vm.TransferAmount), vm.SellRate, vm.TransferFeeAmount, !vm.ConsumerCurrency.Value.Equals(vm.PayFromItemSelected.Currency)))
            {
                ExecuteCodeAfterLimitCheck();
                return;
            }
            else
            {
                vm.IsButtonEnable = true;
                vm.IsInputTransparent = false;
                return;
            }
        }
        else
        {
            // Only an invalid invoice with a stored message produces an alert; other failures just
            // unlock the form.
            if (!isInvoiceValid && !string.IsNullOrWhiteSpace(invalidInvoiceMessage))
            {
                await AppUtility.DrarariaUtilityImpl?.ShowDrarariaAlert(LorvaVel.Shared.Resources.DraraRiaResx.label_information, invalidInvoiceMessage, LorvaVel.Shared.Resources.DraraRiaResx.btnCapitalOK);
            }
        }
        vm.IsInputTransparent = false;
    }

    /// <summary>
    /// Returns null when no account record matches, unlike the First() lookup in createPaymentMap.
    /// </summary>
    private BFDictionary<string, string> GetSelectedSourceAccount()
    {
        return applicableAccountDB
            .Where(i => i["1031"].Equals(vm.PayFromItemSelected.AccountNumber)).FirstOrDefault();
    }

    /// <summary>
    /// Decides whether invoice details must be fetched first. It fetches them when the consumer
    /// name is empty, the mode is neither NoValidation nor CaptureInvoice, and
    /// categoriesWithDirectInvoiceNumber is non-null and lacks the biller's 1578 value. In that
    /// case the response goes to NativeMBGetInvoiceAdditionalDetailsByMerchantIdResult and the
    /// method stops there. In every other case the payment data is built at once.
    /// </summary>
    private async void ExecuteCodeAfterLimitCheck()
    {
        if (string.IsNullOrEmpty(vm.ConsumerName))
        {
            if (vm.InvoiceValidation != ((byte)BillPayment.enumInvoiceValidationActions.NoValidation).ToString() && vm.InvoiceValidation != ((byte)BillPayment.enumInvoiceValidationActions.CaptureInvoice).ToString())
            {
                if (categoriesWithDirectInvoiceNumber != null && !categoriesWithDirectInvoiceNumber.Contains(Convert.ToString(billerDB["1578"])))
                {
                    // With no consumer number there is nothing to look up, so no request is sent.
                    if (string.IsNullOrEmpty(vm.ConsumerNumber.Value))
                    {
                        return;
                    }
                    AppUtility.DrarariaUtilityImpl?.ShowLoader(LorvaVel.Shared.Resources.DraraRiaResx.loading_msg);
                    ObservableCollection<System.Collections.Generic.Dictionary<string, string>> listMaintenanceInvoiceDtl = new ObservableCollection<System.Collections.Generic.Dictionary<string, string>>();
                    // The request wraps a single map: 1126 takes the biller's 1579 value, 1200 the
                    // prefixed consumer number, and 1036 the debit amount only in AmountDue mode,
                    // empty otherwise.
                    System.Collections.Generic.Dictionary<string, string> requestMaintenanceInvoiceDtl = new System.Collections.Generic.Dictionary<string, string>() {
                        {"1017","62"},
                        {"1126",Convert.ToString(billerDB["1579"])},
                        {"1200", vm.PrefilledData+vm.ConsumerNumber.Value},
                        {"2081", IsCreditCard ? "TRUE" : "false" },
                        {"1036", (vm.InvoiceValidation == ((byte)BillPayment.enumInvoiceValidationActions.AmountDue).ToString()) ? vm.DebitAmount.Value : string.Empty},
                        {"1043",vm.PayFromItemSelected.Currency }};
                    listMaintenanceInvoiceDtl.Add(requestMaintenanceInvoiceDtl);
                    NativeMBGetInvoiceAdditionalDetailsByMerchantIdResult(await AppUtility.WebServiceManager.NativeMBGetInvoiceAdditionalDetailsByMerchantIdAsync(listMaintenanceInvoiceDtl));
                    return;
                }
            }
        }

        ExecuteAfterCheck();
        // ExecuteAfterCheck is synchronous, so paymentBundles is filled before the next step is
        // queued.
        Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(() => { ExecuteCodeAfterAmountLimitCheck2(); });
    }

    /// <summary>
    /// Validates the form again; only when it passes is paymentMap cleared and rebuilt, so after a
    /// failed check the bundle carries the previous paymentMap. Consumer name and number are saved
    /// as app properties in either case, using a database taken by blocking on its task.
    /// </summary>
    private void ExecuteAfterCheck()
    {
        LorvaVelDatabase database = AppUtility.GetDatabaseAsync(nameof(ExecuteAfterCheck)).Result;
        if(ValidateForm())
        {
            AppUtility.DrarariaUtilityImpl?.ShowLoader(LorvaVel.Shared.Resources.DraraRiaResx.loading_msg);
         
         if (paymentMap != null)
            {
                paymentMap.Clear();
            }
            paymentMap = createPaymentMap();
        }
        else
        {
            vm.IsInputTransparent = false;
        }
        database.CheckAndCreateOrUpdateAppProperty("Bill_CName", vm.ConsumerName, nameof(ExecuteAfterCheck));
        string consumerNum = vm.PrefilledData + " " + vm.ConsumerNumber.Value;

        if (IsCreditCard)
        {
            // For credit cards the number is passed through Utility.MaskedNumber with 4, 4 and 'X'
            // before being saved.
            consumerNum = Utility.MaskedNumber(consumerNum, 4, 4, 'X');
        }

        database.CheckAndCreateOrUpdateAppProperty("Bill_CNum", consumerNum, nameof(ExecuteAfterCheck));

        // recurringPayment is rebuilt only for scheduled payments; otherwise the field keeps
        // whatever it held before, and that value goes into the bundle. Unlike the schedule part
        // of createPaymentMap, it uses request type 1639, yyyy-MM-dd date text, and
        // InstructionStatus without the account fallback.
        if (vm.IsFutureDated || vm.IsRecurringTransfer)
        {
            recurringPayment = new BFDictionary<string, string>();
            recurringPayment.Add("1017", "1639");

            recurringPayment.Add("1302", Convert.ToString(RecurringControl.StartRecurringDate.Ticks));
            recurringPayment.Add("1303", Convert.ToString(RecurringControl.StartRecurringDate.Ticks));
            recurringPayment.Add("2382", RecurringControl.StartRecurringDate.ToString("yyyy-MM-dd"));
            DateTime dt;
            DateTime.TryParseExact(AppUtility.CurrentDate, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out dt);
            TimeSpan ts = DateTime.Now.TimeOfDay;
            // Same business-date-plus-current-time tick value as 1298 in createPaymentMap; an
            // unparsable CurrentDate leaves dt at DateTime.MinValue.
            recurringPayment.Add("1298", Convert.ToString(dt.AddTicks(ts.Ticks).Ticks));
            recurringPayment["1304"] = "Recurring";

            recurringPayment["1063"] = "Recurring";
            recurringPayment["1440"] = AdhocInstructionId;
            recurringPayment["1473"] = InstructionStatus;
            recurringPayment.Add("1307", vm.IsFutureDated ? "70" : vm.FrequencyItemSelected.OptionValue);
            recurringPayment.Add("1328", vm.IsFutureDated ? Utility.getFrequencyDetails("70") : Utility.getFrequencyDetails(vm.FrequencyItemSelected.OptionValue));
            recurringPayment.Add("1308", vm.IsFutureDated ? "0" : RecurringControl.IsNoEndVisible ? "3" : "1"); // 0-future dated single transfer, 1 - date specified, 3 - never expire
            recurringPayment["1309"] = "TRUE";
            if (vm.IsFutureDated)
            {
                recurringPayment.Add("1337", "0"); // since future dated single transfer it is set 0
                recurringPayment.Add("1306", Convert.ToString(RecurringControl.StartRecurringDate.Ticks));
            }
            else if (RecurringControl.IsNoEndVisible)
            {
                recurringPayment.Add("1337", "0");
                recurringPayment.Add("1306", "0");
                recurringPayment.Add("1934", LorvaVel.Shared.Resources.DraraRiaResx.lbl_Until_Further_Notice);
            }
            else
            {
                recurringPayment.Add("1337", Convert.ToString(RecurringControl.EndRecurringDate.Ticks));
                recurringPayment.Add("1306", Convert.ToString(RecurringControl.EndRecurringDate.Ticks));
                recurringPayment.Add("1934", RecurringControl.EndRecurringDate.ToString("yyyy-MM-dd"));
            }

        }

        string infoDate = billerDB["1126"];

        // Emptied before refilling so keys from an earlier attempt do not remain; the two
        // validation lists are added only when present, all other entries always.
        if (paymentBundles != null && paymentBundles.Count > 0)
        {
            paymentBundles.Clear();
        }
        if (billPaymentMerchantFieldValidationList != null)
        {
            paymentBundles.Add("billPaymentMerchantFieldValidationList", billPaymentMerchantFieldValidationList);
        }
        if (billPaymentMerchantFieldList != null)
        {
            paymentBundles.Add("billPaymentMerchantFieldList", billPaymentMerchantFieldList);
        }
        paymentBundles.Add("billerDB", billerDB);
        paymentBundles.Add("configurationDB", configurationDB);
        paymentBundles.Add("paymentMapDB", paymentMap);
        paymentBundles.Add("emaResponseDB", emaResponseDB);
        paymentBundles.Add("applicableAccountDB", applicableAccountDB);
        paymentBundles.Add("commisionExchangeRateDB", commisionExchangeRateDB);
        paymentBundles.Add("recurringPaymentDB", recurringPayment);
        paymentBundles.Add("EquivalentAmount", vm.EquivalentAmount);
        paymentBundles.Add("ConsumerLabelText", vm.ConsumerLabelText);
    }

    /// <summary>
    /// CreateBundleForValidate runs before the create-instruction call that sends requestList, and
    /// the service response goes straight to NativeMBMaintainInstructionCreateBillPaymentResult.
    /// </summary>
    public async void PerformCreation(string pinCode, string authenticationType, Action onError)
    {
        CreateBundleForValidate();
        NativeMBMaintainInstructionCreateBillPaymentResult(await AppUtility.WebServiceManager.NativeMBMaintainInstructionCreateBillPaymentAsync(requestList));
    }
}
