/*
 * Builds a popup that decides which authorisation options to offer and reports the user's pick to
 * its host through delegate properties. Assigning AuthorisationBundle through its property stores
 * the bundle and calls SetAuthenticationMechanism. That method combines the bundle's
 * semicolon-separated list under key "1237", the app property "2302", the device platform and the
 * biometric plugin to set the bindable flags, labels, images and class ids.
 * CurrentAuthorisationMechanism is read during that call, so it must be set first for the matching
 * option to become the default one. Tap handlers debounce, save the picked code per logon key and
 * invoke the matching Perform delegate.
 */
using LorvaVel.Corporate.Common;
using Plugin.Maui.Biometric;
using System;
using System.Linq;
using LorvaVel.Shared;
using LorvaVel.Shared.Data;
using LorvaVel.Shared.Resources;

namespace LorvaVel.Corporate.Views.UserControls;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class AuthorisationMechanismPopup : ContentView
{
    /// <summary>
    /// Callbacks the host assigns; each handler invokes them with ?.Invoke, so an unassigned
    /// callback makes that tap do nothing beyond storing the selection.
    /// </summary>
    public PerformFingerprintDelegate PerformFingerprintInvoke { get; set; }
    public PerformDigipassDelegate PerformDigipassInvoke { get; set; }
    public PerformPinDelegate PerformPinInvoke { get; set; }
    public PerformOTPDelegate PerformOTPInvoke { get; set; }
    /// <summary>
    /// Both closing callbacks fire from TapGestureRecognizer_Tapped, StatusBarColor first, before
    /// the view hides itself.
    /// </summary>
    public ChangeStatusBarColor StatusBarColor { get; set; }
    public PopupDisappearedDelegate OnPopupDisappeared { get; set; }


    public AuthorisationMechanismPopup()
    {
        InitializeComponent();
    }

    #region Load Signature Popup
    /// <summary>
    /// Two-way bool with default false; nothing in this class reads or writes it after
    /// registration.
    /// </summary>
    public static readonly BindableProperty BlurImageProperty =
        BindableProperty.Create(nameof(BlurImage), typeof(bool), typeof(AuthorisationMechanismPopup), default(bool), BindingMode.TwoWay);

    public bool BlurImage
    {
        get => (bool)GetValue(BlurImageProperty);
        set => SetValue(BlurImageProperty, value);
    }
    #endregion

    #region Popup Biometric Fetch

    public static readonly BindableProperty BiometricImageProperty =
            BindableProperty.Create(nameof(BiometricImage), typeof(string), typeof(AuthorisationMechanismPopup), default(string), BindingMode.TwoWay);

    public static readonly BindableProperty BiometricClassIdProperty =
            BindableProperty.Create(nameof(BiometricClassId), typeof(string), typeof(AuthorisationMechanismPopup), string.Empty, BindingMode.TwoWay);

    public static readonly BindableProperty DefaultAuthenticationImageProperty =
            BindableProperty.Create(nameof(DefaultAuthenticationImage), typeof(string), typeof(AuthorisationMechanismPopup), default(string), BindingMode.TwoWay);

    public static readonly BindableProperty DefaultAuthenticationClassIdProperty =
            BindableProperty.Create(nameof(DefaultAuthenticationClassId), typeof(string), typeof(AuthorisationMechanismPopup), string.Empty, BindingMode.TwoWay);

    public static readonly BindableProperty BGColorProperty =
            BindableProperty.Create(nameof(BGColor), typeof(Color), typeof(AuthorisationMechanismPopup), default(Color), BindingMode.TwoWay);

    public static readonly BindableProperty ImgBArProperty =
            BindableProperty.Create(nameof(ImgBAr), typeof(byte[]), typeof(AuthorisationMechanismPopup), default(byte[]), BindingMode.TwoWay);

    public static readonly BindableProperty PopupHeaderTextProperty =
            BindableProperty.Create(nameof(PopupHeaderText), typeof(string), typeof(AuthorisationMechanismPopup), string.Empty, BindingMode.TwoWay);

    /// <summary>
    /// Backing store for Amount, registered with a default of 0.
    /// </summary>
    public static readonly BindableProperty _amount =
            BindableProperty.Create(nameof(_amount), typeof(int), typeof(AuthorisationMechanismPopup), 0, BindingMode.TwoWay);

    public static readonly BindableProperty _term =
            BindableProperty.Create(nameof(Term), typeof(string), typeof(AuthorisationMechanismPopup), string.Empty, BindingMode.TwoWay);

    public static readonly BindableProperty PopupSubTextProperty =
            BindableProperty.Create(nameof(PopupSubText), typeof(string), typeof(AuthorisationMechanismPopup), string.Empty, BindingMode.TwoWay);

    public static readonly BindableProperty PopupRefTextProperty =
            BindableProperty.Create(nameof(PopupRefText), typeof(string), typeof(AuthorisationMechanismPopup), string.Empty, BindingMode.TwoWay);

    public static readonly BindableProperty DefaultAuthenticationLabelProperty =
            BindableProperty.Create(nameof(DefaultAuthenticationLabel), typeof(string), typeof(AuthorisationMechanismPopup), string.Empty, BindingMode.TwoWay);

    public static readonly BindableProperty BiometricLabelProperty =
            BindableProperty.Create(nameof(BiometricLabel), typeof(string), typeof(AuthorisationMechanismPopup), string.Empty, BindingMode.TwoWay);
    public static readonly BindableProperty PopupIconProperty =
            BindableProperty.Create(nameof(PopupIcon), typeof(ImageSource), typeof(AuthorisationMechanismPopup), default(ImageSource), BindingMode.TwoWay);


    /// <summary>
    /// Holds the bundle whose "1237" entry SetAuthenticationMechanism splits into the list of
    /// permitted mechanism tokens.
    /// </summary>
    public static readonly BindableProperty AuthorisationBundleProperty =
            BindableProperty.Create(nameof(AuthorisationBundle), typeof(BFDictionary<string, string>), typeof(AuthorisationMechanismPopup), default(BFDictionary<string, string>), BindingMode.TwoWay);

    /// <summary>
    /// Default is string.Empty rather than null; SetAuthenticationMechanism calls Equals on this
    /// value, so it must not be set to null before a bundle is assigned.
    /// </summary>
    public static readonly BindableProperty CurrentAuthorisationMechanismProperty =
          BindableProperty.Create(nameof(CurrentAuthorisationMechanism), typeof(string), typeof(AuthorisationMechanismPopup), string.Empty, BindingMode.TwoWay);

    /// <summary>
    /// Turned on by whichever branch matches CurrentAuthorisationMechanism; no branch turns it off,
    /// so a value left from an earlier bundle remains until another branch matches.
    /// </summary>
    public static readonly BindableProperty IsDefaultAuthenticationAvailableProperty =
            BindableProperty.Create(nameof(IsDefaultAuthenticationAvailable), typeof(bool), typeof(AuthorisationMechanismPopup), default(bool), BindingMode.TwoWay);

    public static readonly BindableProperty IsBiometricAvailableProperty =
           BindableProperty.Create(nameof(IsBiometricAvailable), typeof(bool), typeof(AuthorisationMechanismPopup), default(bool), BindingMode.TwoWay);


    public static readonly BindableProperty IsOtpAvailableProperty =
          BindableProperty.Create(nameof(IsOtpAvailable), typeof(bool), typeof(AuthorisationMechanismPopup), default(bool), BindingMode.TwoWay);

    public static readonly BindableProperty IsDigipassAvailableProperty =
         BindableProperty.Create(nameof(IsDigipassAvailable), typeof(bool), typeof(AuthorisationMechanismPopup), default(bool), BindingMode.TwoWay);

    public static readonly BindableProperty IsPinAvailableProperty =
        BindableProperty.Create(nameof(IsPinAvailable), typeof(bool), typeof(AuthorisationMechanismPopup), default(bool), BindingMode.TwoWay);

    public static readonly BindableProperty BackgroundImageProperty =
        BindableProperty.Create(nameof(BackgroundImage), typeof(ImageSource), typeof(AuthorisationMechanismPopup), default(ImageSource), BindingMode.TwoWay);


    #endregion
    #region Properties
    public Color BGColor
    {
        get { return (Color)GetValue(BGColorProperty); }
        set { SetValue(BGColorProperty, value); }
    }

    public byte[] ImgBAr
    {
        get { return (byte[])GetValue(ImgBArProperty); }
        set { SetValue(ImgBArProperty, value); }
    }

    public string BiometricImage
    {
        get { return (string)GetValue(BiometricImageProperty); }
        set { SetValue(BiometricImageProperty, value); }
    }

    public string BiometricClassId
    {
        get { return (string)GetValue(BiometricClassIdProperty); }
        set { SetValue(BiometricClassIdProperty, value); }
    }

    public string DefaultAuthenticationImage
    {
        get { return (string)GetValue(DefaultAuthenticationImageProperty); }
        set { SetValue(DefaultAuthenticationImageProperty, value); }
    }

    public string DefaultAuthenticationClassId
    {
        get { return (string)GetValue(DefaultAuthenticationClassIdProperty); }
        set { SetValue(DefaultAuthenticationClassIdProperty, value); }
    }


    public string PopupHeaderText
    {
        get { return (string)GetValue(PopupHeaderTextProperty); }
        set { SetValue(PopupHeaderTextProperty, value); }
    }


    /// <summary>
    /// Reads and writes the _amount bindable property, so it starts at 0 until assigned.
    /// </summary>
    public int Amount
    {
        get { return (int)GetValue(_amount); }
        set { SetValue(_amount, value); }
    }

    public string Term
    {
        get { return (string)GetValue(_term); }
        set { SetValue(_term, value); }
    }

    public string PopupSubText
    {
        get { return (string)GetValue(PopupSubTextProperty); }
        set { SetValue(PopupSubTextProperty, value); }
    }

    public string PopupRefText
    {
        get { return (string)GetValue(PopupRefTextProperty); }
        set { SetValue(PopupRefTextProperty, value); }
    }

    public string DefaultAuthenticationLabel
    {
        get { return (string)GetValue(DefaultAuthenticationLabelProperty); }
        set { SetValue(DefaultAuthenticationLabelProperty, value); }
    }

    public string BiometricLabel
    {
        get { return (string)GetValue(BiometricLabelProperty); }
        set { SetValue(BiometricLabelProperty, value); }
    }

    public ImageSource PopupIcon
    {
        get => (ImageSource)GetValue(PopupIconProperty);
        set => SetValue(PopupIconProperty, value);
    }

    /// <summary>
    /// The getter only reads the stored value; the setter also rebuilds the option flags.
    /// </summary>
    public BFDictionary<string, string> AuthorisationBundle
    {
        get => (BFDictionary<string, string>)GetValue(AuthorisationBundleProperty);
        set
        {
            SetValue(AuthorisationBundleProperty, value);
            // Runs after SetValue, so the stored bundle and the derived flags match; a value
            // applied by a binding goes through SetValue directly and does not reach this call.
            SetAuthenticationMechanism(value);
        }
    }

    /// <summary>
    /// Flags are written only inside branches whose token is present, so an option missing from the
    /// list keeps whatever value it had before this call. Codes per option: 1332 fingerprint, 1651
    /// face, 1652 Android biometric, 1230 OTP, 1805 token, 1827 PIN; the same codes go into the
    /// ClassId properties and come back in the tap handlers.
    /// </summary>
    public void SetAuthenticationMechanism(BFDictionary<string, string> value)
    {

        // Gates both Android branches below; when the plugin reports no platform support, Android
        // offers no biometric option at all.
        var isIOSBiometricSupported = BiometricAuthenticationService.Default.IsPlatformSupported;

        // Splits the permitted list on ';', e.g. "FP;OTP;PIN" gives ["FP","OTP","PIN"]; later
        // Contains checks are exact and case-sensitive, so "otp" would not enable OTP.
        var AuthMechanismList = value["1237"].Split(';');

        string CurrentAuthenticationMechanism = string.Empty;

        var isFingerprintAvailable = false;
        var isAndroidFaceIdAvailable = false;
        var isAndroidBiometricAvailable = false;

        // Waits synchronously for the database before any property is read.
        LorvaVelDatabase dataStore = AppUtility.GetDatabaseAsync().Result;
        // An empty or missing "2302" value leaves all three registration flags false, so no
        // biometric option can be enabled below.
        string SelectedauthenticationMechanism = dataStore.CheckAndRetrieveAppProperty("2302");

        if (!string.IsNullOrEmpty(SelectedauthenticationMechanism))
        {
            CurrentAuthenticationMechanism = dataStore.CheckAndRetrieveAppProperty("2302");

            // Each helper receives the stored "2302" value and decides from it whether the user
            // registered that biometric kind.
            isFingerprintAvailable = AppUtility.HasUserRegisteredForFingerprint(dataStore.CheckAndRetrieveAppProperty("2302"));
            isAndroidFaceIdAvailable = AppUtility.HasUserRegisteredForFaceId(dataStore.CheckAndRetrieveAppProperty("2302"));
            isAndroidBiometricAvailable = AppUtility.HasUserRegisteredForBiometric(dataStore.CheckAndRetrieveAppProperty("2302"));
        }

        switch (AppUtility.CurrentDevicePlatform)
        {
            case "iOS":
                // A missing or non-numeric DeviceSupportedBiometricType falls back to None, which
                // matches neither case, so such an iOS device offers no biometric option.
                switch ((Shared.Enum.BiometricType)(int.TryParse(AppUtility.DeviceSupportedBiometricType, out var deviceBiometricType) ? deviceBiometricType : (int)Shared.Enum.BiometricType.None))
                {
                    case Shared.Enum.BiometricType.Fingerprint:
                        // A biometric option appears only when the user is registered for it and
                        // the bundle permits its token; both conditions are needed.
                        if (isFingerprintAvailable && AuthMechanismList.Contains("FP"))
                        {
                            // When the current mechanism is this biometric, it takes the default
                            // slot and the separate biometric button is hidden; otherwise it is
                            // offered as the secondary biometric button.
                            if (CurrentAuthorisationMechanism.Equals("1332"))
                            {
                                // An empty IS_BIOMETRIC_ENABLE counts as false; any other text
                                // goes through Convert.ToBoolean, which accepts "true" or "false"
                                // in any case and throws FormatException for other text.
                                var isRemeberMeSelected = !string.IsNullOrEmpty(dataStore
                                    .CheckAndRetrieveAppProperty("IS_BIOMETRIC_ENABLE")) ? Convert.ToBoolean(dataStore
                                    .CheckAndRetrieveAppProperty("IS_BIOMETRIC_ENABLE")) : false;
                                // Unlike OTP, token and PIN, a biometric default is shown only
                                // when IS_BIOMETRIC_ENABLE is true.
                                IsDefaultAuthenticationAvailable = isRemeberMeSelected;
                                DefaultAuthenticationLabel = BankFlexResx.label_touch_id;
                                DefaultAuthenticationImage = "!";
                                DefaultAuthenticationClassId = "1332";
                                IsBiometricAvailable = false;
                            }
                            else
                            {
                                // Goes through the IsBiometricAvailable setter, which ANDs this
                                // true with IS_BIOMETRIC_ENABLE, so the stored flag can still end
                                // up false.
                                IsBiometricAvailable = true;
                                BiometricLabel = BankFlexResx.label_touch_id;
                                BiometricImage = "!";
                                // This ClassId is what BiometricImageTapGestureRecognizer_Tapped
                                // reads back from the tapped Border.
                                BiometricClassId = "1332";
                            }
                        }
                        break;
                    case Shared.Enum.BiometricType.Face:
                        if (isAndroidFaceIdAvailable && AuthMechanismList.Contains("FACE"))
                        {
                            // Same pattern as the fingerprint case, using token FACE and code
                            // 1651.
                            if (CurrentAuthorisationMechanism.Equals("1651"))
                            {
                                var isRemeberMeSelected = !string.IsNullOrEmpty(dataStore
                                    .CheckAndRetrieveAppProperty("IS_BIOMETRIC_ENABLE")) ? Convert.ToBoolean(dataStore
                                    .CheckAndRetrieveAppProperty("IS_BIOMETRIC_ENABLE")) : false;
                                IsDefaultAuthenticationAvailable = isRemeberMeSelected;
                                DefaultAuthenticationLabel = BankFlexResx.face;
                                DefaultAuthenticationImage = "\"";
                                DefaultAuthenticationClassId = "1651";
                                IsBiometricAvailable = false;
                            }
                            else
                            {
                                IsBiometricAvailable = true;
                                BiometricLabel = BankFlexResx.face;
                                BiometricImage = "\"";
                                BiometricClassId = "1651";
                            }
                        }
                        break;
                }
                break;
            case "Android":
                // Android major version 10 or later uses the combined biometric token BM with code
                // 1652; versions below 10 use FP with code 1332, so at most one biometric branch
                // can run for a device.
                if (Convert.ToInt32(DeviceInfo.Version.Major) >= 10 && isIOSBiometricSupported)
                {
                    if (isAndroidBiometricAvailable && AuthMechanismList.Contains("BM"))
                    {
                        // Code 1652 reaches the fingerprint callback in both tap handlers, as 1332
                        // and 1651 do.
                        if (CurrentAuthorisationMechanism.Equals("1652"))
                        {
                            var isRemeberMeSelected = !string.IsNullOrEmpty(dataStore
                                    .CheckAndRetrieveAppProperty("IS_BIOMETRIC_ENABLE")) ? Convert.ToBoolean(dataStore
                                    .CheckAndRetrieveAppProperty("IS_BIOMETRIC_ENABLE")) : false;
                            IsDefaultAuthenticationAvailable = isRemeberMeSelected;
                            DefaultAuthenticationLabel = BankFlexResx.biometric;
                            DefaultAuthenticationImage = "#";
                            DefaultAuthenticationClassId = "1652";
                            IsBiometricAvailable = false;
                        }
                        else
                        {
                            IsBiometricAvailable = true;
                            BiometricLabel = BankFlexResx.biometric;
                            BiometricImage = "#";
                            BiometricClassId = "1652";
                        }
                    }
                }
                else if (Convert.ToInt32(DeviceInfo.Version.Major) < 10 && isIOSBiometricSupported)
                {
                    // Same checks as the iOS fingerprint case, reached on Android below version
                    // 10.
                    if (isFingerprintAvailable && AuthMechanismList.Contains("FP"))
                    {
                        if (CurrentAuthorisationMechanism.Equals("1332"))
                        {
                            var isRemeberMeSelected = !string.IsNullOrEmpty(dataStore.CheckAndRetrieveAppProperty("IS_BIOMETRIC_ENABLE")) ? Convert.ToBoolean(dataStore.CheckAndRetrieveAppProperty("IS_BIOMETRIC_ENABLE")) : false;
                            IsDefaultAuthenticationAvailable = isRemeberMeSelected;
                            // The label is picked by comparing the platform name with "iOS",
                            // ignoring case.
                            DefaultAuthenticationLabel = AppUtility.CurrentDevicePlatform.Equals(
                            "iOS", StringComparison.InvariantCultureIgnoreCase) ? BankFlexResx.touch : BankFlexResx.fingerprint;
                            DefaultAuthenticationImage = "!";
                            DefaultAuthenticationClassId = "1332";
                            IsBiometricAvailable = false;
                        }
                        else
                        {

                            IsBiometricAvailable = true;
                            BiometricLabel = AppUtility.CurrentDevicePlatform.Equals(
                                    "iOS", StringComparison.InvariantCultureIgnoreCase) ? BankFlexResx.touch : BankFlexResx.fingerprint;
                            BiometricImage = "!";
                            BiometricClassId = "1332";
                        }
                    }
                }
                break;
        }

        // Runs after the biometric block; if CurrentAuthorisationMechanism is 1230, OTP overwrites
        // the default slot's label, image and class id and hides its own button.
        if (AuthMechanismList.Contains("OTP"))
        {
            if (CurrentAuthorisationMechanism.Equals("1230"))
            {
                // Set to true directly, with no IS_BIOMETRIC_ENABLE check.
                IsDefaultAuthenticationAvailable = true;
                DefaultAuthenticationLabel = BankFlexResx.otp;
                DefaultAuthenticationImage = "%";
                DefaultAuthenticationClassId = "1230";
                IsOtpAvailable = false;
            }
            else
            {
                // Shown as a separate button whenever OTP is permitted but is not the current
                // mechanism.
                IsOtpAvailable = true;
            }
        }
        // Same pattern for the TOKEN entry; it is the default only when the current mechanism is
        // 1805.
        if (AuthMechanismList.Contains("TOKEN"))
        {
            if (CurrentAuthorisationMechanism.Equals("1805"))
            {
                IsDefaultAuthenticationAvailable = true;
                DefaultAuthenticationLabel = BankFlexResx.digipass;
                DefaultAuthenticationImage = "$";
                DefaultAuthenticationClassId = "1805";
                IsDigipassAvailable = false;
            }
            else
            {
                IsDigipassAvailable = true;
            }
        }
        // Same pattern for the PIN entry with code 1827; because CurrentAuthorisationMechanism
        // holds one code, at most one of these default branches matches per call.
        if (AuthMechanismList.Contains("PIN"))
        {
            if (CurrentAuthorisationMechanism.Equals("1827"))
            {
                IsDefaultAuthenticationAvailable = true;
                DefaultAuthenticationLabel = BankFlexResx.pin;
                DefaultAuthenticationImage = "n";
                DefaultAuthenticationClassId = "1827";
                IsPinAvailable = false;
            }
            else
            {
                IsPinAvailable = true;
            }
        }
    }
    #endregion

    public string CurrentAuthorisationMechanism
    {
        get => (string)GetValue(CurrentAuthorisationMechanismProperty);
        set => SetValue(CurrentAuthorisationMechanismProperty, value);
    }
    public bool IsDefaultAuthenticationAvailable
    {
        get { return (bool)GetValue(IsDefaultAuthenticationAvailableProperty); }
        set { SetValue(IsDefaultAuthenticationAvailableProperty, value); }
    }
    /// <summary>
    /// Stores a flag that XAML can bind to; the setter does not store the assigned value as given.
    /// </summary>
    public bool IsBiometricAvailable
    {
        get { return (bool)GetValue(IsBiometricAvailableProperty); }
        set
        {
            // Reads IS_BIOMETRIC_ENABLE from the database on every assignment, waiting
            // synchronously.
            LorvaVelDatabase dataStore = AppUtility.GetDatabaseAsync().Result;
            var isRemeberMeSelected = !string.IsNullOrEmpty(dataStore.CheckAndRetrieveAppProperty("IS_BIOMETRIC_ENABLE")) ? Convert.ToBoolean(dataStore.CheckAndRetrieveAppProperty("IS_BIOMETRIC_ENABLE")) : false;
            // Example: assigning true while IS_BIOMETRIC_ENABLE is "false" or empty stores false;
            // assigning false always stores false.
            var isAvailable = isRemeberMeSelected && value;
            SetValue(IsBiometricAvailableProperty, isAvailable);
        }
    }
    public bool IsOtpAvailable
    {
        get { return (bool)GetValue(IsOtpAvailableProperty); }
        set { SetValue(IsOtpAvailableProperty, value); }
    }
    public bool IsDigipassAvailable
    {
        get { return (bool)GetValue(IsDigipassAvailableProperty); }
        set { SetValue(IsDigipassAvailableProperty, value); }
    }
    public bool IsPinAvailable
    {
        get { return (bool)GetValue(IsPinAvailableProperty); }
        set { SetValue(IsPinAvailableProperty, value); }
    }

    public ImageSource BackgroundImage
    {
        get => (ImageSource)GetValue(BackgroundImageProperty);
        set => SetValue(BackgroundImageProperty, value);
    }

    #region Popup Disappeared EventHandles
    /// <summary>
    /// Signatures of the host callbacks; the string each Perform delegate receives is the selected
    /// mechanism code.
    /// </summary>
    public delegate void PopupDisappearedDelegate();

    public delegate void PerformFingerprintDelegate(string message);

    public delegate void PerformDigipassDelegate(string message);

    public delegate void PerformPinDelegate(string message);

    public delegate void PerformOTPDelegate(string message);

    public delegate void ChangeStatusBarColor();
    #endregion

    #region Click Events

    /// <summary>
    /// Hides the popup without calling StatusBarColor or OnPopupDisappeared, unlike
    /// TapGestureRecognizer_Tapped.
    /// </summary>
    private void AbsoluteLayoutGrayTapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        IsVisible = false;
    }

    private void FrameTapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// Handles the default-option button; unlike the other option handlers, it does not store the
    /// selection before invoking the callback.
    /// </summary>
    private void DefaultAuthenticationGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        // The handler continues only when EventDebouncer.ShouldBounce returns true for this
        // Border's Id, which keeps repeated taps from invoking a callback more than once.
        if (!EventDebouncer.ShouldBounce(((Border)sender).Id.ToString()))
            return;

        // Works only when the sender is a Border; its ClassId holds one of the codes assigned to
        // DefaultAuthenticationClassId.
        var currentSelectedAuthMech = ((Border)sender).ClassId;
        switch (currentSelectedAuthMech)
        {
            // Android biometric, fingerprint and face codes all go to PerformFingerprintInvoke;
            // the code passed along tells the host which kind was chosen.
            case "1652":
            case "1332":
                PerformFingerprintInvoke?.Invoke(currentSelectedAuthMech);
                break;
            case "1651":
                PerformFingerprintInvoke?.Invoke(currentSelectedAuthMech);
                break;
            case "1230":
                PerformOTPInvoke?.Invoke(currentSelectedAuthMech);
                break;
            case "1805":
                PerformDigipassInvoke?.Invoke(currentSelectedAuthMech);
                break;
            // A ClassId that matches no case, such as an empty one, falls through and nothing is
            // invoked.
            case "1827":
                PerformPinInvoke?.Invoke(currentSelectedAuthMech);
                break;
        }
    }

    /// <summary>
    /// Handles the secondary biometric button; it reacts only to the three biometric codes, so a
    /// Border with any other ClassId does nothing.
    /// </summary>
    private void BiometricImageTapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        if (!EventDebouncer.ShouldBounce(((Border)sender).Id.ToString()))
            return;

        var currentSelectedAuthMech = ((Border)sender).ClassId;
        if (currentSelectedAuthMech == "1652" || currentSelectedAuthMech == "1332" || currentSelectedAuthMech == "1651")
        {
            // Stores the choice before invoking the callback, so the saved value is already
            // current when the host runs.
            StoreSelectedAuthorizationMechanism(currentSelectedAuthMech);
            PerformFingerprintInvoke?.Invoke(currentSelectedAuthMech);
        }
    }

    /// <summary>
    /// Close action: invokes StatusBarColor, then OnPopupDisappeared, then hides the view.
    /// </summary>
    private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        StatusBarColor?.Invoke();
        OnPopupDisappeared?.Invoke();
        IsVisible = false;
    }

    /// <summary>
    /// Uses a fixed code instead of reading ClassId, so the value stored and passed is always 1230.
    /// </summary>
    private void OTPTapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        if (!EventDebouncer.ShouldBounce(((Border)sender).Id.ToString()))
            return;

        var currentSelectedAuthMech = "1230";
        StoreSelectedAuthorizationMechanism("1230");
        PerformOTPInvoke?.Invoke(currentSelectedAuthMech);
    }

    /// <summary>
    /// Works only when the sender is an Image; it stores the fixed code 1805 but passes the Image's
    /// ClassId to the callback.
    /// </summary>
    private void DigiPassTapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        if (!EventDebouncer.ShouldBounce(((Image)sender).Id.ToString()))
            return;

        var currentSelectedAuthMech = ((Image)sender).ClassId;
        StoreSelectedAuthorizationMechanism("1805");
        PerformDigipassInvoke?.Invoke(currentSelectedAuthMech);
    }

    /// <summary>
    /// Same pattern as the OTP handler, with an Image sender and the fixed code 1827.
    /// </summary>
    private void PinTapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        if (!EventDebouncer.ShouldBounce(((Image)sender).Id.ToString()))
            return;

        var currentSelectedAuthMech = "1827";
        StoreSelectedAuthorizationMechanism("1827");
        PerformPinInvoke?.Invoke(currentSelectedAuthMech);
    }

    /// <summary>
    /// The property name ends in the current AppUtility.LogonKey, so each logon key keeps its own
    /// last choice and a later choice replaces an earlier one.
    /// </summary>
    public void StoreSelectedAuthorizationMechanism(string key)
    {
        // Waits synchronously for the database before writing.
        LorvaVelDatabase dataStore = AppUtility.GetDatabaseAsync().Result;
        dataStore.CheckAndCreateOrUpdateAppProperty("LAST_SELECTED_AUTHORIZATION_MECHANISM_FOR_LOGON_KEY_" + AppUtility.LogonKey, key);
    }

    #endregion
}
