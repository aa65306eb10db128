/*
 * Numeric codes for the platform's service operations, from ACCOUNT_POSITION_SUMMARY at 0 to
 * ADHOC_PAYMENT at 111. Every value is explicit and the run has no gaps, so casting any integer
 * from 0 to 111 yields a named member, while 112 or a negative number yields an unnamed value.
 * Each region label repeats its member's name and number, but the compiler ignores those labels,
 * so changing a value leaves the label stale.
 */
using System;

namespace Com.DraraRia.Platform.Enum
{
    /// <summary>
    /// Service operation codes
    /// </summary>
    public enum Service
    {
        #region ACCOUNT_POSITION_SUMMARY = 0
        /// <summary>
        /// The values are explicit, so moving a line never renumbers anything. Changing a number,
        /// though, changes which member an existing integer maps to.
        /// </summary>
        ACCOUNT_POSITION_SUMMARY = 0,
        #endregion

        #region ACCOUNT_STATEMENT = 1
        ACCOUNT_STATEMENT = 1,
        #endregion

        #region ACCOUNT_SUMMARY = 2
        ACCOUNT_SUMMARY = 2,
        #endregion

        #region ADMIN_LOGON = 3
        /// <summary>
        /// ADMIN_LOGON 3, FIRST_TIME_LOGON 36 and LOGON 108 are three separate codes.
        /// </summary>
        ADMIN_LOGON = 3,
        #endregion

        #region ARCHIVE_PARAMETERS = 4
        ARCHIVE_PARAMETERS = 4,
        #endregion

        #region ARCHIVE_RULES = 5
        ARCHIVE_RULES = 5,
        #endregion

        #region ASSIGN_ACCOUNT_NICKNAME = 6
        ASSIGN_ACCOUNT_NICKNAME = 6,
        #endregion

        #region AUDIT_RECORDS = 7
        AUDIT_RECORDS = 7,
        #endregion

        #region AUDIT_VIEWER = 8
        AUDIT_VIEWER = 8,
        #endregion

        #region AUTHORIZATION_INSTRUCTIONS = 9
        AUTHORIZATION_INSTRUCTIONS = 9,
        #endregion

        #region AUTHORIZATION_RULES = 10
        AUTHORIZATION_RULES = 10,
        #endregion

        #region AUTOPAY_INSTRUCTION_CHANGE = 11
        AUTOPAY_INSTRUCTION_CHANGE = 11,
        #endregion

        #region DRARARIA_SUBSCRIBERS_STATISTICS = 12
        /// <summary>
        /// Codes 12 and 13 sit between AUTOPAY_INSTRUCTION_CHANGE and BUY_SELL_FX, so a member's
        /// place in the source is no guide to its value; read the literal.
        /// </summary>
        DRARARIA_SUBSCRIBERS_STATISTICS = 12,
        #endregion

        #region DRARARIA_TIMER = 13
        DRARARIA_TIMER = 13,
        #endregion

        #region BUY_SELL_FX = 14
        BUY_SELL_FX = 14,
        #endregion

        #region CANCEL_INSTRUCTION = 15
        CANCEL_INSTRUCTION = 15,
        #endregion

        #region CHANGE_PASSWORD = 16
        CHANGE_PASSWORD = 16,
        #endregion

        #region CHANGE_PERSONAL_DETAILS = 17
        CHANGE_PERSONAL_DETAILS = 17,
        #endregion

        #region CHEQUE_BOOK_REQUEST = 18
        CHEQUE_BOOK_REQUEST = 18,
        #endregion

        #region CHEQUE_STATUS_ENQUIRY = 19
        CHEQUE_STATUS_ENQUIRY = 19,
        #endregion

        #region COMPOSE = 20
        COMPOSE = 20,
        #endregion

        #region CREATE_ACTOR = 21
        /// <summary>
        /// The CREATE_ members occupy 21 to 25, and each has a separate MAINTAIN_ partner, for
        /// example CREATE_ACTOR 21 with MAINTAIN_ACTOR 49 and CREATE_ROLE 25 with MAINTAIN_ROLE 67.
        /// </summary>
        CREATE_ACTOR = 21,
        #endregion

        #region CREATE_FEES = 22
        CREATE_FEES = 22,
        #endregion

        #region CREATE_LIMITS = 23
        CREATE_LIMITS = 23,
        #endregion

        #region CREATE_PRIVILEGE = 24
        CREATE_PRIVILEGE = 24,
        #endregion

        #region CREATE_ROLE = 25
        CREATE_ROLE = 25,
        #endregion

        #region CREDIT_CARD_AUTOPAY_INSTRUCTIONS = 26
        /// <summary>
        /// The three CREDIT_CARD_ codes run from 26 to 28.
        /// </summary>
        CREDIT_CARD_AUTOPAY_INSTRUCTIONS = 26,
        #endregion

        #region CREDIT_CARD_STATEMENT = 27
        CREDIT_CARD_STATEMENT = 27,
        #endregion

        #region CREDIT_CARD_TRANSACTION_HISTORY = 28
        CREDIT_CARD_TRANSACTION_HISTORY = 28,
        #endregion

        #region DEFINE_COMPANY_TEMPLATE = 29
        DEFINE_COMPANY_TEMPLATE = 29,
        #endregion

        #region DELETE_COMPANY_TEMPLATE = 30
        DELETE_COMPANY_TEMPLATE = 30,
        #endregion

        #region DIGITAL_SIGNATURE = 31
        DIGITAL_SIGNATURE = 31,
        #endregion

        #region DIRECT_DEBTS = 32
        DIRECT_DEBTS = 32,
        #endregion

        #region DOMESTIC_PAYMENT_BULK = 33
        /// <summary>
        /// Bulk 33 and single 34 are separate codes. HostTransactionType numbers the same kinds
        /// 1005 and 1001, so a value can't be cast from one enum to the other.
        /// </summary>
        DOMESTIC_PAYMENT_BULK = 33,
        #endregion

        #region DOMESTIC_PAYMENT_SINGLE = 34
        DOMESTIC_PAYMENT_SINGLE = 34,
        #endregion

        #region EXCHANGE_RATE_ENQUIRY = 35
        EXCHANGE_RATE_ENQUIRY = 35,
        #endregion

        #region FIRST_TIME_LOGON = 36
        FIRST_TIME_LOGON = 36,
        #endregion

        #region FLUX_MANAGER_REPORT = 37
        FLUX_MANAGER_REPORT = 37,
        #endregion

        #region FUNDS_TRANSFER_INTER_BANK = 38
        /// <summary>
        /// FUNDS_TRANSFER_ codes 38 to 40 are separate from INTER_ACCOUNT_TRANSFER 43 and its FX
        /// form 44.
        /// </summary>
        FUNDS_TRANSFER_INTER_BANK = 38,
        #endregion

        #region FUNDS_TRANSFER_INTRA_BANK = 39
        FUNDS_TRANSFER_INTRA_BANK = 39,
        #endregion

        #region FUNDS_TRANSFER_TO_OWN_ACCOUNTS = 40
        FUNDS_TRANSFER_TO_OWN_ACCOUNTS = 40,
        #endregion

        #region INBOX = 41
        /// <summary>
        /// INBOX 41, COMPOSE 20, SENT 84 and TRASH 104 are scattered across the range rather than
        /// adjacent.
        /// </summary>
        INBOX = 41,
        #endregion

        #region INSTRUCTION_HISTORY = 42
        INSTRUCTION_HISTORY = 42,
        #endregion

        #region INTER_ACCOUNT_TRANSFER = 43
        INTER_ACCOUNT_TRANSFER = 43,
        #endregion

        #region INTER_ACCOUNT_TRANSFER_FX = 44
        INTER_ACCOUNT_TRANSFER_FX = 44,
        #endregion

        #region INTERNATIONAL_PAYMENTS = 45
        INTERNATIONAL_PAYMENTS = 45,
        #endregion

        #region KILL_SESSION = 46
        KILL_SESSION = 46,
        #endregion

        #region LETTER_OF_CREDIT = 47
        LETTER_OF_CREDIT = 47,
        #endregion

        #region LOGIN_PASSWORD_HISTORY = 48
        LOGIN_PASSWORD_HISTORY = 48,
        #endregion

        #region MAINTAIN_ACTOR = 49
        /// <summary>
        /// The MAINTAIN_ members form an unbroken block of twenty-four codes, from 49 to 72.
        /// </summary>
        MAINTAIN_ACTOR = 49,
        #endregion

        #region MAINTAIN_BANK_DIGITAL_CERTIFICATE = 50
        MAINTAIN_BANK_DIGITAL_CERTIFICATE = 50,
        #endregion

        #region MAINTAIN_BENEFICIARY_GROUP = 51
        MAINTAIN_BENEFICIARY_GROUP = 51,
        #endregion

        #region MAINTAIN_CORPORATE_ROLE = 52
        MAINTAIN_CORPORATE_ROLE = 52,
        #endregion

        #region MAINTAIN_CORPORATE_USER = 53
        MAINTAIN_CORPORATE_USER = 53,
        #endregion

        #region MAINTAIN_DOMESTIC_BENEFICIARY = 54
        MAINTAIN_DOMESTIC_BENEFICIARY = 54,
        #endregion

        #region MAINTAIN_FEES = 55
        MAINTAIN_FEES = 55,
        #endregion

        #region MAINTAIN_INTER_BANK_FUNDS_TRANSFER_PAYEE = 56
        MAINTAIN_INTER_BANK_FUNDS_TRANSFER_PAYEE = 56,
        #endregion

        #region MAINTAIN_INTERNET_BANKING_PROFILE = 57
        MAINTAIN_INTERNET_BANKING_PROFILE = 57,
        #endregion

        #region MAINTAIN_INTRA_BANK_FUNDS_TRANSFER_PAYEE = 58
        MAINTAIN_INTRA_BANK_FUNDS_TRANSFER_PAYEE = 58,
        #endregion

        #region MAINTAIN_LIMITS = 59
        MAINTAIN_LIMITS = 59,
        #endregion

        #region MAINTAIN_OVERSEAS_BENEFICIARY = 60
        MAINTAIN_OVERSEAS_BENEFICIARY = 60,
        #endregion

        #region MAINTAIN_PAYMENT_ARRANGEMENT = 61
        MAINTAIN_PAYMENT_ARRANGEMENT = 61,
        #endregion

        #region MAINTAIN_PAYMENTS = 62
        MAINTAIN_PAYMENTS = 62,
        #endregion

        #region MAINTAIN_PREFFERED_ACCOUNTS = 63
        MAINTAIN_PREFFERED_ACCOUNTS = 63,
        #endregion

        #region MAINTAIN_PRIVILEGE = 64
        MAINTAIN_PRIVILEGE = 64,
        #endregion

        #region MAINTAIN_PRODUCT = 65
        MAINTAIN_PRODUCT = 65,
        #endregion

        #region MAINTAIN_PROPERTIES = 66
        MAINTAIN_PROPERTIES = 66,
        #endregion

        #region MAINTAIN_ROLE = 67
        MAINTAIN_ROLE = 67,
        #endregion

        #region MAINTAIN_SCHEDULED_FUNDS_TRANSFER = 68
        MAINTAIN_SCHEDULED_FUNDS_TRANSFER = 68,
        #endregion

        #region MAINTAIN_SCHEDULED_PAYMENTS = 69
        MAINTAIN_SCHEDULED_PAYMENTS = 69,
        #endregion

        #region MAINTAIN_SERVICE_CURRENCY = 70
        MAINTAIN_SERVICE_CURRENCY = 70,
        #endregion

        #region MAINTAIN_SERVICE_FIELD_CURRENCY = 71
        MAINTAIN_SERVICE_FIELD_CURRENCY = 71,
        #endregion

        #region MAINTAIN_SERVICE_LIMITS = 72
        /// <summary>
        /// Service limits have their own code, 72, apart from MAINTAIN_LIMITS 59 and CREATE_LIMITS
        /// 23.
        /// </summary>
        MAINTAIN_SERVICE_LIMITS = 72,
        #endregion

        #region MANAGE_CUSTOMER_KEYS = 73
        MANAGE_CUSTOMER_KEYS = 73,
        #endregion

        #region MESSAGING = 74
        MESSAGING = 74,
        #endregion

        #region ON_DEMAND_AUDIT = 75
        ON_DEMAND_AUDIT = 75,
        #endregion

        #region PAYMENT = 76
        /// <summary>
        /// PAYMENT 76 is distinct from DOMESTIC_PAYMENT_SINGLE 34, INTERNATIONAL_PAYMENTS 45,
        /// MAINTAIN_PAYMENTS 62 and ADHOC_PAYMENT 111.
        /// </summary>
        PAYMENT = 76,
        #endregion

        #region PENDING_REQUEST = 77
        PENDING_REQUEST = 77,
        #endregion

        #region REPORTS = 78
        REPORTS = 78,
        #endregion

        #region REQUEST_CORPORATE_ACCOUNT_PROFILE = 79
        REQUEST_CORPORATE_ACCOUNT_PROFILE = 79,
        #endregion

        #region RESPONSIBLE_PERSON = 80
        RESPONSIBLE_PERSON = 80,
        #endregion

        #region RETRIEVE_HOME_PAGE = 81
        RETRIEVE_HOME_PAGE = 81,
        #endregion

        #region SALARY = 82
        SALARY = 82,
        #endregion

        #region SEARCH_REFERRAL = 83
        SEARCH_REFERRAL = 83,
        #endregion

        #region SENT = 84
        SENT = 84,
        #endregion

        #region SESSION_REPORT = 85
        SESSION_REPORT = 85,
        #endregion

        #region SET_PREFERENCES = 86
        /// <summary>
        /// SET_PREFERENCES 86 is not one of the SETUP_ codes that follow, despite the shared start.
        /// </summary>
        SET_PREFERENCES = 86,
        #endregion

        #region SETUP_BENEFICIARY_GROUP = 87
        /// <summary>
        /// The SETUP_ members run 87 to 93, and six of the seven have a MAINTAIN_ partner, for
        /// example SETUP_OVERSEAS_BENEFICIARY 92 with MAINTAIN_OVERSEAS_BENEFICIARY 60.
        /// SETUP_MATURITY_INSTRUCTION 91 has none.
        /// </summary>
        SETUP_BENEFICIARY_GROUP = 87,
        #endregion

        #region SETUP_DOMESTIC_BENEFICIARY = 88
        SETUP_DOMESTIC_BENEFICIARY = 88,
        #endregion

        #region SETUP_INTER_BANK_FUNDS_TRANSFER_PAYEE = 89
        SETUP_INTER_BANK_FUNDS_TRANSFER_PAYEE = 89,
        #endregion

        #region SETUP_INTRA_BANK_FUNDS_TRANSFER_PAYEE = 90
        SETUP_INTRA_BANK_FUNDS_TRANSFER_PAYEE = 90,
        #endregion

        #region SETUP_MATURITY_INSTRUCTION = 91
        SETUP_MATURITY_INSTRUCTION = 91,
        #endregion

        #region SETUP_OVERSEAS_BENEFICIARY = 92
        SETUP_OVERSEAS_BENEFICIARY = 92,
        #endregion

        #region SETUP_PAYMENT_ARRANGEMENT = 93
        SETUP_PAYMENT_ARRANGEMENT = 93,
        #endregion

        #region SIGN_VERIFY_DIGITAL_SIGNATURE = 94
        /// <summary>
        /// This is a separate code from DIGITAL_SIGNATURE at 31.
        /// </summary>
        SIGN_VERIFY_DIGITAL_SIGNATURE = 94,
        #endregion

        #region SMA_REQUEST_SERVICE = 95
        SMA_REQUEST_SERVICE = 95,
        #endregion

        #region STANDING_ORDER = 96
        STANDING_ORDER = 96,
        #endregion

        #region STATEMENT_REQUEST = 97
        /// <summary>
        /// RequestType numbers StatementRequest as 1, so values don't carry over between the two
        /// enums.
        /// </summary>
        STATEMENT_REQUEST = 97,
        #endregion

        #region STOP_CHEQUE_REQUEST = 98
        STOP_CHEQUE_REQUEST = 98,
        #endregion

        #region SYSTEM_ACCESS_REPORT = 99
        SYSTEM_ACCESS_REPORT = 99,
        #endregion

        #region SYSTEM_MONITOR_SERVICE = 100
        SYSTEM_MONITOR_SERVICE = 100,
        #endregion

        #region TEMPLATE = 101
        /// <summary>
        /// TEMPLATE 101 stands apart from DEFINE_COMPANY_TEMPLATE 29, DELETE_COMPANY_TEMPLATE 30
        /// and VIEW_COMPANY_DEFINED_TEMPLATE 106.
        /// </summary>
        TEMPLATE = 101,
        #endregion

        #region TRADE_MANAGER_REPORT = 102
        TRADE_MANAGER_REPORT = 102,
        #endregion

        #region TRANSACTION_HISTORY = 103
        /// <summary>
        /// The history codes are spread out: CREDIT_CARD_TRANSACTION_HISTORY 28,
        /// INSTRUCTION_HISTORY 42, LOGIN_PASSWORD_HISTORY 48 and this one at 103.
        /// </summary>
        TRANSACTION_HISTORY = 103,
        #endregion

        #region TRASH = 104
        TRASH = 104,
        #endregion

        #region USER_MIGRATION_PREFERRED_AUTHENTICATION = 105
        USER_MIGRATION_PREFERRED_AUTHENTICATION = 105,
        #endregion

        #region VIEW_COMPANY_DEFINED_TEMPLATE = 106
        VIEW_COMPANY_DEFINED_TEMPLATE = 106,
        #endregion

        #region VIEW_OTHERS_INSTRUCTIONS = 107
        VIEW_OTHERS_INSTRUCTIONS = 107,
        #endregion

        #region LOGON = 108
        /// <summary>
        /// The last four members, 108 to 111, follow VIEW_OTHERS_INSTRUCTIONS out of name order.
        /// Their explicit values keep the run contiguous, so the next free code is 112.
        /// </summary>
        LOGON = 108,
        #endregion

        #region HELP = 109
        HELP = 109,
        #endregion

        #region TELEPHONE_OPERATOR_PAYMENT = 110
        TELEPHONE_OPERATOR_PAYMENT = 110,
        #endregion

        #region ADHOC_PAYMENT = 111
        /// <summary>
        /// This line has no trailing comma, so a member added below it needs one here.
        /// </summary>
        ADHOC_PAYMENT = 111
        #endregion
    }
}
