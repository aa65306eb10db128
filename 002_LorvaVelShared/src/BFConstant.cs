/*
 * Gathers the string constants screens share: screen ids, keys under which values are stored as
 * app properties or cached, and back-end field codes. Because they are const, each value is copied
 * into the calling code when that code is built, so a changed value only takes effect in code
 * rebuilt against it.
 */
namespace LorvaVel.Shared
{
    /// <summary>
    /// Menu screen ids (SCR_*) the drawer switches on, app-property and cache keys, and request
    /// keys of the bank-list call.
    /// </summary>
    public static class BFConstant
    {
        /// <summary>
        /// Not the same text as SCR_TRANSFER, so the two never match each other in a string
        /// comparison.
        /// </summary>
        public const string TRANSFER = "TRANSFER";

        /// <summary>App-property keys: the field codes of the merchant category and merchant.</summary>
        public const string MERCHANT_CATEGORY_ID = "1871";
        public const string MERCHANT_ID = "1126";
        /// <summary>
        /// Used as a stored key; changing its text leaves data saved under the old text
        /// unreachable, since a lookup by the new name finds no row and yields null.
        /// </summary>
        public const string CUSTOMER_RELATED_CACHED_DATA = "CUSTOMER_RELATED_CACHED_DATA";

        /// <summary>CHANNEL_ID (DeviceConstants) and the channel the bank-list call names.</summary>
        public const string CHANNEL_ID = "1106";
        /// <summary>
        /// Unlike CHANNEL_ID, this is a key whose value is its own name, not a numeric field code.
        /// </summary>
        public const string FF_CHANNEL_ID = "FF_CHANNEL_ID";

        /// <summary>Argument key of the page title.</summary>
        public const string ParamTitle = "ParamTitle";

        /// <summary>
        /// Each screen id's text equals its constant name, and string matching with == or switch is
        /// exact and case-sensitive, so an id arriving as, say, "scr_transfer" reaches no case.
        /// </summary>
        public const string SCR_ACCOUNTS_INNER = "SCR_ACCOUNTS_INNER";
        public const string SCR_APPROVAL = "SCR_APPROVAL";
        public const string SCR_APPROVAL_ACCOUNT_TRANSFER = "SCR_APPROVAL_ACCOUNT_TRANSFER";
        public const string SCR_APPROVAL_ADD_BENEFICIARY_EDIT_PROFILE = "SCR_APPROVAL_ADD_BENEFICIARY_EDIT_PROFILE";
        public const string SCR_APPROVAL_E_WALLET_TOP_UP = "SCR_APPROVAL_E_WALLET_TOP_UP";
        public const string SCR_APPROVAL_MOBILE_TOP_UP = "SCR_APPROVAL_MOBILE_TOP_UP";
        public const string SCR_APPROVAL_PAYMENT = "SCR_APPROVAL_PAYMENT";
        public const string SCR_APPROVAL_RECURRING_PAYMENT = "SCR_APPROVAL_RECURRING_PAYMENT";
        public const string SCR_APPROVAL_TRANSFER = "SCR_APPROVAL_TRANSFER";
        public const string SCR_BUDDHIST_FUND_SUPPORT_LOAN_FORM_02 = "SCR_BUDDHIST_FUND_SUPPORT_LOAN_FORM_02";
        public const string SCR_CALCULATOR = "SCR_CALCULATOR";
        public const string SCR_CHATBOT = "SCR_CHATBOT";
        public const string SCR_EVENT_PAYMENT_AND_STATUS = "SCR_EVENT_PAYMENT_AND_STATUS";
        public const string SCR_EXCHANGE_RATE = "SCR_EXCHANGE_RATE";
        public const string SCR_HOUSE_MORTAGE_FORM_02 = "SCR_HOUSE_MORTAGE_FORM_02";
        public const string SCR_OPEN_LOAN_FORM = "SCR_OPEN_LOAN_FORM";
        public const string SCR_PAYMENT_TEMPLATE = "SCR_PAYMENT_TEMPLATE";
        public const string SCR_SCANQR = "SCR_SCANQR";
        public const string SCR_SETTING_INNER = "SCR_SETTING_INNER";
        public const string SCR_SETTING_OUTER = "SCR_SETTING_OUTER";
        public const string SCR_SPLIT_PAYMENT = "SCR_SPLIT_PAYMENT";
        public const string SCR_STUDENT_LOAN_FORM_02 = "SCR_STUDENT_LOAN_FORM_02";
        public const string SCR_TERM_LOAN_FORM_02 = "SCR_TERM_LOAN_FORM_02";
        public const string SCR_THE_RICHMEN = "SCR_THE_RICHMEN";
        public const string SCR_TRANSFER = "SCR_TRANSFER";
        public const string SCR_TRANSFER_TEMPLATE = "SCR_TRANSFER_TEMPLATE";
    }
}
