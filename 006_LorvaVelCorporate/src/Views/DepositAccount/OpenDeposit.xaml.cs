/*
 * Builds the page for opening a fixed deposit from the records passed in by navigation.
 * ApplyQueryAttributes stores the records and runs InitializeUIElement until OnNavigatedTo sets
 * the view model's IsLoadedFirstTime flag. InitializeUIElement sets the current product, then
 * fills the source-account dropdown from account records joined with cached balances.
 * RetrieveAllAccountsForProduct and HandleRetrieveDetailsForOpenFixedDepositPromotions send one
 * request record each to the web service manager and pass the reply to a result handler.
 * NativeMBGetDetailsForOpenDepositAccountResult rebuilds the accounts and the maturity terms on
 * the main thread.
 */
using System.Collections;
using System.Linq;
using System.Threading.Tasks;
using LorvaVel.Corporate.Common;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Controls.Maps;
using Map = Microsoft.Maui.Controls.Maps.Map;
using Microsoft.Maui.Controls.Hosting;
using Microsoft.Maui.ApplicationModel;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Corporate.ViewModel.FixedDepositWedding;
using System;
using System.Collections.Generic;
using LorvaVel.Shared.Resources;
using LorvaVel.Corporate.ViewModel;
using LorvaVel.Corporate.Views;
using Microsoft.Maui.Platform;
using Microsoft.Maui.Storage;
using LorvaVel.Corporate.Views.DepositAccount;
using CommunityToolkit.Maui.Views;
using LorvaVel;
using Microsoft.Maui.Layouts;
using System.Collections.ObjectModel;
using Microcharts;
using SkiaSharp;
using Microsoft.Maui.Networking;
using CommunityToolkit.Maui.Behaviors;
using CommunityToolkit.Maui.Markup;
using Plugin.Maui.Biometric;
using static LorvaVel.Shared.AppConstants;
namespace LorvaVel.Corporate.Views.DepositAccount;

public partial class OpenDeposit : ContentPage, IQueryAttributable
{
    #region VARIABLES
    bool dateEdited = false;
    #region IQueryAttributable

    private string maturityDateTicks = string.Empty;
    bool validateCurrency = false, validateMaturity = false;
    #endregion

    BFDictionary<string, string> feesDB;
    BFDictionary<string, string> fdDetails;
    BFDictionary<string, string> iwDetails;
    string account = string.Empty;
    #endregion
    /// <summary>
    /// Set only from query key "2" in ApplyQueryAttributes. InitializeUIElement reads it with no
    /// null check, so navigation must supply a list under that key.
    /// </summary>
    public IList<BFDictionary<string, string>> ParsedResponse { get; private set; }


    #region Initializion public methods

   Com.DraraRia.Platform.DataExchange.DataBundle HashBundle = new Com.DraraRia.Platform.DataExchange.DataBundle("FIXED_DEPOSIT");

    internal ContentPage _page;
    OpenDepositViewModel vm;
    bool isInitialized;
    bool isPinSelected;

    /// <summary>
    /// InitializeComponent must run first so the named elements exist. Setting vm.ContentPage and
    /// the BindingContext then ties this page and the view model together.
    /// </summary>
    public OpenDeposit(OpenDepositViewModel _vm)
    {
        InitializeComponent();
        vm = _vm;
        vm.RemoveSafeAreaInset(this);
        vm.ContentPage = this;
        this.BindingContext = vm;
    }

    /// <summary>
    /// Builds the UI only while vm.IsLoadedFirstTime is false. After OnNavigatedTo sets it, later
    /// calls skip building, but the status bar colour is restored on every call.
    /// </summary>
    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        if (!vm.IsLoadedFirstTime)
        {
            if (query != null && query.ContainsKey("2") && query["2"] is IList<BFDictionary<string, string>>)
                this.ParsedResponse = query["2"] as IList<BFDictionary<string, string>>;
            InitializeUIElement();
        }
        RestoreOriginalStatusBarColor();
    }



    /// <summary>
    /// Sets the flag and hides the loader only on the first navigation, so later navigations leave
    /// the built UI and the loader alone.
    /// </summary>
    protected override void OnNavigatedTo(NavigatedToEventArgs args)
    {
        base.OnNavigatedTo(args);
        if (!vm.IsLoadedFirstTime)
        {
            vm.IsLoadedFirstTime = true;
            AppUtility.DrarariaUtilityImpl.HideLoader();
        }
    }

    /// <summary>
    /// Any failure reading the "lipstick" entry from the "Colors" dictionary, such as a missing key
    /// or a non-Color value, is caught. The status bar then keeps its current colour.
    /// </summary>
    private void RestoreOriginalStatusBarColor()
    {
        try
        {
            statusBar.StatusBarColor = (Microsoft.Maui.Graphics.Color)AppUtility.MergedDictionaries["Colors"]["lipstick"];
        }
        catch
        {

        }

    }

    /// <summary>
    /// As an async void method, its caller resumes at the first await that does not finish at once.
    /// The rest of the setup then runs later.
    /// </summary>
    public async void InitializeUIElement()
    {
        // These handlers are attached each time this method runs.
        vm.NavigationAction = ProcessBackPress;
        authorisationMechanism.PerformFingerprintInvoke += PerformFingerpringAuthorization;
        authorisationMechanism.PerformDigipassInvoke += PerformDigiPassAuthorisation;
        authorisationMechanism.PerformPinInvoke += PerformPinAuthorisation;
        authorisationMechanism.LayoutChanged += AuthorisationMechanism_LayoutChanged;
        authorisationMechanism.OnPopupDisappeared += AuthorisationMechanismPopup_OnPopupDisappeared;

        if (ParsedResponse.Any(x => "44".Equals(x["1017"])))
        {
            // The balance fetch is awaited, so this pass sees the fetched balances before adding
            // accounts.
            if (AppUtility.AccountBalanceResponseList == null)
                await AppUtility.WebServiceManager.NativeMBGetAccountWithBalanceAsync();
            // An account is added only when a balance record matches it on "1031", "1039" and
            // "1033". The copy takes that record's "1584" value. For example, an account whose
            // three values are "A", "B" and "C" is dropped unless some balance record holds the
            // same three.
            foreach (BFDictionary<string, string> account in ParsedResponse.Where(x => "44".Equals(x["1017"])))
            {
                if (AppUtility.AccountBalanceResponseList != null && AppUtility.AccountBalanceResponseList.Any(x => "44".Equals(x["1017"]) && account["1031"].Equals(x["1031"]) && account["1039"].Equals(x["1039"]) && account["1033"].Equals(x["1033"])))
                {
                    BFDictionary<string, string> dict = new BFDictionary<string, string>(account);
                    dict["1584"] = AppUtility.AccountBalanceResponseList.First(x => "44".Equals(x["1017"]) && account["1031"].Equals(x["1031"]) && account["1039"].Equals(x["1039"]) && account["1033"].Equals(x["1033"]))["1584"];
                    vm.AllAccountList.Add(dict);
                }
            }
        }
        // Product records have "1017" equal to "112". CurrentProduct is the one chosen (its code,
        // 1822, kept in fd_product_id, as the requests below send it), else the first of them; the
        // next lines read its "1264" value straight away, so an empty product list throws here.
        vm.ProductList = ParsedResponse.Where(x => "112".Equals(x["1017"])).ToList();
        vm.CurrentProduct = vm.ProductList.FirstOrDefault(x => x["1822"].Equals(AppUtility.MergedDictionaries["Styles"]["fd_product_id"].ToString())) ?? vm.ProductList.FirstOrDefault();
        vm.allAccountDict = vm.AllAccountList;
        vm.FromAccountList.Clear();
      vm.IsButtonEnable = false;
            // Reading "1264" throws if no product was found, as the comment above notes.
            vm.HeaderText = vm.CurrentProduct["1264"];

        if (AppUtility.AccountBalanceResponseList == null)
        {
            // The started fetch is not awaited, so this method goes on without its result.
            _ = Task.Factory.StartNew(async () => { return AppUtility.WebServiceManager.NativeMBGetAccountWithBalanceAsync(); });
        }

        // Each model's Amount comes from "1584". IsMainAccount is true only when "1750" is exactly
        // "Y".
        foreach (BFDictionary<string, string> account in vm.AllAccountList)
        {
            DropDownAccountModel ddam = new DropDownAccountModel()
            {
                AccountNumber = account["1031"],
                AccountType = account["1082"],
                Currency = account["1033"],
                AccountHolderName = account["1297"],
                Amount = account["1584"],
                IsMainAccount = "Y".Equals(account["1750"])
            };
                vm.FromAccountList.Add(ddam);
        }
        // Currencies are the records with "1017" equal to "113" whose "1789" matches the current
        // product's. With no source accounts, the zero-balance notice is shown instead and no
        // fields are populated.
        if (vm.FromAccountList != null && vm.FromAccountList.Count > 0)
        {
            vm.CurrencyList = ParsedResponse.Where(x => "113".Equals(x["1017"]) && x["1789"].Equals(vm.CurrentProduct["1789"])).ToList();
            SetDepositFields();
            Populate();         
        }
        else
        {
                Utility.ShowZeroBalanceAccount(this);
        }
    }


    /// <summary>
    /// The setter raises PropertyChanged on every assignment, even when the value is unchanged.
    /// </summary>
    public BFDictionary<string, string> PaymentMap { get { return _paymentMap; } set { _paymentMap = value; OnPropertyChanged("PaymentMap"); } }
    private BFDictionary<string, string> _paymentMap;

    /// <summary>
    /// Sends one request record with "1017" set to "62", the fd_product_id style value as the
    /// product, and the current product's "1082". The product's "1033" value goes under key "1043".
    /// The loader shown here is hidden by the result handler.
    /// </summary>
    private async void RetrieveAllAccountsForProduct()
    {
        AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);

        ObservableCollection<Dictionary<string, string>> requestList = new ObservableCollection<Dictionary<string, string>>();
        BFDictionary<string, string> request0 = new BFDictionary<string, string>();
        request0.Add(AppConstants._1017, "62");
        request0.Add(AppConstants._1789, AppUtility.MergedDictionaries["Styles"]["fd_product_id"].ToString());
        request0.Add(AppConstants._1082, vm.CurrentProduct["1082"]);
        request0.Add(AppConstants._1043, vm.CurrentProduct[AppConstants._1033]);
        request0.Add("1253", "INTER_ACCOUNT_TRANSFER");
        requestList.Add(request0);

        // isInitialized is set before the await, so it is already true while the request is in
        // flight.
        isInitialized = true;
        NativeMBGetDetailsForOpenDepositAccountResult(await AppUtility.WebServiceManager.NativeMBGetDetailsForOpenDepositAccountAsync(requestList));
    }

    public void NativeMBGetDetailsForOpenDepositAccountResult(IList<BFDictionary<string, string>> rList)
    {
        AppUtility.DrarariaUtilityImpl?.HideLoader();
        // Nothing further happens unless Utility.CheckForException accepts the reply. Work that
        // changes bound collections is posted to the main thread.
        if (Utility.CheckForException(rList, this))
        {
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                // Accounts from this response replace those already held in AllAccountList.
                if (rList.Any(x => "44".Equals(x["1017"])))
                {
                    // The list is cleared only when the reply has account records, so a reply
                    // without any keeps the earlier accounts.
                    vm.AllAccountList.Clear();
                    if (AppUtility.AccountBalanceResponseList == null)
                        _ = Task.Factory.StartNew(async () => { return AppUtility.WebServiceManager.NativeMBGetAccountWithBalanceAsync(); });
                    foreach (BFDictionary<string, string> account in rList.Where(x => "44".Equals(x["1017"])))
                    {
                        if (AppUtility.AccountBalanceResponseList != null && AppUtility.AccountBalanceResponseList.Any(x => "44".Equals(x["1017"]) && account["1031"].Equals(x["1031"]) && account["1039"].Equals(x["1039"]) && account["1033"].Equals(x["1033"])))
                        {
                            BFDictionary<string, string> dict = new BFDictionary<string, string>(account);
                            dict["1584"] = AppUtility.AccountBalanceResponseList.First(x => "44".Equals(x["1017"]) && account["1031"].Equals(x["1031"]) && account["1039"].Equals(x["1039"]) && account["1033"].Equals(x["1033"]))["1584"];
                            vm.AllAccountList.Add(dict);
                        }
                    }
                    vm.allAccountDict = vm.AllAccountList;
                }

                // Maturity options are records with "1017" equal to "108". Their "1801" values are
                // appended to DepositTerms, which is not cleared first.
                vm.MaturityOption = rList.Where(x => "108".Equals(x["1017"])).ToList();
                foreach (var item in vm.MaturityOption)
                {
                    vm.DepositTerms.Add(item["1801"].ToString());
                }
                vm.FromAccountList.Clear();
                if (AppUtility.AccountBalanceResponseList == null)
                {
                    _ = Task.Factory.StartNew(async () => { return AppUtility.WebServiceManager.NativeMBGetAccountWithBalanceAsync(); });
                }
                // Balances are joined here again, this time matching only on "1031" and "1033". A
                // match overwrites the Amount copied from "1584".
                foreach (BFDictionary<string, string> account in vm.AllAccountList)
                {
                    DropDownAccountModel ddam = new DropDownAccountModel()
                    {
                        AccountNumber = account["1031"],
                        AccountType = account["1082"],
                        Currency = account["1033"],
                        AccountHolderName = account["1297"],
                        Amount = account["1584"],
                        IsMainAccount = "Y".Equals(account["1750"])
                    };
                    if (AppUtility.AccountBalanceResponseList != null && AppUtility.AccountBalanceResponseList.Any(x => "44".Equals(x["1017"]) && ddam.AccountNumber.Equals(x["1031"]) && ddam.Currency.Equals(x["1033"])))
                    {
                        ddam.Amount = AppUtility.AccountBalanceResponseList.First(x => "44".Equals(x["1017"]) && ddam.AccountNumber.Equals(x["1031"]) && ddam.Currency.Equals(x["1033"]))["1584"];
                    }
                    // A zero or negative balance is kept only when
                    // AppUtility.IncludeZeroBalanceAccount is set. For example, an Amount of
                    // "0.00" gives 0 and is left out otherwise.
                    if (AppUtility.IncludeZeroBalanceAccount  || AppUtility.TryCastToDecimal(ddam.Amount) > 0)
                        vm.FromAccountList.Add(ddam);
                }

                // Populate runs after the account and term lists are rebuilt. The BindingContext
                // is then reassigned to the same view model.
                Populate();
                this.BindingContext = vm;
            });
        }
    }

    #endregion

    /// <summary>
    /// Like RetrieveAllAccountsForProduct, but the single request record carries only "1017", the
    /// product id and "1253", with no account type or currency. The reply goes to
    /// NativeMBGetPromotionCodeDetailsResult.
    /// </summary>
    private async void HandleRetrieveDetailsForOpenFixedDepositPromotions()
    {
        AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);

        ObservableCollection<Dictionary<string, string>> requestList = new ObservableCollection<Dictionary<string, string>>();
        BFDictionary<string, string> request0 = new BFDictionary<string, string>();
        request0.Add(AppConstants._1017, "62");
        request0.Add(AppConstants._1789, AppUtility.MergedDictionaries["Styles"]["fd_product_id"].ToString());
        request0.Add("1253", "INTER_ACCOUNT_TRANSFER");
        requestList.Add(request0);

        isInitialized = true;
        NativeMBGetPromotionCodeDetailsResult(await AppUtility.WebServiceManager.NativeMBGetPromotionCodeDetailsAsync(requestList));
    }
}
