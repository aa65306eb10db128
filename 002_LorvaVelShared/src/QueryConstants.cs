namespace LorvaVel.Shared
{
    /// <summary>
    /// The bill-payment list's names for back-end codes (DeviceConstants): TRANSACTION is the
    /// bundle-type field of each row, the *_LIST and category members are bundle types, the rest
    /// are fields of biller-category, biller and biller-field rows.
    /// </summary>
    public static class QueryConstants
    {
        // Bundle type of a row (DATA_BUNDLE_NAME) and of the request sent.
        public const string TRANSACTION = "1017";
        public const string SETTING_KEY = "1017";

        // Bundle types.
        public const string BANKING_SERVICE = "52";
        public const string CONFIGURATION_LIST = "52";
        public const string PRIVILEDGE_LIST = "42";
        public const string ACCOUNT_LIST = "44";
        public const string EQUIVALEN_USD = "142";
        public const string BILL_PAYMENT_MERCHANT_CATEGORY = "122";
        public const string MERCHANT_LIST = "124";
        public const string GET_BILLER_LIST = "124";
        public const string BILLER_FIELD = "125";
        public const string MERCHANT_VALIDATION_DETAILS = "126";
        public const string FREQUENCY_LIST = "1307";
        public const string RECURRING_DATE = "1639";

        // Biller-category rows.
        public const string MERCHANT_CATEGORY_ID = "1871";
        public const string MERCHANT_CATEGORY_NAME_EN = "1872";
        public const string MERCHANT_CATEGORY_NAME_KH = "2044";
        public const string MERCHANT_CATEGORY_NAME_CH = "2045";
        public const string MERCHANT_CATEGORY_NAME_FR = "2529";
        public const string GROUP_PAYMENT = "1873";
        public const string FUTURE_PAYMENT_SCHEDULE = "1874";
        public const string FUTURE_BILLER_LIST = "2167";

        // Biller rows.
        public const string MERCHANT_ID = "1126";
        public const string MERCHANT_NAME = "1125";
        public const string MERCHANT_CODE = "1579";
        public const string MERCHANT_ACCOUNT_ID = "1580";
        public const string MERCHANT_IMAGE = "2005";
        public const string STATUS = "1105";
        public const string TRANSACTION_CURRENCY = "1216";
        public const string MERCHANT_MIN_AMOUNT = "1849";
        public const string MERCHANT_MAX_AMOUNT = "1878";
        public const string PREDEFINED_AMOUNTS = "1794";
        public const string USER_AMOUNT_ALLOWED = "1880";
        public const string MERCHANT_PREFIX = "1877";
        public const string MERCHANT_PREFIX2 = "1876";
        public const string MERCHANT_PREFIX2_MAX_LENGTH = "1806";
        public const string MERCHANT_FIELD_LABEL_EN = "2059";
        public const string MERCHANT_FIELD_LABEL_KH = "2060";
        public const string MERCHANT_FIELD_LABEL_CN = "2061";
        public const string MERCHANT_FIELD_LABEL_FR = "2528";
        public const string MERCHANT_FIELD_LABEL_LAO = "2557";

        // Biller-field rows.
        public const string FIELD_NAME = "1141";
        public const string FIELD_TYPE = "1882";
        public const string MERCHANT_FIELD_SEQUENCE = "1142";
        public const string INVOICE_FIELD = "1885";

        // Request keys of the customer-data call.
        public const string MERCHANT_ID_LIST = "2146";
        public const string APPEND_LIST = "APPEND_LIST";
        public const string IgnoreCustomerDataLoaded = "IgnoreCustomerDataLoaded";
    }
}
