/*
 * Maps each named business entity, or related item, to a short code string made of "BE" and a
 * three-digit number. Callers can use a constant's name wherever the code string is needed, so
 * this list fixes which code goes with which name. The constants are not in numeric order, the
 * numbering has gaps, and every value listed is distinct. Before adding an entry, check the whole
 * list, not just its end, for a code that is already taken.
 */
namespace Com.DraraRia.Common.Utils
{
    /// <summary>
    /// The class is abstract and has only const members, so it is never instantiated; members are
    /// read through the class name, as in BeKeys.LOGIN_BE. Because they are const, their values can
    /// serve as switch case labels and attribute arguments, and other assemblies compile the
    /// literal into their own code. A changed value only reaches those assemblies once they are
    /// rebuilt.
    /// </summary>
    public abstract class BeKeys
    {
        public const string LOGIN_BE = "BE001";
        public const string OPERATIONAL_ACCOUNT_BE = "BE003";
        /// <summary>
        /// Out of sequence: this code, BE150, sits between BE003 and BE004. Its position in the
        /// list says nothing about its value.
        /// </summary>
        public const string DEPOSIT_ACCOUNT_BE = "BE150";
        public const string LOAN_ACCOUNT_BE = "BE004";
        public const string CARD_ACCOUNT_BE = "BE005";
        public const string SERVICE_CURRENCY_BE = "BE006";
        public const string SERVICE_FIELD_BE = "BE007";
        public const string SERVICE_FIELD_PRODUCT_BE = "BE008";
        public const string EXCHANGE_RATE_BE = "BE009";
        public const string ACTOR_BE = "BE010";
        public const string NEGOTIABLE_INSTRUMENT_BE = "BE011";
        public const string PREFERRED_ACCOUNT_BE = "BE012";
        public const string ACTOR_AUTHENTICATION_BE = "BE013";
        public const string CUSTOMER_BE = "BE014";
        public const string CUSTOMER_ACCOUNT_BE = "BE015";
        public const string ACTOR_SERVICE_LIMIT_BE = "BE016";
        /// <summary>
        /// BE171 is listed beside the non-daily limit BE016 rather than in numeric order. The two
        /// limit entries have different codes and must not be swapped.
        /// </summary>
        public const string ACTOR_SERVICE_DAILY_LIMIT_BE = "BE171";
        public const string FINANCIAL_TRANSACTION_BE = "BE017";
        public const string PAYMENT_ARRANGEMENT_BE = "BE018";
        public const string MERCHANT_BE = "BE019";
        public const string CARD_ACCOUNT_STATEMENT_BE = "BE020";
        public const string CARD_ACCOUNT_FINANCIAL_TRANSACTION_HISTORY_BE = "BE021";
        public const string ACCOUNT_FINANCIAL_TRANSACTION_HISTORY_BE = "BE022";
        public const string FUND_TRANSFER_PAYEE_BE = "BE023";
        public const string PERSONAL_DETAILS_REQUEST_BE = "BE024";
        public const string SERVICE_LIMIT_BE = "BE025";
        public const string BANK_BE = "BE026";
        public const string CARD_STATEMENT_REQUEST_BE = "BE027";
        public const string BRANCH_BE = "BE028";
        public const string CHEQUE_BOOK_REQUEST_BE = "BE029";
        public const string STATEMENT_REQUEST_BE = "BE030";
        public const string STOP_CHEQUE_REQUEST_BE = "BE031";
        public const string AUTOPAY_INSTRUCTION_REQUEST_BE = "BE032";
        public const string RELATIONSHIP_BANK_BE = "BE033";
        public const string RELATIONSHIP_BRANCH_BE = "BE034";
        public const string ACTOR_MAP_BE = "BE035";
        public const string ACTOR_MESSAGE_BE = "BE036";
        public const string CARD_BE = "BE037";
        public const string TRANSACTION_FEE_BE = "BE038";
        public const string INTERNAL_ACCOUNT_BE = "BE039";
        public const string ACTOR_CHANNEL_PROFILE_BE = "BE041";
        public const string QUESTION_BANK_BE = "BE042";
        public const string ACTOR_ROLE_BE = "BE043";
        public const string ROLE_BE = "BE044";
        public const string REGISTRATION_REQUEST_BE = "BE045";
        /// <summary>
        /// TELLER_USER_BE (BE046) and TELLER_USER further down (BE070) differ only by the _BE
        /// suffix but map to different codes. Choosing the wrong one silently points at the other
        /// entity.
        /// </summary>
        public const string TELLER_USER_BE = "BE046";
        public const string TELLER_BRANCH_BE = "BE047";
        public const string BANK_HOLIDAY_CALENDAR = "BE048";
        public const string CURRENCY_TRAY_BE = "BE049";
        public const string CURRENCY_TRAY_DENOMINATION_BE = "BE050";
        public const string CASH_DRAWER_BE = "BE051";
        public const string TELLER_BE = "BE052";
        public const string BRANCH_EVENT_BE = "BE053";
        public const string CURRENCY_BE = "BE054";
        public const string CURRENCY_DENOMINATION_BE = "BE055";
        /// <summary>
        /// CUSTOMER_ACCOUNTS_BE (BE056) and CUSTOMER_ACCOUNT_BE (BE015) differ only by a plural "S"
        /// but carry different codes.
        /// </summary>
        public const string CUSTOMER_ACCOUNTS_BE = "BE056";
        /// <summary>
        /// BE057 is not declared here; the sequence jumps from BE056 to BE058.
        /// </summary>
        public const string JOURNAL_BE = "BE058";
        public const string JOURNAL_ENTRY_BE = "BE059";
        public const string JOURNAL_ENTRY_ITEM_BE = "BE060";
        /// <summary>
        /// BE061 and BE062 are not declared; the sequence jumps from BE060 to BE063.
        /// </summary>
        public const string NEGOTIABLE_INSTRUMENT_BOX_BE = "BE063";
        public const string OVERRIDE_BE = "BE064";
        public const string OVERRIDE_REASON_BE = "BE065";
        public const string SESSION_MANAGEMENT_BE = "BE067";
        public const string TELLER_GENERIC_SERVICES_BE = "BE068";
        public const string TELLER_LOGON_BE = "BE069";
        public const string TELLER_USER = "BE070";
        public const string CURRENCY_TRAY_DENOMINATION_SNAP_BE = "BE071";
        public const string CUSTOMER_SESSION_BE = "BE072";
        /// <summary>
        /// Several names, such as this one, JOURNAL_ENTRY_ID and TELLER_USER, lack the _BE suffix.
        /// They follow the same "BE" plus number format as every other value, so the suffix cannot
        /// be used to tell entries apart.
        /// </summary>
        public const string CUSTOMER_SESSION_ID = "BE073";
        public const string CUSTOMER_TRAY_BE = "BE074";
        public const string JOURNAL_ENTRY_ID = "BE075";
        public const string PRODUCT_BE = "BE076";
        public const string NEGOTIABLE_INSTRUMENT_HOLD_PERIOD_BE = "BE077";
        public const string DRARARIA_SESSION_BE = "BE078";
        public const string PRIVILEGE_BE = "BE079";
        public const string AUDIT_DAL_BE = "BE080";
        /// <summary>
        /// BE082 is not declared; the sequence goes from BE081 to BE083.
        /// </summary>
        public const string ACTOR_PRIVILEGE = "BE081";
        public const string ADMIN_GENERIC_SERVICES_BE = "BE083";
        public const string ACTOR_AUTHENTICATION_DETAILS_BE = "BE084";
        public const string ACTOR_SERVICE_LIMIT_PLATFORM_BE = "BE085";
        public const string CORPORATE_CUSTOMER_BE = "BE086";
        public const string CORPORATE_USER_BE = "BE087";
        public const string CORPORATE_ACTOR_OVERRIDE_PRIVILEGE = "BE088";
        public const string CORPORATE_ADHOC_AUTHORISATION_ASSIGNMENT = "BE089";
        public const string CORPORATE_ADHOC_INSTRUCTION = "BE090";
        public const string CORPORATE_AUTHORIZATION_RULE_DETAILS = "BE091";
        public const string CORPORATE_AUTHORIZATION_RULES = "BE092";
        public const string CORPORATE_BENEFICIARY = "BE093";
        public const string CORPORATE_BENEFICIARY_GROUP = "BE094";
        public const string CORPORATE_BENEFICIARY_GROUP_BENEFICIARY = "BE095";
        public const string CORPORATE_CONTRACT_EXCHANGE_RATE = "BE096";
        /// <summary>
        /// BE097 is not declared between BE096 and BE098.
        /// </summary>
        public const string CORPORATE_INSTRUCTION_AUTHORISATION_DETAILS = "BE098";
        public const string CORPORATE_INSTRUCTION_ELAPSED_TIME = "BE099";
        public const string CORPORATE_INSTRUCTION_VERSION_HISTORY = "BE100";
        public const string CORPORATE_INSTRUCTION_WAREHOUSE = "BE101";
        /// <summary>
        /// The sequence jumps from BE101 to BE107; BE102 through BE106 are not declared.
        /// </summary>
        public const string MAINTAIN_INSTRUCTION_GERERIC_SERVICE_CB = "BE107";
        public const string MAC_REQUEST_BE = "BE108";
        public const string ROLE_PRIVILEGE_BE = "BE109";
        public const string SERVICE_BE = "BE110";
        public const string RESOURCE_BE = "BE111";
        public const string CUSTOMER_PKI_PK_RREQUEST_BE = "BE112";
        public const string CERTIFICATE_AUTHORITY_BE = "BE113";
        public const string RESET_PIN_REQUEST_BE = "BE114";
        public const string TASK_BE = "BE115";
        /// <summary>
        /// BE040 is listed here, after BE115, instead of between BE039 and BE041 where its number
        /// falls.
        /// </summary>
        public const string CARD_AUTHENTICATION_BE = "BE040";
        public const string EMPLOYEE_SUBLIST_BE = "BE116";
        public const string EMPLOYEE_BE = "BE117";
        public const string EMPLOYEE_ACCOUNT_BE = "BE118";
        public const string COUNTRY_BE = "BE119";
        public const string LOCALITY_CODE_BE = "BE120";
        public const string REVENUE_BE = "BE121";
        public const string BANK_BRANCH_BE = "BE122";
        public const string TREASURY_BENEFICIARY_BE = "BE123";
        public const string EMPLOYEE_SUBLIST_DETAILS_BE = "BE124";
        public const string RECEIVED_FILE_HISTORY_BE = "BE125";
        public const string CUSTOMER_SEQUENCE_GENERATOR_BE = "BE126";
        /// <summary>
        /// The order is reversed here: BE128 is declared before BE127, and BE129 through BE149 are
        /// not declared at all.
        /// </summary>
        public const string OVERSEAS_BENEFICIARY = "BE128";
        public const string DOMESTIC_BENEFICIARY = "BE127";
        public const string ACCOUNT_NICKNAME_BE = "BE151";
        public const string ACCOUNT_STATEMENT_TRANSACTION_BE = "BE152";
        public const string ACCOUNT_STATEMENT_DETAILS_BE = "BE153";
        public const string RESPONSIBLE_PERSON_BE = "BE154";
        public const string ACCOUNT_STATEMENT_BE = "BE155";
        public const string REQUEST_OPERATIONAL_HISTORY_BE = "BE156";
        public const string TREASURY_BE = "BE157";
        public const string TREASURY_ACCOUNT_BE = "BE158";
        public const string OVERSEAS_BANK_BRANCH_BE = "BE159";
        /// <summary>
        /// BE445 is placed among the BE15x codes; this and the other BE44x and BE45x values form a
        /// separate higher range mixed into the list.
        /// </summary>
        public const string PAYROLL_ACCOUNT_BE = "BE445";
        public const string ACCOUNT_STATEMENT_REQUEST_BE = "BE160";
        public const string FINANCIAL_INSTITUTION_BE = "BE447";
        public const string RESOURCE_LIMIT_BE = "BE161";
        public const string PRODUCT_CHANNEL_LIMIT_BE = "BE162";
        public const string RESOURCE_DAILY_LIMIT_UPDATE_BE = "BE163";
        public const string NATIONAL_BANK_EXCHANGE_RATES_BE = "BE164";
        public const string SERVICE_FIELD_CURRENCY_BE = "BE165";
        public const string SYSTEM_ACCESS_REPORT_BE = "BE448";
        public const string SYSTEM_UTILIZATION_REPORT_BE = "BE449";
        public const string FILE_AUDIT_LOG_BE = "BE166";
        public const string FLUX_MANAGER_REPORT_BE = "BE167";
        public const string TRADE_MANAGER_REPORT_BE = "BE168";
        public const string CUSTOMER_OPERATIONS_STATISTICS_REPORT_BE = "BE450";
        public const string GENERIC_DOMESTIC_BENEFICIARY_BE = "BE451";
        public const string REQUEST_DETAILS_BE = "BE452";
        /// <summary>
        /// NATIONAL_BANK_EXHANGE_RATES_BE (BE453) and NATIONAL_BANK_EXCHANGE_RATES_BE (BE164)
        /// differ by one letter and map to different codes, so the exact spelling decides which
        /// entity is meant.
        /// </summary>
        public const string NATIONAL_BANK_EXHANGE_RATES_BE = "BE453";
        public const string DRARARIA_ARCHIVE_BE = "BE454";
        public const string SERVICE_KEY_MAP_BE = "BE455";
        public const string TRANSMASTER_RECONCILIATION_DETAILS_BE = "BE457";
        public const string TRANSMASTER_TRANSACTION_DETAILS_BE = "BE458";
        public const string USER_REPORT_BE = "BE459";
        public const string INVOICE_CONNECTION_FIELD_MAPPINGS_BE = "BE460";
        public const string CERTIFICATE_REQUEST_BE = "BE465";
        public const string TRANSMASTER_TERMINAL_BE = "BE466";
        public const string WALLET_ACCOUNT_BE = "BE467";
        public const string CORPORATE_RECURRING_PAYMENT_BE = "BE468";
        public const string PASSWORD_PROPERTIES_BE = "BE469";
        public const string RECURRING_PAYMENT_TRANSACTION_BE = "BE470";
        public const string SSA_REPORT_BE = "BE472";
        public const string SYSTEM_USAGE_REPORT_BE = "BE473";
        /// <summary>
        /// BE471 is declared after BE472 and BE473, again out of numeric order.
        /// </summary>
        public const string CUSTOMER_SERVICE_LIMIT_BE = "BE471";
        public const string IB_ACTIVITY_REPORT_BE = "BE474";
        public const string IB_ACTIVITY_BANKGROUP_REPORT_BE = "BE475";
        public const string KYC_SANCTION_LIST_BE = "BE476";
        /// <summary>
        /// BE461 is declared after BE476, well away from BE460, where its number falls.
        /// </summary>
        public const string SERVICE_REPORT_BE = "BE461";
        /// <summary>
        /// Highest code in the list. BE477 is not declared, so the next free code cannot be found
        /// by just adding one to the last entry.
        /// </summary>
        public const string CUSTOMER_REPORT_BE = "BE478";
    }
}
