namespace LorvaVel.Shared.Resources {
    public partial class BankFlexResx {
        

        public static string label_for_new_customer_dalnevan_ID {
            get {
                return ResourceManager.GetString("label_for_new_customer_dalnevan_ID", resourceCulture);
            }
        }
        
        public static string label_for_new_customer_dalnevan_ID_BFBBC {
            get {
                return ResourceManager.GetString("label_for_new_customer_dalnevan_ID_BFBBC", resourceCulture);
            }
        }
        
        public static string label_for_new_customer_dalnevan_ID_BFBBF {
            get {
                return ResourceManager.GetString("label_for_new_customer_dalnevan_ID_BFBBF", resourceCulture);
            }
        }
        
        public static string label_for_new_customer_dalnevan_ID_BFBBS {
            get {
                return ResourceManager.GetString("label_for_new_customer_dalnevan_ID_BFBBS", resourceCulture);
            }
        }
        
        public static string label_for_new_customer_dalnevan_ID_BFBVL {
            get {
                return ResourceManager.GetString("label_for_new_customer_dalnevan_ID_BFBVL", resourceCulture);
            }
        }
        
        public static string label_for_reference_optional {
            get {
                return ResourceManager.GetString("label_for_reference_optional", resourceCulture);
            }
        }
        
        public static string label_for_reference_optional_colon {
            get {
                return ResourceManager.GetString("label_for_reference_optional_colon", resourceCulture);
            }
        }
        
        public static string label_french {
            get {
                return ResourceManager.GetString("label_french", resourceCulture);
            }
        }
        
        public static string label_frequency {
            get {
                return ResourceManager.GetString("label_frequency", resourceCulture);
            }
        }
        
        public static string label_frequency_colon {
            get {
                return ResourceManager.GetString("label_frequency_colon", resourceCulture);
            }
        }
        
        public static string label_from {
            get {
                return ResourceManager.GetString("label_from", resourceCulture);
            }
        }
        
        public static string label_from_acc {
            get {
                return ResourceManager.GetString("label_from_acc", resourceCulture);
            }
        }
        
        public static string label_from_acc_colon {
            get {
                return ResourceManager.GetString("label_from_acc_colon", resourceCulture);
            }
        }
        
        public static string label_from_colon {
            get {
                return ResourceManager.GetString("label_from_colon", resourceCulture);
            }
        }
        
        public static string label_from_messages {
            get {
                return ResourceManager.GetString("label_from_messages", resourceCulture);
            }
        }
        
        public static string label_fromacc {
            get {
                return ResourceManager.GetString("label_fromacc", resourceCulture);
            }
        }
        
        public static string label_fund_deposit {
            get {
                return ResourceManager.GetString("label_fund_deposit", resourceCulture);
            }
        }
        
        public static string label_future_payment_schedule {
            get {
                return ResourceManager.GetString("label_future_payment_schedule", resourceCulture);
            }
        }
        
        public static string label_Gender {
            get {
                return ResourceManager.GetString("label_Gender", resourceCulture);
            }
        }
        
        public static string label_given_name {
            get {
                return ResourceManager.GetString("label_given_name", resourceCulture);
            }
        }
        
        public static string label_go_to_Account {
            get {
                return ResourceManager.GetString("label_go_to_Account", resourceCulture);
            }
        }
        
        public static string label_go_to_Account_home {
            get {
                return ResourceManager.GetString("label_go_to_Account_home", resourceCulture);
            }
        }
        
        public static string label_guest {
            get {
                return ResourceManager.GetString("label_guest", resourceCulture);
            }
        }
        
        public static string label_guest_mode {
            get {
                return ResourceManager.GetString("label_guest_mode", resourceCulture);
            }
        }
        
        public static string label_hello {
            get {
                return ResourceManager.GetString("label_hello", resourceCulture);
            }
        }
        
        public static string label_hello_to_app {
            get {
                return ResourceManager.GetString("label_hello_to_app", resourceCulture);
            }
        }
        
        public static string label_hello_to_app_BFBBC {
            get {
                return ResourceManager.GetString("label_hello_to_app_BFBBC", resourceCulture);
            }
        }
        
        public static string label_hello_to_app_BFBBF {
            get {
                return ResourceManager.GetString("label_hello_to_app_BFBBF", resourceCulture);
            }
        }
        
        public static string label_hello_to_app_BFBBS {
            get {
                return ResourceManager.GetString("label_hello_to_app_BFBBS", resourceCulture);
            }
        }
        
        public static string label_hello_to_app_BFBVL {
            get {
                return ResourceManager.GetString("label_hello_to_app_BFBVL", resourceCulture);
            }
        }
        
        public static string label_help {
            get {
                return ResourceManager.GetString("label_help", resourceCulture);
            }
        }
        
        public static string label_hidden_account {
            get {
                return ResourceManager.GetString("label_hidden_account", resourceCulture);
            }
        }
        
        public static string label_hide_account {
            get {
                return ResourceManager.GetString("label_hide_account", resourceCulture);
            }
        }
        
        public static string label_hide_balance {
            get {
                return ResourceManager.GetString("label_hide_balance", resourceCulture);
            }
        }
        
        public static string label_home {
            get {
                return ResourceManager.GetString("label_home", resourceCulture);
            }
        }
        
        public static string label_home_BFBBC {
            get {
                return ResourceManager.GetString("label_home_BFBBC", resourceCulture);
            }
        }
        
        public static string label_home_BFBBF {
            get {
                return ResourceManager.GetString("label_home_BFBBF", resourceCulture);
            }
        }
        
        public static string label_home_BFBBS {
            get {
                return ResourceManager.GetString("label_home_BFBBS", resourceCulture);
            }
        }
        
        public static string label_home_BFBCI {
            get {
                return ResourceManager.GetString("label_home_BFBCI", resourceCulture);
            }
        }
        
        public static string label_home_BFBFL {
            get {
                return ResourceManager.GetString("label_home_BFBFL", resourceCulture);
            }
        }
        
        public static string label_home_BFBVL {
            get {
                return ResourceManager.GetString("label_home_BFBVL", resourceCulture);
            }
        }
        
        public static string label_home_home {
            get {
                return ResourceManager.GetString("label_home_home", resourceCulture);
            }
        }
        
        public static string label_hour {
            get {
                return ResourceManager.GetString("label_hour", resourceCulture);
            }
        }
        
        public static string label_hours {
            get {
                return ResourceManager.GetString("label_hours", resourceCulture);
            }
        }
        
        public static string label_iban {
            get {
                return ResourceManager.GetString("label_iban", resourceCulture);
            }
        }
        
        public static string label_iban_colon {
            get {
                return ResourceManager.GetString("label_iban_colon", resourceCulture);
            }
        }
        
        public static string label_id_colon {
            get {
                return ResourceManager.GetString("label_id_colon", resourceCulture);
            }
        }
        
        public static string label_IHaveReadAndAgreeToTheWesternUnionOnlinePrivacyStatementIncludingTheCressBorderAndThirdpartyDataTransferThatItDescribes {
            get {
                return ResourceManager.GetString("label_IHaveReadAndAgreeToTheWesternUnionOnlinePrivacyStatementIncludingTheCressB" +
                        "orderAndThirdpartyDataTransferThatItDescribes", resourceCulture);
            }
        }
        
        public static string label_IhaveReadAndAgreeToTheWesternUnionTermsAndConditions {
            get {
                return ResourceManager.GetString("label_IhaveReadAndAgreeToTheWesternUnionTermsAndConditions", resourceCulture);
            }
        }
        
        public static string label_in_process_message {
            get {
                return ResourceManager.GetString("label_in_process_message", resourceCulture);
            }
        }
        
        public static string label_in_progress {
            get {
                return ResourceManager.GetString("label_in_progress", resourceCulture);
            }
        }
        
        public static string label_Inc_Creditlimit {
            get {
                return ResourceManager.GetString("label_Inc_Creditlimit", resourceCulture);
            }
        }
        
        public static string label_IndicativeExchangeRate {
            get {
                return ResourceManager.GetString("label_IndicativeExchangeRate", resourceCulture);
            }
        }
        
        public static string label_IndicativeWUExchangeRate {
            get {
                return ResourceManager.GetString("label_IndicativeWUExchangeRate", resourceCulture);
            }
        }
        
        public static string label_information {
            get {
                return ResourceManager.GetString("label_information", resourceCulture);
            }
        }
        
        public static string label_initial_loan_amount_approved {
            get {
                return ResourceManager.GetString("label_initial_loan_amount_approved", resourceCulture);
            }
        }
        
        public static string label_initial_loan_amount_approved_without_colon {
            get {
                return ResourceManager.GetString("label_initial_loan_amount_approved_without_colon", resourceCulture);
            }
        }
        
        public static string label_instruction_status {
            get {
                return ResourceManager.GetString("label_instruction_status", resourceCulture);
            }
        }
        
        public static string label_insufficient_balance_in_source_account {
            get {
                return ResourceManager.GetString("label_insufficient_balance_in_source_account", resourceCulture);
            }
        }
        
        public static string label_insurance_request {
            get {
                return ResourceManager.GetString("label_insurance_request", resourceCulture);
            }
        }
        
        public static string label_interaccounttransfer_count {
            get {
                return ResourceManager.GetString("label_interaccounttransfer_count", resourceCulture);
            }
        }
        
        public static string label_interaccounttransfer_count_colon {
            get {
                return ResourceManager.GetString("label_interaccounttransfer_count_colon", resourceCulture);
            }
        }
        
        public static string label_interest {
            get {
                return ResourceManager.GetString("label_interest", resourceCulture);
            }
        }
        
        public static string label_interest_after_tax {
            get {
                return ResourceManager.GetString("label_interest_after_tax", resourceCulture);
            }
        }
        
        public static string label_interest_after_tax_colon {
            get {
                return ResourceManager.GetString("label_interest_after_tax_colon", resourceCulture);
            }
        }
        
        public static string label_interest_amount {
            get {
                return ResourceManager.GetString("label_interest_amount", resourceCulture);
            }
        }
        
        public static string label_interest_amount_colon {
            get {
                return ResourceManager.GetString("label_interest_amount_colon", resourceCulture);
            }
        }
        
        public static string label_interest_bonus_colon {
            get {
                return ResourceManager.GetString("label_interest_bonus_colon", resourceCulture);
            }
        }
        
        public static string label_interest_earned {
            get {
                return ResourceManager.GetString("label_interest_earned", resourceCulture);
            }
        }
        
        public static string label_interest_planned {
            get {
                return ResourceManager.GetString("label_interest_planned", resourceCulture);
            }
        }
        
        public static string label_interest_planned_without_colon {
            get {
                return ResourceManager.GetString("label_interest_planned_without_colon", resourceCulture);
            }
        }
        
        public static string label_interest_rate {
            get {
                return ResourceManager.GetString("label_interest_rate", resourceCulture);
            }
        }
        
        public static string label_interest_rate_colon {
            get {
                return ResourceManager.GetString("label_interest_rate_colon", resourceCulture);
            }
        }
        
        public static string label_IntermediaryBankSwiftCode {
            get {
                return ResourceManager.GetString("label_IntermediaryBankSwiftCode", resourceCulture);
            }
        }
        
        public static string label_IntermediaryBankSwiftCodeOptional {
            get {
                return ResourceManager.GetString("label_IntermediaryBankSwiftCodeOptional", resourceCulture);
            }
        }
        
        public static string label_IntermediaryBankSwiftCodeOptional_colon {
            get {
                return ResourceManager.GetString("label_IntermediaryBankSwiftCodeOptional_colon", resourceCulture);
            }
        }
        
        public static string label_IntermediaryBankSwiftCodeOptional_colon_New {
            get {
                return ResourceManager.GetString("label_IntermediaryBankSwiftCodeOptional_colon_New", resourceCulture);
            }
        }
        
        public static string label_internal_remark {
            get {
                return ResourceManager.GetString("label_internal_remark", resourceCulture);
            }
        }
        
        public static string label_internal_remark_col {
            get {
                return ResourceManager.GetString("label_internal_remark_col", resourceCulture);
            }
        }
        
        public static string label_internationaltransfer_count {
            get {
                return ResourceManager.GetString("label_internationaltransfer_count", resourceCulture);
            }
        }
        
        public static string label_invoiceid_colon {
            get {
                return ResourceManager.GetString("label_invoiceid_colon", resourceCulture);
            }
        }
        
        public static string label_junior_account {
            get {
                return ResourceManager.GetString("label_junior_account", resourceCulture);
            }
        }
        
        public static string label_khmer {
            get {
                return ResourceManager.GetString("label_khmer", resourceCulture);
            }
        }
        
        public static string label_Khmer_Riel {
            get {
                return ResourceManager.GetString("label_Khmer_Riel", resourceCulture);
            }
        }
        
        public static string label_KHR {
            get {
                return ResourceManager.GetString("label_KHR", resourceCulture);
            }
        }
        
        public static string label_label {
            get {
                return ResourceManager.GetString("label_label", resourceCulture);
            }
        }
        
        public static string label_label_colon {
            get {
                return ResourceManager.GetString("label_label_colon", resourceCulture);
            }
        }
        
        public static string label_language {
            get {
                return ResourceManager.GetString("label_language", resourceCulture);
            }
        }
        
        public static string label_LanguagePreference {
            get {
                return ResourceManager.GetString("label_LanguagePreference", resourceCulture);
            }
        }
        
        public static string label_laon_account {
            get {
                return ResourceManager.GetString("label_laon_account", resourceCulture);
            }
        }
        
        public static string label_laon_amount {
            get {
                return ResourceManager.GetString("label_laon_amount", resourceCulture);
            }
        }
        
        public static string label_laon_application {
            get {
                return ResourceManager.GetString("label_laon_application", resourceCulture);
            }
        }
        
        public static string label_laon_detail {
            get {
                return ResourceManager.GetString("label_laon_detail", resourceCulture);
            }
        }
        
        public static string label_laon_details {
            get {
                return ResourceManager.GetString("label_laon_details", resourceCulture);
            }
        }
        
        public static string label_last_3_months {
            get {
                return ResourceManager.GetString("label_last_3_months", resourceCulture);
            }
        }
        
        public static string label_last_6_months {
            get {
                return ResourceManager.GetString("label_last_6_months", resourceCulture);
            }
        }
        
        public static string label_last_login {
            get {
                return ResourceManager.GetString("label_last_login", resourceCulture);
            }
        }
        
        public static string label_last_month {
            get {
                return ResourceManager.GetString("label_last_month", resourceCulture);
            }
        }
        
        public static string label_Last_Name {
            get {
                return ResourceManager.GetString("label_Last_Name", resourceCulture);
            }
        }
        
        public static string label_last_payment_date {
            get {
                return ResourceManager.GetString("label_last_payment_date", resourceCulture);
            }
        }
        
        public static string label_last_payment_date_colon {
            get {
                return ResourceManager.GetString("label_last_payment_date_colon", resourceCulture);
            }
        }
        
        public static string label_last_update {
            get {
                return ResourceManager.GetString("label_last_update", resourceCulture);
            }
        }
        
        public static string label_loan {
            get {
                return ResourceManager.GetString("label_loan", resourceCulture);
            }
        }
        
        public static string label_loan_operation {
            get {
                return ResourceManager.GetString("label_loan_operation", resourceCulture);
            }
        }
        
        public static string label_loan_period_currency_validation_msg {
            get {
                return ResourceManager.GetString("label_loan_period_currency_validation_msg", resourceCulture);
            }
        }
        
        public static string label_loan_period_FJD_validation_msg {
            get {
                return ResourceManager.GetString("label_loan_period_FJD_validation_msg", resourceCulture);
            }
        }
        
        public static string label_loan_period_validation_msg {
            get {
                return ResourceManager.GetString("label_loan_period_validation_msg", resourceCulture);
            }
        }
        
        public static string label_loan_schedule {
            get {
                return ResourceManager.GetString("label_loan_schedule", resourceCulture);
            }
        }
        
        public static string label_loan_term_days {
            get {
                return ResourceManager.GetString("label_loan_term_days", resourceCulture);
            }
        }
        
        public static string label_loan_transaction {
            get {
                return ResourceManager.GetString("label_loan_transaction", resourceCulture);
            }
        }
        
        public static string label_loan_type {
            get {
                return ResourceManager.GetString("label_loan_type", resourceCulture);
            }
        }
        
        public static string label_loan_type_colon {
            get {
                return ResourceManager.GetString("label_loan_type_colon", resourceCulture);
            }
        }
        
        public static string label_loans {
            get {
                return ResourceManager.GetString("label_loans", resourceCulture);
            }
        }
        
        public static string label_localbank_count {
            get {
                return ResourceManager.GetString("label_localbank_count", resourceCulture);
            }
        }
        
        public static string label_location {
            get {
                return ResourceManager.GetString("label_location", resourceCulture);
            }
        }
        
        public static string label_login {
            get {
                return ResourceManager.GetString("label_login", resourceCulture);
            }
        }
        
        public static string label_Login_Mobile_Banking {
            get {
                return ResourceManager.GetString("label_Login_Mobile_Banking", resourceCulture);
            }
        }
        
        public static string label_login_number_one {
            get {
                return ResourceManager.GetString("label_login_number_one", resourceCulture);
            }
        }
        
        public static string label_login_number_three {
            get {
                return ResourceManager.GetString("label_login_number_three", resourceCulture);
            }
        }
        
        public static string label_login_number_two {
            get {
                return ResourceManager.GetString("label_login_number_two", resourceCulture);
            }
        }
        
        public static string label_LogOff {
            get {
                return ResourceManager.GetString("label_LogOff", resourceCulture);
            }
        }
        
        public static string label_logout {
            get {
                return ResourceManager.GetString("label_logout", resourceCulture);
            }
        }
        
        public static string label_main_small_case {
            get {
                return ResourceManager.GetString("label_main_small_case", resourceCulture);
            }
        }
        
        public static string label_maintain_account_visibility {
            get {
                return ResourceManager.GetString("label_maintain_account_visibility", resourceCulture);
            }
        }
        
        public static string label_make_deposit {
            get {
                return ResourceManager.GetString("label_make_deposit", resourceCulture);
            }
        }
        
        public static string label_manage_account {
            get {
                return ResourceManager.GetString("label_manage_account", resourceCulture);
            }
        }
        
        public static string label_manage_accts_cards {
            get {
                return ResourceManager.GetString("label_manage_accts_cards", resourceCulture);
            }
        }
        
        public static string label_manage_not_implemented_alerts {
            get {
                return ResourceManager.GetString("label_manage_not_implemented_alerts", resourceCulture);
            }
        }
        
        public static string label_mature_amount {
            get {
                return ResourceManager.GetString("label_mature_amount", resourceCulture);
            }
        }
        
        public static string label_mature_amount_colon {
            get {
                return ResourceManager.GetString("label_mature_amount_colon", resourceCulture);
            }
        }
        
        public static string label_mature_on {
            get {
                return ResourceManager.GetString("label_mature_on", resourceCulture);
            }
        }
        
        public static string label_mature_on_colon {
            get {
                return ResourceManager.GetString("label_mature_on_colon", resourceCulture);
            }
        }
        
        public static string label_matured {
            get {
                return ResourceManager.GetString("label_matured", resourceCulture);
            }
        }
        
        public static string label_matured_on {
            get {
                return ResourceManager.GetString("label_matured_on", resourceCulture);
            }
        }
        
        public static string label_maturity_date {
            get {
                return ResourceManager.GetString("label_maturity_date", resourceCulture);
            }
        }
        
        public static string label_maturity_option {
            get {
                return ResourceManager.GetString("label_maturity_option", resourceCulture);
            }
        }
        
        public static string label_maturity_option_colon {
            get {
                return ResourceManager.GetString("label_maturity_option_colon", resourceCulture);
            }
        }
        
        public static string label_MaturityEndOn {
            get {
                return ResourceManager.GetString("label_MaturityEndOn", resourceCulture);
            }
        }
        
        public static string label_MaturityOptions {
            get {
                return ResourceManager.GetString("label_MaturityOptions", resourceCulture);
            }
        }
        
        public static string label_max {
            get {
                return ResourceManager.GetString("label_max", resourceCulture);
            }
        }
        
        public static string label_middle_name_optional {
            get {
                return ResourceManager.GetString("label_middle_name_optional", resourceCulture);
            }
        }
        
        public static string label_min {
            get {
                return ResourceManager.GetString("label_min", resourceCulture);
            }
        }
        
        public static string label_minute {
            get {
                return ResourceManager.GetString("label_minute", resourceCulture);
            }
        }
        
        public static string label_minutes {
            get {
                return ResourceManager.GetString("label_minutes", resourceCulture);
            }
        }
        
        public static string label_mobile_number {
            get {
                return ResourceManager.GetString("label_mobile_number", resourceCulture);
            }
        }
        
        public static string label_ModeOfTransfer {
            get {
                return ResourceManager.GetString("label_ModeOfTransfer", resourceCulture);
            }
        }
        
        public static string label_money_in {
            get {
                return ResourceManager.GetString("label_money_in", resourceCulture);
            }
        }
        
        public static string label_money_out {
            get {
                return ResourceManager.GetString("label_money_out", resourceCulture);
            }
        }
        
        public static string label_month {
            get {
                return ResourceManager.GetString("label_month", resourceCulture);
            }
        }
        
        public static string label_month_term {
            get {
                return ResourceManager.GetString("label_month_term", resourceCulture);
            }
        }
        
        public static string label_monthly {
            get {
                return ResourceManager.GetString("label_monthly", resourceCulture);
            }
        }
        
        public static string label_months {
            get {
                return ResourceManager.GetString("label_months", resourceCulture);
            }
        }
        
        public static string label_months_term {
            get {
                return ResourceManager.GetString("label_months_term", resourceCulture);
            }
        }
        
        public static string label_months_terms {
            get {
                return ResourceManager.GetString("label_months_terms", resourceCulture);
            }
        }
        
        public static string label_more {
            get {
                return ResourceManager.GetString("label_more", resourceCulture);
            }
        }
        
        public static string label_MTCN {
            get {
                return ResourceManager.GetString("label_MTCN", resourceCulture);
            }
        }
        
        public static string label_mute_notification {
            get {
                return ResourceManager.GetString("label_mute_notification", resourceCulture);
            }
        }
        
        public static string label_my_accounts {
            get {
                return ResourceManager.GetString("label_my_accounts", resourceCulture);
            }
        }
        
        public static string label_my_accounts_home {
            get {
                return ResourceManager.GetString("label_my_accounts_home", resourceCulture);
            }
        }
        
        public static string label_my_allowance {
            get {
                return ResourceManager.GetString("label_my_allowance", resourceCulture);
            }
        }
        
        public static string label_my_number {
            get {
                return ResourceManager.GetString("label_my_number", resourceCulture);
            }
        }
        
        public static string label_my_number_phone {
            get {
                return ResourceManager.GetString("label_my_number_phone", resourceCulture);
            }
        }
        
        public static string label_name {
            get {
                return ResourceManager.GetString("label_name", resourceCulture);
            }
        }
        
        public static string label_name_colon {
            get {
                return ResourceManager.GetString("label_name_colon", resourceCulture);
            }
        }
        
        public static string label_narration {
            get {
                return ResourceManager.GetString("label_narration", resourceCulture);
            }
        }
        
        public static string label_narrationCol {
            get {
                return ResourceManager.GetString("label_narrationCol", resourceCulture);
            }
        }
        
        public static string label_narrationCol_without_colon {
            get {
                return ResourceManager.GetString("label_narrationCol_without_colon", resourceCulture);
            }
        }
        
        public static string label_National_ID_Card {
            get {
                return ResourceManager.GetString("label_National_ID_Card", resourceCulture);
            }
        }
        
        public static string label_nationality {
            get {
                return ResourceManager.GetString("label_nationality", resourceCulture);
            }
        }
        
        public static string label_new_account {
            get {
                return ResourceManager.GetString("label_new_account", resourceCulture);
            }
        }
        
        public static string label_new_account_opening {
            get {
                return ResourceManager.GetString("label_new_account_opening", resourceCulture);
            }
        }
        
        public static string label_new_favorite {
            get {
                return ResourceManager.GetString("label_new_favorite", resourceCulture);
            }
        }
        
        public static string label_new_favorite_colon_Name {
            get {
                return ResourceManager.GetString("label_new_favorite_colon_Name", resourceCulture);
            }
        }
        
        public static string label_new_FD {
            get {
                return ResourceManager.GetString("label_new_FD", resourceCulture);
            }
        }
        
        public static string label_new_FD_transfer {
            get {
                return ResourceManager.GetString("label_new_FD_transfer", resourceCulture);
            }
        }
        
        public static string label_new_fixed_deposit {
            get {
                return ResourceManager.GetString("label_new_fixed_deposit", resourceCulture);
            }
        }
        
        public static string label_new_password {
            get {
                return ResourceManager.GetString("label_new_password", resourceCulture);
            }
        }
        
        public static string label_new_STO {
            get {
                return ResourceManager.GetString("label_new_STO", resourceCulture);
            }
        }
        
        public static string label_new_wedding_Saving_account {
            get {
                return ResourceManager.GetString("label_new_wedding_Saving_account", resourceCulture);
            }
        }
        
        public static string label_NewInternationalTransfer {
            get {
                return ResourceManager.GetString("label_NewInternationalTransfer", resourceCulture);
            }
        }
        
        public static string label_NewInternationalTransferConfirmation {
            get {
                return ResourceManager.GetString("label_NewInternationalTransferConfirmation", resourceCulture);
            }
        }
        
        public static string label_news {
            get {
                return ResourceManager.GetString("label_news", resourceCulture);
            }
        }
        
        public static string label_newSavings_account {
            get {
                return ResourceManager.GetString("label_newSavings_account", resourceCulture);
            }
        }
        
        public static string label_next {
            get {
                return ResourceManager.GetString("label_next", resourceCulture);
            }
        }
        
        public static string label_next_repayment_interest {
            get {
                return ResourceManager.GetString("label_next_repayment_interest", resourceCulture);
            }
        }
        
        public static string label_next_repayment_interest_without_colon {
            get {
                return ResourceManager.GetString("label_next_repayment_interest_without_colon", resourceCulture);
            }
        }
        
        public static string label_next_repayment_pricipal {
            get {
                return ResourceManager.GetString("label_next_repayment_pricipal", resourceCulture);
            }
        }
        
        public static string label_next_repayment_pricipal_without_colon {
            get {
                return ResourceManager.GetString("label_next_repayment_pricipal_without_colon", resourceCulture);
            }
        }
        
        public static string label_next_transfer {
            get {
                return ResourceManager.GetString("label_next_transfer", resourceCulture);
            }
        }
        
        public static string label_nid_Verification_Failed {
            get {
                return ResourceManager.GetString("label_nid_Verification_Failed", resourceCulture);
            }
        }
        
        public static string label_no {
            get {
                return ResourceManager.GetString("label_no", resourceCulture);
            }
        }
        
        public static string label_no_account_transactions {
            get {
                return ResourceManager.GetString("label_no_account_transactions", resourceCulture);
            }
        }
        
        public static string label_no_available_acc_statement {
            get {
                return ResourceManager.GetString("label_no_available_acc_statement", resourceCulture);
            }
        }
        
        public static string label_no_hidden_accounts {
            get {
                return ResourceManager.GetString("label_no_hidden_accounts", resourceCulture);
            }
        }
        
        public static string label_no_notification_message {
            get {
                return ResourceManager.GetString("label_no_notification_message", resourceCulture);
            }
        }
        
        public static string label_no_of_book_with_colon {
            get {
                return ResourceManager.GetString("label_no_of_book_with_colon", resourceCulture);
            }
        }
        
        public static string label_no_transactions {
            get {
                return ResourceManager.GetString("label_no_transactions", resourceCulture);
            }
        }
        
        public static string label_note {
            get {
                return ResourceManager.GetString("label_note", resourceCulture);
            }
        }
        
        public static string label_note_Boa {
            get {
                return ResourceManager.GetString("label_note_Boa", resourceCulture);
            }
        }
        
        public static string label_note_colon {
            get {
                return ResourceManager.GetString("label_note_colon", resourceCulture);
            }
        }
        
        public static string label_note_hint {
            get {
                return ResourceManager.GetString("label_note_hint", resourceCulture);
            }
        }
        
        public static string label_note_hint_tf {
            get {
                return ResourceManager.GetString("label_note_hint_tf", resourceCulture);
            }
        }
        
        public static string label_notifications {
            get {
                return ResourceManager.GetString("label_notifications", resourceCulture);
            }
        }
        
        public static string label_NumberOfCheques {
            get {
                return ResourceManager.GetString("label_NumberOfCheques", resourceCulture);
            }
        }
        
        public static string label_NumberOfCheques_colon {
            get {
                return ResourceManager.GetString("label_NumberOfCheques_colon", resourceCulture);
            }
        }
        
        public static string label_NumberOfMaturityDays {
            get {
                return ResourceManager.GetString("label_NumberOfMaturityDays", resourceCulture);
            }
        }
        
        public static string label_occupation {
            get {
                return ResourceManager.GetString("label_occupation", resourceCulture);
            }
        }
        
        public static string label_okay {
            get {
                return ResourceManager.GetString("label_okay", resourceCulture);
            }
        }
        
        public static string label_old_password {
            get {
                return ResourceManager.GetString("label_old_password", resourceCulture);
            }
        }
        
        public static string label_online_payment {
            get {
                return ResourceManager.GetString("label_online_payment", resourceCulture);
            }
        }
        
        public static string label_online_Purchase {
            get {
                return ResourceManager.GetString("label_online_Purchase", resourceCulture);
            }
        }
        
        public static string label_open_account {
            get {
                return ResourceManager.GetString("label_open_account", resourceCulture);
            }
        }
        
        public static string label_Open_Instant_Account {
            get {
                return ResourceManager.GetString("label_Open_Instant_Account", resourceCulture);
            }
        }
        
        public static string label_open_now {
            get {
                return ResourceManager.GetString("label_open_now", resourceCulture);
            }
        }
        
        public static string label_opening_date {
            get {
                return ResourceManager.GetString("label_opening_date", resourceCulture);
            }
        }
        
        public static string label_opening_date_without_colon {
            get {
                return ResourceManager.GetString("label_opening_date_without_colon", resourceCulture);
            }
        }
        
        public static string label_OriginalAmount {
            get {
                return ResourceManager.GetString("label_OriginalAmount", resourceCulture);
            }
        }
        
        public static string label_Originating_Country {
            get {
                return ResourceManager.GetString("label_Originating_Country", resourceCulture);
            }
        }
        
        public static string label_other_amount {
            get {
                return ResourceManager.GetString("label_other_amount", resourceCulture);
            }
        }
        
        public static string label_other_number {
            get {
                return ResourceManager.GetString("label_other_number", resourceCulture);
            }
        }
        
        public static string label_other_number_phone {
            get {
                return ResourceManager.GetString("label_other_number_phone", resourceCulture);
            }
        }
        
        public static string label_OtherBankAccount {
            get {
                return ResourceManager.GetString("label_OtherBankAccount", resourceCulture);
            }
        }
        
        public static string label_OtherParty {
            get {
                return ResourceManager.GetString("label_OtherParty", resourceCulture);
            }
        }
        
        public static string label_others {
            get {
                return ResourceManager.GetString("label_others", resourceCulture);
            }
        }
        
        public static string label_otherservice_count {
            get {
                return ResourceManager.GetString("label_otherservice_count", resourceCulture);
            }
        }
        
        public static string label_otherservice_count_colon {
            get {
                return ResourceManager.GetString("label_otherservice_count_colon", resourceCulture);
            }
        }
        
        public static string label_outlet {
            get {
                return ResourceManager.GetString("label_outlet", resourceCulture);
            }
        }
        
        public static string label_outstanding_balance {
            get {
                return ResourceManager.GetString("label_outstanding_balance", resourceCulture);
            }
        }
        
        public static string label_overdue_amount {
            get {
                return ResourceManager.GetString("label_overdue_amount", resourceCulture);
            }
        }
        
        public static string label_overdue_amount_without_colon {
            get {
                return ResourceManager.GetString("label_overdue_amount_without_colon", resourceCulture);
            }
        }
        
        public static string label_overdue_balance {
            get {
                return ResourceManager.GetString("label_overdue_balance", resourceCulture);
            }
        }
        
        public static string label_overdue_days {
            get {
                return ResourceManager.GetString("label_overdue_days", resourceCulture);
            }
        }
        
        public static string label_overdue_days_without_colon {
            get {
                return ResourceManager.GetString("label_overdue_days_without_colon", resourceCulture);
            }
        }
        
        public static string label_OwnAccountsTransferConfirmation {
            get {
                return ResourceManager.GetString("label_OwnAccountsTransferConfirmation", resourceCulture);
            }
        }
        
        public static string label_page_size {
            get {
                return ResourceManager.GetString("label_page_size", resourceCulture);
            }
        }
        
        public static string label_passbook_request {
            get {
                return ResourceManager.GetString("label_passbook_request", resourceCulture);
            }
        }
        
        public static string label_PasswordPIN {
            get {
                return ResourceManager.GetString("label_PasswordPIN", resourceCulture);
            }
        }
        
        public static string label_pay {
            get {
                return ResourceManager.GetString("label_pay", resourceCulture);
            }
        }
    }
}
