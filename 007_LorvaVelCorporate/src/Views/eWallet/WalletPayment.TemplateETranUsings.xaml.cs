using LorvaVel.Corporate.ViewModel.eWallet;
using LorvaVel.Corporate.ViewModel.TemplateETran;

namespace LorvaVel.Corporate.Views.eWallet;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class WalletPayment : ContentPage, IQueryAttributable
{
}
