/*
 * Gives each data-access area named by a constant a fixed code string, numbered from DAL001 to
 * DAL028 without gaps or repeats.
 */
namespace Com.DraraRia.Common.Utils
{
    /// <summary>
    /// Abstract with only const members, so it serves as a holder of names and is never
    /// instantiated; C# copies const values into the code that reads them at compile time, so
    /// changing a value means rebuilding every assembly that references it.
    /// </summary>
    public abstract class DalKeys
    {
        public const string LOGIN_DAL = "DAL001";
        public const string ACTOR_INTERNET_BANKING_PROFILE_DAL = "DAL002";
        public const string DEPOSIT_ACCOUNT_DAL = "DAL003";
        public const string LOAN_ACCOUNT_DAL = "DAL004";
        public const string CREDIT_CARD_ACCOUNT_DAL = "DAL005";
        public const string SERVICE_CURRENCY_DAL = "DAL006";
        public const string SERVICE_FIELD_DAL = "DAL007";
        public const string SERVICE_FIELD_PRODUCT_DAL = "DAL008";
        public const string EXCHANGE_RATE_DAL = "DAL009";
        public const string ACTOR_DAL = "DAL010";
        public const string CHEQUE_DAL = "DAL011";
        public const string PREFERRED_ACCOUNT_DAL = "DAL012";
        public const string ACTOR_AUTHENTICATION_DAL = "DAL013";
        public const string CUSTOMER_DAL = "DAL014";
        public const string CUSTOMER_ACCOUNT_DAL = "DAL015";
        public const string ACTOR_LIMIT_DAL = "DAL016";
        public const string FINANCIAL_TRANSACTION_DAL = "DAL017";
        public const string PAYMENT_ARRANGEMENT_DAL = "DAL018";
        public const string MERCHANT_DAL = "DAL019";
        public const string CREDIT_CARD_ACCOUNT_STATEMENT_DAL = "DAL020";
        public const string CC_ACCOUNT_FINANCIAL_TRANSACTION_HISTORY_DAL = "DAL021";
        public const string ACCOUNT_FINANCIAL_TRANSACTION_HISTORY_DAL = "DAL022";
        public const string FUND_TRANSFER_PAYEE_DAL = "DAL023";
        public const string PERSONAL_DETAILS_REQUEST_DAL = "DAL024";
        public const string SERVICE_LIMIT_DAL = "DAL025";
        public const string BANK_DAL = "DAL026";
        public const string CREDIT_CARD_STATEMENT_REQUEST_DAL = "DAL027";
        /// <summary>
        /// The last code in use here is DAL028; a new key taking DAL029 keeps every code distinct.
        /// </summary>
        public const string BRANCH_DAL = "DAL028";
    }
}
