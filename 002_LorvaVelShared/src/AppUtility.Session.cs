using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using Com.DraraRia.Common.Utils;
using Com.DraraRia.Platform.Utils;
using LorvaVel.Shared.Controls;
using LorvaVel.Shared.Enum;

namespace LorvaVel.Shared;

/// <summary>
/// Session, hello/logon hand-over, the device's stored preferences, biometrics and files.
/// </summary>
public static partial class AppUtility
{
    #region Session

    /// <summary>Starts (or restarts) the idle-session countdown.</summary>
    public static void StartSessionTimeoutTracking()
    {
        SessionManager.SessionManager.Instance.SessionDuration = TimeSpan.FromSeconds(IdleSessionTimeoutInSeconds);
        SessionManager.SessionManager.Instance.StartTrackSession();
    }

    /// <summary>
    /// Shows the idle-timeout notice over the shell once; the notice closes itself, and its OK
    /// ("CheckForBiometric") ends the session: the user logs on again.
    /// </summary>
    public static void ShowSessionExpirationPopup()
    {
        if (IsSessionExpiredPopupOpned || AppShell is not NavigableElement shell)
        {
            return;
        }
        IsSessionExpiredPopupOpned = true;
        MainThread.BeginInvokeOnMainThread(() =>
        {
            var notice = new IdleSessionTimeout();
            MessagingCenter.Subscribe<Contracts.ISessionExpiration>(notice, "CheckForBiometric", _ =>
            {
                MessagingCenter.Unsubscribe<Contracts.ISessionExpiration>(notice, "CheckForBiometric");
                // Once the notice has closed itself.
                notice.Dispatcher.Dispatch(Logout);
            }, notice);
            shell.Navigation.PushModalAsync(notice);
        });
    }

    /// <summary>Ends the session on the device: stops the countdown, forgets the user's data and opens the logon page.</summary>
    public static void Logout()
    {
        SessionManager.SessionManager.Instance.EndTrackSession();
        ResetAtLogout();
        BankflexUtilityImpl?.NavigateToLogin();
    }

    /// <summary>Forgets what belongs to the logged-on user, so the next logon starts clean.</summary>
    public static void ResetAtLogout()
    {
        IsUserLoggedIn = false;
        IsAuthenticationPageDisplayed = false;
        LogonKey = null;
        UserContext = new BFDictionary<string, string>();
        ActorPreferences = new BFDictionary<string, string>();
        CommissionHash = new BFDictionary<string, string>();
        Privileges = new List<KeyValuePair<string, string>>();
        CorporateUserList = new List<BFDictionary<string, string>>();
        ServiceRequestedBeforeActualLogOn = null;
        ResetGetAccountWithBalanceAndRetrieveBillPaymentCustomerRelatedDetailsForCaching();
    }

    /// <summary>Drops the cached balances and customer data so the next screen fetches them anew.</summary>
    public static void ResetGetAccountWithBalanceAndRetrieveBillPaymentCustomerRelatedDetailsForCaching()
    {
        AccountBalanceResponseList = null;
        IsCustomerDataLoadedInLocalDB = false;
        IsBillPaymentDataLoadedInLocalDB = false;
    }

    /// <summary>The balances are fetched anew only when none are cached.</summary>
    public static bool IsGetAccountWithBalanceAllowed()
    {
        return AccountBalanceResponseList == null || AccountBalanceResponseList.Count == 0;
    }

    /// <summary>True when the answer holds account rows ("44").</summary>
    public static bool IsAccountBalanceAvailable(IList<BFDictionary<string, string>> response)
    {
        return response != null && response.Any(x => x.TryGetValue("1017", out var bundle) && "44".Equals(bundle));
    }

    /// <summary>Fetches the balances of the logged-on user into AccountBalanceResponseList.</summary>
    public static async Task GetAccountBalance()
    {
        await WebServiceManager.NativeMBGetAccountWithBalanceAsync(UserName, UserContext.GetValueOrDefault("1024"), UserContext.GetValueOrDefault("1023"), LogonKey);
    }

    /// <summary>
    /// True when the answer marks the transaction facility as locked (field 1270 or 1543 = "Y"
    /// or "TRUE" in any row).
    /// </summary>
    public static bool IsTransactionFacilityLockedIndicator(IList<BFDictionary<string, string>> response)
    {
        if (response == null)
        {
            return false;
        }
        return response.Any(row => IsYes(row.GetValueOrDefault("1270")) || IsYes(row.GetValueOrDefault("1543")));
    }

    private static bool IsYes(string value)
    {
        return "Y".Equals(value, StringComparison.OrdinalIgnoreCase) || "TRUE".Equals(value, StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>The page on top of the shell's stack, when it is a ContentPage.</summary>
    public static ContentPage GetCurrentPageAsContentPage()
    {
        if (AppShell is Shell shell)
        {
            return shell.CurrentPage as ContentPage;
        }
        return (AppShell as NavigableElement)?.Navigation.NavigationStack.LastOrDefault() as ContentPage;
    }

    /// <summary>After a dismissed alert: the PIN page for a registered user, else the welcome guide.</summary>
    public static void RedirectToWelcomeOrPinVerificationPage()
    {
        if (IsUserRegistered)
        {
            BankflexUtilityImpl?.SetPinVerificationAsMainPage(null);
        }
        else
        {
            BankflexUtilityImpl?.SetWelcomeScreenAsMainPage();
        }
    }

    #endregion

    #region Hello and culture

    /// <summary>The hello request: locale, device, platform, app version and, when known, the logon key.</summary>
    public static Dictionary<string, string>[] PrepareGetAppInfo(string logonKey)
    {
        var request = new Dictionary<string, string>
        {
            ["1017"] = "62",
            ["1092"] = DEVICE_CULTURE.TwoLetterISOLanguageName,
            ["1529"] = DeviceId,
            ["1148"] = string.Empty,
            ["2148"] = CurrentDevicePlatform,
            ["APP_VERSION"] = AppVersion,
        };
        if (!string.IsNullOrEmpty(logonKey))
        {
            request["1025"] = logonKey;
        }
        return new[] { request };
    }

    /// <summary>
    /// Sends the hello; the service writes its answer into the same rows, from which the
    /// server's public key (1527), business date (1093) and the bank's settings (log-on
    /// mechanisms, languages, auto-logout times, contact details, purpose symbols) are kept.
    /// Then leaves the first page.
    /// </summary>
    public static async Task InvokeSayHello(Dictionary<string, string>[] request)
    {
        // At start the proxy is made on another task (MainActivity.OnCreate); wait for it as the
        // start waits for the database, up to 15 s in 200 ms steps.
        for (var waited = 0; WebServiceManager == null && waited < 15000; waited += 200)
        {
            await Task.Delay(200);
        }
        await WebServiceManager.NativeMBGetAppInfoAsync(IsInternetAvailable, request);
        foreach (var row in request)
        {
            if (row.TryGetValue("1527", out var key) && !string.IsNullOrEmpty(key))
            {
                PublicKey = key;
            }
            if (row.TryGetValue("1093", out var date) && !string.IsNullOrEmpty(date))
            {
                CurrentDate = date;
            }
            ApplicableAuthenticationMechanisms = row.GetValueOrDefault(DeviceConstants.APPLICABLE_AUTHENTICATION_MECHANISMS, ApplicableAuthenticationMechanisms);
            AppLanguages = row.GetValueOrDefault(DeviceConstants.APP_LANGUAGES, AppLanguages);
            AutoLogoutTimeOptions = row.GetValueOrDefault(DeviceConstants.AUTOLOGOUT_TIME_OPTIONS, AutoLogoutTimeOptions);
            BankContactDetailPhone = row.GetValueOrDefault(DeviceConstants.BANK_CONTACT_DETAIL_PHONE, BankContactDetailPhone);
            BankContactEmail = row.GetValueOrDefault(DeviceConstants.BANK_CONTACT_EMAIL, BankContactEmail);
            BankWorkingDay = row.GetValueOrDefault(DeviceConstants.BANK_WORKING_DAY, BankWorkingDay);
            BankWorkingHour = row.GetValueOrDefault(DeviceConstants.BANK_WORKING_HOUR, BankWorkingHour);
            AllowedPurposeSpecialSymbols = row.GetValueOrDefault(DeviceConstants.ALLOWED_PURPOSE_INPUT_SYMBOLS, AllowedPurposeSpecialSymbols);
            RecurringFrequency = row.GetValueOrDefault(DeviceConstants.RECURRING_FREQUENCY, RecurringFrequency);
            NextWorkingDate = row.GetValueOrDefault(DeviceConstants.NEXT_WORKING_DATE, NextWorkingDate);
        }
        // Past the greeting the start goes on: the log-on page for a registered user, else the welcome
        // guide, after the language choice on a first start with no language stored.
        if (!IsUserRegistered && !IsAppSettingAvailable("APP_UI_CULTURE"))
        {
            BankflexUtilityImpl?.PushOpenSelectLanguage();
        }
        else
        {
            RedirectToWelcomeOrPinVerificationPage();
        }
    }

    /// <summary>Makes the culture the app's: threads, resources and DEVICE_CULTURE.</summary>
    public static void SetLocale(CultureInfo culture)
    {
        if (culture == null)
        {
            return;
        }
        DEVICE_CULTURE = culture;
        CultureInfo.DefaultThreadCurrentCulture = culture;
        CultureInfo.DefaultThreadCurrentUICulture = culture;
        CultureInfo.CurrentCulture = culture;
        CultureInfo.CurrentUICulture = culture;
        Resources.BankFlexResx.Culture = culture;
    }

    /// <summary>Reads the device's decimal and group separators from DEVICE_CULTURE.</summary>
    public static void CurrentCultureFromDeviceLocale()
    {
        var format = (DEVICE_CULTURE ?? CultureInfo.CurrentCulture).NumberFormat;
        DeviceDecimalSeparator = format.NumberDecimalSeparator;
        DeviceGroupSeparator = format.NumberGroupSeparator;
    }

    #endregion

    #region Preferences on the device

    /// <summary>The values stored on the device for the next start (device_id, user_name, ...).</summary>
    public static Dictionary<string, string> GetPreference()
    {
        var values = new Dictionary<string, string>();
        foreach (var key in new[] { "device_id", "user_name", "tnc_last_updated_datetime", "banner_id" })
        {
            var value = Preferences.Default.Get<string>(key, null);
            if (value != null)
            {
                values[key] = value;
            }
        }
        return values;
    }

    /// <summary>Keeps the registered user and this device's id for the next start.</summary>
    public static void SetPreferenceOnDevice(string userName)
    {
        Preferences.Default.Set("user_name", userName ?? string.Empty);
        Preferences.Default.Set("device_id", DeviceId ?? string.Empty);
    }

    /// <summary>Start, part 1: the device id and user stored on the device; returns the user name.</summary>
    public static string InitialiseDataAtLaunchFromPreference1()
    {
        var preference = GetPreference();
        if (preference.TryGetValue("device_id", out var deviceId) && !string.IsNullOrEmpty(deviceId))
        {
            DeviceId = deviceId;
        }
        var userName = preference.TryGetValue("user_name", out var name) ? name.Trim().ToLowerInvariant() : string.Empty;
        IsUserRegistered = !string.IsNullOrEmpty(userName) && !string.IsNullOrEmpty(DeviceId);
        return userName;
    }

    /// <summary>Start, part 2: the user and the device model known after the device is read.</summary>
    public static void InitialiseDataAtLaunchFromPreference2(string userName, string modelName)
    {
        if (!string.IsNullOrEmpty(userName))
        {
            UserName = userName;
        }
        if (!string.IsNullOrEmpty(modelName) && string.IsNullOrEmpty(PhoneModelName))
        {
            PhoneModelName = modelName;
        }
    }

    private static Timer loggingTimer;

    /// <summary>Every interval, sends the log lines gathered since the last send to the back end.</summary>
    public static void InitialiseLoggingTimer(int intervalMilliseconds)
    {
        loggingTimer?.Dispose();
        loggingTimer = new Timer(_ =>
        {
            string[] lines;
            lock (LoggingInfoBackup)
            {
                lines = LoggingInfoBackup.ToArray();
                LoggingInfoBackup.Clear();
            }
            if (lines.Length > 0 && WebServiceManager != null)
            {
                _ = WebServiceManager.LogFromDeviceAsync(string.Join(Environment.NewLine, lines), CurrentDevicePlatform);
            }
        }, null, intervalMilliseconds, intervalMilliseconds);
    }

    /// <summary>Whether the app setting is stored in the local database.</summary>
    public static bool IsAppSettingAvailable(string name)
    {
        return !string.IsNullOrEmpty(GetAppSetting(name));
    }

    /// <summary>An app setting stored in the local database.</summary>
    public static string GetAppSetting(string name)
    {
        return Database?.CheckAndRetrieveAppProperty(name);
    }

    #endregion

    #region Biometrics

    /// <summary>A random salt (Base64, 32 bytes) for a new biometric hash.</summary>
    public static string GenerateBiometricHashSalt()
    {
        return Convert.ToBase64String(RandomNumberGenerator.GetBytes(32));
    }

    public static bool HasUserRegisteredForFingerprint(string storedHash) => !string.IsNullOrEmpty(storedHash);

    public static bool HasUserRegisteredForFaceId(string storedHash) => !string.IsNullOrEmpty(storedHash);

    public static bool HasUserRegisteredForBiometric(string storedHash) => !string.IsNullOrEmpty(storedHash);

    /// <summary>Forgets the biometric hashes stored for the user (another user logs on here).</summary>
    public static void ClearBiometricHashData(string userName)
    {
        UserBiometricHashKey = null;
        UserFaceIdHashKey = null;
        UserFingerprintHashKey = null;
        OneLoginUserBiometricRegistrationStatus = false;
        if (Database != null)
        {
            foreach (var key in new[] { "1496", "1653", "1654" })
            {
                Database.CheckAndRemoveAppProperty(key, nameof(ClearBiometricHashData)).Wait();
            }
        }
    }

    /// <summary>The biometric kind the device offers, as its number ("7" fingerprint, "8" face, "9" biometric, "99" none).</summary>
    public static string InitialiseBiometricDetails()
    {
        var type = AppImpl != null && AppImpl.IsBiometricSupported() ? AppImpl.IphoneBiometric() : BiometricType.None;
        return ((int)type).ToString(CultureInfo.InvariantCulture);
    }

    /// <summary>The biometric kind the user chose, else the one the device offers.</summary>
    public static BiometricType GetPreferedBiometricType()
    {
        var chosen = string.IsNullOrEmpty(PreferredBiometricType) ? DeviceSupportedBiometricType : PreferredBiometricType;
        return int.TryParse(chosen, out var number) && System.Enum.IsDefined(typeof(BiometricType), number)
            ? (BiometricType)number
            : BiometricType.None;
    }

    #endregion

    #region Transport and serialization

    /// <summary>
    /// The text encrypted with the server's public key (RSA, OAEP SHA-256, Base64) once the hello
    /// has given one; before that the text goes as it is.
    /// </summary>
    public static string EncryptForTransport(string text, string keyName)
    {
        if (string.IsNullOrEmpty(text) || string.IsNullOrEmpty(PublicKey))
        {
            return text;
        }
        using var rsa = RSA.Create();
        rsa.ImportSubjectPublicKeyInfo(Convert.FromBase64String(PublicKey), out _);
        return Convert.ToBase64String(rsa.Encrypt(Encoding.UTF8.GetBytes(text), RSAEncryptionPadding.OaepSHA256));
    }

    /// <summary>The rows packed with MessagePack (as they are kept in the local database).</summary>
    public static byte[] Serialize(IList<Dictionary<string, string>> rows, string callerName = null)
    {
        return CrossUtility.SerializeWithMessagePack(rows.ToArray());
    }

    /// <summary>Rows packed by Serialize, read back.</summary>
    public static IList<BFDictionary<string, string>> Deserialize(byte[] data)
    {
        var rows = CrossUtility.DeserializeWithMessagePack<Dictionary<string, string>[]>(data);
        return rows?.Select(r => new BFDictionary<string, string>(r)).ToList();
    }

    /// <summary>
    /// A JSON answer body: each array of objects under a name becomes a list of rows
    /// (values as text), e.g. body["data"].
    /// </summary>
    public static Dictionary<string, List<BFDictionary<string, string>>> GetStringToRespBody(string json)
    {
        var body = new Dictionary<string, List<BFDictionary<string, string>>>();
        using var document = JsonDocument.Parse(json);
        foreach (var property in document.RootElement.EnumerateObject())
        {
            if (property.Value.ValueKind != JsonValueKind.Array)
            {
                continue;
            }
            body[property.Name] = property.Value.EnumerateArray()
                .Where(e => e.ValueKind == JsonValueKind.Object)
                .Select(e => new BFDictionary<string, string>(e.EnumerateObject().ToDictionary(p => p.Name,
                    p => p.Value.ValueKind == JsonValueKind.String ? p.Value.GetString() : p.Value.GetRawText())))
                .ToList();
        }
        return body;
    }

    /// <summary>The rows of a business-API answer (its "data" array).</summary>
    public static System.Collections.ObjectModel.ObservableCollection<Dictionary<string, string>> DeserializeRestApiResponse(string businessApi, string sessionId, string responseBody)
    {
        var body = GetStringToRespBody(responseBody);
        return new System.Collections.ObjectModel.ObservableCollection<Dictionary<string, string>>(
            body.TryGetValue("data", out var rows) ? rows.Select(r => (Dictionary<string, string>)r) : Enumerable.Empty<Dictionary<string, string>>());
    }

    #endregion

    #region Files and device services

    /// <summary>The screen as PNG bytes (blurred unless told otherwise), from the device.</summary>
    public static Task<byte[]> CaptureScreenAsync() => AppImpl.CaptureScreenAsync();

    /// <summary>
    /// The name of a file sent by the back end made safe to store: the last path part, with
    /// characters that are not allowed in file names replaced by "_".
    /// </summary>
    public static string ParseFileNameToSaveLocally(string fileName)
    {
        var name = Path.GetFileName(fileName ?? string.Empty);
        foreach (var c in Path.GetInvalidFileNameChars())
        {
            name = name.Replace(c, '_');
        }
        return name;
    }

    private static string SaveToCache(string fileName, string base64Content)
    {
        var path = Path.Combine(Path.GetTempPath(), ParseFileNameToSaveLocally(fileName));
        File.WriteAllBytes(path, Convert.FromBase64String(base64Content));
        return path;
    }

    /// <summary>Saves the Base64 content and offers it to the device's share sheet.</summary>
    public static void DownloadAndShareFile(string fileName, string base64Content)
    {
        var path = SaveToCache(fileName, base64Content);
        MainThread.BeginInvokeOnMainThread(async () => await Share.Default.RequestAsync(new ShareFileRequest(fileName, new ShareFile(path))));
    }

    /// <summary>Saves the Base64 content and opens it with the device's viewer.</summary>
    public static void DownloadAndOpenFile(string fileName, string base64Content)
    {
        var path = SaveToCache(fileName, base64Content);
        MainThread.BeginInvokeOnMainThread(async () => await Launcher.Default.OpenAsync(new OpenFileRequest(fileName, new ReadOnlyFile(path))));
    }

    /// <summary>Lets the user pick a file: "n" name, "p" path, "b" bytes; null when none is picked.</summary>
    public static async Task<IDictionary<string, object>> PickFileAsync()
    {
        var file = await FilePicker.Default.PickAsync();
        if (file == null)
        {
            return null;
        }
        using var stream = await file.OpenReadAsync();
        using var memory = new MemoryStream();
        await stream.CopyToAsync(memory);
        return new Dictionary<string, object> { ["n"] = file.FileName, ["p"] = file.FullPath, ["b"] = memory.ToArray() };
    }

    /// <summary>Asks for the camera when not yet granted; the answer.</summary>
    public static async Task<PermissionStatus> CheckCameraPermission()
    {
        var status = await Permissions.CheckStatusAsync<Permissions.Camera>();
        if (status != PermissionStatus.Granted)
        {
            status = await Permissions.RequestAsync<Permissions.Camera>();
        }
        return status;
    }

    /// <summary>A short message over the current page, shown as an alert with the OK text.</summary>
    public static async Task ShowToastMessageAsync(string message, string title)
    {
        var page = GetCurrentPageAsContentPage();
        if (page != null)
        {
            await page.DisplayAlert(title ?? string.Empty, message, Resources.BankFlexResx.btnOk ?? "OK");
        }
    }

    #endregion
}
