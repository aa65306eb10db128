/*
 * Fills a bill-payment detail page from the view model's TransactionBundle, a string dictionary
 * keyed by numeric codes, and drives an edit-or-cancel flow for a recurring schedule held in
 * ScheduleData. Populate copies bundle values into view-model properties and end-date label
 * visibility, and PopulateRecurring loads frequency options and date bounds for RecurringControl.
 * An update runs btnUpdate_Clicked, then ValidateForm, then PerformCancelSchedule; without a PIN
 * that calls GenerateOTP, whose response stores otpId and opens PIN verification. The PIN callback
 * calls PerformCancelSchedule again with the PIN to send the request. The shared IsOtpGenerating
 * flag keeps a second OTP request from starting while one is pending.
 */
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.ViewModel.BillPayment;
//using LorvaVel.Corporate.ViewModels; // namespace not in this program
using Microsoft.Maui.ApplicationModel;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;
using CommunityToolkit.Maui.Core.Platform;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;

namespace LorvaVel.Corporate.BillPayment;

public partial class BillPaymentView : ContentPage, IQueryAttributable
{
    /// <summary>
    /// Any exception, for example from a key read through the indexer that is absent, such as
    /// "2059" or "1171", goes to the empty catch, so every property after that point keeps its
    /// previous value.
    /// </summary>
    private void Populate()
    {
        try
        {

            var transaction = vm.TransactionBundle;
            // Reformats a "yyyy-MM-dd" string into "MMM dd, yyyy"; a missing or empty value leaves
            // StartDate empty.
            vm.StartDate = transaction.ContainsKey("1302") && !string.IsNullOrEmpty(transaction["1302"]) ? AppUtility.ConvertDateFromOneFormatIntoOther(transaction["1302"], "yyyy-MM-dd", "MMM dd, yyyy") : string.Empty;
            // The value is parsed as Int64 ticks before formatting, so a non-numeric value throws
            // into the catch.
            vm.EndDate = transaction.ContainsKey("2495") && !string.IsNullOrEmpty(transaction["2495"]) ? AppUtility.ConvertDateFromTickToSpecificFormat(Convert.ToInt64(transaction["2495"]), "MMM dd, yyyy") : string.Empty;

            // Runs after EndDate is set above, so when "1337" is "0" it either hides the end-date
            // row (when "1307" is also "70") or replaces EndDate with the until-further-notice
            // text.
            if (transaction.ContainsKey("1337") && transaction["1337"] == "0" && transaction.ContainsKey("1307") && transaction["1307"] == "70")
            { endDateLbl.IsVisible = endDateVal.IsVisible = false; }
            else if (transaction.ContainsKey("1337") && transaction["1337"] == "0")
            { endDateLbl.IsVisible = endDateVal.IsVisible = true; vm.EndDate = BankFlexResx.lbl_Until_Further_Notice; }


            // Bounds apply only for a "Scheduled" redirect with schedule data; if NextWorkingDate
            // fails to parse as yyyyMMdd, ScheduleDate stays DateTime.MinValue.
            if (vm.RedirectFrom != null && vm.RedirectFrom.Equals("Scheduled") && ScheduleData != null)
            {
                DateTime.TryParseExact(AppUtility.NextWorkingDate, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime ScheduleDate);
                maxDays = transaction.ContainsKey("2494") && !string.IsNullOrEmpty(transaction["2494"]) ? Convert.ToInt32(transaction["2494"]) : 0;
                RecurringControl.MinimumDateValue = ScheduleDate;
                // With "2494" = "30" the last selectable date is 30 days after the next working
                // date; a value of 0 or a missing value leaves the maximum unchanged.
                if (maxDays > 0)
                {
                    RecurringControl.MaximumDateValue = ScheduleDate.AddDays(maxDays);
                }

            }


            if (transaction.ContainsKey("1308"))
            {
                // PaymentMode is true only for the exact string "1".
                vm.PaymentMode = transaction["1308"].Equals("1");
                MainThread.BeginInvokeOnMainThread(() =>
                {
                });
            }
            vm.TransferFrequency = !transaction.ContainsKey("1328") ? string.Empty : transaction["1328"];
            // Produces "account | currency", or empty when either key is missing.
            vm.SourceAccountWithCurrency = !transaction.ContainsKey("1078") || !transaction.ContainsKey("1064") ? string.Empty : Convert.ToString(transaction["1078"]) + " | " + Convert.ToString(transaction["1064"]);
            vm.SourceAccount = !transaction.ContainsKey("1078") ? string.Empty : Convert.ToString(transaction["1078"]);

            // Falls back to the bundled "banklogo_blank" image when no merchant image value is
            // present.
            vm.MerchantImage = transaction.ContainsKey("2466") && !string.IsNullOrEmpty(transaction["2466"]) ? Utility.GetMerchantImageContent(Convert.ToString(transaction["2466"])) : ImageSource.FromFile("banklogo_blank");
            vm.BeneficiaryName = !transaction.ContainsKey("1051") ? string.Empty : Convert.ToString(transaction["1051"]);
            vm.ServiceProvider = !transaction.ContainsKey("1051") ? string.Empty : Convert.ToString(transaction["1051"]);
            vm.InvoiceNumber = !transaction.ContainsKey("1200") ? string.Empty : Convert.ToString(transaction["1200"]);
            // AmountInNumber, AmountToTransferToShow and AmountToTransfer are built from the same
            // amount and currency call and are all empty if either key is missing.
            vm.AmountInNumber = !transaction.ContainsKey("1036") || !transaction.ContainsKey("1216") ? string.Empty : AppUtility.ConvertAmountToCurrencySpecific(transaction["1036"], transaction["1216"], false, true, false);
            vm.TransactionCurrency = !transaction.ContainsKey("1216") ? string.Empty : transaction["1216"];
            vm.ConsumerName = !transaction.ContainsKey("1917") ? string.Empty : transaction["1917"];
            vm.BillNumber = !transaction.ContainsKey("1991") ? string.Empty : transaction["1991"];
            vm.PaymentPurpose = !transaction.ContainsKey("1556") ? string.Empty : transaction["1556"];
            // Pay-later text is chosen only when "1319" exists and Convert.ToBoolean reads it as
            // true; a value other than "True" or "False" (any case) throws.
            vm.TransferType = !transaction.ContainsKey("1319") || !Convert.ToBoolean(transaction["1319"]) ? BankFlexResx.batchBillpayment_payNow : BankFlexResx.batchBillpayment_payLater;
            vm.isRecurring = !transaction.ContainsKey("1319") ? false : Convert.ToBoolean(transaction["1319"]);
            // Hides the end-date row for non-recurring payments, overriding the visibility chosen
            // above.
            if (!vm.isRecurring)
            {
                endDateVal.IsVisible = endDateLbl.IsVisible = false;
            }
            vm.TransferPurpose = !transaction.ContainsKey("1556") ? string.Empty : Convert.ToString(transaction["1556"]);
            vm.AmountInWords = !transaction.ContainsKey("2325") ? string.Empty : transaction["2325"];
            vm.AmountToTransferToShow = !transaction.ContainsKey("1036") || !transaction.ContainsKey("1216") ? string.Empty : AppUtility.ConvertAmountToCurrencySpecific(transaction["1036"], transaction["1216"], false, true, false);

            vm.AmountToTransfer = !transaction.ContainsKey("1036") || !transaction.ContainsKey("1216") ? string.Empty : AppUtility.ConvertAmountToCurrencySpecific(transaction["1036"], transaction["1216"], false, true, false);

            var culture = AppUtility.DEVICE_CULTURE.TwoLetterISOLanguageName;
            // The label key depends on device language: "en" uses 2059, "km" 2060, "fr" 2528, any
            // other uses 2061.
            BillNumber.Text = culture.Equals("en") ? transaction["2059"] : culture.Equals("km") ? transaction["2060"] : culture.Equals("fr") ? transaction["2528"] : transaction["2061"];

            // An empty localized value falls back to the "2059" text.
            BillNumber.Text = string.IsNullOrEmpty(BillNumber.Text) ? transaction["2059"] : BillNumber.Text;

            // Two-decimal, thousand-separated fee; when "1557" is missing the result is a space
            // followed by the currency.
            var comissionFees = !transaction.ContainsKey("1557") ? string.Empty : AppUtility.ConvertToThousandSeperator(transaction["1557"], 2);


            vm.CommisionFees = comissionFees + " " + transaction["1216"];

            vm.Total = AppUtility.ConvertAmountToCurrencySpecific(transaction["1171"], transaction["1216"], false, true, false);
            // Cross-currency when the upper-cased "1064" value differs from "1216"; only "1064" is
            // upper-cased before comparing.
            vm.IsCrossCurrency = !vm.TransactionBundle["1064"].ToUpper().Equals(vm.TransactionBundle["1216"]);
            if (vm.IsCrossCurrency)
            {
                // Builds text of the form "1 <1064 currency> = <rate to two decimals> <1216
                // currency>".
                vm.ExchangeRate = $"1 {vm.TransactionBundle["1064"]} = {AppUtility.ConvertToThousandSeperator(vm.TransactionBundle["1071"], 2)} {vm.TransactionBundle["1216"]}";
                vm.EquivalentAmount = AppUtility.ConvertAmountToCurrencySpecific(transaction["1204"], vm.TransactionBundle["1064"], false, true, false);
            }
            // Two status values are derived: one through the view model from "2324", one through
            // Utility from "1105", both with "1445".
            vm.TransactionStatus = vm.GetInstructionStatusForAuthorizationListAndView(Convert.ToString(transaction["2324"]), Convert.ToString(transaction["1445"]));
            vm.GetInstructionStatusFromBank(transaction["2324"], transaction["1547"]);
            vm.TransactionDate = transaction["1442"];
            vm.TransactionStatusDisplay = Utility.GetInstructionStatusForAuthorizationListAndView(Convert.ToString(transaction["1105"]), Convert.ToString(transaction["1445"]));

            var status = transaction["1547"];
            // "1547" holds fields separated by "|±|"; the third field picks the colour, and fewer
            // than three fields throws into the catch.
            var instructionStatus = status.Split(new string[] { "|±|" }, StringSplitOptions.None);

            vm.InstructionStatusColor = Utility.GetInstructionStatusForAuthorizationListColor(instructionStatus[2]);

            // True when "1444" is one of the listed codes, contains "LETTER_OF_CREDIT" (which also
            // covers the CLOSE_LETTER_OF_CREDIT check), contains "CLOSE_LETTER_OF_GUARANTEE", or
            // "1078" is empty; the flag goes into GetTransactionStatus below.
            bool txnPassed = (transaction["1444"].Equals("DELETE_OVERSEAS_BENEFICIARY") || transaction["1444"].Equals("MAINTAIN_OVERSEAS_BENEFICIARY") ||
                transaction["1444"].Equals("SETUP_OVERSEAS_BENEFICIARY") || transaction["1444"].Equals("MAINTAIN_ORDINARY_BENEFICIARY") || transaction["1444"].Equals("SETUP_ORDINARY_BENEFICIARY") ||
                transaction["1444"].Equals("DELETE_DOMESTIC_BENEFICIARY") || transaction["1444"].Equals("CARD_SETTING") || transaction["1444"].Equals("STOP_CHEQUE_REQUEST"))
                || transaction["1444"].Equals("APPLY_FOR_LOAN") || transaction["1444"].Contains("LETTER_OF_CREDIT") || transaction["1444"].Contains("CLOSE_LETTER_OF_CREDIT") || transaction["1444"].Contains("CLOSE_LETTER_OF_GUARANTEE") || string.IsNullOrEmpty(transaction["1078"])
                ? true : false;
            vm.InstructionProcessingStatus = transaction.ContainsKey("1547") ? AppUtility.GetTransactionStatus(transaction["1547"], txnPassed) : string.Empty;
            // Defaults to "#000" when "1547" is absent.
            vm.TransactionSStatusColor = transaction.ContainsKey("1547") ? AppUtility.GetTransactionStatusColor(transaction["1547"]) : "#000";
        }
        catch (Exception)
        { }
    }
    private void btnApprove_Click(object sender, EventArgs e)
    {
    }
    private void btnRevert_Click(object sender, EventArgs e)
    {
    }
    private void btnDecline_Clicked(object sender, EventArgs e)
    {
    }
    private void Button_Clicked(object sender, EventArgs e)
    {
        GetNativeMBRetrieveInstructionVersionAuthorisationDetails();
    }
    /// <summary>
    /// Shows the loader, sends one request map from CreateMap, and passes the response to the
    /// completion handler, which hides the loader.
    /// </summary>
    private async void GetNativeMBRetrieveInstructionVersionAuthorisationDetails()
    {
        AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
        var requestList = new ObservableCollection<Dictionary<string, string>>();
        var map = CreateMap();
        requestList.Add(map);
        NativeMBRetrieveInstructionVersionAuthorisationDetailsCompleted(await AppUtility.WebServiceManager.NativeMBRetrieveInstructionVersionAuthorisationDetailsAsync(requestList));
    }

    /// <summary>
    /// The loader is hidden whatever the result; navigation to the history page happens only when
    /// CheckForException returns true, passing the whole response under key "2".
    /// </summary>
    private void NativeMBRetrieveInstructionVersionAuthorisationDetailsCompleted(IList<BFDictionary<string, string>> rsList)
    {
        var parsedResponse = rsList;
        var result = Utility.CheckForException(parsedResponse);
        MainThread.BeginInvokeOnMainThread(() =>
        {
            AppUtility.BankflexUtilityImpl?.HideLoader();
        });
        if (result)
        {
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                var navigationParameter = new Dictionary<string, object>()
                    {
                        { "2", parsedResponse },
                    };

                AppUtility.BankflexUtilityImpl?.NavigateToAsync("InstructionAuthorisationHistory", navigationParameter);
            });
        }
    }

    /// <summary>
    /// Request map with "1017" set to "22" plus four bundle values, each sent as an empty string
    /// when its key is missing; the initial capacity of 2 grows as the five entries are added.
    /// </summary>
    private BFDictionary<object, object> CreateMap()
    {
        BFDictionary<object, object> map = new BFDictionary<object, object>(2)
        {
            { "1017", "22" },
            { "1439", vm.TransactionBundle.ContainsKey("1439") ? vm.TransactionBundle["1439"] : string.Empty },
            { "1440", vm.TransactionBundle.ContainsKey("1440") ? vm.TransactionBundle["1440"] : string.Empty },
            { "1239", vm.TransactionBundle.ContainsKey("1239") ? vm.TransactionBundle["1239"] : string.Empty },
            { "1318", vm.TransactionBundle.ContainsKey("1318") ? vm.TransactionBundle["1318"] : string.Empty },
        };
        return map;
    }

    /// <summary>
    /// RecurringFrequency is a ';'-separated list of "code=value" pairs; with "X=5;Y", "Y" is
    /// skipped for lacking '=', and "X=5" adds an option valued "5" only if the resource
    /// "lbl_TRANSFER_X" exists.
    /// </summary>
    private void PopulateRecurring()
    {
        // Cleared first so repeated calls do not duplicate options.
        vm.FrequencyItemSource.Clear();
        foreach (var item in AppUtility.RecurringFrequency.Split(';'))
        {
            var frequency = item.Split('=');
            if (frequency.Length > 1)
            {
                if (AppUtility.FindResource("lbl_TRANSFER_" + frequency[0]))
                {
                    vm.FrequencyItemSource.Add(new PopupDropDownModel(AppUtility.GetResource("lbl_TRANSFER_" + frequency[0]), frequency[1]));
                }
            }
        }
        vm.IsRecurringTransfer = true;


        // Both schedule dates are stored as ticks; Convert.ToInt64 throws on non-numeric values.
        var currentDate = new DateTime(Convert.ToInt64(ScheduleData["1302"]));
        var endDate = new DateTime(Convert.ToInt64(ScheduleData["2482"]));
        // The start date is applied only when its ticks are not zero and it does not exceed the
        // maximum set in Populate; the end date is always applied.
        if (currentDate != DateTime.MinValue && currentDate <= RecurringControl.MaximumDateValue)
        {
            RecurringControl.StartRecurringDate = currentDate;
        }
        RecurringControl.EndRecurringDate = endDate;

        // Preselects the option whose value matches the schedule's "1307" value; with no match the
        // selection is left as it was.
        if (vm.FrequencyItemSource.Any(x => x.OptionValue.Equals(ScheduleData["1307"])))
        {
            vm.FrequencyItemSelected = vm.FrequencyItemSource.Where(x => x.OptionValue.Equals(ScheduleData["1307"])).FirstOrDefault();
        }

    }
    /// <summary>
    /// Future-dated forms need a start date; recurring forms also need a frequency, both dates, and
    /// an end date not before the start unless the no-end option is visible.
    /// </summary>
    private bool ValidateForm()
    {
        var validation = true;

        if (vm.IsFutureDated)
        {
            validation = RecurringControl.StartRecurringDate != null ? true : false;
        }

        if (vm.IsRecurringTransfer)
        {
            // A missing FrequencyItemSelected marks the frequency as not valid.
            vm.Frequency.IsNotValid = string.IsNullOrEmpty(vm.FrequencyItemSelected?.OptionValue);
            // The alert is queued on the main thread while the method returns false at once.
            if (RecurringControl.EndRecurringDate < RecurringControl.StartRecurringDate && !RecurringControl.IsNoEndVisible)
            {
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    await AppUtility.BankflexUtilityImpl?.ShowBankflexAlert(AppUtility.GetResouceValueForChannel("bankflex"), BankFlexResx.startdt_enddt_comparision_error, BankFlexResx.btnOk, null, null, true, true, null, "RECURRING_DATE_ERROR");
                });
                validation = false;
            }

            // Because of &&, a false result from the earlier checks stays false here.
            validation = validation && !vm.Frequency.IsNotValid && RecurringControl.StartRecurringDate != null && RecurringControl.EndRecurringDate != null ? true : false;
        }

        return validation;
    }

    private void btnUpdate_Clicked(object sender, EventArgs e)
    {
        // A valid form copies ScheduleData into SchedulePaymentMap and starts
        // PerformCancelSchedule without a PIN, which begins the OTP step.
        if (ValidateForm())
        {
            vm.SchedulePaymentMap = ScheduleData;
            if (vm.SchedulePaymentMap != null)
            {
                vm.CreateStep = "1";
                PerformCancelSchedule();
            }

        }
    }

    private async void GenerateOTP()
    {
        // Set before the request so PerformCancelSchedule does not start a second OTP request
        // while this one is pending.
        vm.IsOtpGenerating = true;
        AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
        ObservableCollection<Dictionary<string, string>> requestList = new ObservableCollection<Dictionary<string, string>>();
        var map = new BFDictionary<string, string>();
        map.Add("1017", "62");
        // The OTP request carries the schedule's "1444" value under "1253".
        map["1253"] = vm.SchedulePaymentMap["1444"];
        requestList.Add(map);
        NativeMBGenerateOTPResult(await AppUtility.WebServiceManager.NativeMBGenerateOTPAsync(requestList));
    }
    /// <summary>
    /// The flag and loader are cleared before the result check, so a failed request can be retried.
    /// </summary>
    public void NativeMBGenerateOTPResult(IList<BFDictionary<string, string>> rsList)
    {
        var parsedResponse = rsList;
        vm.IsOtpGenerating = false;
        AppUtility.BankflexUtilityImpl?.HideLoader();
        var result = Utility.CheckForException(parsedResponse, this);
        if (result)
        {
            // otpId is taken from "1232" of the first response map whose "1017" is "166";
            // otherwise the previous otpId is kept.
            if (parsedResponse.Any(x => x["1017"].Equals("166")))
            {
                otpId = parsedResponse.FirstOrDefault(x => x["1017"].Equals("166"))["1232"];
            }
            NavigateToPin();
        }
    }
    private void NavigateToPin()
    {
        // PerformPinAuthorisation is passed as the callback; the returned page is kept in _page.
        _page = AppUtility.BankflexUtilityImpl?.PushOpenPinVerification(new Action<string, string, Action, string>(PerformPinAuthorisation), Convert.ToByte(1), "", otpId);
    }
    /// <summary>
    /// An otpId supplied by the PIN screen replaces the stored one; onError is kept on the view
    /// model and also passed on for a failed send.
    /// </summary>
    private void PerformPinAuthorisation(string pinCode, string authenticationType, Action onError, string _otpId = "")
    {
        AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
        if (!string.IsNullOrEmpty(_otpId))
        {
            otpId = _otpId;
        }
        vm.OnError = onError;
        PerformCancelSchedule(pinCode, authenticationType, onError);
    }

    /// <summary>
    /// Changes or cancels the schedule: without a PIN it first asks the back end for an OTP (step 1);
    /// with the PIN/OTP it sends the schedule to the back end.
    /// </summary>
    private async void PerformCancelSchedule(string pinCode = null, string authenticationType = null, Action onError = null)
    {
        // A null PIN means the OTP step; the biometric path passes string.Empty, so it skips this
        // branch and sends directly.
        if (pinCode == null)
        {
            if (!vm.IsOtpGenerating)
            {
                GenerateOTP();
            }
            return;
        }
        var request = new ObservableCollection<Dictionary<string, string>>();
        // Copies SchedulePaymentMap so the added PIN, otpId and authentication fields do not
        // change the stored map.
        var map = new BFDictionary<string, string>(vm.SchedulePaymentMap);
        map["1017"] = "62";
        map["1084"] = pinCode;
        map["1232"] = otpId;
        // Falls back to the mechanism chosen in the authorisation popup when the caller gives
        // none.
        map["1233"] = authenticationType ?? vm.SelectedAuthenticationType;
        request.Add(map);
        var rsList = await AppUtility.WebServiceManager.NativeMBCancelEditRecurringPaymentsForMaintenanceAsync(request);
        AppUtility.BankflexUtilityImpl?.HideLoader();
        // Success goes to the home page; failure runs the caller's onError callback, if one was
        // given.
        if (Utility.CheckForException(rsList, this))
        {
            AppUtility.BankflexUtilityImpl?.NavigateToHome();
        }
        else
        {
            onError?.Invoke();
        }
    }

    /// <summary>
    /// Hides the mechanism popup and restarts the flow without a PIN, which requests an OTP.
    /// </summary>
    private void PerformOTPAuthorisation(string authorizationMechanism)
    {
        authorisationMechanism.IsVisible = false;
        vm.SelectedAuthenticationType = !string.IsNullOrWhiteSpace(authorizationMechanism) ? authorizationMechanism : string.Empty;
        PerformCancelSchedule();
    }

    /// <summary>
    /// Opens PIN entry directly without requesting an OTP, so the stored otpId is whatever was last
    /// set.
    /// </summary>
    private void PerformPinAuthorisation(string authorizationMechanism)
    {
        authorisationMechanism.IsVisible = false;
        vm.SelectedAuthenticationType = !string.IsNullOrWhiteSpace(authorizationMechanism) ? authorizationMechanism : string.Empty;
        NavigateToPin();
    }

    private async void PerformFingerpringAuthorization(string authorizationMechanism)
    {
        vm.SelectedAuthenticationType = !string.IsNullOrWhiteSpace(authorizationMechanism) ? authorizationMechanism : string.Empty;
        // Unknown mechanism codes get an empty hash key.
        string hashKey = authorizationMechanism switch
        {
            "1651" => AppUtility.UserFaceIdHashKey,
            "1332" => AppUtility.UserFingerprintHashKey,
            "1652" => AppUtility.UserBiometricHashKey,
            _ => string.Empty,
        };
        // The popup is hidden and the request sent only after the authentication call returns
        // true.
        if (await vm.PerformFingerprintAuthentication(authorizationMechanism, hashKey))
        {
            authorisationMechanism.IsVisible = false;
            AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
            PerformCancelSchedule(string.Empty, authorizationMechanism);
        }
    }

    private void AuthorisationMechanismPopup_OnPopupDisappeared()
    {
        // Lets the page take input again once the popup closes.
        vm.IsInputTransparent = false;
    }
}
