using System;

namespace Com.DraraRia.Common.Utils
{
    /// <summary>
    /// Maintain constants representing error numbers. Used for language conversion to display correct error message.
    /// </summary>
    public abstract partial class ErrorNumbers
    {
        /// <summary>
        /// Error number constant for Operating Instruction business validations.
        /// </summary>
        /// <remarks>
        /// SINGLE_AUTHORIZER_SHOULD_BE_SOLE_TYPE
        /// </remarks>
        public static String SINGLE_AUTHORIZER_SHOULD_BE_SOLE_TYPE = "SINGLE_AUTHORIZER_SHOULD_BE_SOLE_TYPE";

        /// <summary>
        /// Error number constant for Operating Instruction business validations.
        /// </summary>
        /// <remarks>
        /// AUTHORIZER_TYPE_FOR_LEVEL_NOT_DEFINED
        /// </remarks>
        public static String AUTHORIZER_TYPE_FOR_LEVEL_NOT_DEFINED = "AUTHORIZER_TYPE_FOR_LEVEL_NOT_DEFINED";

        /// <summary>
        /// Error number constant for Operating Instruction business validations.
        /// </summary>
        /// <remarks>
        /// MINIMUM_LEVEL_AUTHORISER_NOT_DEFINED
        /// </remarks>
        public static String MINIMUM_LEVEL_AUTHORISER_NOT_DEFINED = "MINIMUM_LEVEL_AUTHORISER_NOT_DEFINED";

        /// <summary>
        /// Error number constant for Operating Instruction business validations.
        /// </summary>
        /// <remarks>
        /// NO_SET_HAS_ALL_VALID_USER
        /// </remarks>
        public static String NO_SET_HAS_ALL_VALID_USER = "NO_SET_HAS_ALL_VALID_USER";

        /// <summary>
        /// Error number constant for Operating Instruction business validations.
        /// </summary>
        /// <remarks>
        /// NO_SET_HAS_ANY_UNLOCKED_USER
        /// </remarks>
        public static String NO_SET_HAS_ANY_UNLOCKED_USER = "NO_SET_HAS_ANY_UNLOCKED_USER";

        /// <summary>
        /// Error number constant for Operating Instruction business validations.
        /// </summary>
        /// <remarks>
        /// NO_SET_HAS_ALL_VALID_USER_AUTH_MECH
        /// </remarks>
        public static String NO_SET_HAS_ALL_VALID_USER_AUTH_MECH = "NO_SET_HAS_ALL_VALID_USER_AUTH_MECH";

        /// <summary>
        /// Error number constant for Operating Instruction business validations.
        /// </summary>
        /// <remarks>
        /// DEFAULT_AUTH_RULES_USER_NOT_VALID_SOLE
        /// </remarks>
        public static String DEFAULT_AUTH_RULES_USER_NOT_VALID_SOLE = "DEFAULT_AUTH_RULES_USER_NOT_VALID_SOLE";

        /// <summary>
        /// Error number constant for Operating Instruction business validations.
        /// </summary>
        /// <remarks>
        /// DEFAULT_AUTH_RULES_USER_NOT_VALID_TYPE
        /// </remarks>
        public static String DEFAULT_AUTH_RULES_USER_NOT_VALID_TYPE = "DEFAULT_AUTH_RULES_USER_NOT_VALID_TYPE";

        /// <summary>
        /// Error number constant for Operating Instruction business validations.
        /// </summary>
        /// <remarks>
        /// INSTRUCTION_DEAUTHORIZED_NO_SET_VALID
        /// </remarks>
        public static String INSTRUCTION_DEAUTHORIZED_NO_SET_VALID = "INSTRUCTION_DEAUTHORIZED_NO_SET_VALID";

        /// <summary>
        /// Error number constant for Operating Instruction business validations.
        /// </summary>
        /// <remarks>
        /// INSTRUCTION_CANNOT_BE_AUTHORIZED_FOR_THIS_SET
        /// </remarks>
        public static String INSTRUCTION_CANNOT_BE_AUTHORIZED_FOR_THIS_SET = "INSTRUCTION_CANNOT_BE_AUTHORIZED_FOR_THIS_SET";

        /// <summary>
        /// Error number constant for Operating Instruction business validations.
        /// </summary>
        /// <remarks>
        /// Sole can not be Authorization Type if Sole Authorizer for a company
        /// </remarks>
        public static String SOLE_TYPE_NOT_ALLOWED_FOR_COMPANY = "SOLE_TYPE_NOT_ALLOWED_FOR_COMPANY";

        /// <summary>
        /// Error number constant for Validate Set validation in Operating Instruction.
        /// </summary>
        /// <remarks>
        /// Single Authorizer should be sole type of authorizers
        /// </remarks>
        public static String VALIDATE_SET_SINGLE_AUTHORIZER_SHOULD_BE_SOLE_TYPE = "VALIDATE_SET_SINGLE_AUTHORIZER_SHOULD_BE_SOLE_TYPE";

        /// <summary>
        /// Error number constant for Validate Set validation in Operating Instruction.
        /// </summary>
        /// <remarks>
        /// Authorizer Type For Level Not Defined
        /// </remarks>
        public static String VALIDATE_SET_AUTHORIZER_TYPE_FOR_LEVEL_NOT_DEFINED = "VALIDATE_SET_AUTHORIZER_TYPE_FOR_LEVEL_NOT_DEFINED";

        /// <summary>
        /// Error code that denotes Authentication Mechanism not applicable
        /// </summary>
        public static String AUTH_MECHANISM_NOT_APPLICABLE = "AUTH_MECHANISM_NOT_APPLICABLE";

        /// <summary>
        /// Error code that denotes Authentication Mechanism not provided
        /// </summary>
        public static String AUTHENTICATION_MECHANISM_NOT_PROVIDED = "AUTHENTICATION_MECHANISM_NOT_PROVIDED";

        /// <summary>
        /// Error code that denotes Authorisation Mechanism not provided
        /// </summary>
        public static String AUTHORISATION_MECHANISM_NOT_PROVIDED = "AUTHORISATION_MECHANISM_NOT_PROVIDED";

        /// <summary>
        /// Error code that denotes Authorisation Mechanism not provided correctly
        /// </summary>
        public static String AUTHORISATION_MECHANISM_NOT_CORRECT = "AUTHORISATION_MECHANISM_NOT_CORRECT";

        /// <summary>
        /// Error code that denotes Instruction count Display message
        /// </summary>
        public static String INSTRUCTION_COUNT_DISPLAY_MESSAGE = "INSTRUCTION_COUNT_DISPLAY_MESSAGE";

        /// <summary>
        /// Error code that denotes Instruction cannot be applicable for this set
        /// </summary>
        public static String INSTRUCTION_CANNOT_BE_APPLICABLE_FOR_THIS_SET = "INSTRUCTION_CANNOT_BE_APPLICABLE_FOR_THIS_SET";

        /// <summary>
        /// Error code that denotes No Operation Applicable For You
        /// </summary>
        public static String NO_OPERATION_APPLICABLE_FOR_YOU = "NO_OPERATION_APPLICABLE_FOR_YOU";

        /// <summary>
        /// Error code that denotes Selected Instruction Not Applicable For Authorisation
        /// </summary>
        public static String SELECTED_INSTRUCTION_NOT_APPLICABLE_FOR_AUTHORISATION = "SELECTED_INSTRUCTION_NOT_APPLICABLE_FOR_AUTHORISATION";

        /// <summary>
        /// Error code that denotes No Applicable Authorisers Exist
        /// </summary>
        public static String NO_APPLICABLE_AUTHORISER_EXIST = "NO_APPLICABLE_AUTHORISER_EXIST";

        /// <summary>
        /// Error code thrown if user name is not specified in a request which needs user authentication.
        /// </summary>
        public static string USER_NAME_NOT_SPECIFIED = "USER_NAME_NOT_SPECIFIED";
        /// <summary>
        /// Fallback service error code when no data found or no mapping configured or no mapping can't be derived from xpath.
        /// </summary>
        public static string NO_DATA_FOUND = "NO_DATA_FOUND";

        /// <summary>
        /// Fallback service error code when given MAC version is not valid.
        /// </summary>
        public static string INVALID_MAC_VERSION = "INVALID_MAC_VERSION";

        /// <summary>
        /// Fallback service error code when given transaction type is not valid.
        /// </summary>
        public static string TRANSACTION_TYPE_NOT_VALID = "TRANSACTION_TYPE_NOT_VALID";

        /// <summary>
        /// Fallback service error code when source currency is not given for make core currency.
        /// </summary>
        public static string ISO_BILL_PAYMENT_CORE_CURRENCY_SOURCE_CURRENCY = "ISO_BILL_PAYMENT_CORE_CURRENCY_SOURCE_CURRENCY";

        /// <summary>
        /// Fallback service error code when payment currency is not given for make core currency.
        /// </summary>
        public static string ISO_BILL_PAYMENT_CORE_CURRENCY_PAYMENT_CURRENCY = "ISO_BILL_PAYMENT_CORE_CURRENCY_PAYMENT_CURRENCY";

        /// <summary>
        /// Fallback service error code when payment amount is not given for make core amount.
        /// </summary>
        public static string ISO_BILL_PAYMENT_CORE_AMOUNT_PAYMENT_AMOUNT = "ISO_BILL_PAYMENT_CORE_AMOUNT_PAYMENT_AMOUNT";

        /// <summary>
        /// NO_ACTIVE_DIRECTORY_USER_FOUND
        /// </summary>
        public static string NO_ACTIVE_DIRECTORY_USER_FOUND = "NO_ACTIVE_DIRECTORY_USER_FOUND";

        /// <summary>
        /// OI_USER_ERR_DUAL_MAKER
        /// </summary>
        public static String USER_IS_DUAL_AND_THE_ONLY_CHECKER_SO_CANNOT_BE_MAKER = "USER_IS_DUAL_AND_THE_ONLY_CHECKER_SO_CANNOT_BE_MAKER";

        /// <summary>
        /// OI_USER_ERR_DUAL_MAKER_EL
        /// </summary>
        public static String USER_IS_DUAL_AND_CANNOT_BE_MAKER_CAUSE_AT_FIRST_LEVEL_ONLY_AUTHORISER = "USER_IS_DUAL_AND_CANNOT_BE_MAKER_CAUSE_AT_FIRST_LEVEL_ONLY_AUTHORISER";

        /// <summary>
        /// OI_USER_ERR_DUAL_CHECKER_EL
        /// </summary>
        public static String USER_IS_DUAL_AND_CANNOT_BE_CHECKER_CAUSE_AT_FIRST_LEVEL_ONLY_AUTHORISER = "USER_IS_DUAL_AND_CANNOT_BE_CHECKER_CAUSE_AT_FIRST_LEVEL_ONLY_AUTHORISER";

        /// <summary>
        /// AUTHORISER_NAME_NOT_SEL
        /// </summary>
        public static String AUTHORISER_MUST_BE_SEELCTED = "AUTHORISER_MUST_BE_SEELCTED";

        /// <summary>
        /// VAT_VA_ERR_NAME_SEL
        /// </summary>
        public static String VA_NAME_MUST_BE_SELECTED = "VA_NAME_MUST_BE_SELECTED";

        /// <summary>
        /// VAT_VA_ERR_AMOUNT_FORMAT
        /// </summary>
        public static String VA_INVALID_AMOUNT_FORMAT = "FE20280";

        /// <summary>
        /// VAT_VA_ERR_AMOUNT_FORMAT
        /// </summary>
        public static String VA_INVALID_AMOUNT_FORMAT_WITHOUT_DECIMAL = "FE20281";

        /// <summary>
        /// AMOUNT_HAS_DECIMAL
        /// </summary>
        public static String AMOUNT_HAS_DECIMAL = "FE20282";

        /// <summary>
        /// VAT_AST_ERR_MULTIPLE_ACCOUNT_SELECTED
        /// </summary>
        public static String SELECTED_MORE_THAN_ONE_ACCOUNT = "FE20283";

        /// <summary>
        /// VAT_VA_ERR_MINAMOUNT_INVALID
        /// </summary>
        public static String VA_MIN_AMOUNT_INVALID_ZERO_AMOUNT = "VA_MIN_AMOUNT_INVALID_ZERO_AMOUNT";

        /// <summary>
        /// VAT_VA_ERR_MAXAMOUNT_INVALID
        /// </summary>
        public static String VA_MAX_AMOUNT_INVALID_ZERO_AMOUNT = "VA_MAX_AMOUNT_INVALID_ZERO_AMOUNT";

        /// <summary>
        /// VAT_VA_ERR_ACCLIMITAMOUNT_INVALID
        /// </summary>
        public static String VA_ACCOUNT_LIMIT_AMOUNT_INVALID_ZERO_AMOUNT = "VA_ACCOUNT_LIMIT_AMOUNT_INVALID_ZERO_AMOUNT";

        /// <summary>
        /// VAT_VA_ERR_MAXAMOUNT_LESS_THAN_MIN
        /// </summary>
        public static String VA_MAX_AMOUNT_LESS_THAN_MIN_AMOUNT = "VA_MAX_AMOUNT_LESS_THAN_MIN_AMOUNT";

        /// <summary>
        /// VAT_VA_ERR_ACCLIMIT_LESS_THAN_MIN
        /// </summary>
        public static String VA_ACCOUNT_LIMIT_LESS_THAN_MIN_AMOUNT = "VA_ACCOUNT_LIMIT_LESS_THAN_MIN_AMOUNT";

        /// <summary>
        /// VAT_VA_ERR_ACCLIMIT_LESS_THAN_MAX
        /// </summary>
        public static String VA_ACCOUNT_LIMIT_LESS_THAN_MAX_AMOUNT = "VA_ACCOUNT_LIMIT_LESS_THAN_MAX_AMOUNT";

        /// <summary>
        /// VAT_VA_ERR_RETRY_COUNT
        /// </summary>
        public static String INVALID_NO_OF_RETRY_COUNT = "INVALID_NO_OF_RETRY_COUNT";

        /// <summary>
        /// VAT_VA_ERR_CLIENT_ID_EMPTY
        /// </summary>
        public static String CLIENT_ID_REQUIRED = "CLIENT_ID_REQUIRED";

        /// <summary>
        /// VAT_VA_ERR_SPEC_CHAR
        /// </summary>
        public static String VA_INVALID_SPECIAL_CHAR = "VA_INVALID_SPECIAL_CHAR";

        /// <summary>
        /// Error code for a virtual account name longer than the allowed number of characters. The
        /// value is the same as the field name, so the translation entry must be keyed by this
        /// exact text. Unlike the nearby codes that use numbered values such as "FE20280", renaming
        /// this field alone leaves the key unchanged, but changing the string breaks the lookup.
        /// </summary>
        public static String VA_NAME_MAX_CHAR = "VA_NAME_MAX_CHAR";

        /// <summary>
        /// Error code for a virtual account description longer than the allowed number of
        /// characters. It works like VA_NAME_MAX_CHAR: the string value, not the field name, is
        /// what screens and services pass to the message lookup. This is a static field rather than
        /// a const, so any assignment to it changes the key seen by every caller in the process.
        /// </summary>
        public static String VA_DESC_MAX_CHAR = "VA_DESC_MAX_CHAR";

        /// <summary>
        /// Error number constant for Payroll validation error.
        /// </summary>
        public static String PAYROLL_VAL_GROUP_ERROR = "PAYROLL_VAL_GROUP_ERROR";

        /// <summary>
        /// FILE_UNDER_AUTHORIZATION_PROCESS
        /// </summary>
        public static String FILE_UNDER_AUTHORIZATION_PROCESS = "FILE_UNDER_AUTHORIZATION_PROCESS";

        /// <summary>
        /// PASI_AUTHORIZATION_INSTRUCTION_ALREADY_EXIST
        /// </summary>
        public static String PASI_AUTHORIZATION_INSTRUCTION_ALREADY_EXIST = "PASI_AUTHORIZATION_INSTRUCTION_ALREADY_EXIST";

        /// <summary>
        /// This error code must only be added to the Fallback Service Interceptor with specific bank code.
        /// </summary>
        public static String INVALID_BANK_CODE_FOR_INSTRUCTION = "INVALID_BANK_CODE_FOR_INSTRUCTION";

        /// <summary>
        /// Error code thrown while validating the account and currency used in the batch entry, if it is invalid.
        /// </summary>
        public static string TRANSACTION_CURRENCY_INVALID = "TRANSACTION_CURRENCY_INVALID";

        /// <summary>
        /// Error message for Invalid bill payment account and box.
        /// </summary>
        public static String INVALID_BILL_PAYMENT_DETAILS = "INVALID_BILL_PAYMENT_DETAILS";

        /// <summary>
        /// Error message for Invalid payroll details account and box.
        /// </summary>
        public static String INVALID_PAYROLL_DETAILS = "INVALID_PAYROLL_DETAILS";

        /// <summary>
        /// PSW_AUTH_LOCK
        /// </summary>
        public static String AUTHORISATION_LOCKED_FOR_YOU = "AUTHORISATION_LOCKED_FOR_YOU";
        /// <summary>
        /// Error code for a request that names no security mechanism. The value matches the field
        /// name, and the message lookup matches it by exact text, so any change in letter case or
        /// spelling stops the translated message from being found.
        /// </summary>
        public static string NO_SECURITY_MECHANISM_SPECIFIED = "NO_SECURITY_MECHANISM_SPECIFIED";
        /// <summary>
        /// Error code for payment details that fail validation. It sits beside the more specific
        /// INVALID_BILL_PAYMENT_DETAILS, INVALID_PAYROLL_DETAILS and
        /// INVALID_LOCAL_BATCH_TRANSFER_DETAILS codes, and each has its own key. Each key therefore
        /// needs its own translation entry.
        /// </summary>
        public static string INVALID_PAYMENT_DETAILS = "INVALID_PAYMENT_DETAILS";
        /// <summary>
        /// Error code for local batch transfer details that fail validation. As with the other
        /// entries in this class, the key is the string itself, and it must stay distinct from
        /// every other value here. Two fields holding the same text would show the same translated
        /// message.
        /// </summary>
        public static string INVALID_LOCAL_BATCH_TRANSFER_DETAILS = "INVALID_LOCAL_BATCH_TRANSFER_DETAILS";
    }
}
