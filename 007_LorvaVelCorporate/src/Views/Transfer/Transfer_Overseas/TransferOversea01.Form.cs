using LorvaVel.Corporate.ViewModel.Transfer.TransferOversea;

namespace LorvaVel.Corporate.Views.Transfer.Transfer_Overseas;

/// <summary>
/// What TransferOversea01 lacks besides its XAML (its .cs piece and its OnAppearing are another
/// app's code): the view model its XAML sets and the pricing the amount entry's renderer asks for.
/// </summary>
public partial class TransferOversea01
{
    private TransferOversea01ViewModel vm => (TransferOversea01ViewModel)BindingContext;

    /// <summary>The bank's price of the transfer (rate, fee, equivalent), once an account and an amount are there.</summary>
    public async void GetCommissionAndEquivalentAmount()
    {
        var quote = await TransferOverseas.RequestOverseasQuote(vm.TransferFromItemSelected, vm.DebitAmount.Value, vm.TransferCurrency.Value, this);
        if (quote == null)
        {
            return;
        }
        vm.ExchangeRate = quote.GetValueOrDefault("1071");
        vm.TransferFeeAmount = quote.GetValueOrDefault("1756");
        vm.EquivalentAmount = quote.GetValueOrDefault("1072");
        vm.HighPriorityCurr = quote.GetValueOrDefault("1561");
        vm.LowPriorityCurr = quote.GetValueOrDefault("1562");
        vm.isShowRate = "True".Equals(quote.GetValueOrDefault("1760"));
        vm.HashData = quote.GetValueOrDefault("1554");
    }
}
