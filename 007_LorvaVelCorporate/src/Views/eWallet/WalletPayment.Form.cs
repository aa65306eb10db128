using System.Collections.ObjectModel;
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.Models;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;

namespace LorvaVel.Corporate.Views.eWallet;

/// <summary>Biller flags of field 1881 that the page compares with (Wallet reads 5 the same way).</summary>
internal enum AllBillersFlag
{
    BillWithAmountCurrency = 5
}

/// <summary>
/// The members WalletPayment's pieces call and no piece holds: loading the accounts when none
/// were handed in, filling the drop-downs, validating, pricing, the payment map and the step to
/// the review.
/// </summary>
public partial class WalletPayment
{
    /// <summary>Asks the back end for the wallet accounts and limits, then fills the form.</summary>
    private async void GetAllFromAccount()
    {
        AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
        var request = new ObservableCollection<Dictionary<string, string>> { new() { { "1017", "62" } } };
        IList<BFDictionary<string, string>> response = await AppUtility.WebServiceManager.NativeMBGetAllWalletAsync(request);
        if (Utility.CheckForException(response, this))
        {
            ParsedResponse = response;
            _vm.ParsedResponse = response;
            PopulateData();
        }
        else
        {
            AppUtility.BankflexUtilityImpl?.HideLoader();
        }
    }

    /// <summary>The source accounts and payment currencies of the response into the drop-downs.</summary>
    private void Populate(IList<BFDictionary<string, string>> parsedResponse)
    {
        _vm.AccountItemsSource = AppUtility.CreateDataSourceForFromAccountDropDown(_vm.FromAccountList,
            BankFlexResx.label_main_small_case, BankFlexResx.label_account_small_case);
        if (_vm.currencyList.Count == 0)
        {
            _vm.currencyList.AddRange(_vm.FromAccountList.Select(x => x.Currency).Distinct());
        }
        _vm.PaymentCurrencyItemsSource = new ObservableCollection<PopupDropDownModel>(
            _vm.currencyList.Select(c => new PopupDropDownModel { OptionText = c, OptionValue = c }));
        string main = _vm.FromAccountList.FirstOrDefault(x => x.IsMainAccount)?.AccountNumber;
        PopupDropDownModel selected = _vm.AccountItemsSource.FirstOrDefault(x => x.AccountNumber == main)
            ?? (_vm.AccountItemsSource.Count == 1 ? _vm.AccountItemsSource[0] : null);
        if (selected != null)
        {
            _vm.TransferFromItemSelected = selected;
        }
    }

    /// <summary>An account, a payment currency and an amount above zero.</summary>
    private bool ValidateForm()
    {
        return _vm.TransferFromItemSelected != null && !string.IsNullOrEmpty(_vm.TransferFromItemSelected.AccountNumber)
            && !string.IsNullOrEmpty(_vm.PaymentCurrency.Value)
            && AppUtility.TryCastToDecimal(_vm.Amount.Value) > 0;
    }

    private void DdlFrom_textChanged(object sender, EventArgs e) => _vm.IsButtonEnable = ValidateForm();

    private void DdlTransCurrency_textChanged(object sender, EventArgs e)
    {
        _vm.IsButtonEnable = ValidateForm();
        GetCommissionAndEquivalentAmount();
    }

    private void TxtNote_textChanged(object sender, EventArgs e) => _vm.IsButtonEnable = ValidateForm();

    private void Amount_textChanged(object sender, EventArgs e) => _vm.IsButtonEnable = ValidateForm();

    /// <summary>
    /// Prices the transfer (102) once account, currency and amount are filled: the rate, the fee
    /// (shown where the service charges one) and whether the rate is shown.
    /// </summary>
    private async void GetCommissionAndEquivalentAmount()
    {
        if (isCommissionBeingRetrieved || !ValidateForm())
        {
            return;
        }
        isCommissionBeingRetrieved = true;
        PopupDropDownModel account = _vm.TransferFromItemSelected;
        var request = new ObservableCollection<Dictionary<string, string>>
        {
            new()
            {
                { "1253", "TRANSFER_LOCAL_WALLET" }, { "1036", _vm.Amount.Value }, { "1731", _vm.PaymentCurrency.Value },
                { "1078", account.AccountNumber }, { "1754", account.Currency }, { "1579", _vm.MerchantCode ?? string.Empty }, { "1017", "62" }
            }
        };
        IList<BFDictionary<string, string>> response = await AppUtility.WebServiceManager.NativeMBGetCommissionAndEquivalentAmountAsync(request);
        isCommissionBeingRetrieved = false;
        BFDictionary<string, string> quote = response?.FirstOrDefault(x => "102".Equals(x.GetValueOrDefault("1017")));
        if (!Utility.CheckForException(response, this) || quote == null)
        {
            return;
        }
        _vm.ExchangeRate = quote.GetValueOrDefault("1071");
        _vm.TransferFee = quote.GetValueOrDefault("1756");
        _vm.Fees = (double)AppUtility.TryCastToDecimal(_vm.TransferFee);
        _vm.TransferFeeVisible = feeIndicator;
        _vm.isShowRate = "True".Equals(quote.GetValueOrDefault("1760"));
        _vm.HighPriorityCurr = quote.GetValueOrDefault("1561");
        _vm.LowPriorityCurr = quote.GetValueOrDefault("1562");
        _vm.EquivalentAmount = quote.GetValueOrDefault("1072");
        _vm.IsButtonEnable = ValidateForm();
    }

    /// <summary>The transfer as the back end takes it, its note under 1067 (a favourite is created from it too, reading the note as NOTE).</summary>
    private BFDictionary<string, string> CreatePaymentMap()
    {
        PopupDropDownModel account = _vm.TransferFromItemSelected;
        return new BFDictionary<string, string>
        {
            { "1078", account?.AccountNumber ?? string.Empty },
            { "1975", _vm.WalletID.Value },
            { "1051", _vm.WalletBeneficiaryName ?? string.Empty },
            { "1036", Utility.ConvertToCultureInvariantAmount(_vm.Amount.Value) },
            { "1515", Utility.ConvertToCultureInvariantAmount(_vm.Amount.Value) },
            { "1070", AppUtility.CurrentDate },
            { "1216", _vm.PaymentCurrency.Value },
            { "1126", _vm.MerchantId ?? string.Empty },
            { "1579", _vm.MerchantCode ?? string.Empty },
            { "2071", _vm.Prefix ?? string.Empty },
            { "1067", _vm.Notes.Value ?? string.Empty },
            { "NOTE", _vm.Notes.Value ?? string.Empty }
        };
    }

    /// <summary>After the limits are checked: the confirmation summary, then the review.</summary>
    private void ExecuteCodeAfterLimitCheck()
    {
        string displayAmount = AppUtility.ConvertAmountToCurrencySpecific(_vm.Amount.Value, _vm.PaymentCurrency.Value, true);
        VMPaymentConfirmation confirmation = new();
        confirmation.TopSection.Add(new Detail { Value = _vm.HeaderText, Style = "ConfirmationTitle" });
        confirmation.TopSection.Add(new Detail { Value = displayAmount, Style = "ConfirmationAmount" });
        confirmation.BottomSection.Add(new Detail { Value = _vm.WalletBeneficiaryName, Style = "Item1" });
        FnSubmitData(displayAmount, confirmation);
    }

    /// <summary>Continue (enabled by the view model once account, currency and amount are filled): the review.</summary>
    private void btnContinue_Clicked(object sender, EventArgs e)
    {
        if (ValidateForm() && !isCommissionBeingRetrieved)
        {
            ExecuteCodeAfterLimitCheck();
        }
    }

    /// <summary>Back: an open drop-down closes first; else the page before.</summary>
    private void ProcessBackPress()
    {
        if (TransferPopUp.IsVisible || CurrencyPopup.IsVisible)
        {
            TransferPopUp.IsVisible = false;
            CurrencyPopup.IsVisible = false;
            _vm.IsPopUpDropDownOpen = false;
            return;
        }
        AppUtility.BankflexUtilityImpl?.GoBack();
    }
}
