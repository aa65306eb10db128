/*
 * Exposes localized texts as read-only static string properties, each of which passes one fixed
 * key and the shared resourceCulture to ResourceManager.GetString and returns whatever that lookup
 * yields. No property stores or caches a value, so every read is a fresh lookup and the result
 * follows whatever resourceCulture holds at that moment. The properties never call each other and
 * need no call order; ResourceManager and resourceCulture are the only state they share. Suffixed
 * entries such as the _BFBBC or _BFBVL variants are separate keys: this code never chooses between
 * a plain key and its suffixed forms, and never falls back from one to another.
 */
namespace LorvaVel.Shared.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class BankFlexResx {
        
        /// <summary>
        /// The key literal in every getter here is spelled exactly like its property name,
        /// including case and odd spellings. Renaming the property alone keeps the lookup working.
        /// Editing only the literal breaks the link to the resource entry, and the getter then
        /// returns null.
        /// </summary>
        public static string recurring_day_23 {
            get {
                // GetString looks the key up first in the resource set for resourceCulture, then
                // in each parent culture in turn, and last in the neutral resources. When
                // resourceCulture is null, the current thread's CurrentUICulture is used in its
                // place. If no set along that chain holds the key, the result is null rather than
                // an exception.
                return ResourceManager.GetString("recurring_day_23", resourceCulture);
            }
        }
        
        /// <summary>
        /// Two reads of this property can return different text if resourceCulture changes between
        /// them. A string kept by a caller does not update when the culture changes, so text
        /// already on screen must be read again to switch language.
        /// </summary>
        public static string recurring_day_24 {
            get {
                // ResourceManager.GetString may be called from several threads at once, so
                // concurrent reads of these static getters need no locking of their own.
                return ResourceManager.GetString("recurring_day_24", resourceCulture);
            }
        }
        
        public static string recurring_day_25 {
            get {
                // The lookup throws InvalidOperationException when the entry exists but holds a
                // non-string value. It throws MissingManifestResourceException when no usable
                // resources can be found for the culture chain, including the neutral resources.
                return ResourceManager.GetString("recurring_day_25", resourceCulture);
            }
        }
        
        public static string recurring_day_26 {
            get {
                // Each getter differs from the others only in its key literal, so a new entry
                // follows this same three-line pattern with its own key.
                return ResourceManager.GetString("recurring_day_26", resourceCulture);
            }
        }
        
        public static string recurring_day_27 {
            get {
                // Within a culture's resources each key holds one value, so two properties that
                // passed the same literal would always return the same text.
                return ResourceManager.GetString("recurring_day_27", resourceCulture);
            }
        }
        
        public static string recurring_day_28 {
            get {
                // The number in these recurring_day keys is only part of a name. Nothing here
                // parses it or checks it against a calendar, so the getter for 28 returns its text
                // in every month alike.
                return ResourceManager.GetString("recurring_day_28", resourceCulture);
            }
        }
        
        public static string recurring_day_29 {
            get {
                // Members are listed alphabetically, ignoring case, comparing character by
                // character. That is why the day numbers do not run in numeric order. Placement
                // has no effect on lookup.
                return ResourceManager.GetString("recurring_day_29", resourceCulture);
            }
        }
        
        /// <summary>
        /// Worked ordering example: "recurring_day_29" and "recurring_day_3" share the prefix
        /// "recurring_day_", then '2' sorts before '3', so 29 comes first. "recurring_day_3" is a
        /// prefix of "recurring_day_30", so the shorter key comes before it.
        /// </summary>
        public static string recurring_day_3 {
            get {
                return ResourceManager.GetString("recurring_day_3", resourceCulture);
            }
        }
        
        /// <summary>
        /// Following the same character-by-character order, 30 and 31 sit after 3, and 4 through 9
        /// come after 31.
        /// </summary>
        public static string recurring_day_30 {
            get {
                return ResourceManager.GetString("recurring_day_30", resourceCulture);
            }
        }
        
        public static string recurring_day_31 {
            get {
                // The getter returns day 31 the same way in any month. Showing it only when a
                // month has 31 days is up to the code that reads it.
                return ResourceManager.GetString("recurring_day_31", resourceCulture);
            }
        }
        
        public static string recurring_day_4 {
            get {
                // Keys built by code from a day number must produce exactly "recurring_day_"
                // followed by the digits with no padding. For example, "recurring_day_04" is a
                // different key from recurring_day_4 and would come back null.
                return ResourceManager.GetString("recurring_day_4", resourceCulture);
            }
        }
        
        public static string recurring_day_5 {
            get {
                return ResourceManager.GetString("recurring_day_5", resourceCulture);
            }
        }
        
        public static string recurring_day_6 {
            get {
                return ResourceManager.GetString("recurring_day_6", resourceCulture);
            }
        }
        
        public static string recurring_day_7 {
            get {
                return ResourceManager.GetString("recurring_day_7", resourceCulture);
            }
        }
        
        public static string recurring_day_8 {
            get {
                return ResourceManager.GetString("recurring_day_8", resourceCulture);
            }
        }
        
        public static string recurring_day_9 {
            get {
                return ResourceManager.GetString("recurring_day_9", resourceCulture);
            }
        }
        
        /// <summary>
        /// Unless the ResourceManager's IgnoreCase flag is set, keys are compared case-sensitively.
        /// A lookup for "remove_recurring" in lower case would not find this upper-case entry.
        /// </summary>
        public static string REMOVE_RECURRING {
            get {
                return ResourceManager.GetString("REMOVE_RECURRING", resourceCulture);
            }
        }
        
        /// <summary>
        /// Mixed case like Rename_Template is kept as is. Under case-sensitive lookup, the
        /// underscore and both capitals must match the resource name exactly.
        /// </summary>
        public static string Rename_Template {
            get {
                return ResourceManager.GetString("Rename_Template", resourceCulture);
            }
        }
        
        public static string report_no_records_found {
            get {
                // If the current culture's resources lack this key but the neutral resources have
                // it, the neutral text is returned. A partly translated culture therefore shows
                // some strings in the neutral language instead of nulls.
                return ResourceManager.GetString("report_no_records_found", resourceCulture);
            }
        }
        
        public static string REQUEST_BANK_GUARANTEE {
            get {
                return ResourceManager.GetString("REQUEST_BANK_GUARANTEE", resourceCulture);
            }
        }
        
        public static string request_date_label {
            get {
                return ResourceManager.GetString("request_date_label", resourceCulture);
            }
        }
        
        public static string request_queue_success_msg {
            get {
                return ResourceManager.GetString("request_queue_success_msg", resourceCulture);
            }
        }
        
        public static string reset_pin {
            get {
                return ResourceManager.GetString("reset_pin", resourceCulture);
            }
        }
        
        /// <summary>
        /// The four REVERTBACK_REASON entries are independent keys. Picking which reason applies,
        /// and what OTHER leads to, happens outside these getters.
        /// </summary>
        public static string REVERTBACK_REASON_INCORRECT_AMOUNT {
            get {
                return ResourceManager.GetString("REVERTBACK_REASON_INCORRECT_AMOUNT", resourceCulture);
            }
        }
        
        public static string REVERTBACK_REASON_INCORRECT_BENEFICIARY_DETAIL {
            get {
                return ResourceManager.GetString("REVERTBACK_REASON_INCORRECT_BENEFICIARY_DETAIL", resourceCulture);
            }
        }
        
        public static string REVERTBACK_REASON_NOT_REQUIRED_NOW {
            get {
                return ResourceManager.GetString("REVERTBACK_REASON_NOT_REQUIRED_NOW", resourceCulture);
            }
        }
        
        /// <summary>
        /// REVERTBACK_REASON_OTHER is only a text lookup. Nothing here collects or attaches any
        /// free-form reason a user might type.
        /// </summary>
        public static string REVERTBACK_REASON_OTHER {
            get {
                return ResourceManager.GetString("REVERTBACK_REASON_OTHER", resourceCulture);
            }
        }
        
        public static string REVOLVING_SHORT_TERM_LOAN {
            get {
                return ResourceManager.GetString("REVOLVING_SHORT_TERM_LOAN", resourceCulture);
            }
        }
        
        public static string RFT_TRANSFER_LBL {
            get {
                return ResourceManager.GetString("RFT_TRANSFER_LBL", resourceCulture);
            }
        }
        
        public static string ROLLOVER_OPTION_INTEREST {
            get {
                return ResourceManager.GetString("ROLLOVER_OPTION_INTEREST", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key keeps the spelling PRINCIPLE in both ROLLOVER_OPTION_PRINCIPLE and
        /// ROLLOVER_OPTION_PRINCIPLE_WITH_INTEREST. Changing the spelling in the literal but not in
        /// the resource entry makes these getters return null.
        /// </summary>
        public static string ROLLOVER_OPTION_PRINCIPLE {
            get {
                return ResourceManager.GetString("ROLLOVER_OPTION_PRINCIPLE", resourceCulture);
            }
        }
        
        public static string ROLLOVER_OPTION_PRINCIPLE_WITH_INTEREST {
            get {
                // This is a separate key from ROLLOVER_OPTION_PRINCIPLE, not a concatenation of it
                // with ROLLOVER_OPTION_INTEREST, so the two texts are translated and changed
                // independently.
                return ResourceManager.GetString("ROLLOVER_OPTION_PRINCIPLE_WITH_INTEREST", resourceCulture);
            }
        }
        
        public static string ROLLOVER_OPTION_SPECIAL {
            get {
                return ResourceManager.GetString("ROLLOVER_OPTION_SPECIAL", resourceCulture);
            }
        }
        
        /// <summary>
        /// Returning this text does no device check of any kind; the getter only fetches the
        /// message.
        /// </summary>
        public static string rooted_jailbreak_device {
            get {
                return ResourceManager.GetString("rooted_jailbreak_device", resourceCulture);
            }
        }
        
        /// <summary>
        /// The roundup_prize_success group has the plain key plus four suffixed keys: BFBBC, BFBBF,
        /// BFBBS and BFBVL. Reading the plain property never yields a suffixed value. A suffixed
        /// key absent for the current culture falls back to its own neutral entry, not to the plain
        /// roundup_prize_success text.
        /// </summary>
        public static string roundup_prize_success {
            get {
                return ResourceManager.GetString("roundup_prize_success", resourceCulture);
            }
        }
        
        /// <summary>
        /// Each suffixed getter is written out separately. Choosing a suffix at run time means
        /// selecting among these properties or building the key string, which this class does not
        /// do.
        /// </summary>
        public static string roundup_prize_success_BFBBC {
            get {
                return ResourceManager.GetString("roundup_prize_success_BFBBC", resourceCulture);
            }
        }
        
        public static string roundup_prize_success_BFBBF {
            get {
                return ResourceManager.GetString("roundup_prize_success_BFBBF", resourceCulture);
            }
        }
        
        public static string roundup_prize_success_BFBBS {
            get {
                return ResourceManager.GetString("roundup_prize_success_BFBBS", resourceCulture);
            }
        }
        
        public static string roundup_prize_success_BFBVL {
            get {
                return ResourceManager.GetString("roundup_prize_success_BFBVL", resourceCulture);
            }
        }
        
        /// <summary>
        /// same_bank_transfer_authorisation_summary_message_pop_up and
        /// same_transfer_authorisation_summary below are distinct keys with no link between them,
        /// despite the shared words.
        /// </summary>
        public static string same_bank_transfer_authorisation_summary_message_pop_up {
            get {
                return ResourceManager.GetString("same_bank_transfer_authorisation_summary_message_pop_up", resourceCulture);
            }
        }
        
        public static string same_transfer_authorisation_summary {
            get {
                return ResourceManager.GetString("same_transfer_authorisation_summary", resourceCulture);
            }
        }
        
        /// <summary>
        /// Ordering example: "save_personalization_settings" sorts before "saving_account_open_msg"
        /// because at the fourth character 'e' precedes 'i'.
        /// </summary>
        public static string save_personalization_settings {
            get {
                return ResourceManager.GetString("save_personalization_settings", resourceCulture);
            }
        }
        
        public static string saving_account_open_msg {
            get {
                return ResourceManager.GetString("saving_account_open_msg", resourceCulture);
            }
        }
        
        /// <summary>
        /// savings and saving_account_open_msg share a stem but are separate entries; one does not
        /// supply the other's text.
        /// </summary>
        public static string savings {
            get {
                return ResourceManager.GetString("savings", resourceCulture);
            }
        }
        
        /// <summary>
        /// The SCHEDULE_PAYMENT_STATUS_ keys end in capitalized words such as All and Authorised. A
        /// key assembled by appending a status name must use that exact case under case-sensitive
        /// lookup.
        /// </summary>
        public static string SCHEDULE_PAYMENT_STATUS_All {
            get {
                return ResourceManager.GetString("SCHEDULE_PAYMENT_STATUS_All", resourceCulture);
            }
        }
        
        public static string SCHEDULE_PAYMENT_STATUS_Authorised {
            get {
                return ResourceManager.GetString("SCHEDULE_PAYMENT_STATUS_Authorised", resourceCulture);
            }
        }
        
        public static string SCHEDULE_PAYMENT_STATUS_Cancelled {
            get {
                return ResourceManager.GetString("SCHEDULE_PAYMENT_STATUS_Cancelled", resourceCulture);
            }
        }
        
        public static string SCHEDULE_PAYMENT_STATUS_Completed {
            get {
                return ResourceManager.GetString("SCHEDULE_PAYMENT_STATUS_Completed", resourceCulture);
            }
        }
        
        public static string SCHEDULE_PAYMENT_STATUS_Expired {
            get {
                return ResourceManager.GetString("SCHEDULE_PAYMENT_STATUS_Expired", resourceCulture);
            }
        }
        
        public static string SCHEDULE_PAYMENT_TYPE_All {
            get {
                return ResourceManager.GetString("SCHEDULE_PAYMENT_TYPE_All", resourceCulture);
            }
        }
        
        /// <summary>
        /// SCHEDULE_PAYMENT_TYPE_All, _Payment, _Payroll and _Transfer use capitalized words, but
        /// the recurring type is spelled all upper case. Code that builds "SCHEDULE_PAYMENT_TYPE_"
        /// plus "Recurring" would miss it under case-sensitive lookup.
        /// </summary>
        public static string SCHEDULE_PAYMENT_TYPE_Payment {
            get {
                return ResourceManager.GetString("SCHEDULE_PAYMENT_TYPE_Payment", resourceCulture);
            }
        }
        
        public static string SCHEDULE_PAYMENT_TYPE_Payroll {
            get {
                return ResourceManager.GetString("SCHEDULE_PAYMENT_TYPE_Payroll", resourceCulture);
            }
        }
        
        /// <summary>
        /// This all-caps suffix is the exact spelling GetString needs for this entry, so
        /// "RECURRING" must not be normalized to match its neighbours.
        /// </summary>
        public static string SCHEDULE_PAYMENT_TYPE_RECURRING {
            get {
                return ResourceManager.GetString("SCHEDULE_PAYMENT_TYPE_RECURRING", resourceCulture);
            }
        }
        
        public static string SCHEDULE_PAYMENT_TYPE_Transfer {
            get {
                return ResourceManager.GetString("SCHEDULE_PAYMENT_TYPE_Transfer", resourceCulture);
            }
        }
        
        /// <summary>
        /// Ordering example: "SCHEDULE_PAYMENT_TYPE_Transfer" sorts before
        /// "scheduled_transactions_no_instructions_found" because, ignoring case, '_' precedes 'd'
        /// after the shared "schedule".
        /// </summary>
        public static string scheduled_transactions_no_instructions_found {
            get {
                return ResourceManager.GetString("scheduled_transactions_no_instructions_found", resourceCulture);
            }
        }
        
        public static string search {
            get {
                return ResourceManager.GetString("search", resourceCulture);
            }
        }
        
        /// <summary>
        /// Like every getter here, this returns the stored text as is. Any placeholders it may hold
        /// are left unfilled, and formatting them is the caller's step.
        /// </summary>
        public static string security_tips {
            get {
                return ResourceManager.GetString("security_tips", resourceCulture);
            }
        }
        
        public static string select_auto_logout_option {
            get {
                return ResourceManager.GetString("select_auto_logout_option", resourceCulture);
            }
        }
        
        /// <summary>
        /// select_bank_name and select_beneficiary_bank are independent keys, so changing one
        /// translation leaves the other as it was.
        /// </summary>
        public static string select_bank_name {
            get {
                return ResourceManager.GetString("select_bank_name", resourceCulture);
            }
        }
        
        public static string select_beneficiary {
            get {
                return ResourceManager.GetString("select_beneficiary", resourceCulture);
            }
        }
        
        /// <summary>
        /// Ordering example: "select_beneficiary" is a prefix of "select_beneficiary_bank", so the
        /// shorter key sorts first.
        /// </summary>
        public static string select_beneficiary_bank {
            get {
                return ResourceManager.GetString("select_beneficiary_bank", resourceCulture);
            }
        }
        
        public static string Send_Debit_Advice_Ck {
            get {
                return ResourceManager.GetString("Send_Debit_Advice_Ck", resourceCulture);
            }
        }
        
        /// <summary>
        /// server_not_found and service_provider_not_found are separate entries, and each lookup is
        /// made only when its property is read.
        /// </summary>
        public static string server_not_found {
            get {
                return ResourceManager.GetString("server_not_found", resourceCulture);
            }
        }
        
        public static string service_label {
            get {
                return ResourceManager.GetString("service_label", resourceCulture);
            }
        }
        
        public static string service_provider_not_found {
            get {
                return ResourceManager.GetString("service_provider_not_found", resourceCulture);
            }
        }
        
        /// <summary>
        /// Ordering example: "service_provider_not_found" precedes
        /// "servicerequest_branch_queue_request" because '_' sorts before 'r' after "service".
        /// "servicerequest" precedes "SERVICES_NOT_AVAILABLE" because 'r' sorts before 's'.
        /// </summary>
        public static string servicerequest_branch_queue_request {
            get {
                return ResourceManager.GetString("servicerequest_branch_queue_request", resourceCulture);
            }
        }
        
        public static string SERVICES_NOT_AVAILABLE {
            get {
                return ResourceManager.GetString("SERVICES_NOT_AVAILABLE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The getter only returns text. It holds no session state and does not itself detect
        /// expiry.
        /// </summary>
        public static string session_expired_msg {
            get {
                return ResourceManager.GetString("session_expired_msg", resourceCulture);
            }
        }
        
        public static string set_as_main_account_success {
            get {
                return ResourceManager.GetString("set_as_main_account_success", resourceCulture);
            }
        }
        
        public static string SETTLE_REVOLVING_SHORT_TERM_LOAN {
            get {
                return ResourceManager.GetString("SETTLE_REVOLVING_SHORT_TERM_LOAN", resourceCulture);
            }
        }
        
        public static string SETTLE_TRUST_RECEIPT {
            get {
                return ResourceManager.GetString("SETTLE_TRUST_RECEIPT", resourceCulture);
            }
        }
        
        /// <summary>
        /// The _colon part of this name is kept as it stands. This getter adds and removes no
        /// punctuation, so any colon comes only from the stored value.
        /// </summary>
        public static string settlement_account_number_colon {
            get {
                return ResourceManager.GetString("settlement_account_number_colon", resourceCulture);
            }
        }
        
        /// <summary>
        /// The SETUP_ORDINARY_BENEFICIARY group has suffixes BFBBF, BFBBS, BFBCI, BFBFL and BFBVL.
        /// There is no plain _BFBBC form; its nearest entry is
        /// SETUP_ORDINARY_BENEFICIARY_SAME_BANK_BFBBC, a different key. A key built from
        /// "SETUP_ORDINARY_BENEFICIARY_" plus "BFBBC" would therefore look up a name that none of
        /// these properties uses.
        /// </summary>
        public static string SETUP_ORDINARY_BENEFICIARY {
            get {
                return ResourceManager.GetString("SETUP_ORDINARY_BENEFICIARY", resourceCulture);
            }
        }
        
        public static string SETUP_ORDINARY_BENEFICIARY_BFBBF {
            get {
                return ResourceManager.GetString("SETUP_ORDINARY_BENEFICIARY_BFBBF", resourceCulture);
            }
        }
        
        public static string SETUP_ORDINARY_BENEFICIARY_BFBBS {
            get {
                return ResourceManager.GetString("SETUP_ORDINARY_BENEFICIARY_BFBBS", resourceCulture);
            }
        }
        
        /// <summary>
        /// BFBCI and BFBFL appear as suffixes only in this group among the entries listed here.
        /// Code that handles one fixed list of suffixes for every group must allow for that.
        /// </summary>
        public static string SETUP_ORDINARY_BENEFICIARY_BFBCI {
            get {
                return ResourceManager.GetString("SETUP_ORDINARY_BENEFICIARY_BFBCI", resourceCulture);
            }
        }
        
        public static string SETUP_ORDINARY_BENEFICIARY_BFBFL {
            get {
                return ResourceManager.GetString("SETUP_ORDINARY_BENEFICIARY_BFBFL", resourceCulture);
            }
        }
        
        public static string SETUP_ORDINARY_BENEFICIARY_BFBVL {
            get {
                return ResourceManager.GetString("SETUP_ORDINARY_BENEFICIARY_BFBVL", resourceCulture);
            }
        }
        
        /// <summary>
        /// The extra SAME_BANK part sits before the suffix. Key order is therefore
        /// SETUP_ORDINARY_BENEFICIARY, then SAME_BANK, then BFBBC, and that whole string is what
        /// GetString receives.
        /// </summary>
        public static string SETUP_ORDINARY_BENEFICIARY_SAME_BANK_BFBBC {
            get {
                return ResourceManager.GetString("SETUP_ORDINARY_BENEFICIARY_SAME_BANK_BFBBC", resourceCulture);
            }
        }
        
        public static string SETUP_OVERSEAS_BENEFICIARY {
            get {
                return ResourceManager.GetString("SETUP_OVERSEAS_BENEFICIARY", resourceCulture);
            }
        }
        
        public static string SFN_FOR_ALL_INSTRUCTION_TYPE {
            get {
                return ResourceManager.GetString("SFN_FOR_ALL_INSTRUCTION_TYPE", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key keeps the spelling PROCESED, here and in SFN_PROCESED_FOR_ALL_INSTRUCTION_TYPE.
        /// The literal must keep matching the resource name, or the read returns null.
        /// </summary>
        public static string SFN_PROCESED {
            get {
                return ResourceManager.GetString("SFN_PROCESED", resourceCulture);
            }
        }
        
        /// <summary>
        /// Ordering example: "SFN_PROCESED" is a prefix of "SFN_PROCESED_FOR_ALL_INSTRUCTION_TYPE",
        /// so it sorts first. "SFN_FOR_ALL_INSTRUCTION_TYPE" precedes both because 'F' comes before
        /// 'P'.
        /// </summary>
        public static string SFN_PROCESED_FOR_ALL_INSTRUCTION_TYPE {
            get {
                return ResourceManager.GetString("SFN_PROCESED_FOR_ALL_INSTRUCTION_TYPE", resourceCulture);
            }
        }
        
        public static string SFN_SUCCESS {
            get {
                return ResourceManager.GetString("SFN_SUCCESS", resourceCulture);
            }
        }
        
        /// <summary>
        /// SFN_SUCCESS_ABA is its own entry. A missing translation falls back to the neutral value
        /// of this same key, never to SFN_SUCCESS.
        /// </summary>
        public static string SFN_SUCCESS_ABA {
            get {
                return ResourceManager.GetString("SFN_SUCCESS_ABA", resourceCulture);
            }
        }
        
        public static string SFN_WAITING {
            get {
                return ResourceManager.GetString("SFN_WAITING", resourceCulture);
            }
        }
        
        public static string SFR_SUCCESS {
            get {
                return ResourceManager.GetString("SFR_SUCCESS", resourceCulture);
            }
        }
        
        public static string SFR_WAITING {
            get {
                return ResourceManager.GetString("SFR_WAITING", resourceCulture);
            }
        }
        
        /// <summary>
        /// SIMFN_SUCCESS differs from SFN_SUCCESS and SNFN_SUCCESS only by letters in the prefix.
        /// Each is a distinct key, so a typo in the prefix reaches a different entry or none.
        /// </summary>
        public static string SIMFN_SUCCESS {
            get {
                return ResourceManager.GetString("SIMFN_SUCCESS", resourceCulture);
            }
        }
        
        public static string SNFN_BEN_SUCCESS {
            get {
                return ResourceManager.GetString("SNFN_BEN_SUCCESS", resourceCulture);
            }
        }
        
        public static string SNFN_BEN_WAITING {
            get {
                return ResourceManager.GetString("SNFN_BEN_WAITING", resourceCulture);
            }
        }
        
        public static string SNFN_PROCESSED {
            get {
                return ResourceManager.GetString("SNFN_PROCESSED", resourceCulture);
            }
        }
        
        /// <summary>
        /// The _APPLY_FOR_LOAN entries exist for SNFN_PROCESSED, SNFN_SUCCESS and SNFR_SUCCESS
        /// only. Note also that SNFN_PROCESSED uses the double-S spelling while SFN_PROCESED does
        /// not.
        /// </summary>
        public static string SNFN_PROCESSED_APPLY_FOR_LOAN {
            get {
                return ResourceManager.GetString("SNFN_PROCESSED_APPLY_FOR_LOAN", resourceCulture);
            }
        }
        
        public static string SNFN_SUCCESS {
            get {
                return ResourceManager.GetString("SNFN_SUCCESS", resourceCulture);
            }
        }
        
        public static string SNFN_SUCCESS_APPLY_FOR_LOAN {
            get {
                return ResourceManager.GetString("SNFN_SUCCESS_APPLY_FOR_LOAN", resourceCulture);
            }
        }
        
        public static string SNFN_WAITING {
            get {
                return ResourceManager.GetString("SNFN_WAITING", resourceCulture);
            }
        }
        
        /// <summary>
        /// The SNFR and SFR keys keep the same SUCCESS and WAITING endings as their SNFN and SFN
        /// counterparts, but each text is stored and translated on its own.
        /// </summary>
        public static string SNFR_SUCCESS {
            get {
                return ResourceManager.GetString("SNFR_SUCCESS", resourceCulture);
            }
        }
        
        public static string SNFR_SUCCESS_APPLY_FOR_LOAN {
            get {
                return ResourceManager.GetString("SNFR_SUCCESS_APPLY_FOR_LOAN", resourceCulture);
            }
        }
        
        public static string SNFR_WAITING {
            get {
                return ResourceManager.GetString("SNFR_WAITING", resourceCulture);
            }
        }
        
        /// <summary>
        /// A missing key yields null, not this generic text. Nothing here substitutes one entry for
        /// another.
        /// </summary>
        public static string something_went_wrong {
            get {
                return ResourceManager.GetString("something_went_wrong", resourceCulture);
            }
        }
        
        public static string source_acct {
            get {
                return ResourceManager.GetString("source_acct", resourceCulture);
            }
        }
        
        /// <summary>
        /// source_acct and source_acct_without_colon are looked up separately. Neither getter
        /// strips or adds characters, so the two texts differ only as stored.
        /// </summary>
        public static string source_acct_without_colon {
            get {
                return ResourceManager.GetString("source_acct_without_colon", resourceCulture);
            }
        }
        
        /// <summary>
        /// The getter supplies the message text only. It does not compare any source and
        /// destination values.
        /// </summary>
        public static string source_and_destination_cannot_be_same {
            get {
                return ResourceManager.GetString("source_and_destination_cannot_be_same", resourceCulture);
            }
        }
        
        public static string standard_indicative_rate {
            get {
                return ResourceManager.GetString("standard_indicative_rate", resourceCulture);
            }
        }
        
        /// <summary>
        /// Ordering example: "STANDBY_LETTER_OF_CREDIT" precedes
        /// "standingorder_Deleted_information" because, ignoring case, 'b' comes before 'i' after
        /// "stand".
        /// </summary>
        public static string STANDBY_LETTER_OF_CREDIT {
            get {
                return ResourceManager.GetString("STANDBY_LETTER_OF_CREDIT", resourceCulture);
            }
        }
        
        public static string standingorder_Deleted_information {
            get {
                return ResourceManager.GetString("standingorder_Deleted_information", resourceCulture);
            }
        }
        
        public static string standingorder_Not_Deleted_information {
            get {
                return ResourceManager.GetString("standingorder_Not_Deleted_information", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key keeps the spelling comparision. Returning this message does not compare any
        /// start and end dates.
        /// </summary>
        public static string startdt_enddt_comparision_error {
            get {
                return ResourceManager.GetString("startdt_enddt_comparision_error", resourceCulture);
            }
        }
        
        /// <summary>
        /// status_0 through status_3 are four separate keys whose digit is only text in the name. A
        /// caller turning a number into a key must produce exactly "status_" plus the digits.
        /// </summary>
        public static string status_0 {
            get {
                return ResourceManager.GetString("status_0", resourceCulture);
            }
        }
        
        public static string status_1 {
            get {
                return ResourceManager.GetString("status_1", resourceCulture);
            }
        }
        
        public static string status_2 {
            get {
                return ResourceManager.GetString("status_2", resourceCulture);
            }
        }
        
        public static string status_3 {
            get {
                return ResourceManager.GetString("status_3", resourceCulture);
            }
        }
        
        /// <summary>
        /// The word-based status keys are independent of the numbered status_0 to status_3 keys.
        /// Reading one never yields another's text.
        /// </summary>
        public static string status_active {
            get {
                return ResourceManager.GetString("status_active", resourceCulture);
            }
        }
        
        public static string status_authorised {
            get {
                return ResourceManager.GetString("status_authorised", resourceCulture);
            }
        }
        
        public static string status_authorizationinprocess {
            get {
                return ResourceManager.GetString("status_authorizationinprocess", resourceCulture);
            }
        }
        
        /// <summary>
        /// Lower-case run-together names such as status_awaitingfriendacceptance have no
        /// separators, so a key built from a status word must join the words the same way, with no
        /// underscores inside.
        /// </summary>
        public static string status_awaitingfriendacceptance {
            get {
                return ResourceManager.GetString("status_awaitingfriendacceptance", resourceCulture);
            }
        }
        
        public static string status_awaitingotp {
            get {
                return ResourceManager.GetString("status_awaitingotp", resourceCulture);
            }
        }
        
        public static string status_cancelled {
            get {
                return ResourceManager.GetString("status_cancelled", resourceCulture);
            }
        }
        
        public static string status_completed {
            get {
                return ResourceManager.GetString("status_completed", resourceCulture);
            }
        }
        
        public static string status_deleted {
            get {
                return ResourceManager.GetString("status_deleted", resourceCulture);
            }
        }
        
        public static string status_expired {
            get {
                return ResourceManager.GetString("status_expired", resourceCulture);
            }
        }
        
        public static string status_inprocess {
            get {
                return ResourceManager.GetString("status_inprocess", resourceCulture);
            }
        }
        
        public static string status_processed {
            get {
                return ResourceManager.GetString("status_processed", resourceCulture);
            }
        }
        
        public static string status_rejected {
            get {
                return ResourceManager.GetString("status_rejected", resourceCulture);
            }
        }
        
        /// <summary>
        /// The abs and bol endings are kept exactly as they stand in the key; they are separate
        /// entries from status_rejected.
        /// </summary>
        public static string status_rejectedbyabs {
            get {
                return ResourceManager.GetString("status_rejectedbyabs", resourceCulture);
            }
        }
        
        public static string status_rejectedbybol {
            get {
                return ResourceManager.GetString("status_rejectedbybol", resourceCulture);
            }
        }
        
        public static string status_saved {
            get {
                return ResourceManager.GetString("status_saved", resourceCulture);
            }
        }
        
        public static string status_scheduled {
            get {
                return ResourceManager.GetString("status_scheduled", resourceCulture);
            }
        }
        
        public static string status_stopped {
            get {
                return ResourceManager.GetString("status_stopped", resourceCulture);
            }
        }
        
        /// <summary>
        /// Status_SystemStopped starts with a capital S while status_stopped is all lower case.
        /// Under case-sensitive lookup, a key built with the "status_" prefix would not reach this
        /// entry.
        /// </summary>
        public static string Status_SystemStopped {
            get {
                return ResourceManager.GetString("Status_SystemStopped", resourceCulture);
            }
        }
        
        /// <summary>
        /// Ordering example: "Status_SystemStopped" precedes "STOP_CHEQUE_REQUEST" because 'a'
        /// comes before 'o' after "st", ignoring case.
        /// </summary>
        public static string STOP_CHEQUE_REQUEST {
            get {
                return ResourceManager.GetString("STOP_CHEQUE_REQUEST", resourceCulture);
            }
        }
        
        public static string stop_reason {
            get {
                return ResourceManager.GetString("stop_reason", resourceCulture);
            }
        }
        
        public static string stop_recurring_confirm_msg {
            get {
                return ResourceManager.GetString("stop_recurring_confirm_msg", resourceCulture);
            }
        }
        
        public static string storage_access_permission_required {
            get {
                return ResourceManager.GetString("storage_access_permission_required", resourceCulture);
            }
        }
        
        /// <summary>
        /// The key keeps the spelling suppported, with three p's. A literal spelled with two would
        /// look up a different name and return null.
        /// </summary>
        public static string suppported_file_format_colon {
            get {
                return ResourceManager.GetString("suppported_file_format_colon", resourceCulture);
            }
        }
        
        /// <summary>
        /// The getter returns text only; it performs no check of any system state.
        /// </summary>
        public static string system_under_maintenance {
            get {
                return ResourceManager.GetString("system_under_maintenance", resourceCulture);
            }
        }
        
        /// <summary>
        /// The colour entries are read through GetString like the names, so any colour they carry
        /// comes back as a string. Parsing it is left to the caller.
        /// </summary>
        public static string Tag_color_template_dalnevan {
            get {
                return ResourceManager.GetString("Tag_color_template_dalnevan", resourceCulture);
            }
        }
        
        public static string Tag_color_template_Overseas {
            get {
                return ResourceManager.GetString("Tag_color_template_Overseas", resourceCulture);
            }
        }
        
        /// <summary>
        /// Tag_name_template_dalnevan is the plain form; the suffixed names that follow it are
        /// separate keys.
        /// </summary>
        public static string Tag_name_template_dalnevan {
            get {
                return ResourceManager.GetString("Tag_name_template_dalnevan", resourceCulture);
            }
        }
        
        /// <summary>
        /// The Tag_name_template_dalnevan_* entries do not fall back to Tag_name_template_dalnevan. There
        /// is one colour entry for dalnevan and none per suffix, so every suffixed name shares
        /// Tag_color_template_dalnevan.
        /// </summary>
        public static string Tag_name_template_dalnevan_BFBBC {
            get {
                // The dalnevan name group listed here has the suffixes BFBBC, BFBBF, BFBBS and
                // BFBVL, the same four used by roundup_prize_success.
                return ResourceManager.GetString("Tag_name_template_dalnevan_BFBBC", resourceCulture);
            }
        }
        
        public static string Tag_name_template_dalnevan_BFBBF {
            get {
                return ResourceManager.GetString("Tag_name_template_dalnevan_BFBBF", resourceCulture);
            }
        }
        
        public static string Tag_name_template_dalnevan_BFBBS {
            get {
                return ResourceManager.GetString("Tag_name_template_dalnevan_BFBBS", resourceCulture);
            }
        }
        
        public static string Tag_name_template_dalnevan_BFBVL {
            get {
                return ResourceManager.GetString("Tag_name_template_dalnevan_BFBVL", resourceCulture);
            }
        }
        
        /// <summary>
        /// Domestic and IAT have name entries only, while Overseas has both a name and a
        /// Tag_color_template_Overseas entry alongside the dalnevan colour.
        /// </summary>
        public static string Tag_name_template_Domestic {
            get {
                return ResourceManager.GetString("Tag_name_template_Domestic", resourceCulture);
            }
        }
        
        public static string Tag_name_template_IAT {
            get {
                return ResourceManager.GetString("Tag_name_template_IAT", resourceCulture);
            }
        }
        
        public static string Tag_name_template_Overseas {
            get {
                return ResourceManager.GetString("Tag_name_template_Overseas", resourceCulture);
            }
        }
        
        /// <summary>
        /// The template_*_information keys mix case, as in Created and renamed. Each literal must
        /// keep that exact case under case-sensitive lookup.
        /// </summary>
        public static string template_Created_information {
            get {
                return ResourceManager.GetString("template_Created_information", resourceCulture);
            }
        }
        
        public static string template_Deleted_information {
            get {
                return ResourceManager.GetString("template_Deleted_information", resourceCulture);
            }
        }
        
        public static string template_name_label {
            get {
                return ResourceManager.GetString("template_name_label", resourceCulture);
            }
        }
        
        public static string template_renamed_information {
            get {
                return ResourceManager.GetString("template_renamed_information", resourceCulture);
            }
        }
        
        public static string template_Updated_information {
            get {
                return ResourceManager.GetString("template_Updated_information", resourceCulture);
            }
        }
        
        /// <summary>
        /// availabledaily is run together in this key, and the getter returns the text without
        /// inserting any limit amount.
        /// </summary>
        public static string text_availabledaily_limit_colon {
            get {
                return ResourceManager.GetString("text_availabledaily_limit_colon", resourceCulture);
            }
        }
        
        /// <summary>
        /// The numbering of text_FAQ_ans_N matches that of text_FAQ_q_N, but nothing here links an
        /// answer to its question. Pairing is done by whoever reads them.
        /// </summary>
        public static string text_FAQ_ans_1 {
            get {
                return ResourceManager.GetString("text_FAQ_ans_1", resourceCulture);
            }
        }
        
        public static string text_FAQ_ans_2 {
            get {
                return ResourceManager.GetString("text_FAQ_ans_2", resourceCulture);
            }
        }
        
        /// <summary>
        /// Answers 2, 7 and 9 have suffixed variants BFBBC, BFBBF, BFBBS and BFBVL, while every
        /// question key listed has no suffix. A suffixed answer is therefore shown under the same
        /// unsuffixed question.
        /// </summary>
        public static string text_FAQ_ans_2_BFBBC {
            get {
                return ResourceManager.GetString("text_FAQ_ans_2_BFBBC", resourceCulture);
            }
        }
        
        public static string text_FAQ_ans_2_BFBBF {
            get {
                return ResourceManager.GetString("text_FAQ_ans_2_BFBBF", resourceCulture);
            }
        }
        
        public static string text_FAQ_ans_2_BFBBS {
            get {
                return ResourceManager.GetString("text_FAQ_ans_2_BFBBS", resourceCulture);
            }
        }
        
        public static string text_FAQ_ans_2_BFBVL {
            get {
                return ResourceManager.GetString("text_FAQ_ans_2_BFBVL", resourceCulture);
            }
        }
        
        public static string text_FAQ_ans_3 {
            get {
                return ResourceManager.GetString("text_FAQ_ans_3", resourceCulture);
            }
        }
        
        public static string text_FAQ_ans_4 {
            get {
                return ResourceManager.GetString("text_FAQ_ans_4", resourceCulture);
            }
        }
        
        public static string text_FAQ_ans_5 {
            get {
                return ResourceManager.GetString("text_FAQ_ans_5", resourceCulture);
            }
        }
        
        public static string text_FAQ_ans_6 {
            get {
                return ResourceManager.GetString("text_FAQ_ans_6", resourceCulture);
            }
        }
        
        /// <summary>
        /// Reading text_FAQ_ans_7 never returns a suffixed variant. Choosing text_FAQ_ans_7_BFBBS
        /// or another suffix must be done explicitly by the caller.
        /// </summary>
        public static string text_FAQ_ans_7 {
            get {
                return ResourceManager.GetString("text_FAQ_ans_7", resourceCulture);
            }
        }
        
        public static string text_FAQ_ans_7_BFBBC {
            get {
                return ResourceManager.GetString("text_FAQ_ans_7_BFBBC", resourceCulture);
            }
        }
        
        public static string text_FAQ_ans_7_BFBBF {
            get {
                return ResourceManager.GetString("text_FAQ_ans_7_BFBBF", resourceCulture);
            }
        }
        
        public static string text_FAQ_ans_7_BFBBS {
            get {
                return ResourceManager.GetString("text_FAQ_ans_7_BFBBS", resourceCulture);
            }
        }
        
        public static string text_FAQ_ans_7_BFBVL {
            get {
                return ResourceManager.GetString("text_FAQ_ans_7_BFBVL", resourceCulture);
            }
        }
        
        public static string text_FAQ_ans_8 {
            get {
                return ResourceManager.GetString("text_FAQ_ans_8", resourceCulture);
            }
        }
        
        /// <summary>
        /// Answer 9 has the same four suffixes as answers 2 and 7, and each suffixed value falls
        /// back only to its own neutral entry.
        /// </summary>
        public static string text_FAQ_ans_9 {
            get {
                return ResourceManager.GetString("text_FAQ_ans_9", resourceCulture);
            }
        }
        
        public static string text_FAQ_ans_9_BFBBC {
            get {
                return ResourceManager.GetString("text_FAQ_ans_9_BFBBC", resourceCulture);
            }
        }
        
        public static string text_FAQ_ans_9_BFBBF {
            get {
                return ResourceManager.GetString("text_FAQ_ans_9_BFBBF", resourceCulture);
            }
        }
        
        public static string text_FAQ_ans_9_BFBBS {
            get {
                return ResourceManager.GetString("text_FAQ_ans_9_BFBBS", resourceCulture);
            }
        }
        
        public static string text_FAQ_ans_9_BFBVL {
            get {
                return ResourceManager.GetString("text_FAQ_ans_9_BFBVL", resourceCulture);
            }
        }
        
        /// <summary>
        /// Question keys run text_FAQ_q_1 through text_FAQ_q_9 with no suffixed forms among them.
        /// </summary>
        public static string text_FAQ_q_1 {
            get {
                return ResourceManager.GetString("text_FAQ_q_1", resourceCulture);
            }
        }
        
        public static string text_FAQ_q_2 {
            get {
                return ResourceManager.GetString("text_FAQ_q_2", resourceCulture);
            }
        }
        
        public static string text_FAQ_q_3 {
            get {
                return ResourceManager.GetString("text_FAQ_q_3", resourceCulture);
            }
        }
        
        public static string text_FAQ_q_4 {
            get {
                return ResourceManager.GetString("text_FAQ_q_4", resourceCulture);
            }
        }
        
        public static string text_FAQ_q_5 {
            get {
                return ResourceManager.GetString("text_FAQ_q_5", resourceCulture);
            }
        }
        
        public static string text_FAQ_q_6 {
            get {
                return ResourceManager.GetString("text_FAQ_q_6", resourceCulture);
            }
        }
        
        public static string text_FAQ_q_7 {
            get {
                return ResourceManager.GetString("text_FAQ_q_7", resourceCulture);
            }
        }
        
        public static string text_FAQ_q_8 {
            get {
                return ResourceManager.GetString("text_FAQ_q_8", resourceCulture);
            }
        }
        
        public static string text_FAQ_q_9 {
            get {
                return ResourceManager.GetString("text_FAQ_q_9", resourceCulture);
            }
        }
        
        /// <summary>
        /// text_FD_prod_list and text_FD_prod_list_02 are unrelated keys as far as this code goes.
        /// The second is not built from the first.
        /// </summary>
        public static string text_FD_prod_list {
            get {
                return ResourceManager.GetString("text_FD_prod_list", resourceCulture);
            }
        }
        
        public static string text_FD_prod_list_02 {
            get {
                return ResourceManager.GetString("text_FD_prod_list_02", resourceCulture);
            }
        }
        
        public static string text_onboarding {
            get {
                return ResourceManager.GetString("text_onboarding", resourceCulture);
            }
        }
        
        public static string text_simcard {
            get {
                return ResourceManager.GetString("text_simcard", resourceCulture);
            }
        }
        
        /// <summary>
        /// Heading keys use h and paragraph keys use p, each numbered in its own series. Nothing
        /// here ties a heading number to a paragraph number.
        /// </summary>
        public static string text_terms_and_conditions_h1 {
            get {
                return ResourceManager.GetString("text_terms_and_conditions_h1", resourceCulture);
            }
        }
        
        public static string text_terms_and_conditions_h3 {
            get {
                return ResourceManager.GetString("text_terms_and_conditions_h3", resourceCulture);
            }
        }
        
        public static string text_terms_and_conditions_h4 {
            get {
                return ResourceManager.GetString("text_terms_and_conditions_h4", resourceCulture);
            }
        }
        
        public static string text_terms_and_conditions_h5 {
            get {
                return ResourceManager.GetString("text_terms_and_conditions_h5", resourceCulture);
            }
        }
        
        public static string text_terms_and_conditions_h6 {
            get {
                return ResourceManager.GetString("text_terms_and_conditions_h6", resourceCulture);
            }
        }
        
        public static string text_terms_and_conditions_p1 {
            get {
                return ResourceManager.GetString("text_terms_and_conditions_p1", resourceCulture);
            }
        }
        
        public static string text_terms_and_conditions_p2 {
            get {
                return ResourceManager.GetString("text_terms_and_conditions_p2", resourceCulture);
            }
        }
        
        public static string text_terms_and_conditions_p3 {
            get {
                return ResourceManager.GetString("text_terms_and_conditions_p3", resourceCulture);
            }
        }
        
        public static string text_terms_and_conditions_p4 {
            get {
                return ResourceManager.GetString("text_terms_and_conditions_p4", resourceCulture);
            }
        }
        
        /// <summary>
        /// Only paragraph p4 has suffixed variants, with the same four suffixes as the FAQ answers.
        /// The other paragraphs are read from a single key each.
        /// </summary>
        public static string text_terms_and_conditions_p4_BFBBC {
            get {
                return ResourceManager.GetString("text_terms_and_conditions_p4_BFBBC", resourceCulture);
            }
        }
        
        public static string text_terms_and_conditions_p4_BFBBF {
            get {
                return ResourceManager.GetString("text_terms_and_conditions_p4_BFBBF", resourceCulture);
            }
        }
        
        public static string text_terms_and_conditions_p4_BFBBS {
            get {
                return ResourceManager.GetString("text_terms_and_conditions_p4_BFBBS", resourceCulture);
            }
        }
        
        public static string text_terms_and_conditions_p4_BFBVL {
            get {
                return ResourceManager.GetString("text_terms_and_conditions_p4_BFBVL", resourceCulture);
            }
        }
        
        public static string text_terms_and_conditions_p5 {
            get {
                return ResourceManager.GetString("text_terms_and_conditions_p5", resourceCulture);
            }
        }
        
        public static string text_terms_and_conditions_p6 {
            get {
                return ResourceManager.GetString("text_terms_and_conditions_p6", resourceCulture);
            }
        }
        
        public static string text_top_of_your_finance {
            get {
                return ResourceManager.GetString("text_top_of_your_finance", resourceCulture);
            }
        }
        
        /// <summary>
        /// The symbol is read from resources, not from NumberFormatInfo.CurrencySymbol. It follows
        /// resourceCulture rather than whatever culture formats the numbers.
        /// </summary>
        public static string THB_CURRENCY_SYMBOL {
            get {
                return ResourceManager.GetString("THB_CURRENCY_SYMBOL", resourceCulture);
            }
        }
        
        public static string to_bakong_ewallet {
            get {
                return ResourceManager.GetString("to_bakong_ewallet", resourceCulture);
            }
        }
        
        /// <summary>
        /// top_up_invalid_phone_number, topup_favorite_phone_number_validation_msg and
        /// topUp_msg_invalid_number spell the top-up prefix three ways. Each literal must be kept
        /// exactly as written.
        /// </summary>
        public static string top_up_invalid_phone_number {
            get {
                return ResourceManager.GetString("top_up_invalid_phone_number", resourceCulture);
            }
        }
        
        /// <summary>
        /// Ordering example: "top_up_invalid_phone_number" precedes
        /// "topup_favorite_phone_number_validation_msg" because '_' comes before 'u' after "top".
        /// </summary>
        public static string topup_favorite_phone_number_validation_msg {
            get {
                return ResourceManager.GetString("topup_favorite_phone_number_validation_msg", resourceCulture);
            }
        }
        
        public static string topUp_msg_invalid_number {
            // None of these getters checks a phone number. They return only the stored message, or
            // null when no culture in the fallback chain has the key.
            get {
                return ResourceManager.GetString("topUp_msg_invalid_number", resourceCulture);
            }
        }
    }
}
