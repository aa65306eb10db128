/*
 * Registers a device biometric for a user by chaining a local biometric prompt with three web
 * calls. The username and biometric kind come in through navigation query values. After a
 * successful prompt, a linked-user lookup runs. When it returns more than one "41" record, a
 * contract picker sets vm.cif before verification; otherwise verification runs directly.
 * Verification fills the shared bundle with a fresh hash and opens a one-time code screen, whose
 * callback sends the register call and saves the hash locally. Because bundle, otpId and
 * supportedBiometricType carry state between these steps, InitializeUIElement and verification
 * must run before PerformNavigation.
 */
using CommunityToolkit.Maui.Core;
using LorvaVel.Corporate.ViewModel.BiometricRegistration;
using System.Collections.ObjectModel;
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.ViewModel.Login;
using LorvaVel.Shared.Data;
using System.Text;
using LorvaVel.Shared.Models;
using LorvaVel.Corporate.UserControls;
using Microcharts;
using SkiaSharp;
using Microsoft.Maui.Animations;
using LorvaVel.Shared.Enum;
using LorvaVel.Shared.Resources;
using LorvaVel.Shared;
using Microsoft.Maui.Platform;
//using LorvaVel.Corporate.Views.UserControls.CustomPinNumpad; // namespace not in this program
using Microsoft.Maui.Storage;
using Microsoft.Maui.Controls.PlatformConfiguration;
using Microsoft.Maui.Controls.PlatformConfiguration.iOSSpecific;
using LorvaVel.Corporate.CustomControl;
using LorvaVel.Shared.CustomEventArgs;

namespace LorvaVel.Corporate.BiometricRegistration;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class BiometricRegistration : ContentPage, IQueryAttributable
{
    /// <summary>
    /// Set from the "77" verification record and replaced by any non-empty id handed back to
    /// PerformNavigation; sent as "1232" in the register call.
    /// </summary>
    private string otpId = string.Empty;
    private string username = string.Empty;
    private BiometricRegistrationViewModel vm;
    private byte authenticationType;
    /// <summary>
    /// Chosen from authenticationType in InitializeUIElement and passed to the device prompt; it
    /// stays empty for any other type, so at save time no hash key is written and
    /// IS_BIOMETRIC_ENABLE is not set.
    /// </summary>
    private string supportedBiometricType = "";
    /// <summary>
    /// Cleared and refilled with the single bundle just before the code screen opens.
    /// </summary>
    private IList<BFDictionary<string, string>> dbList = new List<BFDictionary<string, string>>();
    private IList<BFDictionary<string, string>> sqList;
    /// <summary>
    /// Filled by the verification result and read later by PerformNavigation and
    /// NativeMBRegisterBiometricResult, which index "1024", "1025" and BIOMETRIC_HASH, so a "21"
    /// record must have arrived first.
    /// </summary>
    private BFDictionary<string, string> bundle = new BFDictionary<string, string>();
    private LoginContractModel lcm;
    /// <summary>
    /// The view model is given this page before it becomes the BindingContext, so its own page
    /// calls work from the first binding.
    /// </summary>
    public BiometricRegistration(BiometricRegistrationViewModel _vm)
    {
        this.InitializeComponent();
        vm = _vm;
        vm.RemoveSafeAreaInset(this);
        vm.ContentPage = this;
        BindingContext = vm;
    }

    /// <summary>
    /// Setup runs only while vm.IsLoadedFirstTime is false; OnNavigatedTo sets it true, so later
    /// query applications skip InitializeUIElement and its handler subscriptions, while the status
    /// bar color is restored every time.
    /// </summary>
    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        if (!vm.IsLoadedFirstTime)
        {
            if (query != null)
            {
                // Values must have the exact type: an int under "131" fails the byte check and
                // leaves authenticationType at 0.
                if (query.ContainsKey("206") && query["206"] is string)
                {
                    username = query["206"] as string;
                }
                if (query.ContainsKey("131") && query["131"] is byte)
                {
                    authenticationType = (byte)query["131"];
                }
            }

            InitializeUIElement();
        }
        RestoreOriginalStatusBarColor();
    }

    protected override void OnNavigatedTo(NavigatedToEventArgs args)
    {
        base.OnNavigatedTo(args);
        // The flag set here is what ApplyQueryAttributes checks before running setup again.
        if (!vm.IsLoadedFirstTime)
        {
            vm.IsLoadedFirstTime = true;
            AppUtility.BankflexUtilityImpl.HideLoader();
        }
    }

    private void RestoreOriginalStatusBarColor()
    {
        try
        {
            // A missing "Colors" dictionary, a missing key or a non-Color value throws and is
            // swallowed, leaving the current color.
            statusBar.StatusBarColor = (Color)(AppUtility.MergedDictionaries["Colors"]["lipstick"]);
        }
        catch { }
    }

    public void InitializeUIElement()
    {
        vm.UserName.Value = username;
        vm.BiometricAuthType = authenticationType;
        // Any other value leaves supportedBiometricType, BiometricText and BiometricIcon as they
        // were.
        switch (authenticationType)
        {
            case (byte)BiometricType.Face:
                supportedBiometricType = "1651";
                vm.BiometricText = BankFlexResx.lbl_first_time_faceId_registration;
                vm.BiometricIcon = "\"";
                break;
            case (byte)BiometricType.Fingerprint:
                supportedBiometricType = "1332";
                vm.BiometricText = BankFlexResx.lbl_first_time_fingerprint_registration;
                vm.BiometricIcon = "!";
                break;
            case (byte)BiometricType.BM:
                supportedBiometricType = "1652";
                vm.BiometricText = BankFlexResx.lbl_first_time_biometric_registration;
                vm.BiometricIcon = "!";
                break;
        }

        // The inner entry is found by the name "customText"; when it is absent, no behaviors are
        // added and no error is raised.
        var usernameCustomText = txtUsername.FindByName<CustomEntryTransparent>("customText");
        if (usernameCustomText != null)
        {
            usernameCustomText.Behaviors.Add(new LorvaVel.Corporate.Behaviors.EmptyEntryBehaviorTransparent());
            usernameCustomText.Behaviors.Add(new LorvaVel.Corporate.Behaviors.AllowedAlphaNumericCharactersAndSpecialSymbolsForCustomTransparentEntryBehavior { AllowedSpecialSymbols = AppUtility.AllowedLoginSpecialSymbols });
        }
        var passwordCustomText = txtPassword.FindByName<CustomEntryTransparent>("customText");
        if (passwordCustomText != null)
        {
            passwordCustomText.Behaviors.Add(new LorvaVel.Corporate.Behaviors.EmptyEntryBehaviorTransparent());
        }

        SwapContractPopup.OnClicked += SwapContractPopup_OnClicked;

        // This first check disables the button while the fields are empty; after it, only password
        // text changes call ValidateForm again.
        ValidateForm();
        txtPassword.textChanged += Control_TextChanged;
    }


    private void Control_TextChanged(object sender, EventArgs e)
    {
        ValidateForm();
    }

    private void btnHome_Clicked(object sender, EventArgs e)
    {
        // Continues only when EventDebouncer.ShouldBounce returns true for this button's Id.
        if (!EventDebouncer.ShouldBounce(((Button)sender).Id.ToString())) return;
        AppUtility.BankflexUtilityImpl?.LaunchPageAfterInstall();
    }

    private void btnRegister_Clicked(object sender, EventArgs e)
    {
        if (!EventDebouncer.ShouldBounce(((Button)sender).Id.ToString())) return;
        // The form is checked again on tap, and the contract lookup starts only when the device
        // prompt for supportedBiometricType returns true.
        if (ValidateForm())
        {
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                bool isfprintResult = await vm.PerformFingerprintAuthentication(supportedBiometricType);
                if (isfprintResult)
                {
                    ShowAllContractData();
                }
            });
        }
    }

    /// <summary>
    /// Sends one request dictionary with the entered credentials and an empty "1916"; the result
    /// handler hides the loader shown here.
    /// </summary>
    private async void ShowAllContractData()
    {

        MainThread.BeginInvokeOnMainThread(() =>
        {
            AppUtility.BankflexUtilityImpl.ShowLoader("");
        });

        var lcList = new ObservableCollection<Dictionary<string, string>>();

        Dictionary<string, string> inputParamDict = new Dictionary<string, string>();
        inputParamDict.Add("1017", "62");
        inputParamDict.Add("1025", vm.UserName.Value);
        inputParamDict.Add("1080", vm.Password.Value);
        inputParamDict.Add("1916", string.Empty);
        // "1809" is added only when CommissionHash exists and holds a non-empty value under that
        // key.
        if (AppUtility.CommissionHash != null && AppUtility.CommissionHash.TryGetValue("1809", out var commissionHash) && !string.IsNullOrEmpty(commissionHash))
        {
            inputParamDict.Add("1809", commissionHash);
        }
        // Any platform string other than "iOS" is sent as "Android".
        inputParamDict.Add("1530", AppUtility.CurrentDevicePlatform.Equals("iOS") ? "iOS" : "Android");



        lcList.Add(inputParamDict);
        NativeMBGetLinkedUserListResult(await AppUtility.WebServiceManager.NativeMBGetLinkedUserListAsync(lcList));
    }

    private void NativeMBGetLinkedUserListResult(IList<BFDictionary<string, string>> rsList)
    {
        IList<BFDictionary<string, string>> parsedResponse = rsList;
        // The loader is hidden whatever the result; the rest runs only when CheckForException
        // returns true.
        var isException = Utility.CheckForException(parsedResponse);
        MainThread.BeginInvokeOnMainThread(() =>
        {
            AppUtility.BankflexUtilityImpl.HideLoader();
        });

        if (isException)
        {
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                // For example, three "41" records open the picker with those three, and picking
                // one reruns verification through SwapContractPopup_OnClicked; one or zero records
                // go straight to verification with vm.cif as it stands.
                if (parsedResponse.Count(x => "41".Equals(x["1017"])) > 1)
                {
                    MainThread.BeginInvokeOnMainThread(async () =>
                    {

                        AppUtility.OneLoginUserBiometricRegistrationStatus = true;
                        await Utility.SwapContractDisplayPopUp(null, BankFlexResx.label_information, BankFlexResx.lable_terms_conditions_not_specified, BankFlexResx.btnCapitalOK, parsedResponse.Where(x => "41".Equals(x["1017"])).ToList(), true);
                    });
                }
                else
                {
                    VerifyCustomerFingerRegistrationDetails();
                }
            });
        }

    }

    /// <summary>
    /// Same request shape as the lookup, but "1916" carries vm.cif set by the picker; no "1809" or
    /// platform value is sent.
    /// </summary>
    private async void VerifyCustomerFingerRegistrationDetails()
    {

        MainThread.BeginInvokeOnMainThread(async () =>
        {
            AppUtility.BankflexUtilityImpl.ShowLoader("");
        });

        var lcList = new ObservableCollection<Dictionary<string, string>>();

        Dictionary<string, string> inputParamDict = new Dictionary<string, string>();
        inputParamDict.Add("1017", "62");
        inputParamDict.Add("1025", vm.UserName.Value);
        inputParamDict.Add("1080", vm.Password.Value);
        inputParamDict.Add("1916", vm.cif);

        lcList.Add(inputParamDict);
        NativeMBVerifyCustomerFingerprintRegistrationDetailsResult(await AppUtility.WebServiceManager.NativeMBVerifyCustomerFingerprintRegistrationDetailsAsync(lcList));
    }

    private void NativeMBVerifyCustomerFingerprintRegistrationDetailsResult(IList<BFDictionary<string, string>> rsList)
    {
        IList<BFDictionary<string, string>> parsedResponse = rsList;
        var isException = Utility.CheckForException(parsedResponse);
        MainThread.BeginInvokeOnMainThread(() =>
        {
            AppUtility.BankflexUtilityImpl.HideLoader();
        });
        if (isException)
        {
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                // Each verification makes a new 32-byte random value, written as 64 hex
                // characters. Only its transport-encrypted form is kept in bundle, and that stored
                // form is what is later sent as "1653" and saved on the device.
                StringBuilder hash = new StringBuilder();
                hash.Append(Convert.ToHexString(System.Security.Cryptography.RandomNumberGenerator.GetBytes(32)));
                // Clearing both means each run starts with only the keys added below.
                dbList.Clear();
                bundle.Clear();
                bundle.Add("1017", "62");
                bundle.Add("BIOMETRIC_HASH", AppUtility.EncryptForTransport(hash.ToString(), string.Empty));
                // The biometric kind is stored as its numeric byte text, taken from the view model
                // set in InitializeUIElement.
                bundle.Add("BIOMETRIC_TYPE", vm.BiometricAuthType.ToString());

                if (parsedResponse.Any(x => "21".Equals(x["1017"])))
                {
                    // Single expects exactly one "21" record and throws when there are two or
                    // more.
                    BFDictionary<string, string> response = parsedResponse.Single(x => "21".Equals(x["1017"]));

                    bundle.Add("1024", response["1024"]);
                    bundle.Add("1025", response["1025"]);
                    bundle.Add("2302", vm.UserName.Value);
                    bundle.Add("1023", response["1023"]);
                    bundle.Add("1703", response["1703"]);
                    bundle.Add("1241", response["1241"]);
                }

                // The code screen opens only when a "77" record is present; without one the flow
                // ends here with the loader already hidden.
                if (parsedResponse.Any(x => "77".Equals(x["1017"])))
                {
                    BFDictionary<string, string> response = parsedResponse.Single(x => "77".Equals(x["1017"]));

                    bundle.Add("1232", response["1232"]);
                    otpId = response["1232"];
                    dbList.Add(bundle);
                    // The code screen calls PerformNavigation back with the code the user entered.
                    // That callback relies on bundle still holding the "21" fields added above. The
                    // code screen hands back (and resends) the OTP id it is given under "131", so it
                    // gets the one the bank issued.
                    AppUtility.BankflexUtilityImpl?.NavigateToBiometricOTPVerification(PerformNavigation, dbList, authenticationType, (byte)BiometricRegistrationEvent.registration, "", otpId);
                }
                // The first "41" record replaces the app-wide user context.
                if (parsedResponse.Any(x => "41".Equals(x["1017"])))
                {
                    BFDictionary<string, string> addLinkedUserListResponse = parsedResponse.First(x => "41".Equals(x["1017"]));

                    AppUtility.UserContext = addLinkedUserListResponse;
                }
            });
        }
    }

    /// <summary>
    /// Runs as the code screen's callback. onError is kept on the view model so a failed register
    /// call can report back to that screen.
    /// </summary>
    private async void PerformNavigation(string otp, string authenticationTypee, Action onError, string _otpId = "")
    {
        if (!string.IsNullOrEmpty(_otpId))
        {
            otpId = _otpId;
        }

        vm.OnError = onError;
        var lcList = new ObservableCollection<Dictionary<string, string>>();

        Dictionary<string, string> inputParamDict = new Dictionary<string, string>();
        inputParamDict.Add("1017", "62");
        inputParamDict.Add("1024", bundle["1024"]);
        inputParamDict.Add("1025", bundle["1025"]);
        inputParamDict.Add("2302", vm.UserName.Value);
        inputParamDict.Add("1659", string.IsNullOrEmpty(AppUtility.StoredPushNotificationToken) ? "XXXTemporaryBypassForPushNotificationTokenXXX" : AppUtility.StoredPushNotificationToken); ;
        inputParamDict.Add("1530", AppUtility.CurrentDevicePlatform.Equals("iOS") ? "iOS" : "Android");
        inputParamDict.Add("1660", AppUtility.AppImpl?.DeviceCurrentVersion());
        inputParamDict.Add("1653", bundle["BIOMETRIC_HASH"]);
        inputParamDict.Add("1815", bundle["BIOMETRIC_TYPE"]);
        inputParamDict.Add("1084", otp);
        // Uses the id from verification unless the callback supplied a non-empty one above.
        inputParamDict.Add("1232", otpId);

        lcList.Add(inputParamDict);
        NativeMBRegisterBiometricResult(await AppUtility.WebServiceManager.NativeMBRegisterBiometricAsync(lcList));
    }

    public void NativeMBRegisterBiometricResult(IList<BFDictionary<string, string>> rlist)
    {

        IList<BFDictionary<string, string>> parsedResponse = rlist;
        AppUtility.BankflexUtilityImpl?.HideLoader();
        // Only a "21" record in the reply leads to saving and the completion screen; with none,
        // nothing is saved and the page stays put.
        if (Utility.CheckForException(parsedResponse, this, true))
        {
            BFDictionary<string, string> ls = new BFDictionary<string, string>();
            if (parsedResponse.Any(x => "21".Equals(x["1017"])))
            {
                BFDictionary<string, string> response = parsedResponse.First(x => "21".Equals(x["1017"]));

                var cs = response["1024"];
                var ul = response["1025"];
                var UserNo = AppUtility.GetUserNameFromLogonKey(ul);
                string ContractRefNo = string.Empty;
                if (!string.IsNullOrEmpty(ul) && string.IsNullOrEmpty(ContractRefNo))
                {
                    // If GetUserNameFromLogonKey returns "u1" for "u1_C9", the reference becomes
                    // "C9". When the logon key has no such prefix, Replace leaves it whole.
                    ContractRefNo = ul.Replace(UserNo + "_", string.Empty);
                }

                var db = AppUtility.GetDatabaseAsync().Result;

                if (!string.IsNullOrEmpty(ContractRefNo))
                {
                    db.CheckAndCreateOrUpdateAppProperty("1628", ContractRefNo);
                    db.CheckAndCreateOrUpdateAppProperty("1023", ContractRefNo);
                }
                db.CheckAndCreateOrUpdateAppProperty("1024", cs);
                // The logon key and the per-user hash keys are stored lowercase, so later lookups
                // must lowercase too.
                db.CheckAndCreateOrUpdateAppProperty("1025", ul.ToLower());
                db.CheckAndCreateOrUpdateAppProperty("2302", UserNo);
                db.CheckAndCreateOrUpdateAppProperty("1250", supportedBiometricType);

                // Stored hashes for all three kinds are removed first, so only the kind registered
                // now remains afterwards.
                db.CheckAndRemoveAppProperty("IS_BIOMETRIC_ENABLE");
                db.CheckAndRemoveAppProperty("FACEID_HASH_" + UserNo.ToLower());
                db.CheckAndRemoveAppProperty("FINGERPRINT_HASH_" + UserNo.ToLower());
                db.CheckAndRemoveAppProperty("BIOMETRICAUTHENTICATION_HASH_" + UserNo.ToLower());
                var hash = bundle["BIOMETRIC_HASH"];

                // An empty hash skips both the enable flag and the hash write, leaving biometrics
                // off after the removals above.
                if (!string.IsNullOrEmpty(hash))
                {
                    if (!string.IsNullOrEmpty(supportedBiometricType))
                    {
                        db.CheckAndCreateOrUpdateAppProperty("IS_BIOMETRIC_ENABLE", "true"); //key,value
                    }

                    switch (supportedBiometricType)
                    {
                        case "1651":
                            db.CheckAndCreateOrUpdateAppProperty("FACEID_HASH_" + UserNo.ToLower(), hash); //key,value
                            break;
                        case "1332":
                            db.CheckAndCreateOrUpdateAppProperty("FINGERPRINT_HASH_" + UserNo.ToLower(), hash); //key,value
                            break;
                        case "1652":
                            db.CheckAndCreateOrUpdateAppProperty("BIOMETRICAUTHENTICATION_HASH_" + UserNo.ToLower(), hash); //key,value
                            break;
                    }
                }
                AppUtility.SetPreferenceOnDevice(UserNo);

                AppUtility.BankflexUtilityImpl?.HideLoader();
                // The device-supported type is converted with Convert.ToByte, so it must hold a
                // value from 0 to 255.
                AppUtility.BankflexUtilityImpl.NavigateToBiometricRegistrationCompletion(ul, Convert.ToByte(AppUtility.DeviceSupportedBiometricType));
            }
        }
        else
        {
            // On failure the code screen's error action runs, if one was given.
            if (vm.OnError != null)
            {
                vm.OnError.Invoke();
            }
        }

    }

    /// <summary>
    /// Waits half a second before marking biometrics as enabled and opening the login page.
    /// </summary>
    private async void CompletionCallback(Request request)
    {
        await Task.Delay(500);
        var db = AppUtility.GetDatabaseAsync().Result;
        db.CheckAndCreateOrUpdateAppProperty("IS_BIOMETRIC_ENABLE", "true"); //key,value
        AppUtility.BankflexUtilityImpl.NavigateToLogin();
    }

    /// <summary>
    /// For example, username "a" with an empty password marks only the password invalid, disables
    /// the button and returns false.
    /// </summary>
    private bool ValidateForm()
    {
        vm.UserName.IsNotValid = string.IsNullOrEmpty(vm.UserName.Value);
        vm.Password.IsNotValid = string.IsNullOrEmpty(vm.Password.Value);

        vm.IsButtonEnable = (!vm.UserName.IsNotValid && !vm.Password.IsNotValid);
        return vm.IsButtonEnable;
    }

    /// <summary>
    /// Each corporate user's id is its index in the list, and the tapped layout's ClassId is parsed
    /// as an int to pick one. For example, ClassId "2" selects the third entry, whose "1916" value
    /// becomes vm.cif. The full list is also stored app-wide.
    /// </summary>
    private void SwapContractPopup_OnClicked(object sender, SwapContractEventArgs e)
    {
        if (!EventDebouncer.ShouldBounce(((StackLayout)sender).Id.ToString())) return;
        if (sender is StackLayout)
        {


            var stackLayout = sender as StackLayout;
            string classId = stackLayout.ClassId;


            var loginModelList = new List<LoginContractModel>();
            AppUtility.CorporateUserList = e.CorporateUserList.ToList();
            foreach (BFDictionary<string, string> item in e.CorporateUserList)
            {
                loginModelList.Add(new LoginContractModel()
                {
                    id = e.CorporateUserList.IndexOf(item),
                    Name = item["2569"],
                    LoginKey = item["2567"],
                    CompanyID = item["1916"]
                });
            }


            lcm = loginModelList.FirstOrDefault(x => x.id.Equals(Convert.ToInt32(classId)));
            vm.cif = lcm.CompanyID;
            AppUtility.ResetAtLogout();
        }

        // Verification runs after any click on the popup, using whatever vm.cif holds at that
        // point.
        VerifyCustomerFingerRegistrationDetails();
    }

    private void TapGestureRecognizer_Tapped(object sender, TappedEventArgs e)
    {
        // Tapping the page hides the keyboard only on iOS.
        if (DeviceInfo.Platform == DevicePlatform.iOS)
        {
            AppUtility.AppImpl.HideKeyboard();
        }
    }
}
