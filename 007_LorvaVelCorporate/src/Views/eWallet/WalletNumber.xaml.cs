/*
 * Carries one wallet provider from the page before into the payment form. The view model, set as
 * binding context in the constructor, holds all state: ApplyQueryAttributes fills it from the
 * navigation parameters, Continue strips and checks the wallet id, then has the bank check it.
 * Only a record whose 1984 is "00" leads on; OpenPayment then packs the view model's values into
 * the parameters WalletPayment is opened with. Any other outcome stays on the page.
 */
using System.Collections.ObjectModel;
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.ViewModel.eWallet;
using LorvaVel.Shared;
using LorvaVel.Shared.Resources;

namespace LorvaVel.Corporate.Views.eWallet;

/// <summary>
/// The step between the provider list (Wallet) and the payment form (WalletPayment), absent from
/// the tree: takes the provider Wallet hands on (keys 110-115, 51), asks for the wallet id, has
/// the bank check it (ValidateEWalletDetails) and opens WalletPayment with the keys it reads.
/// </summary>
public partial class WalletNumber : ContentPage, IQueryAttributable
{
    private readonly VMWalletNumber _vm;

    public WalletNumber(VMWalletNumber vm)
    {
        InitializeComponent();
        _vm = vm;
        _vm.ContentPage = this;
        BindingContext = _vm;
    }

    public void ApplyQueryAttributes(IDictionary<string, object> parameters)
    {
        var query = new Dictionary<string, object>(parameters);
        // Merchant fields are copied only when "110" holds a BFDictionary; otherwise they keep
        // whatever the view model already had.
        if (query.TryGetValue("110", out var biller) && biller is BFDictionary<string, string> merchant)
        {
            _vm.MerchantDetailDict = merchant;
            _vm.WalletProvider = merchant.GetValueOrDefault("WalletProvider");
            _vm.PrefixData = merchant.GetValueOrDefault("PrefixData");
            _vm.MerchantCategory = merchant.GetValueOrDefault("MerchantCategory");
            _vm.MerchantCode = merchant.GetValueOrDefault("MerchantCode");
            _vm.MerchantId = merchant.GetValueOrDefault("MerchantId");
            _vm.MerchantNameDisplay = merchant.GetValueOrDefault("MerchantNameDisplay");
            _vm.MerchantFieldName = merchant.GetValueOrDefault("MerchantFieldName");
            _vm.MerchantName = merchant.GetValueOrDefault("MerchantName");
            _vm.MerchantPrefix = merchant.GetValueOrDefault("MerchantPrefix");
            _vm.ValidationType = merchant.GetValueOrDefault("ValidationType");
        }
        if (query.TryGetValue("111", out var withCurrency) && withCurrency is bool invoiceWithAmountCurrency)
        {
            _vm.IsInvoiceWithAmountCurrency = invoiceWithAmountCurrency;
        }
        // The as-casts give null for a missing or wrongly typed value, so image and cached
        // accounts are cleared then, while the two limit lists fall back to their current values.
        _vm.MerchantImage = query.GetValueOrDefault("112") as ImageSource;
        _vm.serviceLimitDB = query.GetValueOrDefault("113") as IList<BFDictionary<string, string>> ?? _vm.serviceLimitDB;
        _vm.dailyLimitDB = query.GetValueOrDefault("114") as BFDictionary<string, string> ?? _vm.dailyLimitDB;
        // True only for a boxed bool true; a missing key or any other value gives false.
        _vm.IsFromCache = query.GetValueOrDefault("51") is true;
        _vm.CachedAccountsAndLimits = query.GetValueOrDefault("115") as IList<BFDictionary<string, string>>;
    }

    /// <summary>An empty wallet id is refused on the page; otherwise the bank checks it.</summary>
    private async void btnContinue_Clicked(object sender, EventArgs e)
    {
        // Spaces are removed before the check and the request, so "07 12 34" is sent as "071234";
        // a null value becomes an empty id.
        string walletId = (_vm.WalletAccountNumber.Value ?? string.Empty).Replace(" ", "");
        // Set on every click, so a corrected id clears the error flag on the next tap.
        _vm.WalletAccountNumber.IsNotValid = walletId.Length == 0;
        if (_vm.WalletAccountNumber.IsNotValid)
        {
            return;
        }
        var request = new ObservableCollection<Dictionary<string, string>>
        {
            new() { { "1017", "62" }, { "1253", "TRANSFER_LOCAL_WALLET" }, { "1975", walletId }, { "1126", _vm.MerchantId ?? string.Empty } }
        };
        AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
        IList<BFDictionary<string, string>> response = await AppUtility.WebServiceManager.NativeMBValidateEWalletDetailsAsync(request);
        // Hidden before the response is checked, so the loader also closes on the early returns
        // below.
        AppUtility.BankflexUtilityImpl?.HideLoader();
        if (!Utility.CheckForException(response, this))
        {
            return;
        }
        // Only the first record whose 1017 is "134" is read; if none exists, the alert below gets
        // a null message from holder?.
        BFDictionary<string, string> holder = response.FirstOrDefault(x => "134".Equals(x.GetValueOrDefault("1017")));
        if (holder == null || !"00".Equals(holder.GetValueOrDefault("1984")))
        {
            await AppUtility.BankflexUtilityImpl.ShowBankflexAlert(AppUtility.GetResouceValueForChannel("bankflex"), holder?.GetValueOrDefault("1985"), BankFlexResx.btnOk, cp: this);
            return;
        }
        // Stored in the view model first because OpenPayment reads the name from there, not from
        // the response.
        _vm.WalletBeneficiaryName = holder.GetValueOrDefault("1051");
        // Passes the stripped id, not the text as typed.
        OpenPayment(walletId, holder.GetValueOrDefault("2035"));
    }

    /// <summary>WalletPayment's first form (CONSTRUCTOR_TYPE_1): the provider, the checked wallet and the limits.</summary>
    private void OpenPayment(string walletId, string walletIdFromResponse)
    {
        // The account, bank, frozen, email and KYC entries go to WalletPayment as empty strings.
        var model = new Dictionary<string, object>
        {
            ["WalletProvider"] = _vm.WalletProvider, ["WalletID"] = walletId, ["WalletBeneficiaryName"] = _vm.WalletBeneficiaryName,
            ["EWalletIdFromResponseMessage"] = walletIdFromResponse, ["Prefix"] = _vm.PrefixData,
            ["PaymentCurrency"] = _vm.PaymentCurrency.Value, ["CurrencyItemSelected"] = _vm.CurrencyItemSelected, ["Amount"] = _vm.Amount.Value,
            ["IsInvoiceWithAmountCurrency"] = _vm.IsInvoiceWithAmountCurrency, ["MerchantCategory"] = _vm.MerchantCategory,
            ["MerchantCode"] = _vm.MerchantCode, ["MerchantId"] = _vm.MerchantId, ["MerchantName"] = _vm.MerchantName,
            ["MerchantNameDisplay"] = _vm.MerchantNameDisplay, ["MerchantFieldName"] = _vm.MerchantFieldName,
            ["MerchantPrefix"] = _vm.MerchantPrefix, ["MerchantImage"] = _vm.MerchantImage, ["ValidationType"] = _vm.ValidationType,
            ["serviceLimitDB"] = _vm.serviceLimitDB, ["dailyLimitDB"] = _vm.dailyLimitDB,
            ["AccountName"] = string.Empty, ["BankName"] = string.Empty, ["Frozen"] = string.Empty, ["Email"] = string.Empty, ["KYCStatus"] = string.Empty
        };
        // The limit lists travel twice: inside the model and as their own parameters 113 and 114.
        var param = new Dictionary<string, object>
        {
            { ParameterConstants.PARAMATER_DecisionValue_06, ParameterConstants.CONSTRUCTOR_TYPE_1 },
            { ParameterConstants.PARAMATER_DecisionValue_116, model },
            { ParameterConstants.PARAMATER_DecisionValue_113, _vm.serviceLimitDB },
            { ParameterConstants.PARAMATER_DecisionValue_114, _vm.dailyLimitDB }
        };
        // A null list makes Count null and the comparison false, so cached accounts are added only
        // when flagged as cached and the list has entries.
        if (_vm.IsFromCache && _vm.CachedAccountsAndLimits?.Count > 0)
        {
            param[ParameterConstants.PARAMATER_DecisionValue_02] = _vm.CachedAccountsAndLimits;
        }
        AppUtility.BankflexUtilityImpl.NavigateToAsync("WalletPayment", param);
    }
}
