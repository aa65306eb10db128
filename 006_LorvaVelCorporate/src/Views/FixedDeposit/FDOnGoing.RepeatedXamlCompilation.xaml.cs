using LorvaVel.Corporate.ViewModel.FixedDeposit;
using Bank_SeldaVel.Common;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
namespace LorvaVel.Corporate.Views.FixedDeposit;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class FDOnGoing : ContentPage, IQueryAttributable
{
}
