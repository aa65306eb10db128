/*
 * Builds the account summary page from a list of code-keyed string dictionaries, where each
 * record's "1017" value says what kind of record it is. Initialize works through the records in
 * order. It totals balances in the base currency, builds grouped account rows for the
 * sticky-header list, adds the hidden-accounts group (accsuma) when the count says there are
 * hidden accounts, may start hidden-account retrieval, and then draws the donut chart.
 * PopulateAccountGraph relies on GetAccounts to refill the view model's current and deposit lists
 * first. Shared state lives in vm, accsuma and the refreshHiddenAccounts flag, and OnDisappearing
 * empties the hidden group again.
 */
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.ViewModel.Account;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared;
using LorvaVel.Shared.Contracts;
using LorvaVel.Shared.Data;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;
using Microcharts;
using Microcharts.Maui;
using SkiaSharp;
using System.Collections.ObjectModel;
using System.Globalization;

namespace LorvaVel.Corporate.Views.Account;

public partial class AccountSummary : ContentPage, IQueryAttributable, IMessageTransfer
{
    #region New GroupedStickyHeader Account Summary
    /// <summary>
    /// Rebuilds vm.Groupedlist and vm.groupedListObs from scratch on each call. It also rewrites
    /// balance fields inside the response dictionaries, and the chart built at the end reads those
    /// same changed dictionaries.
    /// </summary>
    public void Initialize(IList<BFDictionary<string, string>> response, bool ignoreHideProgressBar = false)
    {
        List<AccountSummaryList> grpLstAccountSmry = new List<AccountSummaryList>();
        // Only the first record whose "1017" is "4" is read here, and its "1833" value is the
        // hidden-accounts count.
        var pageSizeResp = response.Where(x => x["1017"].Equals("4")).FirstOrDefault();
        if (pageSizeResp is not null)
        {
            hiddenAccountsCount = pageSizeResp["1833"];
            // Convert.ToInt32 turns "0" into false and "3" into true. A value that is not numeric
            // throws a FormatException.
            vm.HasHiddenAccounts = Convert.ToInt32(hiddenAccountsCount) > 0;
        }

        // The authorised flag is cleared whenever the count shows no hidden accounts, whatever it
        // held before.
        if (!vm.HasHiddenAccounts)
        {
            vm.IsHiddenAuthorised = false;
        }

        List<string> listMarketCurrency = new List<string>();
        if (response is not null)
        {
            // Only the first "52" record is used. If there is none, listMarketCurrency stays empty
            // and the total below stays 0.
            if (response.Any(x => "52".Equals(x["1017"])))
            {
                var privResp = response.First(x => "52".Equals(x["1017"]));
                var currencies = privResp["1848"];
                if (!string.IsNullOrWhiteSpace(currencies))
                {
                    // Entries are not trimmed, so each piece is used exactly as written as a
                    // dictionary key below.
                    listMarketCurrency = currencies.Split(',')?.ToList();
                }
                foreach (string value in privResp["1499"].Split(','))
                {
                    vm.PageSizeItemsSource.Add(new PopupDropDownModel(value, value));
                }
                accountDetailsQRCodeStaticFields = privResp["2015"];
            }
            decimal total = default;

            // Each "4" record's balances are added once.
            foreach (BFDictionary<string, string> iGroup in response.Where(x => "4".Equals(x["1017"])))
            {
                var pageSize = iGroup;
                foreach (string currency in listMarketCurrency)
                {
                    // Only currencies that appear as keys in the record are added. Each amount is
                    // rounded to 2 places before it is added: base 10.005 rounds to-even to 10.00,
                    // a converted 5.126 becomes 5.13, and the total is 15.13.
                    if (pageSize.ContainsKey(currency))
                    {
                        if (currency.Equals(AppUtility.BaseCurrency))
                        {
                            decimal value = AppUtility.TryCastToDecimal(pageSize[currency]);
                            total += Math.Round(value, 2);
                        }
                        else
                        {
                            // Any currency other than the base currency is converted through
                            // CommercialExchangeRateList before rounding.
                            decimal value = Corporate.Common.Utility.ConvertAmountToBaseCurrency(pageSize[currency], currency, AppUtility.CommercialExchangeRateList, "CALL_FROM_DASHBOARD");
                            total += Math.Round(value, 2);
                        }
                    }

                }
            }
            vm.TotalAmount = total;
            // Invariant culture keeps '.' as the decimal separator whatever the device culture is,
            // before the amount is formatted for the base currency.
            string amountValue = AppUtility.ConvertAmountToCurrencySpecific(total.ToString(CultureInfo.InvariantCulture), AppUtility.BaseCurrency, false, false);

            vm.TotalAmountInString = amountValue;
            BottomBalance.Text = vm.TotalAmountInString + " " + AppUtility.BaseCurrency;

        }
        // Records with "1017" equal to "44" are the accounts listed in the grouped view.
        var datas = response.Where(x => x["1017"].Equals("44")).ToList();

        if (datas.Count > 0)
        {
            foreach (BFDictionary<string, string> group in datas)
            {
                // "1149" is added if it is missing and then overwritten. The "1032" value is kept
                // as-is for Loan or DEPOSIT (both case-insensitive), and every other type gets
                // label_AccountwithS.
                if (!group.ContainsKey("1149"))
                {
                    group.Add("1149", string.Empty);
                }

                group["1149"] = group["1032"].Equals("Loan", StringComparison.InvariantCultureIgnoreCase) ? group["1032"] : (group["1032"].ToUpper().Equals("DEPOSIT") ? group["1032"] : BankFlexResx.label_AccountwithS);
            }
            // Groups accounts by "1893". Each group's orderID is the "1416" of the first account
            // in that group.
            var grouped = datas
                            .GroupBy(u => u["1893"].ToString())
                            .Select(grp => new
                            {
                                orderID = datas.Where(x => x["1893"].Equals(grp.Key)).Select(x => x["1416"].ToString()).FirstOrDefault(),
                                GroupType = grp.Key.ToString(),
                                accounts = grp.ToList()
                            }).ToList();
            // The counter is reset here because it is only incremented below and would otherwise
            // build up across calls.
            vm.VisibleOperationalAccounts = 0;
            for (int i = 0; i < grouped.Count; i++)
            {
                AccountSummaryList newGrp = new AccountSummaryList();

                foreach (var account in (grouped)[i].accounts)
                {
                    // This check is case-sensitive, unlike SetLeftBarColor, so "operational" is
                    // not counted.
                    if (account["1032"].Equals("Operational"))
                    {
                        vm.VisibleOperationalAccounts++;
                    }

                    // "1584" and "1034" are replaced in the shared dictionary with formatted
                    // strings. GetAccounts later copies this formatted "1584" into PropAmount.
                    account["1584"] = AppUtility.ConvertAmountToCurrencySpecific(account["1584"], account["1033"], false, false);
                    account["1034"] = AppUtility.ConvertAmountToCurrencySpecific(account["1034"], account["1033"], false, false);
                    // Both flags stay false, so isHiddenAccountOptionVisble and
                    // isMainAccountOptionVisible come out false for every row built here.
                    var isAccountMainAccountPrivilege = false;
                    var isAccountVisiblePrivilege = false;
                    var isSetMainAccountPrivilege = AppUtility.SetUnsetMainAccountPrivilegeList.Contains(account["1031"]);
                    var isAccountHiddenPrivilege = AppUtility.SetAccountsVisibilityPrivilegeList.Contains(account["1031"]);
                    var isMuteNotificationPrivilege = AppUtility.SetUnsetMuteNotificationPrivilegeList.Contains(account["1031"]);
                    // Statement access needs the privilege list, a "1082" key, and a type that is
                    // not Loan. Loan schedule and loan operation need "1082" equal to Loan.
                    var isStatementAccess = AppUtility.AccountStatementPrivilegeList.Contains(account["1031"]) && account.ContainsKey("1082") && !account["1082"].Equals("Loan", StringComparison.InvariantCultureIgnoreCase);
                    var isLoanScheduleAccess = account.ContainsKey("1082") && account["1082"].Equals("Loan", StringComparison.InvariantCultureIgnoreCase);
                    var isLoanOperationAccess = account.ContainsKey("1082") && account["1082"].Equals("Loan", StringComparison.InvariantCultureIgnoreCase);
                    var isAccountOperationAccess = account.ContainsKey("1032") && account["1032"].Equals("Deposit", StringComparison.InvariantCultureIgnoreCase);
                    var isAccountQRPrivilege = AppUtility.ViewAccountQrList.Contains(account["1031"]);
                    // The menu is shown when at least one option flag is true. Balances beginning
                    // with "-" get red text.
                    newGrp.Add(new ModelAccountSummary
                    {

                        isMenuVisble = isAccountHiddenPrivilege || isStatementAccess || isMuteNotificationPrivilege || isSetMainAccountPrivilege || isAccountQRPrivilege || isLoanScheduleAccess || isLoanOperationAccess || isAccountOperationAccess,
                        isHiddenAccountOptionVisble = isAccountVisiblePrivilege && isAccountHiddenPrivilege,
                        isAccountStatementOptionVisble = isStatementAccess,
                        isLoanScheduleOptionVisible = isLoanScheduleAccess,
                        isLoanOperationOptionVisible = isLoanOperationAccess,
                        isAccountOperationOptionVisible = isAccountOperationAccess,
                        isMainAccountOptionVisible = isAccountMainAccountPrivilege && isSetMainAccountPrivilege,
                        isMuteNotificationOptionVisble = isMuteNotificationPrivilege,
                        isAccountQrOptionVisble = isAccountQRPrivilege,
                        AccountType = account["1082"],
                        AccountTypeDisplayName = account["2375"],
                        ProductName = account["1264"],
                        AccountNumber = account["1031"],
                        AccountNumberforDisplay = account["1031"],
                        MoreOptionVisible = true,
                        LeftBarColor = Microsoft.Maui.Graphics.Color.FromArgb(SetLeftBarColor(account["1032"])),
                        AccountName = account["1297"],
                        BankCode = account["1047"],
                        Amount = account["1584"],
                        balance = account["1584"],
                        TextForeColor = !string.IsNullOrWhiteSpace(account["1584"]) ? account["1584"].StartsWith("-") ? "#eb2227" : "#000000" : "#000000",
                        overdraftIndicator = !string.IsNullOrEmpty(account["1586"]) && account["1586"].Equals("Y"),
                        AmountColor = account["1032"].Equals("Loan", StringComparison.InvariantCultureIgnoreCase) ? "#EF3A36" : "#00cc00",
                        Currency = account["1033"],
                        CurrencyCode = account.ContainsKey("1285") ? account["1285"] : "",
                        Style = "Loan".Equals(account["1032"], StringComparison.InvariantCultureIgnoreCase) ? "#EF4361" : "#949494",
                        IsMainAccount = false,
                        IsAccountHidden = false,
                        isNotificationMuted = false,
                        isBalanceVisible = !"Loan".Equals(account["1032"], StringComparison.InvariantCultureIgnoreCase),
                        AvailableLimit = account["1034"],
                        ProductType = account["1032"],
                        NotificationFontIcon = "r",
                        NotificationFontIconColor = "#000000",
                    });
                }
                // The resource key comes from the lowercased group key, for example "Deposit"
                // becomes "account_summary_deposit".
                newGrp.Heading = Corporate.Common.Utility.GetResource("account_summary_" + grouped[i].GroupType.ToLower());
                // The match is case-sensitive: "Loan" gives "4", "Deposit" gives "2", and anything
                // else gives "1". The hidden group uses "3".
                newGrp.HeadingId = "Loan".Equals(grouped[i].GroupType) ? "4" : (grouped[i].GroupType.Equals("Deposit") ? "2" : "1");
                newGrp.OrderID = grouped[i].orderID;
                grpLstAccountSmry.Add(newGrp);
            }
            if (vm.HasHiddenAccounts)
            {
                accsuma.Heading = BankFlexResx.label_hidden_account;
                accsuma.HeadingId = "3";
                // The hidden group's order number is one past the number of account groups, so
                // with 3 groups it gets "4".
                accsuma.OrderID = (grouped.Count() + 1).ToString();
                grpLstAccountSmry.Add(accsuma);
            }


            // OrderID is a string, so the order is textual: "10" sorts before "2".
            grpLstAccountSmry = grpLstAccountSmry.OrderBy(x => x.OrderID).ToList();
            vm.Groupedlist = grpLstAccountSmry;
            vm.groupedListObs = new ObservableCollection<AccountSummaryList>(vm.Groupedlist);
        }
        else
        {
            // With no account records, the hidden group is shown alone (with no OrderID set) if
            // there are hidden accounts. Otherwise the frame is hidden and the no-accounts label
            // is shown.
            if (vm.HasHiddenAccounts)
            {
                accsuma.Heading = BankFlexResx.label_hidden_account;
                accsuma.HeadingId = "3";
                grpLstAccountSmry.Add(accsuma);
                vm.Groupedlist = grpLstAccountSmry;
                vm.groupedListObs = new ObservableCollection<AccountSummaryList>(vm.Groupedlist);
            }
            else
            {
                AccountSummaryFrame.IsVisible = false;
                lblNoAccounts.IsVisible = true;
            }
        }
        if (!_isHiddenAccountInitialised && vm.HasHiddenAccounts)
        {
            // .Result blocks the calling thread until the database is returned.
            var DB = AppUtility.GetDatabaseAsync("Initialize").Result;
            string showOnLoad = DB.CheckAndRetrieveAppProperty("1237", "Initialize");
            // Property "1237" is parsed with Convert.ToBoolean, which accepts "true" or "false" in
            // any case and throws on other text. The first branch also needs the home page
            // property to be something other than "app_page_6".
            if (!string.IsNullOrEmpty(showOnLoad) && Convert.ToBoolean(showOnLoad) && !"app_page_6".Equals(DB.CheckAndRetrieveAppProperty("APP_HOME_PAGE", "Initialize")))
            {
                vm.SelectedAuthenticationType = "1301";
                RetrieveHiddenAccounts(null, null, null);
            }
            else if (!string.IsNullOrEmpty(showOnLoad) && Convert.ToBoolean(showOnLoad) && refreshHiddenAccounts && vm.HasHiddenAccounts)
            {
                // refreshHiddenAccounts is true in this branch, so the toggle sets it to false.
                // This load runs once until hiddenAccountCalls(2) flips the flag back.
                refreshHiddenAccounts = !refreshHiddenAccounts;
                vm.SelectedAuthenticationType = "1301";
                RetrieveHiddenAccounts(null, null, null);
            }
        }
        if (_executeHiddenAccount)
        {
            blurbackground.IsVisible = false;
        }
        // The chart is built from the same response, after the "1584" values were rewritten above.
        PopulateAccountGraph(response);
    }
    #endregion


    /// <summary>
    /// The comparison ignores case. An unknown type falls back to "#13D3BD", and Operational's
    /// color matches the initial value.
    /// </summary>
    private string SetLeftBarColor(string accountType)
    {
        string colorCode = "#3E8AEE";

        if (accountType.Equals("Operational", StringComparison.InvariantCultureIgnoreCase))
        {
            colorCode = "#3E8AEE";
        }
        else if (accountType.Equals("Deposit", StringComparison.InvariantCultureIgnoreCase))
        {
            colorCode = "#8665FF";
        }
        else if (accountType.Equals("Loan", StringComparison.InvariantCultureIgnoreCase))
        {
            colorCode = "#0a3b7d";
        }
        else
        {
            colorCode = "#13D3BD";

        }
        return colorCode;
    }
    /// <summary>
    /// Current accounts are added first and deposit accounts after them. Each group is sorted
    /// descending by PropEquivalentAmount as text. Loan accounts are not charted because
    /// GetAccounts leaves them out.
    /// </summary>
    public void PopulateAccountGraph(IList<BFDictionary<string, string>> response)
    {
        GetAccounts(response);
        var entries = new List<ChartEntry>();
        foreach (var account in vm.CurrentAccountList.ToList().OrderByDescending(x => x.PropEquivalentAmount))
        {
            // An empty or zero equivalent amount is charted as 1 so its slice still appears:
            // "0.00" becomes 1, and "250.5" stays 250.5.
            var value = string.IsNullOrEmpty(account.PropEquivalentAmount) || (!string.IsNullOrEmpty(account.PropEquivalentAmount) && AppUtility.TryCastToDouble(account.PropEquivalentAmount) == 0) ? 1 : AppUtility.TryCastToDouble(account.PropEquivalentAmount);
            // The double is written in invariant culture and parsed back as a float for the entry
            // value. The slice color comes from the account's "1777" value.
            entries.Add(new ChartEntry(AppUtility.TryCastToSingle(value.ToString(CultureInfo.InvariantCulture)))
            {
                Color = SKColor.Parse(account.AccountColor)
            });
        }
        foreach (var account in vm.DepositAccountList.ToList().OrderByDescending(x => x.PropEquivalentAmount))
        {
            var value = string.IsNullOrEmpty(account.PropEquivalentAmount) || (!string.IsNullOrEmpty(account.PropEquivalentAmount) && AppUtility.TryCastToDouble(account.PropEquivalentAmount) == 0) ? 1 : AppUtility.TryCastToDouble(account.PropEquivalentAmount);
            entries.Add(new ChartEntry(AppUtility.TryCastToSingle(value.ToString(CultureInfo.InvariantCulture)))
            {
                Color = SKColor.Parse(account.AccountColor)
            });
        }
        // HoleRadius 0.6f leaves the inner 60% of the radius empty, which makes the donut shape.
        // SKColor.Empty gives a transparent background.
        AccountPieChart.Chart = new DonutChart
        {
            Entries = entries,
            AnimationDuration = TimeSpan.FromSeconds(2),
            BackgroundColor = SKColor.Empty,
            HoleRadius = 0.6f,
        };
    }

    /// <summary>
    /// Keeps only "44" records whose "1032" is exactly "Operational" or "Deposit" (case-sensitive).
    /// When a list has no matches, its lists end up empty.
    /// </summary>
    void GetAccounts(IList<BFDictionary<string, string>> response)
    {
        IList<BFDictionary<string, string>> currentAccount = null;
        IList<BFDictionary<string, string>> depositAccount = null;
        if (response.Any(x => "44".Equals(x["1017"])))
        {
            if (response.Any(x => "44".Equals(x["1017"]) && "Operational".Equals(x["1032"])))
            {
                currentAccount = response.Where(x => "44".Equals(x["1017"]) && "Operational".Equals(x["1032"])).ToList();
            }
            if (response.Any(x => "44".Equals(x["1017"]) && "Deposit".Equals(x["1032"])))
            {
                depositAccount = response.Where(x => "44".Equals(x["1017"]) && "Deposit".Equals(x["1032"])).ToList();
            }
        }

        // Clear empties the old list object, so any code still holding it sees it as empty. A new
        // list is then assigned.
        vm.CurrentAccountList.Clear();
        vm.CurrentAccountList = new List<GenericCurrentAccount>();

        if (currentAccount != null)
        {
            foreach (var account in currentAccount)
            {
                vm.CurrentAccountList.Add(
                        new GenericCurrentAccount
                        {
                            PropAccountNumber = account["1031"],
                            PropCurrency = account["1033"],
                            PropAccountName = account["1297"],
                            PropNickName = account["1298"],
                            PropAmount = account["1584"],
                            PropEquivalentAmount = account["1585"],
                            PropIBAN = account["1282"],
                            PropAccountProductType = account["1032"],
                            AccountColor = account["1777"]
                        }
                );
            }
        }

        vm.DepositAccountList.Clear();
        vm.DepositAccountList = new List<GenericDepositAccount>();
        if (depositAccount != null)
        {
            foreach (var account in depositAccount)
            {
                vm.DepositAccountList.Add(
                    new GenericDepositAccount()
                    {
                        PropAccountNumber = account["1031"],
                        PropCurrency = account["1033"],
                        PropAccountName = account["1297"],
                        PropAmount = account["1584"],
                        PropEquivalentAmount = account["1585"],
                        PropNickName = account["1298"],
                        PropAccountProductType = account["1032"],
                        PropIBAN = account["1282"],
                        AccountColor = account["1777"]
                    }
                );
            }
        }
    }
    /// <summary>
    /// Searches the groups in order and returns the first row whose AccountNumber matches, or null
    /// if none does. Passing a null accountNumber throws.
    /// </summary>
    public ModelAccountSummary RetrieveModelForAccountNumber(string accountNumber)
    {
        var found = false;
        ModelAccountSummary viewModelForAccount = null;
        foreach (var item in vm.groupedListObs)
        {

            foreach (ModelAccountSummary item1 in item)
            {
                if (accountNumber.Equals(item1.AccountNumber))
                {
                    viewModelForAccount = item1;
                    found = true;
                    break;
                }
            }
            if (found) break;
        }

        return viewModelForAccount;
    }
    private void ShowHiddenAccounts()
    {
        // Hidden accounts load only when property "1237" parses to true and the count reported
        // hidden accounts.
        var DB = AppUtility.GetDatabaseAsync("ShowHiddenAccounts").Result;
        if (!string.IsNullOrEmpty(DB.CheckAndRetrieveAppProperty("1237", "ShowHiddenAccounts")) && Convert.ToBoolean(DB.CheckAndRetrieveAppProperty("1237", "ShowHiddenAccounts")) && vm.HasHiddenAccounts)
        {
            vm.SelectedAuthenticationType = "1332";
            RetrieveHiddenAccounts(null, null, null);
        }
    }
    /// <summary>
    /// Calls 1 and 3 only set the authentication type. Call 2 also flips refreshHiddenAccounts and
    /// starts retrieval. Any other value does nothing.
    /// </summary>
    public void hiddenAccountCalls(int call)
    {
        switch (call)
        {
            case 1:
                vm.SelectedAuthenticationType = "1332";
                break;

            case 2:
                refreshHiddenAccounts = !refreshHiddenAccounts;
                vm.SelectedAuthenticationType = "1332";
                RetrieveHiddenAccounts(null, null, null);
                break;

            case 3:
                vm.SelectedAuthenticationType = "1332";
                break;
        }
    }

    private Label CreateLabelForBalance(string currency, string amount, bool maskedBalance)
    {
        // The style is looked up from the "Styles" merged dictionary and cast, so a missing key
        // throws.
        var balanctForAccount = new Label { HorizontalTextAlignment = TextAlignment.Start, TextColor = Colors.Black, Style = (Style)AppUtility.MergedDictionaries["Styles"]["ZALVONORHeadingH4Regular"] };
        balanctForAccount.Text = AppUtility.ConvertAmountToCurrencySpecific(amount, currency, true, false, false);
        return balanctForAccount;
    }
    /// <summary>
    /// Hides the menu and blur overlay and clears the selected fixed deposit name each time the
    /// page shows.
    /// </summary>
    protected override void OnAppearing()
    {
        Menuoption.IsVisible = false;
        blurbackground.IsVisible = false;
        selectedFixedDepositProductName = string.Empty;
        base.OnAppearing();
    }

    /// <summary>
    /// Clears _isInitialised. If the hidden group holds rows, it is swapped for an empty hidden
    /// group so those rows are dropped once the page is left.
    /// </summary>
    protected override void OnDisappearing()
    {
        _isInitialised = false;
        {

            // dd is the same list object as vm.Groupedlist, so the Remove and Add calls below
            // change the view model's list directly.
            var dd = vm.Groupedlist;
            if (accsuma != null && accsuma.Count > 0)
            {

                AppUtility.ServiceRequestedBeforeActualLogOn = null;
                dd.Remove(accsuma);
                if (vm.HasHiddenAccounts)
                {
                    AccountSummaryList newAcc = new AccountSummaryList() { };
                    newAcc.Heading = BankFlexResx.label_hidden_account;
                    newAcc.HeadingId = "3";
                    // The count is taken after the removal: with 3 groups including accsuma, 2
                    // remain and the new group gets "3".
                    newAcc.OrderID = (vm.Groupedlist.Count() + 1).ToString();
                    dd.Add(newAcc);
                }
                vm.groupedListObs.Clear();
                // The observable collection is recreated from the updated list rather than edited
                // in place.
                vm.groupedListObs = new ObservableCollection<AccountSummaryList>(dd);
            }


        }
        base.OnDisappearing();
    }
}
