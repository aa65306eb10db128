/*
 * Runs a wallet, biller and account payment form page. Navigation hands query values to
 * ApplyQueryAttributes, which copies the recognised ones onto the view model and, on the first
 * pass only, builds the form through IntiliazeUi. IntiliazeUi fills the view model either from
 * ModelDict (constructor type 1) or from a repeat bundle on a newly built view model (type 2). It
 * then runs PopulateData when a parsed response is present, or GetAllFromAccount when none is.
 * PopulateData splits the response records by their category field into source accounts,
 * currencies, base currency, fee flag and service limit, then wires the handlers and, for a
 * repeat, fills the fields.
 */
using LorvaVel.Corporate.CustomControl;
using LorvaVel.Corporate.ViewModel.eWallet;
using LorvaVel.Shared;
using LorvaVel.Shared;
using LorvaVel.Shared.Enum;
using LorvaVel.Shared.Models;
using LorvaVel.Corporate.Behaviors;
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.ViewModel;
using LorvaVel.Corporate.Views.eWallet;
using LorvaVel.Corporate.Views.UserControls;
using CommunityToolkit.Maui.Behaviors;
using System.Xml;
using LorvaVel.Corporate.Views.Account;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls.Xaml;
using static LorvaVel.Corporate.Views.UserControls.EntryItemAmount;
using EntryItemAmount = LorvaVel.Corporate.Views.UserControls.EntryItemAmount;
using static LorvaVel.Corporate.Views.UserControls.EntryItemText;
using EntryItemText = LorvaVel.Corporate.Views.UserControls.EntryItemText;
using Permissions = Microsoft.Maui.ApplicationModel.Permissions;
using Microsoft.Maui.Controls.PlatformConfiguration.AndroidSpecific;

namespace LorvaVel.Corporate.Views.eWallet;
[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class WalletPayment : ContentPage, IQueryAttributable
{
    /// <summary>
    /// Set to true by PopulateData on a pass that finds source accounts; nothing in this page sets
    /// it back to false.
    /// </summary>
    internal bool _isInitialised = false;
    /// <summary>
    /// The view model the page binds to. The constructor type 2 path replaces it with a new
    /// instance, so members must read this field rather than keep an earlier reference.
    /// </summary>
    internal VMWalletPayment? _vm;    

    /// <summary>
    /// Page copy of the parsed service response, taken from the view model only in the constructor
    /// type 1 and 2 paths; while it stays null, IntiliazeUi calls GetAllFromAccount instead of
    /// PopulateData.
    /// </summary>
    private IList<BFDictionary<string, string>> ParsedResponse { get; set; }

    /// <summary>
    /// Derived in PopulateData from the last parameter-group record: true only when that record
    /// holds exactly "Y".
    /// </summary>
    private bool feeIndicator = false;
    /// <summary>
    /// Set by IntiliazeUi for both constructor types and cleared by PopulateData once the inner
    /// entry behaviours are attached, so each IntiliazeUi pass adds them once.
    /// </summary>
    private bool constructorInvoke = false;
    private bool isForEditTemplate = false;
    private string TemplateName = string.Empty;
    /// <summary>
    /// Taken from the last CATEGORY_CODE record in PopulateData and appended after a space to the
    /// formatted service limit text.
    /// </summary>
    private string baseCurrency = string.Empty;
    private BFDictionary<string, string> FavMap;
    /// <summary>
    /// Page-level repeat bundle: null for constructor type 1 and the view model's bundle for type
    /// 2; PopulateData calls populateForRepeat only when it is non-null.
    /// </summary>
    private BFDictionary<string, string> TransBundle = null;
    bool isCommissionBeingRetrieved = false;
    internal bool isAmountBeingEdited = false;
    /// <summary>
    /// The page is bound to the injected view model before any query values arrive;
    /// ApplyQueryAttributes and IntiliazeUi fill that view model later.
    /// </summary>
    public WalletPayment(VMWalletPayment vm)
	{
        InitializeComponent();
        this._vm = vm;
        _vm.RemoveSafeAreaInset(this);
        _vm.ContentPage = this;
        this.BindingContext = _vm;
	}

    /// <summary>
    /// Each query entry is copied onto the view model only when its key exists and its value has
    /// the expected type; an absent or mistyped entry leaves the earlier value in place. The block
    /// runs only while IsLoadedFirstTime is false. OnNavigatedTo sets that flag, so later calls
    /// skip initialisation and only restore the status bar colour.
    /// </summary>
    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        if (_vm!=null && !_vm.IsLoadedFirstTime)
        {
            if (query != null)
            {
                // list of dictionary returned from the service request and bind the ddl
                if (query.ContainsKey(ParameterConstants.PARAMATER_DecisionValue_02) && query[ParameterConstants.PARAMATER_DecisionValue_02] is IList<BFDictionary<string, string>>)
                {
                    // IntiliazeUi reads ConstructorType first. ParsedResponse, TransBundle,
                    // BillerDB, ServiceLimitDB and DailyLimitDB feed the type 2 path, and
                    // ModelDict supplies every type 1 field.
                    _vm.ParsedResponse = query[ParameterConstants.PARAMATER_DecisionValue_02] as IList<BFDictionary<string, string>>;
                }

                // temporary model containg most of the variables used in different screen based on constructor type

                if (query.ContainsKey(ParameterConstants.PARAMATER_DecisionValue_116) && query[ParameterConstants.PARAMATER_DecisionValue_116] is IDictionary<string, Object>)
                {
                    _vm.ModelDict = query[ParameterConstants.PARAMATER_DecisionValue_116] as IDictionary<string, Object>;
                }

                // daily limit attached with the service

                if (query.ContainsKey(ParameterConstants.PARAMATER_DecisionValue_113) && query[ParameterConstants.PARAMATER_DecisionValue_113] is IList<BFDictionary<string, string>>)
                {
                    _vm.ServiceLimitDB = query[ParameterConstants.PARAMATER_DecisionValue_113] as IList<BFDictionary<string, string>>;
                }

                if (query.ContainsKey(ParameterConstants.PARAMATER_DecisionValue_114) && query[ParameterConstants.PARAMATER_DecisionValue_114] is BFDictionary<string, string>)
                {
                    _vm.DailyLimitDB = query[ParameterConstants.PARAMATER_DecisionValue_114] as BFDictionary<string, string>;
                }

                // template data to be populated 

                if (query.ContainsKey(ParameterConstants.PARAMATER_DecisionValue_138) && query[ParameterConstants.PARAMATER_DecisionValue_138] is BFDictionary<string, string>)
                {
                    _vm.TransBundle = query[ParameterConstants.PARAMATER_DecisionValue_138] as BFDictionary<string, string>;
                }

                // determine the constructor type for the page fill or different data population

                if (query.ContainsKey(ParameterConstants.PARAMATER_DecisionValue_06) && query[ParameterConstants.PARAMATER_DecisionValue_06] is string)
                {
                    _vm.ConstructorType = query[ParameterConstants.PARAMATER_DecisionValue_06] as string;
                }

                // most important biller the selected biller in request to money

                if (query.ContainsKey(ParameterConstants.PARAMATER_DecisionValue_118) && query[ParameterConstants.PARAMATER_DecisionValue_118] is BFDictionary<string, string>)
                {
                    _vm.BillerDB = query[ParameterConstants.PARAMATER_DecisionValue_118] as BFDictionary<string, string>;
                }                
            }

            // Runs even when query is null, so the form is built from whatever the view model
            // already holds; without a ConstructorType no response is taken and GetAllFromAccount
            // is used.
            InitializeUIElement();

        }
        RestoreOriginalStatusBarColor();
    }

    /// <summary>
    /// On the first navigation only, marks the view model as loaded and hides the loader; if
    /// IntiliazeUi has swapped the view model, the flag lands on the new instance.
    /// </summary>
    protected override void OnNavigatedTo(NavigatedToEventArgs args)
    {
        base.OnNavigatedTo(args);
        if (!_vm.IsLoadedFirstTime)
        {
            _vm.IsLoadedFirstTime = true;
            AppUtility.BankflexUtilityImpl.HideLoader();
        }
    }

    /// <summary>
    /// Looks up the "lipstick" colour in the "Colors" merged dictionary; if the lookup or the cast
    /// throws, the exception is dropped and the bar keeps its current colour.
    /// </summary>
    private void RestoreOriginalStatusBarColor()
    {
        try
        {
            statusBar.StatusBarColor = (Color)AppUtility.MergedDictionaries["Colors"]["lipstick"];
        }
        catch
        {

        }
    }

    /// <summary>
    /// Hides the loader when the utility instance exists, then builds the form.
    /// </summary>
    private void InitializeUIElement()
    {
        AppUtility.BankflexUtilityImpl?.HideLoader();
        IntiliazeUi();
    }
    /// <summary>
    /// Fills the view model according to ConstructorType, chooses the data source, then enables
    /// input and sets the button state from ValidateForm. Only CONSTRUCTOR_TYPE_1 and
    /// CONSTRUCTOR_TYPE_2 do anything in the switch; with any other or an empty value,
    /// ParsedResponse stays as it was and is null on a first pass.
    /// </summary>
    public void IntiliazeUi()
    {
        if (!string.IsNullOrEmpty(_vm.ConstructorType))
        {
            switch (_vm.ConstructorType)
            {
                case ParameterConstants.CONSTRUCTOR_TYPE_1:
                    try
                    {
                        // In both paths a selection change in either the transfer or the currency
                        // popup calls GetCommissionAndEquivalentAmount.
                        ParsedResponse = _vm.ParsedResponse;
                        TransferPopUp.SelectedItemChange += GetCommissionAndEquivalentAmount;
                        CurrencyPopup.SelectedItemChange += GetCommissionAndEquivalentAmount;
                        constructorInvoke = true;

                        // Null here keeps PopulateData from calling populateForRepeat on this
                        // path.
                        TransBundle = null;

                        // The ModelDict indexer throws KeyNotFoundException for a missing key, and
                        // the empty catch then ends the block, so fields after that key keep their
                        // previous values. A key holding a value of another type becomes null
                        // through "as".
                        _vm.HeaderText = _vm.ModelDict["WalletProvider"] as string;
                        _vm.WalletProvider = _vm.ModelDict["WalletProvider"] as string;
                        _vm.WalletID.Value = _vm.ModelDict["WalletID"] as string;
                        _vm.WalletBeneficiaryName = _vm.ModelDict["WalletBeneficiaryName"] as string;
                        _vm.EWalletIdFromResponseMessage = _vm.ModelDict["EWalletIdFromResponseMessage"] as string;
                        _vm.Prefix = _vm.ModelDict["Prefix"] as string;
                        _vm.PaymentCurrency.Value = _vm.ModelDict["PaymentCurrency"] as string;
                        _vm.CurrencyItemSelected = _vm.ModelDict["CurrencyItemSelected"] as PopupDropDownModel;
                        _vm.Amount.Value = _vm.ModelDict["Amount"] as string;
                        // Convert.ToBoolean turns a null entry into false, a bool into itself and
                        // "true" in any case into true; any other string throws and ends the block
                        // here.
                        _vm.IsInvoiceWithAmountCurrency = Convert.ToBoolean(_vm.ModelDict["IsInvoiceWithAmountCurrency"]);
                        _vm.MerchantCategory = _vm.ModelDict["MerchantCategory"] as string;
                        _vm.MerchantCode = _vm.ModelDict["MerchantCode"] as string;
                        _vm.MerchantId = _vm.ModelDict["MerchantId"] as string;
                        _vm.MerchantName = _vm.ModelDict["MerchantName"] as string;
                        _vm.MerchantNameDisplay = _vm.ModelDict["MerchantNameDisplay"] as string;
                        _vm.MerchantFieldName = _vm.ModelDict["MerchantFieldName"] as string;
                        _vm.MerchantPrefix = _vm.ModelDict["MerchantPrefix"] as string;
                        _vm.MerchantImage = _vm.ModelDict["MerchantImage"] as ImageSource;
                        _vm.ValidationType = _vm.ModelDict["ValidationType"] as string;
                        // PopulateData reads these lowercase serviceLimitDB and dailyLimitDB
                        // members, which type 1 fills from ModelDict and type 2 from
                        // ServiceLimitDB and DailyLimitDB.
                        _vm.serviceLimitDB = _vm.ModelDict["serviceLimitDB"] as IList<BFDictionary<string, string>>;
                        _vm.dailyLimitDB = _vm.ModelDict["dailyLimitDB"] as BFDictionary<string, string>;                        
                        _vm.AccountName = _vm.ModelDict["AccountName"] as string;
                        _vm.BankName = _vm.ModelDict["BankName"] as string;
                        _vm.Frozen = _vm.ModelDict["Frozen"] as string;
                        _vm.Email = _vm.ModelDict["Email"] as string;
                        _vm.KYCStatus = _vm.ModelDict["KYCStatus"] as string;
                    }
                    catch { }
                    break;
                case ParameterConstants.CONSTRUCTOR_TYPE_2: // redirect from biller payer save template
                    try
                    {
                        ParsedResponse = _vm.ParsedResponse;
                        TransferPopUp.SelectedItemChange += GetCommissionAndEquivalentAmount;
                        CurrencyPopup.SelectedItemChange += GetCommissionAndEquivalentAmount;
                        constructorInvoke = true;
                        // The page field and the view model share the bundle, so PopulateData
                        // later calls populateForRepeat.
                        TransBundle = _vm.TransBundle;
                        _vm.HeaderText = _vm.TransBundle[ParameterConstants.PARAMATER_DecisionValue_2067];
                        // Read before the view model is replaced; it picks which BillerDB keys
                        // give the displayed merchant name and field name.
                        string defaultLanguage = AppUtility.DEVICE_CULTURE.TwoLetterISOLanguageName;
                        // A new view model replaces the injected one here; the page is bound to it
                        // below, so the form shows what the repeat fills in.
                        _vm = new VMWalletPayment(this.Navigation, this, _vm.TransBundle[ParameterConstants.PARAMATER_DecisionValue_2067])
                        {

                            //For Wallet
                            HeaderText = _vm.TransBundle[ParameterConstants.PARAMATER_DecisionValue_2067],
                            WalletProvider = _vm.TransBundle[ParameterConstants.PARAMATER_DecisionValue_2067],
                            WalletBeneficiaryName = _vm.TransBundle[ParameterConstants.PARAMATER_DecisionValue_1051],
                            WalletID = SharedBehaviour.walletID,
                            EWalletIdFromResponseMessage = _vm.TransBundle[ParameterConstants.PARAMATER_DecisionValue_2035],


                            //For Biller Payments
                            IsInvoiceWithAmountCurrency = _vm.TransBundle[ParameterConstants.PARAMATER_DecisionValue_1882].Equals(Convert.ToString((int)AllBillersFlag.BillWithAmountCurrency), StringComparison.InvariantCultureIgnoreCase) ? true : false,
                            MerchantCategory = _vm.TransBundle[ParameterConstants.PARAMATER_DecisionValue_1578],
                            MerchantCode = _vm.TransBundle[ParameterConstants.PARAMATER_DecisionValue_1579],
                            MerchantId = _vm.TransBundle[ParameterConstants.PARAMATER_DecisionValue_1126],
                            MerchantName = _vm.TransBundle[ParameterConstants.PARAMATER_DecisionValue_1125],
                            MerchantPrefix = _vm.TransBundle[ParameterConstants.PARAMATER_DecisionValue_1581],
                            ValidationType = _vm.TransBundle[ParameterConstants.PARAMATER_DecisionValue_1882],
                            serviceLimitDB = _vm.ServiceLimitDB, // daily limit attached with the service
                            dailyLimitDB = _vm.DailyLimitDB,
                            BillerDB = _vm.BillerDB, // the biller and template the lines below read
                            TransBundle = _vm.TransBundle,
                            MerchantImage = Utility.GetMerchantImageContent(Convert.ToString(_vm.BillerDB[ParameterConstants.PARAMATER_DecisionValue_2005])),


                            //For Account Payments
                            AccountName = _vm.TransBundle[ParameterConstants.PARAMATER_DecisionValue_1297],
                            BankName = _vm.TransBundle[ParameterConstants.PARAMATER_DecisionValue_1316],
                            Frozen = _vm.TransBundle[ParameterConstants.PARAMATER_DecisionValue_2083],
                            Email = _vm.TransBundle[ParameterConstants.PARAMATER_DecisionValue_1240],
                            KYCStatus = _vm.TransBundle[ParameterConstants.PARAMATER_DecisionValue_2277],
                        };
                        // Every _vm read inside the initializer sees the injected view model,
                        // because the field is reassigned only after the initializer finishes.
                        // ParsedResponse was already taken from the injected instance, and later
                        // code uses the page's copy.
                        BindingContext = _vm;
                        // A device language equal to En, Km or Zh reads its own pair of BillerDB
                        // keys; every other language uses the same keys as En.
                        switch (defaultLanguage)
                        {
                            case ParameterConstants.En:
                                _vm.MerchantNameDisplay = _vm.BillerDB[ParameterConstants.PARAMATER_DecisionValue_1125];
                                _vm.MerchantFieldName = _vm.BillerDB[ParameterConstants.PARAMATER_DecisionValue_2059];
                                break;
                            case ParameterConstants.Km:
                                _vm.MerchantNameDisplay = _vm.BillerDB[ParameterConstants.PARAMATER_DecisionValue_2046];
                                _vm.MerchantFieldName = _vm.BillerDB[ParameterConstants.PARAMATER_DecisionValue_2060];
                                break;
                            case ParameterConstants.Zh:
                                _vm.MerchantNameDisplay = _vm.BillerDB[ParameterConstants.PARAMATER_DecisionValue_2047];
                                _vm.MerchantFieldName = _vm.BillerDB[ParameterConstants.PARAMATER_DecisionValue_2061];
                                break;
                            default:
                                _vm.MerchantNameDisplay = _vm.BillerDB[ParameterConstants.PARAMATER_DecisionValue_1125];
                                _vm.MerchantFieldName = _vm.BillerDB[ParameterConstants.PARAMATER_DecisionValue_2059];
                                break;
                        }

                        // When the language-specific name or field name is null or empty, it falls
                        // back to the En key, so a missing translation still shows text.
                        if (string.IsNullOrEmpty(_vm.MerchantNameDisplay))
                        {
                            _vm.MerchantNameDisplay = _vm.BillerDB[ParameterConstants.PARAMATER_DecisionValue_1125];
                        }
                        if (string.IsNullOrEmpty(_vm.MerchantFieldName))
                        {
                            _vm.MerchantFieldName = _vm.BillerDB[ParameterConstants.PARAMATER_DecisionValue_2059];
                        }

                        // Seeds the currency selection from the bundle, with the same value as
                        // display text and option value.
                        _vm.CurrencyItemSelected = new PopupDropDownModel { OptionText = _vm.TransBundle[ParameterConstants.PARAMATER_DecisionValue_1043], OptionValue = _vm.TransBundle[ParameterConstants.PARAMATER_DecisionValue_1043] };
                    }
                    catch { }
                    break;

            }
        }
        // PopulateData works from the response handed over in navigation; GetAllFromAccount is
        // used when none came.
        if (ParsedResponse != null)
        {
            PopulateData();
        }
        else
        {
            GetAllFromAccount();
        }
        // Re-enables input and sets the button state; OnAppearing repeats both each time the page
        // shows.
        if (_vm != null)
        {
            _vm.IsInputTransparent = false;
            _vm.IsButtonEnable = ValidateForm();
        }
    }

    /// <summary>
    /// Recomputes input and button state on every appearance, then asks Android to resize the
    /// window for the soft keyboard; a null Application.Current skips that call.
    /// </summary>
    protected override void OnAppearing()
    {
        base.OnAppearing();
        _vm.IsInputTransparent = false;
        _vm.IsButtonEnable = ValidateForm();

        (Microsoft.Maui.Controls.Application.Current)?.On<Microsoft.Maui.Controls.PlatformConfiguration.Android>().UseWindowSoftInputModeAdjust(WindowSoftInputModeAdjust.Resize);
    }
    /// <summary>
    /// Hides the loader and posts the population work to the main thread; the async lambda can
    /// yield to its caller at the balance fetch. Nothing happens unless BindingContext is set.
    /// </summary>
    private void PopulateData()
    {
        AppUtility.BankflexUtilityImpl?.HideLoader();
        MainThread.BeginInvokeOnMainThread(async () =>
        {
            if (this.BindingContext != null)
            {
                // Back navigation handled by the view model is routed to this page's
                // ProcessBackPress.
                _vm.NavigationAction = ProcessBackPress;
                CalledFromFavorite();
                #region Frommap
                // Only accounts that also appear in the cached balance list are added, each as a
                // copy carrying that balance; when the cache is empty the balances are fetched
                // first.
                if (ParsedResponse.Any(x => ParameterConstants.CATEGORY_GROUP_CODE.Equals(x[ParameterConstants.PARAMATER_DecisionValue_1017])))
                {
                    // The balance list is fetched only when it has never been loaded; the loop
                    // re-checks it for null, so if the fetch leaves it null no account is added.
                    if (AppUtility.AccountBalanceResponseList == null)
                        await AppUtility.WebServiceManager.NativeMBGetAccountWithBalanceAsync();

                    foreach (var account in ParsedResponse.Where(x => ParameterConstants.CATEGORY_GROUP_CODE.Equals(x[ParameterConstants.PARAMATER_DecisionValue_1017])))
                    {
                        if (AppUtility.AccountBalanceResponseList != null &&
                            AppUtility.AccountBalanceResponseList.Any(x =>
                                ParameterConstants.CATEGORY_GROUP_CODE.Equals(x[ParameterConstants.PARAMATER_DecisionValue_1017]) &&
                                account[ParameterConstants.PARAMATER_DecisionValue_1031].Equals(x[ParameterConstants.PARAMATER_DecisionValue_1031]) &&
                                account[ParameterConstants.PARAMATER_DecisionValue_1039].Equals(x[ParameterConstants.PARAMATER_DecisionValue_1039]) &&
                                account[ParameterConstants.PARAMATER_DecisionValue_1033].Equals(x[ParameterConstants.PARAMATER_DecisionValue_1033])))
                        {
                            // First uses the same four-part predicate as the Any check above, so
                            // it finds the record Any just confirmed; only the 1584 entry of the
                            // new dictionary is overwritten.
                            BFDictionary<string, string> WithBalDB = new BFDictionary<string, string>(account);
                            WithBalDB[ParameterConstants.PARAMATER_DecisionValue_1584] = AppUtility.AccountBalanceResponseList
                                                                                        .First(x => ParameterConstants.CATEGORY_GROUP_CODE.Equals(x[ParameterConstants.PARAMATER_DecisionValue_1017]) &&
                                                                                            account[ParameterConstants.PARAMATER_DecisionValue_1031].Equals(x[ParameterConstants.PARAMATER_DecisionValue_1031]) &&
                                                                                            account[ParameterConstants.PARAMATER_DecisionValue_1039].Equals(x[ParameterConstants.PARAMATER_DecisionValue_1039]) &&
                                                                                            account[ParameterConstants.PARAMATER_DecisionValue_1033].Equals(x[ParameterConstants.PARAMATER_DecisionValue_1033]))[ParameterConstants.PARAMATER_DecisionValue_1584];
                            _vm.AllAccountList.Add(WithBalDB);
                        }
                    }
                }

                #endregion

                #region Balance

                // All balance-category records become the equivalent data bundle; when there are
                // none, EquivalentDataBundle keeps its previous value.
                if (ParsedResponse.Any(x => ParameterConstants.CATEGORY_BAL_CODE.Equals(x[ParameterConstants.PARAMATER_DecisionValue_1017])))
                {
                    _vm.EquivalentDataBundle = ParsedResponse.Where(x => ParameterConstants.CATEGORY_BAL_CODE.Equals(x[ParameterConstants.PARAMATER_DecisionValue_1017])).ToList();
                }

                #endregion

                #region Peredecessor
                // get from account dropdown model
                _vm.FromAccountList = AppUtility.CreateFromAccountDropDownModel(ParsedResponse);


                // A null or empty source list goes to the zero-balance branch and skips everything
                // below, including handler wiring and repeat filling.
                if (_vm.FromAccountList != null && _vm.FromAccountList.Count > 0)
                {
                    // get currency list
                    _vm.currencyList.Clear();
                    // The list is cleared first, so a second pass does not duplicate currencies.
                    if (ParsedResponse.Any(x => ParameterConstants.CATEGORY_CURR_CODE.Equals(x[ParameterConstants.PARAMATER_DecisionValue_1017])))
                    {
                        foreach (var request in ParsedResponse.Where(x => ParameterConstants.CATEGORY_CURR_CODE.Equals(x[ParameterConstants.PARAMATER_DecisionValue_1017])))
                        {
                            _vm.currencyList.Add(Convert.ToString(request[ParameterConstants.PARAMATER_DecisionValue_1043]));
                        }
                    }

                    // available limit
                    if (ParsedResponse.Any(x => ParameterConstants.CATEGORY_CODE.Equals(x[ParameterConstants.PARAMATER_DecisionValue_1017])))
                    {
                        foreach (var line in ParsedResponse.Where(x => ParameterConstants.CATEGORY_CODE.Equals(x[ParameterConstants.PARAMATER_DecisionValue_1017])))
                        {
                            // Each matching record overwrites baseCurrency, so the last one
                            // decides; records holding "A" then "B" leave "B".
                            baseCurrency = Convert.ToString(line[ParameterConstants.PARAMATER_DecisionValue_1192]);
                        }
                    }
                    #region Charge Indicator
                    if (ParsedResponse.Any(x => ParameterConstants.PARAMATER_GROUP_CODE.Equals(x[ParameterConstants.PARAMATER_DecisionValue_1017])))
                    {
                        foreach (var line in ParsedResponse.Where(x => ParameterConstants.PARAMATER_GROUP_CODE.Equals(x[ParameterConstants.PARAMATER_DecisionValue_1017])))
                        {
                            // Also last-wins: only exactly "Y" gives true, so "y", an empty value
                            // or null gives false.
                            feeIndicator = (String.IsNullOrEmpty(Convert.ToString(line[ParameterConstants.PARAMATER_DecisionValue_2024])) || !Convert.ToString(line[ParameterConstants.PARAMATER_DecisionValue_2024]).Equals("Y")) ? false : true;
                        }
                    }
                    #endregion
                    // When dailyLimitDB is missing (the repeat's "114" not supplied) or empty,
                    // IsDailyLimitApplicable keeps its earlier value.
                    if (_vm.dailyLimitDB?.Count > 0)
                    {
                        // A present flag equal to DailyLimitServiceSwitchFlagY turns the limit on
                        // and any other value turns it off; the comparison is case-sensitive.
                        if (Convert.ToString(_vm.dailyLimitDB[ParameterConstants.PARAMATER_DecisionValue_1635]).Equals(ParameterConstants.DailyLimitServiceSwitchFlagY))
                        {
                            _vm.IsDailyLimitApplicable = true;
                        }
                        else
                        {
                            _vm.IsDailyLimitApplicable = false;
                        }
                    }
                    if (_vm.IsDailyLimitApplicable)
                    {
                        if (_vm.serviceLimitDB != null && _vm.serviceLimitDB.Count > 0)
                        {
                            foreach (var line in _vm.serviceLimitDB)
                            {
                                string lineitemInside = line[ParameterConstants.PARAMATER_DecisionValue_1253];
                                // Keeps the text after the first HYPEN, trimmed, and compares it
                                // with MerchantId; without HYPEN, IndexOf gives -1 and
                                // Substring(0) keeps the whole text. If HYPEN were "-", "SVC - 42"
                                // would give "42".
                                string code = lineitemInside.Substring(lineitemInside.IndexOf(ParameterConstants.HYPEN) + 1).Trim();
                                if (code.Equals(Convert.ToString(_vm.MerchantId)))
                                {
                                    // "{0:N}" adds group separators and the current culture's
                                    // default decimals, so 1500 becomes "1,500.00" under en-US;
                                    // the loop stops at the first matching service.
                                    _vm.ServiceLimit = string.Format("{0:N}", AppUtility.TryCastToDecimal(line[ParameterConstants.PARAMATER_DecisionValue_1310])) + " " + baseCurrency;

                                    //show only specific service limit value 
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        _vm.IsDailyLimitApplicable = false;
                    }
                    // Populate receives the full response after the lists, currency and limit
                    // fields above have been set.
                    Populate(ParsedResponse);
                    // core controls
                    if (!_isInitialised)
                    {
                        _isInitialised = true;
                    }
                    // These handlers are added on every PopulateData pass that finds source
                    // accounts.
                    ddlTransferFrom.textChanged += DdlFrom_textChanged;
                    txtNote.textChanged += TxtNote_textChanged;

                    //this is used when page navigation is being called from repeate button
                    if (constructorInvoke)
                    {
                        // Each inner CustomEntry is found by name inside its control, and a
                        // control without that child is skipped. The currency, source and note
                        // entries get an empty-entry behaviour, and the amount entry gets the
                        // decimal-places behaviour.
                        CustomEntry customEntrybj = ddlTransferCurrency.FindByName(ParameterConstants.CustomDropdown) as CustomEntry;
                        if (customEntrybj != null)
                        {
                            customEntrybj.Behaviors.Add(new EmptyEntryBehaviorNew());
                        }

                        customEntrybj = (txtDebitAmount.FindByName(ParameterConstants.CustomAmount) as CustomEntry);
                        if (customEntrybj != null)
                        {
                            var amnountWithDecimal = new AmountWithDecimalPlacesBehaviorNew();
                            customEntrybj.Behaviors.Add(amnountWithDecimal);
                        }

                        customEntrybj = (ddlTransferFrom.FindByName(ParameterConstants.CustomDropdown) as CustomEntry);
                        if (customEntrybj != null)
                        {
                            // The inner source entry is hidden while no source account text is
                            // selected.
                            if (string.IsNullOrEmpty(_vm.TransferFromItemSelected.OptionText))
                            {
                                customEntrybj.IsVisible = false;
                            }
                            customEntrybj.Behaviors.Add(new EmptyEntryBehaviorNew());
                        }

                        customEntrybj = (txtNote.FindByName(ParameterConstants.CustomText) as CustomEntry);
                        if (customEntrybj != null)
                        {
                            customEntrybj.Behaviors.Add(new EmptyEntryBehaviorNew());
                        }
                        // Clearing the flag stops a later pass from attaching the same behaviours
                        // again until IntiliazeUi sets it once more.
                        constructorInvoke = false;
                    }
                    ddlTransferCurrency.textChanged += DdlTransCurrency_textChanged;
                    // Only the constructor type 2 path leaves TransBundle set, so only a repeat
                    // fills the fields from the bundle.
                    if (TransBundle != null)
                    {
                        populateForRepeat();
                    }
                }
                else
                {
                    // Reached when CreateFromAccountDropDownModel yields no accounts; the page
                    // itself is passed to the zero-balance handler.
                    Utility.ShowZeroBalanceAccount(this);
                }
                #endregion
            }
        });
    }
}
