using System.Collections.ObjectModel;
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.ViewModel.TopUp;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;

namespace LorvaVel.Corporate.Views.TopUp;

/// <summary>
/// The review of a mobile top-up, absent from the tree: shows what TopUp01 hands on ("62" the
/// confirmation, "63" the review model), confirms with the PIN and has the bank create the top-up
/// (CreateTopUpPaymentInstruction).
/// </summary>
public partial class TopUpReview : ContentPage, IQueryAttributable
{
    private readonly VMTopUpReview _vm;
    private ContentPage _pinPage;

    public TopUpReview(VMTopUpReview vm)
    {
        InitializeComponent();
        _vm = vm;
        _vm.ContentPage = this;
        BindingContext = _vm;
    }

    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        _vm.PaymentConfirmationModel = query.TryGetValue("62", out var confirmation) ? confirmation as VMPaymentConfirmation : null;
        if (query.TryGetValue("63", out var review) && review is ReviewDataModel rdm)
        {
            _vm.ReviewDataModel = rdm;
            _vm.FromAccountNumber = rdm.FromAccountNumber;
            _vm.To = rdm.To;
            _vm.Provider = rdm.Provider;
            _vm.Amount = rdm.Amount;
            _vm.TopAmount = rdm.TopAmount;
            _vm.MecahantID = rdm.MerchantID;
            _vm.ServiceName = rdm.ServiceName;
            _vm.TransferCurrency = rdm.TransferCurrency;
            _vm.ExchangeRate = rdm.ExchangeRate;
            _vm.DisplayRate = rdm.DisplayRate;
            _vm.IsShowRate = rdm.IsShowRate;
            _vm.Fee = rdm.Fee;
            _vm.IsFeeVisible = rdm.IsFeeVisible;
            _vm.accountBundle = rdm.AccountBundle;
        }
    }

    private void btnConfirm_Clicked(object sender, EventArgs e)
    {
        _pinPage = AppUtility.BankflexUtilityImpl?.PushOpenPinVerification(PerformPinAuthorisation, (byte)1);
    }

    private void PerformPinAuthorisation(string pinCode, string authenticationType, Action onError)
    {
        AppUtility.BankflexUtilityImpl.ShowLoader(BankFlexResx.loading_msg);
        _vm.OnError = onError;
        PerformCreation(pinCode);
    }

    /// <summary>The top-up in USD from the chosen account to the provider, for the number, with the PIN.</summary>
    private async void PerformCreation(string pinCode)
    {
        var request = new ObservableCollection<Dictionary<string, string>>
        {
            new()
            {
                { "1017", "62" }, { "1253", _vm.ServiceName }, { "1078", _vm.FromAccountNumber }, { "1126", _vm.MecahantID },
                { "1036", Utility.ConvertToCultureInvariantAmount(_vm.TopAmount) }, { "1216", "USD" }, { "1975", _vm.To },
                { "1626", pinCode }, { "1625", string.Empty }
            }
        };
        IList<BFDictionary<string, string>> response = await AppUtility.WebServiceManager.NativeMBCreateTopUpPaymentInstructionAsync(request);
        AppUtility.BankflexUtilityImpl.HideLoader();
        // A refusal is said on the PIN pad.
        if (Utility.CheckForException(response, _pinPage))
        {
            // Back from the PIN pad to this page, which then says what the bank recorded.
            var done = response.FirstOrDefault(x => "50".Equals(x.GetValueOrDefault("1017")));
            if (Navigation.NavigationStack.LastOrDefault() is LorvaVel.Corporate.Views.PinPad.PinVerification)
            {
                await Navigation.PopAsync();
            }
            await AppUtility.BankflexUtilityImpl.ShowBankflexAlert(AppUtility.GetResouceValueForChannel("bankflex"),
                $"{_vm.Provider} {_vm.To}: {_vm.Amount} ({done?.GetValueOrDefault("1060")})", BankFlexResx.btnOk, cp: this);
        }
        else
        {
            _vm.OnError?.Invoke();
        }
    }
}
