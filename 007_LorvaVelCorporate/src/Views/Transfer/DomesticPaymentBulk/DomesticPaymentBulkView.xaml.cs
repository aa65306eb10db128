/*
 * Fills a bulk domestic payment detail page from the page's transaction dictionary and batch entry
 * dictionaries, copying values into the view model and building the entry list and the action
 * buttons. Populate is the main path: it reads supporting-document settings, amounts, statuses,
 * schedule limits and recurrence values, then adds buttons to a grid according to the value under
 * "1105". A second path sends a request built by CreateMap and, when the response passes the
 * exception check, navigates to the authorisation history page with that response.
 * PopulateRecurring and ValidateForm work on the recurring control and ScheduleData;
 * btnUpdate_Clicked validates before handing ScheduleData to the view model, which GenerateOTP
 * later reads.
 */
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.ViewModel;
using LorvaVel.Corporate.ViewModel.DomesticPaymentBulk;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Globalization;
using Microsoft.Maui.Controls.Platform;
using Microsoft.Maui.Platform;

namespace LorvaVel.Corporate.Views.Transfer.DomesticPaymentBulk;
public partial class DomesticPaymentBulkView : ContentPage, IQueryAttributable
{
    /// <summary>
    /// transactionDataBundle and batchList must already be set. Most keys are read by indexer with
    /// no ContainsKey guard, so only "1060", "1549", "2496", "1308", "1307", "1302", "2495" and
    /// "1337" may be absent.
    /// </summary>
    private void Populate()
    {
        if (SupportingDocs != null)
        {
            // Any guarantees a match, so the FirstOrDefault below never yields null, and the first
            // matching entry wins when several match.
            if (SupportingDocs.Any(x => x["1910"] == ControlData.Channel && x["1912"] == "Bulk_Payments"))
            {
                var docs = SupportingDocs.FirstOrDefault(x => x["1910"] == ControlData.Channel && x["1912"] == "Bulk_Payments");
                vm.IsSupportingDocuemnt = true;
                vm.SupportingDocumentName = docs["2310"];
                vm.SupportingDocument = docs["2312"];
            }

        }
        // Joins account and currency with " | ", so "0012345" and "USD" give "0012345 | USD".
        vm.SourceAccountWithCurrency = transactionDataBundle["1078"] + " | " + Convert.ToString(transactionDataBundle["1216"]);
        vm.SourceAccount = transactionDataBundle["1078"];
        vm.SourceCurrency = Convert.ToString(transactionDataBundle["1216"]);
        // The ?? keeps AmountInNumber non-null if the formatter returns null; the display copy
        // below has no fallback, so a null result shows only the space and currency.
        vm.AmountInNumber = AppUtility.ConvertToThousandSeperator(transactionDataBundle["1171"], 2) ?? "";
        vm.AmountInNumberToShow = AppUtility.ConvertToThousandSeperator(transactionDataBundle["1171"], 2) + " " + transactionDataBundle["1216"];
        vm.BatchName = Convert.ToString(transactionDataBundle["2346"]);
        // ReferenceID is empty when "1060" is missing. The flag below repeats the same expression
        // and is true only when the key exists and its value is non-empty.
        vm.ReferenceID = !transactionDataBundle.ContainsKey("1060") ? string.Empty : transactionDataBundle["1060"];
        vm.IsReferenceIDNotEmpty = !string.IsNullOrEmpty(!transactionDataBundle.ContainsKey("1060") ? string.Empty : transactionDataBundle["1060"]) ? true : false;
        // Only the exact string "Multiple" selects the multiple-entries text; any other value
        // selects single entry.
        vm.StatementType = !Convert.ToString(transactionDataBundle["2351"]).Equals("Multiple") ? DraraRiaResx.batch_singleEntry : DraraRiaResx.batch_multipleEntries;
        // Reason is empty both when "1549" is missing and when it is empty; either case hides the
        // reason label.
        vm.Reason = !transactionDataBundle.ContainsKey("1549") || string.IsNullOrEmpty(transactionDataBundle["1549"]) ? string.Empty : transactionDataBundle["1549"];
        if (vm.Reason == string.Empty) LblReason.IsVisible = false;

        // Two status texts come from the same "2324" and "1445" values, one through the view model
        // and one through Utility.
        vm.TransactionStatus = vm.GetInstructionStatusForAuthorizationListAndView(Convert.ToString(transactionDataBundle["2324"]), Convert.ToString(transactionDataBundle["1445"]));
        vm.TransactionDate = transactionDataBundle["1442"];

        vm.GetInstructionStatusFromBank(transactionDataBundle["2324"], transactionDataBundle["1547"]);
        vm.TransactionStatusDisplay = Utility.GetInstructionStatusForAuthorizationListAndView(Convert.ToString(transactionDataBundle["2324"]), Convert.ToString(transactionDataBundle["1445"]));
        // The "1547" value is split on "|±|", and the third part picks the colour, so "a|±|b|±|c"
        // uses "c". Fewer than three parts fails here.
        string[] separatorKeys = transactionDataBundle["1547"].Split(new string[] { "|±|" }, StringSplitOptions.None);
        vm.InstructionStatusColor = Utility.GetInstructionStatusForAuthorizationListColor(separatorKeys[2]);
        // If "1444" is none of the eight names in the first group, the flag is true only when it
        // is also not APPLY_FOR_LOAN, contains none of the letter-of-credit or guarantee
        // substrings, and "1078" is null or empty. Any name from the first group, such as
        // CARD_SETTING, gives false.
        var isNetTransactionEdit = !transactionDataBundle["1444"].Equals("DELETE_OVERSEAS_BENEFICIARY") && !transactionDataBundle["1444"].Equals("MAINTAIN_OVERSEAS_BENEFICIARY") && !transactionDataBundle["1444"].Equals("SETUP_OVERSEAS_BENEFICIARY") && !transactionDataBundle["1444"].Equals("MAINTAIN_ORDINARY_BENEFICIARY") && !transactionDataBundle["1444"].Equals("SETUP_ORDINARY_BENEFICIARY") && !transactionDataBundle["1444"].Equals("DELETE_DOMESTIC_BENEFICIARY") && !transactionDataBundle["1444"].Equals("CARD_SETTING") && !transactionDataBundle["1444"].Equals("STOP_CHEQUE_REQUEST") ? !transactionDataBundle["1444"].Equals("APPLY_FOR_LOAN") && !transactionDataBundle["1444"].Contains("LETTER_OF_CREDIT") && !transactionDataBundle["1444"].Contains("CLOSE_LETTER_OF_CREDIT") && !transactionDataBundle["1444"].Contains("CLOSE_LETTER_OF_GUARANTEE") && string.IsNullOrEmpty(transactionDataBundle["1078"]) : false;
        vm.InstructionProcessingStatus = AppUtility.GetTransactionStatus(transactionDataBundle["1547"], isNetTransactionEdit);
        vm.TransactionSStatusColor = AppUtility.GetTransactionStatusColor(transactionDataBundle["1547"]);


        // Date limits apply only when the page came from the scheduled list with schedule data.
        // The null check first keeps Equals from being called on null.
        if (vm.RedirectFrom != null && vm.RedirectFrom.Equals("Scheduled") && this.ScheduleData != null)
        {
            // If the next working date fails to parse, nextDayDate stays DateTime.MinValue, which
            // then becomes the minimum date.
            DateTime.TryParseExact(AppUtility.NextWorkingDate, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out var nextDayDate);
            // A missing or empty "2496" gives 0 and leaves the maximum date unchanged; "30" sets
            // the maximum to 30 days after the next working date.
            maxDays = !transactionDataBundle.ContainsKey("2496") || string.IsNullOrEmpty(transactionDataBundle["2496"]) ? 0 : Convert.ToInt32(transactionDataBundle["2496"]);
            RecurringControl.MinimumDateValue = nextDayDate;
            if (maxDays > 0)
            {
                RecurringControl.MaximumDateValue = nextDayDate.AddDays(maxDays);
            }
        }

        if (transactionDataBundle.ContainsKey("1308"))
        {
            // PaymentMode is true only for the string "1". The queued main-thread action below
            // only writes debug output.
            vm.PaymentMode = transactionDataBundle["1308"].Equals("1");
            Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(new Action(() =>
            {

                Debug.WriteLine("PaymentMode");
            }));
        }

        // Convert.ToBoolean accepts "true" or "false" in any case; other non-null text throws.
        vm.isRecurring = Convert.ToBoolean(transactionDataBundle["1319"]);
        vm.TransferType = Convert.ToBoolean(transactionDataBundle["1319"]) ? DraraRiaResx.Transfer_Later_Text : DraraRiaResx.Transfer_Now_Text;
        if (transactionDataBundle.ContainsKey("1307"))
        {
            // The presence of "1307" gates reading the frequency from "1328".
            vm.TransferFrequency = transactionDataBundle["1328"];
        }
        vm.StartDate = !transactionDataBundle.ContainsKey("1302") ? string.Empty : AppUtility.ConvertDateFromOneFormatIntoOther(transactionDataBundle["1302"], "yyyy-MM-dd", "MMM dd, yyyy");
        // "2495" is read as a tick count; the "1337" branch below may overwrite this value.
        vm.EndDate = !transactionDataBundle.ContainsKey("2495") ? string.Empty : AppUtility.ConvertDateFromTickToSpecificFormat(Convert.ToInt64(transactionDataBundle["2495"]), "MMM dd, yyyy");
        // "1337" equal to "0" with "1307" equal to "70" hides the no-end option and both end-date
        // labels. "1337" equal to "0" alone shows the labels with the until-further-notice text in
        // place of the date set above.
        if (transactionDataBundle.ContainsKey("1337") && transactionDataBundle["1337"] == "0" && transactionDataBundle.ContainsKey("1307") && transactionDataBundle["1307"] == "70")
        {
            RecurringControl.IsNoEndVisible = endDatelbl.IsVisible = endDateVal.IsVisible = false;
        }
        else if (transactionDataBundle.ContainsKey("1337") && transactionDataBundle["1337"] == "0")
        {
            endDateVal.IsVisible = endDatelbl.IsVisible = true;
            vm.EndDate = DraraRiaResx.lbl_Until_Further_Notice;
        }
        // Builds one row per batch entry. ExchangeRate reads as one unit of the "2575" currency
        // equal to the "1071" rate. The two flags are true only when their key exists with a
        // non-empty value, and EquivalentAmount joins "1732" and "2575" with a space.
        var list = new List<BatchPaymentModel>();
        foreach (var arr in batchList)
        {
            list.Add(new BatchPaymentModel
            {
                BeneficiaryName = arr["1051"],
                BeneficiaryBank = arr["1460"] ?? "",
                AccountNumber = arr["1058"],
                Email = arr["1675"],
                Remark = arr["1067"],
                Narration = arr["2350"],
                Amount = AppUtility.ConvertAmountToCurrencySpecific(arr["1132"], arr["1216"], false, true),
                ExchangeRate = $"{AppUtility.ConvertAmountToCurrencySpecific("1", arr["2575"])} = {AppUtility.ConvertExchangeRateToCurrencySpecific(arr["1071"], arr["1216"])}",
                isEquiAmount = arr.ContainsKey("1732") ? !string.IsNullOrEmpty(arr["1732"]) : false,
                isIndicativeExchangeRate = arr.ContainsKey("1071") ? !string.IsNullOrEmpty(arr["1071"]) : false,
                EquivalentAmount = !arr.ContainsKey("1732") ? string.Empty : String.Concat(arr["1732"], " ", arr["2575"]),
            });
        }

        // Assigning a new list replaces any rows shown before.
        BatchList.ItemsSource = list;

        // Finished states add no buttons. "Deauthorised" adds one decline button in a single star
        // column. Every other value adds three buttons.
        switch (transactionDataBundle["1105"])
        {
            case ("InProcess" or "Processed" or "Rejected" or "Cancelled" or "Expired" or "Authorised"):
                break;
            case ("Deauthorised"):
                actionButtons.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1.0, GridUnitType.Star) });
                Button btnQuoteDecline;
                btnQuoteDecline = new Button { Text = DraraRiaResx.AUTHORISATION_ACTION_DECLINE };
                btnQuoteDecline.Style = Application.Current.Resources["button_style"] as Style;
                actionButtons.Children.Add(btnQuoteDecline);
                break;
            default:
                // The three star widths 0.33, 0.34 and 0.33 sum to 1, and the buttons go in
                // columns 0, 1 and 2 in that order.
                actionButtons.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.33, GridUnitType.Star) });
                Button btnQuoteApprove;
                btnQuoteApprove = new Button { Text = DraraRiaResx.AUTHORISATION_ACTION_APPROVE };
                btnQuoteApprove.Style = Application.Current.Resources["button_style"] as Style;
                btnQuoteApprove.Clicked += btnApprove_Click;
                Grid.SetColumn(btnQuoteApprove, 0);
                actionButtons.Children.Add(btnQuoteApprove);

                actionButtons.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.34, GridUnitType.Star) });
                Button btnQuoteRevertBack;
                btnQuoteRevertBack = new Button { Text = DraraRiaResx.AUTHORISATION_ACTION_REVERT_BACK };
                btnQuoteRevertBack.Style = Application.Current.Resources["button_style"] as Style;
                btnQuoteRevertBack.Clicked += btnRevert_Click;
                Grid.SetColumn(btnQuoteRevertBack, 1);
                actionButtons.Children.Add(btnQuoteRevertBack);

                actionButtons.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.33, GridUnitType.Star) });
                Button btnQuoteDecline1;
                btnQuoteDecline1 = new Button { Text = DraraRiaResx.AUTHORISATION_ACTION_DECLINE };
                btnQuoteDecline1.Style = Application.Current.Resources["button_style"] as Style;
                btnQuoteDecline1.Clicked += btnDecline_Clicked;
                Grid.SetColumn(btnQuoteDecline1, 2);
                actionButtons.Children.Add(btnQuoteDecline1);
                break;
        }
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
    /// <summary>
    /// Starts the history request without awaiting it, so the handler returns at once while the
    /// loader is shown.
    /// </summary>
    private void Button_Clicked(object sender, EventArgs e)
    {
        GetNativeMBRetrieveInstructionVersionAuthorisationDetails();
    }
    /// <summary>
    /// Shows the loader, wraps the CreateMap result in a one-element collection, awaits the service
    /// and passes the reply on. The completion handler hides the loader.
    /// </summary>
    async void GetNativeMBRetrieveInstructionVersionAuthorisationDetails()
    {
        AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);
        var request = new ObservableCollection<Dictionary<string, string>>();
        var actionmaps = CreateMap();
        request.Add(actionmaps);
        var response = await AppUtility.WebServiceManager.NativeMBRetrieveInstructionVersionAuthorisationDetailsAsync(request);
        NativeMBRetrieveInstructionVersionAuthorisationDetailsCompleted(response);
    }
    /// <summary>
    /// The loader is hidden whether or not the check passes. Only a successful response leads to
    /// navigation, with the whole response passed under the key "2".
    /// </summary>
    public void NativeMBRetrieveInstructionVersionAuthorisationDetailsCompleted(IList<BFDictionary<string, string>> rlist)
    {
        var parsedResponse = rlist;
        var isSuccessful = Utility.CheckForException(parsedResponse);
        AppUtility.DrarariaUtilityImpl?.HideLoader();
        if (isSuccessful)
        {
            Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(new Action(async () =>
            {
                Dictionary<string, object> keyValues = new Dictionary<string, object>
                {
                    { "2", parsedResponse },
                };
                AppUtility.DrarariaUtilityImpl?.NavigateToAsync("InstructionAuthorisationHistory", keyValues);
            }));
        }
    }
    /// <summary>
    /// Always returns five entries: the fixed pair "1017"="22" and four values copied from
    /// transactionDataBundle, each an empty string when its key is missing.
    /// </summary>
    BFDictionary<object, object> CreateMap()
    {
        var map = new BFDictionary<object, object>();
        map.Add("1017", "22");
        map.Add("1439", transactionDataBundle.ContainsKey("1439") ? transactionDataBundle["1439"] : string.Empty);
        map.Add("1440", transactionDataBundle.ContainsKey("1440") ? transactionDataBundle["1440"] : string.Empty);
        map.Add("1239", transactionDataBundle.ContainsKey("1239") ? transactionDataBundle["1239"] : string.Empty);
        map.Add("1318", transactionDataBundle.ContainsKey("1318") ? transactionDataBundle["1318"] : string.Empty);
        return map;
    }
    private void PopulateRecurring()
    {
        // Rebuilds the options from scratch. RecurringFrequency is a ';' list of name=value pairs.
        // In "A=1;B", "A=1" is kept only if a resource "lbl_TRANSFER_A" exists, and "B" is dropped
        // because it has no '='.
        vm.FrequencyItemSource.Clear();
        foreach (string availOption in AppUtility.RecurringFrequency.Split(';'))
        {
            string[] singleOption = availOption.Split('=');
            if (singleOption.Length > 1 && AppUtility.FindResource("lbl_TRANSFER_" + singleOption[0]))
            {
                vm.FrequencyItemSource.Add(new PopupDropDownModel(AppUtility.GetResource("lbl_TRANSFER_" + singleOption[0]), singleOption[1]));
            }
        }

        vm.IsRecurringTransfer = true;
        // ScheduleData must be non-null here; "1319", "1302", "2482" and "1307" are read by
        // indexer.
        vm.isRecurring = Convert.ToBoolean(this.ScheduleData["1319"]);

            // "1302" and "2482" are tick counts, so "0" gives DateTime.MinValue. A minimum start
            // date is rejected below, but the end date is applied unconditionally.
            DateTime startDateValue = new DateTime(Convert.ToInt64(this.ScheduleData["1302"]));
            DateTime endDateValue = new DateTime(Convert.ToInt64(this.ScheduleData["2482"]));
            vm.StartDate = AppUtility.ConvertDateFromTickToSpecificFormat(Convert.ToInt64(this.ScheduleData["1302"]), "MMM dd, yyyy");
            vm.EndDate = AppUtility.ConvertDateFromTickToSpecificFormat(Convert.ToInt64(this.ScheduleData["2482"]), "MMM dd, yyyy");
        // The start date is set only when it is not the minimum value and not after the maximum
        // date set in Populate.
        if (startDateValue != DateTime.MinValue && startDateValue <= RecurringControl.MaximumDateValue)
        {
            RecurringControl.StartRecurringDate = startDateValue;
        }
        RecurringControl.EndRecurringDate = endDateValue;
        // The saved "1307" value preselects the matching option; with no match the current
        // selection is kept.
        if (vm.FrequencyItemSource.Any(x => x.OptionValue.Equals(this.ScheduleData["1307"])))
        {
            vm.FrequencyItemSelected = vm.FrequencyItemSource.FirstOrDefault(x => x.OptionValue.Equals(this.ScheduleData["1307"]));
        }
    }

    /// <summary>
    /// Starts at true. A future-dated transfer needs a start date. A recurring transfer also needs
    /// a selected frequency with a value, an end not before the start unless the no-end option is
    /// visible, and both dates set.
    /// </summary>
    private bool ValidateForm()
    {
        var result = true;

        if (vm.IsFutureDated)
        {
            result = RecurringControl.StartRecurringDate != null ? true : false;
        }

        if (vm.IsRecurringTransfer)
        {
            // FrequencyItemSelected must be non-null here.
            vm.Frequency.IsNotValid = string.IsNullOrEmpty(vm.FrequencyItemSelected.OptionValue);
            if (RecurringControl.EndRecurringDate < RecurringControl.StartRecurringDate && !RecurringControl.IsNoEndVisible)
            {
                // The alert is queued on the main thread, and validation returns false without
                // waiting for it to close.
                Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(new Action(async () =>
                {
                    await AppUtility.DrarariaUtilityImpl?.ShowDrarariaAlert(AppUtility.GetResouceValueForChannel("drararia"), DraraRiaResx.startdt_enddt_comparision_error, DraraRiaResx.btnOk, null, null, true, true,null,"RECURRING_DATE_ERROR");
                }));
                result = false;
            }
            // Combining with result keeps the earlier date-order and future-date failures from
            // being overwritten.
            result = result && !vm.Frequency.IsNotValid && RecurringControl.StartRecurringDate != null && RecurringControl.EndRecurringDate != null ? true : false;
        }
        return result;
    }

    private void btnUpdate_Clicked(object sender, EventArgs e)
    {
        // ScheduleData is used only after validation passes and only when it is non-null.
        // CreateStep "1" is set before PerformCancelSchedule runs.
        if (ValidateForm())
        {
            vm.SchedulePaymentMap = ScheduleData;
            if (vm.SchedulePaymentMap != null)
            {
                vm.CreateStep = "1";
                PerformCancelSchedule(null, null, null);
            }
        }
    }

    /// <summary>
    /// SchedulePaymentMap must already be set, as btnUpdate_Clicked does, because its "1444" value
    /// goes into the request beside the fixed pair "1017"="62". The reply is handed to
    /// NativeMBGenerateOTPResult.
    /// </summary>
    async void GenerateOTP()
    {
        vm.IsOtpGenerating = true;
        AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);
        var request = new ObservableCollection<Dictionary<string, string>>();
        var generateaotpmap = new BFDictionary<string, string>();
        generateaotpmap.Add("1017", "62");
        generateaotpmap["1253"] = vm.SchedulePaymentMap["1444"];
        request.Add(generateaotpmap);
        var response = await AppUtility.WebServiceManager.NativeMBGenerateOTPAsync(request);
        NativeMBGenerateOTPResult(response);
    }
}
