// Stand-in for the bank's back end (see SoapService.cs): accounts, balances, statements.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Com.DraraRia.Common.Utils;

namespace LorvaVel.Shared.Service;

public partial class SoapService
{
    const int PageSize = 20;

    /// <summary>An account (44); the summary groups by its category (1893) and names each group after it (account_summary_&lt;category&gt;).</summary>
    BFDictionary<string, string> AccountRow(Account a, string bundle = "44")
    {
        var order = a.ProductType switch { "Loan" => "4", "Deposit" => "2", _ => "1" };
        return Row(bundle,
            "1031", a.Number, "1039", "", "1033", a.Currency, "1043", a.Currency, "1584", Amt(a.Balance), "1034", Amt(Math.Max(0, a.Balance)), "1097", Amt(Math.Max(0, a.Balance)),
            "1403", Amt(a.Balance), "1297", a.Name, "1298", a.Nickname, "1032", a.ProductType, "1082", a.Type, "1264", a.ProductName, "2375", a.Type + " Account",
            "1047", a.Branch, "1285", a.NumericCurrency ?? "", "1586", a.OverdraftLimit > 0 ? "Y" : "N", "1750", a.Main ? "Y" : "N", "1753", a.Hidden ? "N" : "Y", "1870", a.Muted ? "Y" : "N",
            "1789", a.ProductId ?? "", "1893", a.ProductType == "Operational" ? "Account" : a.ProductType, "1416", order, "1777", "#3E8AEE", "1585", Amt(Convert(a.Balance, a.Currency, _seed.BaseCurrency)),
            "1282", "", "2451", "0.00", "1132", Amt(a.Balance), "1140", "",
            "1056", a.Number, "1315", _seed.SwiftBic, "1316", _seed.BankName, "1343", a.Nickname ?? "", "1633", _seed.BankCode, "1634", _seed.BankCode, "1105", "Active");
    }

    /// <summary>Configuration row (52): base currency, currency order, page sizes and limits callers read.</summary>
    BFDictionary<string, string> ConfigRow() => Row(DeviceConstants.DRARARIA_CONFIGURATION_DATA_BUNDLE,
        "1192", _seed.BaseCurrency, "1848", string.Join(",", OwnAccounts.Select(a => a.Currency).Distinct()), "1499", "10,20,50", "2015", "", "1996", PageSize.ToString(),
        "2487", "365", "2488", "365", "2369", "10000", "2371", "pdf,jpg,png", "2372", "5", "2525", "140", "1093", DateTime.Today.ToString("yyyyMMdd"),
        "1315", _seed.SwiftBic, "1446", _seed.SwiftBic, "1627", _seed.FinancialInstitutionId, "BILLER_CATEGORIES_NOT_REQUIRE_TEMPLATE", _seed.TopUpCategory, "CATEGORIES_WITH_DIRECT_INVOICE_NUMBER", _seed.DirectInvoiceCategory,
        "bill.payment.category.to.display", string.Join(",", _seed.BillerCategories.Select(c => c.Id)), "amount.format.in.biller.merchant", "");

    /// <summary>Accounts (44) with the totals (4), configuration (52), privileges (42), limits (6, 84) and rates (46) that go with them.</summary>
    List<BFDictionary<string, string>> AccountSummaryRows(User u)
    {
        var rows = OwnAccounts.Where(a => !a.Hidden).Select(a => AccountRow(a)).ToList();
        var totals = Row(DeviceConstants.TOTAL_AMOUNT_DATA_BUNDLE, "1833", OwnAccounts.Count(a => a.Hidden).ToString());
        foreach (var g in OwnAccounts.Where(a => !a.Hidden && a.ProductType == "Operational").GroupBy(a => a.Currency)) totals[g.Key] = Amt(g.Sum(a => a.Balance));
        rows.Add(totals);
        rows.Add(ConfigRow());
        rows.AddRange(LimitRows(u));
        rows.AddRange(RateRows());
        return rows;
    }

    IEnumerable<BFDictionary<string, string>> LimitRows(User u)
    {
        var privileges = Row(DeviceConstants.PRIVILEGE_DATA_BUNDLE, "2024", "Y");
        for (int k = 1955; k <= 1969; k++) privileges[k.ToString()] = "Y";
        privileges[DeviceConstants.MENU_PROMOTIONAL_BANNER] = "Y";
        // The transfer menu's items (TransferList): own accounts, same bank, domestic, international, e-wallet,
        // Bakong, standing orders, Western Union send/receive/track, Philippines.
        foreach (var menu in new[] { "1005", "1006", "1820", "1663", "1369", "1666", "2292", "1639", "2227", "2228", "2263", "2229" }) privileges[menu] = "Y";
        // Per-account privileges: the accounts each account action applies to.
        var accounts = string.Join(",", OwnAccounts.Where(a => a.ProductType != "Loan").Select(a => a.Number));
        foreach (var list in new[] { "2069", "2070", "2073", "2074", "2090", "2169" }) privileges[list] = accounts;
        yield return privileges;
        yield return Row(DeviceConstants.DAILY_LIMIT_APPLICABLE_FOR_SERVICE_DATA_BUNDLE, "1635", "Y");
        yield return Row(DeviceConstants.ACTOR_SERVICE_LIMIT_DATA_BUNDLE, "1310", Amt(AvailableDailyLimit()), "1043", _seed.BaseCurrency, "1253", "ALL");
    }

    public Task<IList<BFDictionary<string, string>>> NativeMBGetAccountWithBalanceAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        Serve(requestList, q => AccountSummaryRows(_user));

    /// <summary>
    /// Fills AppUtility.AccountBalanceResponseList for the logged-on user. Login prefetches it by
    /// name before its logon completes: the answer then waits (up to a minute) for that user's
    /// session, and is never given without one.
    /// </summary>
    public Task NativeMBGetAccountWithBalanceAsync(string userName = null, string actorId = null, string customerId = null, string logonKey = null) =>
        FillBalances(userName ?? logonKey);

    /// <summary>Login passes (companyId, user_company, actorId): the balances part is the same fill as above.</summary>
    public Task NativeMBRetriveBalanceAndCachedDataAsync(string userName, string logonKey, string actorId) =>
        FillBalances(FindUser(logonKey) != null ? logonKey : userName);

    async Task FillBalances(string who)
    {
        var named = string.IsNullOrEmpty(who) ? null : FindUser(who);
        for (int wait = 0; wait < 600; wait++)
        {
            lock (_gate)
            {
                if (_user != null && (named == null || named == _user))
                {
                    AppUtility.AccountBalanceResponseList = AccountSummaryRows(_user);
                    return;
                }
                if (string.IsNullOrEmpty(who))
                {
                    AppUtility.AccountBalanceResponseList = Fail(ErrorNumbers.SESSION_ID_INVALID, "Your session has ended. Please log on again.");
                    return;
                }
            }
            await Task.Delay(100);
        }
    }

    IList<BFDictionary<string, string>> WithOwnAccount(Req q, Func<Account, IList<BFDictionary<string, string>>> answer, string key = "1031") =>
        Own(q[key]) is { } a ? answer(a) : Fail(ErrorNumbers.INVALID_ACCOUNT_NUMBER, "The account number is not one of your accounts.");

    /// <summary>The accounts hidden from the summary (44), once the PIN or the OTP (1233, 1080, 1232) is right.</summary>
    public Task<IList<BFDictionary<string, string>>> NativeMBGetHiddenAccountsAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        Serve(requestList, q =>
        {
            var refused = q["1233"] == DeviceConstants.AUTHENTICATION_TYPE_OTP ? CheckOtp(q["1232"], q["1080"], _user)
                : q["1233"] == DeviceConstants.AUTHENTICATION_TYPE_PIN && q["1080"] != _user.Pin ? Fail(ErrorNumbers.INVALID_AUTHORIZATION_CREDENTIALS, "The PIN you entered is not correct.") : null;
            return refused ?? OwnAccounts.Where(a => a.Hidden).Select(a => AccountRow(a)).ToList();
        });

    public Task<IList<BFDictionary<string, string>>> NativeMBGetAccountDetailsAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        Serve(requestList, q => WithOwnAccount(q, a => Rows(AccountRow(a))));

    IEnumerable<Posting> PostingsOf(Account a, Req q) =>
        _postings.Where(p => p.Account == a.Number && InRange(p.Date, q)).OrderByDescending(p => p.Date);

    BFDictionary<string, string> PostingRow(Posting p, Account a) => Row(DeviceConstants.TRANSACTION_HISTORY_DATA_BUNDLE,
        "1046", Day(p.Date), "1035", p.Date.ToString("dd MMM yyyy", Inv), "1621", p.Date.ToString("dd MMM yyyy HH:mm", Inv), "1068", p.Date.ToString("yyyy-MM-dd HH:mm:ss", Inv),
        "1036", Amt(p.Amount), "1043", p.Currency, "1587", p.Debit ? "TRUE" : "false", "1041", p.Description, "1038", p.Description, "1031", a.Number, "1297", a.Name,
        "1789", a.ProductId ?? "", "1423", p.Contra ?? "", "1622", p.ContraName ?? "", "1061", p.Id, "2253", p.Type, "1105", "Processed", "2377", p.Description,
        "2378", p.InstructionId ?? "", "2379", "", "2380", "", "1136", Amt(p.Amount), "2278", p.Currency, "2000", p.InstructionId != null ? "true" : "false", "1584", Amt(p.BalanceAfter), "1619", p.Id);

    /// <summary>Recorded postings in the 1107/1108 range, newest first, PageSize a page (2421, or after entry 1619).</summary>
    public Task<IList<BFDictionary<string, string>>> NativeMBGetAccountTransactionsByDateRangeAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        Serve(requestList, q => WithOwnAccount(q, a =>
        {
            var all = PostingsOf(a, q).ToList();
            var after = all.FindIndex(p => p.Id == q["1619"]);
            var page = int.TryParse(q["2421"], out var n) && n > 1 ? n : 1;
            var items = (after >= 0 ? all.Skip(after + 1) : all.Skip((page - 1) * PageSize)).Take(PageSize).ToList();
            if (items.Count == 0) return Fail(DeviceConstants.NO_TRANSACTION_HISTORY, "There are no transactions in this period.");
            var rows = items.Select(p => PostingRow(p, a)).ToList();
            // The account page also reads the configuration's QR fields (2015) and the page sizes it offers (159: 1499).
            // The whole configuration row, with the accounts (44) and totals (4), as with the balances: the account page keeps them as the balance list.
            var config = ConfigRow();
            config["1996"] = all.Count.ToString();
            rows.Add(config);
            rows.AddRange(AccountSummaryRows(_user).Where(r => r["1017"] is "44" or "4"));
            rows.Add(Row("159", "1499", "10,20,50"));
            return rows;
        }));

    IEnumerable<SeedHistory> HoldsOf(Account a) => _seed.Holds.Where(h => h.Account == a.Number);

    /// <summary>Funds held on the account (179), one row a hold of the seed, newest first.</summary>
    public Task<IList<BFDictionary<string, string>>> NativeMBGetBlockedAccountTransactionsByDateRangeAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        Serve(requestList, q => WithOwnAccount(q, a =>
        {
            var holds = HoldsOf(a).OrderBy(h => h.DaysAgo).ToList();
            if (holds.Count == 0) return Fail(DeviceConstants.NO_TRANSACTION_HISTORY, "There are no blocked funds on this account.");
            return (IList<BFDictionary<string, string>>)holds.Select((h, i) => Row("179", "1070", DateTime.Today.AddDays(-h.DaysAgo).ToString("dd MMM yyyy", Inv), "1297", a.Name, "1031", a.Number,
                "1036", Amt(h.Amount), "1043", a.Currency, "1622", h.ContraName ?? "", "1061", $"HOLD{a.Number}{i + 1}", "1067", h.Description)).ToList();
        }));

    public Task<IList<BFDictionary<string, string>>> NativeMBRetriveAccountTransactionDetailsCustomizedAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        Serve(requestList, q => WithOwnAccount(q, a =>
        {
            var p = _postings.FirstOrDefault(x => x.Account == a.Number && x.Id == q["1061"]);
            if (p == null) return Fail(DeviceConstants.NO_TRANSACTION_HISTORY, "The transaction was not found.");
            var ins = _instructions.FirstOrDefault(i => i.Id == p.InstructionId);
            return Rows(Row(DeviceConstants.ACCOUNT_SUMMARY_DATA_BUNDLE,
                "2273", p.Contra ?? "", "1051", p.ContraName ?? "", "1055", ins != null ? Req.Get(ins.Map, "1055") : "", "1054", ins != null ? Req.Get(ins.Map, "1054") : "",
                "1556", ins != null ? Req.Get(ins.Map, "1556") : "", "2350", p.Description, "1555", ins != null ? Req.Get(ins.Map, "1555") : "", "1635", "TRUE",
                "1070", Day(p.Date), "1444", ins?.Type ?? p.Type, "1078", a.Number, "1435", a.Name, "1036", Amt(p.Amount), "1043", p.Currency, "1061", p.Id));
        }));

    /// <summary>A statement file (25) built from the recorded postings: CSV when 1284 asks for it, else plain text.</summary>
    public Task<IList<BFDictionary<string, string>>> NativeMBGetAccountStatementDownloadAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        Serve(requestList, q => WithOwnAccount(q, a =>
        {
            var csv = q["1284"].Contains("CSV", StringComparison.OrdinalIgnoreCase) || q["1284"].Contains("XLS", StringComparison.OrdinalIgnoreCase);
            var text = new StringBuilder();
            text.AppendLine(csv ? "Date,Description,Debit,Credit,Currency,Reference" : $"{_seed.BankName} - statement of account {a.Number} ({a.Currency})\n{_customer.Name}\n");
            foreach (var p in PostingsOf(a, q).Reverse())
                text.AppendLine(csv ? $"{Day(p.Date)},\"{p.Description}\",{(p.Debit ? Amt(p.Amount) : "")},{(p.Debit ? "" : Amt(p.Amount))},{p.Currency},{p.Id}"
                                    : $"{Day(p.Date)}  {p.Description,-40} {(p.Debit ? "-" : "+")}{Amt(p.Amount),14} {p.Currency}");
            if (!csv) text.AppendLine($"\nClosing balance: {Amt(a.Balance)} {a.Currency}");
            return File($"Statement_{a.Number}.{(csv ? "csv" : "txt")}", text.ToString());
        }));

    static IList<BFDictionary<string, string>> File(string name, string content) =>
        Rows(Row(DeviceConstants.FILE_DATA_BUNDLE, "1407", name, "1432", System.Convert.ToBase64String(Encoding.UTF8.GetBytes(content))));

    /// <summary>A receipt (25) for one recorded transaction (1061) or instruction reference.</summary>
    public Task<IList<BFDictionary<string, string>>> NativeMBGetAccountTransactionDownloadAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        Serve(requestList, q =>
        {
            var p = _postings.FirstOrDefault(x => x.Id == q["1061"] && Own(x.Account) != null);
            var ins = _instructions.FirstOrDefault(i => i.Reference == q["1061"] || i.Id == q["1061"] || (p != null && i.Id == p.InstructionId));
            if (p == null && ins == null) return Fail(DeviceConstants.NO_TRANSACTION_HISTORY, "The transaction was not found.");
            var receipt = p != null
                ? $"{_seed.BankName} receipt\nReference: {p.Id}\nDate: {p.Date:yyyy-MM-dd HH:mm}\nAccount: {p.Account}\n{(p.Debit ? "Debit" : "Credit")}: {Amt(p.Amount)} {p.Currency}\nDetails: {p.Description}\nCounterparty: {p.ContraName} {p.Contra}\n"
                : $"{_seed.BankName} receipt\nReference: {ins.Reference}\nDate: {ins.Created:yyyy-MM-dd HH:mm}\nFrom: {ins.Source}\nTo: {ins.DestinationName} {ins.Destination}\nAmount: {Amt(ins.Amount)} {ins.Currency}\nStatus: {ins.Status}\n";
            return File($"Receipt_{q["1061"]}.txt", receipt);
        });

    public Task<IList<BFDictionary<string, string>>> NativeMBSetAccountAsMainAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        Serve(requestList, q => WithOwnAccount(q, a =>
        {
            var main = q["1750"] != "N";
            if (main) foreach (var other in OwnAccounts) other.Main = false;
            a.Main = main;
            return Rows(Row(DeviceConstants.ACTOR_INTERNET_BANKING_PROFILE_DATA_BUNDLE, "1031", a.Number, "1043", a.Currency, "1750", main ? "Y" : "N"));
        }));

    public Task<IList<BFDictionary<string, string>>> NativeMBSetAccountVisibilityAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        Serve(requestList, q => WithOwnAccount(q, a =>
        {
            a.Hidden = q["1753"] == "N";
            return Rows(Row(DeviceConstants.ACTOR_INTERNET_BANKING_PROFILE_DATA_BUNDLE, "1031", a.Number, "1043", a.Currency, "1753", a.Hidden ? "N" : "Y"));
        }));

    public Task<IList<BFDictionary<string, string>>> NativeMBSetNotificationStateAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        Serve(requestList, q => WithOwnAccount(q, a =>
        {
            a.Muted = q["1870"] == "Y" || q["1870"].Equals("TRUE", StringComparison.OrdinalIgnoreCase);
            return Rows(Row(DeviceConstants.ACTOR_INTERNET_BANKING_PROFILE_DATA_BUNDLE, "1031", a.Number, "1043", a.Currency, "1870", a.Muted ? "Y" : "N"));
        }));

    /// <summary>The account's overdraft facility and the funds held (2451) (1586 Y with its limit, use, a month's interest on the use and the excess over the limit), or 1586 N.</summary>
    public Task<IList<BFDictionary<string, string>>> NativeMBGetOverDraftAccountDetailsAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        Serve(requestList, q => WithOwnAccount(q, a =>
        {
            var used = Math.Max(0, -a.Balance);
            return Rows(Row("128", "1297", a.Name, "1586", a.OverdraftLimit > 0 ? "Y" : "N", "2451", Amt(HoldsOf(a).Sum(h => h.Amount)), "1043", a.Currency, "1031", a.Number, "1584", Amt(a.Balance),
                "1338", Amt(a.OverdraftLimit), "2454", Amt(used), "2455", Amt(Math.Round(used * a.OverdraftRate / 1200m, 2)), "2456", Amt(Math.Max(0, used - a.OverdraftLimit)),
                "1710", a.OverdraftExpiry, "1290", a.OverdraftRate.ToString("0.00", Inv), "2453", "0.00"));
        }));
}
