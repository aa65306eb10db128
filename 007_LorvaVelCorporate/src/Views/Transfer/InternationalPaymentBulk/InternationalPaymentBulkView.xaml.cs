/*
 * Shows the read-only details of one international bulk payment instruction and builds the
 * authorisation buttons that fit its state. Navigation hands in a transaction bundle, a batch
 * list, supporting documents and schedule data, which ApplyQueryAttributes stores on the shared
 * view model only before the first load. InitializeUIElement then copies them into page fields and
 * calls Populate, which fills view model properties, the batch list and the status colours. For
 * "Scheduled" redirects with schedule data it also shows the recurring section and sets the date
 * limits of the recurring control. OnNavigatedTo marks the first load as done, so later query
 * updates no longer rebuild the page.
 */
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Corporate.ViewModel.InternationalPaymentBulk;
using LorvaVel.Shared;
using LorvaVel.Shared.Resources;
using CommunityToolkit.Maui.Behaviors;
using System.Globalization;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace LorvaVel.Corporate.Views.Transfer.InternationalPaymentBulk;

/// <summary>
///  International Payment Bulk View Controller - manages international bulk wire transfer transactions
/// </summary>
[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class InternationalPaymentBulkView : ContentPage, IQueryAttributable
{
    /// <summary>
    /// Injected view model shared by all members; it keeps the navigation values and the first-load
    /// flag across calls.
    /// </summary>
    private InternationalPaymentBulkViewViewModel vm;
    /// <summary>
    /// Page-level copies of the view model values, filled by InitializeUIElement before Populate
    /// reads them.
    /// </summary>
    private Dictionary<string, string> transactionDataBundle;
    private string transactionParameter;
    private IList<BFDictionary<string, string>> batchList;
    private string _searchKey = string.Empty;
    internal string otpId = string.Empty;
    private IList<BFDictionary<string, string>> SupportingDocs;
    internal ContentPage _page;
    BFDictionary<string, string> ScheduleData = new BFDictionary<string, string>();
    /// <summary>
    /// Number of days after the next working date allowed for the recurring control; 0 means the
    /// control's maximum date is left unchanged.
    /// </summary>
    private Int32 maxDays;

    /// <summary>
    /// The view model is injected, and the page binds to that same instance.
    /// </summary>
    public InternationalPaymentBulkView(InternationalPaymentBulkViewViewModel _vm)
    {
        InitializeComponent();
        vm = _vm;
        vm.RemoveSafeAreaInset(this);
        BindingContext = vm;
    }

    /// <summary>
    ///  Applies query attributes and initializes UI elements - handles navigation parameters including search key and bundle data
    /// </summary>
    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        // Everything inside this block runs only until OnNavigatedTo sets IsLoadedFirstTime, so
        // returning to the page keeps the data it already shows.
        if (!vm.IsLoadedFirstTime)
        {
            // Each key is copied only when it is present and holds the expected type; a missing or
            // mistyped entry leaves the earlier view model value in place.
            if (query != null)
            {
                if (query.ContainsKey("194"))
                {
                    if (query["194"] is string)
                        vm.RedirectFrom = query["194"] as string;
                }
                if (query.ContainsKey("195"))
                {
                    if (query["195"] is string)
                        vm.SearchKey = query["195"] as string;
                }


                if (query.ContainsKey("138"))
                {
                    if (query["138"] is BFDictionary<string, string>)
                        vm.TransactionBundle = (Dictionary<string, string>)(query["138"] as BFDictionary<string, string>);
                }
                if (query.ContainsKey("201"))
                {
                    if (query["201"] is IList<BFDictionary<string, string>>)
                        vm._batchList = query["201"] as IList<BFDictionary<string, string>>;
                }
                if (query.ContainsKey("196"))
                {
                    if (query["196"] is IList<BFDictionary<string, string>>)
                        vm._SupportingDocs = query["196"] as IList<BFDictionary<string, string>>;
                }
                if (query.ContainsKey("197"))
                {
                    if (query["197"] is BFDictionary<string, string>)
                        vm._scheduleData = query["197"] as BFDictionary<string, string>;
                }
            }

            InitializeUIElement();

        }
        // Runs on every call, including the calls after the first load.
        RestoreOriginalStatusBarColor();
    }

    /// <summary>
    ///  Handles navigation to page - triggered when the page is navigated to
    /// </summary>
    protected override void OnNavigatedTo(NavigatedToEventArgs args)
    {
        base.OnNavigatedTo(args);
        if (!vm.IsLoadedFirstTime)
        {
            // Setting the flag here makes later ApplyQueryAttributes calls skip re-population, and
            // the loader is hidden only on the first arrival.
            vm.IsLoadedFirstTime = true;
            AppUtility.DrarariaUtilityImpl.HideLoader();
        }
    }

    private void RestoreOriginalStatusBarColor()
    {
        try
        {
            // A missing resource or a value that is not a Color throws, and the catch below
            // ignores it, leaving the current colour.
            statusBar.StatusBarColor = (Color)AppUtility.MergedDictionaries["Colors"]["lipstick"];
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    ///  Initializes UI elements - populates transaction data and displays appropriate UI based on navigation source
    /// </summary>
    public void InitializeUIElement()
    {
        // These copies must come before Populate, which reads only the page fields and not the
        // view model.
        _searchKey = vm.SearchKey;
        batchList = vm._batchList;
        SupportingDocs = vm._SupportingDocs;
        transactionParameter = vm.RedirectFrom;
        transactionDataBundle = vm.TransactionBundle;
        ScheduleData = vm._scheduleData;
        Populate();
        // The recurring section is shown only for the exact, case-sensitive redirect value
        // "Scheduled" when the schedule data has at least one entry.
        if (vm.RedirectFrom != null && vm.RedirectFrom.Equals("Scheduled") && vm._scheduleData != null && vm._scheduleData.Count > 0)
        {
            RecurringBlock.IsVisible = true;
            RecurringButtonBlock.IsVisible = true;
            PopulateRecurring();
            // The schedule value under "1307" decides the mode: any value but "70" marks a
            // recurring transfer, and "70" marks a future-dated one. The key must exist in the
            // schedule data.
            vm.IsRecurringTransfer = !ScheduleData["1307"].Equals("70");
            vm.IsFutureDated = !vm.IsRecurringTransfer;

        }
        else
        {
            RecurringBlock.IsVisible = false;
            RecurringButtonBlock.IsVisible = false;
        }


        BindingContext = vm;
    }

    /// <summary>
    /// Reads the keys "1078", "1216", "1171", "2324", "1445", "1442", "1547", "1319", "1444" and
    /// "1105" without checking for them, so each must be present in the bundle; the other keys are
    /// optional.
    /// </summary>
    private void Populate()
    {

        string[] localiPayment;

        // The null-conditional call with "?? false" lets a null document list skip this block;
        // only the first document in category "2309" is shown.
        if (SupportingDocs?.Any(item => item[TransactionFields.FIELD_CATEGORY] == "2309") ?? false)
        {
            var SupportingDocument = SupportingDocs?.FirstOrDefault(item => item[TransactionFields.FIELD_CATEGORY] == "2309");
            vm.IsSupportingDocuemnt = true;
            vm.SupportingDocumentName = SupportingDocument["2310"];
            vm.SupportingDocument = SupportingDocument["2312"];
        }

        Dictionary<string, string> transaction = transactionDataBundle;
        vm.SourceAccountWithCurrency = string.Concat(transaction["1078"], " | ", Convert.ToString(transaction["1216"]));
        vm.SourceAccount = transaction["1078"];
        vm.SourceCurrency = Convert.ToString(transaction["1216"]);
        // The null fallback keeps the amount text from being null; the line after it needs none,
        // because string.Concat treats null as empty.
        vm.AmountInNumber = AppUtility.ConvertToThousandSeperator(transaction["1171"], 2) ?? "";
        vm.AmountInNumberToShow = string.Concat(AppUtility.ConvertToThousandSeperator(transaction["1171"], 2), " ", transaction["1216"]);
        // Shown only when the rate field exists; the text pairs one unit of the target currency
        // with the rate value in the source currency.
        vm.ExchangeRate = transaction.ContainsKey("1071") ? $@"{1}" + " " + transaction["2575"] + " " + "=" + " " + $"{Convert.ToString(transaction["1071"])} {Convert.ToString(transaction["1216"])}" : "";
        vm.EquivalentAmount = transaction.ContainsKey("2574") ? Convert.ToString(transaction["2574"]) + " " + Convert.ToString(transaction["2575"]) + " " : "";
        vm.BatchName = transaction.ContainsKey("2346") ? Convert.ToString(transaction["2346"]) : string.Empty;
        vm.ReferenceID = transaction.ContainsKey("1060") ? Convert.ToString(transaction["1060"]) : string.Empty;
        // True only when "1060" exists and is non-empty.
        vm.IsReferenceIDNotEmpty = !string.IsNullOrEmpty(transaction.ContainsKey("1060") ? transaction["1060"] : string.Empty);
        // Only the exact value "Multiple" gives "Multiple entries"; a missing key or any other
        // value gives "Single entry".
        vm.StatementType = transaction.ContainsKey("2351") && Convert.ToString(transaction["2351"]).Equals("Multiple") ? "Multiple entries" : "Single entry";
        vm.Reason = transaction.ContainsKey("1549") && !string.IsNullOrEmpty(transaction["1549"]) ? transaction["1549"] : string.Empty;
        if (vm.Reason == string.Empty) { LblReason.IsVisible = false; }
        vm.TransactionStatus = vm.GetInstructionStatusForAuthorizationListAndView(Convert.ToString(transaction["2324"]), Convert.ToString(transaction["1445"]));
        vm.TransactionDate = transaction["1442"];
        var bankStatus = vm.GetInstructionStatusFromBank(transaction["2324"], transaction["1547"]);
        // Convert.ToBoolean accepts only "True" or "False" in any case, throws FormatException for
        // other text, and returns false for null.
        vm.isRecurring = Convert.ToBoolean(transaction["1319"]);
        vm.TransactionStatusDisplay = Common.Utility.GetInstructionStatusForAuthorizationListAndView(Convert.ToString(transaction["2324"]), Convert.ToString(transaction["1445"]));
        // The status field is split on the literal separator "|±|", and the third segment picks
        // the colour; for example "a|±|b|±|c" yields "c". A value with fewer than two separators
        // throws IndexOutOfRangeException.
        localiPayment = transaction["1547"].Split(new[] { "|±|" }, StringSplitOptions.None);
        vm.InstructionStatusColor = Common.Utility.GetInstructionStatusForAuthorizationListColor(localiPayment[2]);
        // True when "1444" is one of the eight listed names, or when it is neither APPLY_FOR_LOAN
        // nor a letter of credit or guarantee name and "1078" is empty. For example
        // "FUND_TRANSFER" gives true with an empty "1078" and false with a non-empty one.
        var isStandingOrPayment = (transaction["1444"] is "DELETE_OVERSEAS_BENEFICIARY" ||
                                  transaction["1444"] is "MAINTAIN_OVERSEAS_BENEFICIARY" ||
                                  transaction["1444"] is "SETUP_OVERSEAS_BENEFICIARY" ||
                                  transaction["1444"] is "MAINTAIN_ORDINARY_BENEFICIARY" ||
                                  transaction["1444"] is "SETUP_ORDINARY_BENEFICIARY" ||
                                  transaction["1444"] is "DELETE_DOMESTIC_BENEFICIARY" ||
                                  transaction["1444"] is "CARD_SETTING" ||
                                  transaction["1444"] is "STOP_CHEQUE_REQUEST") ||
                                  (!(transaction["1444"] is "APPLY_FOR_LOAN" ||
                                  transaction["1444"].Contains("LETTER_OF_CREDIT") ||
                                  transaction["1444"].Contains("CLOSE_LETTER_OF_CREDIT") ||
                                  transaction["1444"].Contains("CLOSE_LETTER_OF_GUARANTEE")) && string.IsNullOrEmpty(transaction["1078"]));
        vm.InstructionProcessingStatus = AppUtility.GetTransactionStatus(transaction["1547"], isStandingOrPayment);
        vm.TransactionSStatusColor = AppUtility.GetTransactionStatusColor(transaction["1547"]);
        // ScheduleData is checked only for null here, unlike the non-empty check in
        // InitializeUIElement.
        if (vm.RedirectFrom != null && vm.RedirectFrom.Equals("Scheduled") && ScheduleData != null)
        {
            DateTime dateValueConvert;
            // If the next working date does not parse as yyyyMMdd, TryParseExact leaves
            // DateTime.MinValue, which then becomes the minimum date.
            DateTime.TryParseExact(AppUtility.NextWorkingDate, "yyyyMMdd", CultureInfo.InvariantCulture,
                                       DateTimeStyles.None, out dateValueConvert);
            // A non-numeric "2496" makes Convert.ToInt32 throw; for example a value of 30 caps the
            // control at 30 days after the minimum date.
            maxDays = transaction.ContainsKey("2496") && !string.IsNullOrEmpty(transaction["2496"]) ? Convert.ToInt32(transaction["2496"]) : 0;
            RecurringControl.MinimumDateValue = dateValueConvert;
            if (maxDays > 0)
            {
                RecurringControl.MaximumDateValue = dateValueConvert.AddDays(maxDays);
            }

        }
        if (transaction.ContainsKey("1308"))
        {
            // Only the exact value "1" sets PaymentMode to true.
            vm.PaymentMode = transaction["1308"].Equals("1") ? true : false;
            MainThread.BeginInvokeOnMainThread(async () => { });
        }
        // Uses the same "1319" flag as isRecurring to choose between the later and now labels.
        vm.TransferType = Convert.ToBoolean(transaction["1319"]) ? DraraRiaResx.Transfer_Later_Text : DraraRiaResx.Transfer_Now_Text;
        if (transaction.ContainsKey("1307") && transaction.ContainsKey("1328"))
        {
            // The frequency is read from a different key than the schedule key, so both keys are
            // checked.
            vm.TransferFrequency = transaction["1328"];
        }
        // Reformats from yyyy-MM-dd to MMM dd, yyyy; a missing key gives an empty start date.
        vm.StartDate = transaction.ContainsKey("1306") ? AppUtility.ConvertDateFromOneFormatIntoOther(transaction["1306"], "yyyy-MM-dd", "MMM dd, yyyy") : string.Empty;
        // The list is assigned even when batchList is null, so the batch view then shows no rows
        // instead of keeping old ones.
        var listBatchPayments = new List<BatchPaymentModel>();
        if (batchList != null)
        {

            foreach (var item in batchList)
            {

                // One row per batch entry, where optional fields fall back to empty text or false.
                // The exchange rate reads "one unit of the "2575" currency = rate in the "1216"
                // currency", and EquivalentAmount joins the "1732" amount with the "2575"
                // currency.
                listBatchPayments.Add(new BatchPaymentModel
                {
                    BeneficiaryName = item["1051"],
                    BeneficiaryBank = item["1460"] ?? "",
                    AccountNumber = item["1058"],
                    Email = item["1675"],
                    Remark = item["1067"],
                    Narration = item["2350"],
                    Amount = AppUtility.ConvertAmountToCurrencySpecific(item["1132"], item["1216"], false, true, false),
                    IntermediaryCode = item.ContainsKey("1388") ? Convert.ToString(item["1388"]) : string.Empty,
                    WhoShallPay = item.ContainsKey("2558") ? Convert.ToString(item["2558"]) : string.Empty,
                    CountrySpecificField = item.ContainsKey("2559") ? Convert.ToString(item["2559"]) : string.Empty,
                    CountryCode = item.ContainsKey("COUNTRY_CODE") ? Convert.ToString(item["COUNTRY_CODE"]) : string.Empty,
                    BankCode = item.ContainsKey("2560") ? Convert.ToString(item["2560"]) : string.Empty,
                    BeneficiaryBankAddress = item.ContainsKey("2362") ? Convert.ToString(item["2362"]) : string.Empty,
                    BeneficiaryBankName = item.ContainsKey("1316") ? Convert.ToString(item["1316"]) : string.Empty,
                    BeneficiaryAddress = item.ContainsKey("1386") ? Convert.ToString(item["1386"]) : string.Empty,
                    ExchangeRate = string.Format("{0} = {1}", AppUtility.ConvertAmountToCurrencySpecific("1", item["2575"], false, true, false), AppUtility.ConvertExchangeRateToCurrencySpecific(item["1071"], item["1216"])),
                    isEquiAmount = item.ContainsKey("1732") ? !string.IsNullOrEmpty(item["1732"]) : false,
                    isIndicativeExchangeRate = item.ContainsKey("1071") ? !string.IsNullOrEmpty(item["1071"]) : false,
                    EquivalentAmount = item.ContainsKey("1732") ? $"{Convert.ToString(item["1732"])}" + " " + $"{item["2575"]}" : "",
                });
            }
        }
        BatchList.ItemsSource = listBatchPayments;

        // The instruction state under "1105" chooses the buttons. The listed final states add none
        // and leave the method here, "Deauthorised" adds a single full-width decline button, and
        // any other value adds three buttons.
        switch (transaction["1105"])
        {
            case "Expired":
            case "Rejected":
            case "Processed":
            case "Cancelled":
            case "InProcess":
            case "Authorised":
                return;
            case "Deauthorised":
                Microsoft.Maui.Controls.Button btnApproveFINAL;
                // One star-sized column, so the only button takes the full width of the grid.
                actionButtons.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1.0, GridUnitType.Star) });
                btnApproveFINAL = new Microsoft.Maui.Controls.Button
                {
                    Text = DraraRiaResx.AUTHORISATION_ACTION_DECLINE,
                    Style = Application.Current.Resources["button_style"] as Microsoft.Maui.Controls.Style,
                };

                actionButtons.Children.Add(btnApproveFINAL);
                break;


            default:
                Microsoft.Maui.Controls.Button btnApprove;
                Microsoft.Maui.Controls.Button btnRevert;
                Microsoft.Maui.Controls.Button btnDecline;
                // The star widths 0.33, 0.34 and 0.33 split the row into near-equal thirds.
                // Approve gets no Grid.SetColumn call and so stays in column 0, while revert and
                // decline are placed in columns 1 and 2.
                actionButtons.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.33, GridUnitType.Star) });


                btnApprove = new Microsoft.Maui.Controls.Button
                {
                    Text = DraraRiaResx.AUTHORISATION_ACTION_APPROVE,
                    Style = Application.Current.Resources["button_style"] as Microsoft.Maui.Controls.Style,
                };
                actionButtons.Children.Add(btnApprove);

                actionButtons.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.34, GridUnitType.Star) });

                btnRevert = new Microsoft.Maui.Controls.Button
                {
                    Text = DraraRiaResx.AUTHORISATION_ACTION_REVERT_BACK,
                    Style = Application.Current.Resources["button_style"] as Microsoft.Maui.Controls.Style,
                };
                Microsoft.Maui.Controls.Grid.SetColumn(btnRevert, 1);
                actionButtons.Children.Add(btnRevert);

                actionButtons.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.33, GridUnitType.Star) });

                btnDecline = new Microsoft.Maui.Controls.Button
                {
                    Text = DraraRiaResx.AUTHORISATION_ACTION_DECLINE,
                    Style = Application.Current.Resources["button_style"] as Microsoft.Maui.Controls.Style,
                };
                Microsoft.Maui.Controls.Grid.SetColumn(btnDecline, 2);
                actionButtons.Children.Add(btnDecline);
                break;
        }
    }

    private void btnApprove_Click(Object sender, EventArgs e)
    {
    }
    private void btnRevert_Click(Object sender, EventArgs e)
    {
    }

    private void btnDecline_Clicked(Object sender, EventArgs e)
    {
    }
    private void Button_Clicked(object sender, EventArgs e)
    {
        // The tap is handed to GetNativeMBRetrieveInstructionVersionAuthorisationDetails, which
        // does the work; this handler passes it no arguments.
        GetNativeMBRetrieveInstructionVersionAuthorisationDetails();
    }
}
