using LorvaVel.Corporate.UserControls;
using LorvaVel.Corporate.ViewModel.FixedDeposit;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace LorvaVel.Corporate.Views.FixedDeposit;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class FixedDepositOperations : ContentPage, IQueryAttributable
{
}
