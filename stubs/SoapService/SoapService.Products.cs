// Stand-in for the bank's back end (see SoapService.cs): bills and top-up, deposits, the loan and loan applications, exchange rates.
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
    // ---- bills and top-up --------------------------------------------------------------------

    /// <summary>The caption a biller gives its bill number, in every language (2059, 2060, 2061, 2528, 2557).</summary>
    const string BillNumberCaption = "Invoice Number";

    IEnumerable<BFDictionary<string, string>> BillerRows(Func<Biller, bool> which)
    {
        foreach (var b in _seed.Billers.Where(which))
        {
            yield return Row(DeviceConstants.BILLER_DATA_BUNDLE, "1125", b.Name, "1126", b.Id, "1578", b.Category, "1579", b.Code, "1580", b.Account, "1105", "ACTIVE",
                "2005", "", "2046", b.Name, "2047", b.Name, "2530", b.Name, "1043", b.Currency, "1577", "N", "1216", b.Currency, "1849", Amt(b.Min), "1878", Amt(b.Max),
                "1141", BillNumberCaption, "2059", BillNumberCaption, "2060", BillNumberCaption, "2061", BillNumberCaption, "2528", BillNumberCaption, "2557", BillNumberCaption,
                "1794", "", "1877", "", "1880", "Y", "1881", "2", "1876", "", "1806", "", "1810", "1");
            yield return Row(DeviceConstants.BILLER_FIELD_DATA_BUNDLE, "1126", b.Id, "1141", BillNumberCaption, "1142", "1", "1885", "Y", "1882", "4",
                "2059", BillNumberCaption, "2060", BillNumberCaption, "2061", BillNumberCaption, "2528", BillNumberCaption, "2557", BillNumberCaption);
            yield return Row(DeviceConstants.BILLER_VALIDATION_DATA_BUNDLE, "1126", b.Id, "1849", Amt(b.Min), "1878", Amt(b.Max), "1794", "", "1882", "ALPHANUMERIC",
                "1877", "N", "1880", "Y", "1881", "", "1876", b.Prefix, "1806", b.Prefix.Length.ToString(), "1043", b.Currency);
        }
    }

    List<BFDictionary<string, string>> BillScreenRows(Func<Biller, bool> which)
    {
        var rows = _seed.BillerCategories.Select(c => Row(DeviceConstants.BILLER_CATEGORY_DATA_BUNDLE, "1871", c.Id, "1872", c.Name,
            "2044", c.Name, "2045", c.Name, "2529", c.Name, "1105", "ACTIVE", "1873", "N", "1874", "false", "2005", "")).ToList();
        rows.AddRange(BillerRows(which));
        rows.Add(ConfigRow());
        // The service limit (84) of each biller, named "<service> - <biller id>".
        rows.AddRange(LimitRows(_user).Where(r => r["1017"] != DeviceConstants.ACTOR_SERVICE_LIMIT_DATA_BUNDLE));
        rows.AddRange(_seed.Billers.Where(which).Select(b => Row(DeviceConstants.ACTOR_SERVICE_LIMIT_DATA_BUNDLE, "1253", "PAYMENT - " + b.Id, "1310", Amt(AvailableDailyLimit()), "1043", _seed.BaseCurrency)));
        rows.AddRange(PaymentAccountRows());
        // One row per currency held (1043) with its balances' base-currency equivalent (1036); 1585 is the total.
        var equivalentTotal = Amt(OwnAccounts.Where(a => a.ProductType == "Operational").Sum(a => Convert(a.Balance, a.Currency, _seed.BaseCurrency)));
        rows.AddRange(OwnAccounts.Where(a => a.ProductType == "Operational").GroupBy(a => a.Currency).Select(g => Row(DeviceConstants.EQUIVALENT_USD_AMOUNT_BUNDLE,
            "1043", g.Key, "1036", Amt(g.Sum(a => Convert(a.Balance, a.Currency, _seed.BaseCurrency))), "1585", equivalentTotal)));
        return rows;
    }

    public Task<IList<BFDictionary<string, string>>> NativeMBRetrieveBillerCategoryAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        Serve(requestList, q => BillScreenRows(b => true));

    public Task<IList<BFDictionary<string, string>>> NativeMBGetBillPaymentAccountAndFieldDetailsAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        Serve(requestList, q => BillScreenRows(b => q["1578"] == "" || b.Category == q["1578"] || b.Id == q["1126"]));

    /// <summary>An invoice (128) looked up by biller and number; unpaid ones only.</summary>
    public Task<IList<BFDictionary<string, string>>> NativeMBGetInvoiceAdditionalDetailsByMerchantIdAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        Serve(requestList, q =>
        {
            // The biller comes by id, or by code (the payment page sends "code" or "code±category").
            var biller = q["1126"].Split('±')[0];
            var inv = _seed.Invoices.FirstOrDefault(i => (biller == "" || i.Biller == biller || _seed.Billers.Any(b => b.Id == i.Biller && b.Code == biller)) && i.Number.Equals(q["1200"], StringComparison.OrdinalIgnoreCase));
            if (inv == null || inv.Paid)
            {
                var rows = Fail(ErrorNumbers.INVOICE_NOT_FOUND, inv == null ? "No unpaid invoice has this number." : "This invoice has already been paid.");
                rows[0]["2249"] = inv == null ? "14" : "94";
                return rows;
            }
            var paying = Dec(q["1036"]);
            return Rows(Row("128", "2058", "00", "1983", "Invoice found", "1149", inv.CustomerName, "1980", Amt(inv.Amount), "2006", Amt(Math.Max(0, paying - inv.Amount)),
                "1043", inv.Currency, "1036", Amt(inv.Amount), "1200", inv.Number, "1126", inv.Biller, "1022", inv.Currency, "1917", "",
                "1978", "0.00", "1979", "0.00", "1076", "0", "2552", "0", "1981", "0.00", "1982", "0.00"));
        });

    static readonly Dictionary<string, string> BillStatusTexts = new()
    {
        ["14"] = "The invoice number was not found.", ["94"] = "This invoice has already been paid.", ["05"] = "The biller declined the request.", ["84"] = "The biller is not available."
    };

    public Task<IList<BFDictionary<string, string>>> NativeMBRetrieveErrorCodeTextAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        Serve(requestList, q =>
        {
            var text = BillStatusTexts.TryGetValue(q["2249"], out var t) ? t : "The biller returned code " + q["2249"] + ".";
            return Rows(Row(DeviceConstants.ERROR_CODE_DESCRIPTION_DATA_BUNDLE, "2499", text, "2500", text, "2249", q["2249"]));
        });

    /// <summary>A bill payment: the 22 row gives the account, the 129 row the biller and amount, the 125 rows the invoice number.</summary>
    public Task<IList<BFDictionary<string, string>>> NativeMBMaintainInstructionCreateBillPaymentAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        Serve(requestList, request =>
        {
            var merged = request.Bundles.Where(b => Req.Get(b, "1017") != "125").Select(b => b.Where(kv => kv.Key != "1017").ToDictionary(kv => kv.Key, kv => kv.Value));
            var q = Reveal(new Req(merged));
            var invoice = request.Of("125").Select(r => Req.Get(r, "1195")).FirstOrDefault(v => v != "") ?? q["1991"];
            q.Map["1200"] = invoice;
            if (IsStepOne(q)) return Rows(AuthorisationRow(q, "PAYMENT"));
            var biller = _seed.Billers.FirstOrDefault(b => b.Id == q["1126"] || b.Code == q["1579"]);
            if (biller == null) return Fail(ErrorNumbers.INVALID_ACCOUNT_NUMBER, "The biller is not known to the bank.");
            var amount = Dec(q["1171"] != "" ? q["1171"] : q["1036"]);
            var currency = q["1216"] != "" ? q["1216"] : biller.Currency;
            var inBillerCcy = RateOf(currency) == null ? 0 : Convert(amount, currency, biller.Currency);
            if (inBillerCcy < biller.Min || inBillerCcy > biller.Max)
                return Fail(ErrorNumbers.INVALID_INVOICE_PAYMENT_AMOUNT, $"{biller.Name} accepts {Amt(biller.Min)} to {Amt(biller.Max)} {biller.Currency}.");
            q.Map["1216"] = currency;
            q.Map["1036"] = Amt(amount);
            var rows = CreatePayment(q, "PAYMENT", biller.Account, biller.Name, biller.Currency);
            // The bill payment's review reads the new instruction as an instruction row (22), to which it adds the
            // biller's category, id and code itself.
            foreach (var r in rows.Where(r => r["1017"] == DeviceConstants.FINANCIAL_TRANSACTION_DATA_BUNDLE))
            {
                r["1017"] = "22"; r["1125"] = biller.Name; r["1991"] = invoice;
                r.Remove("1578"); r.Remove("1126"); r.Remove("1579");
            }
            return rows;
        });

    /// <summary>A mobile top-up (TopUpReview): the provider (1126) credited for the number (1975), within its range.</summary>
    public Task<IList<BFDictionary<string, string>>> NativeMBCreateTopUpPaymentInstructionAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        Serve(requestList, q =>
        {
            var biller = _seed.Billers.FirstOrDefault(b => b.Id == q["1126"] || b.Code == q["1579"]);
            if (biller == null) return Fail(ErrorNumbers.INVALID_ACCOUNT_NUMBER, "The provider is not known to the bank.");
            var amount = Dec(q["1036"]);
            var currency = q["1216"] != "" ? q["1216"] : biller.Currency;
            var inBillerCcy = RateOf(currency) == null ? 0 : Convert(amount, currency, biller.Currency);
            if (inBillerCcy < biller.Min || inBillerCcy > biller.Max)
                return Fail(ErrorNumbers.INVALID_INVOICE_PAYMENT_AMOUNT, $"{biller.Name} tops up {Amt(biller.Min)} to {Amt(biller.Max)} {biller.Currency}.");
            var rows = CreatePayment(q, q["1253"] != "" ? q["1253"] : "TOPUP_OTHER_NUMBER", biller.Account, biller.Name + " " + q["1975"], biller.Currency);
            foreach (var r in rows.Where(r => r["1017"] == "50")) { r["1125"] = biller.Name; r["1975"] = q["1975"]; }
            return rows;
        });

    /// <summary>
    /// The top-up operators as the app reads them (FavoritesList, NewFavourite, BankFlexModalPopup, TopUpList): a
    /// TOPUP_OWN_MOBILE_PHONE row each (1807 its prefixes, 2018 their digits, 1806 the lengths of its numbers) and
    /// its limits (126); and the user's own number (OWN_MOBILE_NUMBER_TOPUP_DETAILS) in the national form
    /// ("+85512345601" is "012345601") the prefixes are written in. National mobile numbers have 9 or 10 digits.
    /// </summary>
    public Task<IList<BFDictionary<string, string>>> NativeMBMobileNumberDetailsAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        Serve(requestList, q =>
        {
            var operators = _seed.Billers.Where(b => b.Category == _seed.TopUpCategory).ToList();
            var rows = operators.Select(b => Row("TOPUP_OWN_MOBILE_PHONE", "1807", b.Prefix, "2018", b.Prefix.Length.ToString(), "1806", "9,10",
                "1126", b.Id, "1125", b.Name, "1578", b.Category, "1794", "1,2,5,10,20", "1579", b.Code)).ToList();
            rows.AddRange(operators.Select(b => Row(DeviceConstants.BILLER_VALIDATION_DATA_BUNDLE, "1126", b.Id, "1849", Amt(b.Min), "1850", Amt(b.Max))));
            var mobile = Digits(_user.Mobile);
            rows.Add(Row(DataBundleNameKeys.OWN_MOBILE_NUMBER_TOPUP_DETAILS, "1241", mobile.StartsWith("855") ? "0" + mobile[3..] : mobile));
            return rows;
        });

    // ---- deposits ----------------------------------------------------------------------------

    decimal DepositRate(DepositProduct p, int term) =>
        p.Rates.Where(r => r.Term <= term).OrderByDescending(r => r.Term).Select(r => r.Rate).FirstOrDefault(p.Rates.Min(r => r.Rate));

    decimal PromoBonus(DepositProduct p, string code) =>
        _seed.PromoCodes.FirstOrDefault(c => c.Code.Equals(code ?? "", StringComparison.OrdinalIgnoreCase) && c.Product == p.Id)?.Bonus ?? 0m;

    // The app keeps the chosen product's code (1822) as its product id.
    DepositProduct Product(Req q) => _seed.DepositProducts.FirstOrDefault(p => p.Id == q["1789"] || p.Code == q["1789"]);

    // Every product list of the app (FixedDepositNew, DepositList, OpenDeposit) reads the products as 112 rows; 1161 is read as a bool.
    BFDictionary<string, string> ProductRow(DepositProduct p) => Row(DeviceConstants.DEPOSIT_PRODUCT_LIST,
        "1789", p.Id, "1791", p.Name, "1822", p.Code, "2103", p.Code, "1149", p.Name, "1161", "True", "2066", "", "1801", "P,PI", "1264", p.Name);

    public Task<IList<BFDictionary<string, string>>> NativeMBGetAllFixedDepositProductTypeAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        Serve(requestList, q =>
        {
            // The savings entry (1253 OPEN_SAVING_ACCOUNT, PushOpenFixedDeposit) is answered with the savings products only.
            var products = _seed.DepositProducts.Where(p => q["1253"] != "OPEN_SAVING_ACCOUNT" || p.Kind == "OPEN_DEPOSIT_ACCOUNT").ToList();
            var rows = products.Select(ProductRow).ToList();
            rows.AddRange(products.SelectMany(p => p.Currencies.Select(c => Row(DeviceConstants.DEPOSIT_PRODUCT_CURRENCY, "1789", p.Id, "1043", c))));
            rows.AddRange(PaymentAccountRows());
            return rows;
        });

    /// <summary>The rate table: every row carries term, currency and rate (the caller does not filter on 1017).</summary>
    public Task<IList<BFDictionary<string, string>>> NativeMBGetFixedDepositRateAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        Serve(requestList, q => _seed.DepositProducts.Where(p => p.Kind == "OPEN_FIXED_DEPOSIT").SelectMany(p => p.Currencies.SelectMany(c => p.Rates.Select(r =>
            Row(DeviceConstants.FIXED_DEPOSIT_RATE_DATA_BUNDLE, "1569", r.Term.ToString(), "1043", c, "1290", r.Rate.ToString("0.00", Inv), "1789", p.Id))))
            .ToList(), needsSession: false);

    public Task<IList<BFDictionary<string, string>>> NativeMBReteiveDepositTermAndInterestRateAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        Serve(requestList, q =>
        {
            var products = _seed.DepositProducts.Where(p => (q["1789"] == "" ? p.Kind == "OPEN_FIXED_DEPOSIT" : p.Id == q["1789"]) && (q["1043"] == "" || p.Currencies.Contains(q["1043"])));
            var ccy = q["1043"] != "" ? q["1043"] : _seed.BaseCurrency;
            var rows = products.SelectMany(p => p.Rates.Select(r => Row(DeviceConstants.FIXED_DEPOSIT_RATE_DATA_BUNDLE, "1569", r.Term.ToString(), "1797", ccy,
                "1798", r.Rate.ToString("0.00", Inv), "1801", "P PI", "2252", _seed.WithholdingTaxPercent.ToString("0.00", Inv), "1796", Amt(Convert(p.MinUsd, _seed.BaseCurrency, ccy)), "1799", Amt(Convert(p.MaxUsd, _seed.BaseCurrency, ccy)),
                "1789", p.Id))).ToList();
            return rows.Count > 0 ? rows : Fail(ErrorNumbers.FE_NO_RECORDS_FOUND, "No deposit terms in " + ccy + ".");
        });

    /// <summary>Interest to maturity, withholding tax and maturity date (110) for a deposit of 1036 over 1569 months.</summary>
    public Task<IList<BFDictionary<string, string>>> NativeMBGetFeeAndInterestRateForFixedDepositCreateAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        Serve(requestList, q =>
        {
            var product = Product(q) ?? _seed.DepositProducts.First(p => p.Kind == (q["1253"] == "OPEN_DEPOSIT_ACCOUNT" ? "OPEN_DEPOSIT_ACCOUNT" : "OPEN_FIXED_DEPOSIT"));
            var term = (int)Dec(q["1569"]);
            var rate = DepositRate(product, term) + PromoBonus(product, q["PROMO_CODE"]);
            var amount = Dec(q["1036"]);
            var interest = Math.Round(amount * rate / 100m * term / 12m, 2);
            var tax = Math.Round(interest * _seed.WithholdingTaxPercent / 100m, 2);
            return Rows(Row(DeviceConstants.FEE_DETAILS_DATA_BUNDLE, "1539", Amt(interest), "1213", "0.00", "1811", Amt(tax), "1478", "0.00", "1828", DateTime.Today.ToString("yyyyMMdd", Inv),
                "1570", DateTime.Today.AddMonths(term).ToString("yyyyMMdd", Inv), "1290", rate.ToString("0.00", Inv), "1816", Amt(amount + interest - tax)));
        });

    public Task<IList<BFDictionary<string, string>>> NativeMBGetPromotionCodeDetailsAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        Serve(requestList, q =>
        {
            var product = Product(q);
            var bonus = product == null ? 0 : PromoBonus(product, q["PROMO_CODE"]);
            return bonus > 0
                ? Rows(Row(DeviceConstants.FIXED_DEPOSIT_DATA_BUNDLE, "FIXED_DEPOSIT_PERCENT_BONUS", bonus.ToString("0.00", Inv), "1331", ""))
                : Fail(ErrorNumbers.PROMOTIONAL_LINKED_CODE_NOT_EXIST, "This promotion code is not valid for the product.");
        });

    public Task<IList<BFDictionary<string, string>>> NativeMBGetDetailsForOpenDepositAccountAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        Serve(requestList, q =>
        {
            var rows = _seed.DepositProducts.Where(p => q["1789"] == "" || p.Id == q["1789"]).Select(p => { var r = ProductRow(p); r["1017"] = "108"; return r; }).ToList();
            rows.AddRange(PaymentAccountRows());
            return rows;
        });

    /// <summary>Opening a deposit: funded from 1078/1031 in 1043/1216; the new account exists once processed.</summary>
    IList<BFDictionary<string, string>> OpenDeposit(Req q, string type, string kindBundle)
    {
        if (IsStepOne(q)) return Rows(AuthorisationRow(q, type));
        var product = Product(q) ?? _seed.DepositProducts.First(p => p.Kind == type);
        var ccy = q["1043"] != "" ? q["1043"] : q["1216"];
        if (!product.Currencies.Contains(ccy)) return Fail(ErrorNumbers.INVALID_ACCOUNT_CURRENCY, product.Name + " is not offered in " + ccy + ".");
        var inBase = RateOf(ccy) == null ? 0 : Convert(Dec(q["1036"]), ccy, _seed.BaseCurrency);
        if (inBase < product.MinUsd || inBase > product.MaxUsd)
            return Fail(ErrorNumbers.INVALID_AMOUNT_SIZE, $"{product.Name} takes {Amt(product.MinUsd)} to {Amt(product.MaxUsd)} {_seed.BaseCurrency} or the equivalent.");
        q.Map["1789"] = product.Id;
        var source = q["1078"] != "" ? q["1078"] : q["1031"];
        var rows = CreatePayment(q, type, "", product.Name, ccy, source);
        if (rows[0]["1017"] == "50")
        {
            // The deposit pages read an instruction waiting for the checker as "InProcess".
            if (rows[0]["1473"] == WaitingForChecker) rows[0]["1473"] = "InProcess";
            var kind = new BFDictionary<string, string>(rows[0]) { ["1017"] = kindBundle };
            // The deposit once opened (FDNewForm01 reads its number, term, amount and dates, the dates as DateTime ticks).
            if (Find(rows[0]["1058"]) is { ProductType: "Deposit" } d)
            {
                kind["1847"] = d.Number; kind["1031"] = d.Number; kind["1297"] = d.Name; kind["1818"] = d.Term.ToString(); kind["1276"] = Amt(d.Principal);
                kind["1809"] = d.Opened.Ticks.ToString(Inv); kind["1570"] = d.Opened.AddMonths(d.Term).Ticks.ToString(Inv);
            }
            rows.Add(kind);
        }
        return rows;
    }

    public Task<IList<BFDictionary<string, string>>> NativeMBCreateFixedDepositAccountAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        Serve(requestList, q => OpenDeposit(q, "OPEN_FIXED_DEPOSIT", DeviceConstants.OPEN_FIXED_DEPOSIT));

    /// <summary>With 2010=IS_VALIDATE only checks the product; otherwise opens the account (1886, or 1664 for a fixed deposit).</summary>
    public Task<IList<BFDictionary<string, string>>> NativeMBCreateSavingAccountAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        Serve(requestList, q =>
        {
            if (q["2010"] == "IS_VALIDATE")
                return Product(q) is { } p ? Ok(p.Name + " can be opened.", "1789", p.Id) : Fail(ErrorNumbers.FE_NO_RECORDS_FOUND, "The product is not offered.");
            // The instruction's type (1444) when sent: FDSavingsNew opens a deposit account under the fixed-deposit service.
            var type = (q["1444"] != "" ? q["1444"] : q["1253"]) == "OPEN_FIXED_DEPOSIT" ? "OPEN_FIXED_DEPOSIT" : "OPEN_DEPOSIT_ACCOUNT";
            return OpenDeposit(q, type, type == "OPEN_FIXED_DEPOSIT" ? DeviceConstants.OPEN_FIXED_DEPOSIT : DeviceConstants.OPEN_DEPOSIT_ACCOUNT);
        });

    /// <summary>A deposit account's terms (109) and its postings (177); none → a bare 39 row.</summary>
    public Task<IList<BFDictionary<string, string>>> NativeMBRetrieveDepositDetailsAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        Serve(requestList, q =>
        {
            var deposits = OwnAccounts.Where(a => a.ProductType == "Deposit" && (q["1031"] == "" || a.Number == q["1031"])).ToList();
            if (deposits.Count == 0) return Rows(Row(DeviceConstants.EXCEPTION_DATA_BUNDLE, "1331", ErrorNumbers.FE_NO_RECORDS_FOUND, "1019", "You have no deposits."));
            var rows = new List<BFDictionary<string, string>>();
            foreach (var a in deposits)
            {
                var interest = Math.Round(a.Principal * a.Rate / 100m * a.Term / 12m, 2);
                var tax = Math.Round(interest * _seed.WithholdingTaxPercent / 100m, 2);
                rows.Add(Row(DeviceConstants.FIXED_DEPOSIT_DATA_BUNDLE, "1031", a.Number, "1789", a.ProductId, "1264", a.ProductName, "1043", a.Currency,
                    "1570", a.Term > 0 ? DepositDay(a.Opened.AddMonths(a.Term)) : "", "1809", DepositDay(a.Opened), "2382", DepositDay(a.Opened), "1818", a.Term.ToString(), "1539", Amt(interest),
                    "1097", Amt(a.Balance), "1403", Amt(a.Balance), "1798", a.Rate.ToString("0.00", Inv), "1810", "", "1816", Amt(a.Principal + interest - tax),
                    "1817", a.Rollover, "1819", Amt(tax), "1820", Amt(interest - tax), "1821", Amt(interest), "2383", Amt(interest), "2375", a.Type + " Account",
                    "1105", a.Term > 0 && a.Opened.AddMonths(a.Term) <= DateTime.Today ? "MATURED" : "ACTIVE", "1149", a.ProductName));
                rows.AddRange(_postings.Where(p => p.Account == a.Number).Select(p => Row(DeviceConstants.ACCOUNT_FINANCIAL_TRANSACTION_HISTORY_DATA_BUNDLE,
                    "1622", p.ContraName ?? "", "1061", p.Id, "1171", Amt(p.Amount), "2407", p.Currency, "1070", p.Date.Ticks.ToString(Inv), "1031", a.Number)));
            }
            return rows;
        });

    /// <summary>A deposit's dates as the deposit screens parse them (FixedDeposit, AccountSummary, RetrieveFixedDepositDetails); its postings' dates (1070) go as ticks.</summary>
    static string DepositDay(DateTime d) => d.ToString("MM/dd/yyyy HH:mm:ss", Inv);

    // ---- the loan ----------------------------------------------------------------------------

    /// <summary>The seed loan's annuity schedule: instalments falling due up to today count as paid.</summary>
    List<(DateTime Due, decimal Principal, decimal Interest, decimal Balance, bool Paid)> LoanSchedule()
    {
        var l = _seed.Loan;
        var r = l.Rate / 1200m;
        var payment = Math.Round(l.Principal * r / (1 - (decimal)Math.Pow((double)(1 + r), -l.Months)), 2);
        var start = DateTime.Today.AddMonths(-l.StartMonthsAgo);
        var balance = l.Principal;
        var list = new List<(DateTime, decimal, decimal, decimal, bool)>();
        for (int i = 1; i <= l.Months; i++)
        {
            var interest = Math.Round(balance * r, 2);
            var principal = i == l.Months ? balance : payment - interest;
            balance -= principal;
            var due = start.AddMonths(i);
            list.Add((due, principal, interest, balance, due <= DateTime.Today));
        }
        return list;
    }

    decimal LoanOutstanding() => LoanSchedule().Where(s => s.Paid).Select(s => s.Balance).DefaultIfEmpty(_seed.Loan.Principal).Last();

    IList<BFDictionary<string, string>> WithLoan(Req q, Func<Account, IList<BFDictionary<string, string>>> answer) =>
        Own(q["1031"]) is { ProductType: "Loan" } a ? answer(a) : Fail(ErrorNumbers.INVALID_ACCOUNT_NUMBER, "This is not one of your loan accounts.");

    /// <summary>The loan's row (176); its draw-down (1809), maturity (1934) and next payment (1863) go as DateTime ticks, as the app's loan pages read them; 2390 is the share of the principal paid off, in per cent.</summary>
    BFDictionary<string, string> LoanRow(Account a)
    {
        var schedule = LoanSchedule();
        var next = schedule.FirstOrDefault(s => !s.Paid);
        var paid = schedule.Where(s => s.Paid).Sum(s => s.Principal + s.Interest);
        var outstanding = LoanOutstanding();
        return Row(DeviceConstants.LOAN_ACCOUNT_DATA_BUNDLE, "1031", a.Number, "1043", a.Currency, "1101", Amt(a.Principal), "1102", Amt(outstanding), "1276", Amt(a.Principal),
            "1290", a.Rate.ToString("0.00", Inv), "1297", a.Name, "1298", a.Nickname, "1589", a.ProductName, "1570", Day(a.Opened.AddMonths(a.Term)), "1934", a.Opened.AddMonths(a.Term).Ticks.ToString(Inv),
            "1629", "Monthly instalment", "1682", "Working capital", "1809", a.Opened.Ticks.ToString(Inv), "1860", "0.00", "1863", next.Due == default ? "0" : next.Due.Ticks.ToString(Inv),
            "2387", Amt(next.Principal), "2388", Amt(next.Interest), "1627", _seed.FinancialInstitutionId, "2389", OwnAccounts.First(x => x.Currency == a.Currency && x.ProductType == "Operational").Number, "2390", Amt(Math.Round((a.Principal - outstanding) / a.Principal * 100m, 2)),
            "2391", Amt(outstanding), "2392", Amt(a.Principal), "2393", "0.00", "2394", a.Term.ToString(), "2395", "0", "2536", Amt(paid));
    }

    public Task<IList<BFDictionary<string, string>>> NativeMBGetLoanPaymentScheduleAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        Serve(requestList, q => WithLoan(q, a =>
        {
            var rows = Rows(LoanRow(a), AccountRow(a));
            rows.AddRange(LoanSchedule().Select(s => Row(DeviceConstants.LOAN_DISBURSEMENT_PAYMENT_DETAILS_DATA_BUNDLE, "1031", a.Number, "1043", a.Currency,
                "2416", s.Due.ToString("dd MMM yyyy", Inv), "2409", Amt(s.Principal), "2410", Amt(s.Interest), "2411", Amt(s.Principal + s.Interest),
                "2412", s.Paid ? Amt(s.Principal + s.Interest) : "0.00", "2413", Amt(s.Balance), "2414", "0.00", "1105", s.Paid ? "PAID" : "DUE", "2250", s.Paid ? "PAID" : "DUE")));
            return rows;
        }));

    /// <summary>Without 2002 the schedule; with 2002=TRUE the loan's history (177): the disbursement and each paid instalment
    /// (1070 in DateTime ticks and 1621 as yyyy-MM-dd, as LoanTransactions reads them).</summary>
    public Task<IList<BFDictionary<string, string>>> NativeMBGetLoanTransactionsAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        LoanHistoryOrSchedule(requestList);

    Task<IList<BFDictionary<string, string>>> LoanHistoryOrSchedule(ObservableCollection<Dictionary<string, string>> requestList)
    {
        var isHistory = new Req(requestList)["2002"].Equals("TRUE", StringComparison.OrdinalIgnoreCase);
        if (!isHistory) return NativeMBGetLoanPaymentScheduleAsync(requestList);
        return Serve(requestList, q => WithLoan(q, a =>
        {
            var rows = Rows(LoanRow(a));
            var history = new List<(DateTime When, decimal Amount, string Dc, string Text)> { (a.Opened, a.Principal, "D", "Loan disbursement") };
            history.AddRange(LoanSchedule().Where(s => s.Paid).Select(s => (s.Due, s.Principal + s.Interest, "C", "Instalment payment")));
            rows.AddRange(history.OrderByDescending(h => h.When).Select((h, i) => Row(DeviceConstants.ACCOUNT_FINANCIAL_TRANSACTION_HISTORY_DATA_BUNDLE,
                "1031", a.Number, "1043", a.Currency, "1061", a.Number + "-" + h.When.ToString("yyyyMMdd"), "1067", h.Text, "1070", h.When.Ticks.ToString(Inv), "1171", Amt(h.Amount),
                "1621", Day(h.When), "1726", Day(h.When), "2399", h.Dc, "2400", a.ProductName)));
            return rows;
        }));
    }

    public Task<IList<BFDictionary<string, string>>> NativeMBGetLoanScheduleDownloadAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        Serve(requestList, q => WithLoan(q, a =>
        {
            var text = new StringBuilder($"{_seed.BankName} - repayment schedule of loan {a.Number} ({a.Currency})\n{_customer.Name}\n\nDue date     Principal     Interest     Total     Balance  Status\n");
            foreach (var s in LoanSchedule())
                text.AppendLine($"{Day(s.Due)} {Amt(s.Principal),10} {Amt(s.Interest),10} {Amt(s.Principal + s.Interest),10} {Amt(s.Balance),11}  {(s.Paid ? "PAID" : "DUE")}");
            return File($"LoanSchedule_{a.Number}.txt", text.ToString());
        }));

    public Task<IList<BFDictionary<string, string>>> NativeMBGetLoanApplicationDetailsAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        Serve(requestList, q =>
        {
            // The products (LoanForm02: tenor count 1918 and periods 2403/2404 in years, rates 2405/2406), each one's currencies with their amounts, the repayment frequencies.
            var rows = _seed.LoanProducts.Select(p => Row(DeviceConstants.LOAN_TYPE_DATA_BUNDLE, "1920", p.Id, "1822", p.Code, "1148", p.Id, "1149", p.Name, "1043", p.Currency,
                "1849", Amt(p.Min), "1878", Amt(p.Max), "1918", (p.MaxMonths / 12).ToString(Inv), "2403", (p.MinMonths / 12m).ToString("0.##", Inv), "2404", (p.MaxMonths / 12m).ToString("0.##", Inv),
                "2405", p.MinRate.ToString("0.00", Inv), "2406", p.MaxRate.ToString("0.00", Inv))).ToList();
            rows.AddRange(_seed.LoanProducts.Select(p => Row(DeviceConstants.LOAN_TYPE_CURRENCY_DATA_BUNDLE, "1920", p.Id, "1043", p.Currency, "1849", Amt(p.Min), "1878", Amt(p.Max))));
            rows.AddRange(new[] { "MONTHLY", "QUARTERLY" }.Select(f => Row(DeviceConstants.REPAYMENT_FREQUENCY_DATA_BUNDLE, "1149", f[0] + f[1..].ToLowerInvariant(), "1198", f)));
            rows.AddRange(new[] { "Mr", "Mrs", "Ms" }.Select(t => Row(DeviceConstants.APPLICANT_TITLE_ARRAY_DATA_BUNDLE, "1149", t, "1198", t)));
            rows.AddRange(_seed.Countries.Select(c => Row(DeviceConstants.COUNTRY_DATA_BUNDLE, "1735", c.Name, "1734", c.Code, "1733", c.Code, "1736", "")));
            // The applicant's date of birth: 18 to 75 years before today (LoanForm01 reads "MMM dd, yyyy").
            rows.Add(Row(DeviceConstants.DATE_OF_BIRTH, "1155", DateTime.Today.AddYears(-75).ToString("MMM dd, yyyy", Inv), "1156", DateTime.Today.AddYears(-18).ToString("MMM dd, yyyy", Inv)));
            return rows;
        }, needsSession: false);

    /// <summary>
    /// A loan application (LoanForm02 through ReviewLoan): the product (1737), amount (1036) in its currency, rate (1290) and
    /// duration (1636, unit 2352) checked against the product's limits; it is an instruction the second user authorises.
    /// </summary>
    public Task<IList<BFDictionary<string, string>>> NativeMBPerformApplyForLoanAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        Serve(requestList, q =>
        {
            if (IsStepOne(q)) return Rows(AuthorisationRow(q, "APPLY_FOR_LOAN"));
            var error = CheckAuthentication(q);
            if (error != null) return error;
            var product = _seed.LoanProducts.FirstOrDefault(p => p.Code == q["1737"] || p.Id == q["1737"]);
            if (product == null) return Fail(ErrorNumbers.FE_NO_RECORDS_FOUND, "This loan product is not offered.");
            var amount = Dec(q["1036"]);
            var months = Dec(q["1636"]) * (q["2352"] == "YEAR" ? 12 : 1);
            if (amount < product.Min || amount > product.Max)
                return Fail(ErrorNumbers.INVALID_AMOUNT_SIZE, $"{product.Name} lends {Amt(product.Min)} to {Amt(product.Max)} {product.Currency}.");
            if (Dec(q["1290"]) < product.MinRate || Dec(q["1290"]) > product.MaxRate || months < product.MinMonths || months > product.MaxMonths)
                return Fail(ErrorNumbers.VALUE_REQUIRED_MISMATCH_ERROR, $"{product.Name} runs {product.MinMonths} to {product.MaxMonths} months at {product.MinRate:0.00} to {product.MaxRate:0.00} %.");
            q.Map["1589"] = product.Name;
            error = Create("APPLY_FOR_LOAN", q, null, amount, product.Currency, "", product.Name, product.Currency, out var ins);
            return error ?? Rows(FinancialRow(ins));
        });

    // ---- exchange rates ----------------------------------------------------------------------

    IEnumerable<BFDictionary<string, string>> RateRows() => _seed.ExchangeRates.Where(r => r.Currency != _seed.BaseCurrency).Select(r =>
        Row(DeviceConstants.EXCHANGE_RATE_DATA_BUNDLE, "1043", r.Currency, "2517", r.Buy.ToString("0.####", Inv), "2516", r.Sell.ToString("0.####", Inv),
            "1044", r.Buy.ToString("0.####", Inv), "1045", r.Sell.ToString("0.####", Inv), "1046", DateTime.Today.ToString("dd MMM yyyy", Inv), "1192", _seed.BaseCurrency));

    List<BFDictionary<string, string>> RateTable()
    {
        var rows = RateRows().ToList();
        rows.Add(Row(DeviceConstants.GENERIC_DATA_DATA_BUNDLE, "1046", DateTime.Today.ToString("dd MMM yyyy", Inv)));
        return rows;
    }

    public Task<IList<BFDictionary<string, string>>> NativeMBGetExchangeRateAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        Serve(requestList, q => RateTable(), needsSession: false);

    public Task<IList<BFDictionary<string, string>>> NativeMBGetCommercialExchangeRatesAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        Serve(requestList, q => RateTable());
}
