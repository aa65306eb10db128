using System.Collections.ObjectModel;
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.ViewModel.Transfer.TransferDomestic;
using LorvaVel.Shared;

namespace LorvaVel.Corporate.Views.Transfer.TransferDomesticBank;

/// <summary>
/// The handlers TransferLocalBank.xaml's document template wires. Their only copies are in
/// TransferLocalBank.OtherAppConstructor.xaml.cs (another app's code, out of the build), where both are empty.
/// And the two members the amount renderer calls once an amount typed on this page loses focus.
/// </summary>
public partial class TransferLocalBank
{
    public void BrowseDocuments_Tapped(object sender, TappedEventArgs e)
    {
    }

    public void DeleteUploadedDocument_Tapped(object sender, EventArgs e)
    {
    }

    /// <summary>The amount typed is checked.</summary>
    public void Amount_textChanged(object sender, EventArgs e)
    {
        if (BindingContext is TransferLocalBankViewModel vm)
            vm.Amount.IsNotValid = AppUtility.ValidateAmount(vm.Amount.Value);
    }

    /// <summary>The bank prices the amount from the chosen account (fee, rate, hash), as the review sends it; the loader the renderer showed is hidden.</summary>
    public async void GetCommissionAndEquivalentAmount()
    {
        var vm = BindingContext as TransferLocalBankViewModel;
        var account = vm?.TransferFromItemSelected;
        IList<BFDictionary<string, string>> quote = null;
        if (!string.IsNullOrEmpty(account?.AccountNumber) && !AppUtility.ValidateAmount(vm.Amount.Value))
        {
            var currency = !string.IsNullOrEmpty(vm.PaymentCurrency.Value) ? vm.PaymentCurrency.Value : account.Currency;
            quote = await AppUtility.WebServiceManager.NativeMBGetCommissionAndEquivalentAmountAsync(new ObservableCollection<Dictionary<string, string>>
            {
                new() { { "1017", "62" }, { "1253", "DOMESTIC_PAYMENT_SINGLE" }, { "1036", Utility.ConvertToCultureInvariantAmount(vm.Amount.Value) }, { "1731", currency },
                    { "1078", account.AccountNumber }, { "1754", account.Currency }, { "2309", currency } }
            });
        }
        AppUtility.BankflexUtilityImpl?.HideLoader();
        if (quote == null || !Utility.CheckForException(quote, this))
            return;
        var priced = quote.First(x => "102".Equals(x["1017"]));
        vm.TransferFee = priced["1756"];
        vm.ExchangeRate = priced["1071"];
        vm.HighPriorityCurr = priced["1561"];
        vm.LowPriorityCurr = priced["1562"];
        vm.isShowRate = "True".Equals(priced["1760"]);
        vm.HashData = priced["1554"];
    }
}
