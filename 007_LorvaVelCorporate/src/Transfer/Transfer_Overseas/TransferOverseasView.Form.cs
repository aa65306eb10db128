/*
 * Shows one international transfer instruction. The first non-null query copies its context into
 * the view model and, when key "138" holds a Dictionary, the instruction's fields; the history
 * button passes the stored instruction on.
 */
using System.Collections.ObjectModel;
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.ViewModel.Transfer.TransferOversea;
using LorvaVel.Shared;
using LorvaVel.Shared.Resources;

namespace LorvaVel.Corporate.Transfer.Transfer_Overseas;

/// <summary>
/// The international transfer instruction view (its own piece is another app's code and stays out),
/// written from its caller PushOpenOverseasTransferView ("138" the instruction, "194" where from,
/// "195" the search key, "196" the supporting documents, "197" the schedule) and from the sister
/// views (InternationalPaymentBulkView): the instruction's fields and its authorisation history.
/// </summary>
public partial class TransferOverseasView : ContentPage, IQueryAttributable
{
    private readonly TransferOverseasViewViewModel vm;

    public TransferOverseasView(TransferOverseasViewViewModel vm)
    {
        InitializeComponent();
        this.vm = vm;
        vm.ContentPage = this;
        BindingContext = vm;
    }

    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        // Once IsLoadedFirstTime is set, every later query is ignored.
        if (vm.IsLoadedFirstTime || query == null)
            return;
        // Unlike the same-bank view, a key that is absent or holds another type keeps the view
        // model's earlier value.
        if (query.TryGetValue("194", out var from) && from is string redirectFrom)
            vm.RedirectFrom = redirectFrom;
        if (query.TryGetValue("195", out var key) && key is string searchKey)
            vm.SearchKey = searchKey;
        if (query.TryGetValue("196", out var docs) && docs is IList<BFDictionary<string, string>> supportingDocs)
            vm.SupportingDocs = supportingDocs;
        if (query.TryGetValue("197", out var schedule) && schedule is BFDictionary<string, string> scheduleData)
            vm.scheduleData = scheduleData;
        // Only a Dictionary<string, string> is shown; anything else leaves the fields as they
        // were.
        if (query.TryGetValue("138", out var data) && data is Dictionary<string, string> transaction)
            Populate(transaction);
        // The flag is set after the fields, so a query without "138" still ends further loading.
        vm.IsLoadedFirstTime = true;
        AppUtility.DrarariaUtilityImpl?.HideLoader();
    }

    private void Populate(Dictionary<string, string> transaction)
    {
        // Kept for the history button.
        vm.TransactionBundle = transaction;
        string Field(string k) => transaction.GetValueOrDefault(k) ?? string.Empty;
        vm.SourceAccount = Field("1078");
        vm.SourceAccountWithCurrency = Field("1078") + " | " + Field("1064");
        vm.BeneficiaryName = Field("1051");
        vm.BeneficiaryAccount = Field("1058");
        vm.BeneficiaryBank = Field("1055");
        vm.ReceiverSwift = Field("1054");
        vm.TransactionCurrency = Field("1216");
        // Grouped in thousands with two decimals; a null from the converter becomes empty text.
        vm.AmountInNumber = AppUtility.ConvertToThousandSeperator(Field("1171"), 2) ?? string.Empty;
        // The display text puts the currency after the amount and a space, e.g. the amount
        // followed by " EUR".
        vm.AmountInNumberToShow = vm.AmountInNumber + " " + vm.TransactionCurrency;
        // The charge-bearer code is looked up as resource "COMMISSION_TYPE_" plus the code, so
        // code OUR gives COMMISSION_TYPE_OUR; no code or no resource leaves it empty.
        vm.WhoPays = string.IsNullOrEmpty(Field("1555")) ? string.Empty : AppUtility.GetResource("COMMISSION_TYPE_" + Field("1555")) ?? string.Empty;
        vm.TransferPurpose = Field("1067");
        vm.ReferenceID = Field("1060");
        vm.TransactionDate = Field("1442");
        vm.TransactionStatusDisplay = Utility.GetInstructionStatusForAuthorizationListAndView(Field("2324"), Field("1445"));
    }

    /// <summary>The instruction's authorisation history, shown on InstructionAuthorisationHistory.</summary>
    private void Button_Clicked(object sender, EventArgs e) => Utility.OpenInstructionAuthorisationHistory(vm.TransactionBundle);
}
