namespace LorvaVel.Shared.Resources {
    /// <summary>
    ///   Strongly-typed resource class.
    /// </summary>
    public partial class BankFlexResx {
        
        public static string MNFN_WAITING {
            get {
                return ResourceManager.GetString("MNFN_WAITING", resourceCulture);
            }
        }
        
        public static string MNFNR_MIX_SUCCESS {
            get {
                return ResourceManager.GetString("MNFNR_MIX_SUCCESS", resourceCulture);
            }
        }
        
        public static string MNFNR_MIX_WAITING {
            get {
                return ResourceManager.GetString("MNFNR_MIX_WAITING", resourceCulture);
            }
        }
        
        public static string MNFR_SUCCESS {
            get {
                return ResourceManager.GetString("MNFR_SUCCESS", resourceCulture);
            }
        }
        
        public static string MNFR_WAITING {
            get {
                return ResourceManager.GetString("MNFR_WAITING", resourceCulture);
            }
        }
        
        public static string modal_dialog_decline_confirmation {
            get {
                return ResourceManager.GetString("modal_dialog_decline_confirmation", resourceCulture);
            }
        }
        
        public static string modal_dialog_decline_these_instructions {
            get {
                return ResourceManager.GetString("modal_dialog_decline_these_instructions", resourceCulture);
            }
        }
        
        public static string modal_dialog_revertback_confirmation {
            get {
                return ResourceManager.GetString("modal_dialog_revertback_confirmation", resourceCulture);
            }
        }
        
        public static string modal_dialog_revertback_these_instructions {
            get {
                return ResourceManager.GetString("modal_dialog_revertback_these_instructions", resourceCulture);
            }
        }
        
        public static string modal_dialog_revertback_this_instruction {
            get {
                return ResourceManager.GetString("modal_dialog_revertback_this_instruction", resourceCulture);
            }
        }
        
        public static string modal_dialog_specifyReasonDetails {
            get {
                return ResourceManager.GetString("modal_dialog_specifyReasonDetails", resourceCulture);
            }
        }
        
        public static string msg_accept_terms_and_conditions_privacy_policy {
            get {
                return ResourceManager.GetString("msg_accept_terms_and_conditions_privacy_policy", resourceCulture);
            }
        }
        
        public static string msg_account_have_no_transaction {
            get {
                return ResourceManager.GetString("msg_account_have_no_transaction", resourceCulture);
            }
        }
        
        public static string msg_activate_account {
            get {
                return ResourceManager.GetString("msg_activate_account", resourceCulture);
            }
        }
        
        public static string msg_agree_to_terms {
            get {
                return ResourceManager.GetString("msg_agree_to_terms", resourceCulture);
            }
        }
        
        public static string msg_agree_to_terms_BFBBC {
            get {
                return ResourceManager.GetString("msg_agree_to_terms_BFBBC", resourceCulture);
            }
        }
        
        public static string msg_agree_to_terms_BFBBF {
            get {
                return ResourceManager.GetString("msg_agree_to_terms_BFBBF", resourceCulture);
            }
        }
        
        public static string msg_agree_to_terms_BFBVL {
            get {
                return ResourceManager.GetString("msg_agree_to_terms_BFBVL", resourceCulture);
            }
        }
        
        public static string msg_app_launch {
            get {
                return ResourceManager.GetString("msg_app_launch", resourceCulture);
            }
        }
        
        public static string msg_card_limit_1 {
            get {
                return ResourceManager.GetString("msg_card_limit_1", resourceCulture);
            }
        }
        
        public static string msg_card_limit_2 {
            get {
                return ResourceManager.GetString("msg_card_limit_2", resourceCulture);
            }
        }
        
        public static string msg_confirm_new_pin {
            get {
                return ResourceManager.GetString("msg_confirm_new_pin", resourceCulture);
            }
        }
        
        public static string msg_confirm_new_pin_error_msg {
            get {
                return ResourceManager.GetString("msg_confirm_new_pin_error_msg", resourceCulture);
            }
        }
        
        public static string msg_confirm_new_pin_error_updated_msg {
            get {
                return ResourceManager.GetString("msg_confirm_new_pin_error_updated_msg", resourceCulture);
            }
        }
        
        public static string msg_deposit_amt_curr_account {
            get {
                return ResourceManager.GetString("msg_deposit_amt_curr_account", resourceCulture);
            }
        }
        
        public static string msg_duration_validation {
            get {
                return ResourceManager.GetString("msg_duration_validation", resourceCulture);
            }
        }
        
        public static string msg_enter_PIN_again {
            get {
                return ResourceManager.GetString("msg_enter_PIN_again", resourceCulture);
            }
        }
        
        public static string msg_fx_rates_can_change {
            get {
                return ResourceManager.GetString("msg_fx_rates_can_change", resourceCulture);
            }
        }
        
        public static string msg_loan_approval_alert {
            get {
                return ResourceManager.GetString("msg_loan-approval-alert", resourceCulture);
            }
        }
        
        public static string msg_onboarding_alerts {
            get {
                return ResourceManager.GetString("msg_onboarding_alerts", resourceCulture);
            }
        }
        
        public static string msg_onborad_finances {
            get {
                return ResourceManager.GetString("msg_onborad_finances", resourceCulture);
            }
        }
        
        public static string msg_personalization_settings {
            get {
                return ResourceManager.GetString("msg_personalization_settings", resourceCulture);
            }
        }
        
        public static string msg_PIN_for_fund {
            get {
                return ResourceManager.GetString("msg_PIN_for_fund", resourceCulture);
            }
        }
        
        public static string msg_PIN_is_different {
            get {
                return ResourceManager.GetString("msg_PIN_is_different", resourceCulture);
            }
        }
        
        public static string msg_PIN_is_incorrect {
            get {
                return ResourceManager.GetString("msg_PIN_is_incorrect", resourceCulture);
            }
        }
        
        public static string msg_pin_length_error {
            get {
                return ResourceManager.GetString("msg_pin_length_error", resourceCulture);
            }
        }
        
        public static string msg_position_BAR_in_frame {
            get {
                return ResourceManager.GetString("msg_position_BAR_in_frame", resourceCulture);
            }
        }
        
        public static string msg_position_card_in_frame {
            get {
                return ResourceManager.GetString("msg_position_card_in_frame", resourceCulture);
            }
        }
        
        public static string msg_position_QR_in_frame {
            get {
                return ResourceManager.GetString("msg_position_QR_in_frame", resourceCulture);
            }
        }
        
        public static string msg_promo_atm_cash_out {
            get {
                return ResourceManager.GetString("msg_promo_atm_cash_out", resourceCulture);
            }
        }
        
        public static string MSG_PROMOTION_EXPIRED {
            get {
                return ResourceManager.GetString("MSG_PROMOTION_EXPIRED", resourceCulture);
            }
        }
        
        public static string msg_rate_validation {
            get {
                return ResourceManager.GetString("msg_rate_validation", resourceCulture);
            }
        }
        
        public static string msg_receiver_acct_will_get {
            get {
                return ResourceManager.GetString("msg_receiver_acct_will_get", resourceCulture);
            }
        }
        
        public static string msg_resend_code {
            get {
                return ResourceManager.GetString("msg_resend_code", resourceCulture);
            }
        }
        
        public static string msg_set_limits_etc {
            get {
                return ResourceManager.GetString("msg_set_limits_etc", resourceCulture);
            }
        }
        
        public static string msg_short_complete_sentence {
            get {
                return ResourceManager.GetString("msg_short_complete_sentence", resourceCulture);
            }
        }
        
        public static string msg_skip_if_logged_in {
            get {
                return ResourceManager.GetString("msg_skip_if_logged_in", resourceCulture);
            }
        }
        
        public static string msg_SMS_sent {
            get {
                return ResourceManager.GetString("msg_SMS_sent", resourceCulture);
            }
        }
        
        public static string msg_success_face_id {
            get {
                return ResourceManager.GetString("msg_success_face_id", resourceCulture);
            }
        }
        
        public static string msg_success_STO_create {
            get {
                return ResourceManager.GetString("msg_success_STO_create", resourceCulture);
            }
        }
        
        public static string msg_too_many_attempts {
            get {
                return ResourceManager.GetString("msg_too_many_attempts", resourceCulture);
            }
        }
        
        public static string msg_transfer_by_QR_code {
            get {
                return ResourceManager.GetString("msg_transfer_by_QR_code", resourceCulture);
            }
        }
        
        public static string msg_transfer_eq_over {
            get {
                return ResourceManager.GetString("msg_transfer_eq_over", resourceCulture);
            }
        }
        
        public static string msg_verify_id {
            get {
                return ResourceManager.GetString("msg_verify_id", resourceCulture);
            }
        }
        
        public static string msg_welcome_Mobile_text {
            get {
                return ResourceManager.GetString("msg_welcome_Mobile_text", resourceCulture);
            }
        }
        
        public static string msg_welcome_Mobile_text_BFBBC {
            get {
                return ResourceManager.GetString("msg_welcome_Mobile_text_BFBBC", resourceCulture);
            }
        }
        
        public static string msg_welcome_Mobile_text_BFBBF {
            get {
                return ResourceManager.GetString("msg_welcome_Mobile_text_BFBBF", resourceCulture);
            }
        }
        
        public static string msg_welcome_Mobile_text_BFBBS {
            get {
                return ResourceManager.GetString("msg_welcome_Mobile_text_BFBBS", resourceCulture);
            }
        }
        
        public static string msg_welcome_Mobile_text_BFBVL {
            get {
                return ResourceManager.GetString("msg_welcome_Mobile_text_BFBVL", resourceCulture);
            }
        }
        
        public static string msg_welcome_text {
            get {
                return ResourceManager.GetString("msg_welcome_text", resourceCulture);
            }
        }
        
        public static string msg_welcome_text_BFBBC {
            get {
                return ResourceManager.GetString("msg_welcome_text_BFBBC", resourceCulture);
            }
        }
        
        public static string msg_welcome_text_BFBBF {
            get {
                return ResourceManager.GetString("msg_welcome_text_BFBBF", resourceCulture);
            }
        }
        
        public static string msg_welcome_text_BFBBS {
            get {
                return ResourceManager.GetString("msg_welcome_text_BFBBS", resourceCulture);
            }
        }
        
        public static string msg_withdrawal_amt_curr_account_ref {
            get {
                return ResourceManager.GetString("msg_withdrawal_amt_curr_account_ref", resourceCulture);
            }
        }
        
        public static string msg_wrong_acct_CID_phone {
            get {
                return ResourceManager.GetString("msg_wrong_acct_CID_phone", resourceCulture);
            }
        }
        
        public static string msg_wrong_card_phone {
            get {
                return ResourceManager.GetString("msg_wrong_card_phone", resourceCulture);
            }
        }
        
        public static string msg_wrong_new_PIN_confirm {
            get {
                return ResourceManager.GetString("msg_wrong_new_PIN_confirm", resourceCulture);
            }
        }
        
        public static string msg_wrong_PIN {
            get {
                return ResourceManager.GetString("msg_wrong_PIN", resourceCulture);
            }
        }
        
        public static string msg_wrong_verification_code {
            get {
                return ResourceManager.GetString("msg_wrong_verification_code", resourceCulture);
            }
        }
        
        public static string my_authorization {
            get {
                return ResourceManager.GetString("my_authorization", resourceCulture);
            }
        }
        
        public static string New_transfer_Supp_Doc_type {
            get {
                return ResourceManager.GetString("New_transfer_Supp_Doc_type", resourceCulture);
            }
        }
        
        public static string New_transfer_Supp_Doc_type1 {
            get {
                return ResourceManager.GetString("New_transfer_Supp_Doc_type1", resourceCulture);
            }
        }
        
        public static string New_transfer_Supp_Doc_type2 {
            get {
                return ResourceManager.GetString("New_transfer_Supp_Doc_type2", resourceCulture);
            }
        }
        
        public static string newPayroll_viewDetails_noPermission {
            get {
                return ResourceManager.GetString("newPayroll_viewDetails_noPermission", resourceCulture);
            }
        }
        
        public static string no_account_with_non_zero_balance {
            get {
                return ResourceManager.GetString("no_account_with_non_zero_balance", resourceCulture);
            }
        }
        
        public static string no_deposit_available {
            get {
                return ResourceManager.GetString("no_deposit_available", resourceCulture);
            }
        }
        
        public static string no_file_specified_message {
            get {
                return ResourceManager.GetString("no_file_specified_message", resourceCulture);
            }
        }
        
        public static string no_internet_service_unavailable {
            get {
                return ResourceManager.GetString("no_internet_service_unavailable", resourceCulture);
            }
        }
        
        public static string NO_SERVICE_DAILY_LIMIT_DEFINED {
            get {
                return ResourceManager.GetString("NO_SERVICE_DAILY_LIMIT_DEFINED", resourceCulture);
            }
        }
        
        public static string no_standing_order_list_found {
            get {
                return ResourceManager.GetString("no_standing_order_list_found", resourceCulture);
            }
        }
        
        public static string no_valid_instruction_error_msg {
            get {
                return ResourceManager.GetString("no_valid_instruction_error_msg", resourceCulture);
            }
        }
        
        public static string no_valid_sim {
            get {
                return ResourceManager.GetString("no_valid_sim", resourceCulture);
            }
        }
        
        public static string no_wallet_available {
            get {
                return ResourceManager.GetString("no_wallet_available", resourceCulture);
            }
        }
        
        public static string numberqueue {
            get {
                return ResourceManager.GetString("numberqueue", resourceCulture);
            }
        }
        
        public static string OIA_assistance_text {
            get {
                return ResourceManager.GetString("OIA_assistance_text", resourceCulture);
            }
        }
        
        public static string OIA_face_content_1 {
            get {
                return ResourceManager.GetString("OIA_face_content_1", resourceCulture);
            }
        }
        
        public static string OIA_face_content_2 {
            get {
                return ResourceManager.GetString("OIA_face_content_2", resourceCulture);
            }
        }
        
        public static string OIA_face_content_3 {
            get {
                return ResourceManager.GetString("OIA_face_content_3", resourceCulture);
            }
        }
        
        public static string OIA_face_Heading {
            get {
                return ResourceManager.GetString("OIA_face_Heading", resourceCulture);
            }
        }
        
        public static string OIA_i_am_ready {
            get {
                return ResourceManager.GetString("OIA_i_am_ready", resourceCulture);
            }
        }
        
        public static string OIA_NID_content_1 {
            get {
                return ResourceManager.GetString("OIA_NID_content_1", resourceCulture);
            }
        }
        
        public static string OIA_NID_content_1_BFBBC {
            get {
                return ResourceManager.GetString("OIA_NID_content_1_BFBBC", resourceCulture);
            }
        }
        
        public static string OIA_NID_content_1_BFBBF {
            get {
                return ResourceManager.GetString("OIA_NID_content_1_BFBBF", resourceCulture);
            }
        }
        
        public static string OIA_NID_content_1_BFBBS {
            get {
                return ResourceManager.GetString("OIA_NID_content_1_BFBBS", resourceCulture);
            }
        }
        
        public static string OIA_NID_content_1_BFBVL {
            get {
                return ResourceManager.GetString("OIA_NID_content_1_BFBVL", resourceCulture);
            }
        }
        
        public static string OIA_NID_content_2 {
            get {
                return ResourceManager.GetString("OIA_NID_content_2", resourceCulture);
            }
        }
        
        public static string OIA_NID_content_3 {
            get {
                return ResourceManager.GetString("OIA_NID_content_3", resourceCulture);
            }
        }
        
        public static string OIA_NID_Heading {
            get {
                return ResourceManager.GetString("OIA_NID_Heading", resourceCulture);
            }
        }
        
        public static string OIA_processing {
            get {
                return ResourceManager.GetString("OIA_processing", resourceCulture);
            }
        }
        
        public static string OIA_processing_subheading {
            get {
                return ResourceManager.GetString("OIA_processing_subheading", resourceCulture);
            }
        }
        
        public static string OIA_profile_exist_text {
            get {
                return ResourceManager.GetString("OIA_profile_exist_text", resourceCulture);
            }
        }
        
        public static string OIA_welcome_content_1 {
            get {
                return ResourceManager.GetString("OIA_welcome_content_1", resourceCulture);
            }
        }
        
        public static string OIA_welcome_content_2 {
            get {
                return ResourceManager.GetString("OIA_welcome_content_2", resourceCulture);
            }
        }
        
        public static string OIA_welcome_content_3 {
            get {
                return ResourceManager.GetString("OIA_welcome_content_3", resourceCulture);
            }
        }
        
        public static string OIA_welcome_footer {
            get {
                return ResourceManager.GetString("OIA_welcome_footer", resourceCulture);
            }
        }
        
        public static string OIA_welcome_footer_BFBBC {
            get {
                return ResourceManager.GetString("OIA_welcome_footer_BFBBC", resourceCulture);
            }
        }
        
        public static string OIA_welcome_footer_BFBBF {
            get {
                return ResourceManager.GetString("OIA_welcome_footer_BFBBF", resourceCulture);
            }
        }
        
        public static string OIA_welcome_footer_BFBBS {
            get {
                return ResourceManager.GetString("OIA_welcome_footer_BFBBS", resourceCulture);
            }
        }
        
        public static string OIA_welcome_footer_BFBVL {
            get {
                return ResourceManager.GetString("OIA_welcome_footer_BFBVL", resourceCulture);
            }
        }
        
        public static string OIA_welcome_subheading {
            get {
                return ResourceManager.GetString("OIA_welcome_subheading", resourceCulture);
            }
        }
        
        public static string OIA_welcome_subheading_BFBBC {
            get {
                return ResourceManager.GetString("OIA_welcome_subheading_BFBBC", resourceCulture);
            }
        }
        
        public static string OIA_welcome_subheading_BFBBF {
            get {
                return ResourceManager.GetString("OIA_welcome_subheading_BFBBF", resourceCulture);
            }
        }
        
        public static string OIA_welcome_subheading_BFBBS {
            get {
                return ResourceManager.GetString("OIA_welcome_subheading_BFBBS", resourceCulture);
            }
        }
        
        public static string OIA_welcome_subheading_BFBVL {
            get {
                return ResourceManager.GetString("OIA_welcome_subheading_BFBVL", resourceCulture);
            }
        }
        
        public static string OIA_welcome_to_bank {
            get {
                return ResourceManager.GetString("OIA_welcome_to_bank", resourceCulture);
            }
        }
        
        public static string OIA_welcome_to_bank_BFBBC {
            get {
                return ResourceManager.GetString("OIA_welcome_to_bank_BFBBC", resourceCulture);
            }
        }
        
        public static string OIA_welcome_to_bank_BFBBF {
            get {
                return ResourceManager.GetString("OIA_welcome_to_bank_BFBBF", resourceCulture);
            }
        }
        
        public static string OIA_welcome_to_bank_BFBBS {
            get {
                return ResourceManager.GetString("OIA_welcome_to_bank_BFBBS", resourceCulture);
            }
        }
        
        public static string OIA_welcome_to_bank_BFBVL {
            get {
                return ResourceManager.GetString("OIA_welcome_to_bank_BFBVL", resourceCulture);
            }
        }
        
        public static string OIA_welcome_to_dalnevan {
            get {
                return ResourceManager.GetString("OIA_welcome_to_dalnevan", resourceCulture);
            }
        }
        
        public static string OIA_welcome_to_dalnevan_BFBBC {
            get {
                return ResourceManager.GetString("OIA_welcome_to_dalnevan_BFBBC", resourceCulture);
            }
        }
        
        public static string OIA_welcome_to_dalnevan_BFBBF {
            get {
                return ResourceManager.GetString("OIA_welcome_to_dalnevan_BFBBF", resourceCulture);
            }
        }
        
        public static string OIA_welcome_to_dalnevan_BFBBS {
            get {
                return ResourceManager.GetString("OIA_welcome_to_dalnevan_BFBBS", resourceCulture);
            }
        }
        
        public static string OIA_welcome_to_dalnevan_BFBVL {
            get {
                return ResourceManager.GetString("OIA_welcome_to_dalnevan_BFBVL", resourceCulture);
            }
        }
        
        public static string open_fixed_deposit {
            get {
                return ResourceManager.GetString("open_fixed_deposit", resourceCulture);
            }
        }
        
        public static string open_instant_Account {
            get {
                return ResourceManager.GetString("open_instant_Account", resourceCulture);
            }
        }
        
        public static string OPEN_LETTER_OF_CREDIT {
            get {
                return ResourceManager.GetString("OPEN_LETTER_OF_CREDIT", resourceCulture);
            }
        }
        
        public static string option_all {
            get {
                return ResourceManager.GetString("option_all", resourceCulture);
            }
        }
        
        public static string ordinary {
            get {
                return ResourceManager.GetString("ordinary", resourceCulture);
            }
        }
        
        public static string other_details {
            get {
                return ResourceManager.GetString("other_details", resourceCulture);
            }
        }
        
        public static string other_details_without_colon {
            get {
                return ResourceManager.GetString("other_details_without_colon", resourceCulture);
            }
        }
        
        public static string other_services_authorisation_summary {
            get {
                return ResourceManager.GetString("other_services_authorisation_summary", resourceCulture);
            }
        }
        
        public static string others_authorization {
            get {
                return ResourceManager.GetString("others_authorization", resourceCulture);
            }
        }
        
        public static string otp {
            get {
                return ResourceManager.GetString("otp", resourceCulture);
            }
        }
        
        public static string OTP_attempt_exceeded_Error {
            get {
                return ResourceManager.GetString("OTP_attempt_exceeded_Error", resourceCulture);
            }
        }
        
        public static string otp_error_msg {
            get {
                return ResourceManager.GetString("otp_error_msg", resourceCulture);
            }
        }
        
        public static string overpaid_amount {
            get {
                return ResourceManager.GetString("overpaid_amount", resourceCulture);
            }
        }
        
        public static string overseas_file_max_length_exceed_msg {
            get {
                return ResourceManager.GetString("overseas_file_max_length_exceed_msg", resourceCulture);
            }
        }
        
        public static string overseas_input_validation_error {
            get {
                return ResourceManager.GetString("overseas_input_validation_error", resourceCulture);
            }
        }
        
        public static string overseas_swiftbic_validationmessage {
            get {
                return ResourceManager.GetString("overseas_swiftbic_validationmessage", resourceCulture);
            }
        }
        
        public static string overseas_uploaded_link {
            get {
                return ResourceManager.GetString("overseas_uploaded_link", resourceCulture);
            }
        }
        
        public static string own_account_transfer_authorisation_summary {
            get {
                return ResourceManager.GetString("own_account_transfer_authorisation_summary", resourceCulture);
            }
        }
        
        public static string own_authorization {
            get {
                return ResourceManager.GetString("own_authorization", resourceCulture);
            }
        }
        
        public static string own_standing_instruction {
            get {
                return ResourceManager.GetString("own_standing_instruction", resourceCulture);
            }
        }
        
        public static string paid_amount_incorrect {
            get {
                return ResourceManager.GetString("paid_amount_incorrect", resourceCulture);
            }
        }
        
        public static string PartialProcessed_Seedetails {
            get {
                return ResourceManager.GetString("PartialProcessed_Seedetails", resourceCulture);
            }
        }
        
        public static string PAYMENT {
            get {
                return ResourceManager.GetString("PAYMENT", resourceCulture);
            }
        }
        
        public static string payment_confirmation_label_fee {
            get {
                return ResourceManager.GetString("payment_confirmation_label_fee", resourceCulture);
            }
        }
        
        public static string payment_delete_success_message {
            get {
                return ResourceManager.GetString("payment_delete_success_message", resourceCulture);
            }
        }
        
        public static string payment_purpose_required_error_msg_BFBBC {
            get {
                return ResourceManager.GetString("payment_purpose_required_error_msg_BFBBC", resourceCulture);
            }
        }
        
        public static string payment_purpose_required_error_msg_BFBBF {
            get {
                return ResourceManager.GetString("payment_purpose_required_error_msg_BFBBF", resourceCulture);
            }
        }
        
        public static string payment_purpose_required_error_msg_BFBBS {
            get {
                return ResourceManager.GetString("payment_purpose_required_error_msg_BFBBS", resourceCulture);
            }
        }
        
        public static string payment_purpose_required_error_msg_BFBCI {
            get {
                return ResourceManager.GetString("payment_purpose_required_error_msg_BFBCI", resourceCulture);
            }
        }
        
        public static string payment_purpose_required_error_msg_BFBFL {
            get {
                return ResourceManager.GetString("payment_purpose_required_error_msg_BFBFL", resourceCulture);
            }
        }
        
        public static string payment_purpose_required_error_msg_BFBVL {
            get {
                return ResourceManager.GetString("payment_purpose_required_error_msg_BFBVL", resourceCulture);
            }
        }
        
        public static string payments {
            get {
                return ResourceManager.GetString("payments", resourceCulture);
            }
        }
        
        public static string payments_transactions_no_instructions_found {
            get {
                return ResourceManager.GetString("payments_transactions_no_instructions_found", resourceCulture);
            }
        }
        
        public static string PAYROLL {
            get {
                return ResourceManager.GetString("PAYROLL", resourceCulture);
            }
        }
        
        public static string payroll_transfer_authorisation_summary {
            get {
                return ResourceManager.GetString("payroll_transfer_authorisation_summary", resourceCulture);
            }
        }
        
        public static string Pending {
            get {
                return ResourceManager.GetString("Pending", resourceCulture);
            }
        }
        
        public static string pending_to_be_processed {
            get {
                return ResourceManager.GetString("pending_to_be_processed", resourceCulture);
            }
        }
        
        public static string permission_required_to_be_allowed {
            get {
                return ResourceManager.GetString("permission_required_to_be_allowed", resourceCulture);
            }
        }
        
        public static string personalization_accounts {
            get {
                return ResourceManager.GetString("personalization_accounts", resourceCulture);
            }
        }
        
        public static string personalization_apply_now {
            get {
                return ResourceManager.GetString("personalization_apply_now", resourceCulture);
            }
        }
        
        public static string personalization_cards {
            get {
                return ResourceManager.GetString("personalization_cards", resourceCulture);
            }
        }
        
        public static string personalization_loans {
            get {
                return ResourceManager.GetString("personalization_loans", resourceCulture);
            }
        }
        
        public static string personalization_manage_beneficiaries {
            get {
                return ResourceManager.GetString("personalization_manage_beneficiaries", resourceCulture);
            }
        }
        
        public static string personalization_manage_favorites {
            get {
                return ResourceManager.GetString("personalization_manage_favorites", resourceCulture);
            }
        }
        
        public static string personalization_pay_bills {
            get {
                return ResourceManager.GetString("personalization_pay_bills", resourceCulture);
            }
        }
        
        public static string personalization_profiles {
            get {
                return ResourceManager.GetString("personalization_profiles", resourceCulture);
            }
        }
        
        public static string personalization_services {
            get {
                return ResourceManager.GetString("personalization_services", resourceCulture);
            }
        }
        
        public static string personalization_settings {
            get {
                return ResourceManager.GetString("personalization_settings", resourceCulture);
            }
        }
        
        public static string personalization_term_deposit {
            get {
                return ResourceManager.GetString("personalization_term_deposit", resourceCulture);
            }
        }
        
        public static string phone_permission_required {
            get {
                return ResourceManager.GetString("phone_permission_required", resourceCulture);
            }
        }
        
        public static string pin {
            get {
                return ResourceManager.GetString("pin", resourceCulture);
            }
        }
        
        public static string placeholder_signin {
            get {
                return ResourceManager.GetString("placeholder_signin", resourceCulture);
            }
        }
        
        public static string placeholder_signinacctno {
            get {
                return ResourceManager.GetString("placeholder_signinacctno", resourceCulture);
            }
        }
        
        public static string placeholder_signinlblacctno {
            get {
                return ResourceManager.GetString("placeholder_signinlblacctno", resourceCulture);
            }
        }
        
        public static string ppwsa_bill_number {
            get {
                return ResourceManager.GetString("ppwsa_bill_number", resourceCulture);
            }
        }
        
        public static string promo_code_validation {
            get {
                return ResourceManager.GetString("promo_code_validation", resourceCulture);
            }
        }
        
        public static string promo_cr_limit_travel {
            get {
                return ResourceManager.GetString("promo_cr_limit_travel", resourceCulture);
            }
        }
        
        public static string promo_new_card {
            get {
                return ResourceManager.GetString("promo_new_card", resourceCulture);
            }
        }
        
        public static string promotion_information {
            get {
                return ResourceManager.GetString("promotion_information", resourceCulture);
            }
        }
        
        public static string qr_account_details_not_found {
            get {
                return ResourceManager.GetString("qr_account_details_not_found", resourceCulture);
            }
        }
        
        public static string qr_account_invalid_format {
            get {
                return ResourceManager.GetString("qr_account_invalid_format", resourceCulture);
            }
        }
        
        public static string qr_device_not_supported {
            get {
                return ResourceManager.GetString("qr_device_not_supported", resourceCulture);
            }
        }
        
        public static string QR_INVALID_FORMAT {
            get {
                return ResourceManager.GetString("QR_INVALID_FORMAT", resourceCulture);
            }
        }
        
        public static string qr_logo_bankflex {
            get {
                return ResourceManager.GetString("qr_logo_bankflex", resourceCulture);
            }
        }
        
        public static string qr_provide_valid_image {
            get {
                return ResourceManager.GetString("qr_provide_valid_image", resourceCulture);
            }
        }
        
        public static string QR_PROVIDED_FORMAT_IS_INVALID {
            get {
                return ResourceManager.GetString("QR_PROVIDED_FORMAT_IS_INVALID", resourceCulture);
            }
        }
        
        public static string qr_scan_card_not_supported {
            get {
                return ResourceManager.GetString("qr_scan_card_not_supported", resourceCulture);
            }
        }
        
        public static string qr_scan_image_max_length_exceed_msg {
            get {
                return ResourceManager.GetString("qr_scan_image_max_length_exceed_msg", resourceCulture);
            }
        }
        
        public static string qr_scan_timeout {
            get {
                return ResourceManager.GetString("qr_scan_timeout", resourceCulture);
            }
        }
        
        public static string qr_scan_valid_image {
            get {
                return ResourceManager.GetString("qr_scan_valid_image", resourceCulture);
            }
        }
        
        public static string queue {
            get {
                return ResourceManager.GetString("queue", resourceCulture);
            }
        }
        
        public static string queue_note {
            get {
                return ResourceManager.GetString("queue_note", resourceCulture);
            }
        }
        
        public static string queuerequest_note {
            get {
                return ResourceManager.GetString("queuerequest_note", resourceCulture);
            }
        }
        
        public static string rates_not_available {
            get {
                return ResourceManager.GetString("rates_not_available", resourceCulture);
            }
        }
        
        public static string reason_not_specified {
            get {
                return ResourceManager.GetString("reason_not_specified", resourceCulture);
            }
        }
        
        public static string reciever_account_number_textboxwatermark {
            get {
                return ResourceManager.GetString("reciever_account_number_textboxwatermark", resourceCulture);
            }
        }
        
        public static string reciever_watermark {
            get {
                return ResourceManager.GetString("reciever_watermark", resourceCulture);
            }
        }
        
        public static string recurrent_payment {
            get {
                return ResourceManager.GetString("recurrent_payment", resourceCulture);
            }
        }
        
        public static string recurring_day_1 {
            get {
                return ResourceManager.GetString("recurring_day_1", resourceCulture);
            }
        }
        
        public static string recurring_day_10 {
            get {
                return ResourceManager.GetString("recurring_day_10", resourceCulture);
            }
        }
        
        public static string recurring_day_11 {
            get {
                return ResourceManager.GetString("recurring_day_11", resourceCulture);
            }
        }
        
        public static string recurring_day_12 {
            get {
                return ResourceManager.GetString("recurring_day_12", resourceCulture);
            }
        }
        
        public static string recurring_day_13 {
            get {
                return ResourceManager.GetString("recurring_day_13", resourceCulture);
            }
        }
        
        public static string recurring_day_14 {
            get {
                return ResourceManager.GetString("recurring_day_14", resourceCulture);
            }
        }
        
        public static string recurring_day_15 {
            get {
                return ResourceManager.GetString("recurring_day_15", resourceCulture);
            }
        }
        
        public static string recurring_day_16 {
            get {
                return ResourceManager.GetString("recurring_day_16", resourceCulture);
            }
        }
        
        public static string recurring_day_17 {
            get {
                return ResourceManager.GetString("recurring_day_17", resourceCulture);
            }
        }
        
        public static string recurring_day_18 {
            get {
                return ResourceManager.GetString("recurring_day_18", resourceCulture);
            }
        }
        
        public static string recurring_day_19 {
            get {
                return ResourceManager.GetString("recurring_day_19", resourceCulture);
            }
        }
        
        public static string recurring_day_2 {
            get {
                return ResourceManager.GetString("recurring_day_2", resourceCulture);
            }
        }
        
        public static string recurring_day_20 {
            get {
                return ResourceManager.GetString("recurring_day_20", resourceCulture);
            }
        }
        
        public static string recurring_day_21 {
            get {
                return ResourceManager.GetString("recurring_day_21", resourceCulture);
            }
        }
        
        public static string recurring_day_22 {
            get {
                return ResourceManager.GetString("recurring_day_22", resourceCulture);
            }
        }
    }
}
