using LorvaVel.Corporate.ViewModel.EWallet;

namespace LorvaVel.Corporate.EWallet;

/// <summary>Absent from the tree and opened by nothing (route EWalletSecretQuestion); the tree holds no more of the page than its view model's header.</summary>
public partial class EWalletSecretQuestion : ContentPage
{
    public EWalletSecretQuestion(EWalletSecretQuestionViewModal vm)
    {
        InitializeComponent();
        vm.ContentPage = this;
        BindingContext = vm;
    }
}
