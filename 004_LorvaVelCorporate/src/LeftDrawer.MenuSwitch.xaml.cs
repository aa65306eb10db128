using System;
using System.Data;
using System.Linq;
using Microsoft.Maui.Layouts;
using Microsoft.Maui.Controls;
using System.Threading.Tasks;
using Microsoft.Maui.Graphics;
using System.Collections.Generic;
using Microsoft.Maui.ApplicationModel;
using LorvaVel.Shared;
using LorvaVel.Shared.Data;
using LorvaVel.Shared.Resources;
using LorvaVel.Shared.Constants;
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.ViewModel;

namespace LorvaVel.Corporate;

#if LEFTDRAWER_REPEATS // repeats LeftDrawer.xaml.cs's attribute
[XamlCompilation(XamlCompilationOptions.Compile)]
#endif
public partial class LeftDrawer : Shell
{
#if LEFTDRAWER_REPEATS // repeats: LeftDrawer() of LeftDrawer.xaml.cs (the one that builds the page); GetAccountBalance, GetLoanDetails of LeftDrawer.MenuTaps
    /// <summary>
    /// BindingContext is set first so the label assignments below reach the bound view model.
    /// Logout starts shown.
    /// </summary>
    public LeftDrawer()
    {
        InitializeComponent();
        BindingContext = vm;
        vm.SettingsLabel = this.Settings("menu_settings");
        vm.IsSwapContract = true;
        vm.SwapContractLabel = this.Settings("swap_contract");
        vm.SecurityTipsLabel = this.Settings("security_tips");

        vm.InviteFriendsLabel = this.Settings("invite_friends");
        vm.IsLogoutNotVisible = false;
        vm.LogoutLabel = this.Settings("logout");
    }
#endif

    /// <summary>
    /// Each menu tap runs under synclockObject, so taps are handled one at a time. Logout
    /// visibility is refreshed and the loader shown before the sender is dispatched.
    /// </summary>
    internal async void NavigateToFunction(object sender, EventArgs e)
    {

        var x = this.synclockObject;
        lock (x)
        {
            Boolean isLogoutNotVisible = AppUtility.BankflexUtilityImpl.IsAuthenticationPending(true);
            vm.IsLogoutNotVisible = isLogoutNotVisible;

            // Awaiting is not allowed inside a lock body, so the database task is waited on
            // synchronously here.
            LorvaVelDatabase database = AppUtility.GetDatabaseAsync(nameof(NavigateToFunction), 773).Result;

            AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);



            switch (sender)
            {
                case "homeIcon":

                    AppUtility.ServiceImpl?.CallAccountService(null, true);
                    break;
                case "1963":
                    AppUtility.BankflexUtilityImpl?.PushOpenBillPaymentList();
                    // Nothing follows the switch, so return here behaves like break.
                    return;

                case "1957":
                    database.CheckAndRetrieveAppProperty("UPDATE_HOME_BINDING_CONTEXT_2", nameof(NavigateToFunction), 784);

                    // The account summary is opened from the first source that has data: the logon
                    // response, then the cached balance list. Only when neither has data are
                    // balances fetched.
                    if (vm.AccountServiceResponse.Any(x =>
                        "HOME_FROM_LOGON".Equals(x["1017"])))
                    {
                        // Update the value of "APP_HOME_PAGE" before navigating
                        database.CheckAndCreateOrUpdateAppProperty("APP_HOME_PAGE", "app_page_6", nameof(NavigateToFunction), 788);
                        AppUtility.BankflexUtilityImpl?.PushOpenAccountSummary(vm.AccountServiceResponse);

                    }
                    else
                    {
                        // A null or empty cached list counts as no data.
                        if (AppUtility.AccountBalanceResponseList != null && AppUtility.AccountBalanceResponseList.Count > 0)
                        {
                            // Update the value of "APP_HOME_PAGE" before navigating
                            database.CheckAndCreateOrUpdateAppProperty("APP_HOME_PAGE", "app_page_6", nameof(NavigateToFunction), 795);
                            AppUtility.BankflexUtilityImpl?.PushOpenAccountSummary(AppUtility.AccountBalanceResponseList);
                        }
                        else
                        {
                            if (vm.AccountServiceResponse.Any(x =>
                            "HOME_FROM_LOGON".Equals(x["1017"])))
                            {

                            }
                            else
                            {
                                GetAccountBalance();
                            }

                        }
                    }
                    break;

                case "2571":



                    AppUtility.ServiceImpl?.GetCorporateUserList();
                    break;

                case "1969":

                    // Navigation is posted to the main thread because MAUI page changes must run
                    // on the UI thread.
                    MainThread.BeginInvokeOnMainThread(async () =>
                    {
                        // Code to run on the main thread: the helpline first, which NativeMBGetHelplineNumbersResult hands to Help
                        GetHelplineNumber();
                    });


                    break;
                case "2460":
                    AppUtility.ServiceImpl?.GetScheduleList();
                    break;
                case "1071":
                    AppUtility.ServiceImpl?.GetExchangeRate();
                    break;
                case "1965":
                    GetFavoriteList("1970");
                    break;
                case "1955":
                    AppUtility.ServiceImpl?.GetAllFixedDepositProductType();
                    break;
                case "1958":
                    GetLoanDetails();
                    break;
                case "1967":
                    AppUtility.BankflexUtilityImpl?.PushOpenBranch();
                    break;
                case "1964":
                    AppUtility.BankflexUtilityImpl?.PushMenuSetting();
                    break;
                case "2327":
                    AppUtility.ServiceImpl?.RetreiveAuthorizationList();
                    break;
                case "1956":
                    AppUtility.BankflexUtilityImpl?.PushOpenTransferList();
                    break;
                case "2363":
                    AppUtility.ServiceImpl?.GetBeneficiaryList("ALL");
                    break;
            }

        }
    }

    private void LblLogout_OnCommand(object sender, EventArgs e)
    {
        // Logout is requested before the visibility flag is reset.
        AppUtility.Logout();
        vm.IsLogoutNotVisible = false;
    }

#if LEFTDRAWER_REPEATS // repeats: LeftDrawer() of LeftDrawer.xaml.cs (the one that builds the page); GetAccountBalance, GetLoanDetails of LeftDrawer.MenuTaps
    private void GetAccountBalance()
    {

        // The balance request is queued on the main thread and is not awaited by the caller.
        MainThread.BeginInvokeOnMainThread(() =>
        {



            IDictionary<String, Object> transDataObj = new Dictionary<String, Object>();
            transDataObj[C.METHOD_NAME] = C.MethodName.TABAccountBalanceReq;


            AppUtility.ServiceImpl?.CallCaseForCoreService(ModuleConstant.QUICK_BALANCE, transDataObj, null, false);

        });

    }

    /// <summary>
    /// This is called from inside NavigateToFunction's lock on the same thread. Monitor locks are
    /// reentrant, so taking synclockObject again here does not deadlock.
    /// </summary>
    private async void GetLoanDetails()
    {
        var x = this.synclockObject;
        lock (x)
        {
            var rsList = AppUtility.ServiceImpl?.CallLoanService(true).Result;

            // The exception check runs on the thread pool, so it may run after this lock is
            // released.
            Task.Run(() => CheckForExceptionAsync(rsList));
            async void CheckForExceptionAsync(IList<BFDictionary<string, string>> rsList)
            {
                if (Utility.CheckForException(rsList))
                {
                    // First throws InvalidOperationException when no entry has "1017" equal to
                    // "136".
                    var data = rsList.Where(x => x["1017"].Equals("136")).First();

                    MainThread.BeginInvokeOnMainThread(async () =>
                    {
                        AppUtility.BankflexUtilityImpl?.NavigateToAsync("Help", null, "NativeMBGetHelplineNumbersResult");
                    });



                }
            }
        }
    }
#endif
}
