/*
 * Holds the app-wide state that the host, the device and the back end set and the session code
 * reads. The launch steps fill the device and user fields from stored preferences. The hello fills
 * the bank settings, row by row. ResetAtLogout puts the user and session group back to fresh empty
 * collections and nulls. Since everything is a static property, a value stays until it is
 * overwritten, and any page or task sees the same copy.
 */
using System.Globalization;

namespace LorvaVel.Shared;

/// <summary>
/// Values the host, the device and the back end hand over during start, hello and logon, read
/// by the screens afterwards. Lists and maps start empty so that lookups on them work before
/// the back end has filled them.
/// </summary>
public static partial class AppUtility
{
    #region App and device

    public static string AppName { get; set; }
    public static string AppVersion { get; set; }
    public static string AppBuildVersion { get; set; }
    public static string AppPackageName { get; set; }
    public static string AppInfo { get; set; }
    public static string appSignature { get; set; }
    public static string CurrentDevicePlatform { get; set; }
    /// <summary>
    /// Launch part 1 replaces this with the stored "device_id" only when that value is non-empty.
    /// SetPreferenceOnDevice stores it back, or stores an empty string when it is null.
    /// IsUserRegistered needs it non-empty.
    /// </summary>
    public static string DeviceId { get; set; }
    /// <summary>
    /// Launch part 2 fills this only while it is still empty, so the first non-empty model name
    /// received is kept.
    /// </summary>
    public static string PhoneModelName { get; set; }
    public static string AndroidFingerprint { get; set; }
    public static bool AndroidIsBelowTiramisu { get; set; }
    public static string DeviceSize { get; set; }
    public static string ScreenResolution { get; set; }
    public static DisplayInfo DisplayInfo { get; set; }
    public static KeyValuePair<double, double> screenSize { get; set; }
    public static bool IsiOSNotchDevice { get; set; }
    public static bool IsPlayServicesAvailable { get; set; }
    public static bool IsGoogleApiVerificationPassed { get; set; }
    /// <summary>
    /// Starts true, so the hello passes true to NativeMBGetAppInfoAsync unless something has
    /// cleared it first.
    /// </summary>
    public static bool IsInternetAvailable { get; set; } = true;
    public static int MobileAppState { get; set; }
    public static string Uri { get; set; }
    public static string[] SSLPinningCertificatePublicKey { get; set; }
    public static string StoredPushNotificationToken { get; set; }
    public static Dictionary<string, string> iPhoneDeviceNameMappingDictionary { get; set; } = new Dictionary<string, string>();
    public static Dictionary<string, string> iPadDeviceNameMappingDictionary { get; set; } = new Dictionary<string, string>();
    public static int REQUEST_CODE_OPEN_DOWNLOADED_PDF_DOCUMENT { get; } = 1001;

    /// <summary>
    /// SetLocale replaces this and ignores null. Until then the hello sends the invariant culture's
    /// two-letter name ("iv") in field 1092.
    /// </summary>
    public static CultureInfo DEVICE_CULTURE { get; set; } = CultureInfo.InvariantCulture;
    public static string DeviceLocale { get; set; }
    /// <summary>
    /// CurrentCultureFromDeviceLocale overwrites both separators from DEVICE_CULTURE, or from the
    /// current culture when that is null. For example, de-DE gives "," as the decimal separator and
    /// "." as the group separator.
    /// </summary>
    public static string DeviceDecimalSeparator { get; set; } = ".";
    public static string DeviceGroupSeparator { get; set; } = ",";

    public static string UnhandledExceptionHeader { get; set; }
    public static string UnobservedTaskExceptionHeader { get; set; }
    public static string UnhandledExceptionRaiserHeader { get; set; }
    public static string UncaughtExceptionHeader { get; set; }
    public static string HandledExceptionHeader { get; set; }

    /// <summary>1 runs the keep-alive call of the fake server loop.</summary>
    public static int IsFakeEnabled { get; set; }
    public static int isCameraDeniedForZingQR { get; set; }

    #endregion

    #region Bank settings (hello / logon)

    /// <summary>
    /// Set from field 1527 of the hello answer when that field is non-empty. While it is null or
    /// empty, EncryptForTransport returns the text unchanged. Once set, it must be Base64
    /// SubjectPublicKeyInfo, or the import in EncryptForTransport throws.
    /// </summary>
    public static string PublicKey { get; set; }
    public static string FinancialInstitutionId { get; set; }
    public static string BaseCurrency { get; set; } = "USD";
    /// <summary>
    /// The hello reads this and the next settings with the current value as the default. A row that
    /// lacks the key leaves the earlier value in place, and when several rows carry the key, the
    /// last one wins.
    /// </summary>
    public static string AppLanguages { get; set; }
    public static string AutoLogoutTimeOptions { get; set; }
    /// <summary>";"-separated "CODE=text" pairs of the recurring-payment frequencies.</summary>
    public static string RecurringFrequency { get; set; } = string.Empty;
    /// <summary>The authorisation groups the approval screens offer (MaintainAuthorization's groups); no answer of the bank in the tree carries them.</summary>
    public static string AuthorizationTypes { get; set; } = "AUTHORISATION_TYPE_TRANSFERS,AUTHORISATION_TYPE_PAYMENTS,AUTHORISATION_TYPE_PAYROLL,AUTHORISATION_TYPE_OTHERS";
    public static string AuthorizationStatus { get; set; } = string.Empty;
    public static string MenusDisabled { get; set; } = string.Empty;
    public static string ApplicableAuthenticationMechanisms { get; set; } = string.Empty;
    public static string AllowedSpecialSymbols { get; set; } = string.Empty;
    public static string AllowedPurposeSpecialSymbols { get; set; } = string.Empty;
    public static string AllowedLoginSpecialSymbols { get; set; } = string.Empty;
    /// <summary>
    /// A pattern for one character outside letters, digits, ".", "_" and "-".
    /// </summary>
    public static string SUPPORTING_DOCUMENT_FILE_NAME_REGEX { get; set; } = "[^A-Za-z0-9._-]";
    public static string OtpAutoFillCheckToExclude { get; set; } = string.Empty;
    public static string PasswordDeliveryMethod { get; set; }
    public static string PhoneBillerCategoryId { get; set; }
    public static string PhoneTopupOtherNumberPrefix { get; set; }
    public static string QRAccountNumberSuffice { get; set; }
    public static string BankBranchBIC { get; set; } = string.Empty;
    public static string BankHotlineNumber { get; set; }
    public static string BankContactDetailPhone { get; set; }
    public static string BankContactEmail { get; set; }
    public static string BankWorkingDay { get; set; } = string.Empty;
    public static string BankWorkingHour { get; set; } = string.Empty;
    public static double BankMapLatitude { get; set; }
    public static double BankMapLongitude { get; set; }
    public static string FileUploadUri { get; set; }
    public static string SystemMaintenanceMsg { get; set; }
    public static string SystemMaintenanceMsgEN { get; set; }
    public static string SystemMaintenanceMsgFR { get; set; }
    public static string SystemMaintenanceMsgKM { get; set; }
    public static string SystemMaintenanceMsgLO { get; set; }
    /// <summary>
    /// StartSessionTimeoutTracking reads this each time it starts the countdown, so a change
    /// applies from the next start. The default of 300 seconds gives 5 minutes.
    /// </summary>
    public static int IdleSessionTimeoutInSeconds { get; set; } = 300;
    public static int OTPTimeoutMinutes { get; set; } = 5;
    public static int ResendOTPShowAfterLapsedSeconds { get; set; } = 30;
    public static int UnmaskedEmailCharacters { get; set; } = 3;
    public static int UnmaskedMobileCharacters { get; set; } = 3;
    public static int AccountStatementPeriodInDays { get; set; } = 30;
    public static int AccountStatementPeriodInMonth { get; set; } = 6;
    public static int BeneficiaryAccountLength { get; set; } = 20;
    public static int DomesticBeneficiaryAccountLength { get; set; } = 20;
    public static int InternationalBeneficiaryAccountLength { get; set; } = 34;
    public static string CompletionScreenAnimationDuration { get; set; } = "1000";
    public static bool IsActivateByCard { get; set; }
    public static bool IsOpenInstantAccountSupported { get; set; }
    public static bool IsShowNotificationBellIcon { get; set; } = true;
    public static bool IncludeZeroBalanceAccount { get; set; }
    public static bool PromotionalBannerToDownload { get; set; }

    #endregion

    #region User and session

    /// <summary>
    /// Launch part 1 sets this true only when both the stored user name and DeviceId are non-empty.
    /// After the hello, it chooses between the PIN page and the welcome guide or language choice.
    /// </summary>
    public static bool IsUserRegistered { get; set; }
    public static bool IsNewDevice { get; set; }
    public static bool IsFTL { get; set; }
    /// <summary>
    /// ResetAtLogout clears this and IsAuthenticationPageDisplayed.
    /// </summary>
    public static bool IsUserLoggedIn { get; set; }
    public static bool IsAuthenticationPageDisplayed { get; set; }
    /// <summary>
    /// ShowSessionExpirationPopup sets this true before it shows the notice. While it stays true,
    /// later calls return at once, so the notice is pushed only once.
    /// </summary>
    public static bool IsSessionExpiredPopupOpned { get; set; }
    public static bool IsBeingUpdated { get; set; }
    public static bool IsCustomerDataLoadedInLocalDB { get; set; }
    public static bool IsBillPaymentDataLoadedInLocalDB { get; set; }
    /// <summary>
    /// Passed with the user name to the balance fetch. Logout sets it to null.
    /// </summary>
    public static string LogonKey { get; set; }
    /// <summary>
    /// Launch part 2 sets this only from a non-empty stored name. That name has already been
    /// trimmed and lower-cased, so "Alice " becomes "alice".
    /// </summary>
    public static string UserName { get; set; }
    public static string Username { get; set; }
    public static string CorporateUserName { get; set; }
    public static string CustomerName { get; set; }
    public static string CustomerFullName { get; set; }
    public static string CustomerFirstName { get; set; }
    public static string CustomerLastName { get; set; }
    public static string CustomerPhoneNum { get; set; }
    public static string EmailAddress { get; set; }
    public static string LastLoginDate { get; set; }
    public static string LastLoginTime { get; set; }
    public static string ActivateResendClick { get; set; }
    public static string UnreadNotificationCount { get; set; } = "0";
    public static string UnreadNotificationCountToShow { get; set; } = "0";

    /// <summary>The logged-on actor's row from the logon answer, read by field number.</summary>
    public static BFDictionary<string, string> UserContext { get; set; } = new BFDictionary<string, string>();
    /// <summary>
    /// ResetAtLogout replaces this map and the others in this group with new empty instances, so
    /// code still holding the old instance keeps the previous user's content.
    /// </summary>
    public static BFDictionary<string, string> ActorPreferences { get; set; } = new BFDictionary<string, string>();
    public static BFDictionary<string, string> CommissionHash { get; set; } = new BFDictionary<string, string>();
    /// <summary>Menu privilege numbers (1955-1969, ...) to "Y" or "N".</summary>
    public static IEnumerable<KeyValuePair<string, string>> Privileges { get; set; } = new List<KeyValuePair<string, string>>();
    public static List<string> AccountStatementPrivilegeList { get; set; } = new List<string>();
    public static List<string> SetAccountsVisibilityPrivilegeList { get; set; } = new List<string>();
    public static List<string> SetUnsetMainAccountPrivilegeList { get; set; } = new List<string>();
    public static List<string> SetUnsetMuteNotificationPrivilegeList { get; set; } = new List<string>();
    public static List<string> ViewHiddenAccountPrivilegeList { get; set; } = new List<string>();
    public static List<string> ViewAccountQrList { get; set; } = new List<string>();

    /// <summary>
    /// Starts null. IsGetAccountWithBalanceAllowed is true while this is null or empty, and the
    /// reset sets it back to null, so the next screen fetches the balances again.
    /// </summary>
    public static IList<BFDictionary<string, string>> AccountBalanceResponseList { get; set; }
    public static IList<BFDictionary<string, string>> CommercialExchangeRateList { get; set; }
    /// <summary>
    /// ResetAtLogout replaces this with a new empty list.
    /// </summary>
    public static List<BFDictionary<string, string>> CorporateUserList { get; set; } = new List<BFDictionary<string, string>>();

    /// <summary>The menu the user chose before logging on, opened after logon.</summary>
    public static object ServiceRequestedBeforeActualLogOn { get; set; }
    /// <summary>The open order-details page, if any.</summary>
    public static object OrderDetails { get; set; }

    /// <summary>
    /// ClearBiometricHashData nulls this and the next two keys, clears the registration status and
    /// removes the stored properties "1496", "1653" and "1654". The HasUserRegistered checks test
    /// these stored hashes only for non-empty text.
    /// </summary>
    public static string UserBiometricHashKey { get; set; }
    public static string UserFaceIdHashKey { get; set; }
    public static string UserFingerprintHashKey { get; set; }
    public static string DeviceSupportedBiometricType { get; set; }
    /// <summary>
    /// GetPreferedBiometricType uses this when it is non-empty, else DeviceSupportedBiometricType.
    /// It parses the chosen text as a BiometricType number, and any text that is not a defined
    /// number, such as "abc", gives None.
    /// </summary>
    public static string PreferredBiometricType { get; set; }
    public static bool OneLoginUserBiometricRegistrationStatus { get; set; }
    public static CancellationTokenSource ctsFingerprint { get; set; }

    #endregion

    #region Views shared between pages

    /// <summary>The account menu popup now open (AccSummMenu).</summary>
    public static VisualElement PopupBoxShown { get; set; }
    public static Label QRPageTitleLabel { get; set; }
    public static Label QRPageTitleDescLabel { get; set; }
    public static Frame QRLogoFrame { get; set; }
    public static StackLayout NIDHeaderStackLayout { get; set; }

    #endregion
}
