namespace LorvaVel.Corporate.Views.Setting;

using CommunityToolkit.Maui.Behaviors;

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.ViewModel.Setting;
using LorvaVel.Shared;
using LorvaVel.Shared.Data;
using LorvaVel.Corporate.ViewModel;
using LorvaVel.Shared.Enum;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared.Resources;
using LorvaVel.Shared.Models;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class Settings : ContentPage, IQueryAttributable
{
    internal SettingViewModel vm;

    string lang = string.Empty;
    bool isLanguageChangedone = true; private string? _logonPassword; private string? _newPassword; private string? _newPasswordConfirmed; private string _hash = string.Empty; private bool biomtericToggleState; private string _supportedBiometricType = string.Empty;
    bool isMainMenu = true;

    public Settings(SettingViewModel _vm)
    {
        InitializeComponent();
        vm = _vm;
        vm.RemoveSafeAreaInset(this);
        vm.ContentPage = this;
        BindingContext = vm;
    }

    #region QueryAttributes

    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        RestoreOriginalStatusBarColor();

        // ApplyQueryAttributes runs before OnNavigatedTo. Both look at IsLoadedFirstTime, so the
        // UI is built and the handlers are attached only on the first visit. OnNavigatedTo then
        // sets the flag.
        if (!vm.IsLoadedFirstTime)
        {
          InitializeUIElement();
        }
    }

    protected override void OnNavigatedTo(NavigatedToEventArgs args)
    {
        base.OnNavigatedTo(args);
        if (!vm.IsLoadedFirstTime)
        {
            vm.IsLoadedFirstTime = true;

            AppUtility.DrarariaUtilityImpl.HideLoader();
        }
    }

    #endregion

    /// <summary>
    /// Restore the Status Bar
    /// </summary>
    private void RestoreOriginalStatusBarColor()
    {
        try
        {
            statusBar.StatusBarColor = (Color)AppUtility.MergedDictionaries["Colors"]["lipstick"];
        }
        catch (Exception ex)
        {
            AppUtility.LoggingError("General", TAG, ex);
        }
    }

    /// <summary>
    /// Initializes the User Elements.
    /// </summary>

    void InitializeUIElement()
    {
        vm.Version = AppUtility.AppVersion;
        // The handlers are attached once. Attaching them again on a later visit would fire
        // timeout_changed and Language_Changed more than once for each selection.
        AutoLogoutPopUp.SelectedItemChange += timeout_changed;
        LanguagePopUp.SelectedItemChange += Language_Changed;
        PopulateLanguage();
        PopulateAutologout();
    }

    private async void GetBiometricDetails()
    {
        var result = await Common.Utility.GetBiometricDetails();
        vm.BiometricIcon = result.BiometricIcon;
        vm.BiometricLabel = result.BiometricLabel;
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
    }
    protected override void OnDisappearing()
    {
        base.OnDisappearing();
    }

    #region UI Elements

    private async void timeout_changed()
    {
        // Nothing is sent when the popup item has an empty option value.
        if (!string.IsNullOrEmpty(AutoLogoutPopUp.PopupSelectedItem.OptionValue))
        {
            AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);
            // Key "1017" with value "62" is sent on this request as well as on the PIN change
            // request. Key "1945" carries the timeout in seconds, and key "1945" is also where
            // PopulateAutologout reads the saved value from ActorPreferences.
            var parameters = new Dictionary<string, string>() {
                 { "1017", "62" },
                 { "1945", vm.TimeoutInSeconds.ToString() }
            };
            ObservableCollection<Dictionary<string, string>> auditParameters = new ObservableCollection<Dictionary<string, string>>() { parameters };
            var rList = await AppUtility.WebServiceManager.NativeMBSetAutoLogoutDetailsAsync(auditParameters);
            NativeMBSetLogoutDetailsResult(rList);
        }
    }

    private void Language_Changed()
    {
        // Once one language change has been handled, isLanguageChangedone blocks any further ones
        // for the life of this page instance.
        if (!string.IsNullOrEmpty((vm.LanguagesItemSelected).ToString()) && !string.IsNullOrEmpty(vm.LanguagesItemSelected.OptionValue) && vm.LanguagesChanged && isLanguageChangedone)
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                vm.GoToHome();
                AppUtility.DrarariaUtilityImpl?.ResetLeftDrawerLabels();
            });
            // The flag is cleared right after the home navigation is queued, before it has run, so
            // another selection change in the meantime is ignored.
            this.isLanguageChangedone = false;
        }
    }

    public void NativeMBSetLogoutDetailsResult(IList<BFDictionary<string, string>> rlist)
    {
        var Result = rlist;
        AppUtility.DrarariaUtilityImpl?.HideLoader();
        Common.Utility.CheckForException(Result, this);

        BindingContext = vm;
    }

    private void PopulateLanguage()
    {
        string appUICulture;
        // This blocks on the async database fetch. It runs during query attribute handling on the
        // UI thread.
        var databaseObj = AppUtility.GetDatabaseAsync().Result;
        appUICulture = databaseObj.CheckAndRetrieveAppProperty("APP_UI_CULTURE");

        // When no culture has been stored, the language label falls back to English.
        if (string.IsNullOrEmpty(appUICulture))
        {
            appUICulture = "English (United States)";
            vm.Language = "English";
        }
        RetrieveLanguageDetails(appUICulture);
        MainThread.BeginInvokeOnMainThread(() =>
        {
            // The continuation runs only when the task faults, on the UI context. It hides the
            // loader and still binds the data, so the screen fills even after a failure.
            var rList = RetrieveAutoLogoutDetails().ContinueWith(task =>
            {
                try
                {
                    // An OnlyOnFaulted continuation runs only after the task has faulted, so the
                    // error is logged, the loader is hidden and the data is bound here.
                    if (task.IsFaulted)
                    {
                        AppUtility.LoggingError("General", TAG, task.Exception);
                        AppUtility.DrarariaUtilityImpl?.HideLoader();
                        bindData();
                    }
                }
                catch (System.AggregateException e)
                {
                    AppUtility.DrarariaUtilityImpl?.HideLoader();
                    bindData();
                    return;
                }
                catch (Exception e)
                {
                    AppUtility.DrarariaUtilityImpl?.HideLoader();
                    bindData();
                    return;
                }
                return;
            }
            , System.Threading.CancellationToken.None,
                TaskContinuationOptions.OnlyOnFaulted, TaskScheduler.FromCurrentSynchronizationContext());
        });
    }

    /// <summary>Binds the page to its view model (the fallback when the profile rows could not be loaded).</summary>
    private void bindData()
    {
        BindingContext = vm;
    }

    private async Task RetrieveAutoLogoutDetails()
    {

        // The profile rows are appended with no clearing first. The call runs once, only before
        // IsLoadedFirstTime is set, so the rows are not added twice.
        vm.ROCollection.Add(new ROFields() { ROIcon = "id", ROLabel = AppUtility.UserContext["1023"] });
        vm.ROCollection.Add(new ROFields() { ROIcon = "person", ROLabel = AppUtility.UserContext["1022"] });
        vm.ROCollection.Add(new ROFields() { ROIcon = "phone_message", ROLabel = AppUtility.UserContext["1241"] });
        vm.ROCollection.Add(new ROFields() { ROIcon = "email", ROLabel = AppUtility.UserContext["1240"] });
        if (AppUtility.CurrentDevicePlatform.Equals("Android"))
        {
            // The row height is fixed at 65.15, so four rows make a list 260.6 high. The same
            // value is used on both platforms.
            ROList.HeightRequest = 65.15 * vm.ROCollection.Count;
        }
        if (AppUtility.CurrentDevicePlatform.Equals("iOS"))
        {
            ROList.HeightRequest = 65.15 * vm.ROCollection.Count;
        }

        MainThread.BeginInvokeOnMainThread(() =>
        {

            BindingContext = vm;
            var databaseObj = AppUtility.GetDatabaseAsync().Result;

            // A missing IS_BIOMETRIC_ENABLE property means off. A stored value must parse as a
            // boolean, or Convert.ToBoolean throws.
            biomtericToggleState = !string.IsNullOrEmpty(databaseObj.CheckAndRetrieveAppProperty("IS_BIOMETRIC_ENABLE")) ? Convert.ToBoolean(databaseObj.CheckAndRetrieveAppProperty("IS_BIOMETRIC_ENABLE")) : false;
            biometricToggle.IsToggled = biomtericToggleState;
            // This marks the page as no longer in its initial state.
            isMainMenu = false;
            GetBiometricDetails();
        });

    }
    private void NotImplementedTapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        var stackLayout = sender as StackLayout;
        var EventGuid = stackLayout.Id;
        // Taps are debounced per layout Id, and a repeated tap within the window is dropped.
        if (!EventDebouncer.ShouldBounce(EventGuid.ToString()))
        {
            return;
        }
        // Generate a random color
        Utility.rnd = Utility.rnd ?? new Random();
        Utility.actualColor = stackLayout.BackgroundColor;
        // The current background colour is left out, and a random one of the others is picked.
        // Next's upper bound is exclusive, so with n colours the index runs from 0 to n-3 among
        // the n-1 candidates.
        Utility.randomColor = Utility.colors.Where(c => c != Utility.actualColor).ToArray()[Utility.rnd.Next(0, Utility.colors.Length - 2)];
        LorvaVelDatabase databaseObj = default;
        databaseObj = AppUtility.GetDatabaseAsync().Result;
        switch (stackLayout.ClassId)
        {
            case "SetPin":
                // APP_PAGE_NAME is written before each navigation so that the target page is
                // recorded. The write is not awaited.
                _ = databaseObj.CheckAndCreateOrUpdateAppProperty("APP_PAGE_NAME", "app_page_2");

                AppUtility.DrarariaUtilityImpl?.NavigateToPinChange();
                break;
            case "SetAccount":
                break;
            case "Personalization":
                _ = databaseObj.CheckAndCreateOrUpdateAppProperty("APP_PAGE_NAME", "app_page_7");
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    AppUtility.DrarariaUtilityImpl?.PushOpenPersonalization();
                });
                break;
            case "ContactDetails":
                _ = databaseObj.CheckAndCreateOrUpdateAppProperty("APP_PAGE_NAME", "app_page_8");

                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    AppUtility.DrarariaUtilityImpl?.PushOpenContactDetails();
                });
                break;
        }
    }

    /// <summary>
    /// This is step 1 of the PIN change. It stores the current PIN and then opens step 2, which
    /// collects the new PIN.
    /// </summary>
    public void CurrentPin(string newpassword, string authenticationType, Action onError)
    {
        _logonPassword = newpassword;
        // onError is invoked on every call, before moving on to the next step.
        onError.Invoke();
        AppUtility.DrarariaUtilityImpl?.NavigateToPinVerification(PerformNavigations, 2);
    }
    #endregion

    private void PerformNavigations(string newpassword, string authenticationType, Action onError)
    {
        _newPassword = newpassword;
        // Step 3 is given the new PIN, so the confirmation step has it to compare against.
        AppUtility.DrarariaUtilityImpl?.NavigateToPinVerification(PasswordConfirmed, 3, newpassword);
    }

    private void PasswordConfirmed(string newPasswordConfirmed, string authenticationType, Action onError)
    {
        _newPasswordConfirmed = newPasswordConfirmed;
        ChangePassword();
    }

    private void ShowPopUp()
    {
        AppUtility.DrarariaUtilityImpl?.ShowDrarariaAlert("Confirmed",
     "Password Changed Successfully", "Ok");
        vm.GoToHome();
    }

    private async void ChangePassword()
    {
        ObservableCollection<Dictionary<string, string>> sList = new ObservableCollection<Dictionary<string, string>>();

        // The constructor argument is only the starting capacity. Four entries are added, and the
        // dictionary grows to hold them.
        Dictionary<string, string> parameterValues = new Dictionary<string, string>(2);
        parameterValues.Add("1017", "62");
        // The indexer is used here instead of Add, so a null current PIN is stored instead of Add
        // being the call that runs.
        parameterValues["1080"] = _logonPassword;
        parameterValues.Add("1668", _newPassword);
        parameterValues.Add("1669", _newPasswordConfirmed);
        sList.Add(parameterValues);

        IList<BFDictionary<string, string>> rList = await AppUtility.WebServiceManager.NativeMBChangePasswordAsync(sList);
        NativeMBChangePasswordCompleted(rList);
    }
    private void GoToLogonPinPage(Request r)
    {
        // The loop runs exactly once. It removes the page just below this one before popping, so
        // the pop goes back two levels.
        for (int j = 1; j < 2; j++)
        {
            Navigation.RemovePage(Navigation.NavigationStack[Navigation.NavigationStack.Count - 2]);
        }
        MainThread.BeginInvokeOnMainThread(async () =>
        {
            await Navigation.PopAsync();
        });
    }

    public void NativeMBChangePasswordCompleted(IList<BFDictionary<string, string>> rlist)
    {
        if (Common.Utility.CheckForException(rlist, this, "", "", false, GoToLogonPinPage,
            false, false))
        {
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                AppUtility.DrarariaUtilityImpl?.ShowDrarariaAlert(Microsoft.Maui.ApplicationModel.AppInfo.Name,
             DraraRiaResx.msg_confirm_new_pin, DraraRiaResx.btnOk);
            });
            return;

        }

    }

    private async void btnOpenPopup_Clicked(object sender, EventArgs e)
    {
        // A sender that is not a Frame closes the dropdown. A Frame with any other ClassId does
        // nothing.
        if (((sender) as Frame) != null)
        {
            if (((sender as Frame).ClassId) == "AutoLogout")
            {
                // The screen is captured before the popup opens, so the popup can show it behind
                // its translucent black overlay.
                var imgByteArray = await AppUtility.AppImpl?.CaptureScreenAsync(true);
                AutoLogoutPopUp.BGColor = (Color)(AppUtility.MergedDictionaries)["Colors"]!["black-with-opacity"];
                AutoLogoutPopUp.ImgBAr = imgByteArray;
                vm.IsPopUpDropDownOpen = true;

            }
            return;
        }
        vm.IsPopUpDropDownOpen = false;
    }

    private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        LanguagePopUp.IsVisible = false;
        AutoLogoutPopUp.IsVisible = false;
    }

#if SETTINGS_REPEATS // repeated in Settings.LanguageAndBiometric.xaml.cs, whose copy (this app's RegisterBiometric call) is built; this one calls another app's BiometricManager
    public async void CallBiometricAuthentication(BiometricType bt)
    {
        string internalPIN = "";
        string biometricType = "";
        string userName = AppUtility.UserName;
        // The salt is generated before authentication and is passed to both the new-device path
        // and the change path.
        string hashSalt = AppUtility.GenerateBiometricHashSalt().NullSafe();
        LorvaVelDatabase databaseObj = AppUtility.GetDatabaseAsync().Result;
        _hash = string.Empty;
        _supportedBiometricType = string.Empty;
        switch (bt)
        {
            case BiometricType.All:
                biometricType = await BiometricManager.AuthenticateAsync(ApplicationConstants.WFAActivateBiometrics);
                break;
            case BiometricType.Fingerprint:
                biometricType = await BiometricManager.AuthenticateWithFingerprintAsync(ApplicationConstants.WFAActivateBiometrics);
                break;
            case BiometricType.Facial:
                biometricType = await BiometricManager.AuthenticateYourFaceAsync(ApplicationConstants.WFAActivateBiometrics);
                break;
            case BiometricType.Iris:
                biometricType = await BiometricManager.AuthenticateWithIrisAsync(ApplicationConstants.WFAActivateBiometrics);
                break;
            case BiometricType.None:
                biometricType = ApplicationConstants.AppDisableBiometricError;
                break;
        }

        // The order of these checks decides the enrolled type. The generic hash prefix is tested
        // before facial and before fingerprint, so a result that matches more than one goes to the
        // first match.
        if (biometricType.Contains(ApplicationConstants.SupportedBiometricTypeBiometricAuthenticationHash, StringComparison.OrdinalIgnoreCase))
        {
            // The hash is the part of the result after the matched prefix. Only one of the three
            // stored hashes is kept; the other two are removed.
            _hash = biometricType.Substring(ApplicationConstants.SupportedBiometricTypeBiometricAuthenticationHash.Length as int? ?? 0);
            _supportedBiometricType = ApplicationConstants.BiometricAuthenticationHash;

            await databaseObj.CheckAndCreateOrUpdateAppProperty(AppPropertyNames.BiometricAuthenticationHash, _hash);
            await databaseObj.CheckAndRemoveAppProperty(AppPropertyNames.FACEIDHash);
            await databaseObj.CheckAndRemoveAppProperty(AppPropertyNames.FingerPrintHash);

            // A local success is recorded so that the server registration below runs.
            biometricType = ApplicationConstants.AppSuccessfullyAuthenticatedLocal;
        }
        else if (biometricType.Contains(ApplicationConstants.SupportedBiometricTypeFacial, StringComparison.OrdinalIgnoreCase))
        {
            _hash = biometricType.Substring(ApplicationConstants.SupportedBiometricTypeFacial.Length as int? ?? 0);
            _supportedBiometricType = ApplicationConstants.Facial;

            await databaseObj.CheckAndCreateOrUpdateAppProperty(AppPropertyNames.FACEIDHash, _hash);
            await databaseObj.CheckAndRemoveAppProperty(AppPropertyNames.BiometricAuthenticationHash);
            await databaseObj.CheckAndRemoveAppProperty(AppPropertyNames.FingerPrintHash);

            biometricType = ApplicationConstants.AppSuccessfullyAuthenticatedLocal;
        }
        else if (biometricType.Contains(ApplicationConstants.SupportedBiometricTypeFingerprint, StringComparison.OrdinalIgnoreCase))
        {
            _hash = biometricType.Substring(ApplicationConstants.SupportedBiometricTypeFingerprint.Length as int? ?? 0);
            _supportedBiometricType = ApplicationConstants.Fingerprint;

            await databaseObj.CheckAndCreateOrUpdateAppProperty(AppPropertyNames.FingerPrintHash, _hash);
            await databaseObj.CheckAndRemoveAppProperty(AppPropertyNames.FACEIDHash);
            await databaseObj.CheckAndRemoveAppProperty(AppPropertyNames.BiometricAuthenticationHash);

            biometricType = ApplicationConstants.AppSuccessfullyAuthenticatedLocal;
        }
        if (biometricType == ApplicationConstants.AppSuccessfullyAuthenticatedLocal || biometricType == ApplicationConstants.AppSuccessfullyAuthenticated)
        {
            if (AppUtility.IsNewDevice)
            {
                // A new device registers through the full policy call with an empty internal PIN.
                // A known device only updates its biometric data.
                vm.RegisterBringPolicyData(userName, internalPIN, hashSalt, biometricType);
            }
            else
            {
                vm.ChangeBiometricData(userName, hashSalt, biometricType);
            }
        }
        else
        {
            AppUtility.DrarariaUtilityImpl?.ShowDrarariaAlert(DraraRiaResx.label_enable_biometric, biometricType, DraraRiaResx.btnOk);
        }

    }

#endif

    public void NativeMBRegisterBiometricResult(IList<BFDictionary<string, string>> rlist)
    {
        var Result = rlist;
        if (!vm.HasException(Result))
        {
            BFDictionary<string, string> bfc = new BFDictionary<string, string>();
            // A row whose "1017" equals "21" marks a successful enrollment. Every row must have a
            // "1017" key, or the indexer throws.
            bool enrolled = Result.Any(x => "21".Equals(x["1017"]));
            if (enrolled)
            {
                BFDictionary<string, string> checkResult = Result.First(x => "21".Equals(x["1017"]));
                string actor_id = string.Empty;
                string verificationtoken = string.Empty;
                string keyName = string.Empty;
                verificationtoken = checkResult["1024"];
                keyName = checkResult["1025"];
                actor_id = AppUtility.GetUserNameFromLogonKey(checkResult["1025"]);

                var databaseObj = AppUtility.GetDatabaseAsync().Result;
                // The property writes are not awaited, so they may still be in progress when the
                // preference is set below.
                databaseObj.CheckAndCreateOrUpdateAppProperty("2302", actor_id);
                databaseObj.CheckAndCreateOrUpdateAppProperty("1024", verificationtoken);
                // The key name is stored in lower case, and the per-actor hash keys also use the
                // lower-cased actor id, so lookups must lower-case it the same way.
                databaseObj.CheckAndCreateOrUpdateAppProperty("1025", keyName.ToLower());
                databaseObj.CheckAndCreateOrUpdateAppProperty("1250", _supportedBiometricType);
                // The enable flag and all old hashes are cleared first. The flag is set again only
                // when a new hash and a biometric type are both present.
                databaseObj.CheckAndRemoveAppProperty("IS_BIOMETRIC_ENABLE");
                databaseObj.CheckAndRemoveAppProperty("FACEID_HASH_" + actor_id.ToLower());
                databaseObj.CheckAndRemoveAppProperty("FINGERPRINT_HASH_" + actor_id.ToLower());
                databaseObj.CheckAndRemoveAppProperty("BIOMETRICAUTHENTICATION_HASH_" + actor_id.ToLower());

                if (!string.IsNullOrEmpty(_hash))
                {
                    if (!string.IsNullOrEmpty(_supportedBiometricType))
                    {
                        databaseObj.CheckAndCreateOrUpdateAppProperty("IS_BIOMETRIC_ENABLE", "true");
                    }
                    // Each type code selects which per-actor hash key receives the new hash.
                    switch (_supportedBiometricType)
                    {
                        case "1651":
                            databaseObj.CheckAndCreateOrUpdateAppProperty("FACEID_HASH_" + actor_id.ToLower(), _hash);
                            break;
                        case "1332":
                            databaseObj.CheckAndCreateOrUpdateAppProperty("FINGERPRINT_HASH_" + actor_id.ToLower(), _hash);
                            break;
                        case "1652":
                            databaseObj.CheckAndCreateOrUpdateAppProperty("BIOMETRICAUTHENTICATION_HASH_" + actor_id.ToLower(), _hash);
                            break;
                    }
                }
                AppUtility.IsNewDevice = false;
                AppUtility.SetPreferenceOnDevice(actor_id);
                AppUtility.DrarariaUtilityImpl?.HideLoader();

            }
        }
        else
        {
            AppUtility.DrarariaUtilityImpl?.HideLoader();
        }
        // Errors are reported separately after the success handling, so the loader is hidden first
        // in that branch.
        if (vm.HasException(Result))
        {
            Common.Utility.CheckForException(Result, this, "", "", false, null,
              false, false);
        }

    }

#if SETTINGS_REPEATS // repeated in Settings.BiometricToggle.xaml.cs, whose copy is built; this one calls another app's Misc/ApplicationConstants
    private bool isRevertingBiometricToggle;

    /// <summary>
    /// Biometrics the toggle.
    /// </summary>

    private async void biometricToggle_Toggled(object sender, ToggledEventArgs e)
    {
        if (isRevertingBiometricToggle)
        {
            return;
        }
        if (AppUtility.IsGoogleApiVerificationPassed)
        {
            // Turning the toggle on from the off state first shows the location permission
            // prompt. The toggle is reverted only when the permission is not granted.
            if (e.Value == true && biomtericToggleState == false)
            {
                bool locationPermissionGranted = await Misc.CheckLocationPermission(PermissionMessageType.EnableBiometrics);
                if (!locationPermissionGranted)
                {
                    isRevertingBiometricToggle = true;
                    ((Switch)sender).IsToggled = biomtericToggleState;
                    isRevertingBiometricToggle = false;
                    return;
                }
            }

            ((Switch)sender).IsToggled = biomtericToggleState = !biomtericToggleState;
            // Without location permission the state has already been flipped, but nothing is
            // enrolled or disabled.
            bool hasLocationPermission = Misc.CheckLocationPermissionWithoutPopupAlert;
            if (!hasLocationPermission)
            {
                return;
            }

            // When cryptography is enabled, a popup handles the change. Otherwise the device-level
            // biometric setting must be true before authentication starts.
            if (vm.IsCryptographyEnabled && AppUtility.PreferredBiometricType != ApplicationConstants.None)
            {
                vm.RefreshBiometricPopup();
                vm.IsBiometricOn = (biometricToggle as Switch).IsToggled;
                vm.IsBiometricPopupVisible = true;

                return;
            }
            else
            {

                if (AppUtility.PreferredBiometricType != ApplicationConstants.None)
                {
                    AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.label_activating_biometric);
                    bool isBiomtericEnabled = (AppUtility.IsAppSettingAvailable(AppPropertyNames.IsBiometricEnabled) == true) ? Convert.ToBoolean(AppUtility.GetAppSetting(AppPropertyNames.IsBiometricEnabled)) : false;
                    if (isBiomtericEnabled)
                        CallBiometricAuthentication(AppUtility.GetPreferedBiometricType());
                    else
                    {
                        AppUtility.DrarariaUtilityImpl?.HideLoader();
                        AppUtility.DrarariaUtilityImpl?.ShowDrarariaAlert(DraraRiaResx.alert_warning, DraraRiaResx.biometric_dont_supported);
                    }
                }
                else
                    AppUtility.DrarariaUtilityImpl?.ShowDrarariaAlert(DraraRiaResx.alert_warning, DraraRiaResx.biometric_dont_supported);
            }
        }
    }

#endif

    private void SetTransferLimit_Tapped(object sender, EventArgs e)
    {
        Utility.DisplayComingSoonAlert();
    }

    private void MaintainAccountVisibility_Tapped(object sender, EventArgs e)
    {
        Utility.DisplayComingSoonAlert();
    }

    private void AutoLogoutTapGestureRecognizer_Tapped(object sender, EventArgs e)
    {

        vm.ProcessKeyTapped("AutoLogout");
    }

    private void PopulateAutologout()
    {
        if (!string.IsNullOrEmpty(AppUtility.AutoLogoutTimeOptions))
        {
            // The option string is comma-separated. Each entry is a number followed by one unit
            // letter, for example "30s,5m,1h".
            string[] optionValues = AppUtility.AutoLogoutTimeOptions.Split(",");
            foreach (var optionValue in optionValues)
            {
                string option = optionValue;
                string autologoutOption = string.Empty;
                // The unit is detected by a "contains" test in s, m, h order, and the last
                // character is then removed. An entry with no unit letter keeps its full text and
                // gets an empty unit label.
                if (option.ToLower().Contains("s"))
                {
                    option = option.Substring(0, option.Length - 1);
                    // Values of 1 or less take the singular label, so "1m" becomes "1" plus the
                    // minute label.
                    if (AppUtility.TryCastToDouble(option) <= 1)
                    {
                        autologoutOption = DraraRiaResx.label_second;
                    }
                    else
                    {
                        autologoutOption = DraraRiaResx.label_seconds;
                    }
                }
                else if (option.ToLower().Contains("m"))
                {
                    option = option.Substring(0, option.Length - 1);
                    if (AppUtility.TryCastToDouble(option) <= 1)
                    {
                        autologoutOption = DraraRiaResx.label_minute;
                    }
                    else
                    {
                        autologoutOption = DraraRiaResx.label_minutes;
                    }
                }
                else if (option.ToLower().Contains("h"))
                {
                    option = option.Substring(0, option.Length - 1);
                    if (AppUtility.TryCastToDouble(option) <= 1)
                    {
                        autologoutOption = DraraRiaResx.label_hour;
                    }
                    else
                    {
                        autologoutOption = DraraRiaResx.label_hours;
                    }
                }
                // The display text and the option value are the same string, and selection is
                // later matched on that value.
                vm.AutoLogoutItemsSource.Add(new PopupDropDownModel(option + " " + autologoutOption, option + " " + autologoutOption));
            }
        }
        if (AppUtility.ActorPreferences is not null)
        {
            string selectedHeadingTime = string.Empty;
            // Uses the in-memory idle timeout when it is positive, otherwise preference "1945",
            // and keeps only its digits. Example: "300s" becomes "300", which is shown as "5
            // Minutes".
            string autoLogoutSelectedOption = new((AppUtility.IdleSessionTimeoutInSeconds > 0 ? Convert.ToString(AppUtility.IdleSessionTimeoutInSeconds, System.Globalization.CultureInfo.InvariantCulture) : (((Dictionary<string, string>)AppUtility.ActorPreferences).ContainsKey("1945") && !string.IsNullOrWhiteSpace(AppUtility.ActorPreferences["1945"]) ? AppUtility.ActorPreferences["1945"] : string.Empty)).Where(char.IsDigit).ToArray());
            // An empty digit string counts as zero seconds, so the header then falls back to the
            // "select an option" prompt.
            double timeInSec = string.IsNullOrEmpty(autoLogoutSelectedOption) ? 0 : Convert.ToInt32(autoLogoutSelectedOption);
            if (timeInSec < 60)
            {
                if (timeInSec <= 1)
                {
                    selectedHeadingTime = "Second";
                }
                else
                {
                    selectedHeadingTime = "Seconds";
                }
                vm.SelectedALOption = autoLogoutSelectedOption + " " + selectedHeadingTime;
            }
            else
            {
                // From here on the value is in minutes. Example: 90 seconds becomes 1.5 and is
                // shown as "1.5 Minutes", which matches no list item unless the options contain
                // that exact text.
                timeInSec = timeInSec / 60;
                if (timeInSec <= 1)
                {
                    selectedHeadingTime = "Minute";
                }
                else
                {
                    selectedHeadingTime = "Minutes";
                }
                vm.SelectedALOption = timeInSec.ToString() + " " + selectedHeadingTime;
            }
            // This check runs after the conversion to minutes, but a positive value can never fall
            // to zero by dividing, so it only catches the zero or empty case.
            if (timeInSec <= 0)
            {
                vm.SelectedAutoLogout.Value = DraraRiaResx.select_auto_logout_option;

            }
            else
            {
                vm.SelectedAutoLogout.Value = DraraRiaResx.label_auto_logout_after + " " + vm.SelectedALOption;
            }
        }
        // The match is on exact text such as "5 Minutes". It yields null when the localized list
        // labels differ from these fixed English words.
        vm.AutoLogoutItemSelected = vm.AutoLogoutItemsSource
                                          .Where(x => x.OptionValue.Equals(vm.SelectedALOption))
                                          .FirstOrDefault();
    }
}
