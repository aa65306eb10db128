// Stand-in for the bank's back end (see SoapService.cs): remittances. The Philippines transfer's fee, and Western
// Union: its price, a send (the bank issues the MTCN) and a receive (a transfer sent to the customer, paid out).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Security.Cryptography;
using System.Threading.Tasks;
using Com.DraraRia.Common.Utils;

namespace LorvaVel.Shared.Service;

public partial class SoapService
{
    const string WesternUnionSend = "SEND_MONEY_TO_WESTERN_UNION";
    const string WesternUnionReceive = "RECEIVE_MONEY_FROM_WESTERN_UNION";

    /// <summary>A Western Union transfer sent to the customer, to be paid out (seed "remittances").</summary>
    sealed class Remittance { public string Mtcn { get; set; } public string Sender { get; set; } public string Country { get; set; } public decimal Amount { get; set; } public string Currency { get; set; } public bool Paid { get; set; } }

    /// <summary>
    /// A remittance's price (102) for the account it is paid from (or, a receive, into; 1078): the amount (1036, in 1216),
    /// its value in the account's currency (1072, 1085), what the receiver gets (1073, in 1077 else 1216), the bank's fee
    /// for the service (1756), the total debited or, a receive, credited (1132) and the rate (1071: 1 of 1561 in 1562).
    /// </summary>
    IList<BFDictionary<string, string>> RemittancePrice(Req q, string service)
    {
        var account = Own(q["1078"]);
        if (account == null || account.ProductType == "Loan") return Fail(ErrorNumbers.INVALID_ACCOUNT_NUMBER, "Choose one of your accounts.");
        var ccy = q["1216"] != "" ? q["1216"] : account.Currency;
        var payout = q["1077"] != "" ? q["1077"] : ccy;
        if (RateOf(ccy) == null || RateOf(payout) == null) return Fail(ErrorNumbers.EXCHANGE_RATE_NOT_FOUND, "The bank does not deal in this currency.");
        var amount = Dec(q["1036"]);
        if (amount <= 0) return Fail(ErrorNumbers.MAX_AMOUNT_SHOULD_BE_GREATER_THAN_ZERO, "Enter an amount greater than zero.");
        var inAccount = Convert(amount, ccy, account.Currency);
        var fee = FeeFor(service, account.Currency);
        var (high, low) = RateOf(account.Currency).Sell <= RateOf(payout).Sell ? (account.Currency, payout) : (payout, account.Currency);
        return Rows(Row(DeviceConstants.COMMISSION_EXCHANGE_RATE_EQUIVALENT_AMOUNT_DATA_BUNDLE, "1253", service, "1036", Amt(amount), "1216", ccy,
            "1072", Amt(inAccount), "1085", account.Currency, "1073", Amt(Convert(amount, ccy, payout)), "1086", payout, "1756", Amt(fee),
            "1132", Amt(service == WesternUnionReceive ? inAccount - fee : inAccount + fee), "1071", Convert(1m, high, low).ToString("0.######", Inv),
            "1561", high, "1562", low, "1760", account.Currency != payout ? "True" : "False"));
    }

    public Task<IList<BFDictionary<string, string>>> NativeMBRetrieveFeeForPhilippinesTransferAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        Serve(requestList, q => RemittancePrice(q, "PHILLIPINES_TRANSFER"));

    public Task<IList<BFDictionary<string, string>>> NativeMBGetWesternUnionCommissionAndExchangeRateAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        Serve(requestList, q => RemittancePrice(q, q["1253"] == WesternUnionReceive ? WesternUnionReceive : WesternUnionSend));

    /// <summary>
    /// A send to a receiver (1051) in a country (1734): the instruction debits the account (1078) with the amount and the
    /// fee, and the bank issues the MTCN (1062, 2230) the receiver collects with; the maker's waits for the checker
    /// (answered "InProcess", as the completion pop-up reads a transfer on its way).
    /// </summary>
    public Task<IList<BFDictionary<string, string>>> NativeMBPerformWUSendPaymentForValidateAndCreateAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        Serve(requestList, q =>
        {
            if (q["1051"].Trim() == "" || _seed.Countries.All(c => c.Code != q["1734"])) return Fail(ErrorNumbers.VALUE_REQUIRED_MISMATCH_ERROR, "Enter the receiver's name and country.");
            var rows = CreatePayment(q, WesternUnionSend, q["1734"], q["1051"].Trim(), q["1077"] != "" ? q["1077"] : null);
            var ins = _instructions.LastOrDefault();
            if (ins != null && ins.Type == WesternUnionSend && ins.Result == "" && rows.Any(r => r["1017"] == DeviceConstants.FINANCIAL_TRANSACTION_DATA_BUNDLE))
            {
                ins.Result = RandomNumberGenerator.GetInt32(0, 1_000_000_000).ToString("0000000000", Inv);
                rows[0]["1062"] = rows[0]["2230"] = ins.Result;
                // On its way once issued: the maker's is "InProcess" until the checker authorises it.
                if (ins.Status == WaitingForChecker) rows[0]["1473"] = "InProcess";
            }
            return rows;
        });

    /// <summary>
    /// A payout into one of the customer's accounts (1058): the MTCN (2230), the sender's name (1051), the amount (1036) and
    /// its currency (1216) must be those of a transfer sent to the customer and not yet paid out. The account is credited
    /// when the instruction is carried out (PayOut): at once for an authoriser, else when the checker authorises it
    /// (answered "InProcess" meanwhile).
    /// </summary>
    public Task<IList<BFDictionary<string, string>>> NativeMBPerformWUReceivePaymentForValidateAndCreateAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        Serve(requestList, q =>
        {
            var account = Own(q["1058"]);
            if (account == null || account.ProductType == "Loan") return Fail(ErrorNumbers.INVALID_ACCOUNT_NUMBER, "Choose one of your accounts to receive into.");
            var remittance = _seed.Remittances.FirstOrDefault(r => r.Mtcn == q["2230"].Trim());
            if (remittance == null || !remittance.Sender.Equals(q["1051"].Trim(), StringComparison.OrdinalIgnoreCase) || remittance.Amount != Dec(q["1036"]) || remittance.Currency != q["1216"])
                return Fail(ErrorNumbers.FE_NO_RECORDS_FOUND, "No transfer to you has this MTCN, sender and amount.");
            if (remittance.Paid || _instructions.Any(i => i.Type == WesternUnionReceive && Req.Get(i.Map, "2230") == remittance.Mtcn && i.Status is not ("Rejected" or "Removed")))
                return Fail(ErrorNumbers.DUPLICATE_KEY_EXCEPTION_ERROR_NUMBER, "This transfer has already been paid out.");
            if (IsStepOne(q)) return Rows(AuthorisationRow(q, WesternUnionReceive));
            var error = CheckAuthentication(q);
            if (error != null) return error;
            error = Create(WesternUnionReceive, q, null, remittance.Amount, remittance.Currency, account.Number, remittance.Sender, account.Currency, out var ins);
            if (error != null) return error;
            var row = FinancialRow(ins);
            row["2230"] = remittance.Mtcn;
            if (ins.Status == WaitingForChecker) row["1473"] = "InProcess";
            return Rows(row);
        });

    /// <summary>A receive carried out: the payout is credited to the account, in its currency, and the transfer is paid.</summary>
    void PayOut(Instruction ins)
    {
        var remittance = _seed.Remittances.First(r => r.Mtcn == Req.Get(ins.Map, "2230").Trim());
        var account = Find(ins.Destination);
        Post(account, Convert(ins.Amount, ins.Currency, account.Currency), false, "Western Union payout from " + ins.DestinationName, remittance.Mtcn, ins.DestinationName, ins.Id, ins.Type);
        remittance.Paid = true;
    }
}
