/*
 * Shows a loan's details and its transactions grouped by date. Shell hands the data over as query
 * parameters: key "2" carries the parsed response rows and key "164" carries the loan details.
 * ApplyQueryAttributes reads them only while the view model's IsLoadedFirstTime flag is unset,
 * then builds the grouped list and copies the loan fields onto the view model. OnNavigatedTo later
 * sets that flag and hides the loader, so any later query applications skip the rebuild. The
 * status bar colour is reapplied every time.
 */
using LorvaVel.Corporate.ViewModel.Loan;
using LorvaVel.Shared;
using LorvaVel.Shared.Resources;
using CommunityToolkit.Maui.Behaviors;
using System.Collections.ObjectModel;
using System.Globalization;

namespace LorvaVel.Corporate.Loan;
public partial class LoanTransactions : ContentPage, IQueryAttributable {
    private LoanTransactionsViewModel vm;
    /// <summary>
    /// Raw response rows; PopulateData turns only those whose "1017" value equals "177" into
    /// transactions.
    /// </summary>
    private IList<BFDictionary<string, string>> parsedResponse = new List<BFDictionary<string, string>>();
    /// <summary>
    /// One entry per transaction date, each holding that day's rows; it becomes the view model's
    /// list.
    /// </summary>
    private List<OperationalLoanTransactionModel> transactionItemList = new List<OperationalLoanTransactionModel>();
    private BFDictionary<string, string> loanDetails = new BFDictionary<string, string>();


    public LoanTransactions(LoanTransactionsViewModel _vm) {
        InitializeComponent();
        vm = _vm;
        vm.RemoveSafeAreaInset(this);
        vm.ContentPage = this;
        BindingContext = vm;
    }
    public void ApplyQueryAttributes(IDictionary<string, object> query) {
        // Parsing and list building run only before OnNavigatedTo first sets IsLoadedFirstTime.
        if (!vm.IsLoadedFirstTime) {
            if (query != null) {
                // The type check keeps the empty default list when the value is missing or of
                // another type.
                if (query.ContainsKey("2") && query["2"] is IList<BFDictionary<string, string>>) {
                    parsedResponse = query["2"] as IList<BFDictionary<string, string>>;
                }
                if (query.ContainsKey("164") && query["164"] is BFDictionary<string, string>) {
                    loanDetails = query["164"] as BFDictionary<string, string>;
                }
            }
            InitializeUIElement();
        }
        // Runs on every query application, including after the first load.
        RestoreOriginalStatusBarColor();
    }
    #region Custom Methods

    protected override void OnNavigatedTo(NavigatedToEventArgs args) {
        base.OnNavigatedTo(args);
        if (!vm.IsLoadedFirstTime) {
            vm.IsLoadedFirstTime = true;
            AppUtility.DrarariaUtilityImpl.HideLoader();
        }
    }

    private void RestoreOriginalStatusBarColor() {
        try {
            // The empty catch leaves the current colour in place if the lookup or cast fails.
            statusBar.StatusBarColor = (Color)AppUtility.MergedDictionaries["Colors"]["lipstick"];
        } catch {
        }
    }
    public void InitializeUIElement() {
        PopulateData(parsedResponse);
        // Loan fields are copied by key from the "164" dictionary into bindable view model
        // properties.
        vm.LoanAccountNumber = loanDetails["1471"];
        vm.LoanNickName = loanDetails["1298"];
        vm.Principal = loanDetails["1276"];
        vm.TotalPaidAmount = loanDetails["1132"];
        vm.MaturityDate = loanDetails["1570"];
        vm.SettlementAccountNumber = loanDetails["2389"];
    }

    private void PopulateData(IList<BFDictionary<string, string>> parsedResponse) {
        vm.ListItemCollection.Clear();
        if ((parsedResponse.Any(x => x["1017"].Equals("177")))) {
            var transactionsList = (parsedResponse.Where(x => x["1017"].Equals("177"))).ToList();
            if (transactionsList != null) {
                OperationalLoanTransactionModel model = new OperationalLoanTransactionModel();
                // Rows are sorted newest first, reading "1070" as DateTime ticks.
                transactionsList = transactionsList.OrderByDescending(x => new DateTime(Convert.ToInt64(x["1070"]))).ToList();
                // GroupBy keeps the order in which keys first appear, so the newest date comes
                // first and each group stays in descending order. Keys are parsed from "1621" in
                // yyyy-MM-dd form.
                var transactionDate = transactionsList.GroupBy(u => DateTime.ParseExact(u["1621"], "yyyy-MM-dd", DraraRiaResx.Culture, System.Globalization.DateTimeStyles.None))
                                      .Select(grp => new { GroupDate = grp.Key, transactions = grp.ToList() })
                                      .ToList();
                for (int i = 0; i < transactionDate.Count; i++) {
                    foreach (var data in transactionDate[i].transactions) {
                        LoanTransactionModel transactions = new LoanTransactionModel() {
                            ProductName = data["2400"],
                            TransactionId = DraraRiaResx.label_id_colon + data["1061"],
                            TransactionDisplayDate = data["1726"],
                            AccountNumber = data["1031"],
                            Remarks = data["1067"],
                            Amount = AppUtility.ConvertAmountToCurrencySpecific(data["1171"], data["1043"],false,true,false),
                            AmountColor = data["2399"].Equals("C", StringComparison.OrdinalIgnoreCase) ? (Color)AppUtility.MergedDictionaries["Colors"]["mediumGreen"] : (Color)AppUtility.MergedDictionaries["Colors"]["cabRed"]
                        };
                        // A "2399" value of "C", matched case-insensitively, gets a "+" prefix and
                        // green colour; any other value gets "-" and red.
                        transactions.AmountToDisplay = data["2399"].Equals("C", StringComparison.OrdinalIgnoreCase) ? "+" + transactions.Amount : "-" + transactions.Amount;
                        model.Add(transactions);
                    }
                    model.Heading = ConvertDateForWeekDayMonthDisplay(transactionDate[i].GroupDate);
                    transactionItemList.Add(model);
                    // Each date group gets a fresh model, so groups never share items.
                    model = new OperationalLoanTransactionModel();
                }
            }
        }
        // With no groups, the collection becomes null and the no-transactions message is shown
        // instead of an empty list.
        if (transactionItemList.Count > 0) {
            vm.ListItemCollection = new ObservableCollection<OperationalLoanTransactionModel>(transactionItemList);
            vm.IsLoanTransactionResultEmpty = false;
            vm.ErrorMessage = string.Empty;
        } else {
            vm.ListItemCollection = null;
            vm.IsLoanTransactionResultEmpty = true;
            vm.ErrorMessage = DraraRiaResx.label_no_transactions;
        }
    }
    public string ConvertDateForWeekDayMonthDisplay(DateTime datevalue) {
        // The "km" culture uses a day-first format; every other culture shows the month name
        // first.
        if (AppUtility.DEVICE_CULTURE.Equals(CultureInfo.CreateSpecificCulture("km"))) {
            return datevalue.ToString("dd MMM yyyy", AppUtility.DEVICE_CULTURE);
        } else {
            return datevalue.ToString("MMM dd, yyyy", AppUtility.DEVICE_CULTURE);
        }
    }
    #endregion
}
