using LorvaVel.Corporate.ViewModel.EWallet;

namespace LorvaVel.Corporate.EWallet;

/// <summary>Absent from the tree: EWalletReview's confirm button opens it (route EWalletSuccess); the tree holds no more of the page than its view model's header.</summary>
public partial class EWalletSuccess : ContentPage
{
    public EWalletSuccess(EWalletSuccessViewModel vm)
    {
        InitializeComponent();
        vm.ContentPage = this;
        BindingContext = vm;
    }
}
