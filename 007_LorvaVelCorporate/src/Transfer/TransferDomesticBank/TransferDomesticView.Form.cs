using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.ViewModel.Transfer.TransferDomestic;
using LorvaVel.Shared;

namespace LorvaVel.Corporate.Transfer.TransferDomesticBank;

/// <summary>
/// The query of PushOpenDomesticTransferView, handed to the page's view model under the names it
/// has for it (TransferDomesticView.OtherAppConstructor.xaml.cs, whose ApplyQueryAttributes is empty, is another
/// app's code and stays out of the build), and the instruction it holds shown as
/// InterAccountTransferView shows its own; the history button opens its authorisation history.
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
        if (vm.TransactionBundle != null)
            Populate(vm, vm.TransactionBundle);
        AppUtility.DrarariaUtilityImpl?.HideLoader();
    }

    private static void Populate(TransferDomesticViewViewModel vm, Dictionary<string, string> transaction)
    {
        string Field(string k) => transaction.GetValueOrDefault(k) ?? string.Empty;
        vm.SourceAccount = Field("1078");
        vm.SourceCurrency = Field("1064");
        vm.SourceAccountWithCurrency = Field("1078") + " | " + Field("1064");
        vm.AccountNumber = Field("1058");
        vm.ReceivingAccountWithCurrency = Field("1058") + " | " + Field("1077");
        vm.BeneficiaryName = Field("1051");
        vm.ReceiverBank = Field("1055");
        vm.ReceiverSwift = Field("1054");
        vm.TransactionCurrency = Field("1216");
        vm.AmountInNumber = AppUtility.ConvertAmountToCurrencySpecific(Field("1171"), Field("1216"), false, true, false);
        vm.AmountInWords = Field("2325");
        vm.TransferPurpose = Field("1067");
        vm.Narrative = Field("2305");
        vm.ReferenceID = Field("1060");
        vm.TransactionDate = Field("1442");
        vm.TransactionStatusDisplay = Utility.GetInstructionStatusForAuthorizationListAndView(Field("2324"), Field("1445"));
    }

    /// <summary>The instruction's authorisation history, shown on InstructionAuthorisationHistory.</summary>
    private void Button_Clicked(object sender, EventArgs e) =>
        Utility.OpenInstructionAuthorisationHistory(((TransferDomesticViewViewModel)BindingContext).TransactionBundle);
}
