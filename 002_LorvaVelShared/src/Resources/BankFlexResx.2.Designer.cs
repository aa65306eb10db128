namespace LorvaVel.Shared.Resources {
    public partial class BankFlexResx {
        
        public static string button_continue {
            get {
                return ResourceManager.GetString("button_continue", resourceCulture);
            }
        }
        
        public static string button_create {
            get {
                return ResourceManager.GetString("button_create", resourceCulture);
            }
        }
        
        public static string button_rename {
            get {
                return ResourceManager.GetString("button_rename", resourceCulture);
            }
        }
        
        public static string camera_access_permission_required {
            get {
                return ResourceManager.GetString("camera_access_permission_required", resourceCulture);
            }
        }
        
        public static string camera_service_turned_off {
            get {
                return ResourceManager.GetString("camera_service_turned_off", resourceCulture);
            }
        }
        
        public static string cancel_activation {
            get {
                return ResourceManager.GetString("cancel_activation", resourceCulture);
            }
        }
        
        public static string cancel_schedule_confirm_msg {
            get {
                return ResourceManager.GetString("cancel_schedule_confirm_msg", resourceCulture);
            }
        }
        
        public static string cannot_authorize_deauthorize {
            get {
                return ResourceManager.GetString("cannot_authorize_deauthorize", resourceCulture);
            }
        }
        
        public static string cash_to_atm {
            get {
                return ResourceManager.GetString("cash_to_atm", resourceCulture);
            }
        }
        
        public static string cb_inst_status_all {
            get {
                return ResourceManager.GetString("cb_inst_status_all", resourceCulture);
            }
        }
        
        public static string cb_inst_status_authorised {
            get {
                return ResourceManager.GetString("cb_inst_status_authorised", resourceCulture);
            }
        }
        
        public static string cb_inst_status_authorization_in_process {
            get {
                return ResourceManager.GetString("cb_inst_status_authorization_in_process", resourceCulture);
            }
        }
        
        public static string cb_inst_status_authorized {
            get {
                return ResourceManager.GetString("cb_inst_status_authorized", resourceCulture);
            }
        }
        
        public static string cb_inst_status_cancelled {
            get {
                return ResourceManager.GetString("cb_inst_status_cancelled", resourceCulture);
            }
        }
        
        public static string cb_inst_status_completed {
            get {
                return ResourceManager.GetString("cb_inst_status_completed", resourceCulture);
            }
        }
        
        public static string cb_inst_status_deauthorised {
            get {
                return ResourceManager.GetString("cb_inst_status_deauthorised", resourceCulture);
            }
        }
        
        public static string cb_inst_status_deauthorized {
            get {
                return ResourceManager.GetString("cb_inst_status_deauthorized", resourceCulture);
            }
        }
        
        public static string cb_inst_status_deleted {
            get {
                return ResourceManager.GetString("cb_inst_status_deleted", resourceCulture);
            }
        }
        
        public static string cb_inst_status_expired {
            get {
                return ResourceManager.GetString("cb_inst_status_expired", resourceCulture);
            }
        }
        
        public static string cb_inst_status_in_authorization {
            get {
                return ResourceManager.GetString("cb_inst_status_in_authorization", resourceCulture);
            }
        }
        
        public static string cb_inst_status_in_process {
            get {
                return ResourceManager.GetString("cb_inst_status_in_process", resourceCulture);
            }
        }
        
        public static string cb_inst_status_inauthorization {
            get {
                return ResourceManager.GetString("cb_inst_status_inauthorization", resourceCulture);
            }
        }
        
        public static string cb_inst_status_inprocess {
            get {
                return ResourceManager.GetString("cb_inst_status_inprocess", resourceCulture);
            }
        }
        
        public static string cb_inst_status_processed {
            get {
                return ResourceManager.GetString("cb_inst_status_processed", resourceCulture);
            }
        }
        
        public static string cb_inst_status_rejected {
            get {
                return ResourceManager.GetString("cb_inst_status_rejected", resourceCulture);
            }
        }
        
        public static string cb_inst_status_rejected_by_abs {
            get {
                return ResourceManager.GetString("cb_inst_status_rejected_by_abs", resourceCulture);
            }
        }
        
        public static string cb_inst_status_rejectedbybol {
            get {
                return ResourceManager.GetString("cb_inst_status_rejectedbybol", resourceCulture);
            }
        }
        
        public static string cb_inst_status_saved {
            get {
                return ResourceManager.GetString("cb_inst_status_saved", resourceCulture);
            }
        }
        
        public static string cb_inst_status_systemdeleted {
            get {
                return ResourceManager.GetString("cb_inst_status_systemdeleted", resourceCulture);
            }
        }
        
        public static string cb_inst_status_waiting_for_authorization {
            get {
                return ResourceManager.GetString("cb_inst_status_waiting_for_authorization", resourceCulture);
            }
        }
        
        public static string cb_inst_status_waitingforauthorization {
            get {
                return ResourceManager.GetString("cb_inst_status_waitingforauthorization", resourceCulture);
            }
        }
        
        public static string cb_inst_status_waitingforReviewer {
            get {
                return ResourceManager.GetString("cb_inst_status_waitingforReviewer", resourceCulture);
            }
        }
        
        public static string cb_instruction_history_heading {
            get {
                return ResourceManager.GetString("cb_instruction_history_heading", resourceCulture);
            }
        }
        
        public static string cb_international_payments_title {
            get {
                return ResourceManager.GetString("cb_international_payments_title", resourceCulture);
            }
        }
        
        public static string cb_Transfers_frequency {
            get {
                return ResourceManager.GetString("cb_Transfers_frequency", resourceCulture);
            }
        }
        
        public static string cb_Transfers_frequency_withootcolon {
            get {
                return ResourceManager.GetString("cb_Transfers_frequency_withootcolon", resourceCulture);
            }
        }
        
        public static string cd_file_exists {
            get {
                return ResourceManager.GetString("cd_file_exists", resourceCulture);
            }
        }
        
        public static string chat_us {
            get {
                return ResourceManager.GetString("chat_us", resourceCulture);
            }
        }
        
        public static string Checker_Display {
            get {
                return ResourceManager.GetString("Checker_Display", resourceCulture);
            }
        }
        
        public static string CHEQUE_BOOK_REQUEST {
            get {
                return ResourceManager.GetString("CHEQUE_BOOK_REQUEST", resourceCulture);
            }
        }
        
        public static string clearing_option_not_set_for_beneficiary_bank {
            get {
                return ResourceManager.GetString("clearing_option_not_set_for_beneficiary_bank", resourceCulture);
            }
        }
        
        public static string clearing_option_not_set_for_beneficiary_bank_amount_currency {
            get {
                return ResourceManager.GetString("clearing_option_not_set_for_beneficiary_bank_amount_currency", resourceCulture);
            }
        }
        
        public static string CLOSE_LETTER_OF_GUARANTEE {
            get {
                return ResourceManager.GetString("CLOSE_LETTER_OF_GUARANTEE", resourceCulture);
            }
        }
        
        public static string CNY_CURRENCY_SYMBOL {
            get {
                return ResourceManager.GetString("CNY_CURRENCY_SYMBOL", resourceCulture);
            }
        }
        
        public static string COMMISSION_TYPE_BEN {
            get {
                return ResourceManager.GetString("COMMISSION_TYPE_BEN", resourceCulture);
            }
        }
        
        public static string COMMISSION_TYPE_OUR {
            get {
                return ResourceManager.GetString("COMMISSION_TYPE_OUR", resourceCulture);
            }
        }
        
        public static string COMMISSION_TYPE_SHA {
            get {
                return ResourceManager.GetString("COMMISSION_TYPE_SHA", resourceCulture);
            }
        }
        
        public static string CONSUMER_LOAN {
            get {
                return ResourceManager.GetString("CONSUMER_LOAN", resourceCulture);
            }
        }
        
        public static string consumer_name {
            get {
                return ResourceManager.GetString("consumer_name", resourceCulture);
            }
        }
        
        public static string consumer_number {
            get {
                return ResourceManager.GetString("consumer_number", resourceCulture);
            }
        }
        
        public static string contactRM {
            get {
                return ResourceManager.GetString("contactRM", resourceCulture);
            }
        }
        
        public static string contract_number {
            get {
                return ResourceManager.GetString("contract_number", resourceCulture);
            }
        }
        
        public static string current_balance {
            get {
                return ResourceManager.GetString("current_balance", resourceCulture);
            }
        }
        
        public static string current_balance_with_colon {
            get {
                return ResourceManager.GetString("current_balance_with_colon", resourceCulture);
            }
        }
        
        public static string current_login_label {
            get {
                return ResourceManager.GetString("current_login_label", resourceCulture);
            }
        }
        
        public static string customer_not_found {
            get {
                return ResourceManager.GetString("customer_not_found", resourceCulture);
            }
        }
        
        public static string CUSTOMER_NOT_FOUND_FOR_CHANNEL {
            get {
                return ResourceManager.GetString("CUSTOMER_NOT_FOUND_FOR_CHANNEL", resourceCulture);
            }
        }
        
        public static string CUSTOMER_NOT_FOUND_FOR_CHANNEL_MSG {
            get {
                return ResourceManager.GetString("CUSTOMER_NOT_FOUND_FOR_CHANNEL_MSG", resourceCulture);
            }
        }
        
        public static string darapay_lbl {
            get {
                return ResourceManager.GetString("darapay_lbl", resourceCulture);
            }
        }
        
        public static string date_validation_wedding {
            get {
                return ResourceManager.GetString("date_validation_wedding", resourceCulture);
            }
        }
        
        public static string deauthorisation_lbl {
            get {
                return ResourceManager.GetString("deauthorisation_lbl", resourceCulture);
            }
        }
        
        public static string deauthorisation_reason {
            get {
                return ResourceManager.GetString("deauthorisation_reason", resourceCulture);
            }
        }
        
        public static string deauthorisation_success_msg {
            get {
                return ResourceManager.GetString("deauthorisation_success_msg", resourceCulture);
            }
        }
        
        public static string decline_reason {
            get {
                return ResourceManager.GetString("decline_reason", resourceCulture);
            }
        }
        
        public static string DECLINE_REASON_INCORRECT_AMOUNT {
            get {
                return ResourceManager.GetString("DECLINE_REASON_INCORRECT_AMOUNT", resourceCulture);
            }
        }
        
        public static string DECLINE_REASON_INCORRECT_BENEFICIARY_DETAIL {
            get {
                return ResourceManager.GetString("DECLINE_REASON_INCORRECT_BENEFICIARY_DETAIL", resourceCulture);
            }
        }
        
        public static string DECLINE_REASON_NOT_REQUIRED_NOW {
            get {
                return ResourceManager.GetString("DECLINE_REASON_NOT_REQUIRED_NOW", resourceCulture);
            }
        }
        
        public static string DECLINE_REASON_OTHER {
            get {
                return ResourceManager.GetString("DECLINE_REASON_OTHER", resourceCulture);
            }
        }
        
        public static string delete_beneficiary_confirm_msg {
            get {
                return ResourceManager.GetString("delete_beneficiary_confirm_msg", resourceCulture);
            }
        }
        
        public static string DELETE_BILL_PAYMENT_SI {
            get {
                return ResourceManager.GetString("DELETE_BILL_PAYMENT_SI", resourceCulture);
            }
        }
        
        public static string delete_confirmation_payment {
            get {
                return ResourceManager.GetString("delete_confirmation_payment", resourceCulture);
            }
        }
        
        public static string DELETE_DOMESTIC_BENEFICIARY {
            get {
                return ResourceManager.GetString("DELETE_DOMESTIC_BENEFICIARY", resourceCulture);
            }
        }
        
        public static string DELETE_DOMESTIC_BENEFICIARY_BFBBS {
            get {
                return ResourceManager.GetString("DELETE_DOMESTIC_BENEFICIARY_BFBBS", resourceCulture);
            }
        }
        
        public static string DELETE_DOMESTIC_BENEFICIARY_BFBCI {
            get {
                return ResourceManager.GetString("DELETE_DOMESTIC_BENEFICIARY_BFBCI", resourceCulture);
            }
        }
        
        public static string DELETE_DOMESTIC_BENEFICIARY_BFBVL {
            get {
                return ResourceManager.GetString("DELETE_DOMESTIC_BENEFICIARY_BFBVL", resourceCulture);
            }
        }
        
        public static string DELETE_DOMESTIC_BENEFICIARY_SAME_BANK_BFBBC {
            get {
                return ResourceManager.GetString("DELETE_DOMESTIC_BENEFICIARY_SAME_BANK_BFBBC", resourceCulture);
            }
        }
        
        public static string DELETE_DOMESTIC_BENEFICIARY_SAME_BANK_BFBBF {
            get {
                return ResourceManager.GetString("DELETE_DOMESTIC_BENEFICIARY_SAME_BANK_BFBBF", resourceCulture);
            }
        }
        
        public static string DELETE_DOMESTIC_BENEFICIARY_SAME_BANK_BFBBS {
            get {
                return ResourceManager.GetString("DELETE_DOMESTIC_BENEFICIARY_SAME_BANK_BFBBS", resourceCulture);
            }
        }
        
        public static string DELETE_DOMESTIC_BENEFICIARY_SAME_BANK_BFBCI {
            get {
                return ResourceManager.GetString("DELETE_DOMESTIC_BENEFICIARY_SAME_BANK_BFBCI", resourceCulture);
            }
        }
        
        public static string DELETE_DOMESTIC_BENEFICIARY_SAME_BANK_BFBFL {
            get {
                return ResourceManager.GetString("DELETE_DOMESTIC_BENEFICIARY_SAME_BANK_BFBFL", resourceCulture);
            }
        }
        
        public static string DELETE_DOMESTIC_BENEFICIARY_SAME_BANK_BFBV {
            get {
                return ResourceManager.GetString("DELETE_DOMESTIC_BENEFICIARY_SAME_BANK_BFBV", resourceCulture);
            }
        }
        
        public static string DELETE_DOMESTIC_PAYMENT_BULK_SI {
            get {
                return ResourceManager.GetString("DELETE_DOMESTIC_PAYMENT_BULK_SI", resourceCulture);
            }
        }
        
        public static string DELETE_DOMESTIC_PAYMENT_SINGLE_SI {
            get {
                return ResourceManager.GetString("DELETE_DOMESTIC_PAYMENT_SINGLE_SI", resourceCulture);
            }
        }
        
        public static string delete_favorites {
            get {
                return ResourceManager.GetString("delete_favorites", resourceCulture);
            }
        }
        
        public static string DELETE_INTER_ACCOUNT_TRANSFER_SI {
            get {
                return ResourceManager.GetString("DELETE_INTER_ACCOUNT_TRANSFER_SI", resourceCulture);
            }
        }
        
        public static string DELETE_INTERNATIONAL_MATURITY_INSTRUCTION {
            get {
                return ResourceManager.GetString("DELETE_INTERNATIONAL_MATURITY_INSTRUCTION", resourceCulture);
            }
        }
        
        public static string DELETE_INTERNATIONAL_PAYMENT_BULK_SI {
            get {
                return ResourceManager.GetString("DELETE_INTERNATIONAL_PAYMENT_BULK_SI", resourceCulture);
            }
        }
        
        public static string DELETE_INTERNATIONAL_TRANSFER_SI {
            get {
                return ResourceManager.GetString("DELETE_INTERNATIONAL_TRANSFER_SI", resourceCulture);
            }
        }
        
        public static string DELETE_OVERSEAS_BENEFICIARY {
            get {
                return ResourceManager.GetString("DELETE_OVERSEAS_BENEFICIARY", resourceCulture);
            }
        }
        
        public static string DELETE_PAYROLL_SI {
            get {
                return ResourceManager.GetString("DELETE_PAYROLL_SI", resourceCulture);
            }
        }
        
        public static string delete_reason {
            get {
                return ResourceManager.GetString("delete_reason", resourceCulture);
            }
        }
        
        public static string DELETE_TRANSFER_BETWEEN_OWN_ACCOUNTS_SI {
            get {
                return ResourceManager.GetString("DELETE_TRANSFER_BETWEEN_OWN_ACCOUNTS_SI", resourceCulture);
            }
        }
        
        public static string DELETE_TRANSFER_TO_SAME_BANK_SI {
            get {
                return ResourceManager.GetString("DELETE_TRANSFER_TO_SAME_BANK_SI", resourceCulture);
            }
        }
        
        public static string Deposit_Product_1 {
            get {
                return ResourceManager.GetString("Deposit_Product_1", resourceCulture);
            }
        }
        
        public static string description_LAK_account {
            get {
                return ResourceManager.GetString("description_LAK_account", resourceCulture);
            }
        }
        
        public static string description_THB_account {
            get {
                return ResourceManager.GetString("description_THB_account", resourceCulture);
            }
        }
        
        public static string description_THB_International_account {
            get {
                return ResourceManager.GetString("description_THB_International_account", resourceCulture);
            }
        }
        
        public static string destination_account_no_not_found {
            get {
                return ResourceManager.GetString("destination_account_no_not_found", resourceCulture);
            }
        }
        
        public static string digipass {
            get {
                return ResourceManager.GetString("digipass", resourceCulture);
            }
        }
        
        public static string doc_label {
            get {
                return ResourceManager.GetString("doc_label", resourceCulture);
            }
        }
        
        public static string DOMESTIC_PAYMENT_BULK {
            get {
                return ResourceManager.GetString("DOMESTIC_PAYMENT_BULK", resourceCulture);
            }
        }
        
        public static string DOMESTIC_PAYMENT_BULK_SI {
            get {
                return ResourceManager.GetString("DOMESTIC_PAYMENT_BULK_SI", resourceCulture);
            }
        }
        
        public static string DOMESTIC_PAYMENT_SINGLE {
            get {
                return ResourceManager.GetString("DOMESTIC_PAYMENT_SINGLE", resourceCulture);
            }
        }
        
        public static string DOMESTIC_PAYMENT_SINGLE_SI {
            get {
                return ResourceManager.GetString("DOMESTIC_PAYMENT_SINGLE_SI", resourceCulture);
            }
        }
        
        public static string EDIT_BILL_PAYMENT_SI {
            get {
                return ResourceManager.GetString("EDIT_BILL_PAYMENT_SI", resourceCulture);
            }
        }
        
        public static string EDIT_DOMESTIC_PAYMENT_BULK_SI {
            get {
                return ResourceManager.GetString("EDIT_DOMESTIC_PAYMENT_BULK_SI", resourceCulture);
            }
        }
        
        public static string EDIT_DOMESTIC_PAYMENT_SINGLE_SI {
            get {
                return ResourceManager.GetString("EDIT_DOMESTIC_PAYMENT_SINGLE_SI", resourceCulture);
            }
        }
        
        public static string edit_favorites {
            get {
                return ResourceManager.GetString("edit_favorites", resourceCulture);
            }
        }
        
        public static string EDIT_INTER_ACCOUNT_TRANSFER_SI {
            get {
                return ResourceManager.GetString("EDIT_INTER_ACCOUNT_TRANSFER_SI", resourceCulture);
            }
        }
        
        public static string edit_international_beneficiary {
            get {
                return ResourceManager.GetString("edit_international_beneficiary", resourceCulture);
            }
        }
        
        public static string EDIT_INTERNATIONAL_MATURITY_INSTRUCTION {
            get {
                return ResourceManager.GetString("EDIT_INTERNATIONAL_MATURITY_INSTRUCTION", resourceCulture);
            }
        }
        
        public static string EDIT_INTERNATIONAL_PAYMENT_BULK_SI {
            get {
                return ResourceManager.GetString("EDIT_INTERNATIONAL_PAYMENT_BULK_SI", resourceCulture);
            }
        }
        
        public static string EDIT_INTERNATIONAL_TRANSFER_SI {
            get {
                return ResourceManager.GetString("EDIT_INTERNATIONAL_TRANSFER_SI", resourceCulture);
            }
        }
        
        public static string edit_local_beneficiary {
            get {
                return ResourceManager.GetString("edit_local_beneficiary", resourceCulture);
            }
        }
        
        public static string EDIT_PAYROLL_SI {
            get {
                return ResourceManager.GetString("EDIT_PAYROLL_SI", resourceCulture);
            }
        }
        
        public static string edit_same_bank_beneficiary_BFBBC {
            get {
                return ResourceManager.GetString("edit_same_bank_beneficiary_BFBBC", resourceCulture);
            }
        }
        
        public static string edit_same_bank_beneficiary_BFBBF {
            get {
                return ResourceManager.GetString("edit_same_bank_beneficiary_BFBBF", resourceCulture);
            }
        }
        
        public static string edit_same_bank_beneficiary_BFBBS {
            get {
                return ResourceManager.GetString("edit_same_bank_beneficiary_BFBBS", resourceCulture);
            }
        }
        
        public static string edit_same_bank_beneficiary_BFBCI {
            get {
                return ResourceManager.GetString("edit_same_bank_beneficiary_BFBCI", resourceCulture);
            }
        }
        
        public static string edit_same_bank_beneficiary_BFBFL {
            get {
                return ResourceManager.GetString("edit_same_bank_beneficiary_BFBFL", resourceCulture);
            }
        }
        
        public static string edit_same_bank_beneficiary_BFBVL {
            get {
                return ResourceManager.GetString("edit_same_bank_beneficiary_BFBVL", resourceCulture);
            }
        }
        
        public static string edit_template {
            get {
                return ResourceManager.GetString("edit_template", resourceCulture);
            }
        }
        
        public static string EDIT_TRANSFER_BETWEEN_OWN_ACCOUNTS_SI {
            get {
                return ResourceManager.GetString("EDIT_TRANSFER_BETWEEN_OWN_ACCOUNTS_SI", resourceCulture);
            }
        }
        
        public static string EDIT_TRANSFER_TO_SAME_BANK_SI {
            get {
                return ResourceManager.GetString("EDIT_TRANSFER_TO_SAME_BANK_SI", resourceCulture);
            }
        }
        
        public static string EditBill_Payment_Batch {
            get {
                return ResourceManager.GetString("EditBill_Payment_Batch", resourceCulture);
            }
        }
        
        public static string ema_request_failed_message {
            get {
                return ResourceManager.GetString("ema_request_failed_message", resourceCulture);
            }
        }
        
        public static string email_transaction_detail_to {
            get {
                return ResourceManager.GetString("email_transaction_detail_to", resourceCulture);
            }
        }
        
        public static string email_transaction_detail_to_colon {
            get {
                return ResourceManager.GetString("email_transaction_detail_to_colon", resourceCulture);
            }
        }
        
        public static string employee_id {
            get {
                return ResourceManager.GetString("employee_id", resourceCulture);
            }
        }
        
        public static string employee_id_colon {
            get {
                return ResourceManager.GetString("employee_id_colon", resourceCulture);
            }
        }
        
        public static string employee_name {
            get {
                return ResourceManager.GetString("employee_name", resourceCulture);
            }
        }
        
        public static string employee_name_colon {
            get {
                return ResourceManager.GetString("employee_name_colon", resourceCulture);
            }
        }
        
        public static string enter_template_name {
            get {
                return ResourceManager.GetString("enter_template_name", resourceCulture);
            }
        }
        
        public static string ENTER_VALID_NUMBER {
            get {
                return ResourceManager.GetString("ENTER_VALID_NUMBER", resourceCulture);
            }
        }
        
        public static string err_fxContractAmountExceedsLimit {
            get {
                return ResourceManager.GetString("err_fxContractAmountExceedsLimit", resourceCulture);
            }
        }
        
        public static string error {
            get {
                return ResourceManager.GetString("error", resourceCulture);
            }
        }
        
        public static string error_no_Currency_Deposit_Product {
            get {
                return ResourceManager.GetString("error_no_Currency_Deposit_Product", resourceCulture);
            }
        }
        
        public static string eWallet_entry_placeholder_enter_amount {
            get {
                return ResourceManager.GetString("eWallet_entry_placeholder_enter_amount", resourceCulture);
            }
        }
        
        public static string ewallet_label_darapay {
            get {
                return ResourceManager.GetString("ewallet_label_darapay", resourceCulture);
            }
        }
        
        public static string exchange_rate {
            get {
                return ResourceManager.GetString("exchange_rate", resourceCulture);
            }
        }
        
        public static string exchange_rate_without_colon {
            get {
                return ResourceManager.GetString("exchange_rate_without_colon", resourceCulture);
            }
        }
        
        public static string face {
            get {
                return ResourceManager.GetString("face", resourceCulture);
            }
        }
        
        public static string faceid_authentication_failed {
            get {
                return ResourceManager.GetString("faceid_authentication_failed", resourceCulture);
            }
        }
        
        public static string faceId_first_time_reg_msg {
            get {
                return ResourceManager.GetString("faceId_first_time_reg_msg", resourceCulture);
            }
        }
        
        public static string faceid_not_activated_enrolled {
            get {
                return ResourceManager.GetString("faceid_not_activated_enrolled", resourceCulture);
            }
        }
        
        public static string faceid_registered_successfully {
            get {
                return ResourceManager.GetString("faceid_registered_successfully", resourceCulture);
            }
        }
        
        public static string FAST_TRANSFER_LBL {
            get {
                return ResourceManager.GetString("FAST_TRANSFER_LBL", resourceCulture);
            }
        }
        
        public static string FD_AMOUNT_VALIDATION {
            get {
                return ResourceManager.GetString("FD_AMOUNT_VALIDATION", resourceCulture);
            }
        }
        
        public static string fee {
            get {
                return ResourceManager.GetString("fee", resourceCulture);
            }
        }
        
        public static string file_downloaded_successfully {
            get {
                return ResourceManager.GetString("file_downloaded_successfully", resourceCulture);
            }
        }
        
        public static string file_downloaded_successfully_with_param {
            get {
                return ResourceManager.GetString("file_downloaded_successfully_with_param", resourceCulture);
            }
        }
        
        public static string file_name_regex_mismatched_message {
            get {
                return ResourceManager.GetString("file_name_regex_mismatched_message", resourceCulture);
            }
        }
        
        public static string file_overwrite_message {
            get {
                return ResourceManager.GetString("file_overwrite_message", resourceCulture);
            }
        }
        
        public static string File_Size_ErrorMsg {
            get {
                return ResourceManager.GetString("File_Size_ErrorMsg", resourceCulture);
            }
        }
        
        public static string fingerprint {
            get {
                return ResourceManager.GetString("fingerprint", resourceCulture);
            }
        }
        
        public static string fingerprint_authentication_failed {
            get {
                return ResourceManager.GetString("fingerprint_authentication_failed", resourceCulture);
            }
        }
        
        public static string fingerprint_first_time_reg_msg {
            get {
                return ResourceManager.GetString("fingerprint_first_time_reg_msg", resourceCulture);
            }
        }
        
        public static string fingerprint_not_activated_enrolled {
            get {
                return ResourceManager.GetString("fingerprint_not_activated_enrolled", resourceCulture);
            }
        }
        
        public static string fingerprint_registered_successfully {
            get {
                return ResourceManager.GetString("fingerprint_registered_successfully", resourceCulture);
            }
        }
        
        public static string first_time_Biometric_registration_confirmation {
            get {
                return ResourceManager.GetString("first_time_Biometric_registration_confirmation", resourceCulture);
            }
        }
        
        public static string first_time_faceid_registration_confirmation {
            get {
                return ResourceManager.GetString("first_time_faceid_registration_confirmation", resourceCulture);
            }
        }
        
        public static string first_time_fingerprint_registration_confirmation {
            get {
                return ResourceManager.GetString("first_time_fingerprint_registration_confirmation", resourceCulture);
            }
        }
        
        public static string first_time_registration_erro {
            get {
                return ResourceManager.GetString("first_time_registration_erro", resourceCulture);
            }
        }
        
        public static string fixed_term_deposit {
            get {
                return ResourceManager.GetString("fixed_term_deposit", resourceCulture);
            }
        }
        
        public static string FJD_CURRENCY_SYMBOL {
            get {
                return ResourceManager.GetString("FJD_CURRENCY_SYMBOL", resourceCulture);
            }
        }
        
        public static string frequency_M01 {
            get {
                return ResourceManager.GetString("frequency_M01", resourceCulture);
            }
        }
        
        public static string frequency_M03 {
            get {
                return ResourceManager.GetString("frequency_M03", resourceCulture);
            }
        }
        
        public static string frequency_M06 {
            get {
                return ResourceManager.GetString("frequency_M06", resourceCulture);
            }
        }
        
        public static string frequency_M12 {
            get {
                return ResourceManager.GetString("frequency_M12", resourceCulture);
            }
        }
        
        public static string from_accounts_count {
            get {
                return ResourceManager.GetString("from_accounts_count", resourceCulture);
            }
        }
        
        public static string functionality_not_implemented {
            get {
                return ResourceManager.GetString("functionality_not_implemented", resourceCulture);
            }
        }
        
        public static string future_dated {
            get {
                return ResourceManager.GetString("future_dated", resourceCulture);
            }
        }
        
        public static string general_error_message {
            get {
                return ResourceManager.GetString("general_error_message", resourceCulture);
            }
        }
        
        public static string gps_turned_off {
            get {
                return ResourceManager.GetString("gps_turned_off", resourceCulture);
            }
        }
        
        public static string header_name_template_dalnevan {
            get {
                return ResourceManager.GetString("header_name_template_dalnevan", resourceCulture);
            }
        }
        
        public static string header_name_template_domestic {
            get {
                return ResourceManager.GetString("header_name_template_domestic", resourceCulture);
            }
        }
        
        public static string header_name_template_iat {
            get {
                return ResourceManager.GetString("header_name_template_iat", resourceCulture);
            }
        }
        
        public static string header_name_template_iat_BFBBC {
            get {
                return ResourceManager.GetString("header_name_template_iat_BFBBC", resourceCulture);
            }
        }
        
        public static string header_name_template_iat_BFBBF {
            get {
                return ResourceManager.GetString("header_name_template_iat_BFBBF", resourceCulture);
            }
        }
        
        public static string header_name_template_iat_BFBBS {
            get {
                return ResourceManager.GetString("header_name_template_iat_BFBBS", resourceCulture);
            }
        }
        
        public static string header_name_template_iat_BFBVL {
            get {
                return ResourceManager.GetString("header_name_template_iat_BFBVL", resourceCulture);
            }
        }
        
        public static string header_name_template_overseas {
            get {
                return ResourceManager.GetString("header_name_template_overseas", resourceCulture);
            }
        }
        
        public static string header_name_template_Payments {
            get {
                return ResourceManager.GetString("header_name_template_Payments", resourceCulture);
            }
        }
        
        public static string header_name_template_Phillipines {
            get {
                return ResourceManager.GetString("header_name_template_Phillipines", resourceCulture);
            }
        }
        
        public static string header_name_template_RWU {
            get {
                return ResourceManager.GetString("header_name_template_RWU", resourceCulture);
            }
        }
        
        public static string header_name_template_SWU {
            get {
                return ResourceManager.GetString("header_name_template_SWU", resourceCulture);
            }
        }
        
        public static string hidden_account_not_available {
            get {
                return ResourceManager.GetString("hidden_account_not_available", resourceCulture);
            }
        }
        
        public static string hidden_success {
            get {
                return ResourceManager.GetString("hidden_success", resourceCulture);
            }
        }
        
        public static string immediate_payment {
            get {
                return ResourceManager.GetString("immediate_payment", resourceCulture);
            }
        }
        
        public static string important_information {
            get {
                return ResourceManager.GetString("important_information", resourceCulture);
            }
        }
        
        public static string incorrect_otp_lbl {
            get {
                return ResourceManager.GetString("incorrect_otp_lbl", resourceCulture);
            }
        }
        
        public static string incorrect_otp_msg {
            get {
                return ResourceManager.GetString("incorrect_otp_msg", resourceCulture);
            }
        }
        
        public static string incorrect_pin_error_msg {
            get {
                return ResourceManager.GetString("incorrect_pin_error_msg", resourceCulture);
            }
        }
        
        public static string Information_header_box {
            get {
                return ResourceManager.GetString("Information_header_box", resourceCulture);
            }
        }
        
        public static string InProcess {
            get {
                return ResourceManager.GetString("InProcess", resourceCulture);
            }
        }
        
        public static string input_rmn_message {
            get {
                return ResourceManager.GetString("input_rmn_message", resourceCulture);
            }
        }
        
        public static string input_rmn_message_BFBBC {
            get {
                return ResourceManager.GetString("input_rmn_message_BFBBC", resourceCulture);
            }
        }
        
        public static string input_rmn_message_BFBBF {
            get {
                return ResourceManager.GetString("input_rmn_message_BFBBF", resourceCulture);
            }
        }
        
        public static string input_rmn_message_BFBBS {
            get {
                return ResourceManager.GetString("input_rmn_message_BFBBS", resourceCulture);
            }
        }
        
        public static string input_rmn_message_BFBVL {
            get {
                return ResourceManager.GetString("input_rmn_message_BFBVL", resourceCulture);
            }
        }
        
        public static string instruction_approve_second_message {
            get {
                return ResourceManager.GetString("instruction_approve_second_message", resourceCulture);
            }
        }
    }
}
