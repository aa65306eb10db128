// Stand-in for the bank's back end (see SoapService.cs): instructions and the maker-checker rule.
using System;
using System.Collections.Generic;
using System.Linq;
using Com.DraraRia.Common.Utils;

namespace LorvaVel.Shared.Service;

public partial class SoapService
{
    static readonly string[] MoneyTypes = { "INTER_ACCOUNT_TRANSFER", "TRANSFER_TO_SAME_BANK", "DOMESTIC_PAYMENT_SINGLE", "BAKONG_TRANSFER", "INTERNATIONAL_PAYMENTS", "PHILLIPINES_TRANSFER", "SEND_MONEY_TO_WESTERN_UNION", "TRANSFER_LOCAL_WALLET", "PAYMENT", "OPEN_FIXED_DEPOSIT", "OPEN_DEPOSIT_ACCOUNT" };

    /// <summary>
    /// Records an instruction after checking the source account and its funds. A user who may
    /// authorise has it processed at once; anyone else's waits for a second user (Waiting For Checker).
    /// </summary>
    IList<BFDictionary<string, string>> Create(string type, Req q, string source, decimal amount, string currency,
        string destination, string destinationName, string destinationCurrency, out Instruction created)
    {
        created = null;
        var ins = new Instruction
        {
            Id = NextId("IN"), Reference = "REF" + DateTime.Now.ToString("yyMMdd") + _counter, Type = type, Maker = _user, Created = DateTime.Now,
            Map = new Dictionary<string, string>(q.Map), Amount = amount, Currency = currency,
            Destination = destination ?? "", DestinationName = destinationName ?? "", DestinationCurrency = destinationCurrency ?? currency
        };
        // One the checker sent back to this maker (1439), edited, is submitted again under its id and with its history.
        var returned = _instructions.FirstOrDefault(i => i.Id == q["1439"] && i.Maker == _user && i.Status == "Deauthorised" && i.Type == type);
        if (returned != null)
        {
            (ins.Id, ins.Reference) = (returned.Id, returned.Reference);
            ins.History.AddRange(returned.History);
        }
        if (MoneyTypes.Contains(type))
        {
            var src = Own(source);
            if (src == null || src.ProductType == "Loan") return Fail(ErrorNumbers.INVALID_ACCOUNT_NUMBER, "The account to pay from is not one of your accounts.");
            if (amount <= 0) return Fail(ErrorNumbers.MAX_AMOUNT_SHOULD_BE_GREATER_THAN_ZERO, "Enter an amount greater than zero.");
            if (RateOf(currency) == null || RateOf(ins.DestinationCurrency) == null) return Fail(ErrorNumbers.EXCHANGE_RATE_NOT_FOUND, "The bank does not deal in " + currency + ".");
            ins.Source = src.Number;
            ins.SourceCurrency = src.Currency;
            ins.Debit = Convert(amount, currency, src.Currency);
            ins.Credit = Convert(amount, currency, ins.DestinationCurrency);
            ins.Fee = FeeFor(type, src.Currency);
            var error = CheckFunds(ins, src);
            if (error != null) return error;
        }
        ins.History.Add((ins.Created, returned != null ? "Resubmitted" : "Created", _user.UserName, ""));
        if (returned != null) _instructions.Remove(returned);
        _instructions.Add(ins);
        created = ins;
        if (_user.CanAuthorise) Execute(ins, _user);
        else ins.Status = WaitingForChecker;
        return null;
    }

    IList<BFDictionary<string, string>> CheckFunds(Instruction ins, Account src)
    {
        if (src.Balance < ins.Debit + ins.Fee)
            return Fail(ErrorNumbers.INSUFFICIENT_BALANCE_IN_THE_ACCOUNT, $"Insufficient funds in {src.Number}: available {Amt(src.Balance)} {src.Currency}, needed {Amt(ins.Debit + ins.Fee)} {src.Currency}.");
        if (Convert(ins.Debit, src.Currency, _seed.BaseCurrency) > AvailableDailyLimit())
            return Fail(ErrorNumbers.EXCEEDS_THE_AVAILABLE_LIMIT_FOR_TODAY, $"This exceeds today's remaining limit of {Amt(AvailableDailyLimit())} {_seed.BaseCurrency}.");
        return null;
    }

    /// <summary>Carries an instruction out: moves the money or applies the change, and marks it Processed.</summary>
    IList<BFDictionary<string, string>> Execute(Instruction ins, User by)
    {
        if (ins.Source != null)
        {
            var src = Find(ins.Source);
            var error = CheckFunds(ins, src);
            if (error != null) return error;
            var description = Describe(ins);
            Post(src, ins.Debit, true, description, ins.Destination, ins.DestinationName, ins.Id, ins.Type);
            if (ins.Fee > 0) Post(src, ins.Fee, true, "Fee: " + description, _seed.BankCode, _seed.BankName, ins.Id, "FEE");
            var dest = Find(ins.Destination);
            if (dest != null && dest.Number != src.Number)
                Post(dest, Convert(ins.Amount, ins.Currency, dest.Currency), false, description, src.Number, src.Name, ins.Id, ins.Type);
        }
        ApplyEffect(ins);
        ins.Status = Processed;
        ins.History.Add((DateTime.Now, Processed, by.UserName, ""));
        return null;
    }

    string Describe(Instruction ins) => ins.Type switch
    {
        "INTER_ACCOUNT_TRANSFER" => "Transfer between own accounts",
        "TRANSFER_TO_SAME_BANK" => "Transfer to " + ins.DestinationName,
        "PAYMENT" => "Bill payment " + ins.DestinationName,
        "OPEN_FIXED_DEPOSIT" => "Fixed deposit opening",
        "OPEN_DEPOSIT_ACCOUNT" => "Deposit account opening",
        _ => ins.Type.Replace('_', ' ').ToLowerInvariant() + " to " + ins.DestinationName
    };

    /// <summary>What an instruction changes besides the postings.</summary>
    void ApplyEffect(Instruction ins)
    {
        var m = ins.Map;
        switch (ins.Type)
        {
            case "SETUP_ORDINARY_BENEFICIARY":
            case "SETUP_OVERSEAS_BENEFICIARY":
                // As NewBeneficiary sends it: the payee's type (1284); a local bank's name and code (1316, 1634), whose SWIFT
                // this bank knows; an overseas bank's name and SWIFT (1459, 1460); this bank's own BIC for its customers (2356).
                string Sent(params string[] keys) => keys.Select(k => Req.Get(m, k)).FirstOrDefault(v => v != "") ?? "";
                var payeeType = Sent("1284") != "" ? Sent("1284") : ins.Type == "SETUP_OVERSEAS_BENEFICIARY" ? "INTERNATIONAL_PAYMENTS" : "DOMESTIC_PAYMENT_SINGLE";
                var sameBank = payeeType == "TRANSFER_TO_SAME_BANK";
                _beneficiaries.Add(new Beneficiary
                {
                    Id = NextId("B"), Type = payeeType,
                    Account = ins.Destination, Name = ins.DestinationName, Currency = Req.Get(m, "1043"),
                    BankName = sameBank ? _seed.BankName : Sent("1316", "1459", "1055"), BankCode = sameBank ? _seed.BankCode : Req.Get(m, "1634"),
                    Swift = Sent("1460", "2356", "1054") is { Length: > 0 } swift ? swift : _seed.DomesticBanks.FirstOrDefault(b => b.Code == Req.Get(m, "1634"))?.Swift ?? "",
                    Country = Req.Get(m, "1360"), Address = Req.Get(m, "1386")
                });
                break;
            case "OPEN_FIXED_DEPOSIT":
            case "OPEN_DEPOSIT_ACCOUNT":
                var product = _seed.DepositProducts.FirstOrDefault(p => p.Id == Req.Get(m, "1789")) ?? _seed.DepositProducts.First(p => p.Kind == ins.Type);
                // FDNewForm01 sends the months as the tenure (1568) and the term's text under 1569.
                var term = (int)Dec(Req.Get(m, "1568") != "" ? Req.Get(m, "1568") : Req.Get(m, "1569"));
                var account = new Account
                {
                    Number = "0018" + _counter.ToString("00000000"), Currency = ins.DestinationCurrency, Balance = ins.Credit, Name = _customer.Name,
                    Nickname = product.Name, ProductType = "Deposit", Type = "Deposit", ProductName = product.Name, ProductId = product.Id, Own = true,
                    Branch = _customer.Branch, Term = term, Rate = DepositRate(product, term) + PromoBonus(product, Req.Get(m, "PROMO_CODE")),
                    Principal = ins.Credit, Opened = DateTime.Today, Rollover = Req.Get(m, "1571")
                };
                _accounts.Add(account);
                _postings.Add(new Posting { Id = NextId("E"), Account = account.Number, Date = DateTime.Now, Amount = ins.Credit, Currency = account.Currency, Description = "Opening deposit", Contra = ins.Source, ContraName = _customer.Name, InstructionId = ins.Id, Type = "OPENING", BalanceAfter = ins.Credit });
                ins.Destination = account.Number;
                ins.DestinationName = product.Name;
                break;
            case "PAYMENT":
                var invoice = _seed.Invoices.FirstOrDefault(i => i.Number == Req.Get(m, "1200") || i.Number == Req.Get(m, "1991"));
                if (invoice != null) invoice.Paid = true;
                break;
            case "RECEIVE_MONEY_FROM_WESTERN_UNION":
                PayOut(ins);
                break;
            case "BRANCH_QUEUE_REQUEST":
                var key = Req.Get(m, "1047") + "|" + Req.Get(m, "2093");
                _queueNumbers[key] = (_queueNumbers.TryGetValue(key, out var n) ? n : 0) + 1;
                ins.Result = _queueNumbers[key].ToString();
                break;
        }
    }

    /// <summary>The created-instruction answer (50) callers show on their completion pages.</summary>
    BFDictionary<string, string> FinancialRow(Instruction ins)
    {
        var row = InstructionRow(ins, DeviceConstants.FINANCIAL_TRANSACTION_DATA_BUNDLE);
        row["1062"] = ins.Status == Processed ? (ins.Result != "" ? ins.Result : "Your instruction has been processed.") : "Your instruction is waiting for authorisation.";
        return row;
    }

    /// <summary>One instruction as the list and detail screens read it (22, or 50 on create).</summary>
    BFDictionary<string, string> InstructionRow(Instruction ins, string bundle = "22")
    {
        var m = ins.Map;
        var canApprove = AwaitsUser(ins);
        // 1547, read by position on the approvals page: 0 type, 2 status, 7 may be edited (the maker's, sent back),
        // 9 may be approved, 13 may be removed (the maker's, still waiting); the id keeps each row's value unique.
        var mine = _user != null && ins.Maker == _user;
        var selected = string.Join("|±|", ins.Type, ins.Id, ins.Status, Amt(ins.Amount), ins.Currency, ins.Source, ins.Destination,
            mine && ins.Status == "Deauthorised" ? "TRUE" : "FALSE", Day(ins.Created), canApprove ? "TRUE" : "FALSE", ins.Maker.UserName, "", "",
            mine && ins.Status == WaitingForChecker ? "TRUE" : "FALSE");
        var row = Row(bundle,
            "1439", ins.Id, "1440", ins.Id, "1441", ins.History.Count.ToString(), "1444", ins.Type, "1442", ins.Created.ToString("dd/MM/yyyy HH:mm", Inv),
            "INSTRUCTION_SET_UP_DATE_TICKS", ins.Created.Ticks.ToString(), "1066", ins.Status, "1473", ins.Status, "1445", ins.Status == WaitingForChecker ? "1" : "",
            "1060", ins.Reference, "1061", ins.Reference, "1334", ins.Reference, "1078", ins.Source ?? Req.Get(m, "1078"), "1435", _customer.Name, "1754", ins.SourceCurrency ?? "",
            "1058", ins.Destination, "1051", ins.DestinationName, "1077", ins.DestinationCurrency, "1036", Amt(ins.Amount), "1171", Amt(ins.Amount),
            "1216", ins.Currency, "1043", ins.Currency, "1064", ins.SourceCurrency ?? "", "1072", Amt(ins.Debit), "1085", ins.SourceCurrency ?? "", "1073", Amt(ins.Credit),
            "1086", ins.DestinationCurrency, "1213", Amt(ins.Fee), "1756", Amt(ins.Fee), "1461", Amt(Convert(ins.Amount, ins.Currency, _seed.BaseCurrency)),
            "1071", ins.Debit > 0 ? (ins.Credit / ins.Debit).ToString("0.######", Inv) : "1", "1239", Req.Get(m, "1239"), "1067", Req.Get(m, "1067"), "2305", Req.Get(m, "2305"),
            "1062", ins.Result, "1726", Day(ins.Created), "1070", Req.Get(m, "1070") != "" ? Req.Get(m, "1070") : ins.Created.ToString("yyyyMMdd"), "1035", ins.Created.ToString("ddMMyyyy"),
            "1046", Day(ins.Created), "1063", Req.Get(m, "1063") != "" ? Req.Get(m, "1063") : "Immediate", "1055", Req.Get(m, "1055"), "1459", Req.Get(m, "1459"),
            "1460", Req.Get(m, "1460"), "1054", Req.Get(m, "1054"), "1317", Req.Get(m, "1317"), "1844", Req.Get(m, "1844"), "2356", Req.Get(m, "2356"),
            "1453", Req.Get(m, "1453"), "1462", ins.Maker.ActorId, "1463", ins.Maker.Name, "1550", ins.Created.ToString("yyyyMMddHHmmss"), "1551", "", "1552", "N",
            "1553", ins.DestinationName, "1554", "", "1392", ins.Reason, "1549", ins.Reason, "1547", selected, "1125", Req.Get(m, "1125"), "1126", Req.Get(m, "1126"),
            "2005", "", "1105", ins.Status, "1436", Req.Get(m, "1436"), "1912", Req.Get(m, "1912"), "1930", ins.Source ?? "", "1975", Req.Get(m, "1975"),
            "1847", ins.Type.StartsWith("OPEN_") ? ins.Destination : "", "1031", ins.Type.StartsWith("OPEN_") ? ins.Destination : ins.Source ?? "", "1297", ins.DestinationName,
            "1818", Req.Get(m, "1569"), "1569", Req.Get(m, "1569"), "1276", Amt(ins.Credit), "1809", Day(ins.Created), "1570", ins.Type.StartsWith("OPEN_") ? Maturity(ins) : "",
            "1315", Req.Get(m, "1054"), "1316", Req.Get(m, "1055"), "1469", Req.Get(m, "1386"), "1470", "", "2264", "",
            "INSTRUCTION_VALUE_DATETIME_TICKS", ins.Created.Ticks.ToString(), "1627", _seed.FinancialInstitutionId, "1318", "N",
            "1083", Find(ins.Source)?.ProductType ?? "", "1446", _seed.SwiftBic, "1455", Day(ins.Created), "1123", Req.Get(m, "1123"), "1452", Req.Get(m, "1452"), "1495", Req.Get(m, "1495"),
            "1308", Req.Get(m, "1308") != "" ? Req.Get(m, "1308") : "1", "1337", Req.Get(m, "1337"), "1414", Req.Get(m, "1414"), "1509", ins.Maker.UserName,
            // Whether a debit advice goes to the beneficiary and the source bank's name (the edits of a transfer and
            // a bill payment read them); a beneficiary's set-up as its view reads it: its type, account and country.
            "1566", bool.TryParse(Req.Get(m, "1566"), out var advice) && advice ? "True" : "False", "1447", _seed.BankName, "1235", ins.Type, "2273", ins.Destination, "1361", _seed.Countries.FirstOrDefault(c => c.Code == Req.Get(m, "1360"))?.Name ?? "");
        // 1239: how the instruction is identified, 1 a single one by 1439 (the approvals' completion message reads it as a number).
        if (row["1239"] == "") row["1239"] = "1";
        // The instruction views read the rest of what the maker sent (bill number and its labels, schedule, purpose...).
        foreach (var key in new[] { "1127", "1200", "1204", "1290", "1302", "1306", "1307", "1319", "1328", "1366", "1367", "1448", "1450", "1451", "1556", "1557", "1577", "1578",
                     "1579", "1580", "1581", "1589", "1636", "1675", "1737", "1917", "1991", "2059", "2060", "2061", "2160", "2265", "2306", "2324", "2325", "2352", "2362", "2466", "2494", "2495", "2528" })
            row.TryAdd(key, Req.Get(m, key));
        // A bill payment's biller as the bank knows it: name, category, code, account, prefix (its edit reads them)
        // and its bill number's captions (the bill view reads them).
        if (ins.Type == "PAYMENT" && _seed.Billers.FirstOrDefault(b => b.Id == Req.Get(m, "1126")) is { } biller)
            foreach (var (key, value) in new[] { ("1125", biller.Name), ("1578", biller.Category), ("1579", biller.Code), ("1580", biller.Account), ("1581", biller.Prefix),
                         ("2059", BillNumberCaption), ("2060", BillNumberCaption), ("2061", BillNumberCaption), ("2528", BillNumberCaption) })
                if (row[key] == "") row[key] = value;
        // The pair of currencies its rate (1071: credited per unit debited) is quoted in; the views print "1 {1591} = {1071} {1592}" for a cross-currency one.
        var (sc, dc) = (ins.SourceCurrency ?? "", ins.DestinationCurrency ?? "");
        var (high, low) = RateOf(sc) == null || RateOf(dc) == null ? ("", "") : (sc, dc);
        row.TryAdd("1591", high);
        row.TryAdd("1592", low);
        // IS_RECURRING is a boolean the views parse: the maker's, else whether the instruction recurs.
        if (row["1319"] == "") row["1319"] = Req.Get(m, "1063") == "Recurring" || Req.Get(m, "1309") is "Y" or "TRUE" ? "True" : "False";
        return row;
    }

    /// <summary>Whether the instruction waits for this user's decision: still waiting, and the user may authorise and did not make it.</summary>
    bool AwaitsUser(Instruction ins) => ins.Status == WaitingForChecker && _user != null && _user.CanAuthorise && _user != ins.Maker;

    string Maturity(Instruction ins) => Find(ins.Destination) is { Term: > 0 } a ? Day(a.Opened.AddMonths(a.Term)) : "";

    Instruction FindInstruction(IDictionary<string, string> row) =>
        _instructions.FirstOrDefault(i => i.Id == Req.Get(row, "1439") || (Req.Get(row, "1439") == "" && i.Id == Req.Get(row, "1440")));

    IEnumerable<Instruction> VisibleInstructions(Req q)
    {
        var status = q["1473"];
        var type = q["1444"];
        var known = new[] { WaitingForChecker, Processed, "Authorised", "Rejected", "Deauthorised", "InProcess" };
        return _instructions.Where(i => i.Status != "Removed")
            .Where(i => !known.Contains(status, StringComparer.OrdinalIgnoreCase) || i.Status.Equals(status, StringComparison.OrdinalIgnoreCase))
            .Where(i => type == "" || type.StartsWith("ALL", StringComparison.OrdinalIgnoreCase) || type.Split(',').Contains(i.Type))
            // The user's own list ("OWN") holds what waits for the user's action: the user's own instructions (to edit,
            // remove or follow) and those waiting for the user's approval; the other list holds all.
            .Where(i => q["2313"] != "OWN" || i.Maker == _user || AwaitsUser(i))
            .Where(i => InRange(i.Created, q))
            .OrderByDescending(i => i.Created);
    }

    /// <summary>The 1107/1108 tick range of a request, or 1035 as ddMMyyyy|±|ddMMyyyy (any part may be empty).</summary>
    static bool InRange(DateTime when, Req q)
    {
        var span = q["1035"].Split("|±|");
        if (span.Length == 2)
        {
            if (DateTime.TryParseExact(span[0], "ddMMyyyy", Inv, System.Globalization.DateTimeStyles.None, out var start) && when < start) return false;
            if (DateTime.TryParseExact(span[1], "ddMMyyyy", Inv, System.Globalization.DateTimeStyles.None, out var end) && when >= end.AddDays(1)) return false;
        }
        if (long.TryParse(q["1107"], out var from) && from > 0 && when < new DateTime(from).Date) return false;
        if (long.TryParse(q["1108"], out var to) && to > 0 && when >= new DateTime(to).Date.AddDays(1)) return false;
        return true;
    }
}
