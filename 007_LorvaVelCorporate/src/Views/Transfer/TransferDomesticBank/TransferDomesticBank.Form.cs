using LorvaVel.Corporate.ViewModel.Transfer.TransferDomestic;
using LorvaVel.Shared;

namespace LorvaVel.Corporate.Views.Transfer.TransferDomesticBank;

/// <summary>
/// The <c>_vm</c> that TransferDomesticBank.xaml.cs reads and no piece declares: the view model the
/// page's XAML sets as its BindingContext (TransferDomesticBank.ConstructorAndHandlers.xaml.cs casts it the same way);
/// and the two members the amount renderer calls once the amount typed loses focus.
/// </summary>
public partial class TransferDomesticBank
{
    private VMTransferDomesticBank _vm => (VMTransferDomesticBank)BindingContext;

    /// <summary>The amount typed is checked.</summary>
    public void Amount_textChanged(object sender, EventArgs e) => _vm.Amount.IsNotValid = AppUtility.ValidateAmount(_vm.Amount.Value);

    /// <summary>The bank prices the amount typed (fee, rate); the loader the renderer showed is hidden.</summary>
    public async void GetCommissionAndEquivalentAmount() => await _vm.GetCommissionAndEquivalentAmount();
}
