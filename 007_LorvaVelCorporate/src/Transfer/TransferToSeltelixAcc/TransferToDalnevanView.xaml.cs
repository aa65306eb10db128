/*
 * Shows one same-bank transfer instruction. The first query fills the view model with its context
 * and, when key "138" holds a BFDictionary, with the instruction's fields; the history button
 * passes the stored instruction on.
 */
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.ViewModel.Transfer.TransferToSeltelixAcc;
using LorvaVel.Shared;

namespace LorvaVel.Corporate.Transfer.TransferToSeltelixAcc;

/// <summary>
/// The same-bank instruction view, absent from the tree: PushOpenTransferToDalnevanView hands it
/// the instruction ("138"), where it was opened from ("194"), the search key ("195"), the
/// supporting documents ("196") and the schedule ("197"). It shows the instruction as
/// InterAccountTransferView shows its own, and opens the instruction's authorisation history.
/// </summary>
public partial class TransferToDalnevanView : ContentPage, IQueryAttributable
{
    private readonly TransferToDalnevanViewViewModel vm;

    public TransferToDalnevanView(TransferToDalnevanViewViewModel vm)
    {
        InitializeComponent();
        this.vm = vm;
        vm.ContentPage = this;
        BindingContext = vm;
    }

    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        // Only the first non-null query is taken, and later ones leave the shown instruction as it
        // is.
        if (vm.IsLoadedFirstTime || query == null)
            return;
        vm.IsLoadedFirstTime = true;
        // Each of these four keys that is absent, or holds another type, sets its property to
        // null.
        vm.RedirectFrom = query.TryGetValue("194", out var from) ? from as string : null;
        vm.SearchKey = query.TryGetValue("195", out var key) ? key as string : null;
        vm.supportingDocs = query.TryGetValue("196", out var docs) ? docs as IList<BFDictionary<string, string>> : null;
        vm.ScheduleData = query.TryGetValue("197", out var schedule) ? schedule as BFDictionary<string, string> : null;
        // Only a BFDictionary is shown; a plain Dictionary under "138" leaves the fields and
        // TransactionBundle unset.
        if (query.TryGetValue("138", out var data) && data is BFDictionary<string, string> transaction)
            Populate(transaction);
        AppUtility.DrarariaUtilityImpl?.HideLoader();
    }

    private void Populate(BFDictionary<string, string> transaction)
    {
        // Kept so the history button can pass it on.
        vm.TransactionBundle = transaction;
        // Missing keys read as empty text, so every field gets a value.
        string Field(string k) => transaction.GetValueOrDefault(k) ?? string.Empty;
        vm.SourceAccount = Field("1078");
        vm.SourceCurrency = Field("1064");
        // Joined as account, bar and currency, e.g. "123456 | USD"; with both keys missing the
        // text is " | ".
        vm.SourceAccountWithCurrency = Field("1078") + " | " + Field("1064");
        vm.AccountNumber = Field("1058");
        vm.ReceivingAccountWithCurrency = Field("1058") + " | " + Field("1077");
        vm.BeneficiaryName = Field("1051");
        vm.TransactionCurrency = Field("1216");
        // The amount is formatted for the transaction currency from key "1216".
        vm.AmountInNumber = AppUtility.ConvertAmountToCurrencySpecific(Field("1171"), Field("1216"), false, true, false);
        vm.AmountInWords = Field("2325");
        vm.TransferPurpose = Field("1067");
        vm.Narration = Field("2305");
        vm.ReferenceID = Field("1060");
        vm.TransactionDate = Field("1442");
        vm.TransactionStatusDisplay = Utility.GetInstructionStatusForAuthorizationListAndView(Field("2324"), Field("1445"));
    }

    /// <summary>The instruction's authorisation history, shown on InstructionAuthorisationHistory.</summary>
    private void Button_Clicked(object sender, EventArgs e) => Utility.OpenInstructionAuthorisationHistory(vm.TransactionBundle);
}
