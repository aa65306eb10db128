// Stand-in for the bank's back end (see SoapService.cs): the authorisation lists and the checker's actions.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Com.DraraRia.Common.Utils;

namespace LorvaVel.Shared.Service;

public partial class SoapService
{
    IList<BFDictionary<string, string>> InstructionList(Req q, int pageSize)
    {
        var page = int.TryParse(q["2421"], out var n) && n > 1 ? n : 1;
        // An empty list is answered as such: the approvals page opens on it and says so.
        return VisibleInstructions(q).Skip((page - 1) * pageSize).Take(pageSize).Select(i => InstructionRow(i)).ToList();
    }

    /// <summary>
    /// The whole list, with the summary of what in it still waits for authorisation (the pending-instruction
    /// summary reads both): the counts by kind (2315) and the amounts by currency (4).
    /// </summary>
    public Task<IList<BFDictionary<string, string>>> NativeMBRetrieveListForMaintainFundsTransferAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        Serve(requestList, q =>
        {
            var rows = InstructionList(q, int.MaxValue);
            var pending = VisibleInstructions(q).Where(i => i.Status == WaitingForChecker).ToList();
            string Count(params string[] types) => pending.Count(i => types.Contains(i.Type)).ToString();
            var kinds = new[] { "PAYROLL", "INTER_ACCOUNT_TRANSFER", "INTERNATIONAL_PAYMENTS", "TRANSFER_TO_SAME_BANK", "DOMESTIC_PAYMENT_SINGLE", "PAYMENT", "DOMESTIC_PAYMENT_BULK", "INTERNATIONAL_PAYMENT_BULK" };
            rows.Add(Row(DeviceConstants.INSTRUCTION_COUNT_DISPLAY_MESSAGE_DATA_BUNDLE, "2316", pending.Count.ToString(), "2317", Count("PAYROLL"), "2318", Count("INTER_ACCOUNT_TRANSFER"),
                "2319", Count("INTERNATIONAL_PAYMENTS"), "2418", Count("TRANSFER_TO_SAME_BANK"), "2320", Count("DOMESTIC_PAYMENT_SINGLE"), "2321", Count("PAYMENT"),
                "2417", Count("DOMESTIC_PAYMENT_BULK"), "2561", Count("INTERNATIONAL_PAYMENT_BULK"), "2322", pending.Count(i => !kinds.Contains(i.Type)).ToString()));
            var totals = Row(DeviceConstants.TOTAL_AMOUNT_DATA_BUNDLE);
            foreach (var g in pending.Where(i => i.Amount > 0).GroupBy(i => i.Currency)) totals[g.Key] = Amt(g.Sum(i => i.Amount));
            rows.Add(totals);
            return rows;
        });

    public Task<IList<BFDictionary<string, string>>> NativeMBRetrieveFilteredListForMaintainFundsTransferAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        Serve(requestList, q => InstructionList(q, 30));

    /// <summary>The instruction a request names: its first 22 row, or the generic bundle (1439/1440, or 1060 reference).</summary>
    Instruction InstructionOf(Req q)
    {
        var row = q.Of("22").FirstOrDefault() ?? q.Map;
        return FindInstruction(row) ?? _instructions.FirstOrDefault(i => i.Reference == Req.Get(row, "1060") && Req.Get(row, "1060") != "");
    }

    IList<BFDictionary<string, string>> WithInstruction(Req q, Func<Instruction, IList<BFDictionary<string, string>>> answer) =>
        InstructionOf(q) is { } ins && ins.Status != "Removed" ? answer(ins) : Fail(ErrorNumbers.NO_INSTRUCTIONS_FOUND, "The instruction was not found.");

    public Task<IList<BFDictionary<string, string>>> NativeMBGetInstructionDetailsNewAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        Serve(requestList, q => WithInstruction(q, ins =>
        {
            var rows = Rows(InstructionRow(ins), Row("1390", "1390", Req.Get(ins.Map, "1067")),
                Row(DeviceConstants.DESTINATION_ACCOUNT_DATA_BUNDLE, "1058", ins.Destination, "1051", ins.DestinationName, "1036", Amt(ins.Credit), "1043", ins.DestinationCurrency));
            rows.AddRange(LimitRows(_user).Where(r => r["1017"] == DeviceConstants.ACTOR_SERVICE_LIMIT_DATA_BUNDLE));
            return rows;
        }));

    public Task<IList<BFDictionary<string, string>>> NativeMBRetrieveInstructionByInstructionIdAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        Serve(requestList, q => WithInstruction(q, ins => Rows(InstructionRow(ins))));

    /// <summary>The instruction (22); asked for an account transaction (1060), its record (50) and the instruction behind it, if any.</summary>
    public Task<IList<BFDictionary<string, string>>> NativeMBMaintainInstructionRetrieveSingleInstructionDetailsAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        Serve(requestList, q => _postings.FirstOrDefault(p => p.Id == q["1060"] && Own(p.Account) != null) is { } p ? TransactionRecord(p) : WithInstruction(q, ins => Rows(InstructionRow(ins))));

    IList<BFDictionary<string, string>> TransactionRecord(Posting p)
    {
        var ins = _instructions.FirstOrDefault(i => i.Id == p.InstructionId);
        var rows = Rows(Row(DeviceConstants.FINANCIAL_TRANSACTION_DATA_BUNDLE, "1060", p.Id, "1078", p.Account, "1442", p.Date.ToString("dd/MM/yyyy HH:mm", Inv),
            "1036", Amt(p.Amount), "1043", p.Currency, "1444", ins?.Type ?? p.Type, "1439", ins?.Id ?? ""));
        if (ins != null) rows.Add(InstructionRow(ins));
        return rows;
    }

    public Task<IList<BFDictionary<string, string>>> NativeMBRetrieveSingleInstructionDetailAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        Serve(requestList, q => WithInstruction(q, ins => Rows(InstructionRow(ins))));

    /// <summary>The instruction's history (167): created, then each decision, with who and why.</summary>
    public Task<IList<BFDictionary<string, string>>> NativeMBRetrieveInstructionVersionAuthorisationDetailsAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        Serve(requestList, q => WithInstruction(q, ins => ins.History.Select((h, i) => Row(DeviceConstants.INSTRUCTION_VERSION_HISTORY_DATA_BUNDLE,
            "1441", (i + 1).ToString(), "1046", h.When.ToString("dd MMM yyyy HH:mm", Inv), "1105", h.Status, "1392", h.Reason, "2328", i == 0 ? "MAKER" : "AUTHORISER",
            "2329", i == 0 ? "Created by" : "Actioned by", "2330", _seed.Users.FirstOrDefault(u => u.UserName == h.User)?.Name ?? h.User, "2331", "Date", "2332", h.Status,
            "2333", h.Reason != "" ? "Reason" : "", "2334", h.Reason, "2335", "", "2336", "")).ToList()));

    /// <summary>
    /// The checker's decision (1438 Authorised | Deauthorised) on each 22 row, after the OTP, PIN or
    /// biometric check. An authorised instruction is carried out at once; a revert needs a reason.
    /// </summary>
    public Task<IList<BFDictionary<string, string>>> NativeMBPerformAuthorizationOrDeauthorizationForInstructionsAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        Serve(requestList, q =>
        {
            var action = q["1438"] == "Deauthorised" ? "Deauthorised" : "Authorised";
            var targets = q.Of("22").Select(FindInstruction).ToList();
            if (targets.Count == 0 || targets.Any(t => t == null)) return Fail(ErrorNumbers.NO_INSTRUCTIONS_FOUND, "The instruction was not found.");
            var error = CheckDecision(targets) ?? CheckAuthentication(q);
            if (error != null) return error;
            var rows = new List<BFDictionary<string, string>>();
            foreach (var ins in targets)
            {
                if (action == "Deauthorised")
                {
                    ins.Reason = q["1549"] != "" ? q["1549"] : q["1392"];
                    ins.Status = "Deauthorised";
                    ins.History.Add((DateTime.Now, "Deauthorised", _user.UserName, ins.Reason));
                }
                else
                {
                    ins.History.Add((DateTime.Now, "Authorised", _user.UserName, ""));
                    var failed = Execute(ins, _user);
                    if (failed != null)
                    {
                        ins.Status = "Rejected";
                        ins.Reason = failed[0]["1019"];
                        ins.History.Add((DateTime.Now, "Rejected", "bank", ins.Reason));
                        if (targets.Count == 1) return failed;
                    }
                }
                rows.Add(InstructionRow(ins));
            }
            // Each instruction's status by its id (178), which the approval's completion message reads.
            var statuses = Row("178");
            foreach (var ins in targets) statuses[ins.Id] = ins.Status;
            rows.Add(statuses);
            rows.Insert(0, Row(DeviceConstants.SUCCESS_DATA_BUNDLE, "1019", action == "Authorised" ? "The instruction has been authorised." : "The instruction has been sent back to its maker.", "1438", action));
            return rows;
        });

    /// <summary>Only a user who may authorise, other than the maker, decides an instruction still waiting.</summary>
    IList<BFDictionary<string, string>> CheckDecision(IEnumerable<Instruction> targets)
    {
        foreach (var ins in targets)
        {
            if (!_user.CanAuthorise || ins.Maker == _user)
                return Fail(ErrorNumbers.TRANSACTION_USER_NOT_AUTHORISED, "You may not authorise this instruction; another authoriser must.");
            if (ins.Status == "Deauthorised") return Fail(ErrorNumbers.INSTRUCTION_ALREADY_DEAUTHORIZED, "This instruction has already been sent back.");
            if (ins.Status != WaitingForChecker) return Fail(ErrorNumbers.INSTRUCTION_ALREADY_AUTHORIZED, "This instruction has already been actioned.");
        }
        return null;
    }

    /// <summary>The checker declines (rejects) the 22 rows.</summary>
    public Task<IList<BFDictionary<string, string>>> NativeMBDeleteFinancialTransactionAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        Serve(requestList, q =>
        {
            var targets = q.Of("22").Select(FindInstruction).ToList();
            if (targets.Count == 0 || targets.Any(t => t == null)) return Fail(ErrorNumbers.NO_INSTRUCTIONS_FOUND, "The instruction was not found.");
            var error = CheckDecision(targets);
            if (error != null) return error;
            foreach (var ins in targets)
            {
                ins.Reason = q["1549"] != "" ? q["1549"] : q.Of("22").Select(r => Req.Get(r, "1549")).FirstOrDefault(r => r != "") ?? "";
                ins.Status = "Rejected";
                ins.History.Add((DateTime.Now, "Rejected", _user.UserName, ins.Reason));
            }
            return Ok(targets.Count == 1 ? "The instruction has been declined." : $"{targets.Count} instructions have been declined.");
        });

    /// <summary>The maker withdraws an instruction that has not been carried out.</summary>
    IList<BFDictionary<string, string>> Remove(Req q) => WithInstruction(q, ins =>
    {
        if (ins.Maker != _user) return Fail(ErrorNumbers.TRANSACTION_USER_NOT_AUTHORISED, "Only the user who created an instruction may remove it.");
        if (ins.Status == Processed) return Fail(ErrorNumbers.INSTRUCTION_CANNOT_AMEND_AS_ALREADY_AUTHORIZED, "This instruction has already been processed.");
        ins.Status = "Removed";
        ins.History.Add((DateTime.Now, "Removed", _user.UserName, ""));
        return Ok("The instruction has been removed.");
    });

    public Task<IList<BFDictionary<string, string>>> NativeMBMaintainInstructionRemoveInstructionAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        Serve(requestList, Remove);

    public Task<IList<BFDictionary<string, string>>> NativeMBRemoveInstructionsOwnPendingAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        Serve(requestList, Remove);
}
