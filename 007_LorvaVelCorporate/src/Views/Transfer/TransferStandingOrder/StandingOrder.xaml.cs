/*
 * Builds the field map for a recurring standing-order request and checks the form before it is
 * sent, with all input read from the view model `vm`. createPaymentMap copies fields from the
 * selected source account bundle and from the matching target entry in `vm.AllAccountList`. It
 * adds the amounts, fee, rate, promo code, name, schedule and end-date fields under request keys.
 * ValidateForm sets each field's `IsNotValid` flag for display and combines the flags into one
 * result. EndDate_DateSelected stores the picked end date back into `vm`.
 */
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.ViewModel;
using LorvaVel.Corporate.ViewModel.Transfer.TransferStandingOrder;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using System.Globalization;
using static LorvaVel.Shared.AppUtility;

namespace LorvaVel.Corporate.Views.Transfer.TransferStandingOrder;

public partial class StandingOrder : ContentPage, IQueryAttributable
{
    #region Create Standing Order

    /// <summary>
    /// Returns a new map, or null on failure. Source account values and target account values are
    /// written under separate keys, so the same source field (for example "1031") lands on "1078"
    /// for the debit side and "1058" for the credit side.
    /// </summary>
    private BFDictionary<string, string> createPaymentMap()
    {
        BFDictionary<string, string> map = new BFDictionary<string, string>();
        // Any exception here raises an alert and gives no map, so the caller sends nothing.
        try
        {

            BFDictionary<string, string> dictFrom = new BFDictionary<string, string>();
            dictFrom = GetSelectedFromAccountBundle();

            // First throws if no account matches the selected target account number, so the catch
            // below runs and no map is returned.
            BFDictionary<string, string> accToDict = vm.AllAccountList
                                    .Where(i => i["1031"].Equals(vm.TransferToItemSelected.AccountNumber)).First();

            // The display string of each account is sent under a readable key next to the numeric
            // request keys.
            map.Add("DEBIT_ACCOUNT_TO_DISPLAY", dictFrom["1056"]);


            map.Add("1078", dictFrom["1031"]);
            map.Add("1446", dictFrom["1315"]);
            map.Add("1447", dictFrom["1316"]);
            map.Add("1079", dictFrom["1039"]);
            map.Add("1083", dictFrom["1032"]);
            map.Add("1451", dictFrom["1633"]);
            map.Add("1064", dictFrom["1033"]);
            map.Add("1448", dictFrom["1047"]);

            map.Add("1058", accToDict["1031"]);
            map.Add("1459", accToDict["1316"]);
            map.Add("1317", accToDict["1047"]);
            map.Add("CREDIT_ACCOUNT_TO_DISPLAY", accToDict["1056"]);
            map.Add("1089", accToDict["1039"]);
            map.Add("1348", accToDict["1633"]);
            map.Add("1077", accToDict["1033"]);
            map.Add("1090", accToDict["1032"]);
            map.Add("1460", accToDict["1315"]); 

            map.Add("1067", vm.Notes.Value.Trim()); //  Notes 
            map.Add("1123", "1123");
            // The amount goes twice: the trimmed text as typed, and the culture-invariant form, so
            // a decimal separator from the user's locale does not reach the invariant key.
            map.Add("1036", vm.Amount.Value.Trim()); //Amount

            map.Add("1515", Utility.ConvertToCultureInvariantAmount(vm.Amount.Value)); //Amount
            map.Add("1216", dictFrom["1033"]);

            // These values are taken as already computed strings on `vm` and are added even when
            // they are empty.
            map.Add("1732", vm.EquivalentAmount); //Amount
            map.Add("1557", vm.TransferFeeAmount); //Amount 
            map.Add("1071", vm.ExchangeRate); //exchange rate
            map.Add("PROMO_CODE", vm.PromoCode.Value); //promo code  

            DateTime.TryParseExact(vm.RDateStart.Value, "yyyyMMdd", CultureInfo.InvariantCulture,
                                       DateTimeStyles.None, out DateTime Date_RecurringStart);
            DateTime.TryParseExact(vm.RecurringDateEnd.Value, "MMM dd, yyyy", CultureInfo.InvariantCulture,
                                       DateTimeStyles.None, out DateTime date_RecurringEnd);

            DateTime.TryParseExact(AppUtility.CurrentDate, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime currentDate);

            // The start date text is sent unchanged under both "1070" and "1302", in whatever
            // format `RDateStart` holds.
            map.Add("1070", (vm.RDateStart.Value)); //burn date start  
            map.Add("1063", "Recurring");

            map.Add("1304", "Recurring");
            map.Add("1298", vm.StandingOrderName.Value); //	Standing Order Name

            // Pads a one-character day to two digits: option value "7" becomes "07", "15" stays
            // "15". An empty value also passes this check and becomes "0", but ValidateForm
            // rejects an empty day.
            string recurringDay = vm.RecurringDayItemSelected.OptionValue.Length > 1 ? vm.RecurringDayItemSelected.OptionValue :
                            "0" + vm.RecurringDayItemSelected.OptionValue;
            // Frequency code followed by the two-digit day; frequency option "F" with day "7"
            // gives "F07".
            string pos_Code_day = vm.FrequencyItemSelected.OptionValue + recurringDay;

            map.Add("1307", pos_Code_day);
            // The frequency's text (the greeting's label of its code), as the other recurring forms send it.
            map.Add("1328", Utility.getFrequencyDetails(vm.FrequencyItemSelected.OptionValue));

            map.Add("1302", vm.RDateStart.Value); //burn date start for SO 
            map.Add("1309", "TRUE");

            // The end date is sent only when the end-date calendar was not cancelled and
            // `endDateOptionalFirstCall` is off; in every other case, or when `RDateEnd` is blank,
            // both end-date keys get an empty string.
            if (!vm.IsEndDateCalendarCancelButtonClicked && !vm.endDateOptionalFirstCall)
            {
                map.Add("1337", (!string.IsNullOrWhiteSpace(vm.RDateEnd.Value)) ? vm.RDateEnd.Value : string.Empty);
                map.Add("1306", (!string.IsNullOrWhiteSpace(vm.RDateEnd.Value)) ? vm.RDateEnd.Value : string.Empty);
            }
            else
            {
                map.Add("1337",string.Empty);
                map.Add("1306", string.Empty);
            }


            map.Add("1305", string.Empty);
            // The value of "1308" follows from the end date just written: "1" when "1306" holds a
            // date, "3" when it is empty.
            if (!string.IsNullOrEmpty(map["1306"]))
            {
                map.Add("1308", "1");
            }
            else
            {
                map.Add("1308", "3");

            }
        }
        catch (Exception ex)
        {
            // The alert shows the stack trace, not the message; callers must treat a null map as
            // "do not send".
            AppUtility.DrarariaUtilityImpl?.ShowDrarariaAlert("Error", ex.StackTrace);
            return null;
        }
        return map;

    }

    #endregion

    #region DATE VALIDATION

    /// <summary>
    /// Sets each field's error flag so the page can show it, then returns true only if every
    /// required flag is clear.
    /// </summary>
    private bool ValidateForm()
    {
        // If this calendar-cancel flag is set, the form fails whatever the fields hold.
        bool isEndDateCalendarCancelButtonClicked = vm.IsCalendarCancelButtonClicked;

        vm.StandingOrderName.IsNotValid = string.IsNullOrEmpty(vm.StandingOrderName.Value);
        vm.TransferFrom.IsNotValid = string.IsNullOrEmpty(vm.TransferFrom.Value);
        vm.TransferTo.IsNotValid = string.IsNullOrEmpty(vm.TransferTo.Value);
        // The result of ValidateAmount goes straight into `IsNotValid`, so it must return true for
        // a bad amount.
        vm.Amount.IsNotValid = AppUtility.ValidateAmount(vm.Amount.Value);
        vm.Frequency.IsNotValid = string.IsNullOrEmpty(vm.Frequency.Value);
        // A missing selection and a selection with an empty value are both invalid.
        vm.RecurringDay.IsNotValid = vm.RecurringDayItemSelected == null || (vm.RecurringDayItemSelected != null
                                                                                && string.IsNullOrEmpty(vm.RecurringDayItemSelected.OptionValue));
        vm.Notes.IsNotValid = string.IsNullOrEmpty(vm.Notes.Value);

        bool isExchangeRateValid = true;
        // The exchange rate is required only when source and target currencies differ; for equal
        // currencies it counts as valid even if empty.
        if (!vm.TransferFromItemSelected.Currency.Equals(vm.TransferToItemSelected.Currency))
        {
            isExchangeRateValid = !string.IsNullOrEmpty(vm.ExchangeRate);
        }
        vm.RecurringDateStart.IsNotValid = string.IsNullOrEmpty(vm.RecurringDateStart.Value);

        // Notes are mandatory only when this check on the equivalent USD amount and the entered
        // amount returns true; the two branches below differ only in the Notes term.
        bool isNotesFieldValid = AppUtility.checkNoteFieldMandatory(vm.EquiUSDAmount, vm.Amount.Value);
        Boolean isValid;
        if (isNotesFieldValid)
        {
            isValid = !vm.StandingOrderName.IsNotValid
                && !vm.TransferFrom.IsNotValid
                && !vm.RecurringDay.IsNotValid
                && !vm.TransferTo.IsNotValid
                && !vm.Frequency.IsNotValid
                && !vm.Amount.IsNotValid
                && !vm.StandingOrderName.IsNotValid
                && !vm.Notes.IsNotValid
                && isExchangeRateValid && !isEndDateCalendarCancelButtonClicked;

        }
        else
        {
            isValid = !vm.StandingOrderName.IsNotValid
                && !vm.TransferFrom.IsNotValid
                && !vm.RecurringDay.IsNotValid
                && !vm.TransferTo.IsNotValid
                && !vm.Frequency.IsNotValid
                && !vm.Amount.IsNotValid
                && !vm.StandingOrderName.IsNotValid
                 && isExchangeRateValid && !isEndDateCalendarCancelButtonClicked;

        }

        return isValid;

    }
    #endregion

    /// <summary>
    /// A cleared picker gives a null date, which GetValueOrDefault turns into DateTime.MinValue.
    /// </summary>
    private void EndDate_DateSelected(object sender, DateChangedEventArgs e)
    {
        vm.EndDate = e.NewDate.GetValueOrDefault();
    }
}
