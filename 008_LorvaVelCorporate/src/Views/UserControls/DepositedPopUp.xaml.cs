/*
 * Shows a deposit-completion page that takes its texts and a result record from Shell navigation
 * query parameters, then fetches that account's recent transactions in the background. The view
 * model's IsLoadedFirstTime flag, set in OnNavigatedTo, gates ApplyQueryAttributes, so copying the
 * query and starting the request happen only while it is false. The fetched list is kept in
 * transBundle and later passed on, together with an account-details record, when the account
 * details screen is opened. The button marks the completion in the app property store and hands
 * off to the account service. Tapping the gray backdrop goes home, and the hardware back button is
 * swallowed.
 */
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.ViewModel;
using LorvaVel.Corporate.Common;


using LorvaVel.Shared;
using LorvaVel.Shared.Resources;
using LorvaVel.Corporate.ViewModel.BankFlexModalPopup;
using System.Collections.ObjectModel;


namespace LorvaVel.Corporate.Views.UserControls;

using LorvaVel.Corporate.Models;
using LorvaVel.Shared;

public partial class DepositedPopup : ContentPage, IQueryAttributable
{
    /// <summary>
    /// Injected view model, shared by every handler; its result record, keyed by numeric strings,
    /// supplies the account number ("1031") for both service requests.
    /// </summary>
    DepositPopUpViewModel vm;

    /// <summary>
    /// First record with "1017" equal to "44" from the account-details response; it feeds most
    /// fields of the summary pushed to the details screen.
    /// </summary>
    private BFDictionary<string, string> _accountDetail;

    /// <summary>
    /// First transactions-response record whose "1017" is "29", or null when the response has none.
    /// </summary>
    private BFDictionary<string, string> abDB;
    /// <summary>
    /// Whole transactions response, forwarded unchanged to PushOpenAccountDetails.
    /// </summary>
    private IList<BFDictionary<string, string>> transBundle;
    /// <summary>
    /// Backing field for IsOpenFD; it starts true.
    /// </summary>
    bool _isopenfd = true;
    /// <summary>
    /// Wires the injected view model to this page before making it the binding context, so XAML
    /// bindings resolve against a view model that already holds this page.
    /// </summary>
    public DepositedPopup(DepositPopUpViewModel _vm)
    {
        InitializeComponent();
        vm = _vm;
        vm.RemoveSafeAreaInset(this);
        vm.ContentPage = this;
        BindingContext = vm;
    }

    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        // Skipped once OnNavigatedTo has set IsLoadedFirstTime, so a repeated query does not
        // overwrite the texts or start another request.
        if (!vm.IsLoadedFirstTime)
        {
            if (query != null)
            {
                if (query.ContainsKey("2"))
                {
                    // Only a BFDictionary under "2" replaces vm.result; otherwise vm.result keeps
                    // its earlier value, which getAccountDetail still reads "1031" from.
                    if (query["2"] is BFDictionary<string, string>)
                    {
                        vm.result = query["2"] as BFDictionary<string, string>;
                    }
                }
                // The texts the opening page hands over, under the keys NavigationParamConstants names after these properties.
                foreach (var (key, property) in new[] { ("174", PopupHeaderTextProperty), ("175", BottomTextProperty), ("176", ButtonTextProperty),
                             ("180", _term), ("181", _maturityDate), ("183", DisplayHeaderProperty), ("32", _amount) })
                {
                    // A missing key or a non-string value leaves the property at its default; for
                    // example, ButtonText keeps the label_view_dep_dtls resource text.
                    if (query.TryGetValue(key, out var text) && text is string)
                    {
                        SetValue(property, text);
                    }
                }
                // The pattern match accepts only a boxed bool, so any other value under "178"
                // leaves IsMaturity unchanged.
                if (query.TryGetValue("178", out var isMaturity) && isMaturity is bool maturity)
                {
                    IsMaturity = maturity;
                }

            }

            // Runs even when query is null, so the transaction request depends on vm.result
            // already holding "1031".
            InitializeUIElement();
        }

    }

    protected override void OnNavigatedTo(NavigatedToEventArgs args)
    {
        base.OnNavigatedTo(args);
        if (!vm.IsLoadedFirstTime)
        {
            // Set here rather than in ApplyQueryAttributes, which is what closes the gate for
            // later query calls.
            vm.IsLoadedFirstTime = true;
            AppUtility.BankflexUtilityImpl.HideLoader();
        }

    }

    public void InitializeUIElement()
    {
        getAccountDetail();
    }

    /// <summary>
    /// Returning true marks the press as handled, so the page is not popped; the user leaves
    /// through the button or the backdrop tap.
    /// </summary>
    protected override bool OnBackButtonPressed()
    {

        return true;
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
        AppUtility.BankflexUtilityImpl?.HideLoader();
    }

    /// <summary>
    /// Every bindable property here is OneWay and owned by this page; the XAML binds to them, and
    /// ApplyQueryAttributes fills several of them through SetValue.
    /// </summary>
    public static readonly BindableProperty BlurImageProperty =
      BindableProperty.Create(nameof(BlurImage), typeof(bool), typeof(DepositedPopup), false, BindingMode.OneWay);

    public static readonly BindableProperty BGColorProperty =
            BindableProperty.Create(nameof(BGColor), typeof(Microsoft.Maui.Graphics.Color), typeof(DepositedPopup), null, BindingMode.OneWay);

    public static readonly BindableProperty ImgBArProperty =
                BindableProperty.Create(nameof(ImgBAr), typeof(byte[]), typeof(DepositedPopup), null, BindingMode.OneWay);

    public static readonly BindableProperty PopupHeaderTextProperty =
            BindableProperty.Create(nameof(PopupHeaderText), typeof(string), typeof(DepositedPopup), string.Empty, BindingMode.OneWay);

    /// <summary>
    /// The _amount, _term and _maturityDate fields back Amount, Term and MaturityDate and are
    /// filled from query keys "32", "180" and "181".
    /// </summary>
    public static readonly BindableProperty _amount =
            BindableProperty.Create(nameof(Amount), typeof(string), typeof(DepositedPopup), string.Empty, BindingMode.OneWay);

    public static readonly BindableProperty _term =
            BindableProperty.Create(nameof(Term), typeof(string), typeof(DepositedPopup), string.Empty, BindingMode.OneWay);

    public static readonly BindableProperty _maturityDate =
            BindableProperty.Create(nameof(MaturityDate), typeof(string), typeof(DepositedPopup), string.Empty, BindingMode.OneWay);


    public static readonly BindableProperty PopupSubTextProperty =
             BindableProperty.Create(nameof(PopupSubText), typeof(string), typeof(DepositedPopup), string.Empty, BindingMode.OneWay);

    public static readonly BindableProperty PopupRefTextProperty =
             BindableProperty.Create(nameof(PopupRefText), typeof(string), typeof(DepositedPopup), string.Empty, BindingMode.OneWay);

    public static readonly BindableProperty PopupIconProperty =
             BindableProperty.Create(nameof(PopupIcon), typeof(ImageSource), typeof(DepositedPopup), null, BindingMode.OneWay);
    public static readonly BindableProperty DisplayHeaderProperty =
            BindableProperty.Create(nameof(DisplayHeader), typeof(string), typeof(DepositedPopup), null, BindingMode.OneWay);

    public static readonly BindableProperty BottomTextProperty =
            BindableProperty.Create(nameof(BottomText), typeof(string), typeof(DepositedPopup), null, BindingMode.OneWay);

    public static readonly BindableProperty IsMaturityProperty =
            BindableProperty.Create(nameof(IsMaturity), typeof(bool), typeof(DepositedPopup), null, BindingMode.OneWay);

    public static readonly BindableProperty BackgroundImageProperty =
            BindableProperty.Create(nameof(BackgroundImage), typeof(ImageSource), typeof(DepositedPopup), null, BindingMode.OneWay);

    public static readonly BindableProperty BadgeImageProperty =
            BindableProperty.Create(nameof(BadgeIcon), typeof(ImageSource), typeof(DepositedPopup), null, BindingMode.OneWay);

    /// <summary>
    /// The default comes from the resource file, so the button shows that label unless key "176"
    /// supplies a string.
    /// </summary>
    public static readonly BindableProperty ButtonTextProperty =
            BindableProperty.Create(nameof(ButtonText), typeof(string), typeof(DepositedPopup), defaultValue: BankFlexResx.label_view_dep_dtls, BindingMode.OneWay);

    #region -- Public properties --

    public bool BlurImage
    {
        get { return (bool)GetValue(BlurImageProperty); }
        set { SetValue(BlurImageProperty, value); }
    }

    public Microsoft.Maui.Graphics.Color BGColor
    {
        get { return (Microsoft.Maui.Graphics.Color)GetValue(BGColorProperty); }
        set { SetValue(BGColorProperty, value); }
    }

    public byte[] ImgBAr
    {
        get { return (byte[])GetValue(ImgBArProperty); }
        set { SetValue(ImgBArProperty, value); }
    }

    public string PopupHeaderText
    {
        get { return (string)GetValue(PopupHeaderTextProperty); }
        set { SetValue(PopupHeaderTextProperty, value); }
    }

    public string Amount
    {
        get { return (string)GetValue(_amount); }
        set { SetValue(_amount, value); }
    }

    public string Term
    {
        get { return (string)GetValue(_term); }
        set { SetValue(_term, value); }
    }
    public string MaturityDate
    {
        get { return (string)GetValue(_maturityDate); }
        set { SetValue(_maturityDate, value); }
    }

    public string PopupSubText
    {
        get { return (string)GetValue(PopupSubTextProperty); }
        set { SetValue(PopupSubTextProperty, value); }
    }
    public string PopupRefText
    {
        get { return (string)GetValue(PopupRefTextProperty); }
        set { SetValue(PopupRefTextProperty, value); }
    }

    public ImageSource PopupIcon
    {
        get { return (ImageSource)GetValue(PopupIconProperty); }
        set { SetValue(PopupIconProperty, value); }
    }

    public string DisplayHeader
    {
        get { return (string)GetValue(DisplayHeaderProperty); }
        set { SetValue(DisplayHeaderProperty, value); }
    }

    public string BottomText
    {
        get { return (string)GetValue(BottomTextProperty); }
        set { SetValue(BottomTextProperty, value); }
    }

    public bool IsMaturity
    {
        get { return (bool)GetValue(IsMaturityProperty); }
        set { SetValue(IsMaturityProperty, value); }
    }

    public ImageSource BackgroundImage
    {
        get { return (ImageSource)GetValue(BackgroundImageProperty); }
        set { SetValue(BackgroundImageProperty, value); }
    }

    public ImageSource BadgeIcon
    {
        get { return (ImageSource)GetValue(BadgeImageProperty); }
        set { SetValue(BadgeImageProperty, value); }
    }

    public string ButtonText
    {
        get { return (string)GetValue(ButtonTextProperty); }
        set { SetValue(ButtonTextProperty, value); }
    }
    #endregion
    #region--Methods--

    /// <summary>
    /// Leaves the popup by going to the home screen instead of popping back.
    /// </summary>
    private void AbsoluteLayoutGrayTapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        AppUtility.BankflexUtilityImpl?.NavigateToHome();
    }

    private void FrameTapGestureRecognizer_Tapped(object sender, EventArgs e)
    {

    }

    /// <summary>
    /// Raises PropertyChanged on each set, so any binding to IsOpenFD updates.
    /// </summary>
    public bool IsOpenFD
    {
        get => _isopenfd; set
        {
            _isopenfd = value;

            OnPropertyChanged(nameof(IsOpenFD));
        }
    }

    private void Button_Clicked(object sender, EventArgs e)
    {
        // Continues only when ShouldBounce returns true for this button's Id, which keeps rapid
        // repeat taps from running the rest twice.
        if (!EventDebouncer.ShouldBounce(((Button)sender).Id.ToString())) return;

        AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
        // Waits synchronously for the database handle before touching app properties.
        var database = AppUtility.GetDatabaseAsync().Result;
        // Both branches leave ACCOUNT_FROM_COMPLETION as "TRUE"; an existing value is removed
        // first and then recreated.
        if (!string.IsNullOrWhiteSpace(database.CheckAndRetrieveAppProperty("ACCOUNT_FROM_COMPLETION")))
        {
            database.CheckAndRemoveAppProperty("ACCOUNT_FROM_COMPLETION");
            database.CheckAndCreateOrUpdateAppProperty("ACCOUNT_FROM_COMPLETION", "TRUE");
        }
        else
        {
            database.CheckAndCreateOrUpdateAppProperty("ACCOUNT_FROM_COMPLETION", "TRUE");
        }


        // Control passes to the account service; no loader is hidden here.
        AppUtility.ServiceImpl?.AccountCallAccountService();
    }

    /// <summary>
    /// Fire-and-forget from InitializeUIElement; it shows the loader, and the completion handler
    /// hides it.
    /// </summary>
    private async void getAccountDetail()
    {
        AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);

        var request = new ObservableCollection<Dictionary<string, string>>();

        var requestBody = new Dictionary<string, string>(2);
        requestBody.Add("1017", "62"); //AccountSummaryType
        requestBody.Add("1031", vm.result["1031"]); //AccountNo

        // The window runs from AccountStatementPeriodInMonth months before now up to now, each
        // sent as a DateTime.Ticks string; with a period of 3, the start is
        // DateTime.Now.AddMonths(-3).Ticks.
        requestBody.Add("1107", Convert.ToString(DateTime.Now.AddMonths(-AppUtility.AccountStatementPeriodInMonth).Ticks)); // Start To Date
        requestBody.Add("1108", Convert.ToString(DateTime.Now.Ticks)); // End From Date

        // Asks only for the first page of results.
        requestBody.Add("1619", "1"); //PageNo
        requestBody.Add("1620", "Printable");
        requestBody.Add("1061", "Printable");
        request.Add(requestBody);

        var rsList = await AppUtility.WebServiceManager.NativeMBGetAccountTransactionsByDateRangeAsync(request);
        // Runs after the await, continuing the same flow with the response list.
        NativeMBGetAccountTransactionsByDateRangeCompletedAsync(rsList);

    }

    private void NativeMBGetAccountTransactionsByDateRangeCompletedAsync(IList<BFDictionary<string, string>> rsList)
    {
        var rs = rsList;
        AppUtility.BankflexUtilityImpl?.HideLoader();

        // A null response leaves transBundle and abDB as they were, null on the first load, though
        // the loader is still hidden.
        if (rs != null)
        {
            transBundle = rs;
            abDB = rs.Where(x => x["1017"].Equals("29")).FirstOrDefault();
        }
    }

    /// <summary>
    /// Requests details for the same account number with type "62" and hands the list straight to
    /// NativeMBGetAccountDetailsResult.
    /// </summary>
    private async void GetAllFromAccount()
    {
        AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);

        var request = new ObservableCollection<Dictionary<string, string>>();

        var requestBody = new Dictionary<string, string>();
        requestBody.Add("1031", vm.result["1031"]); //AccountNo
        requestBody.Add("1017", "62");  //Request type
        request.Add(requestBody);


        var rsList = await AppUtility.WebServiceManager.NativeMBGetAccountDetailsAsync(request);
        NativeMBGetAccountDetailsResult(rsList);
    }


    /// <summary>
    /// Takes the account-details response and, when Utility.CheckForException returns true and a
    /// record of type "44" exists, opens the account details screen with the transactions fetched
    /// earlier.
    /// </summary>
    public void NativeMBGetAccountDetailsResult(IList<BFDictionary<string, string>> rsList)
    {
        var rs = rsList;
        if (Utility.CheckForException(rs, this))
        {
            // With no "44" record, nothing is pushed and the loader is not hidden by this method.
            if (rs.Any(x => x["1017"].Equals("44")))
            {
                _accountDetail = rs.Where(x => x["1017"].Equals("44")).First();

                var account = _accountDetail != null ? _accountDetail["1031"] : vm.result["1031"];
                
                // Fields come from _accountDetail, with vm.result keys as fallbacks; the display
                // number is grouped 3-3-3-4, so "1234567890123" becomes "123 456 789 0123", and a
                // value without thirteen consecutive digits is shown unchanged. CurrencyCode is
                // empty when "1285" is absent, and "FD" is passed as the final argument.
                AppUtility.BankflexUtilityImpl?.PushOpenAccountDetails(new ModelAccountSummary()
                {
                    isHiddenAccountOptionVisble = true,
                    isMainAccountOptionVisible = true,
                    MoreOptionVisible = true,
                    AccountType = _accountDetail != null ? _accountDetail["1082"] : string.Empty,
                    AccountNumber = _accountDetail != null ? account : vm.result["1031"],
                    AccountNumberforDisplay = System.Text.RegularExpressions.Regex.Replace(_accountDetail != null ? account : vm.result["1031"], @"(\d{3})(\d{3})(\d{3})(\d{4})", "$1 $2 $3 $4"),
                    ProductName = BankFlexResx.label_saving_account,
                    AccountName =  _accountDetail != null ? _accountDetail["1297"] : vm.result["1297"],
                    BankCode = _accountDetail != null ? _accountDetail["1047"] : vm.result["1047"],
                    Amount = _accountDetail != null ? _accountDetail["1097"] : vm.result["1132"],
                    balance = _accountDetail != null ? _accountDetail["1097"] : vm.result["1132"],
                    AmountColor = "#000000",
                    Currency = _accountDetail != null ? _accountDetail["1033"] : vm.result["1043"],
                    Style = "#000000",
                    IsMainAccount = false,
                    IsAccountHidden = false,
                    isBalanceVisible = true,
                    AvailableLimit = _accountDetail != null ? _accountDetail["1097"] : vm.result["1132"],
                    CurrencyCode = _accountDetail != null ? _accountDetail.ContainsKey("1285") ? _accountDetail["1285"] : "" : ""
                }, transBundle, "FD");

            }

        }
        else
        {
            // On the failure path, the loader is hidden and no screen is opened.
            AppUtility.BankflexUtilityImpl?.HideLoader();
        }
    }
    #endregion
}
