using System.Collections.ObjectModel;
using System.Globalization;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;
using Com.DraraRia.Common.Utils;

namespace LorvaVel.Corporate.Common
{
    /// <summary>
    /// The screens' shared handling of back-end answers (the error gate, statuses, cached
    /// answers), the logon call, and small alert and text helpers.
    /// </summary>
    public static class Utility
    {
        /// <summary>
        /// The balances asked for from the side menu or home: kept as the cached balance list and
        /// shown on the account summary; an error row is shown as an alert instead.
        /// </summary>
        public static void NativeMBGetAccountWithBalanceCompletedForHome(IList<BFDictionary<string, string>> rsList)
        {
            AppUtility.BankflexUtilityImpl?.HideLoader();
            if (CheckForException(rsList))
            {
                AppUtility.AccountBalanceResponseList = rsList;
                AppUtility.BankflexUtilityImpl?.PushOpenAccountSummary(rsList);
            }
        }

        private const string BundleName = "1017";
        private const string ExceptionDataBundle = "39";
        private const string Exception = "1018";
        private const string ErrorNumber = "1331";
        private const string Message = "1019";

        #region Error gate

        /// <summary>The back end's error row of the answer ("1017" = "39" or "1018"), or null.</summary>
        public static BFDictionary<string, string> GetExceptionRow(IList<BFDictionary<string, string>> response)
        {
            return response?.FirstOrDefault(row => row != null && row.TryGetValue(BundleName, out var bundle)
                && (ExceptionDataBundle.Equals(bundle) || Exception.Equals(bundle)));
        }

        /// <summary>
        /// True when the answer holds no error row. Otherwise shows the row's message (1019) in the
        /// bank's alert over the page — unless isSilent — and returns false; the alert's callback
        /// gets the error number (1331) and message.
        /// </summary>
        public static bool CheckForException(this IList<BFDictionary<string, string>> response, ContentPage page = null,
            string headerText = "", string buttonText = "", bool isSilent = false, Action<Request> methodToCall = null,
            bool blur = true, bool isLightDismissEnabled = true)
        {
            var error = GetExceptionRow(response);
            if (error == null)
            {
                return true;
            }
            if (!isSilent)
            {
                var request = new Request
                {
                    ErrorNumber = error.GetValueOrDefault(ErrorNumber),
                    ErrorMessage = error.GetValueOrDefault(Message),
                };
                var title = string.IsNullOrEmpty(headerText) ? AppUtility.GetResouceValueForChannel("bankflex") : headerText;
                var button = string.IsNullOrEmpty(buttonText) ? BankFlexResx.btnOk : buttonText;
                var alerts = AppUtility.BankflexUtilityImpl;
                if (alerts != null)
                {
                    alerts.HideLoader();
                    _ = alerts.ShowBankflexAlert(title, request.ErrorMessage, button, request, methodToCall, blur, isLightDismissEnabled, page);
                }
            }
            return false;
        }

        /// <summary>The error gate with the alert shown only when <paramref name="showAlert"/>.</summary>
        public static bool CheckForException(IList<BFDictionary<string, string>> response, ContentPage page, bool showAlert)
        {
            return CheckForException(response, page, isSilent: !showAlert);
        }

        /// <summary>The message of the answer's error row, or empty when it has none; no alert.</summary>
        public static string GetMessageFromException(IList<BFDictionary<string, string>> response, ContentPage page = null)
        {
            return GetExceptionRow(response)?.GetValueOrDefault(Message) ?? string.Empty;
        }

        #endregion

        #region Logon

        /// <summary>
        /// Makes the page the app's main page (after logon: the side-menu shell, LeftDrawer); a shell
        /// made main becomes AppUtility.AppShell, the shell the app navigates in.
        /// </summary>
        public static void SetMainPage<T>(T page) where T : Page
        {
            if (page is Shell shell)
            {
                AppUtility.AppShell = shell;
            }
            Application.Current.MainPage = page;
        }

        /// <summary>
        /// Logs on again as the user whose details are kept from the last logon (AppUtility.UserName,
        /// the company of AppUtility.LogonKey), with the PIN just entered on the PIN pad.
        /// </summary>
        public static Task InvokeLogonWithPopulatedValues(string pinPassword = null)
        {
            var key = AppUtility.LogonKey ?? string.Empty;
            var separator = key.IndexOf('_');
            var userName = string.IsNullOrEmpty(AppUtility.UserName) ? (separator < 0 ? key : key[..separator]) : AppUtility.UserName;
            var company = separator < 0 ? null : key[(separator + 1)..];
            InvokeLogon("1231", userName, AppUtility.CustomerPhoneNum, null, pinPassword, null, null, null, 0, null, _callBack, null, company);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Logs on with the chosen mechanism (actorId: 1231 password/PIN, 1332 fingerprint, 1651
        /// face, 1652 biometric). The logon key is "user_company" when a company is given
        /// (metthodname). On an error row the action gets the error; otherwise the user's data is
        /// kept, the idle countdown starts, the balances are fetched and the home opens.
        /// </summary>
        public static async void InvokeLogon(string actorId, string userName, string phoneNumber, string password, string pinPassword,
            string otp, string acceptLang, string authenticationType, byte flag, object source, Action<Request> action, Page pageInstance,
            string metthodname = null, string screenName = null)
        {
            var logonKey = string.IsNullOrEmpty(metthodname) ? userName : userName + "_" + metthodname;
            var secret = string.IsNullOrEmpty(password) ? pinPassword : password;
            var request = new Dictionary<string, string>
            {
                [BundleName] = "62",
                ["1025"] = logonKey,
                ["1628"] = metthodname ?? string.Empty,
                ["1080"] = AppUtility.EncryptForTransport(secret ?? string.Empty, "1080"),
                ["1233"] = string.IsNullOrEmpty(authenticationType) ? actorId : authenticationType,
                ["1529"] = AppUtility.DeviceId ?? string.Empty,
                ["1092"] = string.IsNullOrEmpty(acceptLang) ? AppUtility.DEVICE_CULTURE.TwoLetterISOLanguageName : acceptLang,
                ["1598"] = phoneNumber ?? string.Empty,
                ["1084"] = otp ?? string.Empty,
            };
            switch (actorId)
            {
                case "1332":
                    request["1496"] = AppUtility.UserFingerprintHashKey ?? string.Empty;
                    break;
                case "1651":
                    request["1654"] = AppUtility.UserFaceIdHashKey ?? string.Empty;
                    break;
                case "1652":
                    request["1653"] = AppUtility.UserBiometricHashKey ?? string.Empty;
                    break;
            }

            AppUtility.BankflexUtilityImpl?.ShowLoader();
            IList<BFDictionary<string, string>> response;
            try
            {
                response = await AppUtility.WebServiceManager.NativeMBLogonAsync(new ObservableCollection<Dictionary<string, string>> { request }, false);
            }
            finally
            {
                AppUtility.BankflexUtilityImpl?.HideLoader();
            }

            var error = GetExceptionRow(response);
            if (error != null)
            {
                action?.Invoke(new Request { ErrorNumber = error.GetValueOrDefault(ErrorNumber), ErrorMessage = error.GetValueOrDefault(Message) });
                return;
            }

            var actor = response.FirstOrDefault(r => "21".Equals(r.GetValueOrDefault(BundleName)));
            AppUtility.LogonKey = actor?.GetValueOrDefault("1025") ?? logonKey;
            AppUtility.UserName = userName;
            AppUtility.UserContext = actor ?? new BFDictionary<string, string>();
            AppUtility.CustomerName = actor?.GetValueOrDefault("1022");
            AppUtility.EmailAddress = actor?.GetValueOrDefault("1240");
            AppUtility.CustomerPhoneNum = actor?.GetValueOrDefault("1241");
            // The side menu's header: the user's name in the company and the last log-on (yyyyMMdd, HH:mm:ss).
            AppUtility.CorporateUserName = actor?.GetValueOrDefault(DeviceConstants.CORPORATE_USER_NAME);
            AppUtility.LastLoginDate = actor?.GetValueOrDefault(DeviceConstants.LAST_LOGIN_DATE);
            AppUtility.LastLoginTime = actor?.GetValueOrDefault(DeviceConstants.LAST_LOGIN_TIME);
            // The user's preferences (home menu 1971 and its orders 1986/1987, auto-logout 1945): their
            // own row when the bank sends one, else the actor row that carries them.
            AppUtility.ActorPreferences = response.FirstOrDefault(r => "133".Equals(r.GetValueOrDefault(BundleName))) ?? actor ?? new BFDictionary<string, string>();
            AppUtility.Privileges = response.SelectMany(r => r)
                .Where(kv => kv.Value == "Y" || kv.Value == "N")
                .GroupBy(kv => kv.Key).Select(g => g.First()).ToList();
            // The accounts each account action applies to, as the privilege row lists them (the account summary's menus read them).
            var privilegeRow = response.FirstOrDefault(r => DeviceConstants.PRIVILEGE_DATA_BUNDLE.Equals(r.GetValueOrDefault(BundleName)));
            List<string> Accounts(string list) => (privilegeRow?.GetValueOrDefault(list) ?? string.Empty).Split(',', StringSplitOptions.RemoveEmptyEntries).ToList();
            AppUtility.ViewHiddenAccountPrivilegeList = Accounts(DeviceConstants.VIEW_HIDDEN_ACCOUNT_ACCOUNT_NUMBER_LIST);
            AppUtility.SetUnsetMainAccountPrivilegeList = Accounts(DeviceConstants.SET_UNSET_ACCOUNTS_AS_MAIN_ACCOUNT_NUMBER_LIST);
            AppUtility.SetUnsetMuteNotificationPrivilegeList = Accounts(DeviceConstants.SET_UNSET_MUTE_NOTIFICATION_LIST);
            AppUtility.SetAccountsVisibilityPrivilegeList = Accounts(DeviceConstants.SET_ACCOUNTS_VISIBILITY_LIST);
            AppUtility.AccountStatementPrivilegeList = Accounts(DeviceConstants.ACCOUNT_STATEMENT_LIST);
            AppUtility.ViewAccountQrList = Accounts(DeviceConstants.VIEW_ACCOUNT_QR_LIST);
            // The bank's own BIC (the configuration's 1315), which tells same-bank payees and templates.
            AppUtility.BankBranchBIC = response.FirstOrDefault(r => "52".Equals(r.GetValueOrDefault(BundleName)))?.GetValueOrDefault("1315") ?? AppUtility.BankBranchBIC;
            AppUtility.IsUserLoggedIn = true;
            // The idle countdown starts, from the user's auto-logout setting (1945, in seconds) when it has one.
            if (int.TryParse(AppUtility.ActorPreferences.GetValueOrDefault(DeviceConstants.AUTOLOGOUT_TIME), out var idleSeconds) && idleSeconds > 0)
            {
                AppUtility.IdleSessionTimeoutInSeconds = idleSeconds;
            }
            AppUtility.StartSessionTimeoutTracking();
            // The user's balances, kept before the home and the account forms read them.
            await AppUtility.GetAccountBalance();
            AppUtility.BankflexUtilityImpl?.PushOpenHome(response, false);
        }

        #endregion

        #region Statuses and texts

        /// <summary>
        /// How the authorisation list names an instruction status (1066/1105): "Waiting for
        /// Approval" with the next approval level (1445) when there is one, "Reverted back",
        /// "Declined", or the status itself.
        /// </summary>
        public static string GetInstructionStatusForAuthorizationListAndView(string status, string nextAuthorisationLevel)
        {
            switch ((status ?? string.Empty).Trim().ToUpperInvariant())
            {
                case "WAITING FOR CHECKER":
                case "WAITING FOR APPROVAL":
                case "PENDING":
                    return string.IsNullOrWhiteSpace(nextAuthorisationLevel) || nextAuthorisationLevel.Trim() == "0"
                        ? "Waiting for Approval"
                        : "Waiting for Approval " + nextAuthorisationLevel.Trim();
                case "DEAUTHORISED":
                case "REVERTED BACK":
                    return "Reverted back";
                case "REJECTED":
                case "DECLINED":
                    return "Declined";
                case "EXPIRED":
                    return "Expired";
                default:
                    return status ?? string.Empty;
            }
        }

        /// <summary>The colour (hex) of an instruction status text as the authorisation list shows it.</summary>
        public static string GetInstructionStatusForAuthorizationListColor(string status)
        {
            switch ((status ?? string.Empty).Trim().ToUpperInvariant())
            {
                case "WAITING FOR CHECKER":
                case "WAITING FOR APPROVAL":
                    return "#4A90E2";
                case "DEAUTHORISED":
                case "REVERTED BACK":
                    return "#ef5350";
                case "REJECTED":
                case "DECLINED":
                    return "#ee5351";
                case "EXPIRED":
                    return "#515149";
                default:
                    return "#72c11a";
            }
        }

        /// <summary>The text of a recurring frequency code from AppUtility.RecurringFrequency ("TEXT=code;...", as the forms read it).</summary>
        public static string getFrequencyDetails(string frequencyCode)
        {
            foreach (var pair in (AppUtility.RecurringFrequency ?? string.Empty).Split(';'))
            {
                var parts = pair.Split('=');
                if (parts.Length == 2 && parts[1].Trim() == frequencyCode)
                {
                    return parts[0].Trim();
                }
            }
            return string.Empty;
        }

        /// <summary>The first mechanism of the user's list (1016, ";" or "," separated).</summary>
        public static string GetAuthorisationMechanism(string mechanisms)
        {
            return (mechanisms ?? string.Empty).Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(m => m.Trim()).FirstOrDefault() ?? string.Empty;
        }

        /// <summary>True when this device's model is in the ","-separated list (or the list says ALL).</summary>
        public static bool ChecksToApply(string modelsToExclude)
        {
            var models = (modelsToExclude ?? string.Empty).Split(',', StringSplitOptions.RemoveEmptyEntries).Select(m => m.Trim());
            return models.Any(m => m.Equals("ALL", StringComparison.OrdinalIgnoreCase)
                || m.Equals(AppUtility.PhoneModelName ?? string.Empty, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>The text with all but the first and last characters masked ("1234567890", 4, 4, 'X' gives "1234XX7890").</summary>
        public static string MaskedNumber(string text, int visibleStart, int visibleEnd, char mask)
        {
            if (string.IsNullOrEmpty(text) || text.Length <= visibleStart + visibleEnd)
            {
                return text;
            }
            return text.Substring(0, visibleStart) + new string(mask, text.Length - visibleStart - visibleEnd) + text.Substring(text.Length - visibleEnd);
        }

        /// <summary>An amount typed with the device's separators, as an invariant number ("1.234,5" on a "," device gives "1234.5").</summary>
        public static string ConvertToCultureInvariantAmount(string amount)
        {
            if (string.IsNullOrWhiteSpace(amount))
            {
                return amount;
            }
            var text = amount.Replace(AppUtility.DeviceGroupSeparator ?? ",", string.Empty);
            if (!string.IsNullOrEmpty(AppUtility.DeviceDecimalSeparator) && AppUtility.DeviceDecimalSeparator != ".")
            {
                text = text.Replace(AppUtility.DeviceDecimalSeparator, ".");
            }
            return decimal.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out var value)
                ? value.ToString(CultureInfo.InvariantCulture)
                : amount;
        }

        /// <summary>The row's values as objects (navigation parameters).</summary>
        public static BFDictionary<string, object> ConvertStringToObjectDictionary(BFDictionary<string, string> row)
        {
            var result = new BFDictionary<string, object>();
            foreach (var kv in row)
            {
                result[kv.Key] = kv.Value;
            }
            return result;
        }

        #endregion

        #region Cached answers

        /// <summary>True when an answer is kept in the local database under the key.</summary>
        public static bool AppLocalCacheExists(string key)
        {
            return !string.IsNullOrEmpty(AppUtility.Database?.CheckAndRetrieveAppProperty(key, nameof(AppLocalCacheExists)));
        }

        /// <summary>Keeps the answer in the local database under the key (read back by GetDeviceServiceResponseFromLocalDatabase).</summary>
        public static void StoreDeviceServiceResponseInAppCache(IList<BFDictionary<string, string>> response, string key)
        {
            var rows = response.Select(r => new Dictionary<string, string>(r)).ToList();
            AppUtility.Database?.CheckAndCreateOrUpdateAppProperty(key, Convert.ToBase64String(AppUtility.Serialize(rows)), nameof(StoreDeviceServiceResponseInAppCache));
        }

        /// <summary>
        /// The transfer-screen answer kept with the customer's cached data (CUSTOMER_RELATED_CACHED_DATA),
        /// or no rows when nothing is kept: the caller then asks the back end.
        /// </summary>
        public static IList<BFDictionary<string, string>> PrepareTransferScreenFromCache(string serviceName, Page page = null, bool showLoader = false, bool isRepeat = false)
        {
            return GetDeviceServiceResponseFromLocalDatabase(BFConstant.CUSTOMER_RELATED_CACHED_DATA, true) ?? new List<BFDictionary<string, string>>();
        }

        /// <summary>The answer kept under the key, or null.</summary>
        public static IList<BFDictionary<string, string>> GetDeviceServiceResponseFromLocalDatabase(string key, bool isBFDictionary = true)
        {
            return AppUtility.GetDeviceServiceResponseFromLocalDatabase(key, isBFDictionary);
        }

        /// <summary>
        /// A transfer screen's answer from the customer data kept locally (BillPaymentList keeps it
        /// under CUSTOMER_RELATED_CACHED_DATA): the kept rows and a method row ("1017" "154") whose
        /// "2164" is "False" when they were found, "True" when nothing is kept (callers then ask the
        /// back end).
        /// </summary>
        public static IList<BFDictionary<string, string>> PrepareTransferScreenFromCache(string serviceName, ContentPage page = null, bool showLoader = false, bool showAlert = false)
        {
            var rows = GetDeviceServiceResponseFromLocalDatabase(BFConstant.CUSTOMER_RELATED_CACHED_DATA)?.ToList() ?? new List<BFDictionary<string, string>>();
            rows.RemoveAll(r => r.TryGetValue("1017", out var t) && t == "154");
            rows.Add(new BFDictionary<string, string> { { "1017", "154" }, { "1253", serviceName }, { "2164", rows.Count == 0 ? bool.TrueString : bool.FalseString } });
            return rows;
        }

        /// <summary>
        /// After a payment the cached balances and customer data are out of date: the customer data is
        /// dropped so the next screen fetches it anew, and the cache takes the bank's new balances.
        /// </summary>
        public static void UpdateCustomerRelatedLocalCacheForService(IList<BFDictionary<string, string>> response, string serviceName)
        {
            AppUtility.ResetGetAccountWithBalanceAndRetrieveBillPaymentCustomerRelatedDetailsForCaching();
            AppUtility.Database?.CheckAndRemoveAppProperty("CUSTOMER_RELATED_CACHED_DATA", nameof(UpdateCustomerRelatedLocalCacheForService));
            _ = AppUtility.GetAccountBalance();
        }

        #endregion

        #region Alerts and pages

        /// <summary>The page on top of the navigation stack (the current page of the shell).</summary>
        public static Page GetPageForNavigationStack()
        {
            if (AppUtility.AppShell is Shell shell)
            {
                return shell.CurrentPage;
            }
            var navigation = (AppUtility.AppShell as NavigableElement)?.Navigation;
            return navigation?.ModalStack.LastOrDefault() ?? navigation?.NavigationStack.LastOrDefault();
        }

        /// <summary>Opens the app's page in the device settings (after a permission was refused).</summary>
        public static void GoToSetting()
        {
            AppUtility.AppImpl?.OpenAppSettings();
        }

        /// <summary>The merchant's logo from its base64 image text (empty text gives none).</summary>
        public static ImageSource GetMerchantImageContent(string merchantImageSource)
        {
            if (string.IsNullOrEmpty(merchantImageSource))
            {
                return null;
            }
            byte[] imageAsBytes = Convert.FromBase64String(merchantImageSource);
            return ImageSource.FromStream(() => new MemoryStream(imageAsBytes));
        }

        /// <summary>
        /// Tells a user linked to several companies (the "41" rows) that they must pick one: the
        /// bank's alert with the message over the page.
        /// </summary>
        public static Task SwapContractDisplayPopUp(ContentPage page, string title, string message, string buttonText,
            IList<BFDictionary<string, string>> contracts, bool blur)
        {
            return AppUtility.BankflexUtilityImpl?.ShowBankflexAlert(title, message, buttonText, null, null, blur, true, page) ?? Task.CompletedTask;
        }

        /// <summary>A two-button question over the page; the accept button runs <paramref name="onAccept"/>.</summary>
        public static async void ShowConfirmPopup(ContentPage page, string title, string message, string acceptText, string cancelText, Action onAccept, bool isCancelable = true)
        {
            page ??= GetPageForNavigationStack() as ContentPage;
            if (page == null)
            {
                return;
            }
            if (await page.DisplayAlert(title, message, acceptText, cancelText))
            {
                onAccept?.Invoke();
            }
        }

        /// <summary>A one-button alert over the current page.</summary>
        public static Task ShowAlert(string title, string message, string cancelText)
        {
            var page = GetPageForNavigationStack();
            return page == null ? Task.CompletedTask : page.DisplayAlert(title, message, cancelText);
        }

        /// <summary>Tells the user that no account can pay: none has a balance above zero.</summary>
        public static void ShowZeroBalanceAccount(Page page)
        {
            _ = ShowAlert(AppUtility.GetResouceValueForChannel("bankflex"), BankFlexResx.no_account_with_non_zero_balance, BankFlexResx.btnOk);
        }

        /// <summary>The header image of a result pop-up for a payment to this bank's own customers.</summary>
        public static string GetBankLogo()
        {
            return "bank_logo.png";
        }

        /// <summary>
        /// A payment whose equivalent in the base currency exceeds the threshold (2369) needs a
        /// supporting document; below it, or with a document attached, the form may go on.
        /// </summary>
        public static bool ValidateUploadedDocuemnt(decimal equivalentAmount, string documentValidationAmount, bool isDocumentAttached)
        {
            if (string.IsNullOrEmpty(documentValidationAmount) || isDocumentAttached)
            {
                return true;
            }
            return equivalentAmount <= AppUtility.TryCastToDecimal(documentValidationAmount);
        }

        /// <summary>A rooted or jailbroken device may not run the app: the user is told, then the app closes.</summary>
        public static async void PerformSecurityCheck(Page page)
        {
            if (AppUtility.AppImpl?.IsDeviceCompromised() != true)
            {
                return;
            }
            page ??= GetPageForNavigationStack();
            if (page != null)
            {
                await page.DisplayAlert(AppUtility.GetResouceValueForChannel("bankflex"), BankFlexResx.rooted_jailbreak_device, BankFlexResx.btnOk);
            }
            AppUtility.AppImpl.CloseApp();
        }

        /// <summary>Activation needs a SIM card in the device; without one the user is told so over the page (when given).</summary>
        public static async Task<bool> IsSIMInstalled(Page page)
        {
            if (AppUtility.AppImpl != null && await AppUtility.AppImpl.IsSimAvailable())
            {
                return true;
            }
            if (page != null)
            {
                await page.DisplayAlert(AppUtility.GetResouceValueForChannel("bankflex"), BankFlexResx.no_valid_sim, BankFlexResx.btnOk);
            }
            return false;
        }

        /// <summary>The icon glyph and name of the biometric the user chose, else the one the device offers (empty for none).</summary>
        public static Task<(string BiometricIcon, string BiometricLabel)> GetBiometricDetails()
        {
            (string, string) details = AppUtility.GetPreferedBiometricType() switch
            {
                LorvaVel.Shared.Enum.BiometricType.Face => ("\"", BankFlexResx.face),
                LorvaVel.Shared.Enum.BiometricType.Fingerprint => ("!", BankFlexResx.fingerprint),
                LorvaVel.Shared.Enum.BiometricType.BM => ("!", BankFlexResx.biometric),
                _ => (string.Empty, string.Empty),
            };
            return Task.FromResult(details);
        }

        /// <summary>The app's short name as shown to the user (its configured name, else the channel's app-name text).</summary>
        public static string ResolveAppShortName() =>
            string.IsNullOrEmpty(AppUtility.AppName) ? AppUtility.GetResouceValueForChannel("label_app_name") : AppUtility.AppName;

        /// <summary>Tells the user the menu is not there yet.</summary>
        public static void DisplayComingSoonAlert()
        {
            _ = ShowAlert(AppUtility.GetResouceValueForChannel("bankflex"), BankFlexResx.label_coming_soon, BankFlexResx.btnOk);
        }

        #endregion

        #region Menu tile colours

        public static Random rnd { get; set; }
        public static Color actualColor { get; set; }
        public static Color randomColor { get; set; }
        /// <summary>The colours the menu tiles take turns in.</summary>
        public static Color[] colors { get; } =
        {
            Color.FromArgb("#0A3B7D"), Color.FromArgb("#25A8E0"), Color.FromArgb("#008000"),
            Color.FromArgb("#FF7318"), Color.FromArgb("#EF3A36"), Color.FromArgb("#FECF20"),
        };

        /// <summary>The amount entry being edited, whose text is cleared when the session times out.</summary>
        public static Entry SelectedFormattedAmountEntry { get; set; }

        #endregion

        #region Amounts and accounts (005 Views)

        /// <summary>
        /// The amount in the base currency: divided by the currency's buy rate (1044) from the
        /// rate rows (46; rates are units of the currency per base unit); 0 when the currency has
        /// no rate.
        /// </summary>
        public static decimal ConvertAmountToBaseCurrency(string amount, string currency, IList<BFDictionary<string, string>> rates, string callerName = "")
        {
            var value = AppUtility.TryCastToDecimal(amount);
            if (string.IsNullOrEmpty(currency) || currency.Equals(AppUtility.BaseCurrency, StringComparison.OrdinalIgnoreCase))
            {
                return value;
            }
            var row = rates?.FirstOrDefault(r => r != null && currency.Equals(r.GetValueOrDefault("1043"), StringComparison.OrdinalIgnoreCase));
            var rate = AppUtility.TryCastToDecimal(row?.GetValueOrDefault("1044"));
            return rate == 0 ? 0 : value / rate;
        }

        /// <summary>
        /// True when the account's available balance covers the amount (at the sell rate when the
        /// currencies differ) plus the fee; otherwise shows the insufficient-balance alert over the
        /// page and returns false.
        /// </summary>
        public static bool ValidateAvailableAccountBalance(ContentPage page, string availableBalance, string amount, string sellRate, string fee, bool isCrossCurrency)
        {
            var debit = AppUtility.TryCastToDecimal(amount);
            if (isCrossCurrency && AppUtility.TryCastToDecimal(sellRate) != 0)
            {
                debit = AppUtility.TryCastToDecimal(sellRate);
            }
            debit += AppUtility.TryCastToDecimal(fee);
            if (debit <= AppUtility.TryCastToDecimal(availableBalance))
            {
                return true;
            }
            _ = AppUtility.BankflexUtilityImpl?.ShowBankflexAlert(AppUtility.GetResouceValueForChannel("bankflex"), BankFlexResx.label_insufficient_balance_in_source_account, BankFlexResx.btnOk, cp: page);
            return false;
        }

        /// <summary>The alert for a screen with no account holding a balance to pay from; its button leaves the screen.</summary>
        public static void ShowZeroBalanceAccount(ContentPage page)
        {
            _ = AppUtility.BankflexUtilityImpl?.ShowBankflexAlert(AppUtility.GetResouceValueForChannel("bankflex"), BankFlexResx.no_account_with_non_zero_balance, BankFlexResx.btnOk, null,
                r => MainThread.BeginInvokeOnMainThread(async () => { if (page?.Navigation?.NavigationStack.Count > 1) await page.Navigation.PopAsync(); }), cp: page);
        }

        /// <summary>Asks the back end again for the user's favourites of the given type (after one is created); an error row is shown.</summary>
        public static async void GetFavoriteList(string type)
        {
            var request = new ObservableCollection<Dictionary<string, string>> { new Dictionary<string, string> { { "1017", "62" }, { "1284", type } } };
            var response = await AppUtility.WebServiceManager.NativeMBGetFavoriteListAsync(request);
            AppUtility.BankflexUtilityImpl?.HideLoader();
            CheckForException(response);
        }

        #endregion

        /// <summary>Resource text of the key (see AppUtility.GetResource).</summary>
        public static string GetResource(string key) => AppUtility.GetResource(key);

        /// <summary>Opens a WhatsApp chat with the number (its digits; Help's chat line).</summary>
        public static void LaunchWhatsapp(string phoneNumber)
        {
            var digits = new string((phoneNumber ?? string.Empty).Where(char.IsDigit).ToArray());
            _ = Launcher.Default.OpenAsync(new Uri("https://wa.me/" + digits));
        }
        #region Home (006)

        /// <summary>The page to tell when the logon run again with the kept details (InvokeLogonWithPopulatedValues) is refused.</summary>
        public static Action<Request> _callBack { get; set; }

        /// <summary>
        /// The home's balances asked for again: the user's accounts with their balances, handed to
        /// the home (LoadAccountWithBalanceResponse); an error row is shown.
        /// </summary>
        public static async Task InvokeHomeWithPopulatedValues()
        {
            var request = new ObservableCollection<Dictionary<string, string>> { new Dictionary<string, string> { { BundleName, "62" } } };
            var response = await AppUtility.WebServiceManager.NativeMBGetAccountWithBalanceAsync(request);
            AppUtility.BankflexUtilityImpl?.HideLoader();
            LoadAccountWithBalanceResponse(response, true);
        }

        /// <summary>The side menu's Home: the home opened anew with the user's balances.</summary>
        public static async void InvokeHome()
        {
            var request = new ObservableCollection<Dictionary<string, string>> { new Dictionary<string, string> { { BundleName, "62" } } };
            var response = await AppUtility.WebServiceManager.NativeMBGetAccountWithBalanceAsync(request);
            AppUtility.BankflexUtilityImpl?.HideLoader();
            if (CheckForException(response))
            {
                AppUtility.AccountBalanceResponseList = response;
                AppUtility.BankflexUtilityImpl?.PushOpenHome(response, false);
            }
        }

        /// <summary>
        /// The balances answer: kept as the cached balance list when it holds the accounts (44) and
        /// shown on the home (its total and account graph when <paramref name="updateTotal"/>); an
        /// error row is shown instead.
        /// </summary>
        public static void LoadAccountWithBalanceResponse(IList<BFDictionary<string, string>> response, bool updateTotal)
        {
            if (CheckForException(response))
            {
                if (response.Any(x => "44".Equals(x["1017"])))
                    AppUtility.AccountBalanceResponseList = response;
                AppUtility.BankflexUtilityImpl?.UpdateHomeModel(response, updateTotal);
            }
        }

        /// <summary>
        /// Opens what a home tile or icon stands for: the tile's menu id (<paramref name="frameId"/>,
        /// else <paramref name="classId"/>) through the side menu's own switch (LeftDrawer), the
        /// "moreIcon" the More menu with the home's answer, the "notificationIcon" the notifications,
        /// the top-up (1961) and cards (1962) tiles their lists.
        /// </summary>
        public static void PushOpenSelectedPageFromHome(string classId, string frameId, ObservableCollection<BFDictionary<string, string>> response)
        {
            var id = string.IsNullOrEmpty(frameId) ? classId : frameId;
            switch (id)
            {
                case "moreIcon":
                    AppUtility.BankflexUtilityImpl?.PushOpenMore(response);
                    break;
                case "notificationIcon":
                    AppUtility.BankflexUtilityImpl?.PushOpenNotifications();
                    break;
                case "2057":
                    AppUtility.ServiceImpl?.GetPromotionalBannerDetails();
                    break;
                case "1961":
                    AppUtility.BankflexUtilityImpl?.NavigateToAsync("TopUpList");
                    break;
                case "1962":
                    AppUtility.BankflexUtilityImpl?.PushOpenPhysicalCard();
                    break;
                default:
                    (Application.Current?.MainPage as LeftDrawer ?? AppUtility.AppShell as LeftDrawer)?.NavigateToFunction(id, EventArgs.Empty);
                    break;
            }
        }

        /// <summary>
        /// An instruction's authorisation history (request 22 with the instruction's 1439, 1440, 1239
        /// and 1318; an absent one is sent empty), shown on InstructionAuthorisationHistory.
        /// </summary>
        public static async void OpenInstructionAuthorisationHistory(IDictionary<string, string> instruction)
        {
            AppUtility.BankflexUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);
            var request = new Dictionary<string, string> { { "1017", "22" } };
            foreach (var key in new[] { "1439", "1440", "1239", "1318" })
                request.Add(key, instruction != null && instruction.TryGetValue(key, out var value) ? value : string.Empty);
            var response = await AppUtility.WebServiceManager.NativeMBRetrieveInstructionVersionAuthorisationDetailsAsync(new ObservableCollection<Dictionary<string, string>> { request });
            var isSuccessful = CheckForException(response);
            AppUtility.BankflexUtilityImpl?.HideLoader();
            if (isSuccessful)
                MainThread.BeginInvokeOnMainThread(() =>
                    AppUtility.BankflexUtilityImpl?.NavigateToAsync("InstructionAuthorisationHistory", new Dictionary<string, object> { { "2", response } }));
        }

        /// <summary>Where the device is (Locate2 centres the map there when the bank has no position of its own).</summary>
        public static async Task<Location> GetCurrentLocation()
        {
            return await Geolocation.Default.GetLastKnownLocationAsync()
                ?? await Geolocation.Default.GetLocationAsync(new GeolocationRequest(GeolocationAccuracy.Medium));
        }

        #endregion

        /// <summary>
        /// An alert over the page (the current page when none is given). With a cancel button the
        /// action runs only when the accept button is chosen; without one, once the alert is closed.
        /// </summary>
        public static async Task DisplayAlert(Page page, string title, string message, string accept, string cancel, Action<Request> action)
        {
            page ??= GetPageForNavigationStack();
            if (page == null)
            {
                return;
            }
            var accepted = true;
            if (string.IsNullOrEmpty(cancel))
            {
                await page.DisplayAlert(title, message, accept);
            }
            else
            {
                accepted = await page.DisplayAlert(title, message, accept, cancel);
            }
            if (accepted)
            {
                action?.Invoke(null);
            }
        }

        /// <summary>The keep-alive's answer: an error row (the session has ended) is shown as the bank's alert.</summary>
        public static void NativeMBFakeServerCallCompletedResult(IList<BFDictionary<string, string>> response)
        {
            CheckForException(response);
        }
    }
}
