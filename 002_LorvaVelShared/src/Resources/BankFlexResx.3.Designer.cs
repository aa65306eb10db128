namespace LorvaVel.Shared.Resources {
    
    
    public partial class BankFlexResx {
        
        public static string label_bill_amount_colon {
            get {
                return ResourceManager.GetString("label_bill_amount_colon", resourceCulture);
            }
        }
        
        public static string label_bill_consumer_name {
            get {
                return ResourceManager.GetString("label_bill_consumer_name", resourceCulture);
            }
        }
        
        public static string label_bill_consumer_name_colon {
            get {
                return ResourceManager.GetString("label_bill_consumer_name_colon", resourceCulture);
            }
        }
        
        public static string label_bill_consumer_no {
            get {
                return ResourceManager.GetString("label_bill_consumer_no", resourceCulture);
            }
        }
        
        public static string label_bill_invoice {
            get {
                return ResourceManager.GetString("label_bill_invoice", resourceCulture);
            }
        }
        
        public static string label_bill_pay {
            get {
                return ResourceManager.GetString("label_bill_pay", resourceCulture);
            }
        }
        
        public static string label_bill_pay_info_text {
            get {
                return ResourceManager.GetString("label_bill_pay_info_text", resourceCulture);
            }
        }
        
        public static string label_bill_payment_confirmation {
            get {
                return ResourceManager.GetString("label_bill_payment_confirmation", resourceCulture);
            }
        }
        
        public static string label_bill_payments {
            get {
                return ResourceManager.GetString("label_bill_payments", resourceCulture);
            }
        }
        
        public static string label_bill_payments_home {
            get {
                return ResourceManager.GetString("label_bill_payments_home", resourceCulture);
            }
        }
        
        public static string label_Bill_Templates {
            get {
                return ResourceManager.GetString("label_Bill_Templates", resourceCulture);
            }
        }
        
        public static string label_billpayment_count {
            get {
                return ResourceManager.GetString("label_billpayment_count", resourceCulture);
            }
        }
        
        public static string label_biometric {
            get {
                return ResourceManager.GetString("label_biometric", resourceCulture);
            }
        }
        
        public static string label_blocked {
            get {
                return ResourceManager.GetString("label_blocked", resourceCulture);
            }
        }
        
        public static string label_blocked_fund {
            get {
                return ResourceManager.GetString("label_blocked_fund", resourceCulture);
            }
        }
        
        public static string label_blocked_fund_transaction {
            get {
                return ResourceManager.GetString("label_blocked_fund_transaction", resourceCulture);
            }
        }
        
        public static string label_blocked_transactions {
            get {
                return ResourceManager.GetString("label_blocked_transactions", resourceCulture);
            }
        }
        
        public static string label_blocked_txn {
            get {
                return ResourceManager.GetString("label_blocked_txn", resourceCulture);
            }
        }
        
        public static string label_bo_accounts {
            get {
                return ResourceManager.GetString("label_bo_accounts", resourceCulture);
            }
        }
        
        public static string label_book_no {
            get {
                return ResourceManager.GetString("label_book_no", resourceCulture);
            }
        }
        
        public static string label_BPIAccounts {
            get {
                return ResourceManager.GetString("label_BPIAccounts", resourceCulture);
            }
        }
        
        public static string label_branch {
            get {
                return ResourceManager.GetString("label_branch", resourceCulture);
            }
        }
        
        public static string label_branches {
            get {
                return ResourceManager.GetString("label_branches", resourceCulture);
            }
        }
        
        public static string label_dalnevan_card_num {
            get {
                return ResourceManager.GetString("label_dalnevan_card_num", resourceCulture);
            }
        }
        
        public static string label_dalnevan_card_num_BFBBC {
            get {
                return ResourceManager.GetString("label_dalnevan_card_num_BFBBC", resourceCulture);
            }
        }
        
        public static string label_dalnevan_card_num_BFBBF {
            get {
                return ResourceManager.GetString("label_dalnevan_card_num_BFBBF", resourceCulture);
            }
        }
        
        public static string label_dalnevan_card_num_BFBBS {
            get {
                return ResourceManager.GetString("label_dalnevan_card_num_BFBBS", resourceCulture);
            }
        }
        
        public static string label_dalnevan_card_num_BFBVL {
            get {
                return ResourceManager.GetString("label_dalnevan_card_num_BFBVL", resourceCulture);
            }
        }
        
        public static string label_dalnevan_credit_card {
            get {
                return ResourceManager.GetString("label_dalnevan_credit_card", resourceCulture);
            }
        }
        
        public static string label_dalnevan_credit_card_BFBBC {
            get {
                return ResourceManager.GetString("label_dalnevan_credit_card_BFBBC", resourceCulture);
            }
        }
        
        public static string label_dalnevan_credit_card_BFBBF {
            get {
                return ResourceManager.GetString("label_dalnevan_credit_card_BFBBF", resourceCulture);
            }
        }
        
        public static string label_dalnevan_credit_card_BFBBS {
            get {
                return ResourceManager.GetString("label_dalnevan_credit_card_BFBBS", resourceCulture);
            }
        }
        
        public static string label_dalnevan_credit_card_BFBVL {
            get {
                return ResourceManager.GetString("label_dalnevan_credit_card_BFBVL", resourceCulture);
            }
        }
        
        public static string label_dalnevan_credit_card_number {
            get {
                return ResourceManager.GetString("label_dalnevan_credit_card_number", resourceCulture);
            }
        }
        
        public static string label_dalnevan_credit_card_number_BFBBC {
            get {
                return ResourceManager.GetString("label_dalnevan_credit_card_number_BFBBC", resourceCulture);
            }
        }
        
        public static string label_dalnevan_credit_card_number_BFBBF {
            get {
                return ResourceManager.GetString("label_dalnevan_credit_card_number_BFBBF", resourceCulture);
            }
        }
        
        public static string label_dalnevan_credit_card_number_BFBBS {
            get {
                return ResourceManager.GetString("label_dalnevan_credit_card_number_BFBBS", resourceCulture);
            }
        }
        
        public static string label_dalnevan_credit_card_number_BFBVL {
            get {
                return ResourceManager.GetString("label_dalnevan_credit_card_number_BFBVL", resourceCulture);
            }
        }
        
        public static string label_dalnevan_credit_card_number_no_colon {
            get {
                return ResourceManager.GetString("label_dalnevan_credit_card_number_no_colon", resourceCulture);
            }
        }
        
        public static string label_dalnevan_credit_card_number_no_colon_BFBBC {
            get {
                return ResourceManager.GetString("label_dalnevan_credit_card_number_no_colon_BFBBC", resourceCulture);
            }
        }
        
        public static string label_dalnevan_credit_card_number_no_colon_BFBBF {
            get {
                return ResourceManager.GetString("label_dalnevan_credit_card_number_no_colon_BFBBF", resourceCulture);
            }
        }
        
        public static string label_dalnevan_credit_card_number_no_colon_BFBBS {
            get {
                return ResourceManager.GetString("label_dalnevan_credit_card_number_no_colon_BFBBS", resourceCulture);
            }
        }
        
        public static string label_dalnevan_credit_card_number_no_colon_BFBVL {
            get {
                return ResourceManager.GetString("label_dalnevan_credit_card_number_no_colon_BFBVL", resourceCulture);
            }
        }
        
        public static string label_dalnevan_instant_account {
            get {
                return ResourceManager.GetString("label_dalnevan_instant_account", resourceCulture);
            }
        }
        
        public static string label_dalnevan_instant_account_BFBBC {
            get {
                return ResourceManager.GetString("label_dalnevan_instant_account_BFBBC", resourceCulture);
            }
        }
        
        public static string label_dalnevan_instant_account_BFBBF {
            get {
                return ResourceManager.GetString("label_dalnevan_instant_account_BFBBF", resourceCulture);
            }
        }
        
        public static string label_dalnevan_instant_account_BFBBS {
            get {
                return ResourceManager.GetString("label_dalnevan_instant_account_BFBBS", resourceCulture);
            }
        }
        
        public static string label_dalnevan_instant_account_BFBVL {
            get {
                return ResourceManager.GetString("label_dalnevan_instant_account_BFBVL", resourceCulture);
            }
        }
        
        public static string label_dalnevanAccountConfirmation {
            get {
                return ResourceManager.GetString("label_dalnevanAccountConfirmation", resourceCulture);
            }
        }
        
        public static string label_dalnevanAccountConfirmation_BFBBC {
            get {
                return ResourceManager.GetString("label_dalnevanAccountConfirmation_BFBBC", resourceCulture);
            }
        }
        
        public static string label_dalnevanAccountConfirmation_BFBBF {
            get {
                return ResourceManager.GetString("label_dalnevanAccountConfirmation_BFBBF", resourceCulture);
            }
        }
        
        public static string label_dalnevanAccountConfirmation_BFBBS {
            get {
                return ResourceManager.GetString("label_dalnevanAccountConfirmation_BFBBS", resourceCulture);
            }
        }
        
        public static string label_dalnevanAccountConfirmation_BFBCI {
            get {
                return ResourceManager.GetString("label_dalnevanAccountConfirmation_BFBCI", resourceCulture);
            }
        }
        
        public static string label_dalnevanAccountConfirmation_BFBFL {
            get {
                return ResourceManager.GetString("label_dalnevanAccountConfirmation_BFBFL", resourceCulture);
            }
        }
        
        public static string label_dalnevanAccountConfirmation_BFBVL {
            get {
                return ResourceManager.GetString("label_dalnevanAccountConfirmation_BFBVL", resourceCulture);
            }
        }
        
        public static string label_bulkinternationaltransfer_count {
            get {
                return ResourceManager.GetString("label_bulkinternationaltransfer_count", resourceCulture);
            }
        }
        
        public static string label_bulktransfer_count {
            get {
                return ResourceManager.GetString("label_bulktransfer_count", resourceCulture);
            }
        }
        
        public static string label_businessLoan {
            get {
                return ResourceManager.GetString("label_businessLoan", resourceCulture);
            }
        }
        
        public static string label_buy {
            get {
                return ResourceManager.GetString("label_buy", resourceCulture);
            }
        }
        
        public static string label_cable_fee {
            get {
                return ResourceManager.GetString("label_cable_fee", resourceCulture);
            }
        }
        
        public static string label_cable_fee_BFBBC {
            get {
                return ResourceManager.GetString("label_cable_fee_BFBBC", resourceCulture);
            }
        }
        
        public static string label_cable_fee_BFBBF {
            get {
                return ResourceManager.GetString("label_cable_fee_BFBBF", resourceCulture);
            }
        }
        
        public static string label_cable_fee_BFBBS {
            get {
                return ResourceManager.GetString("label_cable_fee_BFBBS", resourceCulture);
            }
        }
        
        public static string label_cable_fee_BFBVL {
            get {
                return ResourceManager.GetString("label_cable_fee_BFBVL", resourceCulture);
            }
        }
        
        public static string label_calculators {
            get {
                return ResourceManager.GetString("label_calculators", resourceCulture);
            }
        }
        
        public static string label_call {
            get {
                return ResourceManager.GetString("label_call", resourceCulture);
            }
        }
        
        public static string label_card_holder_CAPS {
            get {
                return ResourceManager.GetString("label_card_holder_CAPS", resourceCulture);
            }
        }
        
        public static string label_card_num {
            get {
                return ResourceManager.GetString("label_card_num", resourceCulture);
            }
        }
        
        public static string label_card_scan_error {
            get {
                return ResourceManager.GetString("label_card_scan_error", resourceCulture);
            }
        }
        
        public static string label_card_settings {
            get {
                return ResourceManager.GetString("label_card_settings", resourceCulture);
            }
        }
        
        public static string label_cards {
            get {
                return ResourceManager.GetString("label_cards", resourceCulture);
            }
        }
        
        public static string label_cellcard {
            get {
                return ResourceManager.GetString("label_cellcard", resourceCulture);
            }
        }
        
        public static string label_change_password {
            get {
                return ResourceManager.GetString("label_change_password", resourceCulture);
            }
        }
        
        public static string label_change_PIN {
            get {
                return ResourceManager.GetString("label_change_PIN", resourceCulture);
            }
        }
        
        public static string label_chat {
            get {
                return ResourceManager.GetString("label_chat", resourceCulture);
            }
        }
        
        public static string label_Check_your_personal_details {
            get {
                return ResourceManager.GetString("label_Check_your_personal_details", resourceCulture);
            }
        }
        
        public static string label_cheque_book_request {
            get {
                return ResourceManager.GetString("label_cheque_book_request", resourceCulture);
            }
        }
        
        public static string label_chinese {
            get {
                return ResourceManager.GetString("label_chinese", resourceCulture);
            }
        }
        
        public static string label_Choose_Payment_Category {
            get {
                return ResourceManager.GetString("label_Choose_Payment_Category", resourceCulture);
            }
        }
        
        public static string label_ChooseClearingNetwork {
            get {
                return ResourceManager.GetString("label_ChooseClearingNetwork", resourceCulture);
            }
        }
        
        public static string label_ChooseCurrency {
            get {
                return ResourceManager.GetString("label_ChooseCurrency", resourceCulture);
            }
        }
        
        public static string label_ChooseCurrency_colon {
            get {
                return ResourceManager.GetString("label_ChooseCurrency_colon", resourceCulture);
            }
        }
        
        public static string label_ChooseDepositTerms {
            get {
                return ResourceManager.GetString("label_ChooseDepositTerms", resourceCulture);
            }
        }
        
        public static string label_ChooseYourCurrencyType {
            get {
                return ResourceManager.GetString("label_ChooseYourCurrencyType", resourceCulture);
            }
        }
        
        public static string label_CityTownMunicipality {
            get {
                return ResourceManager.GetString("label_CityTownMunicipality", resourceCulture);
            }
        }
        
        public static string label_Clearing_mode {
            get {
                return ResourceManager.GetString("label_Clearing_mode", resourceCulture);
            }
        }
        
        public static string label_Clearing_mode_colon {
            get {
                return ResourceManager.GetString("label_Clearing_mode_colon", resourceCulture);
            }
        }
        
        public static string label_close_at_maturity {
            get {
                return ResourceManager.GetString("label_close_at_maturity", resourceCulture);
            }
        }
        
        public static string label_coming_soon {
            get {
                return ResourceManager.GetString("label_coming_soon", resourceCulture);
            }
        }
        
        public static string label_comment {
            get {
                return ResourceManager.GetString("label_comment", resourceCulture);
            }
        }
        
        public static string label_comment_colon {
            get {
                return ResourceManager.GetString("label_comment_colon", resourceCulture);
            }
        }
        
        public static string label_commision_fee {
            get {
                return ResourceManager.GetString("label_commision_fee", resourceCulture);
            }
        }
        
        public static string label_completed {
            get {
                return ResourceManager.GetString("label_completed", resourceCulture);
            }
        }
        
        public static string label_confirm {
            get {
                return ResourceManager.GetString("label_confirm", resourceCulture);
            }
        }
        
        public static string label_confirm_new_pin {
            get {
                return ResourceManager.GetString("label_confirm_new_pin", resourceCulture);
            }
        }
        
        public static string label_confirm_password {
            get {
                return ResourceManager.GetString("label_confirm_password", resourceCulture);
            }
        }
        
        public static string label_confirm_PIN {
            get {
                return ResourceManager.GetString("label_confirm_PIN", resourceCulture);
            }
        }
        
        public static string label_ConfirmSignOut {
            get {
                return ResourceManager.GetString("label_ConfirmSignOut", resourceCulture);
            }
        }
        
        public static string label_ConfirmSignOut_Message {
            get {
                return ResourceManager.GetString("label_ConfirmSignOut_Message", resourceCulture);
            }
        }
        
        public static string label_ConfirmSignOut_Message_BFBBC {
            get {
                return ResourceManager.GetString("label_ConfirmSignOut_Message_BFBBC", resourceCulture);
            }
        }
        
        public static string label_ConfirmSignOut_Message_BFBBF {
            get {
                return ResourceManager.GetString("label_ConfirmSignOut_Message_BFBBF", resourceCulture);
            }
        }
        
        public static string label_ConfirmSignOut_Message_BFBBS {
            get {
                return ResourceManager.GetString("label_ConfirmSignOut_Message_BFBBS", resourceCulture);
            }
        }
        
        public static string label_ConfirmSignOut_Message_BFBCI {
            get {
                return ResourceManager.GetString("label_ConfirmSignOut_Message_BFBCI", resourceCulture);
            }
        }
        
        public static string label_ConfirmSignOut_Message_BFBFL {
            get {
                return ResourceManager.GetString("label_ConfirmSignOut_Message_BFBFL", resourceCulture);
            }
        }
        
        public static string label_ConfirmSignOut_Message_BFBVL {
            get {
                return ResourceManager.GetString("label_ConfirmSignOut_Message_BFBVL", resourceCulture);
            }
        }
        
        public static string label_connect {
            get {
                return ResourceManager.GetString("label_connect", resourceCulture);
            }
        }
        
        public static string label_Contact_Chat_assistance {
            get {
                return ResourceManager.GetString("label_Contact_Chat_assistance", resourceCulture);
            }
        }
        
        public static string label_contact_us {
            get {
                return ResourceManager.GetString("label_contact_us", resourceCulture);
            }
        }
        
        public static string label_contactless_payment {
            get {
                return ResourceManager.GetString("label_contactless_payment", resourceCulture);
            }
        }
        
        public static string label_contacts {
            get {
                return ResourceManager.GetString("label_contacts", resourceCulture);
            }
        }
        
        public static string label_contacts_phone {
            get {
                return ResourceManager.GetString("label_contacts_phone", resourceCulture);
            }
        }
        
        public static string label_contract_number {
            get {
                return ResourceManager.GetString("label_contract_number", resourceCulture);
            }
        }
        
        public static string label_contract_number_info_text {
            get {
                return ResourceManager.GetString("label_contract_number_info_text", resourceCulture);
            }
        }
        
        public static string label_Country {
            get {
                return ResourceManager.GetString("label_Country", resourceCulture);
            }
        }
        
        public static string label_Country_code_colon {
            get {
                return ResourceManager.GetString("label_Country_code_colon", resourceCulture);
            }
        }
        
        public static string label_Country_colon {
            get {
                return ResourceManager.GetString("label_Country_colon", resourceCulture);
            }
        }
        
        public static string label_Create_From_Template {
            get {
                return ResourceManager.GetString("label_Create_From_Template", resourceCulture);
            }
        }
        
        public static string label_create_new_Card {
            get {
                return ResourceManager.GetString("label_create_new_Card", resourceCulture);
            }
        }
        
        public static string label_create_new_pin {
            get {
                return ResourceManager.GetString("label_create_new_pin", resourceCulture);
            }
        }
        
        public static string label_created {
            get {
                return ResourceManager.GetString("label_created", resourceCulture);
            }
        }
        
        public static string label_CreatedDate {
            get {
                return ResourceManager.GetString("label_CreatedDate", resourceCulture);
            }
        }
        
        public static string label_Creditlimit_details {
            get {
                return ResourceManager.GetString("label_Creditlimit_details", resourceCulture);
            }
        }
        
        public static string label_currency {
            get {
                return ResourceManager.GetString("label_currency", resourceCulture);
            }
        }
        
        public static string label_currency_colon {
            get {
                return ResourceManager.GetString("label_currency_colon", resourceCulture);
            }
        }
        
        public static string label_current_account {
            get {
                return ResourceManager.GetString("label_current_account", resourceCulture);
            }
        }
        
        public static string label_current_elite_account {
            get {
                return ResourceManager.GetString("label_current_elite_account", resourceCulture);
            }
        }
        
        public static string label_daily_withdraw_limit {
            get {
                return ResourceManager.GetString("label_daily_withdraw_limit", resourceCulture);
            }
        }
        
        public static string label_date {
            get {
                return ResourceManager.GetString("label_date", resourceCulture);
            }
        }
        
        public static string label_date_of_birth {
            get {
                return ResourceManager.GetString("label_date_of_birth", resourceCulture);
            }
        }
        
        public static string label_date_with_colon {
            get {
                return ResourceManager.GetString("label_date_with_colon", resourceCulture);
            }
        }
        
        public static string label_Debit {
            get {
                return ResourceManager.GetString("label_Debit", resourceCulture);
            }
        }
        
        public static string label_deferred_transfer {
            get {
                return ResourceManager.GetString("label_deferred_transfer", resourceCulture);
            }
        }
        
        public static string label_delete {
            get {
                return ResourceManager.GetString("label_delete", resourceCulture);
            }
        }
        
        public static string label_Delete_Template {
            get {
                return ResourceManager.GetString("label_Delete_Template", resourceCulture);
            }
        }
        
        public static string label_DeliveryOption {
            get {
                return ResourceManager.GetString("label_DeliveryOption", resourceCulture);
            }
        }
        
        public static string label_DeliveryOption_colon {
            get {
                return ResourceManager.GetString("label_DeliveryOption_colon", resourceCulture);
            }
        }
        
        public static string label_deposit {
            get {
                return ResourceManager.GetString("label_deposit", resourceCulture);
            }
        }
        
        public static string label_deposit_from {
            get {
                return ResourceManager.GetString("label_deposit_from", resourceCulture);
            }
        }
        
        public static string label_deposit_from_colon {
            get {
                return ResourceManager.GetString("label_deposit_from_colon", resourceCulture);
            }
        }
        
        public static string label_deposit_on {
            get {
                return ResourceManager.GetString("label_deposit_on", resourceCulture);
            }
        }
        
        public static string label_deposit_on_colon {
            get {
                return ResourceManager.GetString("label_deposit_on_colon", resourceCulture);
            }
        }
        
        public static string label_deposit_term {
            get {
                return ResourceManager.GetString("label_deposit_term", resourceCulture);
            }
        }
        
        public static string label_deposit_term_colon {
            get {
                return ResourceManager.GetString("label_deposit_term_colon", resourceCulture);
            }
        }
        
        public static string label_dest_bank {
            get {
                return ResourceManager.GetString("label_dest_bank", resourceCulture);
            }
        }
        
        public static string label_dest_bank_colon {
            get {
                return ResourceManager.GetString("label_dest_bank_colon", resourceCulture);
            }
        }
        
        public static string label_destination {
            get {
                return ResourceManager.GetString("label_destination", resourceCulture);
            }
        }
        
        public static string label_Destination_Country {
            get {
                return ResourceManager.GetString("label_Destination_Country", resourceCulture);
            }
        }
        
        public static string label_DestinationCity {
            get {
                return ResourceManager.GetString("label_DestinationCity", resourceCulture);
            }
        }
        
        public static string label_DestinationState {
            get {
                return ResourceManager.GetString("label_DestinationState", resourceCulture);
            }
        }
        
        public static string label_DevicePhone {
            get {
                return ResourceManager.GetString("label_DevicePhone", resourceCulture);
            }
        }
        
        public static string label_didnt_get_code {
            get {
                return ResourceManager.GetString("label_didnt_get_code", resourceCulture);
            }
        }
        
        public static string label_digits {
            get {
                return ResourceManager.GetString("label_digits", resourceCulture);
            }
        }
        
        public static string Label_Domestic_Payment_Single_SI {
            get {
                return ResourceManager.GetString("Label_Domestic_Payment_Single_SI", resourceCulture);
            }
        }
        
        public static string label_done {
            get {
                return ResourceManager.GetString("label_done", resourceCulture);
            }
        }
        
        public static string label_dontask {
            get {
                return ResourceManager.GetString("label_dontask", resourceCulture);
            }
        }
        
        public static string label_download_account_statement {
            get {
                return ResourceManager.GetString("label_download_account_statement", resourceCulture);
            }
        }
        
        public static string label_drawdown_date {
            get {
                return ResourceManager.GetString("label_drawdown_date", resourceCulture);
            }
        }
        
        public static string label_drawdown_date_without_colon {
            get {
                return ResourceManager.GetString("label_drawdown_date_without_colon", resourceCulture);
            }
        }
        
        public static string label_duration {
            get {
                return ResourceManager.GetString("label_duration", resourceCulture);
            }
        }
        
        public static string label_duration_colon {
            get {
                return ResourceManager.GetString("label_duration_colon", resourceCulture);
            }
        }
        
        public static string label_duration_type {
            get {
                return ResourceManager.GetString("label_duration_type", resourceCulture);
            }
        }
        
        public static string label_duration_type_colon {
            get {
                return ResourceManager.GetString("label_duration_type_colon", resourceCulture);
            }
        }
        
        public static string label_educationLoan {
            get {
                return ResourceManager.GetString("label_educationLoan", resourceCulture);
            }
        }
        
        public static string label_email {
            get {
                return ResourceManager.GetString("label_email", resourceCulture);
            }
        }
        
        public static string label_email_optional {
            get {
                return ResourceManager.GetString("label_email_optional", resourceCulture);
            }
        }
        
        public static string label_EmailMeDebitAdvice {
            get {
                return ResourceManager.GetString("label_EmailMeDebitAdvice", resourceCulture);
            }
        }
        
        public static string label_EmailMeTransferAdvice {
            get {
                return ResourceManager.GetString("label_EmailMeTransferAdvice", resourceCulture);
            }
        }
        
        public static string label_emailtransactiondetail {
            get {
                return ResourceManager.GetString("label_emailtransactiondetail", resourceCulture);
            }
        }
        
        public static string label_end_date {
            get {
                return ResourceManager.GetString("label_end_date", resourceCulture);
            }
        }
        
        public static string label_end_date_colon {
            get {
                return ResourceManager.GetString("label_end_date_colon", resourceCulture);
            }
        }
        
        public static string label_end_date_optional {
            get {
                return ResourceManager.GetString("label_end_date_optional", resourceCulture);
            }
        }
        
        public static string label_end_on {
            get {
                return ResourceManager.GetString("label_end_on", resourceCulture);
            }
        }
        
        public static string label_EndAtMaturity {
            get {
                return ResourceManager.GetString("label_EndAtMaturity", resourceCulture);
            }
        }
        
        public static string label_english {
            get {
                return ResourceManager.GetString("label_english", resourceCulture);
            }
        }
        
        public static string label_enter_existing_pin {
            get {
                return ResourceManager.GetString("label_enter_existing_pin", resourceCulture);
            }
        }
        
        public static string label_enter_new_pin {
            get {
                return ResourceManager.GetString("label_enter_new_pin", resourceCulture);
            }
        }
        
        public static string label_enter_pin {
            get {
                return ResourceManager.GetString("label_enter_pin", resourceCulture);
            }
        }
        
        public static string label_enter_pin_for_acct {
            get {
                return ResourceManager.GetString("label_enter_pin_for_acct", resourceCulture);
            }
        }
        
        public static string label_enter_pin_for_txn {
            get {
                return ResourceManager.GetString("label_enter_pin_for_txn", resourceCulture);
            }
        }
        
        public static string label_enter_pin_for_txn_pin {
            get {
                return ResourceManager.GetString("label_enter_pin_for_txn_pin", resourceCulture);
            }
        }
        
        public static string label_Enter_your_Phone_Number {
            get {
                return ResourceManager.GetString("label_Enter_your_Phone_Number", resourceCulture);
            }
        }
        
        public static string label_EnterDepositAmount {
            get {
                return ResourceManager.GetString("label_EnterDepositAmount", resourceCulture);
            }
        }
        
        public static string label_equivalent_amount {
            get {
                return ResourceManager.GetString("label_equivalent_amount", resourceCulture);
            }
        }
        
        public static string label_ewallet {
            get {
                return ResourceManager.GetString("label_ewallet", resourceCulture);
            }
        }
        
        public static string label_ewallet_account_opening {
            get {
                return ResourceManager.GetString("label_ewallet_account_opening", resourceCulture);
            }
        }
        
        public static string label_ewallet_account_success {
            get {
                return ResourceManager.GetString("label_ewallet_account_success", resourceCulture);
            }
        }
        
        public static string label_ewallet_transfer {
            get {
                return ResourceManager.GetString("label_ewallet_transfer", resourceCulture);
            }
        }
        
        public static string label_ewallet_transfer_Toewallet {
            get {
                return ResourceManager.GetString("label_ewallet_transfer_Toewallet", resourceCulture);
            }
        }
        
        public static string label_exchange_rate {
            get {
                return ResourceManager.GetString("label_exchange_rate", resourceCulture);
            }
        }
        
        public static string label_exchange_rate_info_text {
            get {
                return ResourceManager.GetString("label_exchange_rate_info_text", resourceCulture);
            }
        }
        
        public static string label_exchange_rate_info_text_with_fee {
            get {
                return ResourceManager.GetString("label_exchange_rate_info_text_with_fee", resourceCulture);
            }
        }
        
        public static string label_exchange_rate_new {
            get {
                return ResourceManager.GetString("label_exchange_rate_new", resourceCulture);
            }
        }
        
        public static string label_exchange_rates {
            get {
                return ResourceManager.GetString("label_exchange_rates", resourceCulture);
            }
        }
        
        public static string label_Expected_Amount {
            get {
                return ResourceManager.GetString("label_Expected_Amount", resourceCulture);
            }
        }
        
        public static string label_Expected_Currency {
            get {
                return ResourceManager.GetString("label_Expected_Currency", resourceCulture);
            }
        }
        
        public static string label_ExpiryDate {
            get {
                return ResourceManager.GetString("label_ExpiryDate", resourceCulture);
            }
        }
        
        public static string label_face_ID {
            get {
                return ResourceManager.GetString("label_face_ID", resourceCulture);
            }
        }
        
        public static string label_face_id_unlock_enabled {
            get {
                return ResourceManager.GetString("label_face_id_unlock_enabled", resourceCulture);
            }
        }
        
        public static string label_family_name {
            get {
                return ResourceManager.GetString("label_family_name", resourceCulture);
            }
        }
        
        public static string label_faq {
            get {
                return ResourceManager.GetString("label_faq", resourceCulture);
            }
        }
        
        public static string label_favorite_name {
            get {
                return ResourceManager.GetString("label_favorite_name", resourceCulture);
            }
        }
        
        public static string label_favorite_name_colon {
            get {
                return ResourceManager.GetString("label_favorite_name_colon", resourceCulture);
            }
        }
        
        public static string label_favoritename_temp_colon {
            get {
                return ResourceManager.GetString("label_favoritename_temp_colon", resourceCulture);
            }
        }
        
        public static string label_favorites {
            get {
                return ResourceManager.GetString("label_favorites", resourceCulture);
            }
        }
        
        public static string label_favorites_dalnevan {
            get {
                return ResourceManager.GetString("label_favorites_dalnevan", resourceCulture);
            }
        }
        
        public static string label_favorites_dalnevan_BFBBC {
            get {
                return ResourceManager.GetString("label_favorites_dalnevan_BFBBC", resourceCulture);
            }
        }
        
        public static string label_favorites_dalnevan_BFBBF {
            get {
                return ResourceManager.GetString("label_favorites_dalnevan_BFBBF", resourceCulture);
            }
        }
        
        public static string label_favorites_dalnevan_BFBBS {
            get {
                return ResourceManager.GetString("label_favorites_dalnevan_BFBBS", resourceCulture);
            }
        }
        
        public static string label_favorites_dalnevan_BFBVL {
            get {
                return ResourceManager.GetString("label_favorites_dalnevan_BFBVL", resourceCulture);
            }
        }
        
        public static string label_favorites_domestic {
            get {
                return ResourceManager.GetString("label_favorites_domestic", resourceCulture);
            }
        }
        
        public static string label_favorites_overseas {
            get {
                return ResourceManager.GetString("label_favorites_overseas", resourceCulture);
            }
        }
        
        public static string label_favourites {
            get {
                return ResourceManager.GetString("label_favourites", resourceCulture);
            }
        }
        
        public static string label_fee {
            get {
                return ResourceManager.GetString("label_fee", resourceCulture);
            }
        }
        
        public static string label_fees {
            get {
                return ResourceManager.GetString("label_fees", resourceCulture);
            }
        }
        
        public static string label_file_type {
            get {
                return ResourceManager.GetString("label_file_type", resourceCulture);
            }
        }
        
        public static string label_fingerprint {
            get {
                return ResourceManager.GetString("label_fingerprint", resourceCulture);
            }
        }
        
        public static string label_First_Name {
            get {
                return ResourceManager.GetString("label_First_Name", resourceCulture);
            }
        }
        
        public static string label_first_payment_date {
            get {
                return ResourceManager.GetString("label_first_payment_date", resourceCulture);
            }
        }
        
        public static string label_first_payment_date_colon {
            get {
                return ResourceManager.GetString("label_first_payment_date_colon", resourceCulture);
            }
        }
        
        public static string label_fix_deposit {
            get {
                return ResourceManager.GetString("label_fix_deposit", resourceCulture);
            }
        }
        
        public static string label_fix_deposit_rate {
            get {
                return ResourceManager.GetString("label_fix_deposit_rate", resourceCulture);
            }
        }
        
        public static string label_FixDepositInterestRate {
            get {
                return ResourceManager.GetString("label_FixDepositInterestRate", resourceCulture);
            }
        }
        
        public static string label_fixed_deposit {
            get {
                return ResourceManager.GetString("label_fixed_deposit", resourceCulture);
            }
        }
        
        public static string label_fixed_deposit_dtls {
            get {
                return ResourceManager.GetString("label_fixed_deposit-dtls", resourceCulture);
            }
        }
        
        public static string label_fixed_deposit_validation_message {
            get {
                return ResourceManager.GetString("label_fixed_deposit_validation_message", resourceCulture);
            }
        }
        
        public static string label_fixeddeposit__interestrate {
            get {
                return ResourceManager.GetString("label_fixeddeposit__interestrate", resourceCulture);
            }
        }
        
        public static string label_FixedDepositInterestRates {
            get {
                return ResourceManager.GetString("label_FixedDepositInterestRates", resourceCulture);
            }
        }
    }
}
