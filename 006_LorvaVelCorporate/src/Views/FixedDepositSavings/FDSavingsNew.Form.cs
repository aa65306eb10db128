/*
 * Holds the state and account loading for the savings-deposit form. The constructor binds the view
 * model and routes the authorisation popup's fingerprint, digipass, PIN and layout events to this
 * page's handlers. ApplyQueryAttributes keeps the product rows passed under "5".
 * RetrieveAllAccountsForProduct uses them to find the configured product and its currencies, then
 * requests the accounts that may fund it. Those accounts are merged with cached balances and
 * filtered by balance before Populate runs or a zero-balance notice is shown.
 */
using System.Collections.ObjectModel;
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.ViewModel.FixedDepositSavings;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;

namespace LorvaVel.Corporate.Views.FixedDepositSavings;

/// <summary>
/// The members FDSavingsNew's pieces use and no piece declares: the view model and fields, the
/// constructor, the products PushOpenSavingAccount hands on ("5"), the accounts that may fund the
/// new account (RetrieveAllAccountsForProduct, called on appearing) and the layout's tap. Written
/// after OpenDeposit, the same form's sibling, which loads its accounts the same way.
/// </summary>
public partial class FDSavingsNew
{
    FDSavingsNewViewModel vm;
    BFDictionary<string, string> feesDB;
    BFDictionary<string, string> fdDetails;
    BFDictionary<string, string> iwDetails;
    Com.DraraRia.Platform.DataExchange.DataBundle HashBundle = new Com.DraraRia.Platform.DataExchange.DataBundle("FIXED_DEPOSIT");
    internal ContentPage _page;
    bool isInitialized;
    bool isPinSelected;
    IList<BFDictionary<string, string>> productList = new List<BFDictionary<string, string>>();

    public FDSavingsNew(FDSavingsNewViewModel _vm)
    {
        InitializeComponent();
        vm = _vm;
        vm.RemoveSafeAreaInset(this);
        vm.ContentPage = this;
        BindingContext = vm;
        // The popup's events are subscribed once, here, so each invocation reaches this page's
        // handler exactly once.
        authorisationMechanism.PerformFingerprintInvoke += PerformFingerpringAuthorization;
        authorisationMechanism.PerformDigipassInvoke += PerformDigiPassAuthorisation;
        authorisationMechanism.PerformPinInvoke += PerformPinAuthorisation;
        authorisationMechanism.LayoutChanged += AuthorisationMechanism_LayoutChanged;
    }

    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        // When "5" is missing or not a row list, productList stays empty, and the product lookup
        // later finds nothing.
        if (query != null && query.TryGetValue("5", out var data) && data is IList<BFDictionary<string, string>> products)
            productList = products;
    }

    /// <summary>The product's currencies (113) and the accounts, with their balances, that may fund the new account.</summary>
    private async void RetrieveAllAccountsForProduct()
    {
        AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);
        isInitialized = true;
        var productId = AppUtility.MergedDictionaries["Styles"]["fd_product_id"].ToString();
        // The product is the row tagged "112" whose "1822" equals the configured id. Its
        // currencies are the rows tagged "113" that share its "1789". With no such product,
        // CurrencyList is empty.
        var product = productList.FirstOrDefault(x => "112".Equals(x["1017"]) && productId.Equals(x["1822"]));
        vm.CurrencyList = productList.Where(x => "113".Equals(x["1017"]) && product != null && product["1789"].Equals(x["1789"])).ToList();
        var request = new BFDictionary<string, string> { ["1017"] = "62", ["1789"] = productId, ["1253"] = "OPEN_DEPOSIT_ACCOUNT" };
        var rList = await AppUtility.WebServiceManager.NativeMBGetDetailsForOpenDepositAccountAsync(new ObservableCollection<Dictionary<string, string>> { request });
        AppUtility.DrarariaUtilityImpl?.HideLoader();
        if (!Utility.CheckForException(rList, this))
            return;
        // Balances are fetched only if no balance list is cached yet.
        if (AppUtility.AccountBalanceResponseList == null)
            await AppUtility.WebServiceManager.NativeMBGetAccountWithBalanceAsync();
        vm.AllAccountList = rList.Where(x => "44".Equals(x["1017"])).ToList();
        vm.allAccountDict = vm.AllAccountList;
        vm.FromAccountList.Clear();
        foreach (var account in vm.AllAccountList)
        {
            // A balance is matched on both account number and currency. Without a match, the
            // account row's own "1584" amount is used.
            var balance = AppUtility.AccountBalanceResponseList?.FirstOrDefault(x => "44".Equals(x["1017"]) && account["1031"].Equals(x["1031"]) && account["1033"].Equals(x["1033"]));
            var ddam = new DropDownAccountModel
            {
                AccountNumber = account["1031"], AccountType = account["1082"], Currency = account["1033"], AccountHolderName = account["1297"],
                Amount = balance != null ? balance["1584"] : account["1584"], IsMainAccount = "Y".Equals(account["1750"])
            };
            // Example: an account with amount "0.00" is left out unless IncludeZeroBalanceAccount
            // is set.
            if (AppUtility.IncludeZeroBalanceAccount || AppUtility.TryCastToDecimal(ddam.Amount) > 0)
                vm.FromAccountList.Add(ddam);
        }
        // Populate needs at least one account, so it runs only when some account survived the
        // filter.
        if (vm.FromAccountList.Count > 0)
            Populate();
        else
            Utility.ShowZeroBalanceAccount(this);
    }

    private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        btnOpenPopup_Clicked(sender, e);
    }
}
