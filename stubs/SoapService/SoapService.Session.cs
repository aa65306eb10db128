// Stand-in for the bank's back end (see SoapService.cs): logon, sessions, OTPs, activation, biometrics, settings.
using System;
using System.Security.Cryptography;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Security.Cryptography;
using System.Threading.Tasks;
using Com.DraraRia.Common.Utils;

namespace LorvaVel.Shared.Service;

public partial class SoapService
{
    /// <summary>
    /// Logon: user from 2302 USER_NAME or 1025 LOGON_KEY (user or user_company), secret in 1080 PASSWORD.
    /// With 1233 = 1231 (or none) the secret is the password or the app PIN (the app logs on with the
    /// PIN after activation); 1827 takes the PIN only; 1332/1651/1652 take the registered hash
    /// (1496/1654/1653). An empty secret is the switch to another contract of the person logged on
    /// (the same 1703 PERSON_ID). An unknown user answers 00041, a wrong secret 00040.
    /// </summary>
    public Task<IList<BFDictionary<string, string>>> NativeMBLogonAsync(ObservableCollection<Dictionary<string, string>> requestList, bool isFingerPrintUnlockInNavigationStack) =>
        Serve(requestList, q =>
        {
            var user = FindUser(q["2302"] != "" ? q["2302"] : q["1025"]);
            var company = q["1628"] != "" ? q["1628"] : q["1916"];
            if (user == null || (company != "" && !IsCompany(company)))
                return Fail(ErrorNumbers.ACTOR_AUTHENTICATION_FAILED, "The user id or password is not correct.");
            var mech = q["1233"] == "" ? DeviceConstants.AUTHENTICATION_TYPE_DRARARIA : q["1233"];
            var secret = q["1080"];
            bool ok = mech switch
            {
                DeviceConstants.AUTHENTICATION_TYPE_DRARARIA => secret != "" ? secret == user.Password || secret == user.Pin : _user?.PersonId == user.PersonId,
                DeviceConstants.AUTHENTICATION_TYPE_PIN => secret == user.Pin,
                "1332" or "1651" or "1652" => q[HashKey(mech)] != "" && user.Biometrics.TryGetValue(mech, out var h) && h == q[HashKey(mech)],
                _ => false
            };
            if (!ok) return Fail(ErrorNumbers.INVALID_PASSWORD, "The user id or password is not correct.");
            _user = user;
            var rows = Rows(Row("HOME_FROM_LOGON"), ActorRow(user), CustomerRow());
            _lastLogons[user] = DateTime.Now;
            rows.AddRange(AccountSummaryRows(user));
            return rows;
        }, needsSession: false);

    /// <summary>When each user last logged on to this bank (the actor row's 1184/1185 until the next log-on).</summary>
    readonly Dictionary<User, DateTime> _lastLogons = new();

    BFDictionary<string, string> ActorRow(User u) => Row(DeviceConstants.ACTOR_DATA_BUNDLE,
        "1022", _customer.Name, "1023", _customer.CustomerId, "1024", u.ActorId, "1025", u.LogonKey(_customer), "1240", u.Email, "1241", u.Mobile,
        "2302", u.UserName, "1703", u.PersonId, "1149", u.Name, "1628", _customer.CompanyId, "1916", _customer.CorporateId, "1237", Mechanisms(u), "1016", DeviceConstants.AUTHENTICATION_TYPE_OTP,
        "1945", u.AutoLogout, "1971", u.Dashboard, "1986", u.Dashboard, "1987", u.Dashboard, "1093", DateTime.Today.ToString("yyyyMMdd"),
        "2458", u.CanAuthorise ? "Y" : "N", // 2458: may see and act on other users' instructions (the approvals page's own/others switch)
        DeviceConstants.CORPORATE_USER_NAME, u.Name,
        // The last log-on before this one (this one's, for a first).
        DeviceConstants.LAST_LOGIN_DATE, _lastLogons.GetValueOrDefault(u, DateTime.Now).ToString("yyyyMMdd", Inv),
        DeviceConstants.LAST_LOGIN_TIME, _lastLogons.GetValueOrDefault(u, DateTime.Now).ToString("HH:mm:ss", Inv));

    BFDictionary<string, string> CustomerRow() => Row(DeviceConstants.CUSTOMER_DATA_BUNDLE,
        "1023", _customer.CustomerId, "1022", _customer.Name, "1575", _customer.Name, "1916", _customer.CorporateId, "1628", _customer.CompanyId,
        "1076", _customer.Phone, "1283", _customer.Address);

    public Task<IList<BFDictionary<string, string>>> NativeMBLogoutAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        Serve(requestList, q => { _user = null; return Ok("You have logged out."); });

    /// <summary>
    /// The hello: writes the bank's public key, date, next working date, base currency and the settings of the seed's
    /// greeting (log-on mechanisms, languages, auto-logout times, contact, purpose symbols) into the
    /// caller's first dictionary.
    /// </summary>
    public Task NativeMBGetAppInfoAsync(bool isInternetAvailable, Dictionary<string, string>[] rsList)
    {
        lock (_gate)
        {
            if (rsList is { Length: > 0 } && rsList[0] != null)
            {
                rsList[0]["1527"] = System.Convert.ToBase64String(_rsa.Value.ExportSubjectPublicKeyInfo());
                rsList[0]["1093"] = DateTime.Today.ToString("yyyyMMdd");
                rsList[0][DeviceConstants.NEXT_WORKING_DATE] = NextWorkingDay(DateTime.Today).ToString("yyyyMMdd");
                rsList[0]["1192"] = _seed.BaseCurrency;
                rsList[0]["1315"] = _seed.SwiftBic;
                var g = _seed.Greeting;
                rsList[0][DeviceConstants.APPLICABLE_AUTHENTICATION_MECHANISMS] = g["logonMechanisms"];
                rsList[0][DeviceConstants.APP_LANGUAGES] = g["languages"];
                rsList[0][DeviceConstants.AUTOLOGOUT_TIME_OPTIONS] = g["autoLogoutOptions"];
                rsList[0][DeviceConstants.BANK_CONTACT_DETAIL_PHONE] = _seed.Helpline.Hotline;
                rsList[0][DeviceConstants.BANK_CONTACT_EMAIL] = g["contactEmail"];
                rsList[0][DeviceConstants.BANK_WORKING_DAY] = g["workingDay"];
                rsList[0][DeviceConstants.BANK_WORKING_HOUR] = g["workingHour"];
                rsList[0][DeviceConstants.ALLOWED_PURPOSE_INPUT_SYMBOLS] = g["purposeSymbols"];
                rsList[0][DeviceConstants.RECURRING_FREQUENCY] = g["recurringFrequency"];
            }
        }
        return Task.CompletedTask;
    }

    public Task LogFromDeviceAsync(string message, string platform, bool ignoreWriting = true, bool isFromException = false, bool forcedLogging = false) => Task.CompletedTask;

    public Task<IList<BFDictionary<string, string>>> NativeMBFakeServerCallAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        Serve(requestList, q => Ok("Session kept alive."));

    public Task<IList<BFDictionary<string, string>>> NativeMBGenerateOTPAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        Serve(requestList, q => Rows(Row(DeviceConstants.AUTHORISATION_REQUEST_DATA_BUNDLE, "1232", IssueOtp(_user, q["1253"]).Id, "1241", _user.Mobile)));

    public Task<IList<BFDictionary<string, string>>> NativeMBResendOTPAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        Serve(requestList, q =>
        {
            var user = _user ?? _seed.Users.FirstOrDefault(u => u.ActorId == q["1024"] || u.PersonId == q["1703"]);
            if (user == null) return Fail(ErrorNumbers.SMA_USER_NOT_EXISTS, "The user is not known to the bank.");
            var old = _otps.TryGetValue(q["1232"], out var o) ? o.Purpose : "";
            return Ok("A new code has been sent.", "1232", IssueOtp(user, old).Id);
        }, needsSession: false);

    // ---- activation: account + phone, OTP, then the app PIN ----------------------------------

    public Task<IList<BFDictionary<string, string>>> NativeMBSearchSubscriberAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        Serve(requestList, q =>
        {
            if (Own(q["1031"]) == null) return Fail(ErrorNumbers.INVALID_ACCOUNT_NUMBER, "The account number is not known to the bank.");
            var phone = Digits(q["1598"]).TrimStart('0');
            var user = phone.Length >= 8 ? _seed.Users.FirstOrDefault(u => Digits(u.Mobile).EndsWith(phone)) : null;
            if (user == null) return Fail(ErrorNumbers.SMA_USER_NOT_EXISTS, "No user of this company has that phone number.");
            var otp = IssueOtp(user, "ACTIVATION");
            return Ok("A code has been sent to your phone.", "1023", _customer.CustomerId, "1232", otp.Id, "1598", user.Mobile, "1926", "30", "2032", NextId("HS"), "1989", _seed.Helpline.Hotline);
        }, needsSession: false);

    static string Digits(string s) => new string((s ?? "").Where(char.IsDigit).ToArray());

    public Task<IList<BFDictionary<string, string>>> NativeMBVerifyPhoneAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        Serve(requestList, q =>
        {
            var user = _otps.TryGetValue(q["1232"], out var o) ? o.User : null;
            var error = CheckOtp(q["1232"], q["USER_PIN"], user);
            if (error != null) return error;
            o.Verified = true;
            return Ok("Your phone number is verified.");
        }, needsSession: false);

    public Task<IList<BFDictionary<string, string>>> NativeMBResendCodeAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        Serve(requestList, q =>
        {
            if (!_otps.TryGetValue(q["1232"], out var old)) return Fail(ErrorNumbers.OTP_DETAILS_NOT_FOUND, "Start the activation again.");
            return Ok("A new code has been sent.", "1232", IssueOtp(old.User, old.Purpose).Id, "2032", q["2032"]);
        }, needsSession: false);

    /// <summary>Completes activation once VerifyPhone accepted the OTP: sets the user's app PIN (USER_PIN).</summary>
    public Task<IList<BFDictionary<string, string>>> NativeMBRegisterSubscriberVerifyPhoneAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        Serve(requestList, q =>
        {
            if (!_otps.TryGetValue(q["1232"], out var otp) || !otp.Verified)
                return Fail(ErrorNumbers.OTP_DETAILS_NOT_FOUND, "Verify your phone number first.");
            var user = otp.User;
            if (q["USER_PIN"].Length >= 4) user.Pin = q["USER_PIN"];
            otp.Verified = false;
            var key = user.LogonKey(_customer);
            return Rows(
                Row(DeviceConstants.CUSTOMER_DATA_BUNDLE, "1023", _customer.CustomerId, "1024", user.ActorId, "1025", key),
                Row(DeviceConstants.CONTEXT_TO_DATA_BUNDLE, "1108", user.UserName, "1023", _customer.CustomerId, "1084", key),
                // VerifyPhone logs on from this row: the user name (1108), actor (1023) and logon key (1084).
                Row("5", "1108", user.UserName, "1023", user.ActorId, "1084", key));
        }, needsSession: false);

    // ---- biometrics and linked contracts -----------------------------------------------------

    /// <summary>The user behind 1025/2302 when 1080 is their password; null otherwise.</summary>
    User PasswordUser(Req q)
    {
        var user = FindUser(q["1025"] != "" ? q["1025"] : q["2302"]);
        return user != null && q["1080"] == user.Password && (q["1916"] == "" || IsCompany(q["1916"])) ? user : null;
    }

    /// <summary>The user's contract (41): the company, the user's log-on in it (2567) and whether it is the one in use (2570).</summary>
    BFDictionary<string, string> ContractRow(User u, bool inUse = true) => Row(DeviceConstants.CUSTOMER_DATA_BUNDLE,
        "1023", _customer.CustomerId, "1916", _customer.CorporateId, "1628", _customer.CompanyId, "1022", _customer.Name, "2569", _customer.Name + " (" + u.UserName + ")",
        "2567", u.UserName, "1025", u.LogonKey(_customer), "1777", "#1E88E5", "2570", inUse ? "true" : "false", "2066", "", "2573", "false");

    public Task<IList<BFDictionary<string, string>>> NativeMBGetLinkedUserListAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        Serve(requestList, q => PasswordUser(q) is { } u ? Rows(ContractRow(u)) : Fail(ErrorNumbers.INVALID_PASSWORD, "The user id or password is not correct."), needsSession: false);

    public Task<IList<BFDictionary<string, string>>> NativeMBVerifyCustomerFingerprintRegistrationDetailsAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        Serve(requestList, q =>
        {
            var u = PasswordUser(q);
            if (u == null) return Fail(ErrorNumbers.INVALID_PASSWORD, "The user id or password is not correct.");
            var otp = IssueOtp(u, "BIOMETRIC_REGISTRATION");
            return Rows(ActorRow(u), ContractRow(u), Row(DeviceConstants.OTP_DATA_BUNDLE, "1703", u.PersonId, "1241", u.Mobile, "1232", otp.Id));
        }, needsSession: false);

    /// <summary>Stores a biometric hash (1653) for the type in 1815, after the OTP (or for the logged-on user, 2576=TRUE).</summary>
    public Task<IList<BFDictionary<string, string>>> NativeMBRegisterBiometricAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        Serve(requestList, q =>
        {
            var user = q["2576"].Equals("TRUE", StringComparison.OrdinalIgnoreCase) && _user != null ? _user : FindUser(q["2302"] != "" ? q["2302"] : q["1025"]);
            if (user == null) return Fail(ErrorNumbers.SMA_USER_NOT_EXISTS, "The user is not known to the bank.");
            if (user != _user)
            {
                var error = CheckOtp(q["1232"], q["1084"], user);
                if (error != null) return error;
            }
            var hash = new[] { q["1653"], q["1496"], q["1654"] }.FirstOrDefault(h => h != "");
            if (hash == null) return Fail(ErrorNumbers.INVALID_AUTHORIZATION_CREDENTIALS, "No biometric data was received.");
            var type = q["1815"].ToUpperInvariant() switch
            {
                // The app sends its BiometricType as a number: 7 fingerprint, 8 face, 9 device biometric.
                "1332" or "7" or "FP" or "FINGERPRINT" or "TOUCHID" => "1332",
                "1651" or "8" or "FACE" or "FACEID" => "1651",
                _ => "1652"
            };
            user.Biometrics[type] = hash;
            return Rows(Row(DeviceConstants.ACTOR_DATA_BUNDLE, "1024", user.ActorId, "1025", user.LogonKey(_customer), "1815", type));
        }, needsSession: false);

    public Task<IList<BFDictionary<string, string>>> NativeMBLinkedUserListForSwapContractAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        Serve(requestList, q =>
        {
            // The contracts of the person logged on: each log-on of the seed's users with the same 1703.
            var rows = _seed.Users.Where(u => u.PersonId == _user.PersonId).Select(u => ContractRow(u, u == _user)).ToList();
            rows.Add(ConfigRow());
            return rows;
        });

    // ---- settings ----------------------------------------------------------------------------

    public Task<IList<BFDictionary<string, string>>> NativeMBChangePasswordAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        Serve(requestList, q =>
        {
            if (q["1080"] != _user.Password) return Fail(ErrorNumbers.INVALID_PASSWORD, "Your current password is not correct.");
            if (q["1668"].Length < 8 || q["1668"] == _user.Password) return Fail(ErrorNumbers.ACTOR_SMS_PASSWORD_POLICY, "The new password must have at least 8 characters and differ from the current one.");
            if (q["1669"] != "" && q["1669"] != q["1668"]) return Fail(ErrorNumbers.PIN_DOESNOT_MATCH_CONFIRMPIN, "The new passwords do not match.");
            _user.Password = q["1668"];
            return Ok("Your password has been changed.");
        });

    public Task<IList<BFDictionary<string, string>>> NativeMBSetAutoLogoutDetailsAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        Serve(requestList, q => { _user.AutoLogout = q["1945"]; return Ok("Auto logout updated.", "1945", _user.AutoLogout); });

    public Task<IList<BFDictionary<string, string>>> NativeMBSavePersonalizationSettingsAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        Serve(requestList, q =>
        {
            _user.Dashboard = q["1971"];
            return Rows(Row(DeviceConstants.ACTOR_PREFERENCES_DATA_BUNDLE, "1971", _user.Dashboard, "1986", _user.Dashboard, "1987", _user.Dashboard));
        });

    /// <summary>Pre-flight of the flows that start with the approval methods (domestic, Bakong, wallet, FD, queue…).</summary>
    public Task<IList<BFDictionary<string, string>>> NativeMBGetAuthorisationMechanismAsync(ObservableCollection<Dictionary<string, string>> requestList) =>
        Serve(requestList, q => Rows(AuthorisationRow(q, q["1253"])));
}
