using System.Collections.ObjectModel;
using LorvaVel.Corporate.ViewModel.TopUp;
using LorvaVel.Shared;
using LorvaVel.Shared.Resources;

namespace LorvaVel.Corporate.Views.TopUp;

/// <summary>
/// The members TopUp01's pieces read and no piece holds: the page's state, the data it was opened
/// with, the pricing call and the step to the review.
/// </summary>
public partial class TopUp01
{
    private VMTopup01 vm => BindingContext as VMTopup01;
    private IList<string> dataList = new List<string>();
    private bool iscleared;
    private string serviceName = "TOPUP_OTHER_NUMBER";
    private string baseCurrency = string.Empty;
    private bool feeIndicator;
    private bool isCommissionBeingRetrieved;

    /// <summary>
    /// OnAppearing binds a VMTopup01 the first time: it gets the page and the list the page was
    /// opened with before PageAppearingEvent fills it, and the accounts are then requested.
    /// </summary>
    protected override void OnBindingContextChanged()
    {
        base.OnBindingContextChanged();
        if (BindingContext is VMTopup01 model && model.ContentPage != this)
        {
            model.ContentPage = this;
            model.Values = dataList;
            Dispatcher.Dispatch(PerformPayment);
        }
    }

    /// <summary>Prices the top-up (amount in USD) from the chosen account; then the review.</summary>
    private async void GetCommissionAndEquivalentAmount()
    {
        isCommissionBeingRetrieved = true;
        AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
        var request = new ObservableCollection<Dictionary<string, string>>
        {
            new()
            {
                { "1253", serviceName }, { "1036", vm.TopupAmount.Value }, { "1731", "USD" },
                { "1078", vm.TransferFromItemSelected.AccountNumber }, { "1754", vm.TransferFromItemSelected.Currency },
                { "1579", vm.MerchantID }, { "1017", "62" }
            }
        };
        IList<BFDictionary<string, string>> response = await AppUtility.WebServiceManager.NativeMBGetCommissionAndEquivalentAmountAsync(request);
        isCommissionBeingRetrieved = false;
        AppUtility.BankflexUtilityImpl?.HideLoader();
        BFDictionary<string, string> quote = response?.FirstOrDefault(x => "102".Equals(x.GetValueOrDefault("1017")));
        if (!Common.Utility.CheckForException(response, this) || quote == null)
        {
            vm.IsInputTransparent = false;
            return;
        }
        vm.isShowRate = "True".Equals(quote.GetValueOrDefault("1760"));
        vm.HighPriorityCurr = quote.GetValueOrDefault("1561");
        vm.LowPriorityCurr = quote.GetValueOrDefault("1562");
        PerformCreation(quote.GetValueOrDefault("1756"), quote.GetValueOrDefault("1072"), quote.GetValueOrDefault("1071"));
    }

    /// <summary>
    /// Takes the fee, the debit amount and the rate (null when no pricing was needed) into the
    /// view model and goes on to the review.
    /// </summary>
    private void PerformCreation(string fee, string equivalentAmount, string rate)
    {
        vm.TransferFeeAmount = fee ?? string.Empty;
        vm.IsFeeVisible = feeIndicator && !string.IsNullOrEmpty(fee);
        vm.EquivalentAmount = equivalentAmount ?? vm.TopupAmount.Value;
        vm.ExchangeRate = rate ?? vm.ExchangeRate;
        vm.isCrossCurr = !string.IsNullOrEmpty(rate) && vm.isShowRate;
        vm.TransferCurrency.Value = string.IsNullOrEmpty(vm.TransferCurrency.Value) ? vm.TransferFromItemSelected.Currency : vm.TransferCurrency.Value;
        ExecuteAfterCommissionAccountCall();
    }

    /// <summary>The provider the request asks accounts and fields for: its category and id from the list.</summary>
    private void CreateBillPaymentBundle()
    {
        if (string.IsNullOrEmpty(vm.MerchantCategory.Value) && dataList.Count > 2)
        {
            vm.MerchantCategory.Value = dataList[2];
        }
        vm.AllAccountList.Clear();
    }
}
