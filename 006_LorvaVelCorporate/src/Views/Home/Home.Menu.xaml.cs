/*
 * Builds the home page's menu tiles from privilege flags and actor preferences, and handles taps
 * on those tiles. displayOn walks the privileges flagged "Y", creates a BoxImageModel for each
 * recognised key whose menu name is in the available-menu preference list, keeps the ones the user
 * has toggled on, and publishes up to six of them to the view model. A tap goes through
 * MenuItemTapGestureRecognizer_TappedFunction, which blocks repeat taps and routes the tile one of
 * two ways. If the user is logged in it goes to ProcessSelectionChanged; otherwise the tile is
 * stored and logon starts through InitiateLogon. ProcessSelectionChanged then navigates by
 * FrameID, either directly or after PIN verification, depending on postFinalizer. State is shared
 * through vm, _isMenuTapped, loader and AppUtility's static members.
 */
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.CustomControl;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.ViewModel.Home;
using LorvaVel.Shared;
using LorvaVel.Shared.Constants;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;
using Com.DraraRia.Retail.Dev.Portable.CustomControls;
using System.Collections.ObjectModel;


namespace LorvaVel.Corporate.Views.Home;

/// <summary>
/// Class for Displaying Home Functionalities in Menu
/// </summary>

public partial class Home : ContentPage, IQueryAttributable
{
    /// <summary>
    /// Rebuilds vm.PreviousItemCollectionOfPrivileges from scratch and then refills
    /// vm.ItemCollectionOfPrivileges from its first entries. Each recognised privilege key maps to
    /// one fixed menu name, and every case follows the same pattern. The tile is dropped unless the
    /// name is in the available list, it takes its position in that list as its order, and it is
    /// added only when the name is also in the toggled list.
    /// </summary>
    private void displayOn()
    {

        // Only entries whose value is exactly "Y" are kept, so the case checks on
        // privilegeModel.Value below always see "Y".
        List<KeyValuePair<string, string>> privileges = AppUtility.Privileges.Where(x => x.Value.Equals("Y")).ToList();
        BFDictionary<string, string> preferences = AppUtility.ActorPreferences;
        // The preference entry under "1971" holds the comma-separated menu names the user has
        // toggled on, and the entry under "1986" holds every menu name that may be shown. Split
        // does not trim, so "A, B" yields " B" and would not match "B" in the Contains checks
        // below.
        var filteredPrivileges = preferences["1971"].Split(',');
        var allAvailableMenus = preferences["1986"].Split(',');
        // A comma-separated list of privilege keys (not menu names) that several cases compare
        // against privilegeModel.Key to set IsMenuEnabled.
        var menusdisabled = AppUtility.MenusDisabled.Split(',');
        // Clearing first means tiles from an earlier call never linger, and a key appearing twice
        // in Privileges would add its tile twice.
        vm.PreviousItemCollectionOfPrivileges.Clear();
        // Tiles are appended in the enumeration order of AppUtility.Privileges, not in the order
        // value computed for each tile.
        foreach (KeyValuePair<string, string> privilegeModel in privileges)
        {
            // A fresh model is created for every privilege, including unrecognised keys, which
            // fall to the default case and are discarded.
            BoxImageModel bim = new BoxImageModel();
            switch (privilegeModel.Key)
            {
                case "1957":
                    // Contains on a string array is an exact, case-sensitive element match, so
                    // "myaccounts" would not count as "MYACCOUNTS".
                    bim.HasPrivilage = (allAvailableMenus.Contains("MYACCOUNTS") && privilegeModel.Value.Equals("Y"));
                    if (!bim.HasPrivilage) break;
                    // Order is the zero-based position in the available-menu list. For example,
                    // with "TRANSFERS,MYACCOUNTS,CARD" this tile gets order 1.
                    bim.order = Array.IndexOf(allAvailableMenus, "MYACCOUNTS");
                    // For example, with toggled list "MYACCOUNTS,TRANSFERS" this is true, while
                    // the CARD tile built in its own case would be false and never added.
                    bim.toggled = filteredPrivileges.Contains("MYACCOUNTS");
                    bim.FrameID = "1957";
                    bim.BoxColor = Color.FromArgb("#FFFFFFFF");
                    bim.IconText = IconFont.account;
                    bim.MenuTextFontAttribute = FontAttributes.None;
                    bim.TextDescription = BankFlexResx.label_my_accounts_home;
                    // IsMenuEnabled becomes true exactly when this privilege key appears in
                    // AppUtility.MenusDisabled.
                    bim.IsMenuEnabled = menusdisabled.Contains(privilegeModel.Key);
                    // An untoggled tile is still fully populated but is left out of the collection
                    // and is simply discarded.
                    if (!bim.toggled) break;
                    vm.PreviousItemCollectionOfPrivileges.Add(bim);
                    break;
                case "1962":
                    bim.HasPrivilage = (allAvailableMenus.Contains("CARD") && privilegeModel.Value.Equals("Y"));
                    if (!bim.HasPrivilage) break;
                    bim.order = Array.IndexOf(allAvailableMenus, "CARD");
                    bim.toggled = filteredPrivileges.Contains("CARD");
                    bim.FrameID = "1962";
                    bim.BoxColor = Color.FromArgb("#FFFFFFFF");
                    bim.IconText = IconFont.card;
                    bim.IsMenuEnabled = menusdisabled.Contains(privilegeModel.Key);
                    bim.TextDescription = BankFlexResx.label_cards;
                    if (!bim.toggled) break;
                    vm.PreviousItemCollectionOfPrivileges.Add(bim);
                    break;
                case "1965":
                    bim.HasPrivilage = allAvailableMenus.Contains("FAVOURITES") && privilegeModel.Value.Equals("Y");
                    if (!bim.HasPrivilage) break;
                    bim.order = Array.IndexOf(allAvailableMenus, "FAVOURITES");
                    bim.toggled = filteredPrivileges.Contains("FAVOURITES");
                    bim.FrameID = "1965";
                    bim.BoxColor = Color.FromArgb("#FFFFFFFF");
                    bim.IconText = IconFont.template;
                    bim.TextDescription = BankFlexResx.label_templates;
                    // This tile, like the transfer, bill payment, top-up, fixed deposit, loan and
                    // exchange rate tiles, sets IsMenuEnabled to false regardless of
                    // MenusDisabled.
                    bim.IsMenuEnabled = false;
                    if (!bim.toggled) break;
                    vm.PreviousItemCollectionOfPrivileges.Add(bim);
                    break;
                case "1966":
                    bim.HasPrivilage = privilegeModel.Value.Equals("Y") && allAvailableMenus.Contains("QRSCANNER");
                    if (!bim.HasPrivilage) break;
                    bim.order = Array.IndexOf(allAvailableMenus, "QRSCANNER");
                    bim.toggled = filteredPrivileges.Contains("QRSCANNER");
                    bim.FrameID = "1966";
                    bim.BoxColor = Color.FromArgb("#FFFFFFFF");
                    bim.IconText = IconFont.scanqr;
                    bim.TextDescription = BankFlexResx.label_scan_QR;
                    bim.IsMenuEnabled = menusdisabled.Contains(privilegeModel.Key);
                    if (!bim.toggled) break;
                    vm.PreviousItemCollectionOfPrivileges.Add(bim);
                    break;
                case "1956":
                    bim.HasPrivilage = (privilegeModel.Value.Equals("Y") && allAvailableMenus.Contains("TRANSFERS"));
                    if (!bim.HasPrivilage) break;
                    bim.order = Array.IndexOf(allAvailableMenus, "TRANSFERS");
                    bim.toggled = filteredPrivileges.Contains("TRANSFERS");
                    bim.FrameID = "1956";
                    bim.BoxColor = Color.FromArgb("#FFFFFFFF");
                    bim.IconText = IconFont.transfer;
                    bim.TextDescription = BankFlexResx.label_transfer_home;
                    bim.IsMenuEnabled = false;
                    if (!bim.toggled) break;
                    vm.PreviousItemCollectionOfPrivileges.Add(bim);
                    break;

                case "1963":
                    bim.HasPrivilage = (privilegeModel.Value.Equals("Y") && allAvailableMenus.Contains("BILLPAYMENT"));
                    if (!bim.HasPrivilage) break;
                    bim.order = Array.IndexOf(allAvailableMenus, "BILLPAYMENT");
                    bim.toggled = filteredPrivileges.Contains("BILLPAYMENT");
                    bim.FrameID = "1963";
                    bim.BoxColor = Color.FromArgb("#FFFFFFFF");
                    bim.IconText = IconFont.billpayment;
                    bim.TextDescription = BankFlexResx.lblBills;
                    bim.IsMenuEnabled = false;
                    if (!bim.toggled) break;
                    vm.PreviousItemCollectionOfPrivileges.Add(bim);
                    break;
                case "1961":
                    bim.HasPrivilage = (privilegeModel.Value.Equals("Y") && allAvailableMenus.Contains("TOPUP"));
                    if (!bim.HasPrivilage) break;
                    bim.order = Array.IndexOf(allAvailableMenus, "TOPUP");
                    bim.toggled = filteredPrivileges.Contains("TOPUP");
                    bim.FrameID = "1961";
                    bim.BoxColor = Color.FromArgb("#FFFFFFFF");
                    bim.IconText = IconFont.topup;
                    bim.TextDescription = BankFlexResx.label_top_up;
                    bim.IsMenuEnabled = false;
                    if (!bim.toggled) break;
                    vm.PreviousItemCollectionOfPrivileges.Add(bim);
                    break;
                case "1955":
                    bim.HasPrivilage = (privilegeModel.Value.Equals("Y") && allAvailableMenus.Contains("FIXED_DEPOSIT"));
                    if (!bim.HasPrivilage) break;
                    bim.order = Array.IndexOf(allAvailableMenus, "FIXED_DEPOSIT");
                    bim.toggled = filteredPrivileges.Contains("FIXED_DEPOSIT");
                    bim.FrameID = "1955";
                    bim.BoxColor = Color.FromArgb("#FFFFFFFF");
                    bim.IconText = IconFont.fixdeposit;
                    bim.TextDescription = BankFlexResx.label_fixed_deposit;
                    bim.IsMenuEnabled = false;
                    if (!bim.toggled) break;
                    vm.PreviousItemCollectionOfPrivileges.Add(bim);
                    break;
                case "1958":
                    bim.HasPrivilage = (privilegeModel.Value.Equals("Y") && allAvailableMenus.Contains("APPLY_FOR_LOAN"));
                    if (!bim.HasPrivilage) break;
                    bim.order = Array.IndexOf(allAvailableMenus, "APPLY_FOR_LOAN");
                    bim.toggled = filteredPrivileges.Contains("APPLY_FOR_LOAN");
                    bim.FrameID = "1958";
                    bim.BoxColor = Color.FromArgb("#FFFFFFFF");
                    bim.IconText = IconFont.loan;
                    bim.TextDescription = BankFlexResx.lbl_apply_for_loan;
                    bim.IsMenuEnabled = false;
                    if (!bim.toggled) break;
                    vm.PreviousItemCollectionOfPrivileges.Add(bim);
                    break;
                case "1960":
                    bim.HasPrivilage = (privilegeModel.Value.Equals("Y") && allAvailableMenus.Contains("TRANSFER_LOCAL_WALLET"));
                    if (!bim.HasPrivilage) break;
                    bim.order = Array.IndexOf(allAvailableMenus, "TRANSFER_LOCAL_WALLET");
                    bim.toggled = filteredPrivileges.Contains("TRANSFER_LOCAL_WALLET");
                    bim.FrameID = "1960";
                    bim.BoxColor = Color.FromArgb("#FFFFFFFF");
                    bim.IconText = IconFont.ewallet;
                    bim.TextDescription = BankFlexResx.label_ewallet;
                    bim.IsMenuEnabled = menusdisabled.Contains(privilegeModel.Key);
                    if (!bim.toggled) break;
                    vm.PreviousItemCollectionOfPrivileges.Add(bim);
                    break;
                case "1959":
                    bim.HasPrivilage = (privilegeModel.Value.Equals("Y") && allAvailableMenus.Contains("SERVICE_REQUEST"));
                    if (!bim.HasPrivilage) break;
                    bim.order = Array.IndexOf(allAvailableMenus, "SERVICE_REQUEST");
                    bim.toggled = filteredPrivileges.Contains("SERVICE_REQUEST");
                    // The tile's FrameID is "1941", not its privilege key "1959", so navigation
                    // and tap checks see "1941" for this menu.
                    bim.FrameID = "1941";
                    bim.BoxColor = Color.FromArgb("#FFFFFFFF");
                    bim.IconText = IconFont.services;
                    bim.TextDescription = BankFlexResx.label_service_request;
                    bim.IsMenuEnabled = menusdisabled.Contains(privilegeModel.Key);
                    if (!bim.toggled) break;
                    vm.PreviousItemCollectionOfPrivileges.Add(bim);
                    break;
                case "2057":
                    bim.HasPrivilage = (privilegeModel.Value.Equals("Y") && allAvailableMenus.Contains("PROMOTIONAL_BANNER"));
                    if (!bim.HasPrivilage) break;
                    bim.order = Array.IndexOf(allAvailableMenus, "PROMOTIONAL_BANNER");
                    bim.toggled = filteredPrivileges.Contains("PROMOTIONAL_BANNER");
                    bim.FrameID = "2057";
                    bim.BoxColor = Color.FromArgb("#FFFFFFFF");
                    bim.IconText = IconFont.promotion;
                    bim.TextDescription = BankFlexResx.label_promotions;
                    bim.IsMenuEnabled = menusdisabled.Contains(privilegeModel.Key);
                    if (!bim.toggled) break;
                    vm.PreviousItemCollectionOfPrivileges.Add(bim);
                    break;
                case "1967":
                    bim.HasPrivilage = (privilegeModel.Value.Equals("Y") && allAvailableMenus.Contains("BRANCH"));
                    if (!bim.HasPrivilage) break;
                    bim.order = Array.IndexOf(allAvailableMenus, "BRANCH");
                    bim.toggled = filteredPrivileges.Contains("BRANCH");
                    bim.FrameID = "1967";
                    bim.BoxColor = Color.FromArgb("#FFFFFFFF");
                    bim.IconText = IconFont.location;
                    bim.TextDescription = BankFlexResx.label_location;
                    bim.IsMenuEnabled = menusdisabled.Contains(privilegeModel.Key);
                    if (!bim.toggled) break;
                    vm.PreviousItemCollectionOfPrivileges.Add(bim);
                    break;
                case "1969":
                    bim.HasPrivilage = (privilegeModel.Value.Equals("Y") && allAvailableMenus.Contains("HELP"));
                    if (!bim.HasPrivilage) break;
                    bim.order = Array.IndexOf(allAvailableMenus, "HELP");
                    bim.toggled = filteredPrivileges.Contains("HELP");
                    bim.FrameID = "1969";
                    bim.BoxColor = Color.FromArgb("#FFFFFFFF");
                    bim.IconText = IconFont.help;
                    bim.TextDescription = BankFlexResx.label_chat;
                    bim.IsMenuEnabled = menusdisabled.Contains(privilegeModel.Key);
                    if (!bim.toggled) break;
                    vm.PreviousItemCollectionOfPrivileges.Add(bim);
                    break;
                case "1071":
                    bim.HasPrivilage = (privilegeModel.Value.Equals("Y") && allAvailableMenus.Contains("EXCHANGE_RATE_ENQUIRY"));
                    if (!bim.HasPrivilage) break;
                    bim.order = Array.IndexOf(allAvailableMenus, "EXCHANGE_RATE_ENQUIRY");
                    bim.toggled = filteredPrivileges.Contains("EXCHANGE_RATE_ENQUIRY");
                    bim.FrameID = "1071";
                    bim.BoxColor = Color.FromArgb("#FFFFFFFF");
                    bim.IconText = IconFont.er;
                    bim.TextDescription = BankFlexResx.label_exchange_rate_new;
                    bim.IsMenuEnabled = false;
                    if (!bim.toggled) break;
                    vm.PreviousItemCollectionOfPrivileges.Add(bim);
                    break;

                case "2068":
                    bim.HasPrivilage = (privilegeModel.Value.Equals("Y") && allAvailableMenus.Contains("NEW_ACCOUNT"));
                    if (!bim.HasPrivilage) break;
                    bim.order = Array.IndexOf(allAvailableMenus, "NEW_ACCOUNT");
                    bim.toggled = filteredPrivileges.Contains("NEW_ACCOUNT");
                    bim.FrameID = "2068";
                    bim.BoxColor = Color.FromArgb("#FFFFFFFF");
                    bim.IconText = IconFont.addaccount;
                    bim.TextDescription = BankFlexResx.label_new_account;
                    bim.IsMenuEnabled = menusdisabled.Contains(privilegeModel.Key);
                    if (!bim.toggled) break;
                    vm.PreviousItemCollectionOfPrivileges.Add(bim);
                    break;

                case "1665":
                    bim.HasPrivilage = (privilegeModel.Value.Equals("Y") && allAvailableMenus.Contains("SEND_CASH_TO_ATM"));
                    if (!bim.HasPrivilage) break;
                    bim.order = Array.IndexOf(allAvailableMenus, "SEND_CASH_TO_ATM");
                    bim.toggled = filteredPrivileges.Contains("SEND_CASH_TO_ATM");
                    bim.FrameID = "1665";
                    bim.BoxColor = Color.FromArgb("#FFFFFFFF");
                    bim.IconText = IconFont.atm;
                    bim.TextDescription = BankFlexResx.label_atm_cashout;
                    bim.IsMenuEnabled = menusdisabled.Contains(privilegeModel.Key);
                    if (!bim.toggled) break;
                    vm.PreviousItemCollectionOfPrivileges.Add(bim);
                    break;
                case "1964":
                    // The settings tile, like the authorization tile below, never assigns
                    // IsMenuEnabled, so it keeps whatever value BoxImageModel starts with.
                    bim.HasPrivilage = (privilegeModel.Value.Equals("Y") && allAvailableMenus.Contains("SETTINGS"));
                    if (!bim.HasPrivilage) break;
                    bim.order = Array.IndexOf(allAvailableMenus, "SETTINGS");
                    bim.toggled = filteredPrivileges.Contains("SETTINGS");
                    bim.FrameID = "1964";
                    bim.BoxColor = Color.FromArgb("#FFFFFFFF");
                    bim.IconText = IconFont.settings;
                    bim.TextDescription = BankFlexResx.label_settings_home;
                    if (!bim.toggled) break;
                    vm.PreviousItemCollectionOfPrivileges.Add(bim);
                    break;
                case "2327":
                    bim.HasPrivilage = (privilegeModel.Value.Equals("Y") && allAvailableMenus.Contains("AUTHORIZATION"));
                    if (!bim.HasPrivilage) break; 
                    bim.order = Array.IndexOf(allAvailableMenus, "AUTHORIZATION");
                    bim.toggled = filteredPrivileges.Contains("AUTHORIZATION");
                    bim.FrameID = "2327";
                    bim.BoxColor = Color.FromArgb("#FFFFFFFF");
                    bim.IconText = IconFont.authorize;
                    bim.TextDescription = BankFlexResx.label_authorization_home;
                    if (!bim.toggled) break;
                    vm.PreviousItemCollectionOfPrivileges.Add(bim);
                    break;
                case "2363":
                    bim.HasPrivilage = (privilegeModel.Value.Equals("Y") && allAvailableMenus.Contains("BENEFICIARY"));
                    if (!bim.HasPrivilage) break; 
                    bim.order = Array.IndexOf(allAvailableMenus, "BENEFICIARY");
                    bim.toggled = filteredPrivileges.Contains("BENEFICIARY");
                    bim.FrameID = "2363";
                    bim.BoxColor = Color.FromArgb("#FFFFFFFF");
                    bim.IconText = IconFont.beneficiary;
                    bim.TextDescription = BankFlexResx.label_beneficiary_home;
                    bim.IsMenuEnabled = menusdisabled.Contains(privilegeModel.Key);
                    if (!bim.toggled) break;
                    vm.PreviousItemCollectionOfPrivileges.Add(bim);
                    break;

                // Same rules as the other cases, written as nested ifs instead of early breaks:
                // the tile is added only when it has the privilege and is toggled.
                case "2460":
                    bim.HasPrivilage = (privilegeModel.Value.Equals("Y") && allAvailableMenus.Contains("SCHEDULE"));
                    if (bim.HasPrivilage)
                    {
                        bim.order = Array.IndexOf(allAvailableMenus, "SCHEDULE");
                        bim.toggled = filteredPrivileges.Contains("SCHEDULE");
                        bim.FrameID = "2460";
                        bim.BoxColor = Color.FromArgb("#FFFFFFFF");
                        bim.IconText = IconFont.scheduled;
                        bim.TextDescription = BankFlexResx.lbl_schedule;
                        bim.IsMenuEnabled = menusdisabled.Contains(privilegeModel.Key);
                        if (bim.toggled)
                        {
                            vm.PreviousItemCollectionOfPrivileges.Add(bim);
                        }
                    }
                    break;

                // Keys not listed above produce no tile.
                default:
                    break;
            }
        }

        // When no tile was added, ItemCollectionOfPrivileges is not reassigned and keeps its
        // previous contents.
        if (vm.PreviousItemCollectionOfPrivileges != null && vm.PreviousItemCollectionOfPrivileges.Count > 0)
        {
            List<BoxImageModel> list = new List<BoxImageModel>();
            // The loop bound is the smaller of the count and 6. For example, nine toggled tiles
            // copy indexes 0 to 5, and three copy all three.
            for (int i = 0; i < ((vm.PreviousItemCollectionOfPrivileges.Count > 6) ? 6 : vm.PreviousItemCollectionOfPrivileges.Count); i++)
            {
                list.Add(vm.PreviousItemCollectionOfPrivileges[i]);
            }

            // A new ObservableCollection is assigned instead of editing the old one, so bindings
            // see a property change rather than item changes.
            vm.ItemCollectionOfPrivileges = new ObservableCollection<BoxImageModel>(list);
        }

    }

    /// <iOS2>
    /// 
    /// Description for Function : InitiateLogon
    /// 
    /// to Initiate the Logon Process and Display OTP
    /// </iOS2>
    void InitiateLogon()
    {
        // PerformNavigation is passed as the callback to run after PIN verification. Nothing
        // happens if BankflexUtilityImpl is null.
        AppUtility.BankflexUtilityImpl?.NavigateToPinVerification(PerformNavigation);
    }

    /// <summary>
    /// Callback for PIN verification. It shows the loading message and then starts the logon using
    /// values already populated elsewhere.
    /// </summary>
    private void PerformNavigation(string otp, string authenticationType, Action onError)
    {
        AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
        // The logon runs on a thread-pool task that is not awaited, so this method returns at once
        // and any exception stays inside that task.
        Task.Run(async () =>
        {
            await Utility.InvokeLogonWithPopulatedValues();
        });

    }
    /// <summary>
    /// Records the tapped tile as the selected item and navigates to its FrameID. When
    /// postFinalizer is set, navigation is routed through PIN verification with NavigateTo as the
    /// continuation.
    /// </summary>
    private void ProcessSelectionChanged(BoxImageModel bim)
    {
        // CurrentClassid is reset before each selection so that no earlier value reaches this
        // navigation.
        CurrentClassid = string.Empty;
        vm.ItemCollectionOfPrivilegesSelected = bim;

        // Both branches marshal to the main thread because navigation and the verification page
        // are UI work, and this method may be reached from a queued callback.
        if (postFinalizer)
        {

            MainThread.BeginInvokeOnMainThread(() =>
            {
                AppUtility.BankflexUtilityImpl?.PushOpenPinVerification(NavigateTo);
            });
        }
        else
        {
            // The selection is read again inside the queued action because
            // vm.ItemCollectionOfPrivilegesSelected can change before the action runs. If it has
            // become null, nothing navigates.
            MainThread.BeginInvokeOnMainThread(() =>
            {
                if (vm.ItemCollectionOfPrivilegesSelected != null)
                {
                    // Restores the tile's opacity and normal font before navigating with its
                    // FrameID and no extra arguments.
                    bim.MenuOpacity = 1;
                    bim.MenuTextFontAttribute = FontAttributes.None;
                    NavigateTo(vm.ItemCollectionOfPrivilegesSelected.FrameID, null, null);
                }

            });
        }
    }

    /// <summary>
    /// Adds or removes a single 40 by 40 loader inside slActivityIndicator on the main thread. The
    /// null checks make repeated show or hide calls do nothing, so at most one loader is ever
    /// attached by this method.
    /// </summary>
    private void StartStopActivityIndicator(bool showLoader = false)
    {
        MainThread.BeginInvokeOnMainThread(() =>
        {
            if (showLoader)
            {
                // A loader is created only when none exists, so a second show request does not
                // stack another one.
                if (loader == null)
                {
                    loader = new CustomLoaderControl(40, 40);
                    loader.BackgroundColor = Colors.Transparent;
                    slActivityIndicator.Children.Add(loader);
                }
            }
            else
            {
                // Clearing the field after removal lets the next show request create a new loader.
                if (loader != null)
                {
                    slActivityIndicator.Children.Remove(loader);
                    loader = null;
                }
            }
        });
    }
    /// <summary>
    /// Tap handler for a menu tile. It forwards the sender, which the function below expects to be
    /// a StackLayout bound to a BoxImageModel.
    /// </summary>
    private void MenuItemTapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        MenuItemTapGestureRecognizer_TappedFunction(sender);
    }
    /// <summary>
    /// All checks run under synclockObject so that two taps cannot both pass the _isMenuTapped
    /// test. The flag is reset later on the main thread, or directly in the update branch.
    /// </summary>
    private void MenuItemTapGestureRecognizer_TappedFunction(object sender)
    {
        // The lock covers the flag check and set, but not the queued main-thread work that clears
        // the flag afterwards.
        lock (synclockObject)
        {
            // Lock Single Tap
            if (_isMenuTapped) return;

            // Debouncer : Prevent Too Many Taps
            if (!EventDebouncer.ShouldBounce((sender as StackLayout).Id.ToString()))
            {
                // When the debouncer rejects the tap, the selection is cleared so that no stale
                // tile stays selected.
                vm.ItemCollectionOfPrivilegesSelected = null;
                return;
            }

            // The sender is cast again to reach the tile's binding context, which holds the
            // BoxImageModel built by displayOn.
            StackLayout stackLayout = sender as StackLayout;
            var firstElement = stackLayout.Children.First();

            if (stackLayout != null)
            {
                BoxImageModel bim = stackLayout.BindingContext as BoxImageModel;

                if (bim != null)
                {
                    // Tiles with FrameID "1966", "1665" or "1962" only show the coming-soon alert
                    // and return before _isMenuTapped is set, so they never block later taps.
                    if ("1966".Equals(bim.FrameID) ||
                        "1665".Equals(bim.FrameID) ||
                        "1962".Equals(bim.FrameID)
                      )
                    {
                        Utility.DisplayComingSoonAlert();
                        return;
                    }

                    // _isMenuTapped is set here and stays set until the queued navigation finishes
                    // or the update branch clears it, so further taps return early at the top.
                    if (!_isMenuTapped)
                    {
                        _isMenuTapped = true;

                        // When AppUtility.IsBeingUpdated is set, a tap on the "1957" tile is
                        // dropped. The selection is cleared, the flag is reset and the loader is
                        // hidden.
                        if ("1957".Equals(bim.FrameID) && AppUtility.IsBeingUpdated)
                        {
                            vm.ItemCollectionOfPrivilegesSelected = null;
                            _isMenuTapped = false;
                            AppUtility.BankflexUtilityImpl?.HideLoader();
                            return;
                        }

                        // Check if sso sessionID available
                        if (AppUtility.IsUserLoggedIn)
                        {

                            // Runs on the main thread. The "1957" tile shows the loading message
                            // first, and the flag is released only after ProcessSelectionChanged
                            // has queued its navigation.
                            MainThread.BeginInvokeOnMainThread(async () =>
                            {
                                if ("1957".Equals(bim.FrameID)) AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
                                bim.MenuOpacity = 1;
                                ProcessSelectionChanged(bim);
                                _isMenuTapped = false;
                            });
                        }
                        else
                        {
                            // When the user is not logged in, the tapped tile is saved in
                            // AppUtility.ServiceRequestedBeforeActualLogOn before logon starts.
                            // This branch does not reset _isMenuTapped itself.
                            AppUtility.ServiceRequestedBeforeActualLogOn = new SelectedMenuModel { MenuFrame = bim };
                            InitiateLogon();
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Tapping the surrounding layout hides the sub-menu by clearing the view model's
    /// IsSubMenuVisible flag.
    /// </summary>
    private void AbsoluteLayout_Tapped(object sender, EventArgs e)
    {
        vm.IsSubMenuVisible = false;
    }
}
