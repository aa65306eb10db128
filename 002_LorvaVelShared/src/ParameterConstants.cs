namespace LorvaVel.Shared
{
    /// <summary>
    /// The e-wallet payment screen's names for navigation slots, back-end codes and control names.
    /// PARAMATER_DecisionValue_N is back-end field (or navigation slot) N as text; the CATEGORY_*
    /// and GROUP codes are the bundle types of the rows the screen picks out of a response.
    /// </summary>
    public static class ParameterConstants
    {
        public const string PARAMATER_DecisionValue_02 = "2";
        public const string PARAMATER_DecisionValue_06 = "6";
        public const string PARAMATER_DecisionValue_113 = "113";
        public const string PARAMATER_DecisionValue_114 = "114";
        public const string PARAMATER_DecisionValue_116 = "116";
        public const string PARAMATER_DecisionValue_118 = "118";
        public const string PARAMATER_DecisionValue_138 = "138";
        public const string PARAMATER_DecisionValue_1017 = "1017";
        public const string PARAMATER_DecisionValue_1031 = "1031";
        public const string PARAMATER_DecisionValue_1033 = "1033";
        public const string PARAMATER_DecisionValue_1039 = "1039";
        public const string PARAMATER_DecisionValue_1043 = "1043";
        public const string PARAMATER_DecisionValue_1051 = "1051";
        public const string PARAMATER_DecisionValue_1125 = "1125";
        public const string PARAMATER_DecisionValue_1126 = "1126";
        public const string PARAMATER_DecisionValue_1192 = "1192";
        public const string PARAMATER_DecisionValue_1240 = "1240";
        public const string PARAMATER_DecisionValue_1253 = "1253";
        public const string PARAMATER_DecisionValue_1297 = "1297";
        public const string PARAMATER_DecisionValue_1310 = "1310";
        public const string PARAMATER_DecisionValue_1316 = "1316";
        public const string PARAMATER_DecisionValue_1578 = "1578";
        public const string PARAMATER_DecisionValue_1579 = "1579";
        public const string PARAMATER_DecisionValue_1581 = "1581";
        public const string PARAMATER_DecisionValue_1584 = "1584";
        public const string PARAMATER_DecisionValue_1635 = "1635";
        public const string PARAMATER_DecisionValue_1882 = "1882";
        public const string PARAMATER_DecisionValue_2005 = "2005";
        public const string PARAMATER_DecisionValue_2024 = "2024";
        public const string PARAMATER_DecisionValue_2035 = "2035";
        public const string PARAMATER_DecisionValue_2046 = "2046";
        public const string PARAMATER_DecisionValue_2047 = "2047";
        public const string PARAMATER_DecisionValue_2059 = "2059";
        public const string PARAMATER_DecisionValue_2060 = "2060";
        public const string PARAMATER_DecisionValue_2061 = "2061";
        public const string PARAMATER_DecisionValue_2067 = "2067";
        public const string PARAMATER_DecisionValue_2083 = "2083";
        public const string PARAMATER_DecisionValue_2277 = "2277";

        // Bundle types: applicable accounts, equivalent USD amounts, service currencies,
        // configuration (base currency 1192) and privileges (fee flag 2024).
        public const string CATEGORY_GROUP_CODE = "44";
        public const string CATEGORY_BAL_CODE = "142";
        public const string CATEGORY_CURR_CODE = "93";
        public const string CATEGORY_CODE = "52";
        public const string PARAMATER_GROUP_CODE = "42";

        public const string CONSTRUCTOR_TYPE_1 = "CONSTRUCTOR_TYPE_1";
        public const string CONSTRUCTOR_TYPE_2 = "CONSTRUCTOR_TYPE_2";

        /// <summary>Value of 1635 when the daily limit applies to the service.</summary>
        public const string DailyLimitServiceSwitchFlagY = "Y";
        public const string HYPEN = "-";

        // Two-letter language codes.
        public const string En = "en";
        public const string Km = "km";
        public const string Zh = "zh";

        // Names of the entries inside the drop-down, amount and text controls.
        public const string CustomDropdown = "CustomDropdown";
        public const string CustomAmount = "CustomAmount";
        public const string CustomText = "CustomText";
    }
}
