/*
 * Shows a transfer menu whose entries are made visible from the user's privilege codes, and sends
 * each tapped entry to a cached response or a backend request before opening the matching transfer
 * page. A tap goes through TapTransferMenu_Tapped, which stores the entry's code in
 * vm.SelectedTransfer, and then PopulateTransferData, which checks vm.IsMenuFunctional and picks a
 * handler. Most handlers show the loader, send a one-record request through
 * AppUtility.WebServiceManager, and pass the reply to a matching ...Result method. That method
 * returns early when vm.IsTransactionFacilityLockedIndicator reports a lock, runs
 * Utility.CheckForException, and on success navigates on the main thread with the response list
 * under key "2". Some flows also pass vm.CommertialExchangeRates under "158" and first clear five
 * stored app properties, so the view model carries the selected code and the rates between calls.
 */
using LorvaVel.Corporate.ViewModel.Transfer;
using LorvaVel.Shared;
using LorvaVel.Shared.Resources;
using CommunityToolkit.Maui.Alerts;
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.Views.UserControls;
using Microsoft.Maui.Layouts;
using Microsoft.Maui.Storage;
using System.Collections.ObjectModel;
using LorvaVel.Shared.Data;
using Utility = LorvaVel.Corporate.Common.Utility;
using LorvaVel.Shared.Models;

namespace LorvaVel.Corporate.Views.Transfer
{
    public partial class TransferList : ContentPage, IQueryAttributable
    {
        /// <summary>
        /// Injected view model that becomes the BindingContext and carries SelectedTransfer and
        /// CommertialExchangeRates between the tap handlers and their result callbacks.
        /// </summary>
        TransferListViewModel vm;
        /// <summary>
        /// Set to true on the first OnAppearing and never set back to false in this class; it is
        /// internal, so code elsewhere in the assembly can read it.
        /// </summary>
        internal bool _isInitialised;
        /// <summary>
        /// A "Y"/"N" flag. OnAppearing resets it to "N" on every appearance, and
        /// ProcessRequestFromCacheIfAvailable sets it to "Y" for DOMESTIC_PAYMENT_SINGLE when no
        /// cached local bank-branch data exists.
        /// </summary>
        public string ReturnBankBranch { get; set; } = "N";

        public TransferList(TransferListViewModel _vm)
        {
            // InitializeComponent must run before anything else, because it creates the named
            // elements (statusBar and the menu items) that later methods use.
            InitializeComponent();
            vm = _vm;

            // The view model adjusts this page's safe-area insets and keeps a reference to the
            // page through ContentPage before the binding is set.
            vm.RemoveSafeAreaInset(this);
            vm.ContentPage = this;
            this.BindingContext = vm;
        }

        /// <summary>
        /// Shell calls this on each navigation to the page; the query values are not read, so it
        /// works only as a per-visit hook.
        /// </summary>
        public void ApplyQueryAttributes(IDictionary<string, object> query)
        {
            // The once-only guard is kept on the view model, not on the page, so menu visibility
            // and hiding the loader happen only the first time this view model instance sees a
            // navigation.
            if (!vm.IsLoadedFirstTime)
            {
                InitializeUIElement();
                vm.IsLoadedFirstTime = true;
                AppUtility.DrarariaUtilityImpl.HideLoader();
            }
            // Runs on every navigation, not only the first, so the status bar gets its colour back
            // after another page has changed it.
            RestoreOriginalStatusBarColor();
        }
    

    /// <summary>
    /// Looks up "lipstick" in the "Colors" merged dictionary and casts it to Color; a missing key
    /// or a failed cast is swallowed and leaves the current colour as it is.
    /// </summary>
    private void RestoreOriginalStatusBarColor()
    {
        try
        {
            this.statusBar.StatusBarColor = (Color)AppUtility.MergedDictionaries["Colors"]["lipstick"];
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Public setup entry point; for now it only applies privilege-based visibility.
    /// </summary>
    public void InitializeUIElement()
    {
        TransferListItemVisibility();
    }

    /// <summary>
    /// Only privilege entries whose value equals "Y" are used, and each known key shows a menu item
    /// and its paired BoxView. Items are only ever made visible here and never hidden, so an entry
    /// without a privilege keeps its XAML default. For example {"1820":"Y","1369":"N"} shows only
    /// SameBank and SameBankBoxView, and a key not listed in the switch is ignored.
    /// </summary>
    private void TransferListItemVisibility()
    {
        var menuItems = AppUtility.Privileges.Where(x => x.Value.Equals("Y")).ToList();
            foreach (var menu in menuItems)
            {
                switch (menu.Key)
                {
                    case "1005":
                        InterAccount.IsVisible = true;
                        InterAccountBoxView.IsVisible = true;
                        break;
                    case "1820":
                        SameBank.IsVisible = true;
                        SameBankBoxView.IsVisible = true;
                        break;
                    case "1369":
                        International.IsVisible = true;
                        InternationalBoxView.IsVisible = true;
                        break;
                    case "1663":
                        Domestic.IsVisible = true;
                        DomesticBoxView.IsVisible = true;
                        break;
                    case "2292":
                        Bakong.IsVisible = true;
                        BakongBoxView.IsVisible = true;
                        break;
                    case "2229":
                        Phillipines.IsVisible = true;
                        PhillipinesBoxView.IsVisible = true;
                        break;
                    case "2227":
                        SendWesternUnion.IsVisible = true;
                        SendWesternUnionBoxView.IsVisible = true;
                        break;
                    case "2228":
                        ReceiveWesternUnion.IsVisible = true;
                        ReceiveWesternUnionBoxView.IsVisible = true;
                        break;
                    case "2263":
                        WesternUnionEnquiry.IsVisible = true;
                        WesternUnionEnquiryBoxView.IsVisible = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Looks at the page directly under this one in the navigation stack. Its string form is
        /// its type name unless ToString is overridden, so a page from the
        /// LorvaVel.Corporate.Views.More namespace sends the user back through vm.GoToMore, and any
        /// other page just pops this one.
        /// </summary>
        private void ProcessBackPress()
        {
            if (Navigation.NavigationStack[Navigation.NavigationStack.Count-2]?.ToString().Contains("LorvaVel.Corporate.Views.More") == true)
            {
                vm.GoToMore();
            }
            else
            {
                Navigation.PopAsync();
            }
        }
        
        /// <summary>
        /// Applies the same check as ProcessBackPress, but without the More page it goes home
        /// instead of popping. Returning true marks the back press as handled, so MAUI does not
        /// also run its own navigation.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            if (Navigation.NavigationStack[Navigation.NavigationStack.Count - 2]?.ToString().Contains("LorvaVel.Corporate.Views.More") == true)
            {
                vm.GoToMore();
            }
            else
            {
                AppUtility.DrarariaUtilityImpl?.NavigateToHome();
            }
            return true;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            if (!_isInitialised)
            {
                _isInitialised = true;
            }
            // Resetting on each appearance keeps a "Y" set during an earlier domestic flow from
            // carrying over into the next visit.
            ReturnBankBranch = "N";
        }

        /// <summary>
        /// Shared tap handler for the menu ListItems. The tap is logged first, so taps are recorded
        /// even when they are dropped by the debounce check.
        /// </summary>
        private void TapTransferMenu_Tapped(object? sender, EventArgs e)
        {
            AppUtility.WebServiceManager.LogFromDeviceAsync("TransferList - TapTransferMenu_Tapped", AppUtility.CurrentDevicePlatform, true);


            // Goes on only when EventDebouncer.ShouldBounce returns true for this item's Id
            // string; otherwise the tap is dropped.
            if (!EventDebouncer.ShouldBounce(((ListItem)sender).Id.ToString()))
            {
                return;
            }

            var ListItem = sender as ListItem;
            if (ListItem != null && !string.IsNullOrEmpty(ListItem.ClassId))
            {
                // ClassId holds the menu code. Keeping it on the view model lets
                // NativeMBGetCommercialExchangeRatesCompleted replay PopulateTransferData for the
                // same selection later.
                vm.SelectedTransfer = ListItem.ClassId;

                // "1005" and "1006" go straight to the cache-aware inter-account path without the
                // IsMenuFunctional check. The other listed codes go through PopulateTransferData,
                // and a code not listed here does nothing.
                switch (vm.SelectedTransfer)
                {
                    case "1005" or "1006":
                        TapBetweenAccounts_Tapped();
                        break;
                    case "1820":
                        PopulateTransferData(vm.SelectedTransfer);
                        break;
                    case "1666":
                        PopulateTransferData(vm.SelectedTransfer);
                        break;
                    case "1663":
                        PopulateTransferData(vm.SelectedTransfer);
                        break;
                    case "1369":
                        PopulateTransferData(vm.SelectedTransfer);
                        break;
                    case "2292" or "2229" or "2227" or "2228" or "2263":
                        PopulateTransferData(vm.SelectedTransfer);
                        break;
                }
            }
        }

        /// <summary>
        /// Acts only when vm.IsMenuFunctional accepts the code. This method is also called again
        /// from the exchange-rate callback, so by then the rate list is filled in for the flows
        /// that forward it.
        /// </summary>
        private void PopulateTransferData(string classId)
        {
            if (vm.IsMenuFunctional(classId))
            {
                switch (classId)
                {
                    case "1005" or "1006":
                        TapBetweenAccounts_Tapped();
                        break;
                    case "1820":
                        // Here "1820" calls the backend directly and does not go through the cache
                        // lookup used for inter-account transfers.
                        PrepareTransferToSameBankScreen();
                        break;
                    case "1666":
                        TapWalletMenu_Tapped();
                        break;
                    case "2292":
                        TapBakongTransfer_Tapped();
                        break;
                    case "1663":
                        // Passes true, so the request asks for bank-branch data ("2154" = "Y")
                        // regardless of the ReturnBankBranch field.
                        PrepareDomesticTransferScreen(true);
                        break;
                    case "1369":
                        TapOverseasAccounts_Tapped();
                        break;
                    case "1639":
                        TapStandingOrder_Tapped();
                        break;
                    case "2227":
                        TapSendMoneyToWesternUnion_Tapped();
                        break;
                    case "2228":
                        TapReceiveMoneyToWesternUnion_Tapped();
                        break;
                    case "2263":
                        // The enquiry page needs no prepared data, so it opens at once with null
                        // parameters and no backend call; the navigation is queued on the main
                        // thread.
                        MainThread.BeginInvokeOnMainThread(async () =>
                        {
                            AppUtility.DrarariaUtilityImpl?.NavigateToAsync("WesternUnionTransactionEnquiry", null, "PopulateTransferData");
                        });
                        break;
                    case "2229":
                        TapPhilippinesTransfer_Tapped();
                        break;
                }
            }
        }

        /// <summary>
        /// Inter-account transfers try the local cache first and fall back to the backend.
        /// </summary>
        private void TapBetweenAccounts_Tapped()
        {
            ProcessRequestFromCacheIfAvailable("INTER_ACCOUNT_TRANSFER");
        }

        /// <summary>
        /// Tries to build the target screen from locally cached data and calls the backend only
        /// when that cache cannot be used.
        /// </summary>
        private void ProcessRequestFromCacheIfAvailable(string serviceName)
        {
            // For the domestic service only, records whether cached bank-branch data is missing:
            // "N" when LOCAL_BANK_BRANCH_CACHED_DATA exists, "Y" when it does not.
            if ("DOMESTIC_PAYMENT_SINGLE".Equals(serviceName))
            {
                ReturnBankBranch = Utility.AppLocalCacheExists("LOCAL_BANK_BRANCH_CACHED_DATA") ? "N" : "Y";
            }

            // Without customer data in the local database there is nothing to read, so the request
            // goes straight to the backend.
            if (!AppUtility.IsCustomerDataLoadedInLocalDB)
            {
                LoadRequestFromBackend(serviceName);
                return;
            }

            IList<BFDictionary<string, string>> cachedResponse = Utility.PrepareTransferScreenFromCache(serviceName, this, false, false);
            // The cache is used only when a record with "1017" = "154" exists and its "2164" value
            // equals "False", compared case-sensitively with bool.FalseString. For example
            // {"1017":"154","2164":"False"} navigates with the cached list, while "True" or no
            // such record sends the request to the backend. Only the first matching record is
            // checked.
            if (cachedResponse.Any(x => "154".Equals(x["1017"])))
            {
                var cacheStatus = cachedResponse.First(x => "154".Equals(x["1017"]));
                if (bool.FalseString.Equals(cacheStatus["2164"]))
                {
                    MoveToRespectivePage(cachedResponse, serviceName);
                }
                else
                {
                    LoadRequestFromBackend(serviceName);
                }
            }
            else
            {
                LoadRequestFromBackend(serviceName);
            }
        }

        /// <summary>
        /// Maps each service name to its request method; a service name not listed here does
        /// nothing.
        /// </summary>
        private void LoadRequestFromBackend(string serviceName)
        {
            switch (serviceName)
            {
                case "INTER_ACCOUNT_TRANSFER":
                    PrepareInterAccountTransferScreen();
                    break;
                case "TRANSFER_TO_SAME_BANK":
                    PrepareTransferToSameBankScreen();
                    break;
                case "DOMESTIC_PAYMENT_SINGLE":
                    PrepareDomesticTransferScreen(true);
                    break;
                case "BAKONG_TRANSFER":
                    PrepareBakongTransferScreen();
                    break;
                case "TRANSFER_LOCAL_WALLET":
                    GetAllWallet();
                    break;
            }
        }

        /// <summary>
        /// Builds navigation parameters from a cached response list, always under key "2", and
        /// navigates on the main thread to the page that fits the service name.
        /// </summary>
        private void MoveToRespectivePage(IList<BFDictionary<string, string>> responseBundleList, string serviceName)
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                switch (serviceName)
                {
                    case "INTER_ACCOUNT_TRANSFER":
                        var inacc = new Dictionary<string, object>
                        {
                            { "2", responseBundleList }
                        };
                        AppUtility.DrarariaUtilityImpl?.NavigateToAsync("TransferBetweenYourAccount", inacc, "MoveToRespectivePage");
                        break;
                    case "TRANSFER_TO_SAME_BANK":
                        var cabAccountDetailsBundle = new Dictionary<string, object>
                        {
                            { "2", responseBundleList }
                        };
                        AppUtility.DrarariaUtilityImpl?.NavigateToAsync("Payment", cabAccountDetailsBundle, "MoveToRespectivePage");
                        break;
                    // The domestic branch clears five stored app properties before it navigates
                    // and adds the exchange rates under "158". Its Action is queued with a second
                    // BeginInvokeOnMainThread, so it runs after the current main-thread callback
                    // has finished.
                    case "DOMESTIC_PAYMENT_SINGLE":
                        Action navigate = new Action(async () =>
                        {
                            // Gets the database synchronously through .Result before removing the
                            // properties; each removal is tagged with this method's name.
                            LorvaVelDatabase lorvaVelDatabase = AppUtility.GetDatabaseAsync("MoveToRespectivePage").Result;
                            lorvaVelDatabase.CheckAndRemoveAppProperty("1058", "MoveToRespectivePage");
                            lorvaVelDatabase.CheckAndRemoveAppProperty("1459", "MoveToRespectivePage");
                            lorvaVelDatabase.CheckAndRemoveAppProperty("1804", "MoveToRespectivePage");
                            lorvaVelDatabase.CheckAndRemoveAppProperty("PROMO_CODE", "MoveToRespectivePage");
                            lorvaVelDatabase.CheckAndRemoveAppProperty("1038", "MoveToRespectivePage");

                            //Pass exchange rate to the explicit model during the forward flow
                            var domacc = new Dictionary<string, object>
                            {
                                { "2", responseBundleList },
                                { "158",vm.CommertialExchangeRates }
                            };
                            AppUtility.DrarariaUtilityImpl?.NavigateToAsync("TransferDomesticBank", domacc, "MoveToRespectivePage");
                        });
                        MainThread.BeginInvokeOnMainThread(navigate);
                        break;
                    // Only the cached wallet path adds "51" = true; NativeMBGetAllWalletResult
                    // sends the backend reply with "2" alone.
                    case "TRANSFER_LOCAL_WALLET":
                        var wallet = new Dictionary<string, object>
                        {
                            { "2", responseBundleList },
                            { "51",true }
                        };
                        AppUtility.DrarariaUtilityImpl?.NavigateToAsync("Wallet", wallet, "MoveToRespectivePage");
                        break;
                }
            });
        }

        /// <summary>
        /// Shows the loader, sends a single request record with "1017" = "62" and the service name
        /// under "1253", awaits the reply and hands it to the result method. Most request methods
        /// below follow this shape and differ only in service name, extra keys and endpoint.
        /// </summary>
        private async void PrepareInterAccountTransferScreen()
        {
            AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);

            var request = new ObservableCollection<Dictionary<string, string>>
                {
                    new Dictionary<string, string>
                    {
                        { "1017", "62"},
                        { "1253", "INTER_ACCOUNT_TRANSFER" }
                    }
                };

            NativeMBGetInterAccountTransferDetailsResult(await AppUtility.WebServiceManager.NativeMBGetInterAccountTransferDetailsAsync(request));
        }

        /// <summary>
        /// Stops when the facility-locked check fires. Otherwise Utility.CheckForException, given
        /// this page, decides whether to go on, and a true result queues navigation to
        /// TransferBetweenYourAccount with the reply under "2".
        /// </summary>
        public void NativeMBGetInterAccountTransferDetailsResult(IList<BFDictionary<string, string>> rlist)
        {
            IList<BFDictionary<string, string>> parsedResponse = rlist;

            if (vm.IsTransactionFacilityLockedIndicator(parsedResponse))
            {
                return;
            }

            var condition = Utility.CheckForException(parsedResponse, this);
            if (condition)
            {
                var interAccountDetailsBundle = new Dictionary<string, object>
                {
                    { "2", parsedResponse }
                };
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    AppUtility.DrarariaUtilityImpl?.NavigateToAsync("TransferBetweenYourAccount", interAccountDetailsBundle, "NativeMBGetInterAccountTransferDetailsResult");
                });
            }
        }

        /// <summary>
        /// Same-bank shortcut that skips the cache lookup.
        /// </summary>
        private void TapCABAccounts_Tapped()
        {
            PrepareTransferToSameBankScreen();
        }

        /// <summary>
        /// Builds the same-bank request with service name TRANSFER_TO_SAME_BANK and sends it
        /// through NativeMBPrepareTransferScreenAsync.
        /// </summary>
        private async void PrepareTransferToSameBankScreen()
        {
            AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);

            var request = new ObservableCollection<Dictionary<string, string>>
                {
                    new Dictionary<string, string>
                    {
                        { "1017", "62"},
                        { "1253", "TRANSFER_TO_SAME_BANK" },
                    }
                };

            NativeMBPrepareTransferCABAccountsScreenResult(await AppUtility.WebServiceManager.NativeMBPrepareTransferScreenAsync(request));
        }

        /// <summary>
        /// On success the Payment page receives the reply under "2" and vm.CommertialExchangeRates
        /// under "158"; the bundle is built inside the main-thread callback, so it reads the rates
        /// as they are when that callback runs.
        /// </summary>
        public void NativeMBPrepareTransferCABAccountsScreenResult(IList<BFDictionary<string, string>> rlist)
        {
            IList<BFDictionary<string, string>> parsedResponse = rlist;

            if (vm.IsTransactionFacilityLockedIndicator(parsedResponse))
            {
                return;
            }

            var condition = Utility.CheckForException(parsedResponse, this);
            if (condition)
            {
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    var cabAccountDetailsBundle = new Dictionary<string, object>
                    {
                        { "2", parsedResponse },
                        { "158",vm.CommertialExchangeRates }
                    };
                    AppUtility.DrarariaUtilityImpl?.NavigateToAsync("Payment", cabAccountDetailsBundle, "NativeMBPrepareTransferCABAccountsScreenResult");
                });
            }
        }

        /// <summary>
        /// Wallet transfers try the local cache first and fall back to GetAllWallet.
        /// </summary>
        private void TapWalletMenu_Tapped()
        {
            ProcessRequestFromCacheIfAvailable("TRANSFER_LOCAL_WALLET");
        }

        /// <summary>
        /// The wallet request carries "2112" instead of a "1253" service name and uses its own
        /// endpoint, NativeMBGetAllWalletAsync.
        /// </summary>
        private async void GetAllWallet()
        {
            AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);

            var request = new ObservableCollection<Dictionary<string, string>>
                    {
                        new Dictionary<string, string>
                        {
                            { "1017", "62"},
                            { "2112", "2112" }
                        }
                    };
            NativeMBGetAllWalletResult(await AppUtility.WebServiceManager.NativeMBGetAllWalletAsync(request));
        }

        public void NativeMBGetAllWalletResult(IList<BFDictionary<string, string>> rlist)
        {
            IList<BFDictionary<string, string>> parsedResponse = rlist;

            // The loader is hidden before the checks, so it also goes away when the facility is
            // locked or the reply holds an error.
            AppUtility.DrarariaUtilityImpl?.HideLoader();

            if (vm.IsTransactionFacilityLockedIndicator(parsedResponse))
            {
                return;
            }

            var condition = Utility.CheckForException(parsedResponse, this);
            if (condition)
            {
                // Opens the Wallet page only when at least one record has "1017" = "124";
                // otherwise the user sees a no-wallet alert titled with the app name.
                if (parsedResponse.Any(x => "124".Equals(x["1017"])))
                {
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        var wallet = new Dictionary<string, object>
                        {
                            { "2", parsedResponse }
                        };
                        AppUtility.DrarariaUtilityImpl?.NavigateToAsync("Wallet", wallet, "NativeMBGetAllWalletResult");
                    });
                }
                else
                {
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        AppUtility.DrarariaUtilityImpl?.ShowDrarariaAlert(AppInfo.Name, DraraRiaResx.no_wallet_available, DraraRiaResx.btnCapitalOK);
                    });
                }
            }
        }

        /// <summary>
        /// Domestic shortcut that always asks for branch data.
        /// </summary>
        private void TapDomesticAccounts_Tapped()
        {
            PrepareDomesticTransferScreen(true);
        }

        /// <summary>
        /// The flag becomes "2154" = "Y" or "N" in the request, telling the backend whether to
        /// return bank-branch data.
        /// </summary>
        private async void PrepareDomesticTransferScreen(bool returnBankBranch)
        {
            AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);

            var request = new ObservableCollection<Dictionary<string, string>>
            {
                new Dictionary<string, string>
                {
                    {"1017", "62" },
                    {"1253", "DOMESTIC_PAYMENT_SINGLE"},
                    { "2154", returnBankBranch ? "Y" : "N"},
                }
            };
            NativeMBPrepareTransferDomesticScreenResult(await AppUtility.WebServiceManager.NativeMBPrepareTransferScreenAsync(request));
        }

        /// <summary>
        /// Gets the database before the lock check, then on success clears the same five app
        /// properties as the cached domestic path and opens TransferDomesticBank with the reply and
        /// rates.
        /// </summary>
        public void NativeMBPrepareTransferDomesticScreenResult(IList<BFDictionary<string, string>> rlist)
        {
            IList<BFDictionary<string, string>> parsedResponse = rlist;

            LorvaVelDatabase lorvaVelDatabase = AppUtility.GetDatabaseAsync().Result;

            if (vm.IsTransactionFacilityLockedIndicator(parsedResponse))
            {
                return;
            }

            var condition = Utility.CheckForException(parsedResponse, this);
            if (condition)
            {
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    lorvaVelDatabase.CheckAndRemoveAppProperty("1058", "NativeMBPrepareTransferDomesticScreenResult");
                    lorvaVelDatabase.CheckAndRemoveAppProperty("1459", "NativeMBPrepareTransferDomesticScreenResult");
                    lorvaVelDatabase.CheckAndRemoveAppProperty("1804", "NativeMBPrepareTransferDomesticScreenResult");
                    lorvaVelDatabase.CheckAndRemoveAppProperty("PROMO_CODE", "NativeMBPrepareTransferDomesticScreenResult");
                    lorvaVelDatabase.CheckAndRemoveAppProperty("1038", "NativeMBPrepareTransferDomesticScreenResult");

                    //Pass exchange rate to the explicit model during the forward flow
                    var cabAccountDetailsBundle = new Dictionary<string, object>
                    {
                        { "2", parsedResponse },
                        { "158",vm.CommertialExchangeRates }
                    };
                    AppUtility.DrarariaUtilityImpl?.NavigateToAsync("TransferDomesticBank", cabAccountDetailsBundle, "NativeMBPrepareTransferDomesticScreenResult");
                });
            }
        }

        private void TapBakongTransfer_Tapped()
        {
            PrepareBakongTransferScreen();
        }

        /// <summary>
        /// Adds "2293" = "Y" to the request on top of the usual "1017" and service-name keys.
        /// </summary>
        private async void PrepareBakongTransferScreen()
        {
            AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);

            var request = new ObservableCollection<Dictionary<string, string>>
                {
                    new Dictionary<string, string>
                    {
                        { "1017", "62" },
                        {"1253", "BAKONG_TRANSFER"},                        
                        {"2293", "Y"}
                    }
                };
            NativeMBPrepareTransferBakongScreenResult(await AppUtility.WebServiceManager.NativeMBPrepareTransferScreenAsync(request));
        }

        /// <summary>
        /// Hides the loader first, then after the lock and error checks opens
        /// BakongTransferDestination with the reply under "2" and no exchange rates.
        /// </summary>
        public void NativeMBPrepareTransferBakongScreenResult(IList<BFDictionary<string, string>> rlist)
        {
            IList<BFDictionary<string, string>> parsedResponse = rlist;

            AppUtility.DrarariaUtilityImpl?.HideLoader();

            if (vm.IsTransactionFacilityLockedIndicator(parsedResponse))
            {
                return;
            }

            var condition = Utility.CheckForException(parsedResponse, this);
            if (condition)
            {
                var transferBetweenBakongAccountBundle = new Dictionary<string, object>
                {
                    { "2", parsedResponse }
                };
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    AppUtility.DrarariaUtilityImpl?.NavigateToAsync("BakongTransferDestination", transferBetweenBakongAccountBundle, "NativeMBPrepareTransferBakongScreenResult");
                });
            }
        }

        /// <summary>
        /// Builds the request for the international service name INTERNATIONAL_PAYMENTS directly,
        /// with no cache lookup.
        /// </summary>
        private async void TapOverseasAccounts_Tapped()
        {
            AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);

            var request = new ObservableCollection<Dictionary<string, string>>
            {
                new Dictionary<string, string>
                {
                    {"1017", "62" },
                    {"1253", "INTERNATIONAL_PAYMENTS"}
                }
            };
            NativeMBPrepareTransferOverseasScreenResult(await AppUtility.WebServiceManager.NativeMBPrepareTransferScreenAsync(request));
        }

        /// <summary>
        /// On success clears the five stored app properties on the main thread, then opens
        /// InternationalTransfer with the reply under "2" and the rates under "158".
        /// </summary>
        public void NativeMBPrepareTransferOverseasScreenResult(IList<BFDictionary<string, string>> rlist)
        {
            IList<BFDictionary<string, string>> parsedResponse = rlist;

            var lorvaVelDatabase = AppUtility.GetDatabaseAsync().Result;

            if (vm.IsTransactionFacilityLockedIndicator(parsedResponse))
            {
                return;
            }

            var condition = Utility.CheckForException(parsedResponse, this);
            if (condition)
            {
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    lorvaVelDatabase.CheckAndRemoveAppProperty("1058", "NativeMBPrepareTransferOverseasScreenResult");
                    lorvaVelDatabase.CheckAndRemoveAppProperty("1459", "NativeMBPrepareTransferOverseasScreenResult");
                    lorvaVelDatabase.CheckAndRemoveAppProperty("1804", "NativeMBPrepareTransferOverseasScreenResult");
                    lorvaVelDatabase.CheckAndRemoveAppProperty("PROMO_CODE", "NativeMBPrepareTransferOverseasScreenResult");
                    lorvaVelDatabase.CheckAndRemoveAppProperty("1038", "NativeMBPrepareTransferOverseasScreenResult");

                    //Pass exchange rate to the explicit model during the forward flow
                    var domacc = new Dictionary<string, object>
                    {
                        { "2", parsedResponse },
                        { "158",vm.CommertialExchangeRates }
                    };
                    AppUtility.DrarariaUtilityImpl?.NavigateToAsync("InternationalTransfer", domacc, "NativeMBPrepareTransferOverseasScreenResult");
                });
            }
        }

        /// <summary>
        /// Prepares the PHILLIPINES_TRANSFER screen through the shared prepare-screen endpoint.
        /// </summary>
        private async void TapPhilippinesTransfer_Tapped()
        {
            AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);
            var request = new ObservableCollection<Dictionary<string, string>>
                {
                    new Dictionary<string, string>
                    {
                        { "1017", "62"},
                        { "1253", "PHILLIPINES_TRANSFER" },
                    }
                };

            NativeMBPrepareTransferPhilippinesScreenResult(await AppUtility.WebServiceManager.NativeMBPrepareTransferScreenAsync(request));
        }

        /// <summary>
        /// Clears the same five app properties as the domestic and international flows, but
        /// forwards only the reply, without exchange rates, to PhillipinesTransfer.
        /// </summary>
        public void NativeMBPrepareTransferPhilippinesScreenResult(IList<BFDictionary<string, string>> rlist)
        {
            IList<BFDictionary<string, string>> parsedResponse = rlist;

            AppUtility.DrarariaUtilityImpl?.HideLoader();

            var lorvaVelDatabase = AppUtility.GetDatabaseAsync().Result;

            if (vm.IsTransactionFacilityLockedIndicator(parsedResponse))
            {
                return;
            }

            var condition = Utility.CheckForException(parsedResponse, this);

            if (condition)
            {
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    lorvaVelDatabase.CheckAndRemoveAppProperty("1058", "NativeMBPrepareTransferPhilippinesScreenResult");
                    lorvaVelDatabase.CheckAndRemoveAppProperty("1459", "NativeMBPrepareTransferPhilippinesScreenResult");
                    lorvaVelDatabase.CheckAndRemoveAppProperty("1804", "NativeMBPrepareTransferPhilippinesScreenResult");
                    lorvaVelDatabase.CheckAndRemoveAppProperty("PROMO_CODE", "NativeMBPrepareTransferPhilippinesScreenResult");
                    lorvaVelDatabase.CheckAndRemoveAppProperty("1038", "NativeMBPrepareTransferPhilippinesScreenResult");

                    var transferToPhilippinesCardBundle = new Dictionary<string, object>
                    {
                        { "2", parsedResponse }
                    };

                    AppUtility.DrarariaUtilityImpl?.NavigateToAsync("PhillipinesTransfer", transferToPhilippinesCardBundle, "NativeMBPrepareTransferPhilippinesScreenResult");
                });
            }
        }

        /// <summary>
        /// Prepares the SEND_MONEY_TO_WESTERN_UNION screen through the shared prepare-screen
        /// endpoint.
        /// </summary>
        private async void TapSendMoneyToWesternUnion_Tapped()
        {
            AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);

            var request = new ObservableCollection<Dictionary<string, string>>
                {
                    new Dictionary<string, string>
                    {
                        { "1017", "62"},
                        { "1253", "SEND_MONEY_TO_WESTERN_UNION" },
                    }
                };
            NativeMBPrepareSendMoneyToWesternUnionResult(await AppUtility.WebServiceManager.NativeMBPrepareTransferScreenAsync(request));
        }

        /// <summary>
        /// Unlike the other flows, a successful reply is handed to
        /// AppUtility.ServiceImpl.GetTermsAndConditionsDetails together with this page and the
        /// service name, and does not navigate here; what comes next is decided by that call.
        /// </summary>
        public void NativeMBPrepareSendMoneyToWesternUnionResult(IList<BFDictionary<string, string>> rlist)
        {
            IList<BFDictionary<string, string>> parsedResponse = rlist;

            AppUtility.DrarariaUtilityImpl?.HideLoader();

            if (vm.IsTransactionFacilityLockedIndicator(parsedResponse))
            {
                return;
            }

            var condition = Utility.CheckForException(parsedResponse, this);
            if (condition)
            {
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    AppUtility.ServiceImpl?.GetTermsAndConditionsDetails(this, "All", "SEND_MONEY_TO_WESTERN_UNION", "SEND_MONEY_TO_WESTERN_UNION", true, parsedResponse);
                });
            }
        }

        /// <summary>
        /// Prepares the RECEIVE_MONEY_FROM_WESTERN_UNION screen through the shared prepare-screen
        /// endpoint.
        /// </summary>
        private async void TapReceiveMoneyToWesternUnion_Tapped()
        {
            AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);
            var request = new ObservableCollection<Dictionary<string, string>>
                {
                    new Dictionary<string, string>
                    {
                        { "1017", "62"},
                        { "1253", "RECEIVE_MONEY_FROM_WESTERN_UNION" },
                    }
                };

            NativeMBPrepareReceiveMoneyToWesternUnionResult(await AppUtility.WebServiceManager.NativeMBPrepareTransferScreenAsync(request));
        }

        /// <summary>
        /// On success opens ReceiveMoneyWesternUnion with the reply under "2"; no stored properties
        /// are cleared on this path.
        /// </summary>
        public void NativeMBPrepareReceiveMoneyToWesternUnionResult(IList<BFDictionary<string, string>> rlist)
        {
            IList<BFDictionary<string, string>> parsedResponse = rlist;

            AppUtility.DrarariaUtilityImpl?.HideLoader();

            if (vm.IsTransactionFacilityLockedIndicator(parsedResponse))
            {
                return;
            }

            var condition = Utility.CheckForException(parsedResponse, this);

            if (condition)
            {
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    var receiveMoneyDetailsBundle = new Dictionary<string, object>
                        {
                            { "2", parsedResponse }
                        };
                    AppUtility.DrarariaUtilityImpl?.NavigateToAsync("ReceiveMoneyWesternUnion", receiveMoneyDetailsBundle, "NativeMBPrepareReceiveMoneyToWesternUnionResult");
                });
            }
        }


        /// <summary>
        /// Public, so it can be started from outside this page; its completion continues the
        /// transfer the user picked.
        /// </summary>
        public async void RetireiveCommercialExchangeRate()
        {
            AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);

            //This method executes PTI 62 as PTI 2115 will request the session id from the database only. So some edge cases like wherein if the user frequently changes tab from transfer to others during session. Session id is not found in database in such case.
            var request = new ObservableCollection<Dictionary<string, string>>
            {
                new Dictionary<string, string>
                {
                    {"1017", "62" },
                    {"1253", "EXCHANGE_RATE_ENQUIRY"},
                }
            };
            NativeMBGetCommercialExchangeRatesCompleted(await AppUtility.WebServiceManager.NativeMBGetCommercialExchangeRatesAsync(request));
        }


        /// <summary>
        /// Passes null, not this page, to Utility.CheckForException, and hides the loader only
        /// after that check.
        /// </summary>
        public void NativeMBGetCommercialExchangeRatesCompleted(IList<BFDictionary<string, string>> rlist)
        {
            IList<BFDictionary<string, string>> parsedResponse = rlist;

            bool condition = Utility.CheckForException(parsedResponse, null);
            AppUtility.DrarariaUtilityImpl?.HideLoader();

            if (condition)
            {
                // Keeps every record whose "1017" is "46" as the rate list, stores it on the view
                // model, and then re-runs PopulateTransferData for vm.SelectedTransfer. For
                // example, if "1369" was selected, the international request then runs and
                // forwards these rates under "158"; with no "46" records nothing is stored and no
                // flow continues.
                if (parsedResponse.Any(x => x["1017"].Equals("46")))
                {
                    var commercialExchangeRateDetails = parsedResponse.Where(x => x["1017"].Equals("46")).ToList();

                    if (commercialExchangeRateDetails != null && commercialExchangeRateDetails.Count > 0)
                    {
                        vm.CommertialExchangeRates = commercialExchangeRateDetails;
                        PopulateTransferData(vm.SelectedTransfer);
                    }
                }
            }
        }

        /// <summary>
        /// Unlike the other requests, "1017" holds a service-style name here
        /// ("TRANSFER_STANDING_ORDER") next to "MAINTAIN_TRANSFER_SI", and the call goes to the
        /// standing-order endpoint.
        /// </summary>
        private async void TapStandingOrder_Tapped()
        {
            AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);

            var request = new ObservableCollection<Dictionary<string, string>>
                {
                    new Dictionary<string, string>
                    {
                        { "1017", "TRANSFER_STANDING_ORDER"},
                        { "1253", "MAINTAIN_TRANSFER_SI" }
                    }
                };

            NativeMBPrepareTransferStandingOrderScreenResult(await AppUtility.WebServiceManager.NativeMBGetTransferStandingOrdersforCustomerAsync(request));
        }

        /// <summary>
        /// Hides the loader, stops on a facility lock, runs Utility.CheckForException with this
        /// page, and then queues navigation to TransferStandingOrder with the reply under "2".
        /// </summary>
        public void NativeMBPrepareTransferStandingOrderScreenResult(IList<BFDictionary<string, string>> rlist)
        {
            IList<BFDictionary<string, string>> parsedResponse = rlist;

            AppUtility.DrarariaUtilityImpl?.HideLoader();

            if (vm.IsTransactionFacilityLockedIndicator(parsedResponse))
            {
                return;
            }

            var condition = Utility.CheckForException(parsedResponse, this);

                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    var transferStandingOrderList = new Dictionary<string, object>
                    {
                        { "2", parsedResponse }
                    };
                    AppUtility.DrarariaUtilityImpl?.NavigateToAsync("TransferStandingOrder", transferStandingOrderList, "NativeMBPrepareTransferStandingOrderScreenResult");
                });
        }
    }
}
