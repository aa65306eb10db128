using LorvaVel.Corporate.ViewModel.Transfer.TransferDomestic;
using LorvaVel.Shared;

namespace LorvaVel.Corporate.Transfer.TransferDomesticBank;

/// <summary>
/// The query of PushOpenDomesticTransferView, handed to the page's view model under the names it
/// has for it (TransferDomesticView.2.xaml.cs, whose ApplyQueryAttributes is empty, is another
/// app's code and stays out of the build).
/// </summary>
public partial class TransferDomesticView
{
    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        var vm = (TransferDomesticViewViewModel)BindingContext;
        vm.TransactionBundle = query.TryGetValue("138", out var data) ? data as Dictionary<string, string> : vm.TransactionBundle;
        vm.RedirectFrom = query.TryGetValue("194", out var from) ? from as string : vm.RedirectFrom;
        vm.SearchKey = query.TryGetValue("195", out var key) ? key as string : vm.SearchKey;
        vm._SupportingDocs = query.TryGetValue("196", out var docs) ? docs as IList<BFDictionary<string, string>> : vm._SupportingDocs;
        vm._scheduleData = query.TryGetValue("197", out var schedule) ? schedule as BFDictionary<string, string> : vm._scheduleData;
    }
}
