namespace LorvaVel.Corporate.Views.Account;
using System;
using System.Net.Http;
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.ViewModel.Account;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared;
using LorvaVel.Shared.Resources;
using System.Collections.ObjectModel;
using Microcolchart = Microcharts;
using SkCh = SkiaSharp;
using Microsoft.Maui.Controls.PlatformConfiguration.AndroidSpecific;
using LorvaVel.Shared.Contracts;
using CommunityToolkit.Maui;
using CommunityToolkit.Maui.Core;
#if IOS || MACCATALYST
using LorvaVel.Shared.Utilities;
#endif
#if MOBILESIT
using WIntune.MAMComplianceSDK;
#endif
using LorvaVel.Shared.Data;
using Microcharts.Maui;
using LorvaVel.Shared.CustomEventArgs;

public partial class AccountSummary : ContentPage, IQueryAttributable, IMessageTransfer
{
    private readonly List<string> LeftMenuBarColors = new List<string>() { "#7c58fe" ,"#2270d9", "#33cfce" };
	internal string hiddenAccountsCount = string.Empty;
	internal bool _isInitialised, _isHiddenAccountInitialised, _executeHiddenAccount, _isPinSelected;
	internal string totalinterest = string.Empty;
	internal string totalpayment = string.Empty;
    private AccountSummaryList accsuma = new AccountSummaryList();
    private string selectedFixedDepositProductName = string.Empty;
	internal AccountSummaryViewModel vm;
    private string accountDetailsQRCodeStaticFields = string.Empty;
    internal ContentPage _page;
    private bool isHiddenAccountBeingRetrieved;
    private BFDictionary<string,string> LoanDetailsResponse;
    internal bool refreshHiddenAccounts;
    internal bool IsLoanOperation;
    internal bool IsAccOperation;
    private ModelAccountSummary selcAccDetail;
    private BFDictionary<string, string> menuSettings;
    private IList<BFDictionary<string, string>> parsedResponse;
    private bool isRedirected;
    private string depositFormAcc = string.Empty;
    private string CurrencyBal = string.Empty;
    private string _downloadFileName = string.Empty;
    private string _downloadFileContent = string.Empty;
    #region Constructor        
    public AccountSummary(AccountSummaryViewModel _vm)
    {
        InitializeComponent();
        vm = _vm;
        vm.RemoveSafeAreaInset(this);
        vm.ContentPage = this;
        this.BindingContext = vm;
    }
    #endregion

    #region Applyqueryattributes
    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        if (!vm.IsLoadedFirstTime)
        {
            if (query != null)
            {
                if (query.ContainsKey("2"))                
                    if (query["2"] is IList<BFDictionary<string, string>>)
                        parsedResponse = query["2"] as IList<BFDictionary<string, string>>;

                if (query.ContainsKey("46"))                
                    if (query["46"] is bool)
                        isRedirected = (bool)query["46"];
                
            }

            InitializeUIElement();
            vm.IsLoadedFirstTime = true;
            AppUtility.BankflexUtilityImpl.HideLoader();
        }
        RestoreOriginalStatusBarColor();
    }
    #endregion

    /// <summary>
    /// RestoreOriginalStatusBarColor
    /// </summary>
    private void RestoreOriginalStatusBarColor()
    {
        #region Restore status bar color after go back from some page
        try { statusBar.StatusBarColor = (Color)AppUtility.MergedDictionaries["Colors"]["lipstick"]; }
        catch { }
        #endregion
    }

    #region Initialize
    public void InitializeUIElement()
    {
        vm.groupedListObs.Clear();
        bool ifLoginResponseIsNull = parsedResponse == null;
        if (ifLoginResponseIsNull)
        {
            CallAccountService();
        }

        #region Delegates Menu option
        if (!ifLoginResponseIsNull)
        {
            vm.ParsedResponse = parsedResponse;
        }
        blurbackground.IsVisible = false;
        authorisationMechanism.PerformFingerprintInvoke += PerformFingerpringAuthorization;
        authorisationMechanism.PerformDigipassInvoke += PerformDigiPassAuthorisation;
        authorisationMechanism.PerformPinInvoke += PerformPinAuthorisation;
        authorisationMechanism.PerformOTPInvoke += PerformOTPAuthorisation;
        Menuoption.SetMainAccount += SetUpMainAccount;
        Menuoption.SetVisibility += this.setUpVisibility;
        Menuoption.DownloadStatement += DownloadAccountStatement;
        Menuoption.DownloadSchedule += DownloadLoanSchedule;
        Menuoption.AccountOperationTapped += AccountOperation_Tapped;
        Menuoption.LoanOperationTapped += LoanOperation_Tapped;
        Menuoption.SummaryAccountTapped += DownloadAccountStatement;
        Menuoption.UnmuteNotify += MuteUnmuteNotification;
        AccountStatementPopUp.OnDownloadCancel += CancelDownload_Tapped;
        AccountStatementPopUp.OnDownloadTapped += DownloadStatement_Tapped;
        #endregion
        #region Overriden methods
        vm.NavigationAction = new Action(ProcessBackNavigation);
        #endregion
        if (!_isInitialised)
        {
            _isInitialised = true;
        }
        blurbackground.IsVisible = false;
        #region Deserialization of Json response
        if (!ifLoginResponseIsNull)
        {
            Initialize(parsedResponse);
        }
        #endregion

        #region Pop Backstack Pages
        if (isRedirected)
        {
            var navPageCount = Navigation.NavigationStack.Count;
            for(int i = navPageCount; i > 1; i--)
             {
                if (Navigation.NavigationStack[i-1].ToString().Contains("Home"))
                {
                    break;
                }
                Navigation.RemovePage(Navigation.NavigationStack[i-1]);
            }
        }


        #endregion
    }

	void ExecuteActionWhenDataAvailable(IList<BFDictionary<string, string>> parsedResponse)
	{
		vm.ParsedResponse = parsedResponse;
		blurbackground.IsVisible = false;
		authorisationMechanism.PerformFingerprintInvoke += PerformFingerpringAuthorization;
		authorisationMechanism.PerformDigipassInvoke += PerformDigiPassAuthorisation;
		authorisationMechanism.PerformPinInvoke += PerformPinAuthorisation;
		Menuoption.SetMainAccount += SetUpMainAccount;
		Menuoption.SetVisibility += this.setUpVisibility;
		Menuoption.DownloadStatement += DownloadAccountStatement;
		Menuoption.UnmuteNotify += MuteUnmuteNotification;
		AccountStatementPopUp.OnDownloadCancel += CancelDownload_Tapped;
		AccountStatementPopUp.OnDownloadTapped += DownloadStatement_Tapped;
		#region Overriden methods
		vm.NavigationAction = new Action(ProcessBackNavigation);
		#endregion
		if (!_isInitialised)
		{
			_isInitialised = true;
		}
		blurbackground.IsVisible = false;
		Initialize(parsedResponse);
	}

    private void ProcessBackNavigation()
    {
        if (AppUtility.ServiceRequestedBeforeActualLogOn != null)
        {
            AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
            AppUtility.ServiceImpl?.CallAccountService(null,true);
        }
        else
        {
            LorvaVelDatabase database = AppUtility.GetDatabaseAsync().Result;

            if (!string.IsNullOrEmpty(database.CheckAndRetrieveAppProperty("ACCOUNT_FROM_COMPLETION")) &&
                Convert.ToBoolean(database.CheckAndRetrieveAppProperty("ACCOUNT_FROM_COMPLETION")))
            {
                database.CheckAndRemoveAppProperty("ACCOUNT_FROM_COMPLETION");
                AppUtility.ServiceImpl?.CallAccountService(null, true);
            }
            else
                AppUtility.BankflexUtilityImpl.GoBack();
        }
    }
    #endregion

    protected override bool OnBackButtonPressed()
    {
        LorvaVelDatabase database = AppUtility.GetDatabaseAsync().Result;

        if (vm.refreshedHiddenAccountClicked || vm.refreshedSetAsMainAccountClicked)
        {
            database.CheckAndCreateOrUpdateAppProperty("ACCOUNT_DETAIL_REFRESH_DATA", "0");
            vm.GoToHome();
            return true;
        }


        List<Page> pages = Navigation.NavigationStack.ToList();

        int count = Navigation.NavigationStack.Count();

        if (count >= 3)
        {
            if ("1".Equals(database.CheckAndRetrieveAppProperty("ACCOUNT_DETAIL_REFRESH_DATA")))
            {
                database.CheckAndCreateOrUpdateAppProperty("ACCOUNT_DETAIL_REFRESH_DATA", "0");

                for (int i = (pages.Count - 1); i > 1; i--)
                {
                    if (Navigation.NavigationStack[1].ToString().Contains("Home") || Navigation.NavigationStack[1].ToString().Contains("AccountSummary") || Navigation.NavigationStack[1].ToString().Contains("AccountDetails"))
                        Navigation.RemovePage(Navigation.NavigationStack[i - 1]);
                }
                vm.GoToHome();
                return true;
            }
            else
                return false;

        }
        else
        {
            if (Navigation.NavigationStack[0]?.ToString().Contains("More") == true)
            {
                vm.goBack();
            }
            else
            {
                vm.goBack();
            }
            return true;
        }
    }

    #region Action Method(s)
    public async void CallAccountService(bool result = false)
    {
        _executeHiddenAccount = result;
        AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
        ObservableCollection<Dictionary<string, string>> tmpParamList = new ObservableCollection<Dictionary<string, string>>();
        Dictionary<string, string> payload = new Dictionary<string, string>(2);
        payload.Add("1017", "62");
        payload.Add("1615", "month");
        tmpParamList.Add(payload);
        var rsList = await AppUtility.WebServiceManager.NativeMBGetAccountWithBalanceAsync(tmpParamList);
        NativeMBGetAccountWithBalanceCompleted(rsList);
    }
    
    void NativeMBGetAccountWithBalanceCompleted(IList<BFDictionary<string, string>> rsList)
    {

        IList<BFDictionary<string, string>> parsedResponse = rsList;
        AppUtility.BankflexUtilityImpl?.HideLoader();
        if (Utility.CheckForException(parsedResponse, this, "", "", false))
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {

                if (!_isInitialised)
                {
                    _isInitialised = true;
                }

                Menuoption.IsVisible = false;
                Initialize(parsedResponse);
            });
        }

    }

    

    void blurbackground_Tapped(System.Object sender, System.EventArgs e)
    {
        Menuoption.IsVisible = !Menuoption.IsVisible;
        blurbackground.IsVisible = Menuoption.IsVisible;
    }

    #endregion
    }
