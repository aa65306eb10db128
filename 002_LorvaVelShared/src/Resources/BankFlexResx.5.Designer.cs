namespace LorvaVel.Shared.Resources {
    public partial class BankFlexResx {
        
        public static string lbl_email_address {
            get {
                return ResourceManager.GetString("lbl_email_address", resourceCulture);
            }
        }
        
        public static string lbl_email_address_colon {
            get {
                return ResourceManager.GetString("lbl_email_address_colon", resourceCulture);
            }
        }
        
        public static string lbl_EmailDALNEVAN {
            get {
                return ResourceManager.GetString("lbl_EmailDALNEVAN", resourceCulture);
            }
        }
        
        public static string lbl_EmailDALNEVAN_BFBBC {
            get {
                return ResourceManager.GetString("lbl_EmailDALNEVAN_BFBBC", resourceCulture);
            }
        }
        
        public static string lbl_EmailDALNEVAN_BFBBF {
            get {
                return ResourceManager.GetString("lbl_EmailDALNEVAN_BFBBF", resourceCulture);
            }
        }
        
        public static string lbl_EmailDALNEVAN_BFBBS {
            get {
                return ResourceManager.GetString("lbl_EmailDALNEVAN_BFBBS", resourceCulture);
            }
        }
        
        public static string lbl_EmailDALNEVAN_BFBVL {
            get {
                return ResourceManager.GetString("lbl_EmailDALNEVAN_BFBVL", resourceCulture);
            }
        }
        
        public static string lbl_emailcolon {
            get {
                return ResourceManager.GetString("lbl_emailcolon", resourceCulture);
            }
        }
        
        public static string lbl_emailnot {
            get {
                return ResourceManager.GetString("lbl_emailnot", resourceCulture);
            }
        }
        
        public static string lbl_emails {
            get {
                return ResourceManager.GetString("lbl_emails", resourceCulture);
            }
        }
        
        public static string lbl_emails_colon {
            get {
                return ResourceManager.GetString("lbl_emails_colon", resourceCulture);
            }
        }
        
        public static string lbl_first_time_biometric_registration {
            get {
                return ResourceManager.GetString("lbl_first_time_biometric_registration", resourceCulture);
            }
        }
        
        public static string lbl_first_time_faceId_registration {
            get {
                return ResourceManager.GetString("lbl_first_time_faceId_registration", resourceCulture);
            }
        }
        
        public static string lbl_first_time_fingerprint_registration {
            get {
                return ResourceManager.GetString("lbl_first_time_fingerprint_registration", resourceCulture);
            }
        }
        
        public static string lbl_HalfYearly {
            get {
                return ResourceManager.GetString("lbl_HalfYearly", resourceCulture);
            }
        }
        
        public static string lbl_idle_session_timeout {
            get {
                return ResourceManager.GetString("lbl_idle_session_timeout", resourceCulture);
            }
        }
        
        public static string lbl_idle_session_timeout_seconds {
            get {
                return ResourceManager.GetString("lbl_idle_session_timeout_seconds", resourceCulture);
            }
        }
        
        public static string lbl_local_banks_beneficiary {
            get {
                return ResourceManager.GetString("lbl_local_banks_beneficiary", resourceCulture);
            }
        }
        
        public static string lbl_login_contract {
            get {
                return ResourceManager.GetString("lbl_login_contract", resourceCulture);
            }
        }
        
        public static string lbl_login_id_caps {
            get {
                return ResourceManager.GetString("lbl_login_id_caps", resourceCulture);
            }
        }
        
        public static string lbl_MondayToSunday {
            get {
                return ResourceManager.GetString("lbl_MondayToSunday", resourceCulture);
            }
        }
        
        public static string lbl_Monthly {
            get {
                return ResourceManager.GetString("lbl_Monthly", resourceCulture);
            }
        }
        
        public static string lbl_next_payment_date {
            get {
                return ResourceManager.GetString("lbl_next_payment_date", resourceCulture);
            }
        }
        
        public static string lbl_next_payment_date_without_colon {
            get {
                return ResourceManager.GetString("lbl_next_payment_date_without_colon", resourceCulture);
            }
        }
        
        public static string lbl_NoEndDate {
            get {
                return ResourceManager.GetString("lbl_NoEndDate", resourceCulture);
            }
        }
        
        public static string lbl_notification_messages {
            get {
                return ResourceManager.GetString("lbl_notification_messages", resourceCulture);
            }
        }
        
        public static string lbl_ONE_TIME_SCHEDULE {
            get {
                return ResourceManager.GetString("lbl_ONE_TIME_SCHEDULE", resourceCulture);
            }
        }
        
        public static string lbl_original_amount_colon {
            get {
                return ResourceManager.GetString("lbl_original_amount_colon", resourceCulture);
            }
        }
        
        public static string lbl_outstanding_amount {
            get {
                return ResourceManager.GetString("lbl_outstanding_amount", resourceCulture);
            }
        }
        
        public static string lbl_outstanding_amount_without_colon {
            get {
                return ResourceManager.GetString("lbl_outstanding_amount_without_colon", resourceCulture);
            }
        }
        
        public static string lbl_overdraft_details {
            get {
                return ResourceManager.GetString("lbl_overdraft_details", resourceCulture);
            }
        }
        
        public static string lbl_overseas_beneficiary {
            get {
                return ResourceManager.GetString("lbl_overseas_beneficiary", resourceCulture);
            }
        }
        
        public static string lbl_password {
            get {
                return ResourceManager.GetString("lbl_password", resourceCulture);
            }
        }
        
        public static string lbl_password_caps {
            get {
                return ResourceManager.GetString("lbl_password_caps", resourceCulture);
            }
        }
        
        public static string lbl_pay_later {
            get {
                return ResourceManager.GetString("lbl_pay_later", resourceCulture);
            }
        }
        
        public static string lbl_paymentdetail {
            get {
                return ResourceManager.GetString("lbl_paymentdetail", resourceCulture);
            }
        }
        
        public static string lbl_paymentdetail1 {
            get {
                return ResourceManager.GetString("lbl_paymentdetail1", resourceCulture);
            }
        }
        
        public static string lbl_paymentdetail1_without_colon {
            get {
                return ResourceManager.GetString("lbl_paymentdetail1_without_colon", resourceCulture);
            }
        }
        
        public static string lbl_paymentdetail2 {
            get {
                return ResourceManager.GetString("lbl_paymentdetail2", resourceCulture);
            }
        }
        
        public static string lbl_paymentdetail2_without_colon {
            get {
                return ResourceManager.GetString("lbl_paymentdetail2_without_colon", resourceCulture);
            }
        }
        
        public static string lbl_paymentdetail3 {
            get {
                return ResourceManager.GetString("lbl_paymentdetail3", resourceCulture);
            }
        }
        
        public static string lbl_paymentdetail3_without_colon {
            get {
                return ResourceManager.GetString("lbl_paymentdetail3_without_colon", resourceCulture);
            }
        }
        
        public static string lbl_PaymentPurpose {
            get {
                return ResourceManager.GetString("lbl_PaymentPurpose", resourceCulture);
            }
        }
        
        public static string lbl_pending_instruction_summary {
            get {
                return ResourceManager.GetString("lbl_pending_instruction_summary", resourceCulture);
            }
        }
        
        public static string lbl_pending_summary_IN {
            get {
                return ResourceManager.GetString("lbl_pending_summary_IN", resourceCulture);
            }
        }
        
        public static string lbl_Phone {
            get {
                return ResourceManager.GetString("lbl_Phone", resourceCulture);
            }
        }
        
        public static string lbl_PhoneDALNEVAN {
            get {
                return ResourceManager.GetString("lbl_PhoneDALNEVAN", resourceCulture);
            }
        }
        
        public static string lbl_pymt_standing_instruction {
            get {
                return ResourceManager.GetString("lbl_pymt_standing_instruction", resourceCulture);
            }
        }
        
        public static string lbl_Quarterly {
            get {
                return ResourceManager.GetString("lbl_Quarterly", resourceCulture);
            }
        }
        
        public static string lbl_Receiving_Account {
            get {
                return ResourceManager.GetString("lbl_Receiving_Account", resourceCulture);
            }
        }
        
        public static string lbl_Receiving_Account_without_colon {
            get {
                return ResourceManager.GetString("lbl_Receiving_Account_without_colon", resourceCulture);
            }
        }
        
        public static string lbl_Receiving_Amount {
            get {
                return ResourceManager.GetString("lbl_Receiving_Amount", resourceCulture);
            }
        }
        
        public static string lbl_reference_number {
            get {
                return ResourceManager.GetString("lbl_reference_number", resourceCulture);
            }
        }
        
        public static string lbl_reference_with_hash {
            get {
                return ResourceManager.GetString("lbl_reference_with_hash", resourceCulture);
            }
        }
        
        public static string lbl_reference_with_hash_without_colon {
            get {
                return ResourceManager.GetString("lbl_reference_with_hash_without_colon", resourceCulture);
            }
        }
        
        public static string lbl_refund {
            get {
                return ResourceManager.GetString("lbl_refund", resourceCulture);
            }
        }
        
        public static string lbl_remark_colon {
            get {
                return ResourceManager.GetString("lbl_remark_colon", resourceCulture);
            }
        }
        
        public static string lbl_remove_confirmation {
            get {
                return ResourceManager.GetString("lbl_remove_confirmation", resourceCulture);
            }
        }
        
        public static string lbl_repeat {
            get {
                return ResourceManager.GetString("lbl_repeat", resourceCulture);
            }
        }
        
        public static string lbl_retake_photo {
            get {
                return ResourceManager.GetString("lbl_retake_photo", resourceCulture);
            }
        }
        
        public static string lbl_return {
            get {
                return ResourceManager.GetString("lbl_return", resourceCulture);
            }
        }
        
        public static string lbl_save_template_for_future_use {
            get {
                return ResourceManager.GetString("lbl_save_template_for_future_use", resourceCulture);
            }
        }
        
        public static string lbl_schedule {
            get {
                return ResourceManager.GetString("lbl_schedule", resourceCulture);
            }
        }
        
        public static string lbl_Sending_Amount {
            get {
                return ResourceManager.GetString("lbl_Sending_Amount", resourceCulture);
            }
        }
        
        public static string lbl_Sending_Amount_without_colon {
            get {
                return ResourceManager.GetString("lbl_Sending_Amount_without_colon", resourceCulture);
            }
        }
        
        public static string lbl_service_description {
            get {
                return ResourceManager.GetString("lbl_service_description", resourceCulture);
            }
        }
        
        public static string lbl_service_description_without_colon {
            get {
                return ResourceManager.GetString("lbl_service_description_without_colon", resourceCulture);
            }
        }
        
        public static string lbl_settlement_account_number {
            get {
                return ResourceManager.GetString("lbl_settlement_account_number", resourceCulture);
            }
        }
        
        public static string lbl_settlement_account_number_without_colon {
            get {
                return ResourceManager.GetString("lbl_settlement_account_number_without_colon", resourceCulture);
            }
        }
        
        public static string lbl_ShowTransactionStatement {
            get {
                return ResourceManager.GetString("lbl_ShowTransactionStatement", resourceCulture);
            }
        }
        
        public static string lbl_ShowTransactionStatement_witout_colon {
            get {
                return ResourceManager.GetString("lbl_ShowTransactionStatement_witout_colon", resourceCulture);
            }
        }
        
        public static string lbl_supporting_document {
            get {
                return ResourceManager.GetString("lbl_supporting_document", resourceCulture);
            }
        }
        
        public static string lbl_supporting_document_without_colon {
            get {
                return ResourceManager.GetString("lbl_supporting_document_without_colon", resourceCulture);
            }
        }
        
        public static string lbl_swap_contract {
            get {
                return ResourceManager.GetString("lbl_swap_contract", resourceCulture);
            }
        }
        
        public static string lbl_swift_code {
            get {
                return ResourceManager.GetString("lbl_swift_code", resourceCulture);
            }
        }
        
        public static string lbl_swift_code_colon {
            get {
                return ResourceManager.GetString("lbl_swift_code_colon", resourceCulture);
            }
        }
        
        public static string lbl_td_amount_colon {
            get {
                return ResourceManager.GetString("lbl_td_amount_colon", resourceCulture);
            }
        }
        
        public static string lbl_td_ben_swift_colon {
            get {
                return ResourceManager.GetString("lbl_td_ben_swift_colon", resourceCulture);
            }
        }
        
        public static string lbl_td_beneficiary_account_number_colon {
            get {
                return ResourceManager.GetString("lbl_td_beneficiary_account_number_colon", resourceCulture);
            }
        }
        
        public static string lbl_td_beneficiary_bank_name_colon {
            get {
                return ResourceManager.GetString("lbl_td_beneficiary_bank_name_colon", resourceCulture);
            }
        }
        
        public static string lbl_td_beneficiary_name_colon {
            get {
                return ResourceManager.GetString("lbl_td_beneficiary_name_colon", resourceCulture);
            }
        }
        
        public static string lbl_td_debit_account_name_colon {
            get {
                return ResourceManager.GetString("lbl_td_debit_account_name_colon", resourceCulture);
            }
        }
        
        public static string lbl_td_debit_account_number_colon {
            get {
                return ResourceManager.GetString("lbl_td_debit_account_number_colon", resourceCulture);
            }
        }
        
        public static string lbl_td_export_advice {
            get {
                return ResourceManager.GetString("lbl_td_export_advice", resourceCulture);
            }
        }
        
        public static string lbl_td_narration_colon {
            get {
                return ResourceManager.GetString("lbl_td_narration_colon", resourceCulture);
            }
        }
        
        public static string lbl_td_purpose_colon {
            get {
                return ResourceManager.GetString("lbl_td_purpose_colon", resourceCulture);
            }
        }
        
        public static string lbl_td_reference_id_colon {
            get {
                return ResourceManager.GetString("lbl_td_reference_id_colon", resourceCulture);
            }
        }
        
        public static string lbl_td_source_account_colon {
            get {
                return ResourceManager.GetString("lbl_td_source_account_colon", resourceCulture);
            }
        }
        
        public static string lbl_td_source_account_name_colon {
            get {
                return ResourceManager.GetString("lbl_td_source_account_name_colon", resourceCulture);
            }
        }
        
        public static string lbl_td_txn_dateTime_colon {
            get {
                return ResourceManager.GetString("lbl_td_txn_dateTime_colon", resourceCulture);
            }
        }
        
        public static string lbl_td_value_date_colon {
            get {
                return ResourceManager.GetString("lbl_td_value_date_colon", resourceCulture);
            }
        }
        
        public static string lbl_td_who_shall_colon {
            get {
                return ResourceManager.GetString("lbl_td_who_shall_colon", resourceCulture);
            }
        }
        
        public static string Lbl_terms_and_conditions {
            get {
                return ResourceManager.GetString("Lbl_terms_and_conditions", resourceCulture);
            }
        }
        
        public static string lbl_Total_Block_Balance {
            get {
                return ResourceManager.GetString("lbl_Total_Block_Balance", resourceCulture);
            }
        }
        
        public static string lbl_transaction_date {
            get {
                return ResourceManager.GetString("lbl_transaction_date", resourceCulture);
            }
        }
        
        public static string lbl_transaction_date_without_colon {
            get {
                return ResourceManager.GetString("lbl_transaction_date_without_colon", resourceCulture);
            }
        }
        
        public static string lbl_transaction_id_colon {
            get {
                return ResourceManager.GetString("lbl_transaction_id_colon", resourceCulture);
            }
        }
        
        public static string lbl_TransactionCurrency {
            get {
                return ResourceManager.GetString("lbl_TransactionCurrency", resourceCulture);
            }
        }
        
        public static string lbl_TransactionCurrency_colon {
            get {
                return ResourceManager.GetString("lbl_TransactionCurrency_colon", resourceCulture);
            }
        }
        
        public static string lbl_TRANSFER_ANNUALLY {
            get {
                return ResourceManager.GetString("lbl_TRANSFER_ANNUALLY", resourceCulture);
            }
        }
        
        public static string lbl_TRANSFER_DAILY {
            get {
                return ResourceManager.GetString("lbl_TRANSFER_DAILY", resourceCulture);
            }
        }
        
        public static string lbl_TRANSFER_FORTNIGHTLY {
            get {
                return ResourceManager.GetString("lbl_TRANSFER_FORTNIGHTLY", resourceCulture);
            }
        }
        
        public static string lbl_TRANSFER_MONTHLY {
            get {
                return ResourceManager.GetString("lbl_TRANSFER_MONTHLY", resourceCulture);
            }
        }
        
        public static string lbl_TRANSFER_WEEKLY {
            get {
                return ResourceManager.GetString("lbl_TRANSFER_WEEKLY", resourceCulture);
            }
        }
        
        public static string lbl_TRANSFER_YEARLY {
            get {
                return ResourceManager.GetString("lbl_TRANSFER_YEARLY", resourceCulture);
            }
        }
        
        public static string lbl_Until_Further_Notice {
            get {
                return ResourceManager.GetString("lbl_Until_Further_Notice", resourceCulture);
            }
        }
        
        public static string lbl_user_id {
            get {
                return ResourceManager.GetString("lbl_user_id", resourceCulture);
            }
        }
        
        public static string lbl_Weekly {
            get {
                return ResourceManager.GetString("lbl_Weekly", resourceCulture);
            }
        }
        
        public static string lbl_whenToTransfers {
            get {
                return ResourceManager.GetString("lbl_whenToTransfers", resourceCulture);
            }
        }
        
        public static string lbl_whenToTransfers_colon {
            get {
                return ResourceManager.GetString("lbl_whenToTransfers_colon", resourceCulture);
            }
        }
        
        public static string lbl_Yearly {
            get {
                return ResourceManager.GetString("lbl_Yearly", resourceCulture);
            }
        }
        
        public static string lblAuthorisation {
            get {
                return ResourceManager.GetString("lblAuthorisation", resourceCulture);
            }
        }
        
        public static string lblAwaitingAuthorisation {
            get {
                return ResourceManager.GetString("lblAwaitingAuthorisation", resourceCulture);
            }
        }
        
        public static string lblBills {
            get {
                return ResourceManager.GetString("lblBills", resourceCulture);
            }
        }
        
        public static string lblNewBeneficiary {
            get {
                return ResourceManager.GetString("lblNewBeneficiary", resourceCulture);
            }
        }
        
        public static string lblNoEndDate {
            get {
                return ResourceManager.GetString("lblNoEndDate", resourceCulture);
            }
        }
        
        public static string lblNote_msg {
            get {
                return ResourceManager.GetString("lblNote_msg", resourceCulture);
            }
        }
        
        public static string lblOverDraftAccountDetails {
            get {
                return ResourceManager.GetString("lblOverDraftAccountDetails", resourceCulture);
            }
        }
        
        public static string lblOwnAccountTransfer {
            get {
                return ResourceManager.GetString("lblOwnAccountTransfer", resourceCulture);
            }
        }
        
        public static string lblSecurity {
            get {
                return ResourceManager.GetString("lblSecurity", resourceCulture);
            }
        }
        
        public static string lblSelectContract {
            get {
                return ResourceManager.GetString("lblSelectContract", resourceCulture);
            }
        }
        
        public static string lblTransfer_Equivalent_Amount {
            get {
                return ResourceManager.GetString("lblTransfer_Equivalent_Amount", resourceCulture);
            }
        }
        
        public static string lblTransfer_Equivalent_Amount_without_colon {
            get {
                return ResourceManager.GetString("lblTransfer_Equivalent_Amount_without_colon", resourceCulture);
            }
        }
        
        public static string loading_msg {
            get {
                return ResourceManager.GetString("loading_msg", resourceCulture);
            }
        }
        
        public static string loan_account_number_colon {
            get {
                return ResourceManager.GetString("loan_account_number_colon", resourceCulture);
            }
        }
        
        public static string loan_amount_max_limit {
            get {
                return ResourceManager.GetString("loan_amount_max_limit", resourceCulture);
            }
        }
        
        public static string loan_amount_validation {
            get {
                return ResourceManager.GetString("loan_amount_validation", resourceCulture);
            }
        }
        
        public static string loan_business_loan {
            get {
                return ResourceManager.GetString("loan_business_loan", resourceCulture);
            }
        }
        
        public static string loan_businessregistration {
            get {
                return ResourceManager.GetString("loan_businessregistration", resourceCulture);
            }
        }
        
        public static string loan_education_loan {
            get {
                return ResourceManager.GetString("loan_education_loan", resourceCulture);
            }
        }
        
        public static string loan_personal_loan {
            get {
                return ResourceManager.GetString("loan_personal_loan", resourceCulture);
            }
        }
        
        public static string loan_salary {
            get {
                return ResourceManager.GetString("loan_salary", resourceCulture);
            }
        }
        
        public static string loan_taxreturns {
            get {
                return ResourceManager.GetString("loan_taxreturns", resourceCulture);
            }
        }
        
        public static string loan_validation_message_equal_to_zero {
            get {
                return ResourceManager.GetString("loan_validation_message_equal_to_zero", resourceCulture);
            }
        }
        
        public static string loan_validation_message_greater_than_zero {
            get {
                return ResourceManager.GetString("loan_validation_message_greater_than_zero", resourceCulture);
            }
        }
        
        public static string local_banks_beneficiary {
            get {
                return ResourceManager.GetString("local_banks_beneficiary", resourceCulture);
            }
        }
        
        public static string local_transfer_authorisation_summary {
            get {
                return ResourceManager.GetString("local_transfer_authorisation_summary", resourceCulture);
            }
        }
        
        public static string local_transfer_authorisation_summary_message_pop_up {
            get {
                return ResourceManager.GetString("local_transfer_authorisation_summary_message_pop_up", resourceCulture);
            }
        }
        
        public static string local_transfers_total {
            get {
                return ResourceManager.GetString("local_transfers_total", resourceCulture);
            }
        }
        
        public static string local_transfers_total_without_colon {
            get {
                return ResourceManager.GetString("local_transfers_total_without_colon", resourceCulture);
            }
        }
        
        public static string location_permission_required {
            get {
                return ResourceManager.GetString("location_permission_required", resourceCulture);
            }
        }
        
        public static string location_service_turned_off {
            get {
                return ResourceManager.GetString("location_service_turned_off", resourceCulture);
            }
        }
        
        public static string LOGIN_OTP_EXPIRED {
            get {
                return ResourceManager.GetString("LOGIN_OTP_EXPIRED", resourceCulture);
            }
        }
        
        public static string login_security_basic {
            get {
                return ResourceManager.GetString("login_security_basic", resourceCulture);
            }
        }
        
        public static string login_security_biometric {
            get {
                return ResourceManager.GetString("login_security_biometric", resourceCulture);
            }
        }
        
        public static string login_security_faceid {
            get {
                return ResourceManager.GetString("login_security_faceid", resourceCulture);
            }
        }
        
        public static string login_security_fp {
            get {
                return ResourceManager.GetString("login_security_fp", resourceCulture);
            }
        }
        
        public static string login_security_otp {
            get {
                return ResourceManager.GetString("login_security_otp", resourceCulture);
            }
        }
        
        public static string login_with_biometric {
            get {
                return ResourceManager.GetString("login_with_biometric", resourceCulture);
            }
        }
        
        public static string login_with_faceid {
            get {
                return ResourceManager.GetString("login_with_faceid", resourceCulture);
            }
        }
        
        public static string login_with_fingerprint {
            get {
                return ResourceManager.GetString("login_with_fingerprint", resourceCulture);
            }
        }
        
        public static string logout_message {
            get {
                return ResourceManager.GetString("logout_message", resourceCulture);
            }
        }
        
        public static string main_application_label_name {
            get {
                return ResourceManager.GetString("main_application_label_name", resourceCulture);
            }
        }
        
        public static string main_application_label_name_BFBBC {
            get {
                return ResourceManager.GetString("main_application_label_name_BFBBC", resourceCulture);
            }
        }
        
        public static string main_application_label_name_BFBBF {
            get {
                return ResourceManager.GetString("main_application_label_name_BFBBF", resourceCulture);
            }
        }
        
        public static string main_application_label_name_BFBBS {
            get {
                return ResourceManager.GetString("main_application_label_name_BFBBS", resourceCulture);
            }
        }
        
        public static string main_application_label_name_BFBFL {
            get {
                return ResourceManager.GetString("main_application_label_name_BFBFL", resourceCulture);
            }
        }
        
        public static string main_application_label_name_BFBVL {
            get {
                return ResourceManager.GetString("main_application_label_name_BFBVL", resourceCulture);
            }
        }
        
        public static string MAINTAIN_ORDINARY_BENEFICIARY {
            get {
                return ResourceManager.GetString("MAINTAIN_ORDINARY_BENEFICIARY", resourceCulture);
            }
        }
        
        public static string MAINTAIN_ORDINARY_BENEFICIARY_SAME_BANK_BFBBC {
            get {
                return ResourceManager.GetString("MAINTAIN_ORDINARY_BENEFICIARY_SAME_BANK_BFBBC", resourceCulture);
            }
        }
        
        public static string MAINTAIN_ORDINARY_BENEFICIARY_SAME_BANK_BFBBF {
            get {
                return ResourceManager.GetString("MAINTAIN_ORDINARY_BENEFICIARY_SAME_BANK_BFBBF", resourceCulture);
            }
        }
        
        public static string MAINTAIN_ORDINARY_BENEFICIARY_SAME_BANK_BFBBS {
            get {
                return ResourceManager.GetString("MAINTAIN_ORDINARY_BENEFICIARY_SAME_BANK_BFBBS", resourceCulture);
            }
        }
        
        public static string MAINTAIN_ORDINARY_BENEFICIARY_SAME_BANK_BFBFL {
            get {
                return ResourceManager.GetString("MAINTAIN_ORDINARY_BENEFICIARY_SAME_BANK_BFBFL", resourceCulture);
            }
        }
        
        public static string MAINTAIN_ORDINARY_BENEFICIARY_SAME_BANK_BFBVL {
            get {
                return ResourceManager.GetString("MAINTAIN_ORDINARY_BENEFICIARY_SAME_BANK_BFBVL", resourceCulture);
            }
        }
        
        public static string MAINTAIN_OVERSEAS_BENEFICIARY {
            get {
                return ResourceManager.GetString("MAINTAIN_OVERSEAS_BENEFICIARY", resourceCulture);
            }
        }
        
        public static string Maker_Display {
            get {
                return ResourceManager.GetString("Maker_Display", resourceCulture);
            }
        }
        
        public static string map_BRANCH {
            get {
                return ResourceManager.GetString("map_BRANCH", resourceCulture);
            }
        }
        
        public static string maturity_option_1 {
            get {
                return ResourceManager.GetString("maturity_option_1", resourceCulture);
            }
        }
        
        public static string maturity_option_2 {
            get {
                return ResourceManager.GetString("maturity_option_2", resourceCulture);
            }
        }
        
        public static string maturity_option_3 {
            get {
                return ResourceManager.GetString("maturity_option_3", resourceCulture);
            }
        }
        
        public static string menu_account_summary {
            get {
                return ResourceManager.GetString("menu_account_summary", resourceCulture);
            }
        }
        
        public static string menu_adhoc_payment {
            get {
                return ResourceManager.GetString("menu_adhoc_payment", resourceCulture);
            }
        }
        
        public static string menu_domestic_single {
            get {
                return ResourceManager.GetString("menu_domestic_single", resourceCulture);
            }
        }
        
        public static string menu_fund_transfer_ordinary {
            get {
                return ResourceManager.GetString("menu_fund_transfer_ordinary", resourceCulture);
            }
        }
        
        public static string menu_FX {
            get {
                return ResourceManager.GetString("menu_FX", resourceCulture);
            }
        }
        
        public static string menu_IAT {
            get {
                return ResourceManager.GetString("menu_IAT", resourceCulture);
            }
        }
        
        public static string menu_international_payments {
            get {
                return ResourceManager.GetString("menu_international_payments", resourceCulture);
            }
        }
        
        public static string menu_maintain_payment_arrangement {
            get {
                return ResourceManager.GetString("menu_maintain_payment_arrangement", resourceCulture);
            }
        }
        
        public static string menu_maintain_recurring_payments {
            get {
                return ResourceManager.GetString("menu_maintain_recurring_payments", resourceCulture);
            }
        }
        
        public static string menu_maintain_schedule_payment {
            get {
                return ResourceManager.GetString("menu_maintain_schedule_payment", resourceCulture);
            }
        }
        
        public static string menu_maintain_scheduled_fund_transfer {
            get {
                return ResourceManager.GetString("menu_maintain_scheduled_fund_transfer", resourceCulture);
            }
        }
        
        public static string menu_messaging {
            get {
                return ResourceManager.GetString("menu_messaging", resourceCulture);
            }
        }
        
        public static string menu_ordinary_transfer {
            get {
                return ResourceManager.GetString("menu_ordinary_transfer", resourceCulture);
            }
        }
        
        public static string menu_setup_payment_arrangement {
            get {
                return ResourceManager.GetString("menu_setup_payment_arrangement", resourceCulture);
            }
        }
        
        public static string menu_statement_request {
            get {
                return ResourceManager.GetString("menu_statement_request", resourceCulture);
            }
        }
        
        public static string menu_transaction_history {
            get {
                return ResourceManager.GetString("menu_transaction_history", resourceCulture);
            }
        }
        
        public static string menu_treasury {
            get {
                return ResourceManager.GetString("menu_treasury", resourceCulture);
            }
        }
        
        public static string menu_view_request {
            get {
                return ResourceManager.GetString("menu_view_request", resourceCulture);
            }
        }
        
        public static string MFN_MIX_SUCCESS {
            get {
                return ResourceManager.GetString("MFN_MIX_SUCCESS", resourceCulture);
            }
        }
        
        public static string MFN_MIX_WAITING {
            get {
                return ResourceManager.GetString("MFN_MIX_WAITING", resourceCulture);
            }
        }
        
        public static string MFN_SUCCESS {
            get {
                return ResourceManager.GetString("MFN_SUCCESS", resourceCulture);
            }
        }
        
        public static string MFN_SUCCESS_ABA {
            get {
                return ResourceManager.GetString("MFN_SUCCESS_ABA", resourceCulture);
            }
        }
        
        public static string MFN_WAITING {
            get {
                return ResourceManager.GetString("MFN_WAITING", resourceCulture);
            }
        }
        
        public static string MFNFN_MIX_SUCCESS {
            get {
                return ResourceManager.GetString("MFNFN_MIX_SUCCESS", resourceCulture);
            }
        }
        
        public static string MFNFN_MIX_WAITING {
            get {
                return ResourceManager.GetString("MFNFN_MIX_WAITING", resourceCulture);
            }
        }
        
        public static string MFNFNR_MIX_SUCCESS {
            get {
                return ResourceManager.GetString("MFNFNR_MIX_SUCCESS", resourceCulture);
            }
        }
        
        public static string MFNFNR_MIX_WAITING {
            get {
                return ResourceManager.GetString("MFNFNR_MIX_WAITING", resourceCulture);
            }
        }
        
        public static string MFNFR_MIX_SUCCESS {
            get {
                return ResourceManager.GetString("MFNFR_MIX_SUCCESS", resourceCulture);
            }
        }
        
        public static string MFNFR_MIX_WAITING {
            get {
                return ResourceManager.GetString("MFNFR_MIX_WAITING", resourceCulture);
            }
        }
        
        public static string MFNR_MIX_SUCCESS {
            get {
                return ResourceManager.GetString("MFNR_MIX_SUCCESS", resourceCulture);
            }
        }
        
        public static string MFNR_MIX_WAITING {
            get {
                return ResourceManager.GetString("MFNR_MIX_WAITING", resourceCulture);
            }
        }
        
        public static string MFNR_MIX_WAITING_PAY_LATER_FINAL_AUTHORIZATION {
            get {
                return ResourceManager.GetString("MFNR_MIX_WAITING_PAY_LATER_FINAL_AUTHORIZATION", resourceCulture);
            }
        }
        
        public static string MFNR_MIX_WAITING_PAY_NOW_FINAL_AUTHORIZATION {
            get {
                return ResourceManager.GetString("MFNR_MIX_WAITING_PAY_NOW_FINAL_AUTHORIZATION", resourceCulture);
            }
        }
        
        public static string MFNR_SUCCESS {
            get {
                return ResourceManager.GetString("MFNR_SUCCESS", resourceCulture);
            }
        }
        
        public static string MFNR_WAITING {
            get {
                return ResourceManager.GetString("MFNR_WAITING", resourceCulture);
            }
        }
        
        public static string MFR_MIX_SUCCESS {
            get {
                return ResourceManager.GetString("MFR_MIX_SUCCESS", resourceCulture);
            }
        }
        
        public static string MFR_MIX_WAITING {
            get {
                return ResourceManager.GetString("MFR_MIX_WAITING", resourceCulture);
            }
        }
        
        public static string MFR_SUCCESS {
            get {
                return ResourceManager.GetString("MFR_SUCCESS", resourceCulture);
            }
        }
        
        public static string MFR_WAITING {
            get {
                return ResourceManager.GetString("MFR_WAITING", resourceCulture);
            }
        }
        
        public static string MNFN_SUCCESS {
            get {
                return ResourceManager.GetString("MNFN_SUCCESS", resourceCulture);
            }
        }
    }
}
