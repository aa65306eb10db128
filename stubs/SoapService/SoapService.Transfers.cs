// Stand-in for the bank's back end (see SoapService.cs): transfers, quotes, wallets, beneficiaries, templates, standing orders.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Com.DraraRia.Common.Utils;

namespace LorvaVel.Shared.Service;

public partial class SoapService
{
    /// <summary>Step 1 of a create: asked for explicitly (2522=1), or implied when no credential came with the request.</summary>
    static bool IsStepOne(Req q) =>
        q["2522"] == "1" || (q["2522"] == "" && new[] { "1626", "1084", "1496", "1653", "1654" }.All(k => q[k] == ""));

    /// <summary>The create of every payment flow: approval methods first, then the factor, then the instruction (50).</summary>
    IList<BFDictionary<string, string>> CreatePayment(Req q, string type, string destination, string destinationName, string destinationCurrency = null, string source = null)
    {
        if (IsStepOne(q)) return Rows(AuthorisationRow(q, type));
        var error = CheckAuthentication(q);
        if (error != null) return error;
        var amount = Dec(q["1515"] != "" ? q["1515"] : q["1036"] != "" ? q["1036"] : q["1171"]);
        var src = source ?? (q["1078"] != "" ? q["1078"] : q["1930"] != "" ? q["1930"] : q["1031"]);
        var currency = q["1216"] != "" ? q["1216"] : q["1043"] != "" ? q["1043"] : Own(src)?.Currency;
        destinationCurrency ??= Find(destination)?.Currency ?? (q["1077"] != "" ? q["1077"] : currency);
        error = Create(type, q, src, amount, currency, destination, destinationName, destinationCurrency, out var ins);
        return error ?? Rows(FinancialRow(ins));
    }

    IEnumerable<BFDictionary<string, string>> BeneficiaryRows(string type) => _beneficiaries.Where(b => type == null || b.Type == type).Select(b =>
        Row(DeviceConstants.DOMESTIC_BENEFICIARY_DATA_BUNDLE, "1050", b.Id, "1058", b.Account, "1031", b.Account, "1051", b.Name, "1055", b.BankName, "1459", b.BankName,
            "1460", b.Swift, "1054", b.Swift, "1634", b.BankCode, "1043", b.Currency, "1105", "ACTIVE", "1284", b.Type, "1360", b.Country,
            "1361", _seed.Countries.FirstOrDefault(c => c.Code == b.Country)?.Name ?? "", "1386", b.Address, "1283", b.Address, "1363", "", "1366", "", "1367", ""));

    /// <summary>The accounts a payment may debit; 1048 (debit account) says so, TopUp01 reads it.</summary>
    IEnumerable<BFDictionary<string, string>> PaymentAccountRows() => OwnAccounts.Where(a => a.ProductType == "Operational" && !a.Hidden).Select(a => { var row = AccountRow(a); row["1048"] = "Y"; return row; });

    /// <summary>What a transfer screen needs: source accounts, beneficiaries, currencies, limits, banks and countries.</summary>
    List<BFDictionary<string, string>> TransferScreenRows(string service)
    {
        var rows = PaymentAccountRows().ToList();
        var beneficiaryType = service == "INTER_ACCOUNT_TRANSFER" ? "" : service;
        rows.AddRange(BeneficiaryRows(beneficiaryType));
        rows.AddRange(_seed.ExchangeRates.Where(r => OwnAccounts.Any(a => a.Currency == r.Currency)).Select(r => Row(DeviceConstants.SERVICE_CURRENCY_DATA_BUNDLE, "1043", r.Currency)));
        // One row per currency held (1043) with its balances' base-currency equivalent (1036); 1585 is the total.
        var equivalentTotal = Amt(OwnAccounts.Where(a => a.ProductType == "Operational").Sum(a => Convert(a.Balance, a.Currency, _seed.BaseCurrency)));
        rows.AddRange(OwnAccounts.Where(a => a.ProductType == "Operational").GroupBy(a => a.Currency).Select(g => Row(DeviceConstants.EQUIVALENT_USD_AMOUNT_BUNDLE,
            "1043", g.Key, "1036", Amt(g.Sum(a => Convert(a.Balance, a.Currency, _seed.BaseCurrency))), "1585", equivalentTotal)));
        rows.AddRange(LimitRows(_user));
        rows.Add(ConfigRow());
        rows.AddRange(_seed.DomesticBanks.Select(b => Row(DeviceConstants.BANK_BRANCH_DATA_BUNDLE, "1316", b.Name, "1634", b.Code, "1680", b.Branch, "1725", "N", "1315", b.Swift)));
        rows.AddRange(_seed.Countries.Select(c => Row(DeviceConstants.COUNTRY_DATA_BUNDLE, "1735", c.Name, "1734", c.Code)));
        rows.AddRange(RateRows());
        return rows;
    }

    public Task<IList<BFDictionary<string, string>>> NativeMBPrepareTransferScreenAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        Serve(requestList, q => TransferScreenRows(q["1253"]));

    public Task<IList<BFDictionary<string, string>>> NativeMBGetInterAccountTransferDetailsAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        Serve(requestList, q => TransferScreenRows("INTER_ACCOUNT_TRANSFER"));

    /// <summary>LeftDrawer sends the inter-account request here (images null); it is answered as that request.</summary>
    public Task<IList<BFDictionary<string, string>>> NativeMBValidateAndGetAccountOpeningFaceDetailAsync(ObservableCollection<Dictionary<string, string>> requestList, string idImageBase64, string faceImageBase64) =>
        Serve(requestList, q => TransferScreenRows(q["1253"] != "" ? q["1253"] : "INTER_ACCOUNT_TRANSFER"));

    /// <summary>A quote (102): debit and credit amounts at the bank's rates, the fee and the total.</summary>
    public Task<IList<BFDictionary<string, string>>> NativeMBGetCommissionAndEquivalentAmountAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        Serve(requestList, q =>
        {
            var src = Own(q["1078"])?.Currency ?? (q["1754"] != "" ? q["1754"] : _seed.BaseCurrency);
            var ccy = q["1731"] != "" ? q["1731"] : src;
            var target = q["2309"] != "" ? q["2309"] : ccy;
            if (RateOf(src) == null || RateOf(ccy) == null || RateOf(target) == null) return Fail(ErrorNumbers.EXCHANGE_RATE_NOT_FOUND, "The bank does not deal in this currency.");
            var amount = Dec(q["1036"]);
            var debit = Convert(amount, ccy, src);
            var credit = Convert(amount, ccy, target);
            var fee = FeeFor(q["1253"], src);
            // high: the currency one unit of which the rate (1071) prices in low. The app prints "1 {1562} = {1071} {1561}"
            // (its low- and high-priority currencies) and a contract's "1 {1591} = {1071} {1592}".
            var (high, low) = RateOf(src).Sell <= RateOf(target).Sell ? (src, target) : (target, src);
            // The rate the amounts were converted at: an amount in the low currency is converted at its sell rate.
            var perHigh = high == low ? 1m : ccy == low ? RateOf(low).Sell / RateOf(high).Buy : RateOf(low).Buy / RateOf(high).Sell;
            var hash = System.Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes($"{q["1078"]}|{Amt(debit)}|{Amt(credit)}|{Amt(fee)}")));
            // An instruction's history (InterAccountTransferView) reads the amount received from 1072/1085, the amount sent from 1073/1086.
            var history = q["1253"] == "INSTRUCTION_HISTORY";
            return Rows(Row(DeviceConstants.COMMISSION_EXCHANGE_RATE_EQUIVALENT_AMOUNT_DATA_BUNDLE,
                "1071", perHigh.ToString("0.######", Inv), "1072", Amt(history ? credit : debit), "1085", history ? target : src,
                "1073", Amt(history ? debit : credit), "1086", history ? src : target, "1755", Amt(amount), "1731", ccy,
                "1732", Amt(credit), "1132", Amt(debit + fee), "1756", Amt(fee), "1213", Amt(fee), "2025", "0.00", "2080", Amt(credit), "1760", src != target ? "True" : "False",
                "1561", low, "1562", high, "1461", Amt(Convert(amount, ccy, _seed.BaseCurrency)), "1554", hash, "1317", q["1317"], "1127", "",
                "2373", high, "2374", low, "1044", Amt(RateOf(low).Buy / RateOf(high).Sell), "1045", Amt(RateOf(low).Sell / RateOf(high).Buy),
                "1591", high, "1592", low, "2492", "1", "2493", "2", "1043", src));
        });

    public Task<IList<BFDictionary<string, string>>> NativeMBPerformInterAccountTransferForCreateAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        Serve(requestList, q => Own(q["1058"]) is { } dest && dest.ProductType != "Loan"
            ? CreatePayment(q, "INTER_ACCOUNT_TRANSFER", dest.Number, dest.Name, dest.Currency)
            : Fail(ErrorNumbers.INVALID_ACCOUNT_NUMBER, "The account to credit is not one of your accounts."));

    public Task<IList<BFDictionary<string, string>>> NativeMBPerformTransferToSameBankPaymentForCreateAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        Serve(requestList, q => Find(q["1058"]) is { } dest
            ? CreatePayment(q, "TRANSFER_TO_SAME_BANK", dest.Number, dest.Name, dest.Currency)
            : Fail(ErrorNumbers.INVALID_ACCOUNT_NUMBER, "The account to credit does not exist at this bank."));

    public Task<IList<BFDictionary<string, string>>> NativeMBPerformDomesticPaymentForCreateAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        Serve(requestList, q => CreatePayment(q, "DOMESTIC_PAYMENT_SINGLE", q["1058"], q["1051"]));

    public Task<IList<BFDictionary<string, string>>> NativeMBPerformOverseasPaymentForCreateAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        Serve(requestList, q => CreatePayment(q, "INTERNATIONAL_PAYMENTS", q["1058"], q["1051"]));

    public Task<IList<BFDictionary<string, string>>> NativeMBPerformBakongTransferForCreateAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        Serve(requestList, q => CreatePayment(q, "BAKONG_TRANSFER", q["1058"], q["2294"] != "" ? q["2294"] : q["1051"]));

    /// <summary>Philippines transfer: the bank issues the MTCN (1062) with the instruction.</summary>
    public Task<IList<BFDictionary<string, string>>> NativeMBPerformPhilippinesPaymentForCreateAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        Serve(requestList, q =>
        {
            var rows = CreatePayment(q, "PHILLIPINES_TRANSFER", q["1058"], q["1051"]);
            var ins = _instructions.LastOrDefault();
            if (ins != null && ins.Type == "PHILLIPINES_TRANSFER" && ins.Result == "" && rows.Any(r => r["1017"] == "50"))
            {
                ins.Result = RandomNumberGenerator.GetInt32(0, 1_000_000_000).ToString("0000000000", Inv);
                rows[0]["1062"] = ins.Result;
                // The remittance is on its way once issued: the maker's is "InProcess" until the checker authorises it.
                if (ins.Status == WaitingForChecker) rows[0]["1473"] = "InProcess";
            }
            return rows;
        });

    public Task<IList<BFDictionary<string, string>>> NativeMBTransferToEWalletAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        Serve(requestList, q =>
        {
            var wallet = _seed.Wallets.FirstOrDefault(w => w.Id == q["1126"] || w.Code == q["1579"]) ?? _seed.Wallets.First();
            var rows = CreatePayment(q, "TRANSFER_LOCAL_WALLET", wallet.Account, wallet.Name + " " + q["1975"]);
            // The answer names the wallet (1975), not its holder: the result's repeat asks the bank for the holder again (1985);
            // and the wallet's provider (2067) and prefix (2071), and the holder's account facts the repeated form reads (none here).
            foreach (var r in rows.Where(r => r["1017"] == "50")) { r["1975"] = q["1975"]; r.Remove("1051"); r["2067"] = wallet.Name; r["2071"] = wallet.Prefix; r["1882"] = r["2083"] = r["1240"] = r["2277"] = ""; }
            return rows;
        });

    // ---- wallets ------------------------------------------------------------------------------

    public Task<IList<BFDictionary<string, string>>> NativeMBGetAllWalletAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        Serve(requestList, q =>
        {
            var rows = _seed.Wallets.Select(w => Row(DeviceConstants.BILLER_DATA_BUNDLE, "1125", w.Name, "1126", w.Id, "1578", "EWALLET", "1579", w.Code, "1581", w.Prefix, "2005", "", "2067", w.Name, "2071", w.Prefix,
                "1877", w.Prefix, "1881", "", "1105", "Active", "2059", "Wallet id", "2046", "", "2047", "", "2060", "", "2061", "")).ToList();
            rows.AddRange(PaymentAccountRows());
            rows.AddRange(LimitRows(_user));
            return rows;
        });

    public Task<IList<BFDictionary<string, string>>> NativeMBValidateEWalletDetailsAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        Serve(requestList, q =>
        {
            var holder = _seed.WalletCustomers.FirstOrDefault(c => c.Id == q["1975"]);
            // 1985: the holder's "id|name" when the wallet is known (the repeat and the favourites read it so), else the refusal.
            return Rows(Row(DeviceConstants.EWALLET_VALIDATION_DATA_BUNDLE, "1984", holder != null ? "00" : "14", "1985", holder != null ? holder.Id + "|" + holder.Name : "Wallet id not found",
                "1051", holder?.Name ?? "", "2035", holder?.Id ?? "", "1975", q["1975"]));
        });

    // ---- beneficiaries and banks ---------------------------------------------------------------

    public Task<IList<BFDictionary<string, string>>> NativeMBGetBeneficiaryNameAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        Serve(requestList, q => Find(q["1031"]) is { } a
            ? Rows(Row(DeviceConstants.DOMESTIC_BENEFICIARY_DATA_BUNDLE, "2082", "ACTIVE", "1051", a.Name, "1043", a.Currency, "1047", a.Branch, "1206", "Y", "1031", a.Number))
            : Fail(ErrorNumbers.INVALID_ACCOUNT_NUMBER, "This account number does not exist at this bank."));

    public Task<IList<BFDictionary<string, string>>> NativeMBRetrieveOverseasBankBranchWithBICAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        Serve(requestList, q =>
        {
            var country = _seed.Countries.FirstOrDefault(c => c.Name == q["1735"] || c.Code == q["1735"])?.Code ?? q["1735"];
            var banks = _seed.OverseasBanks.Where(b => (country == "" || b.Country == country) && b.Swift.StartsWith(q["1315"], StringComparison.OrdinalIgnoreCase))
                .Select(b => Row(DeviceConstants.OVERSEAS_BANK_BRANCH_DATA_BUNDLE, "1316", b.Name, "1315", b.Swift, "1734", b.Country)).ToList();
            return banks.Count > 0 ? banks : Fail(ErrorNumbers.FE_NO_RECORDS_FOUND, "No bank matches this SWIFT/BIC.");
        });

    public Task<IList<BFDictionary<string, string>>> NativeMBRetreiveSwiftCountrySpecificFieldAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        Serve(requestList, q =>
        {
            var rows = _seed.Countries.Select(c => Row(DeviceConstants.COUNTRY_DATA_BUNDLE, "1735", c.Name, "1734", c.Code)).ToList();
            // 1735: the country a rule is for (NewBeneficiary matches it with the chosen country); this one is for none in particular.
            rows.Add(Row(DeviceConstants.COUNTRY_SPECIFIC_SWIFT_FIELDS_DATA_BUNDLE, "1735", "", "1884", "34", "2357", "ALPHANUMERIC", "2358", "", "2359", "", "2360", "label_account_number_required"));
            return rows;
        });

    public Task<IList<BFDictionary<string, string>>> NativeMBRetreiveBeneficiaryDataAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        Serve(requestList, q => _seed.DomesticBanks.Select(b => Row(DeviceConstants.BANK_BRANCH_DATA_BUNDLE, "1316", b.Name, "1634", b.Code, "1680", b.Branch, "1315", b.Swift)).ToList());

    public Task<IList<BFDictionary<string, string>>> NativeMBSearchBeneficiaryAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        Serve(requestList, q =>
        {
            var type = q["1284"] is "" or "ALL" ? null : q["1284"];
            var rows = BeneficiaryRows(type).ToList();
            return rows.Count > 0 ? rows : Fail(ErrorNumbers.FE_NO_RECORDS_FOUND, "No beneficiaries found.");
        });

    /// <summary>Setting up a beneficiary is an instruction too: the second user authorises it before it is usable.</summary>
    IList<BFDictionary<string, string>> CreateBeneficiary(Req q, string type)
    {
        if (IsStepOne(q)) return Rows(AuthorisationRow(q, type));
        var error = CheckAuthentication(q);
        if (error != null) return error;
        // PaymentTemplate's delete sends the chosen template (1440) with the factor.
        if (q["1440"] != "" && _templates.RemoveAll(t => t.Id == q["1440"]) > 0) return Ok("The template has been deleted.");
        var account = q["1058"] != "" ? q["1058"] : q["1031"];
        if (account == "" || q["1051"] == "") return Fail(ErrorNumbers.VALUE_REQUIRED_MISMATCH_ERROR, "Enter the beneficiary's account number and name.");
        error = Create(type, q, null, 0, "", account, q["1051"], q["1043"], out var ins);
        return error ?? (ins.Status == Processed ? Ok("The beneficiary has been added.", "1438", ins.Status) : Ok("The beneficiary is waiting for authorisation.", "1438", ins.Status));
    }

    public Task<IList<BFDictionary<string, string>>> NativeMBCreateBeneficiaryAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        Serve(requestList, q => CreateBeneficiary(q, "SETUP_ORDINARY_BENEFICIARY"));

    public Task<IList<BFDictionary<string, string>>> NativeMBCreateOverseasBeneficiaryAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        Serve(requestList, q => CreateBeneficiary(q, "SETUP_OVERSEAS_BENEFICIARY"));

    // ---- templates ("favourites") -----------------------------------------------------------

    static readonly string[] PaymentTemplateTypes = { "PAYMENT", "TOPUP_OTHER_NUMBER", "TRANSFER_LOCAL_WALLET" };

    BFDictionary<string, string> TemplateRow(Template t)
    {
        var row = Row(DeviceConstants.FINANCIAL_TRANSACTION_DATA_BUNDLE);
        foreach (var k in new[] { "1078", "1058", "1051", "1055", "1059", "1459", "1460", "1036", "1064", "1067", "1731", "1125", "1126", "1578", "1579", "1991", "1598", "1975",
                     "1360", "1363", "1386", "1555", "1563", "1803", "1804", "1912", "1929", "2202", "1054", "1043", "1216",
                     // the rest of what the favourites list (FavoritesList) reads from a template row
                     "1083", "1171", "1283", "1316", "1437", "1446", "1447", "1448", "1450", "1451", "1489", "1490", "1556", "1577", "1580", "1581", "1671", "1735", "1754", "1889", "1905", "1930", "1992", "2046", "2047", "2050", "2189", "2203", "2211", "2212", "2230", "2237", "2238", "2243", "2245", "2272", "2273", "2280", "2281", "2282", "2283", "2284", "2285", "2286", "2287", "2288", "2289", "2290", "2530", "PROMO_CODE", "NOTE" })
            row[k] = Req.Get(t.Map, k);
        // the app records a favourite's currency under 1216 (or 1043); the favourites list reads it from 1731
        row["1731"] = new[] { "1731", "1216", "1043" }.Select(k => Req.Get(t.Map, k)).FirstOrDefault(v => !string.IsNullOrEmpty(v)) ?? string.Empty;
        row["1436"] = t.Name; row["1440"] = t.Id; row["1444"] = t.Type;
        return row;
    }

    IEnumerable<Template> TemplatesFor(string kind) => _templates.Where(t => kind switch
    {
        "1956" => !PaymentTemplateTypes.Contains(t.Type),
        "1970" or "PAYMENT" => PaymentTemplateTypes.Contains(t.Type),
        _ => true
    });

    public Task<IList<BFDictionary<string, string>>> NativeMBRetreiveTemplatesAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        Serve(requestList, q =>
        {
            // The corporate templates screen (PaymentTemplate) reads them as instruction rows ("22").
            var rows = _templates.Select(TemplateRow).Select(r => { r["1017"] = "22"; return r; }).ToList();
            rows.Add(Row(DeviceConstants.HAS_ERROR_DATA_BUNDLE, "2164", "N"));
            return rows;
        });

    public Task<IList<BFDictionary<string, string>>> NativeMBGetFavoriteListAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        Serve(requestList, q =>
        {
            var rows = TemplatesFor(q["1284"]).Where(t => q["1253"] == "" || t.Type == q["1253"]).Select(TemplateRow).ToList();
            rows.Add(ConfigRow());
            return rows;
        });

    public Task<IList<BFDictionary<string, string>>> NativeMBCreateFavoriteAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        Serve(requestList, q =>
        {
            var name = q["1436"] != "" ? q["1436"] : q["1149"];
            if (name == "") return Fail(ErrorNumbers.VALUE_REQUIRED_MISMATCH_ERROR, "Give the template a name.");
            // "1440" names the template being updated (NewFavourite's edit); it keeps its id.
            var updating = _templates.FirstOrDefault(t => q["1440"] != "" && t.Id == q["1440"]);
            if (_templates.Any(t => t != updating && t.Name.Equals(name, StringComparison.OrdinalIgnoreCase))) return Fail(ErrorNumbers.DUPLICATE_KEY_EXCEPTION_ERROR_NUMBER, "A template with this name already exists.");
            var map = new Dictionary<string, string>(q.Map);
            if (Req.Get(map, "1078") == "") map["1078"] = q["1031"];
            var type = q["1444"] != "" ? q["1444"] : q["1235"] != "" ? q["1235"] : q["1304"];
            // A template whose payee's account is at this bank is at the bank's own BIC (PaymentTemplate's Transfer tells it by 1054).
            if (Req.Get(map, "1054") == "" && _accounts.Any(a => a.Number == Req.Get(map, "1058"))) map["1054"] = _seed.SwiftBic;
            if (updating != null)
            {
                updating.Name = name; updating.Type = type; updating.Map = map;
                return Ok("The template has been updated.", "1440", updating.Id, "1436", updating.Name);
            }
            var t = new Template { Id = NextId("T"), Name = name, Type = type, Map = map };
            _templates.Add(t);
            return Ok("The template has been saved.", "1440", t.Id, "1436", t.Name);
        });

    public Task<IList<BFDictionary<string, string>>> NativeMBGetDetailsForCreateFavoriteAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        Serve(requestList, q => new[] { "INTER_ACCOUNT_TRANSFER", "TRANSFER_TO_SAME_BANK", "LOCAL_BANK_TRANSFER", "INTERNATIONAL_PAYMENTS", "PHILLIPINES_TRANSFER" }
            .Select(s => Row(DeviceConstants.TRANSFER_TYPE_DATA_BUNDLE, "1149", s)).ToList());

    public Task<IList<BFDictionary<string, string>>> NativeMBDeleteTemplateFavoriteAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        Serve(requestList, q => _templates.RemoveAll(t => t.Id == q["1440"]) > 0 ? Ok("The template has been deleted.") : Fail(ErrorNumbers.FE_NO_RECORDS_FOUND, "The template was not found."));

    public Task<IList<BFDictionary<string, string>>> NativeMBRenameTemplateAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        Serve(requestList, q =>
        {
            var t = _templates.FirstOrDefault(x => x.Id == q["1440"]);
            if (t == null) return Fail(ErrorNumbers.FE_NO_RECORDS_FOUND, "The template was not found.");
            if (q["1436"] == "") return Fail(ErrorNumbers.VALUE_REQUIRED_MISMATCH_ERROR, "Give the template a name.");
            t.Name = q["1436"];
            return Ok("The template has been renamed.", "1436", t.Name);
        });

    // ---- standing orders and recurring payments ---------------------------------------------

    IEnumerable<Instruction> Recurring() => _instructions.Where(i => Req.Get(i.Map, "1063") == "Recurring" || Req.Get(i.Map, "1309") is "Y" or "TRUE")
        .Where(i => i.Status != "Removed" && i.Status != "Cancelled");

    public Task<IList<BFDictionary<string, string>>> NativeMBGetTransferStandingOrdersforCustomerAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        Serve(requestList, q =>
        {
            var rows = Recurring().Select(i => InstructionRow(i, "TRANSFER_STANDING_ORDER")).ToList();
            foreach (var r in rows) r["1903"] = r["1439"];
            return rows.Count > 0 ? rows : Fail(ErrorNumbers.NO_INSTRUCTIONS_FOUND, "There are no standing orders.");
        });

    public Task<IList<BFDictionary<string, string>>> NativeMBCancelTransferToSameBankSIAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        Serve(requestList, q =>
        {
            var ins = Recurring().FirstOrDefault(i => i.Id == q["1903"] || i.Reference == q["1903"]);
            if (ins == null) return Fail(ErrorNumbers.NO_INSTRUCTIONS_FOUND, "The standing order was not found.");
            ins.Status = "Cancelled";
            ins.History.Add((DateTime.Now, "Cancelled", _user.UserName, ""));
            return Rows(Row("STANDING_ORDER_CANCEL", "1105", Processed, "1903", q["1903"]));
        });

    public Task<IList<BFDictionary<string, string>>> NativeMBGetRecurringPaymentsForMaintenanceAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        Serve(requestList, q =>
        {
            var rows = Recurring().Where(i => q["2313"] != "OWN" || i.Maker == _user).Select(i => InstructionRow(i)).ToList();
            return rows.Count > 0 ? rows : Fail(ErrorNumbers.NO_INSTRUCTIONS_FOUND, "There are no scheduled payments.");
        });

    /// <summary>Looks up a Philippines/remittance transfer by the MTCN the bank issued.</summary>
    public Task<IList<BFDictionary<string, string>>> NativeMBPerformWesternUnionTransactionEnquiryAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        Serve(requestList, q => _instructions.FirstOrDefault(i => i.Result != "" && i.Result == q["2230"]) is { } ins
            ? Rows(Row("128", "1066", ins.Status, "1036", Amt(ins.Amount), "1043", ins.Currency, "2230", ins.Result, "1051", ins.DestinationName, "1046", Day(ins.Created),
                "1985", $"{Amt(ins.Amount)} {ins.Currency} to {ins.DestinationName}, sent {Day(ins.Created)}"))
            : Fail(ErrorNumbers.FE_NO_RECORDS_FOUND, "No transfer has this MTCN."));
}
