using LorvaVel.Corporate.ViewModel.FixedDepositSavings;
using CommunityToolkit.Maui.Alerts;
using CommunityToolkit.Maui.Core;
using CommunityToolkit.Maui.Views;

namespace LorvaVel.Corporate.Views.FixedDepositSavings;

public partial class FDSavingsNew : ContentPage, IQueryAttributable
{
}
