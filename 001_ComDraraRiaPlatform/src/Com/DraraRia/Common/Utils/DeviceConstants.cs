/*
 * Gathers the program's fixed text values under one class, so other code can name them instead of
 * writing literals. Most values are decimal digits held as strings: most names ending in
 * DATA_BUNDLE take low numbers counting up from "1", and field, service, menu and setting names
 * mostly take four-digit numbers counting up from "1000". Smaller groups hold currency signs,
 * upper-case key words, English status and transfer labels, page names and .NET date format
 * patterns. Nothing here computes or keeps state, so the only contract is the exact text of each
 * value.
 */
using System;
using System.Linq;

namespace Com.DraraRia.Common.Utils
{
    /// <summary>
    /// The class declares only fields, so nothing needs constructing: members are read through the
    /// type name, as in DeviceConstants.CURRENCY_DATA_BUNDLE. The class is public and not static,
    /// so new DeviceConstants() compiles, but the object would carry no data of its own. String and
    /// string both name System.String, so the mixed spellings below declare the same type.
    /// </summary>
    public class DeviceConstants
    {
        // Kindly take care of this number
        public const String CHALLENGE_DATA_BUNDLE = "1";
        /// <summary>
        /// From here the values count upward as decimal text, mostly one step at a time. Because
        /// they are strings, they sort by characters and not by size: an ordinal comparison puts
        /// "10" before "2" because '1' comes before '2'. Code that needs numeric order must
        /// int.Parse each value first, which turns "10" into 10 and "2" into 2.
        /// </summary>
        public const String ACCOUNT_COUNT_DATA_BUNDLE = "2";
        /// <summary>
        /// A const string is a compile-time value, so each place that reads
        /// TRANSACTION_PERIOD_DATA_BUNDLE gets the text "3" written into it when that code is
        /// compiled. A new literal here reaches another assembly only after that assembly is
        /// rebuilt; until then it keeps comparing against the old text.
        /// </summary>
        public const String TRANSACTION_PERIOD_DATA_BUNDLE = "3";
        /// <summary>
        /// Every member up to this point is const, so each can serve as a case label in a switch on
        /// a string, such as case DeviceConstants.TOTAL_AMOUNT_DATA_BUNDLE:. The compiler rejects
        /// two labels with the same text in one switch, which flags a value that appears twice
        /// among the cases used together.
        /// </summary>
        public const String TOTAL_AMOUNT_DATA_BUNDLE = "4";
        /// <summary>
        /// A match on these values is an exact text match. A number formatted elsewhere, such as
        /// 5.ToString("D2"), which gives "05", does not equal the "5" held here, and neither does
        /// text with surrounding spaces. Either form makes an equality test fail without any error.
        /// </summary>
        public const String CREDIT_CARD_ACCOUNT_DATA_BUNDLE = "5";
        public const String DAILY_LIMIT_APPLICABLE_FOR_SERVICE_DATA_BUNDLE = "6";
        /// <summary>
        /// If a value from this block has been saved or passed to another process, that copy holds
        /// the text "7", not the constant's name. Renaming the constant leaves such copies
        /// matching. Editing the literal does not: earlier copies keep the old text and stop
        /// matching.
        /// </summary>
        public const String CURRENCY_DATA_BUNDLE = "7";
        public const String QUOTATION_TYPE_DATA_BUNDLE = "8";
        public const String AUTHORIZATION_TYPE_LIST_DATA_BUNDLE = "9";
        /// <summary>
        /// This is the first two-character value. Code that tells values apart by length, or reads
        /// only the first character, would treat "10" and "1" as related. Comparisons must use the
        /// whole string, which string.Equals with StringComparison.Ordinal does.
        /// </summary>
        public const String SECURITY_QUESTION_DATA_BUNDLE = "10";
        public const String USER_DEVICE_INFO_DATA_BUNDLE = "11";
        /// <summary>
        /// The value is only the digits "12", and int.Parse on it returns 12. It holds no key,
        /// algorithm name or other cipher setting, whatever the name suggests.
        /// </summary>
        public const String ENCRYPTION_DATA_BUNDLE = "12";
        public const String ACCOUNT_SUMMARY_DATA_BUNDLE = "13";
        public const String RESPONSE_DATA_BUNDLE = "14";
        public const String CORPORATE_USER_DATA_BUNDLE = "15";
        public const String INVOICE_DETAILED_DATA_BUNDLE = "16";
        public const String INVOICE_DATA_BUNDLE = "17";
        public const String EMPLOYEE_PAYROLL_DATA_BUNDLE = "18";
        public const String CREDIT_CONTRACT_ACCOUNTS_DATA_BUNDLE = "19";
        public const String BRANCH_ATM_LIST_DATA_BUNDLE = "20";
        public const String ACTOR_DATA_BUNDLE = "21";
        public const String INSTRUCTION_WAREHOUSE_DATA_BUNDLE = "22";
        public const String CUSTOMER_REFERENCE_NUMBERS_DATA_BUNDLE = "23";
        public const String MESSAGE_COUNT_DATA_BUNDLE = "24";
        public const String FILE_DATA_BUNDLE = "25";
        /// <summary>
        /// This member sits in the same counting sequence as the DATA_BUNDLE names around it,
        /// although its own name ends in TEXT. The value is the text "26", not a message. A member
        /// added to this run needs a number that no neighbour already holds, whatever its name.
        /// </summary>
        public const String USER_SESSION_TIME_EXPIRED_TEXT = "26";
        public const String CUSTOMER_INSTRUMENT_DATA_BUNDLE = "27";
        public const String CUSTOMER_UPLOADED_FILES_DATA_BUNDLE = "28";
        public const String ACCOUNT_BALANCE_DATA_BUNDLE = "29";
        public const String CARD_BALANCE_DATA_BUNDLE = "30";
        public const String CARD_BLOCKED_DATA_BUNDLE = "31";
        public const String BLOCKED_ACCOUNT_DATA_BUNDLE = "32";
        public const String OVERSEAS_BANK_BRANCH_DATA_BUNDLE = "33";
        public const String ACTOR_MESSAGE_DATA_BUNDLE = "34";
        public const String CALCULATED_EXCHANGE_RATE_DATA_BUNDLE = "35";
        public const String PAYMENT_DETAILS_DATA_BUNDLE = "36";
        public const String COMMISSION_TYPE_DATA_BUNDLE = "37";
        public const String OVERSEAS_BENEFICIARY_DATA_BUNDLE = "38";
        /// <summary>
        /// Not the same value as EXCEPTION further down, which holds "1018". Names that differ only
        /// by the _DATA_BUNDLE suffix carry unrelated numbers, so picking the wrong one yields a
        /// valid-looking string that matches nothing expected.
        /// </summary>
        public const String EXCEPTION_DATA_BUNDLE = "39";
        public const String CONTEXT_TO_DATA_BUNDLE = "40";
        public const String CUSTOMER_DATA_BUNDLE = "41";
        public const String PRIVILEGE_DATA_BUNDLE = "42";
        public const String SUCCESS_DATA_BUNDLE = "43";
        public const String APPLICABLE_ACCOUNT_DATA_BUNDLE = "44";
        public const String TRANSACTION_HISTORY_DATA_BUNDLE = "45";
        public const String EXCHANGE_RATE_DATA_BUNDLE = "46";
        public const String DOMESTIC_BENEFICIARY_DATA_BUNDLE = "47";
        public const String BANK_HOLIDAY_CALENDAR_DATA_BUNDLE = "48";
        public const String AUTHORIZATION_REQUIRED_FOR_SERVICE_DATA_BUNDLE = "49";
        public const String FINANCIAL_TRANSACTION_DATA_BUNDLE = "50";
        public const String MESSAGE_DATA_BUNDLE = "51";
        public const String DRARARIA_CONFIGURATION_DATA_BUNDLE = "52";
        /// <summary>
        /// Each of these four TOTAL_ names has a twin without the suffix in the four-digit run.
        /// TOTAL_LEDGER_BALANCE, TOTAL_AVAILABLE_BALANCE, TOTAL_DUE_BALANCE and
        /// TOTAL_OVER_DUE_BALANCE hold "1095", "1096", "1100" and "1104", while these four hold
        /// "53" to "56". Choosing by the exact name decides which text is used.
        /// </summary>
        public const String TOTAL_LEDGER_BALANCE_DATA_BUNDLE = "53";
        public const String TOTAL_AVAILABLE_BALANCE_DATA_BUNDLE = "54";
        public const String TOTAL_DUE_BALANCE_DATA_BUNDLE = "55";
        public const String TOTAL_OVER_DUE_BALANCE_DATA_BUNDLE = "56";
        public const String REQUEST_DETAILS_DATA_BUNDLE = "57";
        public const String MERCHANT_DATA_BUNDLE = "58";
        public const String PAYMENT_ARRANGEMENT_DATA_BUNDLE = "59";
        public const String INVOICE_PROPERTIES_DATA_BUNDLE = "60";
        public const String INVOICE_CONNECTION_FIELD_MAPPINGS_DATA_BUNDLE = "61";
        public const String GENERIC_DATA_DATA_BUNDLE = "62";
        public const String DELETE_PAYMENT_ARRANGMENT_DATA_BUNDLE = "63";
        public const String INVOICE_DETAILS_DATA_BUNDLE = "64";
        public const String INVOICE_PAYMENT_PROPERTIES_DATA_BUNDLE = "65";
        public const String ORGANIZATION_PROPERTY_DATA_BUNDLE = "66";
        public const String PLAN_DATA_BUNDLE = "67";
        public const String QUICK_PAY_DATA_BUNDLE = "68";
        public const String ADHOC_PAYMENT_INVOICE_DETAILS_DATA_BUNDLE = "69";
        public const String ADHOC_PAYMENT_INVOICE_QUICK_FIELDS_DATA_BUNDLE = "70";
        public const String INVOICE_CONNECTION_PROPERTIES_DATA_BUNDLE = "71";
        public const String INVOICE_CHARGES_DATA_BUNDLE = "72";
        public const String CHARGES_CALCULATION_DATA_BUNDLE = "73";
        public const String CARD_CURRENT_STATEMENT_TRANSACTION_DATA_BUNDLE = "74";
        public const String CARD_HISTORICAL_STATEMENT_OPERATION_DATA_BUNDLE = "75";
        public const String LOCATIONS_DATA_BUNDLE = "76";
        /// <summary>
        /// OTP appears in several names with unrelated codes: this one holds "77", OTP_PASSWORD
        /// holds "1084", OTP_ID "1232" and OTP "1626". None is derived from another, so each must
        /// be referenced by its own name.
        /// </summary>
        public const String OTP_DATA_BUNDLE = "77";
        public const String AUTHORISATION_DETAILS_FOR_SERVICE_DATA_BUNDLE = "78";
        public const String DATES_DATA_BUNDLE = "79";
        public const String TREASURY_AMOUNT_CODES_DATA_BUNDLE = "80";
        public const String CUT_OFF_DATA_BUNDLE = "81";
        public const String TOTAL_CREDIT_LIMIT_DATA_BUNDLE = "82";
        public const String NATIONAL_BANK_EXCHANGE_RATE_DATA_BUNDLE = "83";
        public const String ACTOR_SERVICE_LIMIT_DATA_BUNDLE = "84";
        public const String ORGANIZATION_DATA_BUNDLE = "85";
        public const String ORGANIZATION_FIELD_DATA_BUNDLE = "86";
        public const String ORGANIZATION_FIELD_ITEM_DATA_BUNDLE = "87";
        public const String ADHOC_PAYMENT_DATA_BUNDLE = "88";
        public const String NOTIFICATION_DATA_BUNDLE = "89";
        public const String SEARCH_CUSTOMER_DATA_BUNDLE = "90";
        public const String DRARARIA_APP_AUTHORISATION_DATA_BUNDLE = "91";
        public const String DRARARIA_APP_DEVICE_INFO_DATA_BUNDLE = "92";
        public const String SERVICE_CURRENCY_DATA_BUNDLE = "93";
        public const String BANK_BRANCH_DATA_BUNDLE = "94";
        public const String COUNTRY_DATA_BUNDLE = "96";
        public const String LOAN_TYPE_DATA_BUNDLE = "97";
        public const String LOAN_TYPE_CURRENCY_DATA_BUNDLE = "98";
        public const String APPLICANT_TITLE_ARRAY_DATA_BUNDLE = "99";
        /// <summary>
        /// Declared after "99" although it holds "95". A const value does not depend on where its
        /// line sits in the class, so the numbers, not the order of lines, show which values are
        /// taken. Scan the values, not the last line, when choosing a new one.
        /// </summary>
        public const String FIXED_DEPOSIT_RATE_DATA_BUNDLE = "95";
        /// <summary>
        /// This is the first three-digit value. Under ordinal sorting "100" falls between "10" and
        /// "11", so a sorted list of these values mixes two- and three-digit entries together.
        /// Numeric order again needs int.Parse.
        /// </summary>
        public const String SEARCH_CRITERIA_DATA_BUNDLE = "100";
        public const String ACTOR_INTERNET_BANKING_PROFILE_DATA_BUNDLE = "101";
        public const String COMMISSION_EXCHANGE_RATE_EQUIVALENT_AMOUNT_DATA_BUNDLE = "102";
        public const String FAVORITE_DATA_BUNDLE = "103";
        public const String SUPPORTING_DOCUMENTS_DATA_BUNDLE = "104";
        public const String TRANSFER_TYPE_DATA_BUNDLE = "105";
        public const String HELP_FAQ_DATA_BUNDLE = "106";
        public const String WALLET_DATA_BUNDLE = "107";
        public const String FIXED_DEPOSIT_PRODUCT_TYPE_DATA_BUNDLE = "108";
        public const String FIXED_DEPOSIT_DATA_BUNDLE = "109";
        public const String FEE_DETAILS_DATA_BUNDLE = "110";
        public const String ACCOUNT_PRIVILEGE_DATA_BUNDLE = "111";
        /// <summary>
        /// Part of the same counting run although the name lacks the DATA_BUNDLE suffix, as do
        /// DEPOSIT_PRODUCT_CURRENCY and ENABLE_ACTIVATE_BY_CARD further on. Which run a member
        /// belongs to follows from its value, not its name.
        /// </summary>
        public const String DEPOSIT_PRODUCT_LIST = "112";
        public const String DEPOSIT_PRODUCT_CURRENCY = "113";
        public const String BLOCK_FUNDS_DETAIL_DATA_BUNDLE = "114";	
		public const String PAYMENT_TYPE_DATA_BUNDLE = "115";
        public const String PERSONALIZATION_SETTINGS_DATA_BUNDLE = "117";
        public const String LOAN_DETAIL_DATA_BUNDLE = "120";
        public const String LOAN_DISBURSEMENT_PAYMENT_DETAILS_DATA_BUNDLE = "121";
        public const String INSTRUCTION_SEARCH_DATA_BUNDLE = "123";

        /// <summary>
        /// Holds "122", one below the line above it. As with "95" earlier, line order and value
        /// order differ here, so the last line above does not give the highest number in use.
        /// </summary>
        public const String BILLER_CATEGORY_DATA_BUNDLE = "122";
        public const String BILLER_DATA_BUNDLE = "124";
        public const String BILLER_FIELD_DATA_BUNDLE = "125";
        public const String BILLER_VALIDATION_DATA_BUNDLE = "126";
        public const String MICROSITE_URL_DATA_BUNDLE = "127";
        public const String EMA_RESPONSE_DATA_BUNDLE = "128";
        public const String PAYMENT_DATA_BUNDLE = "129";
        public const String ICON_DATA_BUNDLE = "130";
        public const String LOAN_PRODUCT_LIST_DATA_BUNDLE = "131";
        public const String NOTIFICATION_DETAIL_DATA_BUNDLE = "132";
        public const String ACTOR_PREFERENCES_DATA_BUNDLE = "133";
        public const String EWALLET_VALIDATION_DATA_BUNDLE = "134";
        public const String IS_FROM_DRARARIA_DATA_BUNDLE = "135";
        public const String HELP_DATA_BUNDLE = "136";
        public const String PROMOTIONAL_BANNERS_DETAILS_DATA_BUNDLE = "137";
        public const String PROMOTIONAL_BANNERS_DATA_BUNDLE = "138";
        public const String DEVICE_GEO_LOCATION_DATA_BUNDLE = "139";
        public const String ENABLE_ACTIVATE_BY_CARD = "140";
        public const String SUCCESS_MESSAGE_DATA_BUNDLE = "141";
        /// <summary>
        /// Ends in _BUNDLE rather than _DATA_BUNDLE. A text search for the longer suffix misses it,
        /// even though its value "142" belongs to the same run.
        /// </summary>
        public const String EQUIVALENT_USD_AMOUNT_BUNDLE = "142";
        public const String TERMS_AND_CONDITION_DATA_BUNDLE = "143";
        public const String TERMS_AND_CONDITION_DETAILS_DATA_BUNDLE = "144";
        public const String BRANCH_CURRENCY_DATA_BUNDLE = "145";
        public const String BRANCH_SERVICES_DATA_BUNDLE = "146";
        public const String BRANCH_QUEUE_DATA_BUNDLE = "147";
        public const String BENEFICIAL_DETAILS_DATA_BUNDLE = "148";
        public const String NID_VERIFICATION_COMMON_RESPONSE_DATA_BUNDLE = "149";
        public const String NID_VERIFICATION_CAMBODIA_RESPONSE_DATA_BUNDLE = "150";
        public const String NID_VERIFICATION_GENERAL_RESPONSE_DATA_BUNDLE = "151";
        public const String NID_VERIFICATION_LIVENESS_RESPONSE_DATA_BUNDLE = "152";
        public const String NID_VERIFICATION_CONFIDENCE_RESPONSE_DATA_BUNDLE = "153";
        /// <summary>
        /// HAS_ERROR, further down, holds "2164"; this one holds "154". The two names differ only
        /// by the suffix, so the name alone decides which of the two texts a check uses.
        /// </summary>
        public const String HAS_ERROR_DATA_BUNDLE = "154";

        /// <summary>
        /// The run continues after a blank line, from "155". Blank lines only group the source and
        /// change no value.
        /// </summary>
        public const String PURPOSE_OF_TRANSFER_DATA_BUNDLE = "155";
        public const String RELATIONSHIP_WITH_RECEIVER_DATA_BUNDLE = "156";
        public const String SOURCE_OF_FUND_DATA_BUNDLE = "157";
        public const String SENDER_OF_OCCUPATION_DATA_BUNDLE = "158";
        public const String STATES_DATA_BUNDLE = "159";
        public const String CITY_DATA_BUNDLE = "160";
        public const String WU_CURRENCY_DATA_BUNDLE = "161";
        public const String INSTANT_OPEN_ACCOUNT_DATA_BUNDLE = "162";
        public const String NID_VERIFICATION_DOC_RESPONSE_DATA_BUNDLE = "163";
        public const String BAKONG_BENEFICIARY_DATA_BUNDLE = "164";
        public const String CONTRACT_EXCHANGE_RATE_DATA_BUNDLE = "165";
        public const String AUTHORISATION_REQUEST_DATA_BUNDLE = "166";
        public const String INSTRUCTION_VERSION_HISTORY_DATA_BUNDLE = "167";
        public const String GENERIC_LIST_DATA_BUNDLE = "168";
        /// <summary>
        /// The four GET_SCORECARD names hold consecutive values "169" to "172". A range test over
        /// them works only while no value in that span is reused or moved.
        /// </summary>
        public const String GET_SCORECARD_RESULTLIST_RESPONSE_DATA_BUNDLE = "169";
        public const String GET_SCORECARD_RESULT_RESPONSE_DATA_BUNDLE = "170";
        public const String GET_SCORECARD_CHECKRESULTLIST_RESPONSE_DATA_BUNDLE = "171";
        public const String GET_SCORECARD_COMMON_RESPONSE_DATA_BUNDLE = "172";
        public const String DESTINATION_ACCOUNT_DATA_BUNDLE = "173";
        public const String COUNTRY_SPECIFIC_SWIFT_FIELDS_DATA_BUNDLE = "174";
        public const String CORPORATE_CUSTOMER_DATA_BUNDLE = "175";
        public const String LOAN_ACCOUNT_DATA_BUNDLE = "176";
        public const String ACCOUNT_FINANCIAL_TRANSACTION_HISTORY_DATA_BUNDLE = "177";
        public const String INSTRUCTION_DETAILS_DATA_BUNDLE = "178";
        public const String BLOCKED_ACCOUNT_TRANSACTION_DATA_BUNDLE = "179";
        public const String CURRENCY_SYMBOL_DATA_BUNDLE = "180";
        public const String ERROR_CODE_DESCRIPTION_DATA_BUNDLE = "181";
        /// <summary>
        /// This is the last member of the low run. Later names ending in DATA_BUNDLE carry
        /// four-digit values, for example MATURITY_OPTION_DATA_BUNDLE "1786",
        /// LOAN_PRODUCT_CURRENCY_DATA_BUNDLE "1919" and BANK_CLEARING_MODE_DATA_BUNDLE "2501". The
        /// suffix alone does not place a value below "183".
        /// </summary>
        public const String ROLE_PRIVILEGE_DATA_BUNDLE = "182";

        // Currency Symbol

        public const string USD_CURRENCY_SYMBOL = "$";
        /// <summary>
        /// The riel sign is a non-ASCII character. The source file must stay in an encoding the
        /// compiler reads as UTF-8, because saving it in another code page changes the character
        /// that gets compiled. A font without the glyph shows a placeholder box when the sign is
        /// drawn.
        /// </summary>
        public const string KHR_CURRENCY_SYMBOL = "៛";
        /// <summary>
        /// Each sign is a one-character string, so Length is 1. Nothing here records whether the
        /// sign goes before or after an amount; code that formats amounts decides that itself.
        /// </summary>
        public const string THB_CURRENCY_SYMBOL = "฿";
        /// <summary>
        /// The character U+00A5 also serves as the yen sign, so an amount rendered with it looks
        /// the same for both currencies. The currency code, not this sign, has to carry the
        /// distinction.
        /// </summary>
        public const string CNY_CURRENCY_SYMBOL = "¥";
        /// <summary>
        /// U+20AC; like the other signs it is plain text. Combining it with an amount is string
        /// work done by callers, not by culture-aware currency formatting.
        /// </summary>
        public const string EUR_CURRENCY_SYMBOL = "€";

        /// <summary>
        /// From here many values repeat their own name in upper case, so "ALTITUDE" equals
        /// nameof(ALTITUDE). Renaming the constant with a refactoring tool leaves the literal
        /// unchanged, so name and value can drift apart without any compile error.
        /// </summary>
        public const String ALTITUDE = "ALTITUDE";
        /// <summary>
        /// Device type texts use mixed case: "Android", "iOS" and "Virtual". An ordinal comparison
        /// is case-sensitive, so "ios" or "IOS" does not equal DEVICE_TYPE_IOS.
        /// StringComparison.OrdinalIgnoreCase handles input whose casing can vary.
        /// </summary>
        public const String DEVICE_TYPE_ANDROID = "Android";
        public const String APP_BUILD_NUMBER = "APP_BUILD_NUMBER";
        public const String APP_EXCEPTION = "APP_EXCEPTION";
        public const String APP_NAME = "APP_NAME";
        public const String APP_PACKAGE_NAME = "APP_PACKAGE_NAME";
        /// <summary>
        /// Holds only the key text "APP_TIMEOUT_IN_MINUTES", and no number of minutes is stored
        /// here. int.Parse on this value throws FormatException.
        /// </summary>
        public const String APP_TIMEOUT_IN_MINUTES = "APP_TIMEOUT_IN_MINUTES";
        public const String QR_SCAN_TIMEOUT_IN_SECONDS = "QR_SCAN_TIMEOUT_IN_SECONDS";
        public const String APP_VERSION = "APP_VERSION";
        public const String AUTHORISATION_UUID = "AUTHORISATION_UUID";
        public const String DRARARIA_WALLET_AUTHENTICATION_VALUE = "DRARARIA_WALLET_AUTHENTICATION_VALUE";
        public const String DRARARIA_WALLET_PARAMETER = "DRARARIA_WALLET_PARAMETER";
        public const String BENEFICIARY_ACCOUNT_NAME_ENTRY = "BENEFICIARY_ACCOUNT_NAME_ENTRY";
        /// <summary>
        /// The value "BILL_PAYMENT" is not this constant's own name, and the constant BILL_PAYMENT
        /// further down holds "1010" instead. The two are different strings, so swapping one for
        /// the other changes what is compared.
        /// </summary>
        public const String BILL_PAYMENT_INSTRUCTION_TYPE = "BILL_PAYMENT";
        public const String BLOCKED_ACCOUNT_NOT_FOUND = "BLOCKED_ACCOUNT_NOT_FOUND";
        public const String CLIENT_IP_ADDRESS = "CLIENT_IP_ADDRESS";
        public const String COUNTRY_CODE = "COUNTRY_CODE";
        public const String DEVICE_IDIOM = "DEVICE_IDIOM";
        public const String DEVICE_MANUFACTURER = "DEVICE_MANUFACTURER";
        public const String DEVICE_MODEL = "DEVICE_MODEL";
        public const String DEVICE_PLATFORM = "DEVICE_PLATFORM";
        public const String DEVICE_TYPE = "DEVICE_TYPE";
        public const String DEVICE_UNIQUE_ID = "DEVICE_UNIQUE_ID";
        public const String FROM_ACCOUNT = "FROM_ACCOUNT";
        public const String INVOICE_NOT_FOUND = "INVOICE_NOT_FOUND";
        public const String DEVICE_TYPE_IOS = "iOS";
        public const String IS_ALLOWED = "IS_ALLOWED";
        /// <summary>
        /// Six asterisks whatever the balance. The masked text has the same length for 5 as for
        /// 5000000, so it does not show how many digits the hidden number has. MASKED_MASKED and
        /// BALANCE_IN_USD_MASKED hold the same six characters.
        /// </summary>
        public const String BALANCE_IN_KHR_MASKED = "******";
        public const String MASKED_MASKED = "******";
        public const String LATITUDE = "LATITUDE";
        public const String LONGITUDE = "LONGITUDE";
        /// <summary>
        /// A single upper-case letter, paired with Y further down. Under ordinal comparison "n"
        /// does not equal N, and neither does "No". Input must be exactly one capital letter to
        /// match.
        /// </summary>
        public const String N = "N";
        public const String NOTE = "NOTE";
        /// <summary>
        /// Both the name and the value are lower case with underscores. Ordinal comparison treats
        /// the value as different from an upper-case spelling such as
        /// "PAYMENT_ARRANGEMENT_NOT_FOUND".
        /// </summary>
        public const String payment_arrangement_not_found = "payment_arrangement_not_found";
        public const String PHYSICAL_ADDRESS = "PHYSICAL_ADDRESS";
        public const String QRSCANNER= "QRSCANNER";
        public const String TO_ACCOUNT = "TO_ACCOUNT";
        public const String TRANSFER_STANDING_ORDER = "TRANSFER_STANDING_ORDER";
        public const String STANDING_ORDER_CANCEL = "STANDING_ORDER_CANCEL";
        public const String STANDING_ORDER_LIST = "STANDING_ORDER_LIST";
        public const String TRY_AGAIN = "TRY_AGAIN";
        public const String BALANCE_IN_USD_MASKED = "******";
        public const String USER_PIN = "USER_PIN";
        public const String DEVICE_TYPE_VIRTUAL = "Virtual";
        public const String WELCOME_PAGE_OPENED = "WELCOME_PAGE_OPENED";
        /// <summary>
        /// Same rule as N: only the single capital letter matches. A boolean converted with
        /// ToString gives "True" or "False", which equals neither Y nor N.
        /// </summary>
        public const String Y = "Y";
        /// <summary>
        /// A .NET custom date pattern: dddd is the full weekday name, dd the two-digit day, MMMM
        /// the full month name and yyyy the four-digit year. Day and month names come from the
        /// culture passed to ToString, or the current culture, so the same DateTime prints
        /// different words under different cultures.
        /// </summary>
        public const String WEEKDAY_MONTH_DATE_DISPLAY_FORMAT = "dddd, dd MMMM yyyy";
        /// <summary>
        /// hh is the hour on a 12-hour clock, padded to two digits, and tt is the AM/PM designator.
        /// A time of 14:05 prints as "02:05 PM" under an English culture. Replacing hh with HH
        /// would print 14, and dropping tt would lose the morning or afternoon marker.
        /// </summary>
        public const String DATE_MONTH_DATE_DISPLAY_FORMAT = "dd MMM yyyy, hh:mm tt";
        /// <summary>
        /// The key text "APP_PAGE_NAME" is separate from the page values below it. The key is upper
        /// case while the page values are lower case, so the two cannot be confused by a
        /// case-sensitive comparison.
        /// </summary>
        public const String APP_PAGE_NAME = "APP_PAGE_NAME";
        /// <summary>
        /// Page names are lower-case text with a number suffix, from "app_page_1" to "app_page_8".
        /// The suffix is part of the string, so these can be compared by number only after parsing
        /// the digits after the last underscore.
        /// </summary>
        public const String APP_PAGE_LAUNCH = "app_page_1";
        public const String APP_PAGE_SETTINGS = "app_page_2";
        public const String APP_PAGE_VERIFY_PHONE = "app_page_3";
        public const String APP_FD_PAGE = "app_page_4";
        public const String APP_ACCOUNT_SUMMARY = "app_page_5";
        public const String APP_HOME_PAGE = "app_page_6";
        public const String APP_PAGE_PERSONALIZATION = "app_page_7";
        public const String APP_PAGE_CONTACT_DETAILS = "app_page_8";
        public const String TRANSFER = "TRANSFER";
        public const String PAYMENTS = "PAYMENTS";
        public const String FAQ = "FAQ";
        /// <summary>
        /// Plain English phrases with spaces and capitals, not codes. Any test against them needs
        /// the exact spelling, casing and spacing, so "To any same bank account" does not match.
        /// </summary>
        public const String TO_ANY_SAME_BANK_ACCOUNT = "To Any Same Bank Account";
        public const String TO_DOMESTIC_BANK = "To Domestic Bank";
        public const String TO_OVERSEAS_BANK = "To Overseas Bank";
        public const String SERVICE_CURRENCY = "SERVICE_CURRENCY";
        /// <summary>
        /// The value repeats the name in upper case, while OTP_EXPIRED further down holds the
        /// numeric code "1536". The two are different strings despite their similar names.
        /// </summary>
        public const String LOGIN_OTP_EXPIRED = "LOGIN_OTP_EXPIRED";
        /// <summary>
        /// Unlike most neighbours the value mixes letters and digits, so int.Parse on it throws
        /// FormatException. Code testing it must compare the whole string exactly, casing included.
        /// </summary>
        public const String INVALID_FIRST_TIME_PASSWORD = "EMA2014";
        public const String PROMO_CODE = "PROMO_CODE";
        public const String RATE_TYPE = "RATE_TYPE";
        public const String INSTRUCTION_DETAILS = "INSTRUCTION_DETAILS";
        public const String CALLEDFROM = "CALLEDFROM";
        public const String UPDATE_HOME_BINDING_CONTEXT = "UPDATE_HOME_BINDING_CONTEXT";
        /// <summary>
        /// The value equals the name, including its capital F and the upper-case run at the end. A
        /// comparison with "forValidateIAT" fails under ordinal rules.
        /// </summary>
        public const String ForValidateIAT = "ForValidateIAT";

        public const string ACCOUNT_NUMBER_SUFFICE = "ACCOUNT_NUMBER_SUFFICE";
        /// <summary>
        /// A mixed-case English sentence. Text with a leading or trailing space differs from it, so
        /// text read from elsewhere may need Trim before an equality test.
        /// </summary>
        public const string NO_RESPONSE_FROM_CORE = "No Response from Core";

        /// <summary>
        /// Status labels are English words in the forms shown, including the British spelling
        /// Authorisation. Spacing is not uniform: "In Authorisation" contains a space while
        /// "InProcess" and "PartialProcessed" do not. Each must be copied exactly when matching.
        /// </summary>
        public const string forWFC ="Waiting For Checker";
        public const string forWFA  ="Waiting For Authorisation";
        public const string forDA   ="Deauthorised";
        public const string forA   = "Authorised";
        public const string forIA   = "In Authorisation";
        public const string forP   = "Processed";
        public const string forIP   = "InProcess";
        public const string forR   = "Rejected";
        public const string forE   = "Expired";
        public const string forC   = "Cancelled";
        public const string forPP  ="PartialProcessed";
        public const string forTxnS = "Scheduled";
        public const string forTxnP = "Pending";
        /// <summary>
        /// Holds the digit strings "1" and "2", the same text as the first two values at the top of
        /// the class. An equality test alone cannot tell which constant a "1" came from, so the
        /// calling code must know which set it is checking.
        /// </summary>
        public const string forNow  = "1";
        public const string forLater  = "2";

        /// <summary>
        /// The four-digit run starts here. While every value compared has four digits, ordinal
        /// order matches numeric order: "1999" sorts before "2000" because '1' precedes '2'. Mixing
        /// in a shorter value such as "182" breaks that.
        /// </summary>
        public const String ACCOUNT_SUMMARY = "1000";
        public const String TRANSACTION_HISTORY = "1001";
        public const String STATEMENT_REQUEST = "1002";
        public const String VIEW_REQUEST = "1003";
        public const String EXCHANGE_RATE_ENQUIRY = "1004";
        public const String INTER_ACCOUNT_TRANSFER = "1005";
        public const String INTER_ACCOUNT_TRANSFER_FX = "1006";
        public const String THIRD_PARTY_TRANSFER_ORDINARY = "1007";
        public const String MAINTAIN_SCHEDULED_FUNDS_TRANSFER = "1008";
        public const String RAISE_OFFLINE_ERROR = "1009";
        public const String BILL_PAYMENT = "1010";
        public const String ADHOC_PAYMENT = "1011";
        public const String MAINTAIN_PAYMENT_ARRANGEMENT = "1012";
        public const String MAINTAIN_SCHEDULED_PAYMENTS = "1013";
        public const String SETUP_PAYMENT_ARRANGEMENT = "1014";
        public const String THIRD_PARTY_TRANSFER_TREASURY = "1015";
        public const String PREFERRED_AUTHORISATION_MECHANISM = "1016";
        /// <summary>
        /// A four-digit code, not one of the low DATA_BUNDLE numbers. It sits in the same run as
        /// field names such as SESSION_ID.
        /// </summary>
        public const String DATA_BUNDLE_NAME = "1017";
        public const String EXCEPTION = "1018";
        public const String MESSAGE = "1019";
        /// <summary>
        /// The value is the fixed code "1020", the same on every run. No session identifier is
        /// generated or stored in this class.
        /// </summary>
        public const String SESSION_ID = "1020";
        public const String TRANSACTION_KEY = "1021";
        public const String CUSTOMER_NAME = "1022";
        public const String CUSTOMER_ID = "1023";
        public const String ACTOR_ID = "1024";
        public const String LOGON_KEY = "1025";
        public const String HAS_OPERATIONAL_ACCOUNTS = "1026";
        public const String HAS_CREDIT_CARD_ACCOUNTS = "1027";
        public const String HAS_DEBIT_CARD_ACCOUNTS = "1028";
        public const String HAS_LOAN_ACCOUNTS = "1029";
        public const String HAS_DEPOSIT_ACCOUNTS = "1030";
        public const String ACCOUNT_NUMBER = "1031";
        public const String ACCOUNT_PRODUCT_TYPE = "1032";
        public const String ACCOUNT_CURRENCY = "1033";
        public const String ACCOUNT_BALANCE = "1034";
        public const String DATE = "1035";
        public const String AMOUNT = "1036";
        public const String CONTRA_PARTY = "1037";
        public const String TRANSACTION_DESC = "1038";
        public const String CARD_NUMBER = "1039";
        public const String CARD_ACCEPTOR_NAME_AND_LOCATION = "1040";
        public const String TRANSACTION_TYPE = "1041";
        public const String CREDIT_OR_DEBIT = "1042";
        public const String CURRENCY = "1043";
        public const String BUY_RATE = "1044";
        public const String SELL_RATE = "1045";
        public const String DATE_TIME = "1046";
        public const String BRANCH_CODE = "1047";
        public const String DEBIT_ACCOUNT = "1048";
        public const String NEXT_WORKING_DATE = "1049";
        public const String BENEFICIARY_ID = "1050";
        public const String BENEFICIARY_NAME = "1051";
        public const String FISCAL_CODE = "1052";
        public const String RESIDENCE_INDICATOR = "1053";
        public const String BENEFICIARY_BANK_SWIFT_BIC = "1054";
        public const String BENEFICIARY_BANK_NAME = "1055";
        public const String ACCOUNT_FOR_DISPLAY = "1056";
        public const String IS_REQUIRED = "1057";
        public const String DESTINATION_ACCOUNT_NUMBER = "1058";
        public const String DESTINATION_BANK_CODE = "1059";
        public const String MESSAGE_ID = "1060";
        public const String TRANSACTION_ID = "1061";
        public const String MESSAGE_FROM_BANK = "1062";
        public const String TRANSACTION_MODE = "1063";
        public const String SOURCE_CURRENCY = "1064";
        public const String PAYMENT_METHOD = "1065";
        public const String TRANSACTION_STATUS = "1066";
        public const String REMARKS = "1067";
        public const String CREATE_DATE = "1068";
        public const String CREATE_TIME = "1069";
        public const String TRANSACTION_DATE = "1070";
        public const String EXCHANGE_RATE = "1071";
        public const String DEBIT_AMOUNT = "1072";
        public const String CREDIT_AMOUNT = "1073";
        public const String SOURCE_ACCOUNT_FOR_DISPLAY = "1074";
        public const String DESTINATION_ACCOUNT_FOR_DISPLAY = "1075";
        public const String PHONE = "1076";
        public const String DESTINATION_CURRENCY = "1077";
        public const String SOURCE_ACCOUNT_NUMBER = "1078";
        public const String SOURCE_CARD_NUMBER = "1079";
        /// <summary>
        /// Holds only the code "1080", and no password text appears here. The neighbouring
        /// OTP_PASSWORD holds "1084".
        /// </summary>
        public const String PASSWORD = "1080";
        public const String PRODUCT_TYPE = "1081";
        public const String ACCOUNT_TYPE = "1082";
        public const String SOURCE_PRODUCT_TYPE = "1083";
        public const String OTP_PASSWORD = "1084";
        public const String DEBIT_CURRENCY = "1085";
        public const String CREDIT_CURRENCY = "1086";
        public const String DEBIT_AMOUNT_FLAG = "1087";
        public const String CREDIT_AMOUNT_FLAG = "1088";
        public const String DESTINATION_CARD_NUMBER = "1089";
        public const String DESTINATION_PRODUCT_TYPE = "1090";
        public const String DEBIT_ENTERED = "1091";
        public const String LOCALE = "1092";
        public const String CURRENT_DATE = "1093";
        public const String MAXIMUM_DAYS_AHEAD = "1094";
        public const String TOTAL_LEDGER_BALANCE = "1095";
        public const String TOTAL_AVAILABLE_BALANCE = "1096";
        public const String AVAILABLE_BALANCE = "1097";
        public const String LEDGER_BALANCE = "1098";
        public const String DUE_BALANCE = "1099";
        public const String TOTAL_DUE_BALANCE = "1100";
        public const String LOAN_AMOUNT = "1101";
        public const String OUTSTANDING_BALANCE = "1102";
        public const String OVER_DUE_BALANCE = "1103";
        public const String TOTAL_OVER_DUE_BALANCE = "1104";
        /// <summary>
        /// Several status names hold unrelated codes: TRANSACTION_STATUS "1066", INSTRUCTION_STATUS
        /// "1473" and ACCOUNT_STATUS "2082". None derives from this one, so choose by exact name.
        /// </summary>
        public const String STATUS = "1105";
        public const String CHANNEL_ID = "1106";
        public const String FROM_DATE = "1107";
        public const String TO_DATE = "1108";
        public const String STATEMENT_TYPE = "1109";
        public const String PERIOD_FROM = "1110";
        public const String PERIOD_TO = "1111";
        public const String REQUEST_DETAIL_ID = "1112";
        public const String REQUEST_DATE_TIME = "1113";
        public const String REQUEST_TYPE = "1114";
        /// <summary>
        /// The value is the code "1115", not a duration. int.Parse returns 1115, which is not a
        /// number of seconds or minutes and should not be used as one.
        /// </summary>
        public const String SESSION_INACTIVE_TIMEOUT = "1115";
        public const String LAST_AMEND_DATE = "1116";
        public const String LAST_AMEND_TIME = "1117";
        public const String CARD_NAME = "1118";
        public const String DEPOSIT_BALANCE = "1119";
        public const String REPAYMENT_AMOUNT = "1120";
        public const String CREATE_DATE_TIME = "1121";
        public const String LAST_AMEND_DATE_TIME = "1122";
        public const String DOCUMENT_NUMBER = "1123";
        public const String FINAL_BALANCE = "1124";
        public const String MERCHANT_NAME = "1125";
        public const String MERCHANT_ID = "1126";
        public const String CONTRACT_NUMBER = "1127";
        public const String PAYMENT_ARRANGEMENT_NICKNAME = "1128";
        public const String PAYMENT_ARRANGEMENT_ID = "1129";
        public const String INVOICE_ID = "1130";
        public const String EXPIRATION_DATE = "1131";
        public const String TOTAL_AMOUNT = "1132";
        public const String AMOUNT_CURRENCY_CODE = "1133";
        public const String EXECUTE_CURRENCY_CODE = "1134";
        public const String QSYSTEM_ID = "1135";
        public const String ORIGINAL_AMOUNT = "1136";
        public const String ALLOW_PARTIAL_PAY = "1137";
        public const String PARTIAL_PAYMENT_FLAG = "1138";
        public const String DESTINATION = "1139";
        public const String CONNECTION_FIELD_ID = "1140";
        public const String COLUMN_NAME = "1141";
        public const String COLUMN_SEQUENCE = "1142";
        public const String ORGANIZATION_ID = "1143";
        public const String FIELD_NAME = "1144";
        public const String FIELD_VALUE = "1145";
        public const String FIELD_OWNER = "1146";
        public const String DISPLAY_FIELD_VALUE = "1147";
        public const String ID = "1148";
        public const String NAME = "1149";
        public const String ORGANIZATION_NAME = "1150";
        public const String CURRENCY_ID = "1151";
        public const String CURRENCY_NAME = "1152";
        public const String CHARGE_VALUE = "1153";
        public const String DIV_VALUE = "1154";
        public const String MIN_TYPE = "1155";
        public const String MAX_TYPE = "1156";
        public const String DIV_TYPE = "1157";
        public const String CHARGE_TYPE = "1158";
        public const String LAST_UPDATE = "1159";
        public const String IS_BASE = "1160";
        public const String IS_ACTIVE = "1161";
        public const String CHARGE_PLAN_NAME = "1162";
        public const String ORGANIZATION_SHORT_NAME = "1163";
        public const String LENGTH = "1164";
        public const String IS_LIST = "1165";
        public const String DEFAULT_VALUE = "1166";
        public const String OWNER_KEY = "1167";
        public const String SEND_AMOUNT = "1168";
        public const String AMOUNT_TO_PAY = "1169";
        public const String CHARGE_PLAN_ID = "1170";
        public const String TRANSACTION_AMOUNT = "1171";
        public const String SUB_ACCOUNT_NUMBER = "1172";
        public const String DESTINATION_SUB_ACCOUNT_NUMBER = "1173";
        public const String OTHER_PAYMENT_DATA = "1174";
        public const String QUICK_FIELD_ID = "1175";
        public const String CONVERT_FROM_UTF = "1176";
        public const String INVOICE_PAYEMENT_PROPERTIES = "1177";
        public const String IS_CONFIRMED = "1178";
        public const String INVOICE_CONNECTION_PROPERTIES = "1179";
        public const String INVOICE_CONNECTION_FIELD_MAPPINGS = "1180";
        public const String MIN_LIMIT = "1181";
        public const String MAX_LIMIT = "1182";
        public const String PAYMENT_DESTINATION = "1183";
        public const String LAST_LOGIN_DATE = "1184";
        public const String LAST_LOGIN_TIME = "1185";
        public const String LAST_LOGOUT_DATE = "1186";
        public const String LAST_LOGOUT_TIME = "1187";
        public const String LOGIN_DATE_TIME = "1188";
        public const String LOGOUT_DATE_TIME = "1189";
        public const String LOGIN_DURATION = "1190";
        public const String DEVICE_WP8 = "1191";
        public const String BASE_CURRENCY = "1192";
        public const String BASE_CURRENCY_NUMERIC = "1193";
        public const String CONNECTION_GROUP_SEQUENCE = "1194";
        public const String COLUMN_VALUE = "1195";
        public const String IS_MODIFIED = "1196";
        public const String ORIGINAL_INVOICE_FIELD_NAME = "1197";
        public const String TITLE = "1198";
        public const String RETRY_IF_FUNDS_INSUFFICIENT = "1199";
        public const String INVOICE_NUMBER = "1200";
        public const String INVOICE_DATE = "1201";
        public const String SUB_DIVISION_CODE = "1202";
        public const String TREASURY_CODE = "1203";
        public const String EQUIVALENT_BASE_CURRENCY_AMOUNT = "1204";
        public const String DOCUMENT_TYPE = "1205";
        public const String CR_INDICATOR = "1206";
        public const String CLOSE = "1207";
        public const String DAY_OPENING_BALANCE = "1208";
        public const String INITIAL_BALANCE = "1209";
        public const String ACCOUNT_BALANCE_EQUIVALENT_TO_BASE_CURRENCY = "1210";
        public const String END_BALANCE = "1211";
        public const String DETAILS = "1212";
        public const String FEE_AMOUNT = "1213";
        public const String ACCOUNT_AMOUNT = "1214";
        public const String OPER_DATE = "1215";
        public const String TRANSACTION_CURRENCY = "1216";
        public const String OPER_TYPE = "1217";
        public const String RBS = "1218";
        public const String STATISTICAL_CODE = "1219";
        public const String STATEMENT_MAX_MONTH = "1220";
        public const String STATEMENT_PERIOD_LENGTH_IN_DAYS = "1221";
        public const String STATEMENT_FROMDATE_CURRENTDATE_MONTH_DIFF = "1222";
        public const String LOCATION_NAME = "1223";
        public const String LOCATION_LATITUDE = "1224";
        public const String LOCATION_LONGITUDE = "1225";
        public const String CHANNEL_NAME = "1226";
        /// <summary>
        /// The three SEARCH_INDICATOR names hold consecutive codes "1227" to "1229". The plain name
        /// and its _ATM and _BANK variants are distinct strings, so a prefix test on the name has
        /// no bearing on the values.
        /// </summary>
        public const String SEARCH_INDICATOR = "1227";
        public const String SEARCH_INDICATOR_ATM = "1228"; 
        public const String SEARCH_INDICATOR_BANK = "1229";
        /// <summary>
        /// Authentication type codes are spread out: "1230", "1231", "1234", "1301", "1332",
        /// "1501", "1651", "1652", "1805" and "1827". A range test such as between "1230" and
        /// "1234" misses most of them, so check each by equality.
        /// </summary>
        public const String AUTHENTICATION_TYPE_OTP = "1230";
        public const String AUTHENTICATION_TYPE_DRARARIA = "1231";
        public const String OTP_ID = "1232";
        public const String AUTHENTICATION_TYPE = "1233";
        public const String AUTHENTICATION_TYPE_MOBILEID = "1234";
        public const String SERVICE_TYPE = "1235";
        public const String IS_AUTHORISATION_REQUIRED = "1236";
        public const String AUTHORISATION_MECHANISM = "1237";
        public const String FACEBOOK_GRAPH_USER = "1238";
        public const String KIND_OF_PAYMENT = "1239";
        public const String EMAIL = "1240";
        public const String MOBILE = "1241";
        public const String CUSTOMER_TYPE = "1242";
        public const String SEARCH_CRITERIA = "1243";
        public const String SELECTED_CUSTOMER = "1244";
        public const String AGENT_OPERATION_TYPE = "1245";
        public const String CASH_DEPOSIT = "1246";
        public const String CASH_WITHDRWAL = "1247";
        public const String CURRENT_AUTHORISATION_MECHANISM = "1248";
        public const String NEW_AUTHORISATION_MECHANISM = "1249";
        public const String CURRENT_AUTHENTICATION_MECHANISM = "1250";
        public const String NEW_AUTHENTICATION_MECHANISM = "1251";
        public const String PASSWORD_DELIVERY_METHOD = "1252";
        public const String SERVICE_NAME = "1253";
        public const String BILL_PAYMENT_CONTOR_DATA = "1254";
        public const String BILL_PAYMENT_GAZ_LIKE_MERCHANTS = "1255";
        /// <summary>
        /// The DEVELOPMENT_ mode names hold the eight consecutive codes "1256" to "1263". Only this
        /// group is contiguous enough for a range test, and only while no member is added or moved.
        /// </summary>
        public const String DEVELOPMENT_BB_MODE = "1256";
        public const String DEVELOPMENT_BR_MODE = "1257";
        public const String DEVELOPMENT_DEMO_MODE = "1258";
        public const String DEVELOPMENT_EXIM_MODE = "1259";
        public const String DEVELOPMENT_KYC_MODE = "1260";
        public const String DEVELOPMENT_TORRIZO_MODE = "1261";
        public const String DEVELOPMENT_JALLELIN_MODE = "1262";
        public const String DEVELOPMENT_SWIFT_MODE = "1263";
        public const String PRODUCT_NAME = "1264";
        public const String CREDIT_CARD_LIMIT = "1265";
        public const String REAL_BALANCE = "1266";
        public const String BALANCE_BLOCKED = "1267";
        public const String PREVIOUS_WORKING_DATE = "1268";
        public const String IS_HOLIDAY = "1269";
        public const String TXN_FACILITY_LOCKED_INDICATOR = "1270";
        public const String IS_MAIN_CARD = "1271";
        public const String COLUMN_NAME_FOR_DISPLAY = "1272";
        public const String PRINCIPAL_AMOUNT_CODE = "1273";
        public const String PENALTY_AMOUNT_CODE = "1274";
        public const String FINE_AMOUNT_CODE = "1275";
        /// <summary>
        /// PRINCIPAL holds "1276", PRINCIPAL_AMOUNT_CODE "1273", UNFORMATTED_PRINCIPAL_AMOUNT
        /// "1540", DISPLAY_PRINCIPAL_AMOUNT "2191" and PRINCIPAL_AMOUNT "2198". Each name carries
        /// its own code, and PENALTY and FINE follow the same split.
        /// </summary>
        public const String PRINCIPAL = "1276";
        public const String PENALTY = "1277";
        public const String FINE = "1278";
        public const String CUTOFF_TIME = "1279";
        public const String IS_CUTOFF_TIME = "1280";
        public const String TOTAL_CREDIT_LIMIT = "1281";
        public const String IBAN = "1282";
        public const String ADDRESS = "1283";
        public const String TYPE = "1284";
        public const String CURRENCY_CODE_NUMERIC = "1285";
        public const String CBS_ID = "1286";
        public const String BIB_ACCOUNT_STATEMENT_SEARCH_PERIOD_BUSINESS_CARD = "1287";
        public const String BIB_ACCOUNT_STATEMENT_SEARCH_PERIOD = "1288";
        public const String IB_ACCOUNT_STATEMENT_PERIOD_LENGTH = "1289";
        public const String INTEREST_RATE = "1290";
        public const String CONTRACT_ID = "1291";
        public const String DETAIL_TYPE_LOAN = "1292";
        public const String RECURRING_STATUS = "1293";
        public const String SCALE = "1294";
        public const String PIB_CUSTOMER_DOCUMENTS_DAYS_MAX = "1295";
        public const String IB_ACCOUNT_STATEMENT_MAXIMUM_STORE_PERIOD = "1296";
        public const String ACCOUNT_NAME = "1297";
        public const String NICKNAME = "1298";
        public const String TRANSACTION_TIME = "1299";
        public const String TOTAL_CREDIT = "1300";
        /// <summary>
        /// Although the name says none, the value is the non-empty code "1301". A test for null or
        /// an empty string does not detect this type; compare against the constant.
        /// </summary>
        public const String AUTHENTICATION_TYPE_NONE = "1301";
        public const String TRANSFER_SCHEDULED_DATE = "1302";
        public const String TRANSFER_DATE = "1303";
        public const String TRANSFER_MODE = "1304";
        public const String UNTIL_FURTHER_NOTICE = "1305";
        public const String LAST_PAYMENT_DATE = "1306";
        public const String FREQUENCY = "1307";
        public const String CONCLUSION_OPTION = "1308";
        public const String IS_RECURRING_TRANSFER = "1309";
        public const String AVAILABLE_DAILY_LIMIT = "1310";
        /// <summary>
        /// UPPER_LIMIT holds "1311" while LOWER_LIMIT holds "2218". Paired names do not carry
        /// neighbouring values, so one cannot be derived from the other by adding or subtracting.
        /// </summary>
        public const String UPPER_LIMIT = "1311";
        public const String BENEFICIARY_DESCRIPTION = "1312";
        public const String ACTOR_TYPE = "1313";
        public const String DEST_IBAN = "1314";
        public const String SWIFTBIC = "1315";
        public const String BANK_NAME = "1316";
        public const String DESTINATION_BRANCH_CODE = "1317";
        public const String ARCHIVED = "1318";
        public const String IS_RECURRING = "1319";
        public const String INVOICE_EXISTS = "1320";
        public const String PROPERTY_NAME = "1321";
        public const String PROPERTY_VALUE = "1322";
        public const String FIELD_TYPE = "1323";
        public const String IS_VISIBLE = "1324";
        public const String DISPLAY_VALUE = "1325";
        public const String BANK_DEFINED = "1326";
        public const String BENEFICIARY_ALIAS = "1327";
        public const String FREQUENCY_TO_DISPLAY = "1328";
        public const String CONCLUSION_OPTION_TO_DISPLAY = "1329";
        public const String ITEM_NAME = "1330";
        /// <summary>
        /// ERROR_NUMBER "1331", ERROR_CODE "2498" and ERROR_SOURCE "2546" are separate codes. Code
        /// that checks for an error field must name the exact constant it expects.
        /// </summary>
        public const String ERROR_NUMBER = "1331";
        public const String AUTHENTICATION_TYPE_FINGERPRINT = "1332";
        public const String OTP_MOBILE_NUMBER = "1333";
        public const String REFERENCE_NUMBER = "1334";
        public const String FIRST_PAYMENT_DATE = "1335";
        public const String CARD_TYPE = "1336";
        public const String UNTIL = "1337";
        public const String OVERDRAFT_LIMIT = "1338";
        public const String APPLICABLE_ACCOUNTS_REQUIRED = "1339";
        public const String TRADE_DATE = "1340";
        public const String OVERRIDE_STATUS = "1341";
        public const String CURRENCY_PRIORITY = "1342";
        public const String SOURCE_ACCOUNT_NICKNAME = "1343";
        public const String SOURCE_CARD_EXPIRY_DATE = "1344";
        public const String DESTINATION_ACCOUNT_IBAN = "1345";
        public const String DESTINATION_ACCOUNT_TYPE = "1346";
        public const String DESTINATION_ACCOUNT_NICKNAME = "1347";
        public const String DESTINATION_CARD_NUMBER_EXPIRY_DATE = "1348";
        public const String BUY_ACCOUNT = "1349";
        public const String SELL_ACCOUNT = "1350";
        public const String BUY_AMOUNT = "1351";
        public const String SELL_AMOUNT = "1352";
        public const String PURCHASE_TARGET = "1353";
        public const String PURCHASE_TARGET_DETAILS = "1354";
        public const String BUY_CURRENCY = "1355";
        public const String SELL_CURRENCY = "1356";
        public const String CONVERT_CURRENCY = "1357";
        public const String CORRESPONDENT_ACCOUNT = "1358";
        public const String CITY_LOCALITY = "1359";
        public const String BENEFICIARY_COUNTRY_CODE = "1360";
        public const String BENEFICIARY_COUNTRY_NAME = "1361";
        public const String BENEFICIARY_BANK_CITY_LOCALITY = "1362";
        public const String BENEFICIARY_BANK_ADDRESS_STREET = "1363";
        public const String BENEFICIARY_BANK_COUNTRY_CODE = "1364";
        public const String BENEFICIARY_BANK_COUNTRY_NAME = "1365";
        public const String INTERMEDIARY_BANK_SWIFT_BIC = "1366";
        public const String INTERMEDIARY_BANK_NAME = "1367";
        public const String PAYMENT_OPTION = "1368";
        public const String INTERNATIONAL_PAYMENTS = "1369";
        public const String SERVICE_LIMIT_CURENCY = "1370";
        public const String TO_ACTOR_ID = "1371";
        public const String TO_ACTOR = "1372";
        public const String FROM_ACTOR_ID = "1373";
        public const String FROM_ACTOR = "1374";
        public const String READ_INDICATOR = "1375";
        public const String MESSAGE_SUBJECT = "1376";
        public const String MESSAGE_DATE = "1377";
        public const String MESSAGE_DATE_TIME = "1378";
        public const String SENDER_DELETED = "1379";
        public const String RECEIVER_DELETED = "1380";
        public const String SENDER_TRASH_REMOVED = "1381";
        public const String RECEIVER_TRASH_REMOVED = "1382";
        public const String MESSAGE_DIRECTION = "1383";
        public const String BROADCAST_INDICATOR = "1384";
        public const String MESSAGE_BODY = "1385";
        public const String BENEFICIARY_ADDRESS = "1386";
        public const String BENEFICIARY_CITY_LOCALITY = "1387";
        public const String INTERMEDIARY_BANK_CODE = "1388";
        public const String COMMISSION_TYPE = "1389";
        public const String OTHER_INFORMATION = "1390";
        public const String DESCRIPTION_OF_OPERATION = "1391";
        public const String REASON = "1392";
        public const String INSTITUTION_NAME = "1393";
        public const String BUSINESS_CARD_ACCOUNT_STATEMENT_SEARCH_PERIOD = "1394";
        public const String DATE_OF_BLOCKING = "1395";
        public const String ACCOUNT_STATEMENT_PERIOD_LENGTH = "1396";
        public const String DEPOSIT_FEEDING = "1397";
        public const String ACCOUNT_STATEMENT_SEARCH_PERIOD = "1398";
        public const String DEPOSIT_WITHDRAWAL = "1399";
        public const String CUSTOMER_DOCUMENTS_DAYS_MAX = "1400";
        public const String TOOLTIP = "1401";
        public const String ACCOUNT_STATEMENT_MAXIMUM_STORE_PERIOD = "1402";
        public const String CURRENT_BALANCE = "1403";
        public const String ACCOUNT_STATEMENT_SEARCH_TRANSACTION_DAYS_NOT_AVAILABLE_FOR_BUSINESS_CARD = "1404";
        public const String TOTAL_BLOCKED = "1405";
        public const String CREDIT_LIMIT = "1406";
        public const String FILE_NAME = "1407";
        public const String BEGINING_BALANCE = "1408";
        public const String FILE_ID = "1409";
        public const String DESCRIPTION = "1410";
        public const String ENDING_BALANCE = "1411";
        public const String STATEMENT_REQUEST_MAX_DAYS = "1412";
        public const String VALIDITY_DATETIME = "1413";
        public const String LANGUAGE_TYPE = "1414";
        public const String CORRESPONDENT_BANK_NAME = "1415";
        public const String PREFER_ORDER = "1416";
        public const String CURRENT_ACCOUNT = "1417";
        public const String DEPOSIT_ACCOUNT = "1418";
        public const String RECONS_AMOUNT = "1419";
        public const String MESSAGE_SUBJECT_ID = "1420";
        public const String RESOURCE_ID = "1421";
        public const String RESOURCE_VALUE = "1422";
        public const String CONTRA_PARTY_ACCOUNT = "1423";
        public const String RECURRING_TRANSFER_MAXIMUM_DAYS_AHEAD = "1424";
        public const String LIST_OF_CURRENCY_TO_EXCLUDE_FOR_FOREX = "1425";
        public const String FOREX_CURRENCY_LIMIT_BASE = "1426";
        public const String BUY_SELL_CURRENCY_TRANSFER_LIMIT = "1427";
        public const String BUY_SELL_CURRENCY_TRANSFER_BANK_PHONE = "1428";
        public const String RESTRICTED_CHARACTERS = "1429";
        /// <summary>
        /// The value is the code "1430", not a number of attempts. Reading it with int.Parse gives
        /// 1430, which has nothing to do with how many attempts were made.
        /// </summary>
        public const String FINGERPRINT_NUMBER_OF_ATTEMPTS_TRIED = "1430";
        public const String MESSAGE_COUNT = "1431";
        public const String FILE_CONTENT = "1432";
        public const String RETURN_DOCUMENT_NUMBER = "1433";
        public const String RUNNING_VALUE = "1434";
        public const String SOURCE_ACCOUNT_NAME = "1435";
        public const String TEMPLATE_NAME = "1436";
        public const String TEMPLATE_TYPE = "1437";
        public const String REQUEST_ACTION = "1438";
        public const String INSTRUCTION_ID = "1439";
        public const String ADHOC_INSTRUCTION_ID = "1440";
        public const String INSTRUCTION_VERSION = "1441";
        public const String INSTRUCTION_SET_UP_DATE = "1442";
        public const String INSTRUCTION_SET_UP_TIME = "1443";
        public const String INSTRUCTION_TYPE = "1444";
        public const String NEXT_AUTHORISATION_LEVEL_ID = "1445";
        public const String SOURCE_BANK_SWIFT_BIC = "1446";
        public const String SOURCE_BANK_NAME = "1447";
        public const String SOURCE_BRANCH_CODE = "1448";
        public const String SOURCE_ACCOUNT_IBAN = "1449";
        public const String SOURCE_ACCOUNT_TYPE = "1450";
        public const String SOURCE_CARD_NUMBER_EXPIRY_DATE = "1451";
        public const String SUBLIST_NAME = "1452";
        public const String BENEFICIARY_TYPE = "1453";
        public const String BANK_DEFINED_BENEFICIARY = "1454";
        public const String PAYMENT_DATE = "1455";
        public const String PAYROLL_SOURCE = "1456";
        public const String PAYROLL_TYPE = "1457";
        public const String IS_IMPORTED = "1458";
        public const String DESTINATION_BANK_NAME = "1459";
        public const String DESTINATION_BANK_SWIFT_BIC = "1460";
        public const String AMOUNT_IN_BASE_CURRENCY = "1461";
        public const String INSTRUCTION_OWNER_USER_ID = "1462";
        public const String INSTRUCTION_OWNER_NAME = "1463";
        public const String PREFERRED_AUTHORISATION = "1464";
        public const String DS = "1465";
        public const String ACTOR_REFERENCE_ID = "1466";
        public const String LOAN_CONTRACT_ID = "1467";
        public const String TYPE_NUMBER = "1468";
        public const String ADDRESS_LINE1 = "1469";
        public const String ADDRESS_LINE2 = "1470";
        public const String LOAN_ACCOUNT_NUMBER = "1471";
        public const String IS_ADHOC_INSTRUCTION = "1472";
        public const String INSTRUCTION_STATUS = "1473";
        public const String BENEFICIARY_SUB_DIVISION_CODE = "1474";
        public const String VAT_INDICATOR = "1475";
        public const String VAT_PERCENTAGE = "1476";
        public const String VAT_COMMENT = "1477";
        public const String VAT_APPLIED = "1478";
        public const String IVSP_PERCENTAGE = "1479";
        public const String IVSP_COMMENT = "1480";
        public const String IVSP_APPLIED = "1481";
        public const String ORIGINAL_PAYMENT_DESTINATION = "1482";
        public const String REMITTANCE_INFORMATION = "1483";
        public const String USER_ENTERED_EXCHANGE_RATE = "1484";
        public const String PURCHASE_REFERENCE = "1485";
        public const String RESPONSIBLE_PERSON = "1486";
        public const String RESPONSIBLE_PERSON_PHONE = "1487";
        public const String PROJECT_ID = "1488";
        public const String FIRST_NAME = "1489";
        public const String LAST_NAME = "1490";
        public const String PERSONAL_CODE = "1491";
        public const String CARD_DETAILS = "1492";
        public const String FULL_NAME = "1493";
        public const String SUBLIST_ID = "1494";
        public const String BENEFICIARY_GROUP_NAME = "1495";
        /// <summary>
        /// Holds the code "1496"; the value is not a hash. BIOMETRIC_HASH and FACEID_HASH further
        /// down hold their own codes, "1653" and "1654".
        /// </summary>
        public const String FINGERPRINT_HASH = "1496";
        public const String IDENTIFICATION_NO = "1497";
        public const String LOGIN = "1498";
        public const String FILE_SIZE = "1499";
        /// <summary>
        /// The signing-related names from here to SIGNING_KEYS hold consecutive codes "1500" to
        /// "1504". None of them holds a key, a certificate or signed bytes.
        /// </summary>
        public const String DATA_TO_SIGN = "1500";
        public const String AUTHENTICATION_TYPE_DS = "1501";
        public const String SIGNED_DATA = "1502";
        public const String CERTIFICATE = "1503";
        public const String SIGNING_KEYS = "1504";
        /// <summary>
        /// The historic and current exchange types hold "1505" and "1506". A caller choosing
        /// between them picks one of two distinct strings; there is no default among them.
        /// </summary>
        public const String EXCHANGE_TYPE_HISTORIC = "1505";
        public const String EXCHANGE_TYPE_CURRENT = "1506";
        public const String OTHER_DETAILS = "1507";
        public const String BANK_DISPLAY_NAME = "1508";
        public const String CORPORATE_USER_NAME = "1509";
        /// <summary>
        /// Despite the name, the value is the code "1510", not a format pattern. Passing it to
        /// DateTime.ToString prints those four digits literally, because digits are not format
        /// specifiers, unlike the real patterns near the top such as
        /// DATE_MONTH_DATE_DISPLAY_FORMAT.
        /// </summary>
        public const String DISPLAY_DATE_TIME_PATTERN_WITH_AMPM_FORMAT = "1510";
        public const String RECURRING_TRANSFER_MINIMUM_NUMBER_OF_PAYEMENTS = "1511";
        public const String VALUE_DATE = "1512";
        public const String NO_PAYMENT_SHEDULED_FOUND = "1513";
        public const String BIB_ACCOUNT_STATEMENT_REQUEST_MAX_DAY = "1514";
        /// <summary>
        /// The UNFORMATTED_ names hold codes "1515" to "1518". Whether an amount is formatted is
        /// decided wherever that amount is produced, not by these strings.
        /// </summary>
        public const String UNFORMATTED_AMOUNT = "1515";
        public const String UNFORMATTED_BUY_AMOUNT = "1516";
        public const String UNFORMATTED_SELL_AMOUNT = "1517";
        public const String UNFORMATTED_EXCHANGE_RATE = "1518";
        public const String IS_NEXT_WORKING_DATE_AVAILABLE = "1519";
        public const String OPERATIONAL_HOUR_REACHED = "1520";
        public const String PARAMETER = "1521";
        public const String OPERATIONAL_HOUR_CHECK = "1522";
        public const String UNREAD_MESSAGE_COUNT = "1523";
        public const String PURCHASE_TARGET_FOR_DISPLAY = "1524";
        public const String RAW_DATA = "1525";
        public const String SECURITY_ERROR = "1526";
        /// <summary>
        /// PUBLIC_KEY and ENCRYPTION_KEY hold the codes "1527" and "1528". No key material is kept
        /// in this class.
        /// </summary>
        public const String PUBLIC_KEY = "1527";
        public const String ENCRYPTION_KEY = "1528";
        public const String DEVICE_ID = "1529";
        public const String DEVICE_NAME = "1530";
        public const String DEVICE_VERSION = "1531";
        public const String NEW_DEVICE = "1532";
        public const String BONUS_AMOUNT = "1533";
        public const String COMMISSION_AMOUNT = "1534";
        public const String CONTRACT_DOCUMENT_LIMIT = "1535";
        /// <summary>
        /// Holds the numeric code "1536", while LOGIN_OTP_EXPIRED near the top holds the word-like
        /// text "LOGIN_OTP_EXPIRED". The two forms never compare equal.
        /// </summary>
        public const String OTP_EXPIRED = "1536";
        public const String QUESTION = "1537";
        public const String ANSWER = "1538";
        public const String INTEREST_AMOUNT = "1539";
        public const String UNFORMATTED_PRINCIPAL_AMOUNT = "1540";
        public const String UNFORMATTED_PENALTY_AMOUNT = "1541";
        public const String UNFORMATTED_FINE_AMOUNT = "1542";
        public const String TRANSACTION_FACILITY_LOCKED = "1543";
        public const String DEPOSIT_AMOUNT = "1544";
        public const String TOTAL_DEBIT = "1545";
        public const String TOTAL_AVAILABLE_BALANCE_EQUIVALENT = "1546";
        public const String SELECTED_MENU = "1547";
        public const String AUTHORIZATION_TYPE_LIST = "1548";
        public const String REASON_DETAILS = "1549";
        public const String INSTRUCTION_VALUE_DATETIME = "1550";
        public const String INSTRUCTION_FILE = "1551";
        public const String HAS_INSTRUCTION_DETAILS = "1552";
        public const String BENEFICIARY = "1553";
        public const String HASH = "1554";
        public const String CHARGE_PAYER = "1555";
        public const String PAYMENT_PURPOSE = "1556";
        public const String TRANSFER_COMMISSION = "1557";
        public const String CABLE_FEES = "1558";
        public const String PAYMENT_FEES = "1559";
        public const String NO_OF_PAYMENT = "1560";
        public const String HIGH_PRIORITY_CURRENCY = "1561";
        public const String LOW_PRIORITY_CURRENCY = "1562";
        public const String DESTINATION_BANK_ADDRESS_STREET = "1563";
        public const String BENEFICIARY_ADDRESS_STREET = "1564";
        public const String ROUTING_NUMBER = "1565";
        public const String SEND_DEBIT_ADVICE = "1566";
        public const String CHEQUE_NUMBER = "1567";
        public const String TENURE = "1568";
        public const String DEPOSIT_TERM = "1569";
        public const String MATURITY_DATE = "1570";
        public const String MATURITY_OPTION = "1571";
        public const String MATURITY_OPTION_VALUE = "1572";
        public const String NUMBER_OF_MATURITY_DAYS = "1573";
        public const String EXCHANGE_RATE_VALIDITY_DURATION_EXPIRED = "1574";
        public const String CORPORATE_CUSTOMER_NAME = "1575";
        public const String SINGLE_PAYMENT = "1576";
        public const String IS_PAYGO = "1577";
        public const String MERCHANT_CATEGORY = "1578";
        public const String MERCHANT_CODE = "1579";
        public const String MERCHANT_ACCOUNT_NUMBER = "1580";
        public const String MERCHANT_PREFIX = "1581";
        public const String TEMPLATE_ID = "1582";
        public const String ACCOUNT_BANK_NAME = "1583";
        public const String BALANCE = "1584";
        public const String EQUIVALENT_USD = "1585";
        public const String OVERDRAFT_INDICATOR = "1586";
        public const String DR_CR_INDICATOR = "1587";
        public const String CHEQUE_BOOK_ISSUED = "1588";
        public const String LOAN_NAME = "1589";
        public const String LOAN_HOLDER_NAME = "1590";
        /// <summary>
        /// CURRENCY1 and CURRENCY2 hold "1591" and "1592", while CCY1 and CCY2 further down hold
        /// "2373" and "2374". The short and long spellings are different codes.
        /// </summary>
        public const String CURRENCY1 = "1591";
        public const String CURRENCY2 = "1592";
        public const String TOTAL_IN_CURRENCY1 = "1593";
        public const String TOTAL_IN_CURRENCY2 = "1594";
        public const String PAN = "1595";
        public const String NAME_ON_CARD = "1596";
        public const String PAN_LAST_FOUR = "1597";
        public const string PHONE_NUMBER = "1598";
        public const string DAILY_WITHDRAWAL_LIMIT = "1599";
        public const string NUMBER_OF_DAILY_TRANSACTIONS_FOR_PURCHASE = "1600";
        public const string DAILY_PURCHASE_LIMIT = "1601";
        public const string CARD_UID = "1602";
        public const string CARD_TAB_NAME = "1603";
        public const string DEBIT_CREDIT = "1604";
        public const string ALTERNATIVE_MESSAGING = "1605";
        public const string CARD_IMAGE_NAME = "1606";
        public const string CARD_TYPE_NAME = "1607";
        public const string TOTAL_IN_KHR = "1610";
        public const string TOTAL_IN_USD = "1611";
        public const String SUM_OF_DEPOSITS = "1612";
        public const String FROM_DATE_TICKS = "1613";
        public const String TO_DATE_TICKS = "1614";
        public const String TRANSACTION_PERIOD = "1615";
        public const String SUM_OF_CREDITS = "1616";
        public const String NO_OF_ACCOUNT = "1617";
        public const String NO_OF_TRANSACTION = "1618";
        /// <summary>
        /// The space before the semicolon has no effect; the value is still the four characters
        /// "1619".
        /// </summary>
        public const string ENTRY_ID = "1619" ;
        public const string DOWNLOAD_FORMAT = "1620" ;
        public const string DISPLAY_DATE = "1621";
        public const string CONTRA_PARTY_NAME = "1622";
        public const string TRANSACTION_IMAGE = "1623" ;
        public const string IS_CARD_TRANSACTION = "1624";
        /// <summary>
        /// CHALLENGE holds "1625", while CHALLENGE_DATA_BUNDLE at the top holds "1" and
        /// CHALLENGE_NUMBER holds "1909". The three names are not interchangeable.
        /// </summary>
        public const String CHALLENGE = "1625";
        public const String OTP = "1626";
        public const string FINANCIAL_INSTITUTION_ID = "1627";
        public const string CORPORATE_COMPANY_ID = "1628";
        public const string PAYMENT_TYPE = "1629";
        public const string SOURCE_BANK_CODE = "1630";
        public const String APP_SIGNATURE = "1631"; 
        public const string SERVICES_NOT_AVAILABLE = "1632";
        public const string CARD_EXPIRY_DATE = "1633";
        public const string BANK_CODE = "1634";
        public const String IS_APPLICABLE = "1635";
        public const String VALUE = "1636";
        public const String OVERLOAD = "1637";
        public const String MESSAGING = "1638";
        public const String MAINTAIN_RECURRING_PAYMENTS = "1639";
        public const String IS_KYC_EXPIRED = "1640";
        public const String KYC_TO_EXPIRE = "1641";
        public const String KYC_EXPIRE_DATE = "1642";
        public const String START = "1643";
        public const String END = "1644";
        public const String INSTRUCTIONS_FOR_AUTHORIZATION_COUNT = "1645";
        /// <summary>
        /// APP_MULTIPLE_VERSION holds "1646", and its platform variants
        /// APP_MULTIPLE_VERSION_ANDROID and APP_MULTIPLE_VERSION_IOS hold "2013" and "2014". No
        /// version number appears in any of them.
        /// </summary>
        public const string APP_MULTIPLE_VERSION = "1646";
        public const string APPLICABLE_AUTHENTICATION_MECHANISMS = "1647";
        public const string MEID_AUTHENTICATION_TIMEOUT = "1648";
        public const string FACE_ID_ENABLED = "1649";
        public const string IS_PUSH_NOTIFICATION_TOKEN_AVAILABLE = "1650";
        public const string AUTHENTICATION_TYPE_FACEID = "1651";
        public const string AUTHENTICATION_TYPE_BIOMETRIC = "1652";

        public const string BIOMETRIC_HASH = "1653";
        public const string FACEID_HASH = "1654";
        public const string MOBILE_EID_RESPONSE_ID = "1655";
        public const string MOBILE_EID_SIGN_DATA = "1656";
        public const string MOBILE_EID_CUSTOMER_URL = "1657";
        public const string SIGNATURE = "1658";
        public const string PUSH_NOTIFICATION_TOKEN = "1659";
        public const string DEVICE_OS_VERSION = "1660";
        public const string CUSTOMER_LIMIT_INDICATOR = "1661";
        public const string PERSONAL_APP_FACE_ID_ALLOWED_IN_AUTHORISATION = "1662";
        /// <summary>
        /// These service names, from DOMESTIC_PAYMENT_SINGLE to APPLY_FOR_LOAN, hold consecutive
        /// codes "1663" to "1667". The menu entries with similar names further down, such as
        /// MENU_APPLY_FOR_LOAN "1958", carry separate codes.
        /// </summary>
        public const string DOMESTIC_PAYMENT_SINGLE = "1663";
        public const string OPEN_FIXED_DEPOSIT = "1664";
        public const string SEND_CASH_TO_ATM = "1665";
        public const string TRANSFER_LOCAL_WALLET= "1666";
        public const string APPLY_FOR_LOAN = "1667";
        public const string NEW_LOGIN_PASSWORD = "1668";
        public const string CONFIRM_NEW_LOGIN_PASSWORD = "1669";
        /// <summary>
        /// The personal-detail names from PASSPORT_NUMBER to GRACE_PERIOD hold consecutive codes
        /// "1670" to "1688". No personal data is held in the class itself.
        /// </summary>
        public const string PASSPORT_NUMBER = "1670";
        public const string NATIONALITY = "1671";
        public const string RESIDENTIAL_ADDRESS = "1672";
        public const string PRIMARY_CONTACT_NUMBER = "1673";
        public const string SECONDARY_CONTACT_NUMBER = "1674";
        public const string EMAIL_ADDRESS = "1675";
        public const string SOURCE_OF_INCOME = "1676";
        public const string NAME_OF_BUSINESS = "1677";
        public const string LENGTH_OF_SERVICE = "1678";
        public const string MONTHLY_INCOME = "1679";
        public const string BRANCH_NAME = "1680";
        public const string TYPE_OF_FACILITY = "1681";
        public const string PURPOSE_OF_LOAN = "1682";
        public const string LOAN_AMOUNT_LIMIT = "1683";
        public const string TENOR_OF_LOAN = "1684";
        public const string COLLATERAL_TYPE = "1685";
        public const string LOAN_TERM = "1686";
        public const string REPAYMENT_MODE = "1687";
        public const string GRACE_PERIOD = "1688";
        public const string LAST_TEMPLATE_ID = "1689";
        /// <summary>
        /// The message-like names from here down to EXCHANGE_RATE_NOT_FOUND hold codes "1690" to
        /// "1696", not message text. INVOICE_NOT_FOUND near the top differs: its value is its own
        /// name.
        /// </summary>
        public const string NO_ACCOUNT_DETAILS_FOUND = "1690";
        public const string AT_LEAST_ONE_ACCOUNT_SHOULD_EXIST = "1691";
        public const string NO_INSTRUCTIONS_FOUND = "1692";
        public const string MAXIMUM_SESSION_ALLOWED_EXCEEDED = "1693";
        public const string NO_TRANSACTIONS_AVAILABLE_FOR_MAINTAIN = "1694";
        public const string NO_TRANSACTION_HISTORY = "1695";
        public const string EXCHANGE_RATE_NOT_FOUND = "1696";
        public const string TITLE_EN = "1697";
        public const string DESCRIPTION_EN = "1698";
        public const string ITITLE_LOCALE_2D = "1699";
        public const string DESCRIPTION_LOCALE_2 = "1700";
        public const string IS_SEEN = "1701";
        public const string CREATE_DATETIME = "1702";
        public const string PERSON_ID = "1703";
        public const string CORE_RAW_DATA = "1704";
        public const string EQUIVALENT_BALANCE = "1705";
        public const string AMOUNT_DUE = "1706";
        public const string ACCOUNT_INDICATOR = "1707";
        public const string SUB_PRODUCT_CODE = "1708";
        public const string UNCLEARED_FUNDS = "1709";
        public const string EXPIRY_DATE = "1710";
        public const string BALANCE_TO_BE_DISPLAYED = "1711";
        public const string BAL_LAST_EXPIRY_DATE = "1712";
        public const string BALANCE_FROM_HOST = "1713";
        public const string SUMA_BLOCATA_ALTE = "1714";
        public const string SUMA_BLOCATA_CRED = "1715";
        public const string SUMA_BLOCATA_DEDJ = "1716";
        public const string SUMA_BLOCATA_FISC = "1717";
        public const string SUMA_SESIZATA_DB = "1718";
        public const String BANK_ID = "1719";
        public const String OLD_CODE = "1720";
        public const String SWIFT = "1721";
        public const String BANK_BRANCH_NAME = "1722";
        public const String IS_FAST_PAYMENT_SUPPORTED = "1723";
        public const String CLEARING_CODE = "1724";
        public const String IS_DELETED = "1725";
        public const String TRANSFER_DATE_DISPLAY = "1726";
        public const String INCREASING = "1727";
        public const String USER_MODE = "1728";
        public const String BENEFICIARY_FISCAL_CODE = "1729";
        public const String BENEFICIARY_SUBDIVISION_CODE = "1730";
        public const String TRANSFER_CURRENCY = "1731";
        public const String EQUIVALENT_AMOUNT = "1732";
        /// <summary>
        /// The country-code names hold the field codes "1733", "1734" and "1736". They are not
        /// country codes, so their four-character lengths say nothing about two- or three-letter
        /// forms.
        /// </summary>
        public const String TWO_LETTER_COUNTRY_CODE = "1733";
        public const String THREE_LETTER_COUNTRY_CODE = "1734";
        public const String COUNTRY_NAME = "1735";
        public const String NUMERIC_COUNTRY_CODE = "1736";
        public const String LOAN_TYPE = "1737";
        
        public const String MAIN_ACCOUNT_INDICATOR = "1750";
        public const String VISIBLE_INDICATOR = "1753";
        public const String SOURCE_ACCOUNT_CURRENCY = "1754";
        public const String TRANSFER_AMOUNT = "1755";
        public const String TRANSFER_FEE_AMOUNT = "1756";

        /// <summary>
        /// OUT_STATUS and OUT_ERROR hold "1757" and "1758", separate from STATUS "1105" and
        /// ERROR_CODE "2498".
        /// </summary>
        public const String OUT_STATUS = "1757";
        public const String OUT_ERROR = "1758";
        public const String IS_LOCAL_BENEFICIARY = "1759";
        public const String CROSS_CURRENCY_TRANSFER = "1760";
        public const String IS_MAIN_ACCOUNT = "1761";
        public const String SOURCE_ACCOUNT = "1762";
        public const String INTEREST_APPLIED = "1763";

        public const String DESTINATION_BANK_CITY_LOCALITY = "1765";
        public const String DESTINATION_BANK_COUNTRY_CODE = "1766";
        public const String INTERMEDIARY_BANK_ACCOUNT_NUMBER = "1767";
        public const String BENEFICIARY_PHONE = "1768";
        public const String BUY_RATE_CURRENCY = "1769";
        public const String SELL_RATE_CURRENCY = "1770";
        public const String CONTACT_NUMBER_PRIMARY = "1771";

        public const String CONTACT_NUMBER_SECONDARY = "1772";
        public const String B_COMPANY_NAME = "1773";
        public const String RATE_OF_INTEREST = "1774";
        public const String LOAN_COLLATERAL_TYPE = "1775";
        public const String TAG = "1776";
        public const String TAG_COLOR = "1777";
        public const String TAG_IMAGE = "1778";
        public const String TOPUP_OWN_MOBILE_PHONE = "1779";
        public const String ISSUE_PHYSICAL_CARD = "1780";
        public const String ISSUE_VIRTUAL_CARD = "1781";
        public const String CARD_SETTING = "1782";
        public const String FAVOURITES = "1783";
        public const String QUESTION_KM = "1784";
        public const String ANSWER_KM = "1785";
        public const string MATURITY_OPTION_DATA_BUNDLE = "1786";
        public const string DEPOSIT_TERMS_DATA_BUNDLE = "1787";
        public const string PROVIDER_NAME = "1788";
        public const string DEPOSIT_PRODUCT_ID = "1789";
        public const string DEPOSIT_PRODUCT = "1790";
        public const string DEPOSIT_PRODUCT_DESCRIPTION = "1791";
        public const string DEPOSIT_TERM_AND_CONDITION = "1792";
        public const string OWN_MOBILE_NUMBER_TOPUP_DETAILS = "1793";
        public const string PREDEFINED_AMOUNT = "1794";
        public const string DEPOSIT_CONDITION = "1795";
        public const string DEPOSIT_TERM_MIN_AMOUNT = "1796";
        public const string DEPOSIT_CURRENCY = "1797";
        public const string DEPOSIT_TERM_ANNUAL_INTEREST_RATE = "1798";
        public const string DEPOSIT_TERM_MAX_AMOUNT = "1799";
        public const string DEPOSIT_TERM_INTEREST_PAYMENT_FREQUENCY_MULT = "1800";
        public const string DEPOSIT_TERM_ROLLOVER_TYPE = "1801";
        public const string INTERNATIONAL_TRANSFER_MINIMUM_AMOUNT_REQUIRED_FOR_DOCUMENT="1802";
        public const string RELEATION_WITH_RECEIVER = "1803";
        public const string BENEFICIARY_BANK_BSB = "1804";
        /// <summary>
        /// Another authentication type code, "1805", far from the earlier ones such as "1230". Any
        /// list of authentication types built by hand must include it explicitly.
        /// </summary>
        public const string AUTHENTICATION_TYPE_TOKEN = "1805";
        public const string PREFIX_LENGTH = "1806";
        public const string NUMBER_PREFIX = "1807";
        public const string COMMISSION_TAMPER_HASH = "1809";
        public const string INDEX = "1810";
        public const string VENDOR_ID = "1811";
        public const String SERVICE_LIMIT_INDICATOR = "1808";
        public const string OPEN_DATE = "1809";
        public const string REPAYMENT_ACCOUNT = "1810";
        public const string WITHHOLDING_TAX = "1811";

        /// <summary>
        /// The value repeats the digits in the name, so int.Parse gives 13. Renaming the constant
        /// would not change the text, so the digits in the name and the value are linked only by
        /// hand.
        /// </summary>
        public const string Valid_13 = "13";
        public const string Valid_7 = "7";
        public const string Valid_6 = "6";
        public const String SET_UNSET_ACCOUNTS_AS_MAIN = "1812";
        public const String IS_CARD_SUPPORTED = "1813";
        /// <summary>
        /// The value is the code "1814", not a number of seconds. A delay computed from int.Parse
        /// of this constant would be 1814 seconds, unrelated to anything the name describes.
        /// </summary>
        public const String RESEND_OTP_SHOW_AFTER_LAPSED_SECONDS = "1814";
        public const String BIOMETRIC_TYPE = "1815";
        public const String MATURITY_AMOUNT = "1816";
        public const String ROLLOVER_OPTION = "1817";
        public const String TERM = "1818";

        public const String TAX_AMOUNT = "1819";
        public const String INTEREST_AFTER_TAX = "1820";
        public const String TOTAL_INTEREST = "1821";
        public const String PRODUCT_CODE = "1822";
        public const String APP_FUNCTIONAL_MENU = "1819";
        public const String TRANSFER_TO_SAME_BANK = "1820";

        public const string OPENING_BALANCE = "1823";
        public const string CLOSING_BALANCE = "1824";
        public const String BLOCK_DATE = "1825";
        public const String BLOCK_AMOUNT = "1826";

        /// <summary>
        /// The PIN authentication code, "1827", is the last of the scattered AUTHENTICATION_TYPE_
        /// values. A check that lists them must include this one as well.
        /// </summary>
        public const String AUTHENTICATION_TYPE_PIN = "1827"; 
        public const String DEPOSIT_ON = "1828";

        /// <summary>
        /// The code "1829" carries no decimal setting itself. Which currencies have no decimals is
        /// not recorded in this class.
        /// </summary>
        public const String AMOUNT_WITHOUT_DECIMAL_IN_CURRENCY = "1829";
        public const String CLEARING_OPTION = "1830";
        public const String DOMESTIC_TRANSFER_RFT_OPTION = "1831";
        public const String DOMESTIC_TRANSFER_FAST_OPTION = "1832";
        public const String HIDDEN_ACCOUNTS_COUNT = "1833";
        /// <summary>
        /// The extra space after String has no effect; the value is the text "1844".
        /// </summary>
        public const String  DOMESTIC_TRANSFER_TYPE = "1844";
        public const String HAS_HIDDEN_ACCOUNT = "1845";
        public const String USER_ID_LOCKED = "1846";
        public const String DEPOSIT_ACCOUNT_NUMBER = "1847";
        public const String CURRENCY_ORDER = "1848";
        public const String MIN_AMOUNT = "1849";
        public const String MAXIMUM_AMOUNT = "1850";
        /// <summary>
        /// The value "1851" is a code, not a count of currencies. Using int.Parse on it as a limit
        /// would allow 1851 entries.
        /// </summary>
        public const String ACCOUNT_BALANCE_MAX_CURRENCY_TO_SHOW = "1851";

        /// <summary>
        /// Unlike its neighbours this is a static field, not a const, so it cannot be a switch case
        /// label, and readers fetch its value when they run instead of having it copied in at
        /// compile time. It is not readonly, so an assignment anywhere changes what every later
        /// reader sees.
        /// </summary>
        public static string SELL_RATE_DISPLAY_DASHBOARD = "2516";
        public const String DIGIPASS_ERROR_FOR_AUTHENTICATION = "1852";
        public const String OVERDUE_BALANCE = "1860";
        public const String OVERDUE_INTEREST = "1861";
        public const String ACTUAL_BALANCE = "1862";
        public const String NEXT_PAYMENT_DATE = "1863";
        public const String CHARGE = "1864";
        public const String WITHDRAWAL_AMOUNT = "1865";
        public const string WALLET_ID = "1866";
        public const string LOGIN_REGISTERED_ON_ANOTHER_DEVICE = "1867";
        public const string RESERVED = "1868";
        public const string SUB_ACCOUNT_TYPE = "1869";
        public const string NOTIFICATION_MUTED = "1870";
        public const string MERCHANT_CATEGORY_ID = "1871";
        public const string MERCHANT_CATEGORY_NAME = "1872";
        public const string GROUP_PAYMENT = "1873";
        public const string SCHEDULE_PAYMENT = "1874";
        public const string MERCHANT_SUBSCRIPTION_NUMBER = "1875";
        public const string INVOICE_PREFIX = "1876";
        public const string PRE_FILLED = "1877";
        public const string MAX_AMOUNT= "1878";
        public const string TRANSACTION_NAME= "1879";
        public const string USER_AMT_ALLOWED = "1880";
        public const String BILLER_PROP = "1881";
        public const string VALIDATION_TYPE = "1882";
        public const string MIN_LENGTH = "1883"; 
        public const string MAX_LENGTH = "1884";
        public const String IS_INVOICE_FIELD = "1885";
        public const string OPEN_DEPOSIT_ACCOUNT = "1886";
        public const string FAMILY_NAME = "1887";
        public const string GIVEN_NAME = "1888";
        public const string OCCUPATION = "1889";
        public const string DATE_OF_BIRTH = "1890";
        public const string MONTHLY_EMI = "1891";
        public const string ACCOUNT_STATEMENT_PERIOD_IN_MONTH = "1892";
        public const string ACCOUNT_STATEMENT_PERIOD_IN_DAYS = "1893";
        /// <summary>
        /// PRE_LOGIN starts values at "1900" after "1893". The four-digit run does not move forward
        /// by one at every line.
        /// </summary>
        public const string PRE_LOGIN = "1900";
        public const string LIST_AC = "1901";
        public const string NFIELDS = "1902";

        public const string CATEGORY_TYPE = "1893";
        public const string STANDING_ORDER_TXN_REF= "1903";
        public const string HTML_URL= "1904";
        public const String MIDDLE_NAME = "1905";
        public const String SUPPORT_DOC = "1906";
        public const string ACTIVATION_MODE = "1907";
        public const string INTER_ACCOUNT_TRANSFER_SI = "1908";
        public const string CHALLENGE_NUMBER = "1909";
        public const string IS_SOFT_TOKEN_MODE = "1910";
        public const string INSTRUCTION_VALUE_DATE = "1911";
        public const string INSTRUCTION_REMARK = "1912";
        public const string PAYMENT_DATETIME = "1913";
        public const string PROCESSING_DATETIME = "1914";
        public const String TERMS_AND_CONDITION_ACCEPTED = "1915";
        public const string CORPORATE_CUSTOMER_ID = "1916";
        public const string CONSUMER_NAME = "1917";
        public const string LOAN_PERIOD = "1918";
        public const String LOAN_PRODUCT_CURRENCY_DATA_BUNDLE = "1919";
        public const string LOAN_PRODUCT_ID = "1920";

        public const string NOTIFICATION = "1921";
        public const string MATURITY_PERIOD_MONTH = "1922";
        public const string ALERT_TYPE = "1923";
        public const string VISIBLE_OPERATIONAL_ACCOUNTS = "1925";
        public const string RESEND_TAP = "1926";
        public const string MINIMUM_DAYS = "1927";


        public const String STANDING_ORDER_REFERENCE_NUMBER = "1924";
        public const string BASE_BRANCH_SWIFT_BIC = "1928";
        public const string CREDIT_ACCOUNT = "1929";
        public const string DEBIT_ACCOUNT_NUMBER = "1930";
        public const string RECEIVER_ACCOUNT_NAME = "1931";
        public const string FREQUENCY_BY_MONTH = "1932";
        public const string RECURRING_DATE = "1933";
        public const string END_DATE = "1934";

        public const string CHEQUE_BOOK_REQUEST = "1935";
        public const string PASSBOOK_REQUEST = "1936";
        public const string TOKEN_REQUEST = "1937";
        public const string QUEUE_REQUEST = "1938";
        public const string INSURANCE_REQUEST = "1939";
        public const string VIEW_ALL_REQUEST = "1940";
        public const string SERVICE_REQUEST = "1941";
        /// <summary>
        /// The code "1945" is not a time. AUTOLOGOUT_TIME_OPTIONS further down holds "2554",
        /// another code with no list of options inside it.
        /// </summary>
        public const string AUTOLOGOUT_TIME = "1945";
        public const string ACCOUNT_STATEMENT = "1946";
        public const string CANCEL_INTER_ACCOUNT_TRANSFER_SI = "1947";
        public const string CANCEL_TRANSFER_TO_SAME_BANK_SI = "1948";
        public const string CHANGE_PASSWORD = "1949";
        public const string CHEQUE_STATUS_ENQUIRY = "1950";
        public const string DELETE_TRANSFER_SI = "1951";
        public const string CONTACT_INFORMATION = "1953";
        public const string TOPUP_OTHER_NUMBER = "1954";
        /// <summary>
        /// The MENU_ names from here to MENU_HELP hold consecutive codes "1955" to "1969". Other
        /// MENU_ names sit far away, such as MENU_PROMOTIONAL_BANNER "2057", MENU_AUTHORIZATION
        /// "2327" and MENU_SWAP_CONTRACT "2571", so a range test over menu codes misses them.
        /// </summary>
        public const string MENU_FIXED_DEPOSIT = "1955";
        public const string MENU_TRANSFER = "1956";
        public const string MENU_MY_ACCOUNTS = "1957";
        public const string MENU_APPLY_FOR_LOAN = "1958";
        public const string MENU_SERVICE_REQUEST = "1959";
        public const string MENU_E_WALLET = "1960";
        public const string MENU_TOPUP = "1961";
        public const string MENU_CARDS = "1962";
        public const string MENU_BILL_PAYMENT = "1963";
        public const string MENU_SETTINGS = "1964";

        public const string MENU_FAVOURITES = "1965";
        public const string MENU_SCANQR = "1966";
        public const string MENU_BRANCH = "1967";
        public const string MENU_PROMO = "1968";
        public const string MENU_HELP = "1969";
        public const string PAYMENT = "1970";
        /// <summary>
        /// The code "1971" holds no menu items itself. ORDER_DASHBOARD and ORDER_MORE below hold
        /// their own codes, "1986" and "1987".
        /// </summary>
        public const string DASHBOARD_MENU_OPTIONS = "1971";
        public const string FEE_CCY = "1972";
        public const string FEE_TYPE = "1973";
        public const String BANK_PRN = "1974"; 
        public const String EWALLET_ID = "1975"; 
        public const string TRAN_DATE = "1976";
        public const string SOURCE_ID = "1977";
        public const string CUSTOMER_NO = "1978";
        public const string CUSTOMER_ADDRESS = "1979";
        public const string BILL_AMOUNT = "1980";
        public const string BILLING_DATE = "1981";
        public const string BILLING_PERIOD = "1982";
        public const string SUCCESS_MESSAGE = "1983";
        public const string RESPONSE_CODE = "1984";
        public const string RESPONSE_MSG = "1985";
        public const string ORDER_DASHBOARD = "1986";
        public const string ORDER_MORE = "1987";
        public const string BANK_HOTLINE_NUMBER = "1989";
        public const string PROVIDER_ID = "1990";
        public const string BILL_NUMBER = "1991";
        public const string CURRENCY_CODE = "1992";
        public const string CONSUMER_NUMBER = "1993";
        public const string EXCHANGE_RATE_FOR_CALC = "1994";
        public const string LAST_NEWS_ID = "1995";
        public const string RECORD_SIZE = "1996";
        /// <summary>
        /// IS_IN_DRARARIA holds "2000", while IS_FROM_DRARARIA_DATA_BUNDLE holds "135". Names that
        /// share words do not share values.
        /// </summary>
        public const string IS_IN_DRARARIA = "2000";
        public const string CAN_SUPPORT_WHATSAPP_NUMBER = "2001";
        public const string IS_RETURN_TRANSACTION = "2002";
        public const string OVERSEAS_TRANSFER_SUPPORTING_DOCS = "2003";
        public const string LOGO_NAME = "2004";
        public const string LOGO_CONTENT = "2005";
        public const string OVERPAID_AMOUNT = "2006";
        public const String BIOMETRIC_TOGGLE = "2007";
        public const string APP_PERSONAL_SQLLITE_PASSWORD = "2008";
        public const string PAYMENT_DAY = "2009";
        public const string IS_VALIDATE = "2010";
        /// <summary>
        /// The banner names from here hold their own names as upper-case text, not numeric codes. A
        /// check that expects only digits would reject them.
        /// </summary>
        public const string BANNER_IMAGE = "BANNER_IMAGE";
        public const string BANNER_DETAILS_HEADER_TEXT = "BANNER_DETAILS_HEADER_TEXT";
        public const string BANNER_DETAILS_TEXT = "BANNER_DETAILS_TEXT";
        public const string BANNER_DETAILS_IMAGE = "BANNER_DETAILS_IMAGE";
        public const string BANNER_DETAILS_BUTTON_TEXT = "BANNER_DETAILS_BUTTON_TEXT";
        public const string BANNER_DETAILS_BUTTON_URL = "BANNER_DETAILS_BUTTON_URL";
        /// <summary>
        /// Despite the word PERCENT, the value is the text of the name, not a number. int.Parse on
        /// it throws FormatException.
        /// </summary>
        public const string FIXED_DEPOSIT_PERCENT_BONUS = "FIXED_DEPOSIT_PERCENT_BONUS";
        public const string LOAN_PERCENT_DISCOUNT = "LOAN_PERCENT_DISCOUNT";
        /// <summary>
        /// The value is camel-case "adhocField1Label", which differs from the name
        /// ADHOC_FIELD_LABEL_1. A search for the constant's name does not find the value, and a
        /// comparison needs that exact casing.
        /// </summary>
        public const string ADHOC_FIELD_LABEL_1 = "adhocField1Label";
        public const string ADHOC_FIELD_LABEL_2 = "adhocField2Label";
        public const string OVERSEAS_TRANSFER_PURPOSE="2010";
        /// <summary>
        /// PRIZE_CODE holds its own name as text while PRIZE_AMOUNT, two lines below, holds the
        /// code "2012". Neighbouring names do not share one form.
        /// </summary>
        public const string PRIZE_CODE = "PRIZE_CODE";
        public const string ROUNDUP_PRIZE_DATA_BUNDLE = "2011";

        public const string PRIZE_AMOUNT = "2012";

        public const string APP_MULTIPLE_VERSION_ANDROID = "2013";
        public const string APP_MULTIPLE_VERSION_IOS = "2014";

        public const string ACCOUNT_DETAILS_QR_CODE_STATIC_FIELDS = "2015";
        public const string PHONE_TOPUP_OTHER_NUMBER_PREFIX = "2016";
        public const string OPEN_HOME_USING_STORED_RESPONSE = "2017";
        public const string PREFIX_LENGTH_FOR_LOGO = "2018";
        public const string PROMOTIONAL_BANNERS_TO_DOWNLOAD = "2019";
        /// <summary>
        /// DEVICE_LAT_LONG holds the code "2020", while LATITUDE and LONGITUDE near the top hold
        /// their names as text. The two forms are not interchangeable.
        /// </summary>
        public const string DEVICE_LAT_LONG = "2020";
        /// <summary>
        /// The value is the code "2021", not a number of seconds. The progress-bar delay is not
        /// stored in this class.
        /// </summary>
        public const string UPDATE_HOME_DISPLAY_PROGRESSBAR_AFTER_SECONDS = "2021";
        public const string UPDATE_BALANCE_DISPLAY_PROGRESSBAR_AFTER_SECONDS = "2022";
        public const string SUFFICIENT_BALANCE_CHECK = "2023";


        public const string FEE_INDICATOR = "2024";
        public const string EQUIVALENT_AMOUNT_CMS = "2025";
        public const string LIMIT_VALIDATION = "2026";
        public const string CHEQUE_REQUEST_TYPE = "2027";
        public const string CHEQUE_NO_OF_BOOK = "2028";
        public const string CHEQUE_PICK_UP_BRANCH = "2029";
        public const string CHEQUE_REQUEST_DATE = "2030";
        public const string CHEQUE_REQUEST_TIME = "2031";
        public const string HOST_SESSION_ID = "2032";
        public const string COMPLETION_SCREEN_ANIMATION_DURATION = "2033";
        public const string TRANSACTION_DETAILS = "2034";
        public const string EWALLET_ID_FROM_RESPONSE_MESSAGE = "2035";
        public const string BANNER_AVAILABLE = "2036";
        public const string LOCAL_BANK_TRANSFER = "2037";
        public const String HOUSE_NUMBER = "2038";
        public const String STATE = "2039";
        public const String STREET = "2040";

        /// <summary>
        /// Language-suffixed families are spread out: DOCUMENT_TYPE_EN, _KM and _ZH hold "2041" to
        /// "2043", while DOCUMENT_TYPE_FR holds "2535". A lookup built by appending a suffix to a
        /// base name must still map to these exact constants.
        /// </summary>
        public const String DOCUMENT_TYPE_EN = "2041";
        public const String DOCUMENT_TYPE_KM = "2042";
        public const String DOCUMENT_TYPE_ZH = "2043";

        public const String MERCHANT_CATEGORY_NAME_KM = "2044";
        public const String MERCHANT_CATEGORY_NAME_ZH = "2045";
        public const String MERCHANT_NAME_KM = "2046";
        public const String MERCHANT_NAME_ZH = "2047";
        public const String ZIP_CODE = "2050";
        /// <summary>
        /// This family uses the prefixes EN_, KH_ and CN_, where other families use suffixes such
        /// as _KM and _ZH. Names must be looked up exactly as written.
        /// </summary>
        public const String EN_TC_TEXT = "2051";
        public const String KH_TC_TEXT = "2052"; 
        public const string CN_TC_TEXT = "2053";
        public const String EN_I_AGREE_TEXT = "2054";
        public const String KH_I_AGREE_TEXT = "2055";
        public const String CN_I_AGREE_TEXT = "2056";
        public const string MENU_PROMOTIONAL_BANNER = "2057";
        /// <summary>
        /// SUCCESS_CODE holds "2058", SUCCESS_MESSAGE "1983" and SUCCESS_DATA_BUNDLE "43". The
        /// three names are separate codes.
        /// </summary>
        public const String SUCCESS_CODE = "2058"; 
        public const String INVOICE_FILED_NAME_EN = "2059";
        public const String INVOICE_FILED_NAME_KM = "2060";
        public const String INVOICE_FILED_NAME_ZH = "2061";
        public const string APP_SHORTCUTS = "2062";
        public const string OVERSEAS_TRANSFER_SOURCE_FUND = "2063";
        public const string SOURCE_FUND = "2064";
        public const string ICON_NAME = "2065";
        public const string ICON_CONTENT = "2066";
        public const String WALLET_PROVIDER = "2067";
        public const string MENU_NEW_ACCOUNT = "2068";
        public const String VIEW_HIDDEN_ACCOUNT_ACCOUNT_NUMBER_LIST = "2069"; 
        public const string SET_UNSET_ACCOUNTS_AS_MAIN_ACCOUNT_NUMBER_LIST = "2070";
        public const String EWALLET_PREFIX = "2071";
        public const string IS_RETURN_AVAILABLE = "2072";
        public const String SET_UNSET_MUTE_NOTIFICATION_LIST = "2073"; 
        public const string SET_ACCOUNTS_VISIBILITY_LIST = "2074";
        /// <summary>
        /// The code "2075" holds no list of currencies. EXCHANGE_RATE_CURRENCY_WITH_NO_DECIMAL,
        /// with "2100", is a separate code.
        /// </summary>
        public const String CURRENCY_WITH_NO_DECIMAL = "2075";
        public const String CURRENCY_SYMBOL_UNICODE = "2076";
        public const String TRACE_NO = "2077";
        public const string APP_LANGUAGES = "2078";
        public const string UPLOADED_DOCUMENT_LINK = "2079";
        public const String IS_CONSUMER_ENCRYPTION = "2081";
        public const string EQUIVALENT_AMOUNT_FOR_RECEIVER = "2080";

        /// <summary>
        /// The account status and indicator names from here to JOINT_ACCOUNT_MANDATE hold
        /// consecutive codes "2082" to "2088", not flag values. The names are used as they stand.
        /// </summary>
        public const String ACCOUNT_STATUS = "2082";
        public const String FROZEN_INDICATOR = "2083";
        public const String NO_CR_INDICATOR = "2084";
        public const String DORMANT_INDICATOR = "2085";
        public const String NO_DR_INDICATOR = "2086";
        public const String JOINT_ACCOUNT_INDIACTOR = "2087";
        public const String JOINT_ACCOUNT_MANDATE = "2088";
        public const string OVERSEAS_CONTRACT_DOCUMENT_TOTAL_FILES_SIZE = "2089";
        public const string ACCOUNT_STATEMENT_LIST = "2090";
        public const String QUEUE_TIME = "2091";
        public const String BRANCH_SERVICE = "2092";
        public const String QUEUE_DATE = "2093";
        public const String LAST_USED_QUEUE_NUMBER = "2094";
        public const String DEPOSIT_PRODUCT_DESCRIPTION_KM = "2095";
        public const String DEPOSIT_PRODUCT_DESCRIPTION_ZH = "2096";
        public const String DEPOSIT_PRODUCT_NAME_KM = "2097";
        public const String DEPOSIT_PRODUCT_NAME_ZH = "2098";
        public const string IS_BIOMETRIC_ENABLE = "2099";
        public const string EXCHANGE_RATE_CURRENCY_WITH_NO_DECIMAL = "2100";

        public const string PROPERTIES = "2101";
        public const String FIREBASE_ANALYTICS_STATUS = "2102";
        public const string FIXED_DEPOSIT_PRODUCT_CODE = "2103";
        public const string ENABLE_RESET_PIN = "2104";
        public const string SERVICE_DATE = "2105";
        public const string SERVICE_TIME = "2106";
        public const String SERVICE_DETAIL = "2107";
        public const string CUSTOMER_PRIZE_AMOUNT = "2108";
        public const string MERCHANT_PRIZE_AMOUNT = "2109";
        public const String IS_SKIPPED = "2110";
        public const string INVOICE_WITH_AMOUNT_AND_CURRENCY = "2111";
        public const string IS_BAKONG = "2112";
        public const string UNREAD_NOTIFICATION_COUNT = "2113";

        /// <summary>
        /// The code "2114" contains no characters to allow. NOT_ALLOWED_INPUT_SYMBOLS "2457",
        /// ALLOWED_LOGIN_INPUT_SYMBOLS "2523" and ALLOWED_PURPOSE_INPUT_SYMBOLS "2556" are separate
        /// codes.
        /// </summary>
        public const string ALLOWED_INPUT_SYMBOLS = "2114";
        public const String IS_CAMBODIA = "2115";
        public const string IMAGE_ENABLED = "2116";
        public const string IMAGE_FORMAT = "2117";
        public const string ID_IMAGE = "2118";
        public const string APP_FUNCTIONAL_MENU_NOT_REQUIRING_AUTHENTICATION = "2119";
        public const String CURRENCIES_SUPPORTED_FOR_INSTANT_ACCOUNT_OPENING = "2120";

        /// <summary>
        /// The image and identity names from here to QUALITY hold consecutive codes "2121" to
        /// "2136". No image data or score is held here.
        /// </summary>
        public const string FACE_IMAGE_ENABLED = "2121";
        public const string GENDER = "2122";
        public const string HEIGHT = "2123";
        public const string PLACE_OF_BIRTH = "2124";
        public const string VALIDITY = "2125";
        public const string NATIONAL_CODE = "2126";
        public const string FACE_IMAGE = "2127";
        public const string IMAGE_BEST = "2128";
        public const string IMAGE_ID_CARD = "2129";
        public const string LIVENESS_DETECTION = "2130";
        public const string PROBABILITY = "2131";
        public const string REQUEST_ID = "2132";
        public const string MESSAGE_CODE = "2133";
        public const string SCORE = "2134";
        public const string CONFIDENCE = "2135";
        public const string QUALITY = "2136";

        /// <summary>
        /// Despite VALUE and KEY in their names, both constants are codes, "2137" and "2138".
        /// Neither holds a verification result.
        /// </summary>
        public const string FACE_VERIFICATION_SUCCESS_VALUE = "2137";
        public const string FACE_VERIFICATION_SUCCESS_KEY = "2138";

        /// <summary>
        /// The code "2139" is not a tick count. Code that converts it into a DateTime would get a
        /// moment a tiny fraction of a second after DateTime.MinValue.
        /// </summary>
        public const string BILLER_LAST_UPDATED_TICKS = "2139";
        public const string RECEIVED_DATETIME = "2140";
        public const string MERCHANT_IDS = "2141";
        public const string BALANCE_REQUIRED = "2142";
        public const string CUSTOMER_DATA_LOADED_IN_CACHE = "2143";
        public const string FETCH_ONLY_CUSTOMER_DATA = "2144";
        public const string SHOW_ZERO_BALANCE_ACCOUNT = "2145";
        public const String MERCHANT_IDS_LIST = "2146";

        /// <summary>
        /// INCLUDE_ZERO_BALANCE_ACCOUNT holds "2147" and SHOW_ZERO_BALANCE_ACCOUNT holds "2145".
        /// The two similar names are different strings.
        /// </summary>
        public const String INCLUDE_ZERO_BALANCE_ACCOUNT = "2147";

        /// <summary>
        /// Five characters with leading zeros. int.Parse gives 14, and 14.ToString() gives "14", so
        /// a value passed through a number no longer equals this constant; compare it as text.
        /// </summary>
        public const string FINDER_EXCEPTION= "00014";
        /// <summary>
        /// RUNTIME_PLATFORM holds the code "2148", while DEVICE_PLATFORM near the top holds
        /// "DEVICE_PLATFORM". The two forms never compare equal.
        /// </summary>
        public const String RUNTIME_PLATFORM = "2148";
        public const string CHECKS_TO_EXCLUDE = "2149";
        public const string TC_LAST_UPDATED_DATETIME = "2150";
        public const string EFFECTIVE_FROM = "2151";
        public const string EXPIRED_ON = "2152";
        public const String LOCAL_BANK_BRANCH_LAST_UPDATED_TICKS = "2153";
        public const string RETURN_BANK_BRANCH = "2154";
        /// <summary>
        /// The code "2155" is separate from CHECKS_TO_EXCLUDE "2149". Neither lists any check.
        /// </summary>
        public const String OTP_AUTO_FILL_CHECK_TO_EXCLUDE = "2155";

        /// <summary>
        /// The three biller category display names hold consecutive codes "2156" to "2158". No
        /// category list is stored here.
        /// </summary>
        public const String PAYMENT_BILLER_CATEGORY_TO_DISPLAY = "2156";
        public const String WALLET_BILLER_CATEGORY_TO_DISPLAY = "2157";
        public const String TOPUP_BILLER_CATEGORY_TO_DISPLAY = "2158";
        public const String APPLICABLE_SERVICE_NAME = "2159";
        public const String FREQUENCY_TYPE = "2160";
        public const String WALLET_MERCHANT_IDS = "2161";
        public const string IPHONE_DEVICE_TECHINCAL_AND_PUBLIC_PHONE_NAME_MAPPING = "2162";
        public const string IPAD_DEVICE_TECHINCAL_AND_PUBLIC_PHONE_NAME_MAPPING = "2163";

        public const string HAS_ERROR = "2164";
        public const string TEMPLATE_FOUND = "2165";
        public const string DRARARIA_PERSONAL_APP_DYNAMSOFT_QR_LICENSE = "2166";

        public const String BILLER_DISPLAY_ORDER = "2167";
        public const string IPHONE_DEVICE_BANNER_REMOVE_BOTTOM_LIPSTICK_BACKGROUND = "2168";
        public const string VIEW_ACCOUNT_QR_LIST = "2169";
        public const string NEW_USER_NAME = "2170";
        public const string SECRET_CODE = "2171";
        public const string NOTIFICATION_UPDATE_REASON = "2177";
        public const string PERSONAL_NOTIFICATION_RESET_FLAG = "2178";
        public const string USE_DYNAMSOFT_QR_CODE_SCANNER = "2179";
        public const string SUB_TYPE = "2180";
        public const string STATE_CODE = "2181";
        public const string STATE_NAME = "2182";
        public const string CITY_NAME = "2183";
        public const string COUNTRIES_REQUIRING_STATES_FOR_WU_TRANSFER = "2184";
        public const string SEND_MONEY_TRANSFER_AMOUNT_CURRENCY = "2185";
        public const string COUNTRIES_REQUIRING_CITIES_FOR_STATES_FOR_WU_TRANSFER = "2186";
        /// <summary>
        /// The code "2187" is not an address. WU_TNC_URL on the next line holds "2188".
        /// </summary>
        public const string WU_POLICY_URL = "2187";
        public const string WU_TNC_URL = "2188";
        public const string RECEIVER_CURRENCY = "2189";
        public const string COMMISSION_FEES_NOT_AVAILABLE = "2190";
        /// <summary>
        /// Each DISPLAY_ name has a counterpart with its own code, for example
        /// DISPLAY_EXCHANGE_RATE "2194" against EXCHANGE_RATE "1071". Display and raw values are
        /// requested through separate codes.
        /// </summary>
        public const string DISPLAY_PRINCIPAL_AMOUNT = "2191";
        public const string DISPLAY_TOTAL_AMOUNT = "2192";
        public const string DISPLAY_FEE_AMOUNT = "2193";
        public const string DISPLAY_EXCHANGE_RATE = "2194";
        public const string DISPLAY_EQUIVALENT_AMOUNT = "2195";
        public const string DISPLAY_EQUIVALENT_AMOUNT_FOR_RECEIVER = "2196";
        public const string DISPLAY_EXCHANGE_RATE_MULTIPLIER = "2197";
        public const string PRINCIPAL_AMOUNT = "2198";
        public const string ROUTING_CODE = "2199";
        public const string PAYMENT_DIGEST = "2200";
        public const string EXCHANGE_RATE_MULTIPLIER = "2201";
        public const string TRANSFER_PURPOSE = "2202";
        public const string RELATIONSHIP = "2203";
        public const string RECEIVING_CURRENCY = "2204";
        public const string SUB_INSTRUCTION_TYPE = "2205";
        public const string PAYOUT_AMOUNT = "2206";
        public const string EXTERNAL_REFERENCE_NO = "2207";
        /// <summary>
        /// Differs from EQUIVALENT_AMOUNT_FOR_RECEIVER, which holds "2080", only in the order of
        /// the letters i and e. Both names compile, so code completion may offer either, and the
        /// one chosen decides which code is used.
        /// </summary>
        public const string EQUIVALENT_AMOUNT_FOR_RECIEVER = "2208";
        public const string ORGANISATION_COUNTRY_CODE = "2209";
        public const string ORGANISATION_CURRENCY_CODE = "2210";
        public const string DESTINATION_COUNTRY_CODE = "2211";
        public const string DESTINATION_STATE_CODE = "2212";
        public const string TEMP_TRANSACTION_ID = "2213";
        public const string TRANSACTION_DATETIME = "2214";
        public const string MUNICIPAL_TAX = "2215";
        public const string STATE_TAX = "2216";
        public const string COUNTY_TAX = "2217";
        public const string LOWER_LIMIT = "2218";
        public const string CONSUMED_LIMIT = "2219";
        public const string GROSS_AMOUNT = "2220";
        public const string IS_FROM_USERNAME = "2225";
        public const string IS_FROM_ACTIVATE = "2226";
        public const string SEND_MONEY_TO_WESTERN_UNION = "2227";
        public const string RECEIVE_MONEY_FROM_WESTERN_UNION = "2228";
        public const string PHILLIPINES_TRANSFER = "2229";
        public const string MTCN = "2230";
        public const string EXPECTED_CURRENCY = "2231";
        public const string SENDER_ADDRESS_LINE1 = "2232";
        public const string SENDER_CITY = "2233";
        public const string SENDER_STATE = "2234";
        public const string SENDER_POSTAL_CODE = "2235";
        public const string SENDER_COUNTRY_CODE = "2236";
        public const string RECEIVER_FIRST_NAME = "2237";
        public const string RECEIVER_LAST_NAME = "2238";
        public const string RECEIVER_ADDRESS_LINE1 = "2239";
        public const string RECEIVER_CITY = "2240";
        public const string RECEIVER_STATE = "2241";
        public const string RECEIVER_POSTAL_CODE = "2242";
        public const string RECEIVER_COUNTRY_CODE = "2243";
        public const string RECEIVER_CURRENCY_CODE = "2244";
        public const string RECEIVER_COUNTRY_NAME = "2245";
        public const string RECEIVER_BANK_NAME = "2246";
        public const string RECEIVER_ACCOUNT_NUMBER = "2247";
        /// <summary>
        /// Similar to PRINCIPAL_AMOUNT "2198" but spelled PRINCIPLE and holding "2248".
        /// NEXT_INSTALLMENT_PRINCIPLE further down follows this spelling.
        /// </summary>
        public const string PRINCIPLE_AMOUNT = "2248";
        public const string STATUS_CODE = "2249";
        public const string STATUS_MESSAGE = "2250";
        public const string PICKUP_REF_NUMBER = "2251";
        public const string TAX_RATE = "2252";
        public const string TRANSACTION_CODE = "2253";
        public const string DOMESTIC_PAYMENT_TRANSFER_TYPE = "2254";
        public const string PROMOTION_DISCOUNT = "2255";
        public const string PROMOTION_STATUS = "2256";
        public const string BASE_CHARGES = "2257";
        public const string DELIVERY_CHARGES = "2258";
        public const string OTHER_CHARGES = "2259";
        public const string PROMOTION_NAME = "2260";
        public const string PROMOTION_CODE = "2261";
        public const string PROMOTION_DESCRIPTION = "2262";
        public const string WESTERN_UNION_TRANSACTION_ENQUIRY = "2263";
        public const string ADDRESS_LINE3 = "2264";
        public const string INTERMEDIARY_BANK_ADDRESS = "2265";
        public const string FIXED_FEE = "2266";
        public const string PERCENTAGE_FEE = "2267";
        public const string OVERSEAS_ADDITIONAL_COMMISSION_AMOUNT = "2268";
        public const string RECEIVER_EQUIVALENT_AMOUNT = "2269";
        public const string RECEIVER_EQUIVALENT_CURRENCY = "2270";
        public const string DISPLAY_EQUIVALENT_AMOUNT_CMS = "2271";
        public const string TRANSFER_FEE_CURRENCY = "2271";
        /// <summary>
        /// CITY holds "2272", CITY_NAME "2183", SENDER_CITY "2233", RECEIVER_CITY "2240" and
        /// CITY_LOCALITY "1359". Each name is a separate code.
        /// </summary>
        public const string CITY = "2272";

        public const string BENEFICIARY_ACCOUNT_NUMBER = "2273";
        public const string SCORE_CARD_STATUS = "2274";
        public const string PIN_CODE = "2274";
        public const string NID = "2275";
        public const string ISSUE_DATE = "2276";
        public const string KYC_STATUS = "2277";
        public const string ORIGINAL_CURRENCY = "2278";
        public const string CIF = "2279";
        public const string TRANSFER_FEE_EQUIVALENT = "2291";

        public const string RECEIVER_MIDDLE_NAME = "2280";
        public const string SENDER_FIRST_NAME = "2281";
        public const string SENDER_MIDDLE_NAME = "2282";
        public const string SENDER_LAST_NAME = "2283";
        public const string SOURCE_OF_FUND = "2284";
        public const string DESTINATION_CURRENCY_CODE = "2285";
        public const string SENDER_CURRENCY = "2286";
        public const string DESTINATION_STATE_NAME = "2287";
        public const string DESTINATION_CITY_NAME = "2288";
        public const string ORIGINATION_COUNTRY_CODE = "2289";
        public const string ORIGINATION_CURRENCY_CODE = "2290";
        public const string DISPLAY_PAYOUT_AMOUNT = "2291";
        public const string BAKONG_TRANSFER = "2292";
        public const string RETURN_PARTICIPANT_BANKS = "2293";
        public const string DESTINATION_ACCOUNT_NAME = "2294";
        public const string DESTINATION_ACCOUNT_CURRENCY = "2295";
        public const string SECURITY_TIP = "2296";
        public const String INVITE_FRIEND = "2297";
        public const String JOURNEY_ID = "2298";
        public const string IS_OPEN_INSTANT_ACCOUNT_SUPPORTED = "2299";
        public const String PHONE_BILLER_CATEGORY_ID = "2300";
        public const string QR_SCAN_BROWSE_IMAGE_MAX_UPLOAD_SIZE = "2301";
        /// <summary>
        /// USER_NAME holds "2302" and NEW_USER_NAME holds "2170". Neither is derived from the
        /// other.
        /// </summary>
        public const string USER_NAME = "2302";
        public const string VALID_FROM = "2303";
        public const string VALID_TO = "2304";
        public const string NARRATIVE = "2305";
        public const string RECURRING_FREQUENCY = "2306";
        public const string LOCAL_TRANSFER_CLEARING_MODES = "2307";
        public const string REPAYMENT_FREQUENCY_DATA_BUNDLE = "2308";
        public const string TARGET_ACCOUNT_CURRENCY = "2309";
        public const string DOCUMENT_NAME = "2310";
        public const string DOCUMENT_DISPLAY_NAME = "2311";
        public const string DOCUMENT = "2312";
        public const string INSTRUCTION_OWNERSHIP = "2313";
        public const string DATE_RANGE = "2314";
        public const string INSTRUCTION_COUNT_DISPLAY_MESSAGE_DATA_BUNDLE = "2315";
        /// <summary>
        /// The count names from TOTAL_ITEMS to OTHER_SERVICE_COUNT hold consecutive codes "2316" to
        /// "2322". The counts themselves are not stored here.
        /// </summary>
        public const string TOTAL_ITEMS = "2316";
        public const string PAYROLL_COUNT = "2317";
        public const string INTER_ACCOUNT_TRANSFER_COUNT = "2318";
        public const string INTERNATIONAL_TRANSFER_COUNT = "2319";
        public const string LOCAL_TRANSFER_COUNT = "2320";
        public const string BILL_PAYMENT_COUNT = "2321";
        public const string OTHER_SERVICE_COUNT = "2322";
        public const string CREDIT_ADVICE_RECIPIENTS = "2323";
        public const string ORIGINAL_STATUS = "2324";
        public const string AMOUNT_IN_WORDS = "2325";
        public const string AUTHORISE_INSTRUCTION_REJECTED_MESSAGE = "2326";
        public const string MENU_AUTHORIZATION = "2327";
        public const string STAGE = "2328";
        public const string MAKER_OR_AUTHORISER_LABEL = "2329";
        public const string MAKER_OR_AUTHORISER_VALUE = "2330";
        public const string DATE_TIME_LABEL = "2331";
        public const string STATUS_LABEL = "2332";
        public const string REASON_LABEL = "2333";
        public const string REASON_VO = "2334";
        /// <summary>
        /// LEFT_TOP and RIGHT_TOP hold "2335" and "2336". They are codes, not layout settings the
        /// platform reads.
        /// </summary>
        public const string LEFT_TOP = "2335";
        public const string RIGHT_TOP = "2336";
        public const string DISABLE_MENU_ITEM_FUNCTIONALITY = "2336";
        public const string TRANSACTION_AMOUNT_TO_DISPLAY = "2337";
        public const string TOTAL_FEES = "2338";
        public const string BENEFICIARY_PHONE_NUMBER = "2339";
        public const string BENEFICIARY_BANK_BRANCH = "2340";
        public const string EXCHANGE_RATE_CMS = "2341";
        public const string COMMISSION_CURRENCY = "2342";
        public const string HIGH_PRIORITY_CURRENCY_CMS = "2343";
        public const string LOW_PRIORITY_CURRENCY_CMS = "2344";
        public const string IS_NEW = "2345";
        public const string BATCH_TRANSFER_NAME = "2346";
        public const string DEBIT_ACCOUNT_CURRENCY = "2347";
        public const string DELIVERY_MODE = "2348";
        public const string CHEQUEBOOKQUANTITY = "2349";
        public const string NARRATION = "2350";
        public const string STATEMENT_ENTRY = "2351";
        public const string UNIT = "2352";
        public const string ALL_INSTRUCTION = "2353";
        public const string IS_EDIT = "2354";
        public const string SEARCH_TYPE = "2355";
        public const string BENEFICIARY_BANK_CODE = "2356";
        /// <summary>
        /// The field description names from FIELD_DATA_TYPE to PLACEMENT hold consecutive codes
        /// "2357" to "2361". None holds a data type, flag or resource name itself.
        /// </summary>
        public const string FIELD_DATA_TYPE = "2357";
        public const string MANDATORY = "2358";
        public const string LABEL_RESOURCE = "2359";
        public const string MANDATORY_ERROR_RESOURCE = "2360";
        public const string PLACEMENT = "2361";
        public const string BENEFICIARY_BANK_ADDRESS = "2362";
        public const string MENU_BENEFICIARY = "2363";
        public const string AUTHORIZATION_STATUS_LIST = "2364";
        public const string IS_DOCUMENT_UPLOAD_LIMIT_REQUIRED = "2365";
        public const string DOCUMENT_UPLOAD_LIMIT = "2366";
        /// <summary>
        /// The codes from here to DALNEVAN_CONTRACT_DOCUMENT_SUPPORTED_FILE_FORMAT, "2367" to
        /// "2371", hold no amount or file extension.
        /// </summary>
        public const string OVERSEAS_CONTRACT_DOCUMENT_VALIDATION_AMOUNT = "2367";
        public const string OVERSEAS_CONTRACT_DOCUMENT_SUPPORTED_FILE_FORMAT = "2368";
        public const string LOCAL_CONTRACT_DOCUMENT_VALIDATION_AMOUNT = "2369";
        public const string LOCAL_CONTRACT_DOCUMENT_SUPPORTED_FILE_FORMAT = "2370";
        public const string DALNEVAN_CONTRACT_DOCUMENT_SUPPORTED_FILE_FORMAT = "2371";
        /// <summary>
        /// The code "2372" is not a size. Treating int.Parse of it as a byte limit would allow 2372
        /// bytes, unrelated to any configured maximum.
        /// </summary>
        public const String MAX_UPLOAD_IMAGE_SIZE = "2372";
        /// <summary>
        /// CCY1 and CCY2 hold "2373" and "2374". CCY1_PRIORITY and CCY2_PRIORITY further down are
        /// separate codes.
        /// </summary>
        public const string CCY1 = "2373";
        public const string CCY2 = "2374";
        public const string ACCOUNT_TYPE_DISPLAY_NAME_EN = "2375";
        public const string VALID_UNTIL_DISPLAY_DATE = "2376";
        public const string SERVICE_DESCRIPTION = "2377";
        public const string DETAILS1 = "2378";
        public const string DETAILS2 = "2379";
        public const string DETAILS3 = "2380";
        public const string INTEREST_CURRENCY = "2381";
        public const string START_DATE = "2382";
        public const string INTEREST_AT_MATURITY = "2383";
        public const string LOAN_TYPE_DESCRIPTION = "2384";
        /// <summary>
        /// NEXT_INSTALMENT_AMOUNT is spelled with one L, while the next three names use
        /// INSTALLMENT. A search for either spelling alone finds only part of the group.
        /// </summary>
        public const string NEXT_INSTALMENT_AMOUNT = "2385";
        public const string NEXT_INSTALLMENT_TOTAL_AMOUNT = "2386";
        public const string NEXT_INSTALLMENT_PRINCIPLE = "2387";
        public const string NEXT_INSTALLMENT_INTEREST = "2388";
        public const string SETTLEMENT_ACCOUNT = "2389";
        public const string TOTAL_AMOUNT_PAID_OFF = "2390";
        public const string OUTSTANDING_PRINCIPAL = "2391";
        public const string AMOUNT_DISBURSED = "2392";
        public const string AMOUNT_REMAINING_DISBURSED = "2393";
        public const string TENOR = "2394";
        public const string OVERDUE_DAYS = "2395";
        public const string PAID_INTEREST = "2396";
        public const string PAID_PRINCIPAL = "2397";
        public const string NEXT_PRINCIPAL = "2398";
        public const string DEBIT_CREDIT_INDICATOR = "2399";
        public const string DEPOSIT_PRODUCT_NAME = "2400";
        /// <summary>
        /// TIME holds "2401", separate from DATE_TIME "1046" and TRANSACTION_TIME "1299".
        /// </summary>
        public const string TIME = "2401"; 
        public const string SERVICE_CODE = "2402";
        public const string MIN_LOAN_PERIOD = "2403";
        public const string MAX_LOAN_PERIOD = "2404";
        public const string MIN_RATE = "2405";
        public const string MAX_RATE = "2406";
        public const string TRANSACTION_AMOUNT_CURRENCY = "2407";
        /// <summary>
        /// The loan amount names from RUNNING_BALANCE to OVERDUE_AMOUNT hold consecutive codes
        /// "2408" to "2414". They carry no amounts.
        /// </summary>
        public const String RUNNING_BALANCE = "2408";
        public const String PRINCIPAL_AMOUNT_DUE = "2409";
        public const String INTEREST_AMOUNT_DUE = "2410";
        public const String TOTAL_AMOUNT_DUE = "2411";
        public const String PAID_AMOUNT = "2412";
        public const String PRINCIPAL_BALANCE = "2413";
        public const String OVERDUE_AMOUNT = "2414";
        public const string SCHEDULE_DATE = "2415";
        public const string SCHEDULE_DATE_DISPLAY = "2416";
        public const string BULK_TRANSFER_COUNT = "2417";
        public const string SAME_TRANSFER_COUNT = "2418";
        public const string BENEFICIARY_BANK_SWIFT_INDICATOR = "2419";
        /// <summary>
        /// TITLE_LOCALE_2 holds "2420", while the similar ITITLE_LOCALE_2D holds "1699". Both names
        /// are used as they stand.
        /// </summary>
        public const string TITLE_LOCALE_2 = "2420";
        public const string PAGE_NUMBER = "2421";
        public const string RATE_DATE = "2422";
        public const string INSTRUCTION_SET_UP_DATETIME = "2423";

        /// <summary>
        /// Values resume at "2451" after "2423". BLOCKED_BALANCE is separate from BALANCE_BLOCKED
        /// "1267" despite the swapped words.
        /// </summary>
        public const string BLOCKED_BALANCE = "2451";
        public const string OVERDRAWN_AMOUNT = "2452";
        public const string COMMITMENT_FEE = "2453";
        public const string UTILIZATION = "2454";
        public const string INTEREST_ACCRUED = "2455";
        public const string EXCESS_AMOUNT = "2456";
        public const string NOT_ALLOWED_INPUT_SYMBOLS = "2457";
        public const string VIEW_OTHERS_INSTRUCTIONS = "2458";
        public const string BASE_BRANCH_BANK_CODE = "2459";

        /// <summary>
        /// The schedule-related names from MENU_SCHEDULE to EDIT_PERMISSION hold consecutive codes
        /// "2460" to "2470". No schedule window or permission value lives here.
        /// </summary>
        public const String MENU_SCHEDULE = "2460";
        public const String SCHEDULED_PAYMENT_TYPES = "2461";
        public const String SCHEDULED_ALL_STATUS = "2462";
        public const String DISPLAY_TO = "2463";
        public const String IS_TRANSFER_SI = "2464";
        public const String PAYMENT_DETAILS = "2465";
        public const String IMAGE = "2466";
        public const String INSTRUCTION_STATUS_DISPLAY = "2467";
        public const String SCHEDULE_DAYS_WINDOW = "2468";
        public const String DELETE_PERMISSION = "2469";
        public const String EDIT_PERMISSION = "2470";
        public const String CORPORATE_CUSTOMER_PHONE_NUMBER = "2471";
        public const String CORPORATE_CUSTOMER_EMAIL_ADDRESS = "2472";
        public const String IS_CROSS_CURRENCY = "2473";
        public const String IS_NICKNAME = "2474";
        public const String INTERMEDIARY_BANK_ADDRESS_STREET = "2475";
        public const String WHO_PAY = "2476";
        public const String IS_MULTIPLE_BENEFICIARY = "2477";
        public const String BANK_CONTACT_DETAIL_PHONE = "2478";
        public const String BANK_CONTACT_EMAIL = "2479";
        public const String BANK_WORKING_DAY = "2480";
        public const String BANK_WORKING_HOUR = "2481";
        public const String LAST_PAYMENT_DATETIME = "2482";
        public const String FIRST_PAYMENT_DATE_DISPLAY = "2483";
        public const String LAST_PAYMENT_DATE_DISPLAY = "2484";
        public const String MESSAGE_DESCRIPTION = "2485";
        public const String MESSAGE_TYPE = "2486";
        /// <summary>
        /// The per-type MAXIMUM_DAYS_AHEAD names hold codes "2487" to "2491", with the bulk and
        /// payroll variants at "2496" and "2497". None is a day count; MAXIMUM_DAYS_AHEAD itself
        /// holds "1094".
        /// </summary>
        public const String IAT_MAXIMUM_DAYS_AHEAD = "2487";
        public const String DOMESTIC_MAXIMUM_DAYS_AHEAD = "2488";
        public const String LOCAL_MAXIMUM_DAYS_AHEAD = "2489";
        public const String INTERNATION_MAXIMUM_DAYS_AHEAD = "2490";
        public const String PHILLIPINES_MAXIMUM_DAYS_AHEAD = "2491";
        public const String CURRENCY_LIST_WITH_NAMES_INTERNATIONAL = "2492";
        public const String CCY1_PRIORITY = "2492";
        public const String CCY2_PRIORITY = "2493";
        public const String PAYMENT_MAX_FUTURE_DAYS = "2494";
        public const String FINAL_PAYMENT_DATETIME = "2495";
        public const String DOMESTIC_BULK_MAXIMUM_DAYS_AHEAD = "2496";
        public const String PAYROLL_MAXIMUM_DAYS_AHEAD = "2497";
        /// <summary>
        /// Declared before the "2498" group but holds "2518". As elsewhere, the next free number
        /// has to be found by scanning values, not by reading the last line of a block.
        /// </summary>
        public const String EXCHANGE_RATE_CURRENCY_DECIMAL_LIST = "2518";
        public const String BENEFICIARY_ACCOUNT_LENGTH = "2519";
        public const String DOMESTIC_BENEFICIARY_ACCOUNT_LENGTH = "2520";
        public const String INTERNATIONAL_BENEFICIARY_ACCOUNT_LENGTH = "2521";

        /// <summary>
        /// Error descriptions are split by language into separate codes: ENGLISH "2499", KHMER
        /// "2500", FRENCH "2537" and LAO "2538". A lookup by language must map to each constant
        /// explicitly.
        /// </summary>
        public const string ERROR_CODE = "2498";
        public const string ERROR_DESCRIPTION_ENGLISH = "2499";
        public const string ERROR_DESCRIPTION_KHMER = "2500";
        /// <summary>
        /// The clearing mode DATA_BUNDLE names hold four-digit codes "2501" to "2505". A test that
        /// treats only values below "183" as DATA_BUNDLE numbers misses them.
        /// </summary>
        public const string BANK_CLEARING_MODE_DATA_BUNDLE = "2501";
        public const string CLEARING_MODE_DATA_BUNDLE = "2502";
        public const string CLEARING_MODE_LOCALE_DATA_BUNDLE = "2503";
        public const String CLEARING_MODE_CURRENCY_VALIDATION_DATA_BUNDLE = "2504";
        public const string CLEARING_MODE_INSTRUCTION_TYPE_DATA_BUNDLE = "2505";
        public const string CLEARING_MODE_ID = "2506";
        public const string CODE = "2507";
        public const string ALLOW_RECURRING = "2508";
        public const string ALLOW_DEFERRED = "2509";
        public const string LOCALE_ID = "2510";
        public const string LABEL = "2511";

        public const string DISCLAIMER = "2512";
        public const string CLEARING_MODE_CURRENCY = "2513";
        /// <summary>
        /// CLEARING_MODE_MIN_AMOUNT and CLEARING_MODE_MAX_AMOUNT hold "2514" and "2515". They are
        /// not limits; the amounts are not held here.
        /// </summary>
        public const string CLEARING_MODE_MIN_AMOUNT = "2514";
        public const string CLEARING_MODE_MAX_AMOUNT = "2515";
        /// <summary>
        /// This is a const holding "2517", while SELL_RATE_DISPLAY_DASHBOARD, with "2516", is a
        /// static field. The pair behaves differently: only this one can be a switch case label and
        /// is copied into callers at compile time.
        /// </summary>
        public const string BUY_RATE_DISPLAY_DASHBOARD = "2517";

        public const string CREATE_STEP = "2522";
        public const string ALLOWED_LOGIN_INPUT_SYMBOLS = "2523";
        /// <summary>
        /// The code "2524" holds no token, and AUTH_TOKEN further down holds "2565".
        /// </summary>
        public const string ESB_TOKEN = "2524";
        public const string DALNEVAN_PURPOSE_MAX_LENGTH = "2525";
        public const string LOCAL_PURPOSE_MAX_LENGTH = "2526";
        public const string INTERNATIONAL_PURPOSE_MAX_LENGTH = "2527";

        /// <summary>
        /// The FR names from here to DOCUMENT_TYPE_FR hold codes "2528" to "2535", far from their
        /// EN, KM and ZH siblings. INVOICE_FILED_NAME_LO holds "2557".
        /// </summary>
        public const String INVOICE_FILED_NAME_FR = "2528";
        public const String MERCHANT_CATEGORY_NAME_FR = "2529";
        public const String MERCHANT_NAME_FR = "2530";

        public const String FR_TC_TEXT = "2531";
        public const String FR_I_AGREE_TEXT = "2532";
        public const String DEPOSIT_PRODUCT_NAME_FR = "2533";
        public const String DEPOSIT_PRODUCT_DESCRIPTION_FR = "2534";
        public const String DOCUMENT_TYPE_FR = "2535";

        public const String TOTAL_PAID_OFF = "2536";
        public const String ERROR_DESCRIPTION_FRENCH = "2537";
        public const String ERROR_DESCRIPTION_LAO = "2538";
        /// <summary>
        /// UNMASKED_EMAIL_CHARACTERS and UNMASKED_MOBILE_CHARACTERS hold "2539" and "2540", not
        /// character counts. The masked placeholders near the top are six asterisks.
        /// </summary>
        public const String UNMASKED_EMAIL_CHARACTERS = "2539";
        public const String UNMASKED_MOBILE_CHARACTERS = "2540";
        /// <summary>
        /// Despite the name, the value is not a pattern: new Regex("2541") matches only text
        /// containing those four digits in a row. The pattern itself is not stored here.
        /// </summary>
        public const String BENEFICIARY_ACCOUNT_NUMBER_REGEX = "2541";
        public const String ALLOW_ACCOUNT_INQUIRY = "2542";
        public const String IS_KYC_STATUS_PARTIALLY_VERIFIED = "2543";
        public const String IS_KYC_STATUS_VERIFIED = "2544";
        public const String KYC_STATUS_PARTIALLY_VERIFIED_MSG = "2545";
        public const string ERROR_SOURCE = "2546";
        public const string EXTERNAL_ACCOUNT_NAME = "2547";
        public const string EXTERNAL_ACCOUNT_CURRENCY = "2548";
        public const string EXTERNAL_ACCOUNT_KYC_STATUS = "2549";

        /// <summary>
        /// Like BENEFICIARY_ACCOUNT_NUMBER_REGEX, this holds only a code, "2550". Using it directly
        /// as a pattern would match the literal digits.
        /// </summary>
        public const String SUPPORTING_DOCUMENT_FILE_NAME_REGEX = "2550";
        /// <summary>
        /// The code "2551" differs from APP_TIMEOUT_IN_MINUTES near the top, which holds its own
        /// name as text. Both names end in IN_MINUTES but use different value forms.
        /// </summary>
        public const string OTP_TIMEOUT_IN_MINUTES = "2551";
        public const string BILL_REFERENCE_NUMBER = "2552";
        public const string EXTERNAL_ERROR_SOURCE = "2553";
        public const string AUTOLOGOUT_TIME_OPTIONS = "2554";
        public const string INITIATE_REQUEST_ID = "2555";
        public const String ALLOWED_PURPOSE_INPUT_SYMBOLS = "2556";
        public const String INVOICE_FILED_NAME_LO = "2557";

        public const String WHO_SHALL_PAY = "2558";
        public const String COUNTRY_SPECIFIC_SWIFT = "2559";
        public const String BENEFICIARY_BANK_SWIFT = "2560";
        public const String BULK_INTERNATIONAL_TRANSFER_COUNT = "2561";
        public const String INDICATIVE_EXCHANGE_RATE = "2562";
        public const String RETURN_APPLICABLE_ACCOUNTS = "2562";
        public const String USER_ROLE = "2563";
        public const String MAKING_WITHOUT_AUTHENTICATION_REQUIRED = "2564";
        /// <summary>
        /// The code "2565" holds no token. It is separate from ESB_TOKEN "2524" and AUTH_TOKEN has
        /// no link to session codes such as SESSION_ID.
        /// </summary>
        public const String AUTH_TOKEN = "2565";
        public const String CORPORATE_USER_ID = "2566";
        public const String EMPLOYEE_ID = "2567";
        public const String COMPANY_NAME = "2568";
        public const String DISPLAY_NAME = "2569";
        public const String EXISTING_CUSTOMER = "2570";
        public const String MENU_SWAP_CONTRACT = "2571";
        public const String IS_USER_LINKED = "2572";
        public const String BLOCK_STATUS = "2573";

        public const String TOTAL_ESTIMATED_AMOUNT = "2574";
        public const String TOTAL_ESTIMATED_CURRENCY = "2575";
        public const string IS_USER_LOGGED = "2576";
        public const string IS_BIOMETRIC_REGISTRATION = "2577";
        public const string ACTIVATE_RESEND_CLICK = "2578";
        /// <summary>
        /// The maintenance message names hold codes "2579" to "2582", one per language suffix EN,
        /// FR, LO and KM. No message text is stored here.
        /// </summary>
        public const string SYSTEM_MAINTAINENCE_MSG_EN = "2579";
        public const string SYSTEM_MAINTAINENCE_MSG_FR = "2580";
        public const string SYSTEM_MAINTAINENCE_MSG_LO = "2581";
        public const string SYSTEM_MAINTAINENCE_MSG_KM = "2582";
        /// <summary>
        /// This is the highest value in the class, "2583". Before a new constant takes a number
        /// above it, or any unused lower one, search this file for that exact text.
        /// </summary>
        public const String IS_ONE_LOGIN_USER_REGISTERED_FOR_BIOMETRIC = "2583";
    }
}
