using System.Collections.ObjectModel;
using LorvaVel.Corporate.ViewModel.FixedDeposit;
using LorvaVel.Shared;
using LorvaVel.Shared.Resources;

namespace LorvaVel.Corporate.Views.FixedDeposit;

/// <summary>
/// What the list hands FDOnGoing and no piece holds: the deposits' answer kept, and one deposit's
/// postings ("177" rows) as the operations list reads them, built as AccountSummary builds them.
/// </summary>
public partial class FixedDeposit
{
    private IList<BFDictionary<string, string>> depositDetails = new List<BFDictionary<string, string>>();

    private ObservableCollection<fdModel> DepositTransactions(string accountNumber) =>
        new ObservableCollection<fdModel>(depositDetails.Where(x => "177".Equals(x["1017"]) && accountNumber.Equals(x.GetValueOrDefault("1031"))).Select(item => new fdModel
        {
            ContraPartyNameA = item.GetValueOrDefault("1622", string.Empty),
            TransactionID = item.GetValueOrDefault("1061", string.Empty),
            TAmount = item.GetValueOrDefault("1171", string.Empty),
            Currency = item.GetValueOrDefault("2407", string.Empty),
            // "1070" holds .NET ticks.
            Date = item.ContainsKey("1070") ? new DateTime(Convert.ToInt64(item["1070"])).ToString("dd MMM yyyy", BankFlexResx.Culture) : string.Empty,
        }));
}
