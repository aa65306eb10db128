/*
 * Code-behind for the login page, which drives a shared LoginViewModel that it also sets as its
 * binding context. Each navigation runs ApplyQueryAttributes, which reads a back-button flag on
 * first load only and then rebuilds the UI state: maintenance banner, entry behaviors, event
 * handlers, logo and the stored display name. Text edits and security-mechanism changes rerun
 * ValidateForm, which gates the login button. The login button, the contract-swap popup and the
 * biometric prompt each end in Utility.InvokeLogon. Before that call, the page may start
 * background balance fetches for the user stored in the app database.
 */
using LorvaVel.Shared;
using LorvaVel.Corporate.CustomControl;
using LorvaVel.Corporate.Behaviors;
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.ViewModel.Login;
using LorvaVel.Shared.Models;
using LorvaVel.Corporate.UserControls;
using LorvaVel.Corporate.ViewModel.Pin;
using LorvaVel.Corporate.ViewModel;
using LorvaVel.Shared.CustomEventArgs;
using LorvaVel.Shared.Data;
using LorvaVel.Shared.Resources;
using CommunityToolkit.Maui.Behaviors;
using System.Diagnostics.CodeAnalysis;
using Microcharts;
using Microsoft.Maui.Controls;
using Microsoft.Maui.ApplicationModel;
using Plugin.Maui.Biometric;

namespace LorvaVel.Corporate.Views.Login
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Login : ContentPage, IQueryAttributable
    {
        /// <summary>
        /// Shared with the XAML binding and given a reference back to this page; every handler
        /// reads and writes form state through it.
        /// </summary>
        private LoginViewModel vm;
        /// <summary>
        /// Contract chosen by the last swap-contract click; PerformLoginSelectContract reads its
        /// LoginKey and CompanyID for the log-on.
        /// </summary>
        private LoginContractModel lcm;
        public Action MethodToCall { get; private set; }
        private bool isConstructorInvoked;
        private bool _isLaunchedFromKilledStateForNotification;
        private int _getAppInfoInvokeCount = 0;
        /// <summary>
        /// Taken from BiometricAuthenticationService.Default; both the hardware-status check and
        /// the authentication prompt go through it.
        /// </summary>
        public readonly IBiometric biometric;
        /// <summary>
        /// Set from query key "145" on first load only; while false, InitializeUIElement hides the
        /// back button on every navigation.
        /// </summary>
        private bool backButtonActiveStat;
        private string _authenticationType = string.Empty;
        public Login(LoginViewModel _vm)
        {
            InitializeComponent();
            this.vm = _vm;
            // Gives the view model a reference to this page instance before it becomes the binding
            // context.
            this.vm.ContentPage = this;
            base.BindingContext = vm;
            this.biometric = BiometricAuthenticationService.Default;
            isConstructorInvoked = true;
        }

        /// <summary>
        /// Shell navigation calls this with the query parameters. The back flag is read only before
        /// vm.IsLoadedFirstTime is set, so later navigations keep the first value even if they pass
        /// a different "145".
        /// </summary>
        public void ApplyQueryAttributes(IDictionary<string, object> query)
        {
            if (!vm.IsLoadedFirstTime)
            {
                // The flag is taken only when the key exists and holds a boxed bool; otherwise it
                // stays false and the back button is hidden.
                if (query != null && query.ContainsKey("145") && query["145"] is bool)
                {
                    backButtonActiveStat = Convert.ToBoolean(query["145"]);
                }

                vm.IsLoadedFirstTime = true;
            }

            // This runs on every navigation to the page. The entry behaviors and event handlers
            // are attached only once.
            InitializeUIElement();
            RestoreOriginalStatusBarColor();
        }

        private void RestoreOriginalStatusBarColor()
        {
            try
            {
                // Looks up "lipstick" in the merged "Colors" dictionary. A missing key or wrong
                // type throws, and the empty catch then leaves the current status bar color
                // unchanged.
                this.statusBar.StatusBarColor = (Color)AppUtility.MergedDictionaries["Colors"]["lipstick"];
            }
            catch { }
        }

        public void InitializeUIElement()
        {
            vm.InitializeSecurityDropdown();

            // Only ever sets false here; nothing in this method turns the back button on.
            if (!backButtonActiveStat)
            {
                vm.isBackVisible = false;
            }

            versionName.Text = "v " + AppUtility.AppVersion;

            // An empty maintenance message hides the banner; any text shows it.
            if (string.IsNullOrEmpty(AppUtility.SystemMaintenanceMsg))
            {
                mainBlock.IsVisible = false;
            }
            else
            {
                // Picks the variant for the device language and falls back to the current text
                // when that variant is empty. The result overwrites
                // AppUtility.SystemMaintenanceMsg itself. For example, on a "fr" device with an
                // empty SystemMaintenanceMsgFR, the existing text stays. Languages other than the
                // four listed keep the message as is.
                switch (AppUtility.DEVICE_CULTURE.TwoLetterISOLanguageName)
                {
                    case "en":
                        {
                            AppUtility.SystemMaintenanceMsg = string.IsNullOrEmpty(AppUtility.SystemMaintenanceMsgEN) ? AppUtility.SystemMaintenanceMsg : AppUtility.SystemMaintenanceMsgEN;
                            break;
                        }
                    case "fr":
                        {
                            AppUtility.SystemMaintenanceMsg = string.IsNullOrEmpty(AppUtility.SystemMaintenanceMsgFR) ? AppUtility.SystemMaintenanceMsg : AppUtility.SystemMaintenanceMsgFR;
                            break;
                        }
                    case "km":
                        {
                            AppUtility.SystemMaintenanceMsg = string.IsNullOrEmpty(AppUtility.SystemMaintenanceMsgKM) ? AppUtility.SystemMaintenanceMsg : AppUtility.SystemMaintenanceMsgKM;
                            break;
                        }
                    case "lo":
                        {
                            AppUtility.SystemMaintenanceMsg = string.IsNullOrEmpty(AppUtility.SystemMaintenanceMsgLO) ? AppUtility.SystemMaintenanceMsg : AppUtility.SystemMaintenanceMsgLO;
                            break;
                        }
                    default:
                        break;
                }

                systemMaintenance.Text = AppUtility.SystemMaintenanceMsg;

                mainBlock.IsVisible = true;
            }

            // The custom control wraps an inner CustomEntryTransparent named "customText";
            // behaviors attach to that inner entry.
            var txtUsernameControl = txtUsername.FindByName<CustomEntryTransparent>("customText");

            // Checking for an existing EmptyEntryBehaviorTransparent stops repeated navigations
            // from stacking duplicates. The symbol-filter behavior is added in the same block, so
            // it too is added once.
            if (txtUsernameControl != null && !txtUsernameControl.Behaviors.OfType<EmptyEntryBehaviorTransparent>().Any())
            {
                var eb = new EmptyEntryBehaviorTransparent();
                txtUsernameControl.Behaviors.Add(eb);
                txtUsernameControl.Behaviors.Add(new AllowedAlphaNumericCharactersAndSpecialSymbolsForCustomTransparentEntryBehavior
                {
                    AllowedSpecialSymbols = AppUtility.AllowedLoginSpecialSymbols
                });
            }

            var txtPasswordControl = txtPassword.FindByName<CustomEntryTransparent>("customText");

            if (txtPasswordControl != null && !txtPasswordControl.Behaviors.OfType<EmptyEntryBehaviorTransparent>().Any())
            {
                var eb = new EmptyEntryBehaviorTransparent();
                txtPasswordControl.Behaviors.Add(eb);
            }

            // Removing each handler before adding it keeps exactly one subscription per handler,
            // however often this method runs.
            SwapContractPopup.OnClicked -= SwapContractPopup_OnClicked;
            txtPassword.textChanged -= PasswordControl_TextChanged;
            txtUsername.textChanged -= Control_TextChanged;
            SwapContractPopup.OnClicked += SwapContractPopup_OnClicked;
            txtPassword.textChanged += PasswordControl_TextChanged;
            txtUsername.textChanged += Control_TextChanged;

            vm.HotlineNumber = AppUtility.BankHotlineNumber;

            // An institution ID not listed here leaves LoginLogo at whatever value it already had.
            switch (AppUtility.FinancialInstitutionId)
            {
                case "BFBBF":
                    vm.LoginLogo = "loginbbf";
                    break;
                case "BFBBC":
                    vm.LoginLogo = "loginbbc";
                    break;
                case "BFBFL":
                    vm.LoginLogo = "loginbfl";
                    break;
                case "BFBCI":
                    vm.LoginLogo = "loginbci";
                    break;
                case "BFBBS":
                    vm.LoginLogo = "loginbbs";
                    break;
                case "BFBVL":
                    vm.LoginLogo = "loginbvl";
                    break;
            }

            // .Result blocks until the database task completes. The name saved by Button_Clicked
            // prefills the username field; an empty or missing value leaves the field alone.
            var loginUserName = AppUtility.GetDatabaseAsync("InitializeUIElement").Result.CheckAndRetrieveAppProperty("DISPLAY_USER_NAME");

            if (!string.IsNullOrEmpty(loginUserName)) 
            {
                vm.UserName.Value = loginUserName;
            }
        }

        /// <summary>
        /// The sender's ClassId holds the index of the chosen contract within e.CorporateUserList.
        /// </summary>
        private void SwapContractPopup_OnClicked(object sender, SwapContractEventArgs e)
        {
            string oldLoginKey = string.Empty;
            string oldUserName = string.Empty;
            string oldCorporateCustomerId = string.Empty;

            // Bounce, bounce take it away!!
            if (!EventDebouncer.ShouldBounce(((StackLayout)sender).Id.ToString())) return;

            if (sender is StackLayout)
            {
                StackLayout stk = sender as StackLayout;
                var classId = stk.ClassId;

                var contractList = new List<LoginContractModel>();
                AppUtility.CorporateUserList = e.CorporateUserList.ToList();

                // Each contract's id is its position from IndexOf. Keys "2569", "2567" and "1916"
                // supply Name, LoginKey and CompanyID.
                foreach (BFDictionary<string, string> item in e.CorporateUserList)
                {
                    contractList.Add(new LoginContractModel
                    {
                        id = e.CorporateUserList.IndexOf(item),
                        Name = item["2569"],
                        LoginKey = item["2567"],
                        CompanyID = item["1916"]
                    });
                }

                // ClassId is parsed with Convert.ToInt32, so "2" selects the third contract. A
                // non-numeric ClassId makes the parse throw.
                lcm = contractList.FirstOrDefault(x => x.id.Equals(Convert.ToInt32(classId)));

                if (lcm != null)
                {
                    var database = AppUtility.GetDatabaseAsync("SwapContractPopup_OnClicked").Result;

                    oldLoginKey = database.CheckAndRetrieveAppProperty("1024");
                    oldUserName = database.CheckAndRetrieveAppProperty("2302");
                    oldCorporateCustomerId = database.CheckAndRetrieveAppProperty("1628");

                    // Compares LoginKey_CompanyID with the stored "2302"_"1628" pair, ignoring
                    // case. For example, "ABC_7" against "abc_7" matches, so nothing is reset; any
                    // difference calls ResetAtLogout. The stored "1024" value is not part of this
                    // comparison.
                    if (!(((lcm.LoginKey + "_" + lcm.CompanyID)).Equals((oldUserName + "_" + oldCorporateCustomerId), StringComparison.OrdinalIgnoreCase))) AppUtility.ResetAtLogout();
                }
            }

            // Called on every click that passes the debouncer. When no stored values were read,
            // the strings stay empty and the balance prefetch is skipped.
            PerformLoginSelectContract(oldLoginKey, oldUserName, oldCorporateCustomerId);
        }

        /// <summary>
        /// Returning true consumes the hardware back button, so it never leaves this page.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            return true;
        }

        /// <summary>
        /// Hides the keyboard, recomputes the button state from the current fields, and sets
        /// Android soft-input mode to Resize so the layout shrinks when the keyboard opens.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
            AppUtility.AppImpl?.HideKeyboard();
            ValidateForm();
            if (Application.Current is Application application) Microsoft.Maui.Controls.PlatformConfiguration.AndroidSpecific.Application.UseWindowSoftInputModeAdjust(application.On<Microsoft.Maui.Controls.PlatformConfiguration.Android>(), Microsoft.Maui.Controls.PlatformConfiguration.AndroidSpecific.WindowSoftInputModeAdjust.Resize);
		}

        /// <summary>
        /// The biometric button is enabled only while the username is non-empty.
        /// </summary>
        private void Control_TextChanged(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(((CustomEntryTransparent)sender).Text))
                vm.IsBiometricButtonEnabled = true;
            else
                vm.IsBiometricButtonEnabled = false;
            OnTextChange(sender, null);
        }

        /// <summary>
        /// The biometric button is visible only while the password is empty.
        /// </summary>
        private void PasswordControl_TextChanged(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(((CustomEntryTransparent)sender).Text))
                vm.IsBiometricButtonVisible = false;
            else
                vm.IsBiometricButtonVisible = true;
            OnTextChange(sender, null);
        }

        /// <summary>
        /// Sets IsFormValid to true first, then ValidateForm recomputes the per-field flags and
        /// IsButtonEnable.
        /// </summary>
        public void OnTextChange(object sender, EventArgs e)
        {
            vm.IsFormValid = true;
            ValidateForm();
        }

        private void Button_Clicked(object sender, EventArgs e)
        {
            // Debounced on the button's Id; a click the debouncer rejects does nothing.
            if (!EventDebouncer.ShouldBounce(((Button)sender).Id.ToString())) return; // Bounce, bounce take it away!!

            if (ValidateForm())
            {
                var database = AppUtility.GetDatabaseAsync("Button_Clicked").Result;
                var prevUserID = database.CheckAndRetrieveAppProperty("2302");
				database.CheckAndRetrieveAppProperty("1025");

				// A new device, or a stored user that differs from the typed name, ignoring case,
				// clears that user's biometric hash and the cached balances.
				if (AppUtility.IsNewDevice || (!string.IsNullOrEmpty(prevUserID) && !prevUserID.Equals(vm.UserName.Value.Trim(), StringComparison.OrdinalIgnoreCase)))
                {
                    // On a new device, prevUserID may be empty, and it is still passed through.
                    AppUtility.ClearBiometricHashData(prevUserID);

                    if (AppUtility.AccountBalanceResponseList != null && AppUtility.AccountBalanceResponseList.Count > 0)
                    {
                        AppUtility.AccountBalanceResponseList.Clear();
                    }
                }

                // Stores the typed name as entered, not trimmed, so the next InitializeUIElement
                // prefills it.
                database.CheckAndCreateOrUpdateAppProperty("DISPLAY_USER_NAME", vm.UserName.Value);

                // Posted to the main-thread queue, so the log-on starts after this handler
                // returns.
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    PerformLogin();
                });
            }
        }

        /// <summary>
        /// A password is required only when the mechanism is not "1652", "1332" or "1651", the
        /// three values ValidateFingerPrint maps to biometric prompts. For example, mechanism
        /// "1332", username "x" and an empty password still enable the button.
        /// </summary>
        private bool ValidateForm()
        {
            vm.UserName.IsNotValid = string.IsNullOrEmpty(vm.UserName.Value);

            vm.Password.IsNotValid = !"1652".Equals(vm.CurrentSecurityMechanism) && !"1332".Equals(vm.CurrentSecurityMechanism) && !"1651".Equals(vm.CurrentSecurityMechanism) && string.IsNullOrEmpty(vm.Password.Value);

            vm.IsButtonEnable = !vm.UserName.IsNotValid && !vm.Password.IsNotValid;

            return vm.IsButtonEnable;
        }

        /// <summary>
        /// Reads the stored identity ("1024", "2302", "1628") and refresh token "2583".
        /// loginFromFingerprint is true only for the three biometric mechanisms when a refresh
        /// token is stored.
        /// </summary>
        private void PerformLogin()
        {
            var database = AppUtility.GetDatabaseAsync("PerformLogin").Result;
            string actorId = database.CheckAndRetrieveAppProperty("1024");
            string userName = database.CheckAndRetrieveAppProperty("2302");
            string corporateCustomerId = database.CheckAndRetrieveAppProperty("1628");
            bool loginFromFingerprint = false;
            string refreshToken = database.CheckAndRetrieveAppProperty("2583");
            if ("1652".Equals(vm.CurrentSecurityMechanism) || "1332".Equals(vm.CurrentSecurityMechanism) || "1651".Equals(vm.CurrentSecurityMechanism))
            {
                if (!string.IsNullOrEmpty(refreshToken))
                    loginFromFingerprint = true;
            }
            // The prefetch runs only when all three stored values exist and this is not the
            // biometric path with a refresh token.
            if (!string.IsNullOrEmpty(actorId) && !string.IsNullOrEmpty(userName) && !string.IsNullOrEmpty(corporateCustomerId) && !loginFromFingerprint)
            {
                AppUtility.ResetGetAccountWithBalanceAndRetrieveBillPaymentCustomerRelatedDetailsForCaching();
                var isInternetAvailable = false;
                // When AppImpl is null, internetStatus is null and the code treats the device as
                // offline.
                var internetStatus = AppUtility.AppImpl?.CheckInternetConnection();

                if (internetStatus.HasValue)
                {
                    isInternetAvailable = internetStatus.Value;
                }

                // Two fire-and-forget tasks are staggered by 100 and 200 ms, and their calls are
                // not awaited. Both use the cache key userName_corporateCustomerId, such as
                // "user1_42".
                Task.Run(async () =>
                {
                    if (isInternetAvailable)
                    {
                        await Task.Delay(100);
                        AppUtility.WebServiceManager.NativeMBGetAccountWithBalanceAsync(userName, actorId, corporateCustomerId, userName + "_" + corporateCustomerId);
                    }

                });

                Task.Run(async () =>
                {
                    if (isInternetAvailable)
                    {
                        await Task.Delay(200);
                        AppUtility.WebServiceManager.NativeMBRetriveBalanceAndCachedDataAsync(corporateCustomerId, userName + "_" + corporateCustomerId, actorId);
                    }
                });
            }
            // Runs whether or not the prefetch started. The typed username is lowercased and
            // passed to the log-on, and CallBack handles the request result.
            Utility.InvokeLogon(vm.CurrentSecurityMechanism, vm.UserName.Value.ToLower(),
                string.Empty, string.Empty, vm.Password.Value, string.Empty, string.Empty, string.Empty, Convert.ToByte(0),
                null, CallBack, Application.Current.MainPage);
        }

        /// <summary>
        /// Given to InvokeLogon; shows the request's ErrorMessage in an error alert on the main
        /// thread.
        /// </summary>
        private static void CallBack(Request r)
        {
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                await AppUtility.DrarariaUtilityImpl.ShowDrarariaAlert(DraraRiaResx.error, r.ErrorMessage);
            });
        }

        /// <summary>
        /// Does nothing when AppImpl is null.
        /// </summary>
        public static void CloseApp(Request r)
        {
            AppUtility.AppImpl?.CloseApp();
        }

        private void PerformLoginSelectContract(string actorId, string userName, string corporateCustomerId)
        {
            // Prefetches only when a stored identity exists and matches the chosen contract,
            // ignoring case. That is the case where the earlier comparison triggered no reset.
            if (!string.IsNullOrEmpty(actorId) && !string.IsNullOrEmpty(userName) && !string.IsNullOrEmpty(corporateCustomerId)
                && (lcm.LoginKey.Equals(userName, StringComparison.OrdinalIgnoreCase) && lcm.CompanyID.Equals(corporateCustomerId, StringComparison.OrdinalIgnoreCase)))
            {
                AppUtility.ResetGetAccountWithBalanceAndRetrieveBillPaymentCustomerRelatedDetailsForCaching();
                var isInternetAvailable = false;
                var internetStatus = AppUtility.AppImpl?.CheckInternetConnection();

                if (internetStatus.HasValue)
                {
                    isInternetAvailable = internetStatus.Value;
                }

                if (isInternetAvailable)
                {
                    Task.Run(async () =>
                    {
                        await Task.Delay(100);
                        AppUtility.WebServiceManager.NativeMBGetAccountWithBalanceAsync(userName, actorId, corporateCustomerId, userName + "_" + corporateCustomerId);
                    });
                }

                if (isInternetAvailable)
                {
                    Task.Run(async () =>
                    {
                        await Task.Delay(200);
                        AppUtility.WebServiceManager.NativeMBRetriveBalanceAndCachedDataAsync(corporateCustomerId, userName + "_" + corporateCustomerId, actorId);
                    });
                }
            }

            // Logs on as the chosen contract, with its lowercased LoginKey, its CompanyID and the
            // "SWAPCONTRACT" marker, using the password typed into the form.
            Utility.InvokeLogon(vm.CurrentSecurityMechanism, lcm.LoginKey.ToLower(),
                string.Empty, string.Empty, vm.Password.Value, string.Empty, string.Empty, string.Empty, Convert.ToByte(0),
                null, CallBack, Application.Current.MainPage, lcm.CompanyID, "SWAPCONTRACT");

        }

        /// <summary>
        /// The password requirement depends on the selected mechanism, so a selection change must
        /// recompute the button state.
        /// </summary>
        public void ddlSecurity_SelectedIndexChanged()
        {
            ValidateForm();
        }

        /// <summary>
        /// Returns (true, "") when no user is stored. Otherwise it returns whether the stored name
        /// differs from the trimmed typed name, ignoring case, together with the stored name.
        /// </summary>
        private Tuple<bool, string> IsNewUser()
        {
            var database = AppUtility.GetDatabaseAsync("IsNewUser").Result;
            string existingUserName = database.CheckAndRetrieveAppProperty("2302");
            if (string.IsNullOrEmpty(existingUserName))
                return new Tuple<bool, string>(true, string.Empty);
            else
            {
                return new Tuple<bool, string>(!existingUserName.Equals(vm.UserName.Value.Trim(), StringComparison.InvariantCultureIgnoreCase), existingUserName);
            }
        }

        void PerformUserDeviceInfoCheck()
        {
        }

        /// <summary>
        /// The clear user hash.
        /// </summary>
        /// <param name="key">The key<see cref="string"/>.</param>
        private void ClearUserHash(string key)
        {
            // The property is removed only when AppUtility.IsFTL is set and a value exists;
            // otherwise the database is left untouched.
            var database = AppUtility.GetDatabaseAsync("ClearUserHash").Result;
            string existingKey = database.CheckAndRetrieveAppProperty(key);

            if (AppUtility.IsFTL && !string.IsNullOrEmpty(existingKey))
            {
                database.CheckAndRemoveAppProperty(key);
            }
        }
        /// <summary>
        /// A strong-biometric hardware check gates the flow: a registered user gets the prompt, an
        /// unregistered one starts first-time registration. A non-success status shows an alert
        /// instead. Exceptions raised before the first await completes, or inside it, are swallowed
        /// by the catch.
        /// </summary>
        private async void PerformFingerprintAuthentication()
        {
            try
            {
                if (await biometric.GetAuthenticationStatusAsync(AuthenticatorStrength.Strong) == BiometricHwStatus.Success)
                {
                    if (HasUserRegisteredForFingerprint())
                    {
                        ValidateFingerPrint();
                    }
                    else
                    {
                        InitializeFirstTimeBiometricRegistration();
                    }
                }
                else
                {
                    MainThread.BeginInvokeOnMainThread(async () =>
                    {
                        await AppUtility.DrarariaUtilityImpl.ShowDrarariaAlert(DraraRiaResx.error + "!", DraraRiaResx.fingerprint_not_activated_enrolled);

                        // Queued only after the alert's task completes, so the loader stays up
                        // until then.
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            AppUtility.DrarariaUtilityImpl.HideLoader();
                        });

                    });
                }
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// Checks only the fingerprint hash, keyed by the lowercased stored user. For example,
        /// stored "User1" looks up "FINGERPRINT_HASH_user1", whatever mechanism is selected.
        /// </summary>
        private bool HasUserRegisteredForFingerprint()
        {
            var database = AppUtility.GetDatabaseAsync(nameof(HasUserRegisteredForFingerprint)).Result;
            string activeUserName = database.CheckAndRetrieveAppProperty("2302");

            return !string.IsNullOrEmpty(database.CheckAndRetrieveAppProperty("FINGERPRINT_HASH_" + activeUserName.ToLower()));
        }

        private async void ValidateFingerPrint()
        {
            string strongAuthMechanismUsed = string.Empty;
            // Hides the password field before the prompt appears.
            vm.IsPasswordVisible = false;

			// A mechanism outside these three cases leaves the prompt description empty.
			switch (vm.CurrentSecurityMechanism)
            {
                case "1651":
                    strongAuthMechanismUsed = DraraRiaResx.use_faceid_to_confirm;
                    break;
                case "1332":
                    strongAuthMechanismUsed = DraraRiaResx.use_fingerprint_to_confirm;
                    break;
                case "1652":
                    strongAuthMechanismUsed = DraraRiaResx.use_biometric_to_confirm;
                    break;
            }

			// AllowPasswordAuth is false, so the prompt offers no device-credential fallback.
			var request = new AuthenticationRequest
			{
				Title = AppUtility.GetResouceValueForChannel("drararia"),
				NegativeText = DraraRiaResx.btnCancel,
				Description = strongAuthMechanismUsed,
				AllowPasswordAuth = false
			};

			// The new source is stored in AppUtility.ctsFingerprint, so code holding it can cancel
			// this prompt.
			AppUtility.ctsFingerprint = new CancellationTokenSource();
			var response = await biometric.AuthenticateAsync(request, AppUtility.ctsFingerprint.Token);

			// Any other response, such as a cancellation or failure, only hides the loader and
			// does not log on.
			if (response != null && response.Status.Equals(BiometricResponseStatus.Success))
            {
                // The log-on sends the hash the device stored for its user at registration.
                var database = AppUtility.GetDatabaseAsync(nameof(ValidateFingerPrint)).Result;
                var userId = database.CheckAndRetrieveAppProperty("2302")?.ToLower();
                // All three hash keys are loaded whatever the selected mechanism, so the log-on
                // has each one that was stored for this user.
                AppUtility.UserFingerprintHashKey = database.CheckAndRetrieveAppProperty("FINGERPRINT_HASH_" + userId);
                AppUtility.UserFaceIdHashKey = database.CheckAndRetrieveAppProperty("FACEID_HASH_" + userId);
                AppUtility.UserBiometricHashKey = database.CheckAndRetrieveAppProperty("BIOMETRICAUTHENTICATION_HASH_" + userId);
                PerformLogin();
            }
            else
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    AppUtility.DrarariaUtilityImpl.HideLoader();
                });
            }
        }


        /// <summary>
        /// The evaluate need for f c m reset.
        /// </summary>
        private void EvaluateNeedForFCMReset()
        {
            // A reset happens unless the typed name, the stored user "2302" and the stored token
            // "1250" are all non-empty and the two names match, ignoring case. For example, stored
            // "user1", typed "USER1" and a token present means no reset; an empty token means
            // DeleteInstanceId runs.
            bool needToReset = true;

            var database = AppUtility.GetDatabaseAsync("EvaluateNeedForFCMReset").Result;

            string enteredUserName = vm.UserName.Value;
            string lastLoggedInUser = database.CheckAndRetrieveAppProperty("2302");
            string lastFCMToken = database.CheckAndRetrieveAppProperty("1250");

            if (!string.IsNullOrEmpty(enteredUserName) && !string.IsNullOrEmpty(lastLoggedInUser) && !string.IsNullOrEmpty(lastFCMToken))
            {
                if (lastLoggedInUser.Equals(enteredUserName, StringComparison.InvariantCultureIgnoreCase))
                {
                    needToReset = false;
                }
            }


            if (needToReset)
            {
                AppUtility.AppImpl?.DeleteInstanceId();
            }
        }
    }
}
