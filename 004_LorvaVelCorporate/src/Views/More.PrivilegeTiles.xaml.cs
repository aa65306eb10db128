/*
 * Builds the dashboard tiles for the More page and handles taps on them. displayOn keeps the
 * privileges flagged "Y" whose token appears in the "1987" preference list. It sorts them by their
 * position in that list into the view model's two item collections and sizes the two collection
 * views by how many rows of three tiles they fill. A tap is debounced and then either run at once
 * or handed to the authentication layer to run later. Either way it ends in
 * privilegeCollection_SelectionChangedFunction, which maps the tile's FrameID to navigation, a
 * camera permission flow or a web service call. The fixed-deposit and wallet calls each hand their
 * response to a result method that navigates with it.
 */
using LorvaVel.Shared;
using LorvaVel.Corporate.CustomControl;
using LorvaVel.Shared.Resources;
using System.Collections.ObjectModel;
using LorvaVel.Corporate.ViewModel;
using Microsoft.Maui.ApplicationModel;
using LorvaVel.Corporate.ViewModel.More;
using LorvaVel.Corporate.Models;
using Microsoft.Maui.Platform;
using LorvaVel.Shared.Data;
using LorvaVel.Corporate.Common;

namespace LorvaVel.Corporate.Views;

public partial class More : ContentPage, IQueryAttributable
{
    /// <summary>
    /// Fills the view model from AppUtility.Privileges and AppUtility.ActorPreferences, then sets
    /// the two collection heights. Each supported privilege key has its own case that fixes the
    /// tile's FrameID, colour, icon and label. A tile is created only when its token is in the
    /// dashboard preference list, so a granted privilege that the user's preferences leave out
    /// shows no tile. Tiles are appended to ListCollectionOfAccountsPrivileges or
    /// ListCollectionOfPrivileges and only then copied, sorted, into the Item collections that the
    /// page shows.
    /// </summary>
    private void displayOn()
    {
        // Only entries whose value is exactly "Y" are kept. The loop visits them in the
        // dictionary's order, but the final tile order comes from the sort at the end, not from
        // this order.
        var privileges = AppUtility.Privileges.Where(x => x.Value.Equals("Y")).ToList();
        var actorPreference = AppUtility.ActorPreferences;
        // Comma-separated tokens, used only to set the toggled flag on some tiles. Matching is
        // exact and case-sensitive and nothing is trimmed, so "HELP, BRANCH" yields " BRANCH",
        // which never matches "BRANCH".
        string[] actorPreferenceChannel = actorPreference["1971"].Split(',');
        // Comma-separated tokens that decide both whether a tile appears and where it sits. For
        // example "TRANSFERS,TOPUP,LOAN" allows those three tiles, with orders 0, 1 and 2.
        string[] actorPreferenceDashboard = actorPreference["1987"].Split(',');


        foreach (var privilege in privileges)
        {
            // A fresh model for each privilege. When the case does not add it, it is simply
            // dropped.
            BoxImageModel _viewModel = new BoxImageModel();
            switch (privilege.Key)
            {
                case "1957":
                    // Keys 1957, 1962 and 1965 go to the accounts list. Every later case adds to
                    // the main privileges list.
                    _viewModel.HasPrivilage = actorPreferenceDashboard.Contains("MYACCOUNTS") && privilege.Value.Equals("Y");
                    if (_viewModel.HasPrivilage)
                    {
                        // The order is the token's index in the dashboard list. With
                        // "CARD,MYACCOUNTS" this tile gets 1 and the card tile gets 0, so cards
                        // come first.
                        _viewModel.order = Array.IndexOf(actorPreferenceDashboard, "MYACCOUNTS");
                        _viewModel.FrameID = "1957";
                        _viewModel.BoxColor = Color.FromArgb("#FFD61229");
                        _viewModel.IconText = IconFont.account;
                        _viewModel.TextDescription = (BankFlexResx.label_my_accounts);
                        vm.ListCollectionOfAccountsPrivileges.Add(_viewModel);
                    }
                    break;
                case "1962":
                    _viewModel.HasPrivilage = actorPreferenceDashboard.Contains("CARD") && privilege.Value.Equals("Y");
                    if (_viewModel.HasPrivilage)
                    {
                        _viewModel.order = Array.IndexOf(actorPreferenceDashboard, "CARD");
                        _viewModel.FrameID = "1962";
                        _viewModel.BoxColor = Color.FromArgb("#FFD61229");
                        _viewModel.IconText = IconFont.card;
                        _viewModel.TextDescription = (BankFlexResx.label_cards);
                        vm.ListCollectionOfAccountsPrivileges.Add(_viewModel);
                    }
                    break;
                case "1965":
                    _viewModel.HasPrivilage = actorPreferenceDashboard.Contains("FAVOURITES") && privilege.Value.Equals("Y");
                    if (_viewModel.HasPrivilage)
                    {
                        _viewModel.order = Array.IndexOf(actorPreferenceDashboard, "FAVOURITES");
                        _viewModel.FrameID = "1965";
                        _viewModel.BoxColor = Color.FromArgb("#FFD61229");
                        _viewModel.IconText = IconFont.favfilled;
                        _viewModel.TextDescription = (BankFlexResx.label_favorites);
                        vm.ListCollectionOfAccountsPrivileges.Add(_viewModel);
                    }
                    break;
                case "1966":
                    // From here on, tiles go into ListCollectionOfPrivileges, which feeds
                    // privilegeCollection.
                    _viewModel.HasPrivilage = privilege.Value.Equals("Y") && actorPreferenceDashboard.Contains("QRSCANNER");
                    if (_viewModel.HasPrivilage)
                    {
                        _viewModel.order = Array.IndexOf(actorPreferenceDashboard, "QRSCANNER");
                        _viewModel.FrameID = "1966";
                        _viewModel.BoxColor = Color.FromArgb("#FFd61229");
                        _viewModel.IconText = IconFont.scanqr;
                        _viewModel.TextDescription = (BankFlexResx.label_scan_QR);
                        vm.ListCollectionOfPrivileges.Add(_viewModel);
                    }
                    break;
                case "1956":
                    _viewModel.HasPrivilage = privilege.Value.Equals("Y") && actorPreferenceDashboard.Contains("TRANSFERS");
                    if (_viewModel.HasPrivilage)
                    {
                        _viewModel.order = Array.IndexOf(actorPreferenceDashboard, "TRANSFERS");
                        _viewModel.FrameID = "1956";
                        _viewModel.BoxColor = Color.FromArgb("#FF718bf7");
                        _viewModel.IconText = IconFont.transfer;
                        _viewModel.TextDescription = (BankFlexResx.label_transfer);
                        vm.ListCollectionOfPrivileges.Add(_viewModel);
                    }
                    break;
                case "1963":
                    _viewModel.HasPrivilage = privilege.Value.Equals("Y") && actorPreferenceDashboard.Contains("BILLPAYMENT");
                    if (_viewModel.HasPrivilage)
                    {
                        _viewModel.order = Array.IndexOf(actorPreferenceDashboard, "BILLPAYMENT");
                        _viewModel.FrameID = "1963";
                        _viewModel.BoxColor = Color.FromArgb("#FFe76943");
                        _viewModel.IconText = IconFont.billpayment;
                        _viewModel.TextDescription = (BankFlexResx.label_bill_payments);
                        vm.ListCollectionOfPrivileges.Add(_viewModel);
                    }
                    break;
                case "1961":
                    _viewModel.HasPrivilage = privilege.Value.Equals("Y") && actorPreferenceDashboard.Contains("TOPUP");
                    if (_viewModel.HasPrivilage)
                    {
                        _viewModel.order = Array.IndexOf(actorPreferenceDashboard, "TOPUP");
                        _viewModel.FrameID = "1961";
                        _viewModel.BoxColor = Color.FromArgb("#FFf09662");
                        _viewModel.IconText = IconFont.topup;
                        _viewModel.TextDescription = (BankFlexResx.label_phone_top_up);
                        vm.ListCollectionOfPrivileges.Add(_viewModel);
                    }
                    break;
                case "1955":
                    _viewModel.HasPrivilage = privilege.Value.Equals("Y") && actorPreferenceDashboard.Contains("FIXED_DEPOSIT");
                    if (_viewModel.HasPrivilage)
                    {
                        _viewModel.order = Array.IndexOf(actorPreferenceDashboard, "FIXED_DEPOSIT");
                        _viewModel.FrameID = "1955";
                        _viewModel.BoxColor = Color.FromArgb("#FF53b1f8");
                        _viewModel.IconText = IconFont.fixdeposit;
                        _viewModel.TextDescription = (BankFlexResx.label_fixed_deposit);
                        vm.ListCollectionOfPrivileges.Add(_viewModel);
                    }
                    break;
                case "1665":
                    _viewModel.HasPrivilage = privilege.Value.Equals("Y") && actorPreferenceDashboard.Contains("SEND_CASH_TO_ATM");
                    if (_viewModel.HasPrivilage)
                    {
                        _viewModel.order = Array.IndexOf(actorPreferenceDashboard, "SEND_CASH_TO_ATM");
                        _viewModel.FrameID = "1665";
                        _viewModel.BoxColor = Color.FromArgb("#FFD06BAC");
                        _viewModel.IconText = IconFont.atm;
                        _viewModel.TextDescription = (BankFlexResx.label_atm_cashout);
                        vm.ListCollectionOfPrivileges.Add(_viewModel);
                    }
                    break;
                case "1958":
                    _viewModel.HasPrivilage = privilege.Value.Equals("Y") && actorPreferenceDashboard.Contains("LOAN");
                    if (_viewModel.HasPrivilage)
                    {
                        _viewModel.order = Array.IndexOf(actorPreferenceDashboard, "LOAN");
                        _viewModel.FrameID = "1958";
                        _viewModel.BoxColor = Color.FromArgb("#FF55a38f");
                        _viewModel.IconText = IconFont.atm;
                        _viewModel.TextDescription = (BankFlexResx.label_loans);
                        vm.ListCollectionOfPrivileges.Add(_viewModel);
                    }
                    break;
                case "1960":
                    _viewModel.HasPrivilage = privilege.Value.Equals("Y") && actorPreferenceDashboard.Contains("TRANSFER_LOCAL_WALLET");
                    if (_viewModel.HasPrivilage)
                    {
                        _viewModel.order = Array.IndexOf(actorPreferenceDashboard, "TRANSFER_LOCAL_WALLET");
                        _viewModel.FrameID = "1960";
                        _viewModel.BoxColor = Color.FromArgb("#FFee778b");
                        _viewModel.IconText = IconFont.ewallet;
                        _viewModel.TextDescription = (BankFlexResx.label_ewallet);
                        vm.ListCollectionOfPrivileges.Add(_viewModel);
                    }
                    break;
                case "1959":
                    _viewModel.HasPrivilage = privilege.Value.Equals("Y") && actorPreferenceDashboard.Contains("SERVICE_REQUEST");
                    if (_viewModel.HasPrivilage)
                    {
                        _viewModel.order = Array.IndexOf(actorPreferenceDashboard, "SERVICE_REQUEST");
                        _viewModel.FrameID = "1959";
                        _viewModel.BoxColor = Color.FromArgb("#9BC665");
                        _viewModel.IconText = IconFont.services;
                        _viewModel.TextDescription = (BankFlexResx.label_service_request);
                        vm.ListCollectionOfPrivileges.Add(_viewModel);
                    }
                    break;
                case "2057":
                    _viewModel.HasPrivilage = privilege.Value.Equals("Y") && actorPreferenceDashboard.Contains("PROMOTIONAL_BANNER");
                    if (_viewModel.HasPrivilage)
                    {
                        _viewModel.order = Array.IndexOf(actorPreferenceDashboard, "PROMOTIONAL_BANNER");
                        // Only the five cases 2057, 1967, 1969, 1071 and 2068 set MenuName and
                        // toggled. The other tiles keep the model's defaults for both.
                        _viewModel.MenuName = "PROMOTIONAL_BANNER";
                        // toggled is true when the same token is also in the "1971" channel list.
                        // That list has no effect on whether the tile is shown.
                        _viewModel.toggled = actorPreferenceChannel.Contains("PROMOTIONAL_BANNER");
                        _viewModel.FrameID = "2057";
                        _viewModel.BoxColor = Color.FromArgb("#FFdc4f4f");
                        _viewModel.IconText = IconFont.promotion;
                        _viewModel.TextDescription = (BankFlexResx.label_promotions);
                        vm.ListCollectionOfPrivileges.Add(_viewModel);
                    }
                    break;
                case "1967":
                    _viewModel.HasPrivilage = privilege.Value.Equals("Y") && actorPreferenceDashboard.Contains("BRANCH");
                    if (_viewModel.HasPrivilage)
                    {
                        _viewModel.order = Array.IndexOf(actorPreferenceDashboard, "BRANCH");
                        _viewModel.MenuName = "BRANCH";
                        _viewModel.toggled = actorPreferenceChannel.Contains("BRANCH");
                        _viewModel.FrameID = "1967";
                        _viewModel.BoxColor = Color.FromArgb("#FF2e3e3b");
                        _viewModel.IconText = IconFont.location;
                        _viewModel.TextDescription = (BankFlexResx.label_location);
                        vm.ListCollectionOfPrivileges.Add(_viewModel);
                    }
                    break;
                case "1969":
                    _viewModel.HasPrivilage = privilege.Value.Equals("Y") && actorPreferenceDashboard.Contains("HELP");
                    if (_viewModel.HasPrivilage)
                    {
                        _viewModel.order = Array.IndexOf(actorPreferenceDashboard, "HELP");
                        _viewModel.MenuName = "HELP";
                        _viewModel.toggled = actorPreferenceChannel.Contains("HELP");
                        _viewModel.FrameID = "1969";
                        _viewModel.BoxColor = Color.FromArgb("#FF2f5b1b");
                        _viewModel.IconText = IconFont.help;
                        _viewModel.TextDescription = (BankFlexResx.label_chat);
                        vm.ListCollectionOfPrivileges.Add(_viewModel);
                    }
                    break;
                case "1071":
                    _viewModel.HasPrivilage = privilege.Value.Equals("Y") && actorPreferenceDashboard.Contains("EXCHANGE_RATE_ENQUIRY");
                    if (_viewModel.HasPrivilage)
                    {
                        _viewModel.order = Array.IndexOf(actorPreferenceDashboard, "EXCHANGE_RATE_ENQUIRY");
                        _viewModel.MenuName = "EXCHANGE_RATE_ENQUIRY";
                        _viewModel.toggled = actorPreferenceChannel.Contains("EXCHANGE_RATE_ENQUIRY");
                        _viewModel.FrameID = "1071";
                        _viewModel.BoxColor = Color.FromArgb("#FFd61229");
                        _viewModel.IconText = IconFont.er;
                        _viewModel.TextDescription = (BankFlexResx.label_exchange_rate);
                        vm.ListCollectionOfPrivileges.Add(_viewModel);
                    }
                    break;
                case "2068":
                    _viewModel.HasPrivilage = privilege.Value.Equals("Y") && actorPreferenceDashboard.Contains("NEW_ACCOUNT");
                    if (_viewModel.HasPrivilage)
                    {
                        _viewModel.order = Array.IndexOf(actorPreferenceDashboard, "NEW_ACCOUNT");
                        _viewModel.MenuName = "NEW_ACCOUNT";
                        _viewModel.toggled = actorPreferenceChannel.Contains("NEW_ACCOUNT");
                        _viewModel.FrameID = "2068";
                        _viewModel.BoxColor = Color.FromArgb("#FFd61229");
                        _viewModel.IconText = IconFont.addaccount;
                        _viewModel.TextDescription = (BankFlexResx.label_saving_account);
                        vm.ListCollectionOfPrivileges.Add(_viewModel);
                    }
                    break;
                // Privilege keys without a case here produce no tile, even when granted.
                default:
                    break;
            }
        }
        // New collections are built from sorted copies rather than sorting in place. Ties cannot
        // come from distinct tokens, because each token has its own index.
        vm.ItemCollectionOfPrivileges = new(vm.ListCollectionOfPrivileges.OrderBy(x => x.order));
        vm.ItemCollectionOfAccountsPrivileges = new(vm.ListCollectionOfAccountsPrivileges.OrderBy(x => x.order));
        // The number of rows when tiles are laid out three per row. For example, 7 tiles give 7/3
        // = 2.33, which rounds up to 3 rows, and 0 tiles give 0.
        int ceiling = Convert.ToInt32(Math.Ceiling(vm.ItemCollectionOfPrivileges.Count / 3F));
        int ceiling1 = Convert.ToInt32(Math.Ceiling(vm.ItemCollectionOfAccountsPrivileges.Count / 3F));

        // The platform check is an exact string comparison. Any other value, iOS included, takes
        // the else branch.
        if (AppUtility.CurrentDevicePlatform == "Android")
        {
            // Below three rows, both platforms use 100 per row, so 5 tiles give 2 rows and a
            // height of 200. Android 7 tiles give 108 × 3 = 324.
            if (ceiling < 3)
            {
                privilegeCollection.HeightRequest = (100) * (ceiling);
            }
            else
            {
                privilegeCollection.HeightRequest = (108) * (ceiling);
            }
            // The accounts grid uses 95 per row on Android and 85 elsewhere. With no account tiles
            // its height becomes 0.
            accountsCollection.HeightRequest = (95) * (ceiling1);

        }
        else
        {
            if (ceiling < 3)
            {
                privilegeCollection.HeightRequest = (100) * (ceiling);
            }
            else
            {
                // With three or more rows the non-Android step is 105, so 7 tiles give 315.
                privilegeCollection.HeightRequest = (105) * (ceiling);
            }
            accountsCollection.HeightRequest =  (85) * (ceiling1);
  
        }
    }

    /// <summary>
    /// Handles a tap on a main dashboard tile. It runs the tile's action now, or sets it to run
    /// once authentication completes. Only privilegeCollection is cleared here, so this handler
    /// works on that view's selection.
    /// </summary>
    private void privilegeCollection_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        // debouncer added for avoidance of multiple click issue
        var debouncer = EventDebouncer.ShouldBounce(((CollectionView)sender).Id.ToString());
        // When ShouldBounce returns false the tap is dropped. The selection is still cleared so
        // the tile can be picked again.
        if (!debouncer)
        {
            privilegeCollection.SelectedItem = null;
            return;

        }
        // Null when the selection is empty or holds something other than a BoxImageModel. Such
        // events skip to clearing the selection.
        var SelecteditemsDashboard = e.CurrentSelection.FirstOrDefault() as BoxImageModel;
        if (SelecteditemsDashboard != null && !string.IsNullOrEmpty(SelecteditemsDashboard.FrameID))
        {
            // The action is deferred only when the view model says this FrameID needs
            // authentication and authentication is currently pending. Otherwise it runs directly.
            if (!vm.IsAuthenticationNotRequiredBeforeInvoke(SelecteditemsDashboard.FrameID) && AppUtility.BankflexUtilityImpl.IsAuthenticationPending(true))
            {
                // Registers the same dispatch method as the callback, with the FrameID as its
                // argument. When authentication finishes it follows the same path as a direct tap.
                AppUtility.BankflexUtilityImpl?.SetPostAuthenticationInvokeFunction(privilegeCollection_SelectionChangedFunction, SelecteditemsDashboard.FrameID);
                // False marks a deferred action that has not run yet. The dispatch method sets it
                // back to true when it runs.
                _isPostAuthenticationFunctionInvoked = false;
                // Returning here skips the clear below, so the tile stays selected while
                // authentication is pending.
                return;
            }
            else
            {
                privilegeCollection_SelectionChangedFunction(SelecteditemsDashboard.FrameID);
            }
        }
        // Clearing the selection lets the same tile be tapped again. CollectionView raises no
        // change when an item that is already selected is picked again.
        privilegeCollection.SelectedItem = null;

    }

    /// <summary>
    /// Public and taking an object so that it can be passed as the post-authentication callback. It
    /// is also called directly after a tap, with the tile's FrameID string.
    /// </summary>
    public void privilegeCollection_SelectionChangedFunction(object classId)
    {
        // Recorded before the dispatch, so the flag reads true as soon as a deferred action
        // starts.
        _isPostAuthenticationFunctionInvoked = true;
        // The loader is shown for every FrameID. The fixed-deposit and wallet branches hide it in
        // their result methods.
        AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
        // A non-string classId becomes null and falls to the default branch, which does nothing
        // but clear the selection.
        switch (classId as string)
        {
            case "1956"://Transfer
                // Navigation is posted to the main thread, whichever thread called this method.
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    AppUtility.BankflexUtilityImpl?.NavigateToAsync("TransferList");
                });
                break;
            case "1962"://Card
                break;
            case "1957"://My Accounts
                break;
            case "1958"://Loans
                // Called directly, without posting to the main thread as the navigation branches
                // do.
                GetLoanDetails();
                break;
            case "1961"://Phone Top UP
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    AppUtility.BankflexUtilityImpl?.NavigateToAsync("TopUpList");
                });
                break;
            case "1959"://Services
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    AppUtility.BankflexUtilityImpl?.NavigateToAsync("ServiceRequest");
                });
                break;
            case "2057": //Promo_banner
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    AppUtility.ServiceImpl?.GetPromotionalBannerDetails();
                });
                break;
            case "1967": //Location
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    AppUtility.BankflexUtilityImpl?.PushOpenBranch();
                });
                break;
            case "1963": //billpayment
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    AppUtility.BankflexUtilityImpl?.PushOpenBillPaymentList();
                });
                break;
            case "1966": // scanQR
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    // The camera flow pauses session timeout tracking first, so time spent in the
                    // permission prompt or settings popup does not end the session. Every branch
                    // below restarts tracking.
                    var task = await AppUtility.GetDatabaseAsync();
                    // Session tracking stops before any permission prompt. Each branch below
                    // restarts it once the outcome is known.
                    LorvaVel.Shared.SessionManager.SessionManager.Instance.EndTrackSession();
                    // The current camera status is read up front but used only when a previous
                    // request result is stored.
                    var registrationstatus = await AppUtility.CheckCameraPermission();
                    // A non-empty property means an earlier request stored "1" or "0". The value
                    // itself is not checked, so both route here and the user is not prompted by
                    // the OS again.
                    if (!string.IsNullOrEmpty(task.CheckAndRetrieveAppProperty("IsCameraDeniedForZingQR")))
                    {
                        if (registrationstatus == PermissionStatus.Granted)
                        {
                            AppUtility.StartSessionTimeoutTracking();
                        }
                        else
                        {
                            // When the permission is not granted, the user gets a popup offering
                            // the settings page through Utility.GoToSetting, or an OK button.
                            Utility.ShowConfirmPopup(Utility.GetPageForNavigationStack() as ContentPage, AppUtility.GetResouceValueForChannel("bankflex"), BankFlexResx.permission_required_to_be_allowed, BankFlexResx.btnSetting,
                                   BankFlexResx.btnOk, Utility.GoToSetting, true);
                            AppUtility.StartSessionTimeoutTracking();
                        }
                    }
                    else
                    {
                        // With nothing stored, the OS permission prompt is shown.
                        var QRstatus = await Permissions.RequestAsync<Permissions.Camera>();
                        if (QRstatus == PermissionStatus.Granted)
                        {
                            // "1" is stored after a grant, so later taps take the stored-result
                            // branch above.
                            task.CheckAndCreateOrUpdateAppProperty("IsCameraDeniedForZingQR", "1");
                            AppUtility.StartSessionTimeoutTracking();
                        }
                        else if (QRstatus == PermissionStatus.Denied)
                        {
                            // "0" is stored after a denial, so later taps show the settings popup
                            // instead of prompting again.
                            task.CheckAndCreateOrUpdateAppProperty("IsCameraDeniedForZingQR", "0");
                            AppUtility.StartSessionTimeoutTracking();
                        }
                        else
                        {
                            // Any other result stores nothing, so the next tap prompts again.
                            AppUtility.StartSessionTimeoutTracking();
                        }
                    }
                    // Runs after every permission branch, inside the posted action.
                    AppUtility.BankflexUtilityImpl?.UpdateHomeMenuTapped(false);

                });

                break;
            case "2068": // newaccountopening
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    AppUtility.BankflexUtilityImpl?.PushOpenFixedDeposit();
                });
                break;
            case "1955": // fixeddeposit
                // The fixed-deposit branch needs no main-thread dispatch here. The result method
                // posts its own navigation.
                GetAllFixedDepositProductType();
                break;
            case "1665": // atm
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    // The ATM tile only shows an alert with the functionality_not_implemented
                    // text.
                    await DisplayAlert(AppUtility.GetResouceValueForChannel("bankflex"), BankFlexResx.functionality_not_implemented, BankFlexResx.btnOk);
                });
                break;
            case "1960": // ewallet
                GetAllWallet();
                break;
            case "1071":
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    GetExchangeRate();
                });              
                break;
            case "1969":
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    GetHelplineNumber();
                });
                break;

            default:
                break;
        }
        privilegeCollection.SelectedItem = null;
    }

    #region Fixed Deposit

    /// <summary>
    /// Sends one request map and passes the awaited response straight to the result method. Because
    /// it is async void, the caller carries on at once and sees no result or exception from it.
    /// </summary>
    private async void GetAllFixedDepositProductType()
    {
        AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
        // The web service takes a collection of maps. This request sends exactly one, with the
        // "1017" and "1253" keys.
        ObservableCollection<Dictionary<string, string>> MbCommonwsInArrayList = new();
        Dictionary<string, string> FixedDepositDetails = new Dictionary<string, string>
            {
                { "1017", "62"},
                { "1253", "OPEN_FIXED_DEPOSIT"}
           };
        MbCommonwsInArrayList.Add(FixedDepositDetails);
        // The response is handled on whatever context the await resumes on. The result method
        // posts the navigation to the main thread.
        NativeMBGetAllFixedDepositProductTypeResult(await AppUtility.WebServiceManager.NativeMBGetAllFixedDepositProductTypeAsync(MbCommonwsInArrayList));
    }

    public void NativeMBGetAllFixedDepositProductTypeResult(IList<BFDictionary<string, string>> rsList)
    {
        var parsedResponse = rsList;
        // The loader is hidden before the check, so it closes whatever the outcome.
        AppUtility.BankflexUtilityImpl?.HideLoader();

        // Navigation happens only when CheckForException returns true. Otherwise nothing more
        // happens here beyond hiding the loader.
        if (Utility.CheckForException(parsedResponse, this))
        {
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                Dictionary<string, object> navigationParams = new Dictionary<string, object>();
                // The whole response list is handed to the next page under key "2".
                navigationParams.Add("2", parsedResponse);
                AppUtility.BankflexUtilityImpl?.NavigateToAsync("FDNewForm01",navigationParams);
            });
        }


    }
    #endregion

    #region wallet

    /// <summary>
    /// Same request-then-result pattern as the fixed-deposit call, but the request map carries only
    /// the "1017" entry.
    /// </summary>
    private async void GetAllWallet()
    {
        AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
        ObservableCollection<Dictionary<string, string>> MbCommonwsInArrayList = new();
        Dictionary<string, string> WalletDetails = new Dictionary<string, string>
            {
                { "1017", "62"},
            };
        MbCommonwsInArrayList.Add(WalletDetails);
        NativeMBGetAllWalletResult(await AppUtility.WebServiceManager.NativeMBGetAllWalletAsync(MbCommonwsInArrayList));
    }
    /// <summary>
    /// Unlike the fixed deposit handler, this one does not hide the loader before the navigation.
    /// The failure branch and the no-wallet alert branch hide it themselves.
    /// </summary>
    public void NativeMBGetAllWalletResult(IList<BFDictionary<string, string>> rsList)
    {
        // Unlike the fixed-deposit result, this method does not post the navigation to the main
        // thread.
        var parsedResponse = rsList;
        if (Utility.CheckForException(parsedResponse, this))
        {
            // The response counts as having a wallet when any row's "1017" value equals "124".
            // Calling Equals on the literal means a null value compares false instead of throwing.
            if (parsedResponse.Any(x => "124".Equals(x["1017"])))
            {
                Dictionary<string, object> navigationParams = new Dictionary<string, object>();
                navigationParams.Add("2", parsedResponse);
                // The full response is passed under key "2", the same key the fixed-deposit
                // navigation uses.
                AppUtility.BankflexUtilityImpl?.NavigateToAsync("Wallet", navigationParams);
            }
            else
            {
                // The loader is hidden before the alert so it does not sit over it.
                AppUtility.BankflexUtilityImpl?.HideLoader();
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    DisplayAlert(AppInfo.Name, BankFlexResx.no_wallet_available, BankFlexResx.btnCapitalOK);
                });
            }
        }
        else
        {
            // When CheckForException returns false, this method only hides the loader.
            AppUtility.BankflexUtilityImpl?.HideLoader();
        }
    }
    #endregion




}
