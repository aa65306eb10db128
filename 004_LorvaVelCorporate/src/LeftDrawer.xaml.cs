/*
 * A MAUI Shell that serves as the signed-in side menu. It is built either with an injected view
 * model that is filled later through ApplyQueryAttributes, or directly from a response list.
 * InitializeUIElement fills the header, labels and last-login text, highlights the dashboard entry
 * and shows a Home page built from the same data. Most menu actions follow one path: show the
 * loader, build a single parameter dictionary, await a web service call, and pass the returned
 * list to a matching result handler. That handler checks the lock indicator and CheckForException,
 * then navigates by route name with the response stored under key "2". The shared state is the
 * view model and the static prev_selected_menu.
 */
using Microsoft.Maui.Controls;
using System.Collections.ObjectModel;
using System.Globalization;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.ViewModel;
using LorvaVel.Shared.Resources;
using Microsoft.Maui.ApplicationModel;
using LorvaVel.Shared.Data;
using System.Runtime.CompilerServices;
namespace LorvaVel.Corporate
{
    // [XamlFilePath] comes from the XAML source generator.
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LeftDrawer : Shell
    {
        /// <summary>
        /// View model used as BindingContext; it holds the response data, the localized labels and
        /// the lock check that most result handlers call, so every constructor except the
        /// parameterless one sets it.
        /// </summary>
        LeftDrawerViewModel vm;
        /// <summary>
        /// Static, so it is shared by every LeftDrawer instance; InitializeUIElement gives it the
        /// unselected menu style before the dashboard entry gets the selected style.
        /// </summary>
        public static StackLayout prev_selected_menu;

        public NavigationPage Detail { get; set; }
        bool _isPostAuthenticationFunctionInvoked;
        string synclockObject = "jajajajajakaj";
        /// <summary>
        /// Injected constructor: it does not call InitializeUIElement, so the menu stays unfilled
        /// until ApplyQueryAttributes runs.
        /// </summary>
        public LeftDrawer(LeftDrawerViewModel _vm)
        {
            InitializeComponent();
            vm = _vm;
            this.BindingContext = vm;

        }
        
        /// <summary>
        /// Runs its body once per view model: IsLoadedFirstTime stops later navigations from
        /// re-reading the query and rebuilding the menu.
        /// </summary>
        public void ApplyQueryAttributes(IDictionary<string, object> query)
        {
            if(!vm.IsLoadedFirstTime)
            {
                // A null query still reaches InitializeUIElement, using whatever Data the view
                // model already holds.
                if(query != null)
                {
                    // Each entry is taken only when it has the expected type; an entry under "5"
                    // that is not that list type, or an entry under "12" that is not a bool, is
                    // ignored silently.
                    if(query.ContainsKey("5") && query["5"] is IList<BFDictionary<string,string >> )
                    {
                        vm.Data = query["5"] as IList<BFDictionary<string, string>>;
                    }
                    if(query.ContainsKey("12") && query["12"] is bool)
                    {
                        vm.UsingStoredLogonResponse = Convert.ToBoolean(query["12"]);
                    }
                }
                InitializeUIElement();
                // Set after initialization, so any later call with a different query is ignored.
                vm.IsLoadedFirstTime = true;
            }
        }

        /// <summary>
        /// Direct constructor: creates its own view model and initializes at once, without touching
        /// IsLoadedFirstTime.
        /// </summary>
        public LeftDrawer(IList<BFDictionary<string, string>> data, bool usingStoredLogonResponse)
        {
            InitializeComponent();
            vm = new LeftDrawerViewModel(); 
            BindingContext = vm;
            vm.Data = data;
            vm.UsingStoredLogonResponse = usingStoredLogonResponse;

            InitializeUIElement();
        }
        /// <summary>
        /// Fills the drawer from AppUtility values and vm.Data; it reads vm, so it needs a
        /// constructor that set one.
        /// </summary>
        public void InitializeUIElement()
        {
            NavigationPage.SetHasNavigationBar(this, false);
            customerName.Text = AppUtility.CorporateUserName;
            var timenow = DateTime.Now;
            DateTime parsedate;
            // The stored date and time are joined with a space to match the "yyyyMMdd HH:mm:ss"
            // pattern; if parsing fails, parsedate stays DateTime.MinValue and that value is what
            // gets formatted.
            DateTime.TryParseExact(AppUtility.LastLoginDate + " " + AppUtility.LastLoginTime, "yyyyMMdd HH:mm:ss", AppUtility.DEVICE_CULTURE, DateTimeStyles.None, out parsedate);
            string lastLoginText = string.Empty;
            lastLoginText = parsedate.ToString("MMM dd, yyyy HH:mm:ss", AppUtility.DEVICE_CULTURE);

            Title = DraraRiaResx.label_home;
            // Refreshes the view model labels and also writes a culture-dependent
            // vm.LastLoginDate.
            SetLabelLocalizedText();
            vm.AppVersion = "v " + AppUtility.AppVersion;
            // Logout visibility follows whether authentication is still pending.
            bool isAuthenticationPending = AppUtility.DrarariaUtilityImpl.IsAuthenticationPending(false);
            vm.IsLogoutNotVisible = isAuthenticationPending;
            vm.PhoneNumber = AppUtility.CustomerPhoneNum;
            vm.LastLoginDate = " " + lastLoginText;
            // Clears the highlight on the previously selected entry so that only SLDashboard shows
            // the selected style afterwards.
            if(prev_selected_menu != null)
            {

                prev_selected_menu.Style = AppUtility.MergedDictionaries[AppConstants.STYLES][AppConstants.INNER_STACKLAYOUT_MENU_STYLE] as Style;
            }
            SLDashboard.Style = AppUtility.MergedDictionaries[AppConstants.STYLES][AppConstants.INNER_STACKLAYOUT_MENU_STYLE_SELECTED] as Style;
            if (vm.Data != null)
            {
                // Bound through a new ObservableCollection made from vm.Data, so items added to or
                // removed from this collection do not change the original list.
                vm.AccountServiceResponse = new ObservableCollection<BFDictionary<string, string>>(vm.Data);
            }
            if (vm.Data != null)
            {
                // The Home page gets the same data and stored-response flag; the privilege-based
                // visibility step runs only when data is present.
                CurrentItem = new Views.Home.Home(vm.Data, vm.UsingStoredLogonResponse) { IsBeingUpdated = true };
                SetVisibilityWithPriviledge();
            }
        }

        /// <summary>
        /// Copies each resource string into its view model property, so the bound labels show the
        /// current resource values.
        /// </summary>
        public void SetLabelLocalizedText()
        {
            vm.WelcomeLabel = DraraRiaResx.label_welcome;
            vm.LastLogin = DraraRiaResx.last_login_label;
            vm.HomeLabel = DraraRiaResx.label_home_home;
            vm.ScheduleLabel = DraraRiaResx.lbl_schedule;
            vm.AuthorizeLabel = DraraRiaResx.label_authorization_home;
            vm.BeneficiaryLabel = DraraRiaResx.label_beneficiary_home;
            vm.AccountsLabel = DraraRiaResx.label_my_accounts_home;
            vm.TransferLabel = DraraRiaResx.label_transfer_home;
            vm.LoanLabel = DraraRiaResx.lbl_apply_for_loan;
            vm.BillsLabel = DraraRiaResx.lblBills;
            vm.ExchangeRateLabel = DraraRiaResx.label_exchange_rate_new;
            vm.LocationLabel = DraraRiaResx.label_location;
            vm.ChatLabel = DraraRiaResx.label_chat;
            vm.PaymentTemplatesLabel = DraraRiaResx.label_Payment_Templates;
            vm.SettingsLabel = DraraRiaResx.label_settings;
            vm.SecurityTipsLabel = DraraRiaResx.security_tips;
            vm.InviteFriendsLabel = DraraRiaResx.invite_friends;
            vm.LogoutLabel = DraraRiaResx.label_logout;
            vm.SwapContractLabel = DraraRiaResx.lbl_swap_contract;
            var timenow = DateTime.Now;
            DateTime parsedate;
            // Same parse as in InitializeUIElement; a failed parse again yields DateTime.MinValue.
            DateTime.TryParseExact(AppUtility.LastLoginDate + " " + AppUtility.LastLoginTime, "yyyyMMdd HH:mm:ss", AppUtility.DEVICE_CULTURE, DateTimeStyles.None, out parsedate);
            string lastLoginText = string.Empty;
            lastLoginText = parsedate.ToString("MMM dd, yyyy HH:mm:ss", AppUtility.DEVICE_CULTURE);

            // Equality with a freshly created "km" culture selects a day-first layout for that
            // culture only; every other device culture gets month-first.
            if (AppUtility.DEVICE_CULTURE.Equals(CultureInfo.CreateSpecificCulture("km")))
            {
                lastLoginText = parsedate.ToString("dd MMM yyyy HH:mm:ss", AppUtility.DEVICE_CULTURE);
            }
            else
            {
                lastLoginText = parsedate.ToString("MMM dd, yyyy HH:mm:ss", AppUtility.DEVICE_CULTURE);
            }
            vm.LastLoginDate = " " + lastLoginText;
        }
        public void LeftDrawer_IsPresentedChanged()
        {
           
        }
        /// <summary>
        /// Parameterless constructor: vm stays unset, and ApplyQueryAttributes and the result
        /// handlers read vm.
        /// </summary>
        public LeftDrawer()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Hides any loader still showing when the drawer appears; most request paths below
            // show a loader and do not hide it themselves.
            AppUtility.DrarariaUtilityImpl?.HideLoader();
        }
        
        //SL- StackLayout
        
        public async void SLInterAccountTransferInvoke()
        {
            // The loader shown here is not hidden anywhere on this path.
            AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);


            // The request is a collection holding one dictionary; key "1253" names the transfer
            // type, and the same prepare-transfer service is called with a different value for
            // same-bank, domestic and overseas transfers.
            ObservableCollection<Dictionary<string, string>> parametersToConsume = new ObservableCollection<Dictionary<string, string>>();

            Dictionary<string, string> _branding = new Dictionary<string, string>();
            _branding.Add("1017", "62");
            _branding.Add("1253", "INTER_ACCOUNT_TRANSFER");
            parametersToConsume.Add(_branding);

            IList<BFDictionary<string, string>> rsList = await AppUtility.WebServiceManager.NativeMBPrepareTransferScreenAsync(parametersToConsume);

            // Runs after the await with the raw response list.
            NativeMBGetInterAccountTransferDetailsResult(rsList);
        }

        /// <summary>
        /// A locked-facility response ends here without navigating. Otherwise navigation happens
        /// only when CheckForException returns true, and it is posted to the main thread with the
        /// response under key "2".
        /// </summary>
        public void NativeMBGetInterAccountTransferDetailsResult(IList<BFDictionary<string, string>> rsList)
        {
            IList<BFDictionary<string, string>> parsedResponse = rsList;
            if (vm.IsTransactionFacilityLockedIndicator(parsedResponse))
            {
                return;
            }
            if (global::LorvaVel.Corporate.Common.Utility.CheckForException(parsedResponse))
            {
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    Dictionary<string, object> parms = new Dictionary<string, object>()
            {
                 {"2",parsedResponse }
            };
                    AppUtility.DrarariaUtilityImpl?.NavigateToAsync("TransferBetweenYourAccount", parms);
                });
            }
        }

        public async void SLBillPaymentInvoke()
        {
            // Unlike the other actions, this path hides the loader before the request is awaited.
            AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);

            ObservableCollection<Dictionary<string, string>> parametersToConsume = new ObservableCollection<Dictionary<string, string>>();


            Dictionary<string, string> _branding = new Dictionary<string, string>();
            _branding.Add("1017", "62");
            parametersToConsume.Add(_branding);
            AppUtility.DrarariaUtilityImpl?.HideLoader();
            IList<BFDictionary<string, string>> rsList = await AppUtility.WebServiceManager.NativeMBRetrieveBillerCategoryAsync(parametersToConsume);
            NativeMBRetrieveBillerCategoryResult(rsList);
        }

        public void NativeMBRetrieveBillerCategoryResult(IList<BFDictionary<string, string>> rsList)
        {
            IList<BFDictionary<string, string>> parsedResponse = rsList;
            // The lock check here goes through AppUtility rather than the view model.
            if (AppUtility.IsTransactionFacilityLockedIndicator(parsedResponse))
            {
                return;
            }
            if (global::LorvaVel.Corporate.Common.Utility.CheckForException(parsedResponse))
            {
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    Dictionary<string, object> parms = new Dictionary<string, object>()
                {
                     {"2",parsedResponse }
                };
                    AppUtility.DrarariaUtilityImpl?.NavigateToAsync("BillPaymentList", parms);
                });
            }
        }
        /// <summary>
        /// Same prepare-transfer call as the inter-account action, using type
        /// "TRANSFER_TO_SAME_BANK"; its handler navigates to the "Payment" route.
        /// </summary>
        public async void SLCABTransferInvoke()
        {
            AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);


            ObservableCollection<Dictionary<string, string>> parametersToConsume = new ObservableCollection<Dictionary<string, string>>();


            Dictionary<string, string> _branding = new Dictionary<string, string>();
            _branding.Add("1017", "62");
            _branding.Add("1253", "TRANSFER_TO_SAME_BANK");
            parametersToConsume.Add(_branding);


            IList<BFDictionary<string, string>> rsList = await AppUtility.WebServiceManager.NativeMBPrepareTransferScreenAsync(parametersToConsume);
            NativeMBPrepareTransferCABAccountsScreenResult(rsList);

        }
        private void NativeMBPrepareTransferCABAccountsScreenResult(IList<BFDictionary<string, string>> rsList)
        {
            IList<BFDictionary<string, string>> parsedResponse = rsList;
            if (vm.IsTransactionFacilityLockedIndicator(parsedResponse))
            {
                return;
            }
            if (global::LorvaVel.Corporate.Common.Utility.CheckForException(parsedResponse))
            {
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    Dictionary<string, object> parms = new Dictionary<string, object>()
            {
                 {"2",parsedResponse }
            };
                    AppUtility.DrarariaUtilityImpl?.NavigateToAsync("Payment", parms);
                });
            }
        }

        public async void SLWalletTrasnferInvoke()
        {
            // Not awaited, so this method returns while the wallet request is still running.
            GetAllWallet();
        }
        async void GetAllWallet()
        {
            AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);


            ObservableCollection<Dictionary<string, string>> parametersToConsume = new ObservableCollection<Dictionary<string, string>>();


            Dictionary<string, string> _branding = new Dictionary<string, string>();
            _branding.Add("1017", "62");
            parametersToConsume.Add(_branding);


            IList<BFDictionary<string, string>> rsList = await AppUtility.WebServiceManager.NativeMBGetAllWalletAsync(parametersToConsume);
            NativeMBGetAllWalletResult(rsList);
        }

        /// <summary>
        /// Navigates to "Wallet" only when CheckForException returns true and at least one response
        /// entry has "124" under key "1017". There is no lock check here. HideLoader runs in every
        /// case, and it can run before the posted navigation does.
        /// </summary>
        public void NativeMBGetAllWalletResult(IList<BFDictionary<string, string>> rsList)
        {
            IList<BFDictionary<string, string>> parsedResponse = rsList;
            if (global::LorvaVel.Corporate.Common.Utility.CheckForException(parsedResponse))
            {
                if (parsedResponse.Any(x => "124".Equals(x["1017"])))
                {
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        Dictionary<string, object> parms = new Dictionary<string, object>()
                                {
                                     {"2",parsedResponse }
                                };

                        AppUtility.DrarariaUtilityImpl?.NavigateToAsync("Wallet", parms);
                    });
                }
            }
            AppUtility.DrarariaUtilityImpl?.HideLoader();
        }

        public async void SLDomesticPaymentTrasnferInvoke()
        {
            AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);


            ObservableCollection<Dictionary<string, string>> parametersToConsume = new ObservableCollection<Dictionary<string, string>>();


            Dictionary<string, string> _branding = new Dictionary<string, string>();
            _branding.Add("1017", "62");
            _branding.Add("1253", "DOMESTIC_PAYMENT_SINGLE");
            // The domestic request adds a "2154" entry set to AppConstants.YES_CONST, which the
            // other transfer requests do not send.
            _branding.Add("2154", AppConstants.YES_CONST);
            parametersToConsume.Add(_branding);

            IList<BFDictionary<string, string>> rsList = await AppUtility.WebServiceManager.NativeMBPrepareTransferScreenAsync(parametersToConsume);
            NativeMBPrepareTransferDomesticScreenResult(rsList);

        }

        private void NativeMBPrepareTransferDomesticScreenResult(IList<BFDictionary<string, string>> rsList)
        {
            IList<BFDictionary<string, string>> parsedResponse = rsList;
            if (vm.IsTransactionFacilityLockedIndicator(parsedResponse))
            {
                return;
            }
            // Same pattern as the other transfer handlers, ending at the "TransferDomesticBank"
            // route.
            if (global::LorvaVel.Corporate.Common.Utility.CheckForException(parsedResponse))
            {
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    Dictionary<string, object> parms = new Dictionary<string, object>()
            {
                 {"2",parsedResponse }
            };
                    AppUtility.DrarariaUtilityImpl?.NavigateToAsync("TransferDomesticBank", parms);
                });
            }
        }

        public async void SLOverseasTrasnferInvoke()
        {
            AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);

            ObservableCollection<Dictionary<string, string>> parametersToConsume = new ObservableCollection<Dictionary<string, string>>();


            Dictionary<string, string> _branding = new Dictionary<string, string>();
            _branding.Add("1017", "62");
            _branding.Add("1253", "INTERNATIONAL_PAYMENTS");
            parametersToConsume.Add(_branding);

            IList<BFDictionary<string, string>> rsList = await AppUtility.WebServiceManager.NativeMBPrepareTransferScreenAsync(parametersToConsume);
            NativeMBPrepareTransferOverseasScreenResult(rsList);

        }
        public void NativeMBPrepareTransferOverseasScreenResult(IList<BFDictionary<string, string>> rsList)
        {
            IList<BFDictionary<string, string>> parsedResponse = rsList;
            if (vm.IsTransactionFacilityLockedIndicator(parsedResponse))
            {
                return;
            }
            if (global::LorvaVel.Corporate.Common.Utility.CheckForException(parsedResponse))
            {
                MainThread.BeginInvokeOnMainThread(async () =>
                {

                    // Before navigating to "InternationalTransfer", the listed app properties are
                    // removed from the local database, so the next screen does not read stored
                    // values for them.
                    LorvaVelDatabase database = AppUtility.GetDatabaseAsync().Result;
                    database.CheckAndRemoveAppProperty("1058");
                    database.CheckAndRemoveAppProperty("1459");
                    database.CheckAndRemoveAppProperty("1804");
                    database.CheckAndRemoveAppProperty("PROMO_CODE");
                    database.CheckAndRemoveAppProperty("1038");


                    Dictionary<string, object> parms = new Dictionary<string, object>()
            {
                 {"2",parsedResponse }
            };
                    AppUtility.DrarariaUtilityImpl?.NavigateToAsync("InternationalTransfer", parms);
                });
            }
        }

        public async void SLStandingOrderInvoke()
        {
            AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);


            ObservableCollection<Dictionary<string, string>> parametersToConsume = new ObservableCollection<Dictionary<string, string>>();


            Dictionary<string, string> _branding = new Dictionary<string, string>();
            // Here key "1017" carries a text value rather than "62", and the request goes to the
            // standing-order service instead of prepare-transfer.
            _branding.Add("1017", "TRANSFER_STANDING_ORDER");
            _branding.Add("1253", "MAINTAIN_TRANSFER_SI");
            parametersToConsume.Add(_branding);


            IList<BFDictionary<string, string>> rsList = await AppUtility.WebServiceManager.NativeMBGetTransferStandingOrdersforCustomerAsync(parametersToConsume);
            NativeMBPrepareTransferStandingOrderScreenResult(rsList);

        }
        /// <summary>
        /// After the lock check, this handler navigates whatever CheckForException returns, and it
        /// calls NavigateToAsync directly instead of posting to the main thread.
        /// </summary>
        public void NativeMBPrepareTransferStandingOrderScreenResult(IList<BFDictionary<string, string>> rsList)
        {
            IList<BFDictionary<string, string>> parsedResponse = rsList;
            if (vm.IsTransactionFacilityLockedIndicator(parsedResponse))
            {
                return;
            }
            global::LorvaVel.Corporate.Common.Utility.CheckForException(parsedResponse);
            Dictionary<string, object> parms = new Dictionary<string, object>()
            {
                 {"2",parsedResponse }
            };
            AppUtility.DrarariaUtilityImpl?.NavigateToAsync("TransferStandingOrder", parms);
        }
        
        /// <summary>
        /// Sends a "1284" HELPLINE request and passes the response to the helpline result handler.
        /// </summary>
        public async void GetHelplineNumber()
        {
            AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);


            ObservableCollection<Dictionary<string, string>> parametersToConsume = new ObservableCollection<Dictionary<string, string>>();


            Dictionary<string, string> _branding = new Dictionary<string, string>();
            _branding.Add("1017", "62");
            _branding.Add("1284", "HELPLINE");
            parametersToConsume.Add(_branding);


            // The result goes to BankflexUtilityImpl only when it is that concrete service type;
            // for any other type, the null-conditional call is skipped.
            IList<BFDictionary<string, string>> rsList = await AppUtility.WebServiceManager.NativeMBGetHelplineNumbersAsync(parametersToConsume);
            (AppUtility.BankflexUtilityImpl as ValtaVik.Mobile.Services.BankflexUtilityImpl)?.NativeMBGetHelplineNumbersResult(rsList);
        }

        async void GetExchangeRate()
        {
            // Sends an empty parameter collection and shows no loader.
            ObservableCollection<Dictionary<string, string>> parametersToConsume = new ObservableCollection<Dictionary<string, string>>();

            IList<BFDictionary<string, string>> rsList = await AppUtility.WebServiceManager.NativeMBGetExchangeRateAsync(parametersToConsume);
            (AppUtility.BankflexUtilityImpl as ValtaVik.Mobile.Services.BankflexUtilityImpl)?.NativeMBGetHelplineNumbersResult(rsList);

        }
    }
}
