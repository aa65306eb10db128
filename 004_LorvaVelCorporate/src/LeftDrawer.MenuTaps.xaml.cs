using System;
using LorvaVel.Shared.Resources;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Dispatching;
using CommunityToolkit.Maui.Views;
using CommunityToolkit.Maui;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;


using LorvaVel.Shared;
using LorvaVel.Corporate.Common;
using CommunityToolkit.Maui.Core.Extensions;
using CommunityToolkit.Maui.Core.Primitives;
using System.Collections.ObjectModel;
using LorvaVel.Corporate.Models;
using LorvaVel.Shared.Models;
using LorvaVel.Corporate.ViewModel;

namespace LorvaVel.Corporate;

public partial class LeftDrawer : Shell
{
    /// <summary>
    /// Fire-and-forget async void: exceptions from the web call cannot be awaited by the caller,
    /// and the loader shown here is left to code outside this method to hide.
    /// </summary>
    private async void GetFavoriteList(String Type = "1970")
    {
        AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);

        ObservableCollection<Dictionary<string, string>> favoritereqDict = [];

        Dictionary<string, string> data = [];
        data.Add("1017", "62");
        // The comment below refers to the ids used by the request, not to any display text.
        data.Add("1284", Type); // 1970 = Favorite, 1956 = Transfer
        favoritereqDict.Add (data);

        // The response handler runs on whatever thread the await resumes on, so the handler
        // marshals navigation onto the main thread.
        NativeMBGetFavoriteListResult(await AppUtility.WebServiceManager.NativeMBGetFavoriteListAsync(favoritereqDict));
    }

    public void NativeMBGetFavoriteListResult(IList<BFDictionary<string, string>> rsList)
    {
        IList<BFDictionary<string, string>> parsedResponse = (IList<BFDictionary<string, string>>)rsList;
        bool stat = Utility.CheckForException(parsedResponse);
        // Both branches navigate to FavoritesList with the same arguments; the outcome of
        // CheckForException reaches the page only through the "18" entry.
        if (stat)
{
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                // The "16" entry is always "TRANSFER", even when the list was requested with a
                // different type.
                Dictionary<string, object> dict = new() { { "2", parsedResponse }, { "16", "TRANSFER" }, { "17", false }, { "18", stat } };
                AppUtility.BankflexUtilityImpl?.NavigateToAsync("FavoritesList", dict);
            });
        }
        else
        {
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                Dictionary<string, object> dict = new() { { "2", parsedResponse }, { "16", "TRANSFER" }, { "17", false }, { "18", stat } };
                AppUtility.BankflexUtilityImpl?.NavigateToAsync("FavoritesList", dict);
            });
        }
    }

    private async void GetLoanDetails()
    {
        bool isTermLoan = false;

        AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);

        ObservableCollection<Dictionary<string, string>> loanreqDict = [];
        Dictionary<string, string> data = [];
        data["1017"] = "62";
        // With isTermLoan fixed at false, this is always sent as bool.ToString(), which is
        // "False".
        data["1728"] = isTermLoan.ToString();

        loanreqDict.Add(data);
        NativeMBGetLoanApplicationDetailsResult(await AppUtility.WebServiceManager.NativeMBGetLoanApplicationDetailsAsync(loanreqDict));
    }

    public void NativeMBGetLoanApplicationDetailsResult(IList<BFDictionary<string, string>> rsList)
    {
        IList<BFDictionary<string, string>> parsedResponse = (IList<BFDictionary<string, string>>)rsList;

        bool stat = Utility.CheckForException(parsedResponse);

        // On failure nothing opens here, and this method does not hide the loader.
        if (stat)
        {
            AppUtility.BankflexUtilityImpl?.PushOpenLoanForm02(false, parsedResponse);
        }
    }

    void SetVisibilityWithPriviledge()
    {
        // Flags are only ever switched on, never off, so a privilege granted by an earlier call
        // stays set even if the privilege list later drops it.
        foreach (KeyValuePair<String, String> entry in AppUtility.Privileges)
        {
            // Privileges for menus that IsMenuFunctional rejects are ignored, whatever their
            // value.
            if (vm.IsMenuFunctional(entry.Key))
            {
                switch (entry.Key)
                {
                    // Several different keys map to MyAccountPriviledge, so that menu shows if any
                    // one of them is "Y".
                    case "1957":
                        // The match is exact and case-sensitive: only "Y" grants the privilege, so
                        // "y" or "Yes" leaves the flag unset.
                        if (entry.Value.Equals("Y"))
                        {
                            vm.MyAccountPriviledge = true;
                        }
                        break;
                    case "1963":
                        if (entry.Value.Equals("Y"))
                        {
                            vm.BillPaymentPriviledge = true;
                        }
                        break;
                    case "1962":
                        if (entry.Value.Equals("Y"))
                        {
                            vm.CardPriviledge = true;
                        }
                        break;
                    case "1969":
                        if (entry.Value.Equals("Y"))
                        {
                            vm.ChatPriviledge = true;
                        }
                        break;
                    case "2460":
                        if (entry.Value.Equals("Y"))
                        {
                            vm.SchedulePriviledge = true;
                        }
                        break;
                    case "1071":
                        if (entry.Value.Equals("Y"))
                        {
                            vm.ExchangeRatePriviledge = true;
                        }
                        break;
                    case "1965":
                        if (entry.Value.Equals("Y"))
                        {
                            vm.FavoritesPriviledge = true;
                        }
                        break;
                    case "1955":
                        if (entry.Value.Equals("Y"))
                        {
                            vm.FixedDepositPriviledge = true;
                        }
                        break;
                    case "1967":
                        if (entry.Value.Equals("Y"))
                        {
                            vm.BranchPriviledge = true;
                        }
                        break;
                    case "2068":
                        if (entry.Value.Equals("Y"))
                        {
                            vm.NewAccountPriviledge = true;
                        }
                        break;
                    case "1961":
                        if (entry.Value.Equals("Y"))
                        {
                            vm.MyAccountPriviledge = true;
                        }
                        break;
                    case "1966":
                        if (entry.Value.Equals("Y"))
                        {
                            vm.ScanQRPriviledge = true;
                        }
                        break;
                    case "1959":
                        if (entry.Value.Equals("Y"))
                        {
                            vm.ServiceRequestPriviledge = true;
                        }
                        break;
                    case "1956":
                        if (entry.Value.Equals("Y"))
                        {
                            vm.TransferPriviledge = true;
                        }
                        break;
                    case "1960":
                        if (entry.Value.Equals("Y"))
                        {
                            vm.EWalletPriviledge = true;
                        }
                        break;
                    case "1958":
                        if (entry.Value.Equals("Y"))
                        {
                            vm.LoanPriviledge = true;
                        }
                        break;
                    case "2057":
                        if (entry.Value.Equals("Y"))
                        {
                            vm.MyAccountPriviledge = true;
                        }
                        break;
                    case "1665":
                        if (entry.Value.Equals("Y"))
                        {
                            vm.MyAccountPriviledge = true;
                        }
                        break;
                    case "1964":
                        if (entry.Value.Equals("Y"))
                        {
                            vm.SettingPriviledge = true;
                        }
                        break;
                    case "2327":
                        if (entry.Value.Equals("Y"))
                        {
                            vm.AuthorizationPriviledge = true;
                        }
                        break;
                    default:
                        break;
                }
            }
        }
    }

    public void InvokeHomeTopBarMenuTapped(object sender, EventArgs e)
    {

        // The cast assumes the sender is a StackLayout; any other sender gives null here and the
        // ClassId read throws.
        var senderClassId = (sender as StackLayout).ClassId;
        // Entries flagged as not needing sign-in skip IsAuthenticationPending altogether;
        // otherwise a pending sign-in defers navigation instead of running it now.
        if (!vm.IsAuthenticationNotRequiredBeforeInvoke(senderClassId) && AppUtility.BankflexUtilityImpl.IsAuthenticationPending(true))
        {

            AppUtility.BankflexUtilityImpl?.SetPostAuthenticationInvokeFunction(id => NavigateToFunction(id, EventArgs.Empty), [senderClassId]);
            _isPostAuthenticationFunctionInvoked = false;
            return;
        }

        NavigateToFunction(senderClassId, EventArgs.Empty);
    }


    public void TapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        // Set to true before any check so that a tap that ends up deferred behind sign-in can be
        // told apart: only the deferral branch below resets it to false.
        _isPostAuthenticationFunctionInvoked = true;

        // The dashboard entry is reset to the plain style whenever it has any style, so it never
        // keeps its highlight after another entry is chosen.
        if (SLDashboard.Style != null)
        {
            SLDashboard.Style = AppUtility.MergedDictionaries["Styles"]["Inner_Stacklayout_Menu_Style"] as Style;
        }

        StackLayout senderCtrl = sender as StackLayout;

        // ShouldBounce returning false means this tap is treated as a repeat within the debounce
        // window, so the drawer is closed and nothing else runs: no restyle, no navigation and no
        // change to prev_selected_menu.
        if (!Common.EventDebouncer.ShouldBounce(senderCtrl.Id.ToString()))
        {
            FlyoutIsPresented = false;
            return;
        }

        // Only one entry carries the selected style at a time: the previous one is put back to the
        // plain style before the tapped one is highlighted.
        if (prev_selected_menu != null)
        {
            prev_selected_menu.Style = AppUtility.MergedDictionaries["Styles"]["Inner_Stacklayout_Menu_Style"] as Style;
        }
        senderCtrl.Style = AppUtility.MergedDictionaries["Styles"]["Inner_Stacklayout_Menu_Style_Selected"] as Style;
        FlyoutIsPresented = false;

        var senderClassId = senderCtrl.ClassId;

        // An entry with an empty ClassId is restyled and closes the drawer, but nothing is opened.
        if (!String.IsNullOrEmpty(senderClassId))
        {
            // This id shows the coming-soon alert even though the entry is styled as selected; it
            // never reaches the functional or sign-in checks.
            if ("2297".Equals(senderClassId))
            {
                Utility.DisplayComingSoonAlert();
            }
            else
            {
                if (vm.IsMenuFunctional(senderClassId))
                {
                    // When sign-in is pending, navigation is parked with the menu id as its sole
                    // argument and replayed after authentication; prev_selected_menu is then left
                    // pointing at the old entry even though this entry already has the selected
                    // style.
                    if (!vm.IsAuthenticationNotRequiredBeforeInvoke(senderClassId) && AppUtility.BankflexUtilityImpl.IsAuthenticationPending(true))
                    {
                        AppUtility.BankflexUtilityImpl?.SetPostAuthenticationInvokeFunction(id => NavigateToFunction(id, EventArgs.Empty), [senderClassId]);
                        _isPostAuthenticationFunctionInvoked = false;
                        return;
                    }

                    NavigateToFunction(senderClassId, EventArgs.Empty);
                    // Recorded only after navigation starts, so the next tap resets the style of
                    // the entry that actually ran.
                    prev_selected_menu = senderCtrl;
                }
            }
        }
    }
    public async void GetAccountBalance()
    {
        AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);

        ObservableCollection<Dictionary<string, string>> favoritereqDict = [];
        Dictionary<string, string> dict = new(2);
        dict.Add("1017", "62");
        dict.Add("1615", "month");
        favoritereqDict.Add(dict);

        // The response is handed to the shared home-screen handler rather than handled in the
        // drawer.
        Utility.NativeMBGetAccountWithBalanceCompletedForHome(await AppUtility.WebServiceManager.NativeMBGetAccountWithBalanceAsync(favoritereqDict));
    }

#if LEFTDRAWER_OTHER_APP // another app's menu (SCR_* ids, PushPage, OpenBFChatbot, OpenWebPage, ScanQR, ApprovalList: none in this app); the drawer's menu ids are switched on by NavigateToFunction(object, EventArgs) in LeftDrawer.MenuSwitch
    /// <summary>
    /// The argument is expected to be the menu ClassId string; the direct cast throws for any other
    /// type.
    /// </summary>
    public async void NavigateToFunction(object sender)
    {
        var classId = (string)sender;

        switch (classId)
        {
            case BFConstant.SCR_EXCHANGE_RATE:
                Utility.DisplayComingSoonAlert();
                break;
            case BFConstant.SCR_SCANQR:
                {
                    AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
                    ObservableCollection<Dictionary<string, string>> reqDict = new ObservableCollection<Dictionary<string, string>>();

                    Dictionary<string, string> data = [];
                    data.Add(BFConstant.CHANNEL_ID, BFConstant.FF_CHANNEL_ID);
                    reqDict.Add(data);
                    // First() throws if the service returns an empty list.
                    var bankListRequest = (await AppUtility.WebServiceManager.NativeCorpMBGetBankListUsingWebHook(reqDict)).First();
                    // The scanner page opens only when the bank list has no error; on failure the
                    // loader is not hidden in this method.
                    if (Utility.CheckForException(bankListRequest))
                    {
                        await Shell.Current.Navigation.PushAsync(new ScanQR(bankListRequest));
                    }
                }
                break;

            case BFConstant.SCR_ACCOUNTS_INNER:
                AppUtility.BankflexUtilityImpl.PushPage(BankFlexResx.scr_my_account_inner_title);
                break;

            case BFConstant.SCR_CHATBOT:
                AppUtility.BankflexUtilityImpl.OpenBFChatbot(false, false, "", "", "");
                break;

            case BFConstant.SCR_THE_RICHMEN:
                AppUtility.BankflexUtilityImpl?.OpenAccountAddition();
                break;

            case BFConstant.SCR_TRANSFER:
                GetFavoriteList(BFConstant.TRANSFER);
                break;
            case BFConstant.SCR_SPLIT_PAYMENT:
                AppUtility.BankflexUtilityImpl.PushPage(model: BankFlexResx.scr_create_split_payment_title, isResponse: false, isFindPayment: false, FT_PAGE_TYPE: BFConstant.TRANSFER);
                break;
            case BFConstant.SCR_EVENT_PAYMENT_AND_STATUS:
                AppUtility.BankflexUtilityImpl.PushPage(model: BankFlexResx.scr_event_list_title, isResponse: false, isFindPayment: false, FT_PAGE_TYPE: "");
                break;
            case BFConstant.SCR_TRANSFER_TEMPLATE:
                AppUtility.BankflexUtilityImpl.PushPage(model: BankFlexResx.scr_create_transfer_template_title, isResponse: false, isFindPayment: false, FT_PAGE_TYPE: BFConstant.TRANSFER);
                break;
            case BFConstant.SCR_OPEN_LOAN_FORM:
            // All loan form ids share one request, and it always asks for non-term loans.
            case BFConstant.SCR_TERM_LOAN_FORM_02:
            case BFConstant.SCR_STUDENT_LOAN_FORM_02:
            case BFConstant.SCR_HOUSE_MORTAGE_FORM_02:
            case BFConstant.SCR_BUDDHIST_FUND_SUPPORT_LOAN_FORM_02:
                GetLoanDetails();
                break;

            case BFConstant.SCR_SETTING_OUTER:
                AppUtility.BankflexUtilityImpl.PushPage(BankFlexResx.scr_setting_title);
                break;

            case BFConstant.SCR_SETTING_INNER:
                AppUtility.BankflexUtilityImpl.PushPage(BankFlexResx.scr_my_settings_title);
                break;
            case BFConstant.SCR_APPROVAL:
                {
                    AppUtility.BankflexUtilityImpl.PushPage(BankFlexResx.scr_authorization_title);
                }
                break;

            case BFConstant.SCR_CALCULATOR:
                AppUtility.BankflexUtilityImpl.PushPage(BankFlexResx.scr_calculator);
                break;
            case BFConstant.SCR_PAYMENT_TEMPLATE:
                AppUtility.ServiceImpl?.RetreivePaymentTemplate();
                break;
            case BFConstant.SCR_APPROVAL_PAYMENT:
            case BFConstant.SCR_APPROVAL_TRANSFER:
            case BFConstant.SCR_APPROVAL_ACCOUNT_TRANSFER:
            case BFConstant.SCR_APPROVAL_MOBILE_TOP_UP:
            case BFConstant.SCR_APPROVAL_RECURRING_PAYMENT:
            case BFConstant.SCR_APPROVAL_E_WALLET_TOP_UP:
            case BFConstant.SCR_APPROVAL_ADD_BENEFICIARY_EDIT_PROFILE:
                {
                    // The approval list is opened with the tapped id itself as its title
                    // parameter, so one page serves every approval kind listed above.
                    AppUtility.BankflexUtilityImpl.PushPageWithArgs(ApprovalList.R2CPageName, new () { { BFConstant.ParamTitle, sender } });
                }
                break;
            default:
                // Any id not matched above is passed as URL, title and id of a web page, so a new
                // menu id without its own case falls through to here.
                AppUtility.BankflexUtilityImpl.OpenWebPage(sender.ToString(), sender.ToString(), sender.ToString());
                break;
        }
    }

#endif

    private void DisplayOn()
    {
    }

    private void MainMenu_Tapped(object sender, EventArgs e)
    {
        // The hard cast throws if the sender is not an AbsoluteLayout.
        var senderId = ((AbsoluteLayout)sender).Id;

        // A repeat tap inside the debounce window is dropped silently; unlike the drawer entries,
        // the flyout is not closed here.
        if (!Common.EventDebouncer.ShouldBounce(senderId.ToString()))
        {
            return;
        }

        var senderClassId = (sender as AbsoluteLayout).ClassId;

        if (String.IsNullOrEmpty(senderClassId))
        {
            return;
        }

        if (vm.IsMenuFunctional(senderClassId))
        {
            if (!vm.IsAuthenticationNotRequiredBeforeInvoke(senderClassId) && AppUtility.BankflexUtilityImpl.IsAuthenticationPending(true))
            {
                AppUtility.BankflexUtilityImpl?.SetPostAuthenticationInvokeFunction(NavigateToSubMenuFunction, [senderClassId]);
                _isPostAuthenticationFunctionInvoked = false;
                return;
            }
            NavigateToSubMenuFunction(senderClassId);
        }
    }

    private void NavigateToSubMenuFunction(object senderClassId)
    {
    }

    /// <summary>
    /// The drawer is closed first so the confirmation popup is shown over the current page rather
    /// than under the flyout.
    /// </summary>
    private void TapGestureRecognizer_Tapped_3(object sender, EventArgs e)
    {
        FlyoutIsPresented = false;
        Utility.ShowConfirmPopup(Utility.GetPageForNavigationStack() as ContentPage,
                                     BankFlexResx.label_ConfirmSignOut,
                                     AppUtility.GetResouceValueForChannel("label_ConfirmSignOut_Message") ,
                                     BankFlexResx.label_SignOut,
                                     BankFlexResx.btnCancel,
                                     LogoutInvoke, true);

    }

    void Logout(Request r)
    {
        LogoutInvoke();
    }

    public async void LogoutInvoke()
    {
        AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);

        ObservableCollection<Dictionary<string, string>> transferTemplateRequestDict = [];
        Dictionary<string, string> data = [];
        data.Add("1017", "62");

        transferTemplateRequestDict.Add(data);

        NativeMBLogoutResult(await AppUtility.WebServiceManager.NativeMBLogoutAsync(transferTemplateRequestDict));
    }

    public void NativeMBLogoutResult(IList<BFDictionary<string, string>> rsList)
    {
        IList<BFDictionary<string, string>> parsedResponse = (IList<BFDictionary<string, string>>)rsList;
        // The loader is hidden before the result is checked, so it goes away on failure too.
        AppUtility.BankflexUtilityImpl?.HideLoader();

        // The local session is cleared only when the server reports no error; otherwise the user
        // stays signed in.
        if (Utility.CheckForException(parsedResponse))
        {
            // Local sign-out is posted to the main thread because the await before this handler
            // may resume elsewhere.
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                AppUtility.Logout();
            });
        }


    }


    private void PaymentTemplateTapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        // The template lookup is posted to the main thread rather than run inside the tap handler
        // itself.
        MainThread.BeginInvokeOnMainThread(async () =>
        {
            AppUtility.ServiceImpl?.RetreivePaymentTemplate();
        });
    }

    private void PaymentNewTemplateTapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        MainThread.BeginInvokeOnMainThread(async () =>
        {
            // Passes the favourite type explicitly, which matches the default parameter of
            // GetFavoriteList.
            GetFavoriteList("1970");
        });

    }
}
