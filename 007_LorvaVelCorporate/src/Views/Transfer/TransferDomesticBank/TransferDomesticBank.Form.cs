using LorvaVel.Corporate.ViewModel.Transfer.TransferDomestic;

namespace LorvaVel.Corporate.Views.Transfer.TransferDomesticBank;

/// <summary>
/// The <c>_vm</c> that TransferDomesticBank.xaml.cs reads and no piece declares: the view model the
/// page's XAML sets as its BindingContext (TransferDomesticBank.3.xaml.cs casts it the same way).
/// </summary>
public partial class TransferDomesticBank
{
    private VMTransferDomesticBank _vm => (VMTransferDomesticBank)BindingContext;
}
