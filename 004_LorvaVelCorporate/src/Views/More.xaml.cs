/*
 * Code-behind for a menu page that sends taps on its tiles, bottom bar and settings label on to
 * other pages or to service calls. The injected view model becomes the binding context. The
 * response list passed under query key "2" on first load is kept in data and handed to the
 * account-summary page, and UpdateModel can replace it. Tile taps either pick a page name that is
 * opened at the end, or call a helper that queries a web service, hides the loader and navigates
 * from the result. Bottom-bar and settings taps go through NavigateToFunction, which is deferred
 * until authentication finishes when the view model says it is needed.
 */
using System.Collections.ObjectModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.ViewModel.More;
using LorvaVel.Shared;
using CommunityToolkit.Maui.Alerts;
using LorvaVel.Shared.Contracts;
using LorvaVel.Shared.Data;
using LorvaVel.Corporate.Models;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.SessionManager;
using LorvaVel.Shared.Resources;

namespace LorvaVel.Corporate.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class More : ContentPage, IQueryAttributable
    {
        /// <summary>
        /// Injected view model, also the page's binding context; it holds the first-load flag and
        /// decides which menus work and which need authentication.
        /// </summary>
        internal MoreViewModel vm;
        bool invokingLogonAgain = false;
        /// <summary>
        /// Response rows received through navigation or UpdateModel; passed unchanged to the
        /// account-summary page when its tile is tapped.
        /// </summary>
        IList<BFDictionary<string, string>> data;
        private bool _isMenuTapped = false;
        /// <summary>
        /// Set true whenever NavigateToFunction runs and cleared when a tap is deferred for
        /// authentication; while true, OnAppearing leaves the loader alone.
        /// </summary>
        private bool _isPostAuthenticationFunctionInvoked = false;
        private string synclockObject = "jajajajajakaj";

        public More(MoreViewModel _vm)
        {
            InitializeComponent();
            vm = _vm;
            vm.RemoveSafeAreaInset(this);
            // Gives the view model a reference back to this page before binding.
            vm.ContentPage = this;
            BindingContext = vm;
        }

        /// <summary>
        /// Only the first call reads the query and builds the UI; later calls, as on returning to
        /// the page, just reset the status bar colour.
        /// </summary>
        public void ApplyQueryAttributes(IDictionary<string, object> query)
        {
            if (!vm.IsLoadedFirstTime)
            {
                // The list is taken only when key "2" exists and holds the expected list type;
                // otherwise data keeps its previous value, null on first load.
                if (query != null && query.ContainsKey("2") && query["2"] is IList<BFDictionary<string, string>>)
                {
                    data = query["2"] as IList<BFDictionary<string, string>>;
                }
                InitializeUIElement();
                vm.IsLoadedFirstTime = true;
            }
            RestoreOriginalStatusBarColor();
        }

        private void RestoreOriginalStatusBarColor()
        {
            // A missing "Colors" dictionary or "lipstick" key, or a value that is not a Color,
            // throws; the empty catch then leaves the bar colour unchanged.
            try
            {
                statusBar.StatusBarColor = (Color)Shared.AppUtility.MergedDictionaries["Colors"]["lipstick"];
            }
            catch { }
        }

        public void InitializeUIElement()
        {
            displayOn();
        }

        /// <summary>
        /// Returning true tells MAUI the hardware back press was handled, so it does not pop this
        /// page.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            return true;
        }

        /// <summary>
        /// A null argument keeps the current data; the loader is hidden either way.
        /// </summary>
        public void UpdateModel(IList<BFDictionary<string, string>> parsedResponse = null)
        {
            if (parsedResponse != null)
            {
                data = parsedResponse;
            }
            Shared.AppUtility.DrarariaUtilityImpl?.HideLoader();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Skipped after NavigateToFunction has run, so a loader it showed for a pending load
            // (home, notifications, account summary) is not hidden when the page reappears.
            if (!_isPostAuthenticationFunctionInvoked)
            {
                Shared.AppUtility.DrarariaUtilityImpl?.HideLoader();
            }
            Shared.AppUtility.AppImpl?.UpdateUnseenNotificationCount();
            _isMenuTapped = false;
        }

        private async void MoreIconTapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            AppUtility.WebServiceManager.LogFromDeviceAsync("DraraRia > More.xaml - MoreIconTapGestureRecognizer_Tapped", AppUtility.CurrentDevicePlatform);
            Frame menu = sender as Frame;
            // The handler goes on only when ShouldBounce returns true for this frame's Id.
            if (!EventDebouncer.ShouldBounce(menu.Id.ToString()))
            {
                return;
            }

            #region Dynamic Theme color Handling
            // Stores the tapped frame's colour and a randomly chosen colour from Utility.colors
            // other than that one in shared Utility fields, then reapplies the frame's style.
            Utility.rnd = Utility.rnd ?? new Random();
            Utility.actualColor = menu.BackgroundColor;
            Utility.randomColor = Utility.colors.Where(c => c != Utility.actualColor).ToArray()[Utility.rnd.Next(0, Utility.colors.Length - 2)];
            Style style = menu.Style;
            menu.Style = style;
            #endregion
            string page = null;
            // Non-functional menus and unmatched ClassIds leave page null, so the tap only logs
            // and changes colours.
            if (vm.IsMenuFunctional(menu.ClassId))
            {
                AppUtility.WebServiceManager.LogFromDeviceAsync("DraraRia > More.xaml - MoreIconTapGestureRecognizer_Tapped: " + menu.ClassId, AppUtility.CurrentDevicePlatform);
                var db = AppUtility.GetDatabaseAsync().Result;
                // Cases that set page are navigated to after the switch; the others open their
                // target themselves, directly or from a web service result.
                switch (menu.ClassId)
                {
                    case "FAccountSummary":
                        // Records the account summary as the home page before opening it with the
                        // rows held in data.
                        db.CheckAndCreateOrUpdateAppProperty("APP_HOME_PAGE", "app_page_6");
                        AppUtility.DrarariaUtilityImpl?.PushOpenAccountSummary(data);
                        break;
                    case "FCards":
                        page = "PhysicalCard";
                        break;
                    case "FFavorites":
                        GetFavoriteList("TRANSFER");
                        break;
                    case "FScanQR":
                        MainThread.BeginInvokeOnMainThread(async () =>
                        {
                            SessionManager.Instance.EndTrackSession();
                            var cameraStatus = await AppUtility.CheckCameraPermission();
                            // Any non-empty stored value, "1" or "0", means the permission was
                            // asked before, so the system prompt is not shown again; a refused
                            // permission instead gets a popup that offers the settings page.
                            var permissionstate = db.CheckAndRetrieveAppProperty("IsCameraDeniedForZingQR");
                            if (!String.IsNullOrEmpty(permissionstate))
                            {
                                if (cameraStatus == PermissionStatus.Granted)
                                {
                                    AppUtility.StartSessionTimeoutTracking();
                                }
                                else
                                {
                                    Utility.ShowConfirmPopup(Utility.GetPageForNavigationStack() as ContentPage, AppUtility.GetResouceValueForChannel("drararia"), DraraRiaResx.permission_required_to_be_allowed, DraraRiaResx.btnSetting, DraraRiaResx.btnOk, Utility.GoToSetting);
                                    AppUtility.StartSessionTimeoutTracking();
                                }
                            }
                            else
                            {
                                // First time only: "1" is stored on Granted and "0" on Denied; any
                                // other status stores nothing, so the next tap asks again.
                                cameraStatus = await Permissions.RequestAsync<Permissions.Camera>();
                                if (cameraStatus == PermissionStatus.Granted)
                                {
                                    db.CheckAndCreateOrUpdateAppProperty("IsCameraDeniedForZingQR", "1");
                                    AppUtility.StartSessionTimeoutTracking();
                                }
                                else if (cameraStatus == PermissionStatus.Denied)
                                {
                                    db.CheckAndCreateOrUpdateAppProperty("IsCameraDeniedForZingQR", "0");
                                    AppUtility.StartSessionTimeoutTracking();
                                }
                                else
                                {
                                    // Session timeout tracking, ended at the start of this block,
                                    // is restarted on every branch.
                                    AppUtility.StartSessionTimeoutTracking();
                                }
                            }
                            AppUtility.DrarariaUtilityImpl?.UpdateHomeMenuTapped(false);
                        });

                        break;
                    case "FTransfer":
                        page = "TransferList";
                        break;
                    case "FBillPayment":
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            AppUtility.DrarariaUtilityImpl?.PushOpenBillPaymentList();
                        });
                        break;
                    case "FTopUp":
                        page = "TopUpList";
                        break;
                    case "FFixedDeposit":
                        page = "FixedDeposit";
                        break;
                    case "FLoan":
                        GetLoanDetails();
                        break;
                    case "FWallet":
                        GetAllWallet();
                        break;
                    case "FPromotions":
                        AppUtility.ServiceImpl?.GetPromotionalBannerDetails();
                        break;
                    case "FLocation":
                        page = "Locate2";
                        break;
                    case "FHelp":
                        GetHelplineNumber();
                        break;
                    case "FExchangeRate":
                        GetExchangeRate();
                        break;
                }
            }

            if (page != null)
            {
                AppUtility.DrarariaUtilityImpl?.NavigateToAsync(page);
            }
         }


        #region NativeMBGetHelplineNumbers

        /// <summary>
        /// Shows the loader, sends a single-row request and passes the awaited response to
        /// NativeMBGetHelplineNumbersResult, which hides the loader.
        /// </summary>
        public async void GetHelplineNumber()
        {
            AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);
            var collection = new ObservableCollection<Dictionary<string, string>>
            {
                new Dictionary<string, string>
                {
                    {"1017", "62"},
                    {"1284", "HELPLINE"}
                }

            };

            NativeMBGetHelplineNumbersResult(await AppUtility.WebServiceManager.NativeMBGetHelplineNumbersAsync(collection));
        }
        public async void NativeMBGetHelplineNumbersResult(IList<BFDictionary<string, string>> rsList)
        {
            var parsedResponse = rsList;
            AppUtility.DrarariaUtilityImpl?.HideLoader();
            if (Utility.CheckForException(parsedResponse, this))
            {

                // The Help page opens only if some row has "136" under key "1017"; otherwise the
                // tap ends with the loader hidden and no navigation.
                if (parsedResponse.Any(x => (x["1017"].Equals("136"))))
                {
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        AppUtility.DrarariaUtilityImpl?.NavigateToAsync("Help");
                    });

                }



            }


        }
        #endregion

        #region NativeMBGetExchangeRate
private async void GetExchangeRate()
        {
            AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);
            // The request carries no rows at all.
            var collection = new ObservableCollection<Dictionary<string, string>>();
            NativeMBGetExchangeRateResult(await AppUtility.WebServiceManager.NativeMBGetExchangeRateAsync(collection));
        }
        public void NativeMBGetExchangeRateResult(IList<BFDictionary<string, string>> rsList)
        {
            var parsedResponse = rsList;
            AppUtility.DrarariaUtilityImpl?.HideLoader();
            if (Utility.CheckForException(parsedResponse, this))
            {
                // Only reached when CheckForException returns true; the whole response goes to the
                // exchange-rate page.
                AppUtility.DrarariaUtilityImpl?.PushOpenExchangeRate(parsedResponse);
            }
        }
        #endregion

        #region NativeMBGetLoanApplicationDetails
        private async void GetLoanDetails()
        {
            // bool.ToString gives "False", so key "1728" is sent as the string "False".
            Boolean loanInfo = false;
            AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);
            var collection = new ObservableCollection<Dictionary<string, string>>
            {
                new Dictionary<string, string>
                {
                    {"1017", "62"},
                    {"1728", loanInfo.ToString()}
                }

            };
            NativeMBGetLoanApplicationDetailsResult(await AppUtility.WebServiceManager.NativeMBGetLoanApplicationDetailsAsync(collection));
        }
        public void NativeMBGetLoanApplicationDetailsResult(IList<BFDictionary<string, string>> rsList)
        {
            var parsedResponse = rsList;
            AppUtility.DrarariaUtilityImpl?.HideLoader();
            if (Utility.CheckForException(parsedResponse, this))
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    // The response goes under key "2", the same key this page reads in
                    // ApplyQueryAttributes.
                    var navigationParameter = new Dictionary<string, object>
                    {
                        { "2", parsedResponse }
                    };
                    AppUtility.DrarariaUtilityImpl?.NavigateToAsync("LoanForm02", navigationParameter);
                });
            }
        }
        #endregion

        private async void SettingsTapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            if (!EventDebouncer.ShouldBounce(((Label)sender).Id.ToString()))
            {
                return;
            }
            // The settings label always uses the fixed id "1964", which NavigateToFunction maps to
            // the Settings page.
            BoxImageModel obj = new BoxImageModel();
            obj.FrameID = "1964";
            // When authentication is needed and still pending, NavigateToFunction is registered to
            // run later with this id instead of now, and the flag is cleared so OnAppearing keeps
            // hiding the loader.
            if (vm.IsAuthenticationNotRequiredBeforeInvoke(obj.FrameID) == false && AppUtility.DrarariaUtilityImpl.IsAuthenticationPending())
            {
                AppUtility.DrarariaUtilityImpl?.SetPostAuthenticationInvokeFunction(NavigateToFunction, obj.FrameID);
                _isPostAuthenticationFunctionInvoked = false;
                return;
            }
            NavigateToFunction(obj.FrameID);
        }

        private async void BottomTapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            if (!EventDebouncer.ShouldBounce(((StackLayout)sender).Id.ToString()))
            {
                return;
            }
            // The tapped layout's ClassId selects the NavigateToFunction case; unlike the settings
            // label, it must first pass IsMenuTapped's functional check.
            var classname = ((StackLayout)sender).ClassId;

            if (vm.IsMenuFunctional(classname))
            {
                if (vm.IsAuthenticationNotRequiredBeforeInvoke(classname) == false && AppUtility.DrarariaUtilityImpl.IsAuthenticationPending())
                {
                    AppUtility.DrarariaUtilityImpl?.SetPostAuthenticationInvokeFunction(NavigateToFunction, classname);
                    _isPostAuthenticationFunctionInvoked = false;
                    return;
                }
                NavigateToFunction(classname);
            }
        }

        /// <summary>
        /// Takes an object so it can be registered as the post-authentication callback; a
        /// non-string or unknown id matches no case and only sets the flag.
        /// </summary>
        public async void NavigateToFunction(object classId)
        {
            _isPostAuthenticationFunctionInvoked = true;
            var db = AppUtility.GetDatabaseAsync().Result;
            switch (classId as string)
            {
                case "homeIcon":
                    AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);
                    AppUtility.ServiceImpl?.CallAccountService(null);
                    break;

                case "notificationIcon":
                    AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);
                    AppUtility.DrarariaUtilityImpl?.NavigateToAsync("Notifications");
                    break;

                case "MoreIcon":
                    AppUtility.DrarariaUtilityImpl?.NavigateToAsync("More");
                    break;

                case "1964":
                    AppUtility.DrarariaUtilityImpl?.NavigateToAsync("Settings");
                    break;

                case "1957":
                    AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);
                    // Waits for the account balance list in the background, checking every 100 ms
                    // for at most 101 checks (indx 0 to 100, about 10.1 s); if it is still null,
                    // nothing is pushed and this method does not hide the loader it showed.
                    await Task.Factory.StartNew(async () => {
                        if (AppUtility.AccountBalanceResponseList == null)
                        {
                            for (int indx = 0; indx <= 100 && (AppUtility.AccountBalanceResponseList == null); indx++)
                            {
                                await Task.Delay(100);
                            }
                        }
                        if (AppUtility.AccountBalanceResponseList != null)
                        {
                            // Same home-page record as the FAccountSummary tile, but this opens
                            // with the shared balance list rather than the page's own data.
                            db.CheckAndCreateOrUpdateAppProperty("APP_HOME_PAGE", "app_page_6");
                            AppUtility.DrarariaUtilityImpl?.PushOpenAccountSummary(AppUtility.AccountBalanceResponseList);
                        }
                    });
                    break;

                case "1962":
                    MainThread.BeginInvokeOnMainThread(async () => {
                        AppUtility.DrarariaUtilityImpl?.NavigateToAsync("PhysicalCard");
                    });
                    break;

                case "1965":
                    MainThread.BeginInvokeOnMainThread(async () =>
                    {
                        GetFavoriteList("TRANSFER");
                    });
                    break;

                case "1955":
                    // The fixed-deposit tile opens the company's deposits (FFixedDeposit's page),
                    // whose New offers the deposit products.
                    AppUtility.DrarariaUtilityImpl?.NavigateToAsync("FixedDeposit");
                    break;
            }
        }

        /// <summary>
        /// Uses the same debounce and colour handling as the tile handler; any ClassId other than
        /// "FATMCashOut" does nothing further.
        /// </summary>
        private void NotImplementedTapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            Frame menu = sender as Frame;
            if (!EventDebouncer.ShouldBounce(menu.Id.ToString()))
            {
                return;
            }

            #region Dynamic Theme color Handling
            Utility.rnd = Utility.rnd ?? new Random();
            Utility.actualColor = menu.BackgroundColor;
            Utility.randomColor = Utility.colors.Where(c => c != Utility.actualColor).ToArray()[Utility.rnd.Next(0, Utility.colors.Length - 2)];
            Style style = menu.Style;
            menu.Style = style;
            #endregion

            // The not-implemented alert appears only for the ATM cash-out tile and only when the
            // view model allows alerts.
            if (menu.ClassId == "FATMCashOut" && vm.AlertsAllowed())
            {
                DisplayAlert(Microsoft.Maui.ApplicationModel.AppInfo.Name, DraraRiaResx.functionality_not_implemented, DraraRiaResx.btnCapitalOK);
            }
        }
    }
}
