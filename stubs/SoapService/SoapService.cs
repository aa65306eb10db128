// STAND-IN for the bank's back end: the SOAP service (portal.corporate.example/cmb/DSrv.svc/Soap)
// that MainActivity hands to WebClientProxy, which can't be had. A small in-process bank seeded from
// SoapServiceSeed.json (embedded in the program assembly): one corporate customer, two users (a maker
// and an authoriser), accounts, beneficiaries, billers, deposits, a loan, rates and content. It checks
// passwords, PINs, OTPs and balances, books the postings, keeps instructions waiting for the second
// user, and answers every call from the request and its state, in the rows ISoapService's callers read.
// The bank's data lives in this instance only; a new instance starts again from the seed.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text.Json;
using System.Threading.Tasks;
using Com.DraraRia.Common.Utils;

namespace LorvaVel.Shared.Service;

public partial class SoapService : ISoapService
{
    const string WaitingForChecker = "Waiting For Checker";
    const string Processed = "Processed";
    static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

    readonly object _gate = new();
    readonly Seed _seed;
    readonly Customer _customer;
    readonly List<Account> _accounts = new();
    readonly List<Posting> _postings = new();
    readonly List<Instruction> _instructions = new();
    readonly List<Beneficiary> _beneficiaries;
    readonly List<Template> _templates = new();
    readonly Dictionary<string, Otp> _otps = new();
    readonly Dictionary<string, int> _queueNumbers = new();
    readonly Lazy<RSA> _rsa = new(() => RSA.Create(2048));
    int _counter = 1000;
    User _user;

    /// <summary>TEST-FACING: the code of the last OTP this bank issued (as if read from the SMS). The app never reads it.</summary>
    public string LastIssuedOtp { get; private set; }

    public SoapService()
    {
        using var stream = typeof(SoapService).Assembly.GetManifestResourceStream("LorvaVel.Shared.Service.SoapServiceSeed.json")
            ?? throw new InvalidOperationException("SoapServiceSeed.json is not embedded in the program assembly.");
        _seed = JsonSerializer.Deserialize<Seed>(stream, new JsonSerializerOptions { PropertyNameCaseInsensitive = true });
        _customer = _seed.Customer;
        foreach (var a in _seed.Accounts) { a.Own = true; a.Branch = _customer.Branch; if (a.OpenedMonthsAgo > 0) a.Opened = DateTime.Today.AddMonths(-a.OpenedMonthsAgo); _accounts.Add(a); }
        _accounts.AddRange(_seed.OtherBankAccounts);
        _beneficiaries = _seed.Beneficiaries.ToList();
        // The seed balances are today's; the history is already in them, so running balances are worked back from them.
        var running = _accounts.ToDictionary(a => a.Number, a => a.Balance - _seed.History.Where(h => h.Account == a.Number).Sum(h => h.Debit ? -h.Amount : h.Amount));
        foreach (var h in _seed.History.OrderByDescending(h => h.DaysAgo))
        {
            var a = Find(h.Account);
            running[a.Number] += h.Debit ? -h.Amount : h.Amount;
            _postings.Add(new Posting { Id = NextId("E"), Account = a.Number, Date = DateTime.Now.AddDays(-h.DaysAgo), Amount = h.Amount, Currency = a.Currency, Debit = h.Debit, Description = h.Description, Contra = h.Contra, ContraName = h.ContraName, Type = h.Debit ? "DEBIT" : "CREDIT", BalanceAfter = running[a.Number] });
        }
        var loan = _seed.Loan;
        _accounts.Add(new Account { Number = loan.Number, Currency = loan.Currency, Balance = -LoanOutstanding(), Name = _customer.Name, Nickname = loan.Name, ProductType = "Loan", Type = "Loan", ProductName = loan.Name, ProductId = loan.ProductId, Own = true, Branch = _customer.Branch, Rate = loan.Rate, Term = loan.Months, Principal = loan.Principal, Opened = DateTime.Today.AddMonths(-loan.StartMonthsAgo) });
    }

    // ---- request and rows ---------------------------------------------------------------------

    /// <summary>A request: its bundles, and the generic bundles merged into one map (later non-empty values win).</summary>
    sealed class Req
    {
        static readonly string[] RowBundles = { "22", "36", "125", "129" };
        public readonly List<Dictionary<string, string>> Bundles;
        public readonly Dictionary<string, string> Map = new();

        public Req(IEnumerable<Dictionary<string, string>> list)
        {
            Bundles = (list ?? Enumerable.Empty<Dictionary<string, string>>()).Where(b => b != null).ToList();
            foreach (var b in Bundles.Where(b => !RowBundles.Contains(Get(b, "1017"))))
                foreach (var kv in b)
                    if (kv.Key != "1017" && (!string.IsNullOrEmpty(kv.Value) || !Map.ContainsKey(kv.Key))) Map[kv.Key] = kv.Value ?? "";
        }

        public string this[string key] => Get(Map, key);
        public IEnumerable<Dictionary<string, string>> Of(string bundle) => Bundles.Where(b => Get(b, "1017") == bundle);
        public static string Get(IDictionary<string, string> d, string key) => d != null && d.TryGetValue(key, out var v) && v != null ? v : "";
    }

    static BFDictionary<string, string> Row(string bundle, params string[] kv)
    {
        var row = new BFDictionary<string, string> { ["1017"] = bundle };
        for (int i = 0; i + 1 < kv.Length; i += 2) row[kv[i]] = kv[i + 1] ?? "";
        return row;
    }

    static List<BFDictionary<string, string>> Rows(params BFDictionary<string, string>[] rows) => rows.ToList();

    static IList<BFDictionary<string, string>> Fail(string number, string message) =>
        Rows(Row(DeviceConstants.EXCEPTION_DATA_BUNDLE, "1331", number, "1019", message));

    static IList<BFDictionary<string, string>> Ok(string message, params string[] kv) =>
        Rows(Row(DeviceConstants.SUCCESS_DATA_BUNDLE, new[] { "1019", message }.Concat(kv).ToArray()));

    static string Amt(decimal d) => d.ToString("0.00", Inv);
    static decimal Dec(string s) => decimal.TryParse((s ?? "").Replace(",", ""), NumberStyles.Any, Inv, out var d) ? d : 0m;
    static string Day(DateTime d) => d.ToString("yyyy-MM-dd", Inv);
    /// <summary>The bank's next working day after this one (it works Monday to Friday).</summary>
    static DateTime NextWorkingDay(DateTime d) { do d = d.AddDays(1); while (d.DayOfWeek is DayOfWeek.Saturday or DayOfWeek.Sunday); return d; }
    string NextId(string prefix) => prefix + (++_counter).ToString(Inv);

    /// <summary>
    /// Secrets the app encrypts for transport with the public key this bank gave in the hello
    /// (1527; RSA OAEP SHA-256, Base64) are read in the clear.
    /// </summary>
    Req Reveal(Req q)
    {
        if (!_rsa.IsValueCreated) return q;
        foreach (var key in q.Map.Keys.ToList())
        {
            var value = q.Map[key];
            if (value.Length != 344) continue;
            try { q.Map[key] = System.Text.Encoding.UTF8.GetString(_rsa.Value.Decrypt(System.Convert.FromBase64String(value), RSAEncryptionPadding.OaepSHA256)); }
            catch (FormatException) { }
            catch (CryptographicException) { }
        }
        return q;
    }

    Task<IList<BFDictionary<string, string>>> Serve(IEnumerable<Dictionary<string, string>> request, Func<Req, IList<BFDictionary<string, string>>> answer, bool needsSession = true)
    {
        lock (_gate)
        {
            if (needsSession && _user == null)
                return Task.FromResult(Fail(ErrorNumbers.SESSION_ID_INVALID, "Your session has ended. Please log on again."));
            return Task.FromResult(answer(Reveal(new Req(request))));
        }
    }

    // ---- users, accounts, money ---------------------------------------------------------------

    User FindUser(string nameOrKey)
    {
        var name = (nameOrKey ?? "").Trim().ToLowerInvariant();
        foreach (var id in new[] { _customer.CorporateId, _customer.CompanyId })
            if (name.EndsWith("_" + id.ToLowerInvariant())) name = name[..^(id.Length + 1)];
        return _seed.Users.FirstOrDefault(u => u.UserName.Equals(name, StringComparison.OrdinalIgnoreCase));
    }

    bool IsCompany(string id) => new[] { _customer.CompanyId, _customer.CorporateId, _customer.CustomerId }.Contains(id ?? "", StringComparer.OrdinalIgnoreCase);

    Account Find(string number) => _accounts.FirstOrDefault(a => a.Number == (number ?? "").Replace(" ", "").Replace("-", ""));
    Account Own(string number) => Find(number) is { Own: true } a ? a : null;
    IEnumerable<Account> OwnAccounts => _accounts.Where(a => a.Own);

    Rate RateOf(string ccy) => _seed.ExchangeRates.FirstOrDefault(r => r.Currency == ccy);

    /// <summary>Converts at the bank's rates (quoted per 1 unit of base currency): the bank sells base for the source and buys it back in the target.</summary>
    decimal Convert(decimal amount, string from, string to)
    {
        if (string.IsNullOrEmpty(from) || string.IsNullOrEmpty(to) || from == to) return amount;
        var f = RateOf(from); var t = RateOf(to);
        if (f == null || t == null) throw new InvalidOperationException("No rate for " + from + "/" + to);
        return Math.Round(amount / f.Sell * t.Buy, 2);
    }

    decimal FeeFor(string service, string ccy) =>
        _seed.Fees.TryGetValue(service ?? "", out var fee) ? Convert(fee, _seed.BaseCurrency, ccy) : 0m;

    decimal DebitedToday() => _postings.Where(p => p.Debit && p.Date.Date == DateTime.Today && Own(p.Account)?.ProductType != "Loan" && p.Type != "OPENING")
        .Sum(p => Convert(p.Amount, p.Currency, _seed.BaseCurrency));

    decimal AvailableDailyLimit() => Math.Max(0, _seed.DailyLimit - DebitedToday());

    void Post(Account a, decimal amount, bool debit, string description, string contra, string contraName, string instructionId, string type = "")
    {
        a.Balance += debit ? -amount : amount;
        _postings.Add(new Posting { Id = NextId("E"), Account = a.Number, Date = DateTime.Now, Amount = amount, Currency = a.Currency, Debit = debit, Description = description, Contra = contra, ContraName = contraName, InstructionId = instructionId, Type = type, BalanceAfter = a.Balance });
    }

    // ---- OTP, PIN and biometric checks ----------------------------------------------------------

    Otp IssueOtp(User user, string purpose)
    {
        var otp = new Otp { Id = NextId("OTP"), Code = RandomNumberGenerator.GetInt32(0, 1_000_000).ToString("000000", Inv), User = user, Issued = DateTime.Now, Purpose = purpose };
        _otps[otp.Id] = otp;
        LastIssuedOtp = otp.Code;
        System.Diagnostics.Debug.WriteLine($"SMS to {user?.Mobile}: your {_seed.BankName} code is {otp.Code}");
        return otp;
    }

    /// <summary>Checks an OTP against the one issued under that id; returns an error or null. A matched OTP is spent.</summary>
    IList<BFDictionary<string, string>> CheckOtp(string otpId, string code, User user)
    {
        if (!_otps.TryGetValue(otpId ?? "", out var otp) || otp.User != user)
            return Fail(ErrorNumbers.OTP_DETAILS_NOT_FOUND, "No code was sent for this request. Ask for a new code.");
        if (otp.Used) return Fail(ErrorNumbers.OTP_ALREADY_USED, "This code has already been used.");
        if ((DateTime.Now - otp.Issued).TotalSeconds > _seed.OtpLifetimeSeconds) return Fail(ErrorNumbers.OTP_EXPIRED, "The code has expired. Ask for a new code.");
        if (otp.Code != code) return Fail(ErrorNumbers.INVALID_AUTHORIZATION_CREDENTIALS, "The code you entered is not correct.");
        otp.Used = true;
        return null;
    }

    /// <summary>Checks the second factor of a create or an authorisation (1233 with 1232/1084/1626 or a biometric hash).</summary>
    IList<BFDictionary<string, string>> CheckAuthentication(Req q)
    {
        var code = q["1084"].Length > 0 ? q["1084"] : q["1626"];
        var mech = q["1233"];
        if (mech == "") mech = q["1232"] != "" ? DeviceConstants.AUTHENTICATION_TYPE_OTP : DeviceConstants.AUTHENTICATION_TYPE_PIN;
        switch (mech)
        {
            case DeviceConstants.AUTHENTICATION_TYPE_OTP:
                return CheckOtp(q["1232"], code, _user);
            case DeviceConstants.AUTHENTICATION_TYPE_PIN:
                return code == _user.Pin ? null : Fail(ErrorNumbers.INVALID_AUTHORIZATION_CREDENTIALS, "The PIN you entered is not correct.");
            case DeviceConstants.AUTHENTICATION_TYPE_FINGERPRINT:
            case DeviceConstants.AUTHENTICATION_TYPE_FACEID:
            case DeviceConstants.AUTHENTICATION_TYPE_BIOMETRIC:
                var hash = q[HashKey(mech)];
                return hash != "" && _user.Biometrics.TryGetValue(mech, out var stored) && stored == hash
                    ? null : Fail(ErrorNumbers.INVALID_AUTHORIZATION_CREDENTIALS, "Biometric authentication failed.");
            default:
                return Fail(ErrorNumbers.INVALID_AUTHORIZATION_CREDENTIALS, "This authentication method is not available.");
        }
    }

    static string HashKey(string mech) => mech switch { "1332" => "1496", "1651" => "1654", _ => "1653" };

    /// <summary>The methods the user may use (1237): OTP and PIN always, and each biometric the user registered.</summary>
    string Mechanisms(User u)
    {
        var list = new List<string> { "OTP", "PIN" };
        if (u.Biometrics.ContainsKey("1332")) list.Add("FP");
        if (u.Biometrics.ContainsKey("1651")) list.Add("FACE");
        if (u.Biometrics.ContainsKey("1652")) list.Add("BM");
        return string.Join(";", list);
    }

    BFDictionary<string, string> AuthorisationRow(Req q, string service) =>
        Row("78", "1237", Mechanisms(_user), "1253", service, "1171", q["1171"].Length > 0 ? q["1171"] : q["1036"], "1216", q["1216"], "1070", q["1070"]);

    /// <summary>The two-step create: step 1 answers the approval methods (78); step 2 (2522=2) checks the factor, then creates.</summary>
    IList<BFDictionary<string, string>> TwoStep(Req q, string service, Func<IList<BFDictionary<string, string>>> create)
    {
        if (q["2522"] != "2") return Rows(AuthorisationRow(q, service));
        return CheckAuthentication(q) ?? create();
    }
}
