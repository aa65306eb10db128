/*
 * Shows the details of one account and runs its menu actions: main account, visibility, statement
 * download, QR code and notification muting. Shell navigation hands in the account summary, a
 * parsed response and menu settings through ApplyQueryAttributes. On the first load it calls
 * InitializeUIElement, which wires the menu events, copies the summary into the view model and
 * starts the overdraft request. That method also parses the response and builds the QR payload.
 * The async handlers send requests through the web service manager and apply their results to the
 * view model on the main thread, with _mas as the summary they share.
 */
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.ViewModel.Account;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared;
using LorvaVel.Shared.CustomEventArgs;
using LorvaVel.Shared.Resources;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using System.Collections.ObjectModel;
using System.Linq;
using Microsoft.Maui.ApplicationModel;
using System.Text;
using LorvaVel.Corporate;

namespace LorvaVel.Corporate.Views.Account;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class AccountDetails : ContentPage, IQueryAttributable
{
	/// <summary>
	/// Set only when query key "2" holds a list of this type, and later passed to
	/// ParseResponseToPopulateScreen.
	/// </summary>
	public IList<BFDictionary<string, string>> ParsedResponse { get; private set;}
	/// <summary>
	/// Copied to comingFrom and vm.CallFrom; the value "FD" changes what back navigation does.
	/// </summary>
	public string? from { get; private set; }
	/// <summary>
	/// Summary from query key "141"; InitializeUIElement copies it into _mas.
	/// </summary>
	public ModelAccountSummary lstView { get; private set; }
	/// <summary>
	/// Its key "1925" supplies the visible operational account count; without these settings the
	/// count defaults to 2.
	/// </summary>
	public BFDictionary<string, string> menuSettings { get; private set; }

	private List<OperationalTransactionList> Alllist = new List<OperationalTransactionList>();
	private List<OperationalTransactionList> transactionItemList = new List<OperationalTransactionList>();
	private List<OperationalTransactionList> INlist = new List<OperationalTransactionList>();
	private List<OperationalTransactionList> Outlist = new List<OperationalTransactionList>();
	private List<OperationalTransactionList> LazyOperationalTransactionList = new List<OperationalTransactionList>();
	private List<OperationalTransactionList> LazyRemaining = new List<OperationalTransactionList>();
	private OperationalTransactionList newList = new OperationalTransactionList();
	private IList<BFDictionary<string, string>> oldtdb = new List<BFDictionary<string, string>>();
	/// <summary>
	/// Holds the first overdraft response row whose "1017" is "128", and is replaced on each
	/// successful response.
	/// </summary>
	private BFDictionary<string, string> _ema = new();
	private string comingFrom = string.Empty;
    /// <summary>
    /// Expected as comma-separated name:value pairs; the QR payload is built only when this is
    /// non-empty.
    /// </summary>
    private string accountDetailsQRCodeStaticFields = string.Empty;
    internal bool _isInitialised = false;
    private string _downloadFileName = string.Empty;
    private string _downloadFileContent = string.Empty;

    private Corporate.ViewModel.Account.AccountDetailsViewModel vm;
    private bool isTransactionRunning = false;
	transactionModel selectedItem = new transactionModel();
	/// <summary>
	/// Stays null until a summary arrives, and PopulateOverDraftDetails sends nothing while it is
	/// null.
	/// </summary>
	private ModelAccountSummary _mas = null;
	private int pageId = 1;
    private int _lastItemIndex;

    /// <summary>
    /// Setting vm.ContentPage gives the view model a reference back to this page.
    /// </summary>
    public AccountDetails(AccountDetailsViewModel _vm)
    {
        InitializeComponent();
        vm = _vm;
        vm.RemoveSafeAreaInset(this);
        vm.ContentPage = this;
        this.BindingContext = vm;
    }

    /// <summary>
    /// The vm.IsLoadedFirstTime guard reads the attributes and initializes only once per view
    /// model, while the status bar colour is reset on every call.
    /// </summary>
    public void ApplyQueryAttributes(IDictionary<string, object> query)
	{
        if (!vm.IsLoadedFirstTime)
        {
            if (query != null)
            {
                // Each key is taken only when its value has the expected type; otherwise the
                // property keeps its previous value.
                if (query.ContainsKey("2")
                && query["2"] is IList<BFDictionary<string, string>>
                )
                {
                    ParsedResponse = query["2"] as IList<BFDictionary<string, string>>;
                }
                if (query.ContainsKey("45")
                    && query["45"] is string
                    )
                {
                    from = query["45"] as string;
                }
                if (query.ContainsKey("43")
                    && query["43"] is BFDictionary<string, string>)
                {
                    menuSettings = query["43"] as BFDictionary<string, string>;
                }

                if (query.ContainsKey("141")
                    && query["141"] is ModelAccountSummary)
                {
                    lstView = query["141"] as ModelAccountSummary;
                }
            }

            // Runs even when query is null, in which case the null properties skip most branches
            // of the setup.
            this.InitializeUIElement();
            // Set after setup so that later calls skip the event wiring, which uses += and would
            // otherwise attach each handler again.
            vm.IsLoadedFirstTime = true;
            AppUtility.BankflexUtilityImpl.HideLoader();
        }
        RestoreOriginalStatusBarColor();
    }

    private void RestoreOriginalStatusBarColor()
    {
        try
        {
            // A missing "lipstick" key or a non-Color value throws, and the empty catch leaves the
            // current colour unchanged.
            statusBar.StatusBarColor = (Microsoft.Maui.Graphics.Color)AppUtility.MergedDictionaries["Colors"]["lipstick"];
        }
        catch { }
    }

    public void InitializeUIElement()
    {
        this.Menuoption.SetMainAccount += SetUpMainAccount;
        this.Menuoption.SetVisibility += setUpVisibility;
        this.Menuoption.DownloadStatement += DownloadAccountStatement;
        this.Menuoption.UnmuteNotify += MuteUnmuteNotification;
        this.AccountStatementPopUp.OnDownloadCancel += CancelDownload_Tapped;
        this.AccountStatementPopUp.OnDownloadTapped += DownloadStatement_Tapped;
        comingFrom = from;

        // Writes into shared app styles, so the "all" tab appears active and both the in and out
        // tabs inactive wherever these keys are used.
        AppUtility.MergedDictionaries["Styles"]["Switchable_Tab_Style_all"] = AppUtility.MergedDictionaries["Styles"]["Active_Tab"];
        AppUtility.MergedDictionaries["Styles"]["Switchable_Tab_Style_bal_in"] = AppUtility.MergedDictionaries["Styles"]["Inactive_Tab"];
        AppUtility.MergedDictionaries["Styles"]["Switchable_Tab_Style_bal_out"] = AppUtility.MergedDictionaries["Styles"]["Inactive_Tab"];

        vm.CallFrom = comingFrom;

        if (lstView != null)
        {
            _mas = lstView;
            PopulateModelFromAccountSummary();
        }

        // This is a fire-and-forget async call that reads _mas.AccountNumber. It runs even when
        // lstView was null, in which case _mas is null and the call returns without a request.
        PopulateOverDraftDetails();

        if (ParsedResponse != null)
        {
            // Cleared before parsing so rows from an earlier response do not mix with the new
            // ones.
            oldtdb.Clear();
            ParseResponseToPopulateScreen(ParsedResponse);
        }

        // Back navigation from the view model is routed to ProcessBackNavigation.
        vm.NavigationAction = new Action(ProcessBackNavigation);
        IDictionary<string, string> keyValuePairs = new Dictionary<string, string>();

        string data = accountDetailsQRCodeStaticFields;
        if (!string.IsNullOrEmpty(data))
        {
            // For example "country_code:XX" adds the key country_code with the value XX; a
            // repeated name makes Add throw, and each of the five names read below must be
            // present.
            string[] subStrings = data.Split(',');
            foreach (var substring in subStrings)
            {
                keyValuePairs.Add(substring.Split(':')[0], substring.Split(':')[1]);
            }

            string payload_format_indicator = keyValuePairs["payload_format_indicator"];
            string point_of_initiation_method = keyValuePairs["point_of_initiation_method"];
            string merchant_category_code = keyValuePairs["merchant_category_code"];
            string country_code = keyValuePairs["country_code"];
            string merchant_city = keyValuePairs["merchant_city"];

            // The account number plus the suffix forms this value, which is also written under tag
            // "35" below.
            string national_payment_transfer = ("35" + _mas.AccountNumber + AppUtility.QRAccountNumberSuffice);
            string merchant_name = _mas.AccountName;
            string transaction_currency = _mas.CurrencyCode;

            StringBuilder strCreate = new StringBuilder();
            // Each field is a tag, a two-digit length and the value; a 4-character value under tag
            // "00" gives "00" + "04" + value.
            strCreate.Append("00" + (payload_format_indicator.Length).ToString("00") + payload_format_indicator);
            strCreate.Append("01" + (point_of_initiation_method.Length).ToString("00") + point_of_initiation_method);
            strCreate.Append("35" + (national_payment_transfer.Length).ToString("00") + national_payment_transfer);
            strCreate.Append("52" + (merchant_category_code.Length).ToString("00") + merchant_category_code);
            strCreate.Append("53" + (transaction_currency.Length).ToString("00") + transaction_currency);
            strCreate.Append("58" + (country_code.Length).ToString("00") + country_code);
            strCreate.Append("59" + (merchant_name.Length).ToString("00") + merchant_name);
            strCreate.Append("60" + (merchant_city.Length).ToString("00") + merchant_city);

            // Tag "63" with length "04" is appended before computing the checksum, so the CRC
            // covers its own header; the CRC is stored in the model and not appended to strCreate.
            strCreate.Append("6304");

            string crc = AppUtility.GenerateCRC(strCreate);

            QRDataItemModel qrcode = new()
            {
                PAYLOAD_FORMAT_INDICATOR = payload_format_indicator,
                POINT_OF_INITIATION_METHOD = point_of_initiation_method,
                NATIONAL_PAYMENT_TRANSFER = national_payment_transfer,
                MERCHANT_CATEGORY_CODE = merchant_category_code,
                TRANSACTION_CURRENCY = transaction_currency,
                COUNTRY_CODE = country_code,
                MERCHANT_NAME = merchant_name,
                MERCHANT_CITY = merchant_city,
                CRC = crc,
                AccountNumber = _mas.AccountNumber
            };

            vm.QRDataItems = qrcode;
        }
        // Assigned even when no QR was built, so the menu gets whatever vm.QRDataItems already
        // held.
        Menuoption.QRDataText = vm.QRDataItems;
        vm.VisibleOperationalAccounts = (menuSettings != null) ? Convert.ToInt32(menuSettings["1925"]) : 2;
        // The menu and its blur overlay start hidden.
        Menuoption.IsVisible = false;
        blurbackground.IsVisible = false;
        _isInitialised = true;
        AppUtility.BankflexUtilityImpl?.HideProgressBarAfterDelay();
    }

    /// <summary>
    /// Shows the loader and returns at the await; NativeMBGetOverDraftAccountDetailsCompleted
    /// handles the response.
    /// </summary>
    private async void PopulateOverDraftDetails()
    {
        if (_mas == null)
            return;
        AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
        ObservableCollection<Dictionary<string, string>> param = new();
        Dictionary<string, string> requestDictionary = new();
        requestDictionary.Add("1017", "62");
        requestDictionary.Add("1031", _mas.AccountNumber);
        param.Add(requestDictionary);

        NativeMBGetOverDraftAccountDetailsCompleted(await AppUtility.WebServiceManager.NativeMBGetOverDraftAccountDetailsAsync(param));
    }

    /// <summary>
    /// CheckForException receives this page along with the response; only the "128" row from a
    /// response without an exception is applied.
    /// </summary>
    public void NativeMBGetOverDraftAccountDetailsCompleted(IList<BFDictionary<string, string>> rsList)
    {
        var parsedResponse = rsList;
        var nonException = Utility.CheckForException(parsedResponse, this);
        if (nonException)
        {
            if (parsedResponse.Any(x => "128".Equals(x["1017"])))
            {
                // The _ema updates and the bound view model properties are set on the main thread.
                MainThread.BeginInvokeOnMainThread(() => 
                { 
                    _ema = parsedResponse.Where(x => "128".Equals(x["1017"])).FirstOrDefault();
                    // Copies the "1297" value under key "1435" in the same row.
                    _ema.Add("1435", _ema["1297"]);
                    vm.OverdraftIndicator = "Y".Equals(_ema["1586"]);
                    // Blocked is true only when "2451" is non-empty and converts to a non-zero
                    // number, so "0" gives false.
                    vm.BlockedTransactionIndicator = !string.IsNullOrEmpty(_ema["2451"]) && AppUtility.TryCastToDouble(_ema["2451"]) != 0;
                    if (vm.BlockedTransactionIndicator)
                    {
                        // Records the blocked amount and currency on the shared summary object.
                        _mas.BlockedBalance = _ema["2451"];
                        _mas.BlockedCurrency = _ema["1043"];
                    }

                    AppUtility.BankflexUtilityImpl?.HideLoader();
                });
            }
        }
        else
        {
            AppUtility.BankflexUtilityImpl?.HideLoader();
        }
    }


    /// <summary>
    /// Copies the summary's flags and amounts into the view model and switches the two menu labels
    /// to match the hidden and muted state.
    /// </summary>
    void PopulateModelFromAccountSummary()
    {
        if (_mas != null) 
        {
            vm.IsMainAccount = _mas.IsMainAccount;
            vm.OverdraftIndicator = _mas.overdraftIndicator;
            vm.IsHiddenAccount = _mas.IsAccountHidden;
            vm.IsMuteNotificationOptionVisible = _mas.isMuteNotificationOptionVisble;
            vm.IsHiddenAccountVisible = _mas.isHiddenAccountOptionVisble;
            vm.IsMainAccountVisible = _mas.isMainAccountOptionVisible;
            vm.IsAcctStatementOptionVisible = _mas.isAccountStatementOptionVisble;
            vm.IsAcctQrOptionVisible = _mas.isAccountQrOptionVisble;
            vm.ProductName = _mas.ProductName;
            (Menuoption.FindByName("UnhideAccount") as Label).Text = vm.IsHiddenAccount ? BankFlexResx.label_unhide_account : BankFlexResx.label_hide_account;
            vm.AvailableBalanceWithoutFormatting = _mas.Amount;
            // AvailableBalace shows _mas.Amount, while AccountBalance below shows
            // _mas.AvailableLimit, both formatted for the account currency.
            vm.AvailableBalace = AppUtility.ConvertAmountToCurrencySpecific(_mas.Amount, _mas.Currency, false, true, false);
            vm.AccountCurrency = _mas.Currency;
            vm.AccountBalance = AppUtility.ConvertAmountToCurrencySpecific(_mas.AvailableLimit, _mas.Currency, false, true, false);
            vm.AccountNumber = _mas.AccountNumber;
            vm.IsNotificationMuted = _mas.isNotificationMuted;
            (Menuoption.FindByName("UnmuteNotification") as Label).Text = vm.IsNotificationMuted? BankFlexResx.label_turn_on_notification : BankFlexResx.label_turn_off_notification;
        }
    }

    /// <summary>
    /// Does nothing while AppUtility.ServiceRequestedBeforeActualLogOn is set.
    /// </summary>
    void ProcessBackNavigation()
    {
        if (AppUtility.ServiceRequestedBeforeActualLogOn == null)
        {
            // When the caller was "FD", the account service is called with a loader instead of
            // going back.
            if ("FD".Equals(vm.CallFrom))
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
                    AppUtility.ServiceImpl?.CallAccountService(null, true);
                });
            }
            else
            {
                vm.goBack();
            }
        }
    }

    /// <summary>
    /// Closes the menu on the main thread, then sends the opposite of the current mute state.
    /// </summary>
    private async void MuteUnmuteNotification()
    {
        MainThread.BeginInvokeOnMainThread(() =>
        {
            Menuoption.IsVisible = false;
            blurbackground.IsVisible = false;

            AppUtility.BankflexUtilityImpl?.HideLoader();
        });

        AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
        ObservableCollection<Dictionary<string, string>> param = new();
        Dictionary<string, string> requestDictionary = new();
        requestDictionary.Add("1017", "62");
        requestDictionary.Add("1031", vm.AccountNumber);
        requestDictionary.Add("1043", vm.AccountCurrency);
        // Sends "N" when notifications are currently muted and "Y" otherwise.
        requestDictionary.Add("1870", vm.IsNotificationMuted? "N" : "Y");
        param.Add(requestDictionary);

        NativeMBSetNotificationStateCompleted(await AppUtility.WebServiceManager.NativeMBSetNotificationStateAsync(param));
    }

    /// <summary>
    /// The loader is hidden before the response is checked, and only a row whose "1017" is "101"
    /// counts as success.
    /// </summary>
    public void NativeMBSetNotificationStateCompleted(IList<BFDictionary<string, string>> rsList)
    {
        var parsedResponse = rsList;
        AppUtility.BankflexUtilityImpl?.HideLoader();
        var nonException = Utility.CheckForException(parsedResponse, this);
        if (nonException)
        {
            if (parsedResponse.Any(x => "101".Equals(x["1017"])))
            {
                // Marks the view model for refresh, and the app property written below marks the
                // account data for other screens.
                vm.refreshedSetAsMainAccountClicked = true;
                var navStackCount = this.Navigation.NavigationStack.Count;
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    AppUtility.BankflexUtilityImpl?.HideLoader();
                    // update the value - to be used in other screen
                    (AppUtility.GetDatabaseAsync().Result).CheckAndCreateOrUpdateAppProperty("ACCOUNT_DETAIL_REFRESH_DATA",
                        "1");
                    // Reloads the accounts through the account service after the state change.
                    AppUtility.ServiceImpl?.AccountCallAccountService();
                }); 
            }
        }
    }
}
