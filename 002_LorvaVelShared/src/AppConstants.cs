namespace LorvaVel.Shared
{
    /// <summary>
    /// Keys and values the screens share: back-end field codes (the `_NNNN` members are the
    /// DeviceConstants field numbers as text), navigation parameter slots (PARAMETERn is slot n,
    /// written as "" + PARAMETERn), service names, style keys and the saved language.
    /// </summary>
    public static class AppConstants
    {
        // Back-end field codes (DeviceConstants).
        public const string _5 = "5";
        public const string _1017 = "1017";
        public const string _1023 = "1023";
        public const string _1031 = "1031";
        public const string _1033 = "1033";
        public const string _1043 = "1043";
        public const string _1082 = "1082";
        public const string _1084 = "1084";
        public const string _1108 = "1108";
        public const string _1231 = "1231";
        public const string _1232 = "1232";
        public const string _1243 = "1243";
        public const string _1530 = "1530";
        public const string _1598 = "1598";
        public const string _1660 = "1660";
        public const string _1789 = "1789";
        public const string _1907 = "1907";
        public const string _2032 = "2032";

        /// <summary>The PIN, as stored in the app properties and sent on activation.</summary>
        public const string USER_PIN = "USER_PIN";
        public const string YES_CONST = "Y";

        // Service names (field 1253) and where a logon comes from.
        public const string PAYMENT = "PAYMENT";
        public const string SERVICE_NAME_VERIFY_CNIC = "VERIFY_CNIC";
        public const string SERVICE_NAME_COMPLETE_ACCOUNT = "COMPLETE_ACCOUNT";
        public const string LOGIN = "LOGIN";

        // Navigation parameter slots.
        public const int PARAMETER2 = 2;
        public const int PARAMETER20 = 20;
        public const int PARAMETER23 = 23;
        public const int PARAMETER48 = 48;
        public const int PARAMETER50 = 50;
        public const int PARAMETER152 = 152;

        // The styles dictionary of AppUtility.MergedDictionaries and the left-drawer menu styles.
        public const string STYLES = "Styles";
        public const string INNER_STACKLAYOUT_MENU_STYLE = "Inner_Stacklayout_Menu_Style";
        public const string INNER_STACKLAYOUT_MENU_STYLE_SELECTED = "Inner_Stacklayout_Menu_Style_Selected";

        /// <summary>Key of the last active screen in local storage.</summary>
        public const string NAME_LastActiveController = "LastActiveController";

        /// <summary>Seconds the login page waits for the system-update check.</summary>
        public const int CheckUpdateTimeout = 10;

        // The app's saved language and the language in use.
        public const string AppLanguageCode = "en";
        public const string AppLanguageName = "English";
        public static string ActiveLanguageCode { get; set; }
        public static string ActiveLanguageName { get; set; }
    }
}
