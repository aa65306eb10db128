using System.Collections.ObjectModel;
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.ViewModel.Loan;
using LorvaVel.Shared;
using LorvaVel.Shared.Resources;
using CommunityToolkit.Maui.Behaviors;

namespace LorvaVel.Corporate.Loan;

/// <summary>
/// The members ApplyForLoanView's layout (ApplyForLoanView.xaml.cs) wires and the tree lacks: the
/// page's elements, its constructor, the pending loan application it is handed by
/// PushOpenApplyForLoanView ("138" the instruction, "194" where from, "195" the search key, "196"
/// its supporting documents), the instruction-history button and the supporting-document tap.
/// Written after RequestChequeBookView, the same view for a cheque-book request; the loan fields
/// are read under the application's keys (1476 amount, 1707 rate, 1727 duration, 1721 loan type,
/// 1706 comment).
/// </summary>
public partial class ApplyForLoanView
{
    private StatusBarBehavior statusBar;
    private AbsoluteLayout AbsoluteMainLayout;
    private TemplatedView controlTemplate;
    private Grid actionButtons;

    private readonly ApplyForLoanViewViewModel vm;
    private Dictionary<string, string> transactionDataBundle = new();
    private IList<BFDictionary<string, string>> supportingDocs;

    public ApplyForLoanView(ApplyForLoanViewViewModel _vm)
    {
        InitializeComponent();
        vm = _vm;
        vm.RemoveSafeAreaInset(this);
        BindingContext = vm;
    }

    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        if (!vm.IsLoadedFirstTime && query != null)
        {
            if (query.TryGetValue("138", out var data) && data is Dictionary<string, string> bundle)
                transactionDataBundle = bundle;
            if (query.TryGetValue("194", out var from) && from is string fromScreen)
                vm.RedirectFrom = fromScreen;
            if (query.TryGetValue("196", out var docs))
                supportingDocs = docs as IList<BFDictionary<string, string>>;
            Populate();
        }
    }

    protected override void OnNavigatedTo(NavigatedToEventArgs args)
    {
        base.OnNavigatedTo(args);
        if (!vm.IsLoadedFirstTime)
        {
            vm.IsLoadedFirstTime = true;
            AppUtility.BankflexUtilityImpl.HideLoader();
        }
    }

    string Field(string key) => transactionDataBundle.TryGetValue(key, out var value) ? value : string.Empty;

    void Populate()
    {
        vm.TransactionBundle = transactionDataBundle;
        vm.TransactionCurrency = Field("1043");
        // The application's keys as LoanForm02 sends them and MaintainAuthorization reads them back (CreateLoanMap).
        vm.Amount = AppUtility.ConvertAmountToCurrencySpecific(Field("1036"), vm.TransactionCurrency);
        vm.TransactionDate = Field("1442");
        vm.LoanType = Field("1589");
        vm.Rate = Field("1290");
        vm.Duration = Field("1636");
        vm.Comment = Field("1067");
        vm.TransactionStatusDisplay = Utility.GetInstructionStatusForAuthorizationListAndView(Field("2324"), Field("1445"));
        var status = Field("1547").Split("|±|");
        if (status.Length > 2)
            vm.InstructionStatusColor = Utility.GetInstructionStatusForAuthorizationListColor(status[2]);
        vm.InstructionProcessingStatus = AppUtility.GetTransactionStatus(Field("1547"), false);
        vm.TransactionSStatusColor = AppUtility.GetTransactionStatusColor(Field("1547"));
        var document = supportingDocs?.FirstOrDefault();
        vm.IsSupportingDocuemnt = document != null;
        vm.SupportingDocumentName = document != null && document.TryGetValue("1407", out var name) ? name : string.Empty;
        vm.SupportingDocument = document != null && document.TryGetValue("1432", out var content) ? content : string.Empty;
    }

    /// <summary>The instruction's authorisation history.</summary>
    private void Button_Clicked(object sender, EventArgs e) => Utility.OpenInstructionAuthorisationHistory(transactionDataBundle);

    /// <summary>The supporting document, opened on the device.</summary>
    private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        if (vm.IsSupportingDocuemnt && !string.IsNullOrEmpty(vm.SupportingDocument))
            AppUtility.DownloadAndOpenFile(vm.SupportingDocumentName, vm.SupportingDocument);
    }
}
