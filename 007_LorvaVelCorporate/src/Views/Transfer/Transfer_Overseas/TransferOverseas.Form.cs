using System.Collections.ObjectModel;
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.ViewModel.Transfer.TransferOversea;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;

namespace LorvaVel.Corporate.Views.Transfer.Transfer_Overseas;

/// <summary>
/// What TransferOverseas' pieces call and none holds (its .OtherAppViewModels piece and .ConstructorAndSaveTemplate's SaveTemplate_Clicked are
/// another app's code): the view model its XAML sets, the handlers of its document template (a resource no element
/// of the page lays out) and the pricing the amount entry's renderer asks for.
/// </summary>
public partial class TransferOverseas
{
    private TransferOverseaViewModel vm => (TransferOverseaViewModel)BindingContext;

    private void BrowseDocuments_Tapped(object sender, TappedEventArgs e)
    {
    }

    private void redBtn_Tapped(object sender, EventArgs e)
    {
    }

    /// <summary>The bank's price of the transfer (rate, fee, equivalent), once an account and an amount are there.</summary>
    public async void GetCommissionAndEquivalentAmount()
    {
        var quote = await RequestOverseasQuote(vm.TransferFromItemSelected, vm.DebitAmount.Value, vm.TransferCurrency.Value, this);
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

    /// <summary>
    /// The bank's quote ("102") for an overseas payment of the amount from the account, in the
    /// currency (the account's when none); null when account or amount is missing or the bank refuses.
    /// </summary>
    internal static async Task<BFDictionary<string, string>> RequestOverseasQuote(PopupDropDownModel account, string amount, string currency, ContentPage page)
    {
        if (string.IsNullOrEmpty(account?.AccountNumber) || string.IsNullOrEmpty(amount))
        {
            AppUtility.BankflexUtilityImpl?.HideLoader();
            return null;
        }
        var request = new ObservableCollection<Dictionary<string, string>>
        {
            new()
            {
                { "1017", "62" }, { "1253", "INTERNATIONAL_PAYMENTS" }, { "1036", Utility.ConvertToCultureInvariantAmount(amount) },
                { "1731", string.IsNullOrEmpty(currency) ? account.Currency : currency }, { "1078", account.AccountNumber }, { "1754", account.Currency }
            }
        };
        var response = await AppUtility.WebServiceManager.NativeMBGetCommissionAndEquivalentAmountAsync(request);
        AppUtility.BankflexUtilityImpl?.HideLoader();
        return Utility.CheckForException(response, page) ? response.FirstOrDefault(x => "102".Equals(x.GetValueOrDefault("1017"))) : null;
    }
}
