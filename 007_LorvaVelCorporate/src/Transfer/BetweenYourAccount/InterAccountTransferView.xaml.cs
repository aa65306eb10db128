/*
 * Fills this transfer-detail page's view model from a string-keyed transaction dictionary
 * (transactionDataBundle), then builds the authorisation action buttons from the status under key
 * "1105". Populate sets the schedule fields, the display amounts, the exchange rate and the status
 * fields first. For pending statuses it then calls GetCommissionAndEquivalentAmount, which sends a
 * web-service request; NativeMBGetCommissionAmountIATResult may overwrite the exchange rate and
 * the receiving and sending amounts from that response. A separate history button sends its own
 * request and, on success, navigates to the authorisation history page with the whole response.
 * Each request shows the shared loader first, and the matching result path hides it.
 */
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.ViewModel;
using LorvaVel.Corporate.ViewModel.Transfer;
using LorvaVel.Shared;
using LorvaVel.Shared.Resources;
using CommunityToolkit.Maui.Views;
using System.Collections.ObjectModel;
using System.Globalization;

namespace LorvaVel.Corporate.Transfer.BetweenYourAccount;

public partial class InterAccountTransferView : ContentPage, IQueryAttributable
{
    //Navigation method to fetch the params and setting the values as the constructor 
    private void Populate()
    {
        // transaction is the same dictionary as transactionDataBundle, so changes made through one
        // are seen through the other. Keys read here through the indexer with no ContainsKey guard
        // ("1319", "1078", "1064", "1058", "1077", "1171", "1216", "2324", "1445", "1442", "1547",
        // "1444", "1105") must be present, or the indexer throws KeyNotFoundException.
        Dictionary<string, string> transaction = transactionDataBundle;

        ((ViewModelBase)this.vm).isRecurring = Convert.ToBoolean(transaction["1319"]);
        // Convert.ToBoolean on a string accepts only "True" or "False", ignoring case; any other
        // text throws FormatException. All schedule handling below runs only when this is true.
        if (((ViewModelBase)this.vm).isRecurring)
        {
            // Reads the start date in "yyyy-MM-dd" form and turns it into the display form "MMM
            // dd, yyyy"; a missing key leaves it empty.
            vm.StartDate = transaction.ContainsKey("1302") ? AppUtility.ConvertDateFromOneFormatIntoOther(transaction["1302"], "yyyy-MM-dd", "MMM dd, yyyy") : string.Empty;
            // Key "2495" holds a tick count, which is parsed with Convert.ToInt64. A missing key
            // or an empty string gives an empty EndDate, so no parse is attempted.
            vm.EndDate = transaction.ContainsKey("2495") && transaction["2495"] != "" ? AppUtility.ConvertDateFromTickToSpecificFormat(Convert.ToInt64(transaction["2495"]), "MMM dd, yyyy") : string.Empty;
            // The date limits on RecurringControl are changed only when the page was reached from
            // "Scheduled" and ScheduleData is set; otherwise its limits stay as they were.
            if (vm.RedirectFrom != null && vm.RedirectFrom.Equals("Scheduled") && ScheduleData != null)
            {
                DateTime result;
                // The TryParseExact result is discarded. If NextWorkingDate is not in "yyyyMMdd"
                // form, result stays default(DateTime), and that value becomes the minimum date.
                _ = DateTime.TryParseExact(AppUtility.NextWorkingDate, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out result);
                // A missing, empty or zero "2487" leaves maxDays at 0. Example: "30" sets the
                // maximum to the next working date plus 30 days, while 0 keeps the existing
                // maximum.
                maxDays = transaction.ContainsKey("2487") && !string.IsNullOrEmpty(transaction["2487"])
                    ? Convert.ToInt32(transaction["2487"])
                    : 0;
                RecurringControl.MinimumDateValue = result;
                if (maxDays > 0)
                {
                    RecurringControl.MaximumDateValue = result.AddDays(maxDays);
                }

            }
            if (transaction.ContainsKey("1308"))
            {
                ((ViewModelBase)vm).PaymentMode = transaction["1308"].Equals("1");
                // PaymentMode is true only when "1308" is exactly "1", and it picks the
                // not-debited text over the debited text. The label update and
                // ScheduleFrequencyViewTrigger are queued to run on the main thread.
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    vm.DebitLabelValue = ((ViewModelBase)vm).PaymentMode ? DraraRiaResx.Transfer_Amount_Not_Debited_Text : DraraRiaResx.Transfer_Amount_Debited_Text;
                    ScheduleFrequencyViewTrigger();
                });
            }
            // When "1337" is "0" and "1307" is "70", both end-date fields are hidden. When "1337"
            // is "0" with any other "1307", the fields are shown and the tick-based EndDate set
            // above is replaced by the until-further-notice text. Any other value leaves their
            // visibility as it was.
            if (transaction.ContainsKey("1337") && transaction["1337"] == "0" && transaction.ContainsKey("1307") && transaction["1307"] == "70")
            {
                this.endDateLbl.IsVisible = this.endDateVal.IsVisible = false;
            }
            else if (transaction.ContainsKey("1337") && transaction["1337"] == "0")
            {
                this.endDateLbl.IsVisible = this.endDateVal.IsVisible = true;
                vm.EndDate = DraraRiaResx.lbl_Until_Further_Notice;
            }

            vm.TransferFrequency = !transaction.ContainsKey("1328") ? string.Empty : transaction["1328"];
        }
        // On devices whose culture language is French, the amount-in-words label and value are
        // hidden, whatever "2325" holds.
        if (AppUtility.DEVICE_CULTURE.TwoLetterISOLanguageName.Equals("fr"))
        {
            this.lblAmountInWords.IsVisible = this.textAmountInWords.IsVisible = false;
        }
        //For Source Account, Source Currency and Source Name defaults
        vm.SourceAccountWithCurrency = transaction["1078"] + " | " + Convert.ToString(transaction["1064"]);
        // The ContainsKey guards here and on the next line do not cover the combined string built
        // just above, which already needs both "1078" and "1064".
        vm.SourceAccount = !transaction.ContainsKey("1078") ? string.Empty : transaction["1078"];
        vm.SourceCurrency = !transaction.ContainsKey("1064") ? string.Empty : Convert.ToString(transaction["1064"]);

        //For Receiver Account, Receiver Currency and Receiver Name defaults
        vm.ReceiverAccountNumber = transaction["1058"] + " | " + Convert.ToString(transaction["1077"]);
        vm.ReceiverAccountName = !transaction.ContainsKey("2294") ? string.Empty : transaction["2294"];
        vm.ReceiverAccountNumberToShow = !transaction.ContainsKey("1058") ? string.Empty : transaction["1058"];

        //For Amount in Number, Source Currency, Amount in Words and Reference ID defaults
        vm.AmountInNumberToShow = AppUtility.ConvertAmountToCurrencySpecific(transaction["1171"], transaction["1216"], false, true, false);
        // Holds the same formatted text as AmountInNumberToShow: the amount under "1171",
        // formatted in the currency under "1216".
        vm.AmountInNumber = AppUtility.ConvertAmountToCurrencySpecific(transaction["1171"], transaction["1216"], false, true, false);
        vm.TransferPurpose = !transaction.ContainsKey("1067") ? string.Empty : transaction["1067"];
        vm.Narration = !transaction.ContainsKey("2305") ? string.Empty : transaction["2305"];
        vm.ReferenceID = !transaction.ContainsKey("1060") ? string.Empty : transaction["1060"];
        // The reference row is shown only for a non-empty reference, and it is explicitly hidden
        // otherwise, so an earlier visible state does not carry over.
        if (!string.IsNullOrEmpty(vm.ReferenceID))
        {
            this.ReferenceIDLabel.IsVisible = this.ReferenceIDValue.IsVisible = true;
        }
        else
        {
            this.ReferenceIDLabel.IsVisible = this.ReferenceIDValue.IsVisible = false;
        }
        vm.AmountInWords = !transaction.ContainsKey("2325") ? string.Empty : transaction["2325"];
        vm.TransactionCurrency = Convert.ToString(transaction["1216"]);
        // The flag is true only when "1127" is present, non-empty and not the exact text
        // "Indicative". Example: "Indicative" gives false, a missing key gives false, and any
        // other non-empty text gives true.
        var isIndicative = transaction.ContainsKey("1127") && !string.IsNullOrEmpty(transaction["1127"]) && !"Indicative".Equals(transaction["1127"]) ? true : false;
        var baseRate = transaction.ContainsKey("1561") && !string.IsNullOrEmpty(transaction["1561"]) ? transaction["1561"] : string.Empty;
        // Example: source USD, transaction EUR, receiver EUR gives "USD". Source USD, transaction
        // USD, receiver EUR gives the "1561" rate text. Source and receiver both EUR gives empty.
        // The result is the currency argument for EquivalentAmount.
        var baseCurrency = vm.SourceCurrency != vm.TransactionCurrency && vm.SourceCurrency != transaction["1077"] ? vm.SourceCurrency : vm.SourceCurrency != transaction["1077"] ? baseRate : string.Empty;
        //For  Fees and Receiving Amount defaults
        if (transaction.ContainsKey("1204"))
            vm.EquivalentAmount = AppUtility.ConvertAmountToCurrencySpecific(transaction["1204"], baseCurrency, false, true, false);
        //For  Cross Currency and Exchange Rate defaults
        vm.IsCrossCurrency = transaction.ContainsKey("1064") && transaction.ContainsKey("1077") && !string.IsNullOrEmpty(transaction["1064"]) && !string.IsNullOrEmpty(transaction["1077"]) && !transaction["1064"].ToUpper().Equals(transaction["1077"]) && AppUtility.TryCastToDouble(transaction["1071"]) > 0 && !string.IsNullOrEmpty(transaction["1591"]) && !string.IsNullOrEmpty(transaction["1592"]);
        // Without "1204", ReceivingAmount is not set here at all. The two branches below cover
        // every case, since the currencies are either equal or not.
        if (transaction.ContainsKey("1204"))
        {
            // For different currencies the "1204" amount is shown; for the same currency the
            // "1171" amount is shown. Both are formatted in the source currency.
            if (vm.SourceCurrency != vm.TransactionCurrency) //Cross Currency
            {
                vm.ReceivingAmount = AppUtility.ConvertAmountToCurrencySpecific(transaction["1204"], vm.SourceCurrency, false, true, false);
            }
            else if (vm.SourceCurrency == vm.TransactionCurrency)//Same Currency
            {
                vm.ReceivingAmount = AppUtility.ConvertAmountToCurrencySpecific(transaction["1171"], vm.SourceCurrency, false, true, false);
            }
        }
        //For When to Transfer
        vm.WhenToTransfer = Convert.ToBoolean(transaction["1319"]) == false ? DraraRiaResx.Transfer_Now_Text : DraraRiaResx.Transfer_Later_Text;

        // The left side is always "1" in the "1591" currency. When the flag is false, the "1071"
        // rate is formatted against "1592". When it is true, the raw "1071" text is shown next to
        // "1592". Without "1204", ExchangeRate is left unchanged.
        if (transaction.ContainsKey("1204") && !isIndicative) //Indicative rates
            vm.ExchangeRate = $"{String.Format("{0:0,0}", AppUtility.ConvertAmountToCurrencySpecific("1", transaction["1591"], false, true, false))} = {String.Format("{0:0,0}", AppUtility.ConvertExchangeRateToCurrencySpecific(transaction["1071"], transaction["1592"]))}";
        else if (transaction.ContainsKey("1204") & isIndicative)
            vm.ExchangeRate = $"{String.Format("{0:0,0}", AppUtility.ConvertAmountToCurrencySpecific("1", transaction["1591"], false, true, false))} = {String.Format("{0} {1}", transaction["1071"], transaction["1592"])}";
        // This is the first value for SendingAmount; a successful commission response may replace
        // it.
        vm.SendingAmount = AppUtility.ConvertAmountToCurrencySpecific(transaction["1171"], vm.TransactionCurrency, false, true, false);

        // Both status fields come from the same "2324" and "1445" values, computed by two
        // different helpers: one on the view model base and one in Common.Utility.
        vm.TransactionStatus = ((ViewModelBase)vm).GetInstructionStatusForAuthorizationListAndView(Convert.ToString(transaction["2324"]), Convert.ToString(transaction["1445"]));
        vm.TransactionDate = transaction["1442"];
        ((ViewModelBase)vm).GetInstructionStatusFromBank(transaction["2324"], transaction["1547"]);
        vm.TransactionCurrency = Convert.ToString(transaction["1216"]);

        vm.TransactionStatusDisplay = Common.Utility.GetInstructionStatusForAuthorizationListAndView(Convert.ToString(transaction["2324"]), Convert.ToString(transaction["1445"]));
        //For Instruction Status Color setting
        string[] addData = transaction["1547"].Split(new string[] { "|±|" }, StringSplitOptions.None);
        // The color comes from the third "|±|"-separated segment of "1547"; a value with fewer
        // than three segments throws IndexOutOfRangeException.
        vm.InstructionStatusColor = Common.Utility.GetInstructionStatusForAuthorizationListColor(addData[2]);

        //For Transaction Status and Color
        var arg = !transaction["1444"].Equals("DELETE_OVERSEAS_BENEFICIARY") &&
                 !transaction["1444"].Equals("MAINTAIN_OVERSEAS_BENEFICIARY") &&
                 !transaction["1444"].Equals("SETUP_OVERSEAS_BENEFICIARY") &&
                 !transaction["1444"].Equals("MAINTAIN_ORDINARY_BENEFICIARY") &&
                 !transaction["1444"].Equals("SETUP_ORDINARY_BENEFICIARY") &&
                 !transaction["1444"].Equals("DELETE_DOMESTIC_BENEFICIARY") &&
                 !transaction["1444"].Equals("CARD_SETTING") &&
                 !transaction["1444"].Equals("STOP_CHEQUE_REQUEST")
                 ? !transaction["1444"].Equals("APPLY_FOR_LOAN") &&
                   !transaction["1444"].Contains("LETTER_OF_CREDIT") &&
                   !transaction["1444"].Contains("CLOSE_LETTER_OF_CREDIT") &&
                   !transaction["1444"].Contains("CLOSE_LETTER_OF_GUARANTEE") &&
                   string.IsNullOrEmpty(transaction["1078"])
                 : true;
        //For Transaction Status
        vm.InstructionProcessingStatus = AppUtility.GetTransactionStatus(transaction["1547"], arg);
        // The status text above gets arg as true for the eight listed beneficiary, card and cheque
        // types. For any other type, arg is true only when the type is neither a loan type nor a
        // letter-of-credit type and "1078" is empty. The color is derived from "1547" alone.
        vm.TransactionSStatusColor = AppUtility.GetTransactionStatusColor(transaction["1547"]);
        // The six listed statuses add no buttons, and "Deauthorised" adds only Decline. Every
        // other value, including an unexpected one, adds Approve, Revert Back and Decline. Each
        // column is added to actionButtons just before its button, so repeated calls would add
        // more columns.
        switch (transaction["1105"])
        {
            case "Processed":
            case "InProcess":
            case "Cancelled":
            case "Expired":
            case "Rejected":
            case "Authorised":
                break;
            case "Deauthorised":
                // A single star column is added, and the button stays in the default column 0.
                this.actionButtons.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

                Button decline = new()
                {
                    Text = DraraRiaResx.AUTHORISATION_ACTION_DECLINE,
                    Style = Microsoft.Maui.Controls.Application.Current.Resources["button_style"] as Microsoft.Maui.Controls.Style,
                };
                this.actionButtons.Children.Add(decline);
                break;
            default:
                // The columns are weighted 0.33, 0.34 and 0.33. Approve keeps column 0, while
                // Revert Back and Decline are placed in columns 1 and 2 through Grid.SetColumn.
                this.actionButtons.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.33, GridUnitType.Star) });

                Button approve = new()
                {
                    Text = DraraRiaResx.AUTHORISATION_ACTION_APPROVE,
                    Style = Microsoft.Maui.Controls.Application.Current.Resources["button_style"] as Microsoft.Maui.Controls.Style,
                };
                this.actionButtons.Children.Add(approve);
                this.actionButtons.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.34, GridUnitType.Star) });
                Button revert = new()
                {
                    Text = DraraRiaResx.AUTHORISATION_ACTION_REVERT_BACK,
                    Style = Microsoft.Maui.Controls.Application.Current.Resources["button_style"] as Microsoft.Maui.Controls.Style,
                };
                Grid.SetColumn(revert, 1);
                this.actionButtons.Children.Add(revert);
                this.actionButtons.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.33, GridUnitType.Star) });

                Button declinee = new()
                {
                    Text = DraraRiaResx.AUTHORISATION_ACTION_DECLINE,
                    Style = Microsoft.Maui.Controls.Application.Current.Resources["button_style"] as Microsoft.Maui.Controls.Style,
                };
                Grid.SetColumn(declinee, 2);
                this.actionButtons.Children.Add(declinee);
                break;
        }
        // Only these five statuses fetch the commission, so "Deauthorised" gets both its Decline
        // button and the fetch. The first switch's default case also covers statuses that never
        // fetch here.
        switch (transaction["1105"])
        {
            case "Waiting For Checker":
            case "Waiting For Authorisation":
            case "In Authorisation":
            case "Deauthorised":
            case "Decline":
                GetCommissionAndEquivalentAmount();
                break;
        }
    }

    /// <summary>
    /// As an async void method, its callers cannot await it, so Populate returns while the request
    /// is still running.
    /// </summary>
    public async void GetCommissionAndEquivalentAmount(IList<BFDictionary<string, string>>? parsedResponse = null)
    {
        // The same flag rule as in Populate applies. The fee is reset to "0" and a request can be
        // sent only when the flag is false.
        var isIndicative = transactionDataBundle.ContainsKey("1127") && !string.IsNullOrEmpty(transactionDataBundle["1127"]) && !"Indicative".Equals(transactionDataBundle["1127"]) ? true : false;
        if (!isIndicative)//Indicative rates
        {
            vm.TransferFee = "0";
            // If any of "1171", "1078" or "1058" is empty, the loader is hidden and no request is
            // sent. The else-if is the exact complement of this check.
            if (string.IsNullOrEmpty(transactionDataBundle["1171"]) || string.IsNullOrEmpty(transactionDataBundle["1078"]) || string.IsNullOrEmpty(transactionDataBundle["1058"]))
            {
                AppUtility.DrarariaUtilityImpl?.HideLoader();
            }
            else if (!string.IsNullOrEmpty(transactionDataBundle["1171"]) && !string.IsNullOrEmpty(transactionDataBundle["1078"]) && !string.IsNullOrEmpty(transactionDataBundle["1058"]))
            {
                ObservableCollection<Dictionary<string, string>> arguments = new();
                // "1017" and "1253" are fixed values, and the rest are copied from the bundle.
                // "1317" is read through the indexer, so it must exist.
                Dictionary<string, string> argument = new()
                {
                   { "1017", "62" },
                   { "1253", "INSTRUCTION_HISTORY" },
                   { "1036", transactionDataBundle["1171"].ToString() },
                   { "1731", transactionDataBundle["1216"]},
                   { "1317", transactionDataBundle["1317"]},
                   { "1078", transactionDataBundle["1078"]},
                   { "1754", transactionDataBundle["1064"]},
                   { "2309", Convert.ToString( transactionDataBundle["1077"]) }
                };
                // The loader shown here is hidden in the finally block of
                // NativeMBGetCommissionAmountIATResult.
                AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);
                arguments.Add(argument);
                // The result handler itself recomputes IsButtonEnable. The line after it runs that
                // step again, and on the paths with no request it runs right away.
                this.NativeMBGetCommissionAmountIATResult(await AppUtility.WebServiceManager.NativeMBGetCommissionAndEquivalentAmountAsync(arguments));
            }
        }
        ((ViewModelBase)vm).IsButtonEnable = ValidateForm();
    }

    /// <summary>
    /// Only the first row whose "1017" is "102" is used. If that row's "1731" differs from
    /// TransactionCurrency, the sending amount comes from "1073" and "1086"; otherwise it comes
    /// from "1755" and "1731".
    /// </summary>
    public void NativeMBGetCommissionAmountIATResult(IList<BFDictionary<string, string>> rlist)
    {
        IList<BFDictionary<string, string>>? parsedResponse = rlist;
        try
        {
            if (!((ViewModelBase)vm).HasException(parsedResponse))
            {
                if (parsedResponse.Any(x => x["1017"].Equals("102")))
                {
                    var transInfo = parsedResponse.First(x => x["1017"].Equals("102"));
                    vm.ExchangeRate = $"{(String.Format("{0:0,0}", (AppUtility.ConvertAmountToCurrencySpecific("1", transInfo["1562"], false, true, false))) + " = " + String.Format("{0:0,0}", AppUtility.ConvertExchangeRateToCurrencySpecific(transInfo["1071"], transInfo["1561"])))}";
                    vm.ReceivingAmount = AppUtility.ConvertAmountToCurrencySpecific(transInfo["1072"], transInfo["1085"], false, true, false);
                    if (vm.TransactionCurrency != transInfo["1731"])
                    {
                        vm.SendingAmount = AppUtility.ConvertAmountToCurrencySpecific(transInfo["1073"], transInfo["1086"], false, true, false);
                    }
                    else
                    {
                        vm.SendingAmount = AppUtility.ConvertAmountToCurrencySpecific(transInfo["1755"], transInfo["1731"], false, true, false);
                    }
                    // The early return still runs the finally block, so the buttons are rechecked
                    // and the loader is hidden.
                    return;
                }
            }
            // A response with no exception and no "102" row falls through to here and changes no
            // displayed amount.
            if (((ViewModelBase)vm).HasException(parsedResponse))
            {
                Common.Utility.CheckForException(parsedResponse, this);
            }
        }

        finally
        {
            ((ViewModelBase)vm).IsButtonEnable = ValidateForm();
            // This runs on every path, including when a lookup throws, so the loader shown before
            // the request is always hidden.
            AppUtility.DrarariaUtilityImpl?.HideLoader();
        }
    }

    #region Event Handlers
    #region Action Button's event Handlers

    private void btnApprove_Click(object sender, EventArgs e)
    {

    }

    private void btnRevert_Click(object sender, EventArgs e)
    {

    }

    private void btnDecline_Clicked(object sender, EventArgs e)
    {
    }

    #endregion

    #region Authorisation History
    private void Button_Clicked(object sender, EventArgs e)
    {
        // The authorisation history button starts the history request; the page is left only after
        // a successful response.
        GetNativeMBRetrieveInstructionVersionAuthorisationDetails();
    }
    #endregion
    #endregion


    #region Authorisation History View History
    private async void GetNativeMBRetrieveInstructionVersionAuthorisationDetails()
    {
        // The loader is hidden in NativeMBRetrieveInstructionVersionAuthorisationDetailsCompleted,
        // whether or not the request succeeds.
        AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);
        ObservableCollection<Dictionary<string, string>> arguments = new();
        // CreateMap builds the single request map, which is wrapped in a one-item collection as
        // the service call expects.
        var argument = CreateMap();
        arguments.Add(argument);
        NativeMBRetrieveInstructionVersionAuthorisationDetailsCompleted(await AppUtility.WebServiceManager.NativeMBRetrieveInstructionVersionAuthorisationDetailsAsync(arguments));
    }

    public void NativeMBRetrieveInstructionVersionAuthorisationDetailsCompleted(IList<BFDictionary<string, string>> rlist)
    {
        IList<BFDictionary<string, string>>? parsedResponse = rlist;
        // CheckForException is passed null rather than this page, and its boolean result decides
        // whether navigation happens.
        var success = Common.Utility.CheckForException(parsedResponse, null);
        AppUtility.DrarariaUtilityImpl?.HideLoader();
        if (success)
        {
            // Navigation is queued on the main thread, and the whole response is passed under the
            // parameter key "2" to the "InstructionAuthorisationHistory" route.
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                Dictionary<string, object> dic = new Dictionary<string, object>
                {
                    { "2", parsedResponse }
                };
                AppUtility.DrarariaUtilityImpl.NavigateToAsync("InstructionAuthorisationHistory", dic);
            });
        }
    }
    #endregion
}
