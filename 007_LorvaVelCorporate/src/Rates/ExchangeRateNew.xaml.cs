using LorvaVel.Corporate.ViewModel.Rates;

namespace LorvaVel.Corporate.Rates;

/// <summary>Absent from the tree and opened by nothing (route ExchangeRateNew); it shows the exchange-rate view model.</summary>
public partial class ExchangeRateNew : ContentPage
{
    public ExchangeRateNew(ExchangeRateViewModel vm)
    {
        InitializeComponent();
        vm.ContentPage = this;
        BindingContext = vm;
    }
}
