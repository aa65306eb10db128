using LorvaVel.Corporate.ViewModel.EWallet;

namespace LorvaVel.Corporate.EWallet;

/// <summary>Absent from the tree: BankflexUtilityImpl.PushLinkScreen opens it (route EWalletInput); the tree holds no more of the page than its view model's header.</summary>
public partial class EWalletInput : ContentPage
{
    public EWalletInput(EWalletViewModel vm)
    {
        InitializeComponent();
        vm.ContentPage = this;
        BindingContext = vm;
    }
}
