/*
 * Drives the biometric sign-in path of the login page. Biometric_Clicked validates the entered
 * user name, drops stored hashes when the device or user has changed, then dispatches on the view
 * model's CurrentSecurityMechanism to one of the Perform...Authentication methods. When no public
 * key is held, it defers that call through GetAppInfo. Those methods check the hardware status,
 * then call ValidateFingerPrint if a hash is stored for the user, or start first-time registration
 * otherwise. Called with no action, GetAppInfo restores the saved user name and may start a prompt
 * by itself. The methods share _authenticationType, MethodToCall and settings read from the app
 * database.
 */
using LorvaVel.Shared;
using LorvaVel.Shared.Data;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;
using LorvaVel.Corporate.ViewModel.Login;
using Microcharts;
using Microsoft.Maui;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Plugin.Maui.Biometric;
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Maui.Authentication;

namespace LorvaVel.Corporate.Views.Login
{
    public partial class Login : ContentPage, IQueryAttributable
    {
        /// <summary>
        /// The action passed in is kept as MethodToCall. A pending MethodToCall runs first, with or
        /// without a public key, and is then cleared so it fires only once. With none pending and
        /// a public key held, the stored user name is restored and the saved biometric method may
        /// start a prompt; with neither, nothing happens.
        /// </summary>
        private void GetAppInfo(Action action = null)
        {
            // The assignment is unconditional, so a call with no action also clears whatever
            // action the field held before.
            MethodToCall = action;
            if (!string.IsNullOrEmpty(AppUtility.PublicKey) || MethodToCall != null)
            {
                _getAppInfoInvokeCount = 0;
                if (MethodToCall != null)
                {
                    AppUtility.LoggingInfo("HandleGetAppInfoResponse......7", TAG);

                    // The actions passed in from Biometric_Clicked start async void methods, so
                    // control comes back here before their hardware check has finished.
                    MethodToCall?.Invoke();
                    MethodToCall = null;
                }
                else if (MethodToCall == null)
                {
                    AppUtility.LoggingInfo("HandleGetAppInfoResponse......8", TAG);
                    LorvaVelDatabase db = AppUtility.GetDatabaseAsync().Result;
                    if (!string.IsNullOrEmpty(AppUtility.PublicKey))
                        db.CheckAndRetrieveAppProperty("2302");
                    // DISPLAY_USER_NAME is the key Biometric_Clicked writes, so a name entered
                    // earlier is filled in again when this path runs.
                    string displayUserName = db.CheckAndRetrieveAppProperty("DISPLAY_USER_NAME");
                    var isBiometricEnabledStr = db.CheckAndRetrieveAppProperty("IS_BIOMETRIC_ENABLE");
                    var currentAuthenticationMechanism = db.CheckAndRetrieveAppProperty("1250");
                    if (!string.IsNullOrEmpty(displayUserName))
                    {
                        vm.UserName.Value = displayUserName;
                    }
                    AppUtility.LoggingInfo("HandleGetAppInfoResponse......8.1 - isBiometricEnabledStr: " + isBiometricEnabledStr + ", currentAuthenticationMechanism: " + currentAuthenticationMechanism, TAG);

                    Task.Run(async () => AppUtility.WebServiceManager.LogFromDeviceAsync($"HandleGetAppInfoResponse 1 - isBiometricEnabledStr: {isBiometricEnabledStr}, currentAuthenticationMechanism: {currentAuthenticationMechanism}, SupportedSecurityMechanism: {vm.CurrentSecurityMechanism}, _isLaunchedFromKilledStateForNotification: {_isLaunchedFromKilledStateForNotification}", AppUtility.CurrentDevicePlatform));

                    // A prompt is considered only when IS_BIOMETRIC_ENABLE is present and parses
                    // as true and a mechanism is stored. bool.Parse accepts true or false in any
                    // case with surrounding whitespace, and throws on any other text.
                    if (!string.IsNullOrEmpty(isBiometricEnabledStr) && bool.Parse(isBiometricEnabledStr) &&
                        bool.Parse(isBiometricEnabledStr) &&
                        !string.IsNullOrEmpty(currentAuthenticationMechanism))
                    {
                        Task.Run(async () => AppUtility.WebServiceManager.LogFromDeviceAsync($"HandleGetAppInfoResponse 2 - isBiometricEnabledStr: {isBiometricEnabledStr}, currentAuthenticationMechanism: {currentAuthenticationMechanism}, SupportedSecurityMechanism: {vm.CurrentSecurityMechanism}, _isLaunchedFromKilledStateForNotification: {_isLaunchedFromKilledStateForNotification}", Microsoft.Maui.Controls.Device.RuntimePlatform));

                        // Each case needs the stored mechanism to equal the view model's
                        // CurrentSecurityMechanism. For example, stored "1652" with current "1332"
                        // enters the "1652" case but fails its check, so _authenticationType stays
                        // unchanged. A stored value that matches no case does nothing.
                        switch (currentAuthenticationMechanism)
                        {
                            case "1332":
                                if (vm.CurrentSecurityMechanism == "1332")
                                {
                                    _authenticationType = "1332";

                                    // No prompt starts after a launch from the killed state for a
                                    // notification, or when no hash is registered. This case
                                    // checks with HasUserRegisteredForFingerprint, while the other
                                    // two cases use the biometric and Face ID checks.
                                    if (!_isLaunchedFromKilledStateForNotification && HasUserRegisteredForFingerprint())
                                    {
                                        ValidateFingerPrint();
                                    }
                                }
                                break;
                            case "1652":
                                if (vm.CurrentSecurityMechanism == "1652")
                                {
                                    _authenticationType = "1652";

                                    if (!_isLaunchedFromKilledStateForNotification && HasUserRegisteredForBiometric())
                                    {
                                        // The check here looks for the
                                        // BIOMETRICAUTHENTICATION_HASH_ key, but the prompt is
                                        // still started through ValidateFingerPrint, as in the
                                        // other cases.
                                        ValidateFingerPrint();
                                    }
                                }
                                break;
                            case "1651":
                                if (vm.CurrentSecurityMechanism == "1651")
                                {
                                    _authenticationType = "1651";

                                    if (!_isLaunchedFromKilledStateForNotification && HasUserRegisteredForFaceId())
                                    {
                                        ValidateFingerPrint();
                                    }
                                }
                                break;
                        }

                    }
                }
            }
        }

        /// <summary>
        /// As an async void method it cannot be awaited by its callers, and any exception thrown
        /// inside is caught below without being reported.
        /// </summary>
        private async void PerformBiometricAuthentication()
        {
            try
            {
                // Check if device supports biometric
                var isDeviceSupported = await biometric.GetAuthenticationStatusAsync();
                // Only BiometricHwStatus.Success counts as usable. Every other status shows the
                // not-activated alert.
                if (isDeviceSupported == BiometricHwStatus.Success)
                {
                    if (HasUserRegisteredForBiometric())
                    {
                        ValidateFingerPrint();
                    }
                    else
                    {
                        // Without a stored hash the user is sent to registration instead of being
                        // prompted.
                        InitializeFirstTimeBiometricRegistration();
                    }
                }
                else
                {
                    // The alert and HideLoader both run on the main thread, and the loader is
                    // hidden only after the alert is dismissed.
                    MainThread.BeginInvokeOnMainThread(async () =>
                    {
                        await AppUtility.BankflexUtilityImpl.ShowBankflexAlert(BankFlexResx.error + "!", BankFlexResx.biometric_not_activated_enrolled, BankFlexResx.btnOk);
                        AppUtility.BankflexUtilityImpl.HideLoader();
                    });

                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// A user counts as registered when a non-empty value is stored under
        /// BIOMETRICAUTHENTICATION_HASH_ plus the lower-cased name from property "2302". For
        /// example, the name "JSmith" gives the key BIOMETRICAUTHENTICATION_HASH_jsmith.
        /// </summary>
        private bool HasUserRegisteredForBiometric()
        {
            LorvaVelDatabase db = AppUtility.GetDatabaseAsync().Result;
            var displayUserName = db.CheckAndRetrieveAppProperty("2302");
            return !string.IsNullOrEmpty(db.CheckAndRetrieveAppProperty("BIOMETRICAUTHENTICATION_HASH_" + displayUserName.ToLower()));
        }
        private void InitializeFirstTimeBiometricRegistration()
        {
            // The registration status flag is reset before navigating.
            // NavigateToBiometricRegistration receives the trimmed user name and
            // DeviceSupportedBiometricType parsed as a byte. It receives 0 when that value is not
            // a whole number from 0 to 255, so "3" gives 3 and "300" gives 0.
            AppUtility.OneLoginUserBiometricRegistrationStatus = false;

            AppUtility.BankflexUtilityImpl.NavigateToBiometricRegistration(vm.UserName.Value.Trim(), byte.TryParse(AppUtility.DeviceSupportedBiometricType, out var biometricType) ? biometricType : (byte)0);
        }

        /// <summary>
        /// This makes the same decision as PerformBiometricAuthentication, but the registration
        /// check uses the FACEID_HASH_ key, the branch is posted to the main thread, and the
        /// failure alert goes through the page's own DisplayAlert.
        /// </summary>
        private async void PerformFaceIdAuthentication()
        {
            // Check if device supports biometric
            var isDeviceSupported = await biometric.GetAuthenticationStatusAsync();
            if (isDeviceSupported == BiometricHwStatus.Success)
            {
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    if (HasUserRegisteredForFaceId())
                    {
                        ValidateFingerPrint();
                    }
                    else
                    {
                        InitializeFirstTimeBiometricRegistration();
                    }
                });
            }
            else
            {
                await DisplayAlert(BankFlexResx.error + "!", BankFlexResx.faceid_not_activated_enrolled, BankFlexResx.btnOk);
                AppUtility.BankflexUtilityImpl.HideLoader();
            }
        }

        /// <summary>
        /// The check mirrors HasUserRegisteredForBiometric with the FACEID_HASH_ prefix, so the two
        /// kinds of registration are tracked under separate keys for the same user.
        /// </summary>
        private bool HasUserRegisteredForFaceId()
        {
            LorvaVelDatabase db = AppUtility.GetDatabaseAsync().Result;
            var displayUserName = db.CheckAndRetrieveAppProperty("2302");
            return !string.IsNullOrEmpty(db.CheckAndRetrieveAppProperty("FACEID_HASH_" + displayUserName.ToLower()));
        }

        /// <summary>
        /// Tapping the page dismisses the keyboard on iOS only. On other platforms the tap has no
        /// effect.
        /// </summary>
        private void TapGestureRecognizer_Tapped(object sender, TappedEventArgs e)
        {
            if (Microsoft.Maui.Devices.DeviceInfo.Platform == DevicePlatform.iOS)
                AppUtility.AppImpl.HideKeyboard();
        }

        private void Biometric_Clicked(object sender, EventArgs e)
        {
            // An empty name stops here and only marks the field invalid, so no database state
            // changes.
            if (!string.IsNullOrEmpty(vm.UserName.Value))
            {
                LorvaVelDatabase db = AppUtility.GetDatabaseAsync().Result;
                var existingUserName = db.CheckAndRetrieveAppProperty("2302");
                var lastLogonTime = db.CheckAndRetrieveAppProperty("1025");
                // Stored biometric hashes and cached balances are dropped on a new device, or when
                // the stored name does not equal the entered name, ignoring case. For example,
                // stored "jsmith" and entered "JSmith" match, so the data is kept.
                if (AppUtility.IsNewDevice || (!string.IsNullOrEmpty(existingUserName) && !string.Equals(existingUserName, vm.UserName.Value, StringComparison.OrdinalIgnoreCase)))
                {
                    AppUtility.ClearBiometricHashData(existingUserName);
                    if (AppUtility.AccountBalanceResponseList != null && AppUtility.AccountBalanceResponseList.Count > 0)
                    {
                        AppUtility.AccountBalanceResponseList.Clear();
                    }
                }
                db.CheckAndCreateOrUpdateAppProperty("DISPLAY_USER_NAME", vm.UserName.Value);
                vm.UserName.IsNotValid = false;
                // If IsFTL is already true it stays true. Otherwise it takes the first item
                // returned by IsNewUser.
                var userDetails = IsNewUser();
                if (!AppUtility.IsFTL)
                {
                    AppUtility.IsFTL = userDetails.Item1;
                }
                // _authenticationType is set from the current mechanism before dispatch, whatever
                // mechanism is stored. GetAppInfo, by contrast, sets it only when the stored and
                // current values match.
                _authenticationType = vm.CurrentSecurityMechanism;
                // The key is checked once here. When it is missing, the chosen method is wrapped
                // in an action for GetAppInfo, which runs it right away because the action is
                // non-null.
                var isPublicKeyAvailable = !string.IsNullOrEmpty(AppUtility.PublicKey);

                db.CheckAndCreateOrUpdateAppProperty("DISPLAY_USER_NAME", vm.UserName.Value);

                // A mechanism that matches none of the three cases leaves the name saved but
                // starts no authentication.
                switch (vm.CurrentSecurityMechanism)
                {
                    case "1332":
                        if (isPublicKeyAvailable)
                        {
                            PerformFingerprintAuthentication();
                        }
                        else
                        {
                            GetAppInfo(() =>
                            {
                                PerformFingerprintAuthentication();

                            });
                        }

                        break;

                    case "1652":
                        if (isPublicKeyAvailable)
                        {
                            PerformBiometricAuthentication();
                        }
                        else
                        {
                            GetAppInfo(() =>
                            {
                                PerformBiometricAuthentication();
                            });
                        }
                        break;

                    case "1651":
                        if (isPublicKeyAvailable)
                        {
                            PerformFaceIdAuthentication();
                        }
                        else
                        {
                            GetAppInfo(() =>
                            {
                                PerformFaceIdAuthentication();
                            });
                        }
                        break;
                }
            }
            else
            {
                vm.UserName.IsNotValid = true;
            }
        }
    }
}
