namespace LorvaVel.Shared.Resources {
    public partial class DraraRiaResx {
        
        public static string label_pay_bill {
            get {
                return ResourceManager.GetString("label_pay_bill", resourceCulture);
            }
        }
        
        public static string label_pay_for_colon {
            get {
                return ResourceManager.GetString("label_pay_for_colon", resourceCulture);
            }
        }
        
        public static string label_pay_from {
            get {
                return ResourceManager.GetString("label_pay_from", resourceCulture);
            }
        }
        
        public static string label_pay_now {
            get {
                return ResourceManager.GetString("label_pay_now", resourceCulture);
            }
        }
        
        public static string label_pay_off_date {
            get {
                return ResourceManager.GetString("label_pay_off_date", resourceCulture);
            }
        }
        
        public static string label_pay_to {
            get {
                return ResourceManager.GetString("label_pay_to", resourceCulture);
            }
        }
        
        public static string label_payment {
            get {
                return ResourceManager.GetString("label_payment", resourceCulture);
            }
        }
        
        public static string label_payment_colon {
            get {
                return ResourceManager.GetString("label_payment_colon", resourceCulture);
            }
        }
        
        public static string label_payment_favourite {
            get {
                return ResourceManager.GetString("label_payment_favourite", resourceCulture);
            }
        }
        
        public static string label_payment_fee {
            get {
                return ResourceManager.GetString("label_payment_fee", resourceCulture);
            }
        }
        
        public static string label_payment_reference {
            get {
                return ResourceManager.GetString("label_payment_reference", resourceCulture);
            }
        }
        
        public static string label_payment_schedule {
            get {
                return ResourceManager.GetString("label_payment_schedule", resourceCulture);
            }
        }
        
        public static string label_payment_summary {
            get {
                return ResourceManager.GetString("label_payment_summary", resourceCulture);
            }
        }
        
        public static string label_Payment_Templates {
            get {
                return ResourceManager.GetString("label_Payment_Templates", resourceCulture);
            }
        }
        
        public static string label_payment_type {
            get {
                return ResourceManager.GetString("label_payment_type", resourceCulture);
            }
        }
        
        public static string label_payment_type_colon {
            get {
                return ResourceManager.GetString("label_payment_type_colon", resourceCulture);
            }
        }
        
        public static string label_payment_types {
            get {
                return ResourceManager.GetString("label_payment_types", resourceCulture);
            }
        }
        
        public static string label_payroll {
            get {
                return ResourceManager.GetString("label_payroll", resourceCulture);
            }
        }
        
        public static string label_payroll_count {
            get {
                return ResourceManager.GetString("label_payroll_count", resourceCulture);
            }
        }
        
        public static string label_period {
            get {
                return ResourceManager.GetString("label_period", resourceCulture);
            }
        }
        
        public static string label_personalization {
            get {
                return ResourceManager.GetString("label_personalization", resourceCulture);
            }
        }
        
        public static string label_personalLoan {
            get {
                return ResourceManager.GetString("label_personalLoan", resourceCulture);
            }
        }
        
        public static string label_philippines_transfer_confirmation {
            get {
                return ResourceManager.GetString("label_philippines_transfer_confirmation", resourceCulture);
            }
        }
        
        public static string label_PhillipinesTransfer {
            get {
                return ResourceManager.GetString("label_PhillipinesTransfer", resourceCulture);
            }
        }
        
        public static string label_phone_number {
            get {
                return ResourceManager.GetString("label_phone_number", resourceCulture);
            }
        }
        
        public static string label_phone_open_acct {
            get {
                return ResourceManager.GetString("label_phone_open_acct", resourceCulture);
            }
        }
        
        public static string label_phone_top_up {
            get {
                return ResourceManager.GetString("label_phone_top_up", resourceCulture);
            }
        }
        
        public static string label_phone_top_up_confirmation {
            get {
                return ResourceManager.GetString("label_phone_top_up_confirmation", resourceCulture);
            }
        }
        
        public static string label_phone_top_up_home {
            get {
                return ResourceManager.GetString("label_phone_top_up_home", resourceCulture);
            }
        }
        
        public static string label_phone_top_up_phone {
            get {
                return ResourceManager.GetString("label_phone_top_up_phone", resourceCulture);
            }
        }
        
        public static string label_pickup_branch_with_colon {
            get {
                return ResourceManager.GetString("label_pickup_branch_with_colon", resourceCulture);
            }
        }
        
        public static string label_Please_capture_front_side_massage {
            get {
                return ResourceManager.GetString("label_Please_capture_front_side_massage", resourceCulture);
            }
        }
        
        public static string label_principal {
            get {
                return ResourceManager.GetString("label_principal", resourceCulture);
            }
        }
        
        public static string label_principal_amt {
            get {
                return ResourceManager.GetString("label_principal_amt", resourceCulture);
            }
        }
        
        public static string label_principal_amt_colon {
            get {
                return ResourceManager.GetString("label_principal_amt_colon", resourceCulture);
            }
        }
        
        public static string label_principal_colon {
            get {
                return ResourceManager.GetString("label_principal_colon", resourceCulture);
            }
        }
        
        public static string label_privileges_rewards {
            get {
                return ResourceManager.GetString("label_privileges_rewards", resourceCulture);
            }
        }
        
        public static string label_Profile_already_exists {
            get {
                return ResourceManager.GetString("label_Profile_already_exists", resourceCulture);
            }
        }
        
        public static string label_promo {
            get {
                return ResourceManager.GetString("label_promo", resourceCulture);
            }
        }
        
        public static string label_promo_code {
            get {
                return ResourceManager.GetString("label_promo_code", resourceCulture);
            }
        }
        
        public static string label_promo_dtls {
            get {
                return ResourceManager.GetString("label_promo_dtls", resourceCulture);
            }
        }
        
        public static string label_promo_name {
            get {
                return ResourceManager.GetString("label_promo_name", resourceCulture);
            }
        }
        
        public static string label_promotional_not_available_at_the_moment {
            get {
                return ResourceManager.GetString("label_promotional_not_available_at_the_moment", resourceCulture);
            }
        }
        
        public static string label_promotions {
            get {
                return ResourceManager.GetString("label_promotions", resourceCulture);
            }
        }
        
        public static string label_provider {
            get {
                return ResourceManager.GetString("label_provider", resourceCulture);
            }
        }
        
        public static string label_purpose {
            get {
                return ResourceManager.GetString("label_purpose", resourceCulture);
            }
        }
        
        public static string label_purpose_of_Payment {
            get {
                return ResourceManager.GetString("label_purpose_of_Payment", resourceCulture);
            }
        }
        
        public static string label_Purpose_of_Transaction {
            get {
                return ResourceManager.GetString("label_Purpose_of_Transaction", resourceCulture);
            }
        }
        
        public static string label_Purpose_of_transfer {
            get {
                return ResourceManager.GetString("label_Purpose_of_transfer", resourceCulture);
            }
        }
        
        public static string label_purpose_of_transfer_colon {
            get {
                return ResourceManager.GetString("label_purpose_of_transfer_colon", resourceCulture);
            }
        }
        
        public static string label_purpose_without_colon {
            get {
                return ResourceManager.GetString("label_purpose_without_colon", resourceCulture);
            }
        }
        
        public static string label_PurposeOfloan {
            get {
                return ResourceManager.GetString("label_PurposeOfloan", resourceCulture);
            }
        }
        
        public static string label_PurposeOfTransaction {
            get {
                return ResourceManager.GetString("label_PurposeOfTransaction", resourceCulture);
            }
        }
        
        public static string label_qr_payment {
            get {
                return ResourceManager.GetString("label_qr_payment", resourceCulture);
            }
        }
        
        public static string label_qr_transfer {
            get {
                return ResourceManager.GetString("label_qr_transfer", resourceCulture);
            }
        }
        
        public static string label_qr_wallet {
            get {
                return ResourceManager.GetString("label_qr_wallet", resourceCulture);
            }
        }
        
        public static string label_queue_request {
            get {
                return ResourceManager.GetString("label_queue_request", resourceCulture);
            }
        }
        
        public static string label_rate {
            get {
                return ResourceManager.GetString("label_rate", resourceCulture);
            }
        }
        
        public static string label_rate_colon {
            get {
                return ResourceManager.GetString("label_rate_colon", resourceCulture);
            }
        }
        
        public static string label_reason {
            get {
                return ResourceManager.GetString("label_reason", resourceCulture);
            }
        }
        
        public static string label_reason_without_colon {
            get {
                return ResourceManager.GetString("label_reason_without_colon", resourceCulture);
            }
        }
        
        public static string label_ReceiveMoneyWesternUnion {
            get {
                return ResourceManager.GetString("label_ReceiveMoneyWesternUnion", resourceCulture);
            }
        }
        
        public static string label_ReceiveMoneyWesternUnionConfirmation {
            get {
                return ResourceManager.GetString("label_ReceiveMoneyWesternUnionConfirmation", resourceCulture);
            }
        }
        
        public static string label_receiver {
            get {
                return ResourceManager.GetString("label_receiver", resourceCulture);
            }
        }
        
        public static string label_receiver_acct_num {
            get {
                return ResourceManager.GetString("label_receiver_acct_num", resourceCulture);
            }
        }
        
        public static string label_receiver_acct_num_colon {
            get {
                return ResourceManager.GetString("label_receiver_acct_num_colon", resourceCulture);
            }
        }
        
        public static string label_receiver_name {
            get {
                return ResourceManager.GetString("label_receiver_name", resourceCulture);
            }
        }
        
        public static string label_receiver_name_colon {
            get {
                return ResourceManager.GetString("label_receiver_name_colon", resourceCulture);
            }
        }
        
        public static string label_Receiver_Occupation {
            get {
                return ResourceManager.GetString("label_Receiver_Occupation", resourceCulture);
            }
        }
        
        public static string label_ReceiverRelationship {
            get {
                return ResourceManager.GetString("label_ReceiverRelationship", resourceCulture);
            }
        }
        
        public static string label_receiving_amount {
            get {
                return ResourceManager.GetString("label_receiving_amount", resourceCulture);
            }
        }
        
        public static string label_receiving_name {
            get {
                return ResourceManager.GetString("label_receiving_name", resourceCulture);
            }
        }
        
        public static string label_receiving_to {
            get {
                return ResourceManager.GetString("label_receiving_to", resourceCulture);
            }
        }
        
        public static string label_receiving_will_receive {
            get {
                return ResourceManager.GetString("label_receiving_will_receive", resourceCulture);
            }
        }
        
        public static string label_ReceivingCurrency {
            get {
                return ResourceManager.GetString("label_ReceivingCurrency", resourceCulture);
            }
        }
        
        public static string label_ReceivingFirstName {
            get {
                return ResourceManager.GetString("label_ReceivingFirstName", resourceCulture);
            }
        }
        
        public static string label_ReceivingLastName {
            get {
                return ResourceManager.GetString("label_ReceivingLastName", resourceCulture);
            }
        }
        
        public static string label_ReceivingMiddleName {
            get {
                return ResourceManager.GetString("label_ReceivingMiddleName", resourceCulture);
            }
        }
        
        public static string label_RecevingAccount {
            get {
                return ResourceManager.GetString("label_RecevingAccount", resourceCulture);
            }
        }
        
        public static string label_recipient_will_need_mtcn {
            get {
                return ResourceManager.GetString("label_recipient_will_need_mtcn", resourceCulture);
            }
        }
        
        public static string label_recurring_day {
            get {
                return ResourceManager.GetString("label_recurring_day", resourceCulture);
            }
        }
        
        public static string label_recurring_day_colon {
            get {
                return ResourceManager.GetString("label_recurring_day_colon", resourceCulture);
            }
        }
        
        public static string label_recurring_dt {
            get {
                return ResourceManager.GetString("label_recurring_dt", resourceCulture);
            }
        }
        
        public static string label_recurring_dt_colon {
            get {
                return ResourceManager.GetString("label_recurring_dt_colon", resourceCulture);
            }
        }
        
        public static string label_recurring_frequency {
            get {
                return ResourceManager.GetString("label_recurring_frequency", resourceCulture);
            }
        }
        
        public static string label_recurring_frequency_colon {
            get {
                return ResourceManager.GetString("label_recurring_frequency_colon", resourceCulture);
            }
        }
        
        public static string label_recurring_payment {
            get {
                return ResourceManager.GetString("label_recurring_payment", resourceCulture);
            }
        }
        
        public static string label_recurring_transfer {
            get {
                return ResourceManager.GetString("label_recurring_transfer", resourceCulture);
            }
        }
        
        public static string label_ref {
            get {
                return ResourceManager.GetString("label_ref", resourceCulture);
            }
        }
        
        public static string label_Reference_ID {
            get {
                return ResourceManager.GetString("label_Reference_ID", resourceCulture);
            }
        }
        
        public static string label_rejected {
            get {
                return ResourceManager.GetString("label_rejected", resourceCulture);
            }
        }
        
        public static string label_rejected_message {
            get {
                return ResourceManager.GetString("label_rejected_message", resourceCulture);
            }
        }
        
        public static string label_rejection_reason {
            get {
                return ResourceManager.GetString("label_rejection_reason", resourceCulture);
            }
        }
        
        public static string label_relationship_receiver {
            get {
                return ResourceManager.GetString("label_relationship_receiver", resourceCulture);
            }
        }
        
        public static string label_relationship_receiver_colon {
            get {
                return ResourceManager.GetString("label_relationship_receiver_colon", resourceCulture);
            }
        }
        
        public static string label_remaining_amount_to_disburse {
            get {
                return ResourceManager.GetString("label_remaining_amount_to_disburse", resourceCulture);
            }
        }
        
        public static string label_remaining_amount_to_disburse_without_colon {
            get {
                return ResourceManager.GetString("label_remaining_amount_to_disburse_without_colon", resourceCulture);
            }
        }
        
        public static string label_Remark {
            get {
                return ResourceManager.GetString("label_Remark", resourceCulture);
            }
        }
        
        public static string label_Remark_colon {
            get {
                return ResourceManager.GetString("label_Remark_colon", resourceCulture);
            }
        }
        
        public static string label_RemarksNote {
            get {
                return ResourceManager.GetString("label_RemarksNote", resourceCulture);
            }
        }
        
        public static string label_remove {
            get {
                return ResourceManager.GetString("label_remove", resourceCulture);
            }
        }
        
        public static string label_rename_template {
            get {
                return ResourceManager.GetString("label_rename_template", resourceCulture);
            }
        }
        
        public static string label_repayment {
            get {
                return ResourceManager.GetString("label_repayment", resourceCulture);
            }
        }
        
        public static string label_repayment_frequency {
            get {
                return ResourceManager.GetString("label_repayment_frequency", resourceCulture);
            }
        }
        
        public static string label_repayment_frequency_without_colon {
            get {
                return ResourceManager.GetString("label_repayment_frequency_without_colon", resourceCulture);
            }
        }
        
        public static string label_req_cr_limit_inc {
            get {
                return ResourceManager.GetString("label_req_cr_limit_inc", resourceCulture);
            }
        }
        
        public static string label_request_fee_with_colon {
            get {
                return ResourceManager.GetString("label_request_fee_with_colon", resourceCulture);
            }
        }
        
        public static string label_request_type {
            get {
                return ResourceManager.GetString("label_request_type", resourceCulture);
            }
        }
        
        public static string label_request_type_with_colon {
            get {
                return ResourceManager.GetString("label_request_type_with_colon", resourceCulture);
            }
        }
        
        public static string label_RequestChequeBook {
            get {
                return ResourceManager.GetString("label_RequestChequeBook", resourceCulture);
            }
        }
        
        public static string label_resend {
            get {
                return ResourceManager.GetString("label_resend", resourceCulture);
            }
        }
        
        public static string label_reset_pin_app {
            get {
                return ResourceManager.GetString("label_reset_pin_app", resourceCulture);
            }
        }
        
        public static string label_reset_pin_app_BFBBC {
            get {
                return ResourceManager.GetString("label_reset_pin_app_BFBBC", resourceCulture);
            }
        }
        
        public static string label_reset_pin_app_BFBBF {
            get {
                return ResourceManager.GetString("label_reset_pin_app_BFBBF", resourceCulture);
            }
        }
        
        public static string label_reset_pin_app_BFBVL {
            get {
                return ResourceManager.GetString("label_reset_pin_app_BFBVL", resourceCulture);
            }
        }
        
        public static string label_reset_pin_by_account {
            get {
                return ResourceManager.GetString("label_reset_pin_by_account", resourceCulture);
            }
        }
        
        public static string label_reset_pin_by_account_by_CID {
            get {
                return ResourceManager.GetString("label_reset_pin_by_account_by_CID", resourceCulture);
            }
        }
        
        public static string label_reset_pin_by_account_CID {
            get {
                return ResourceManager.GetString("label_reset_pin_by_account_CID", resourceCulture);
            }
        }
        
        public static string label_reset_pin_by_card {
            get {
                return ResourceManager.GetString("label_reset_pin_by_card", resourceCulture);
            }
        }
        
        public static string label_reset_pin_by_card_BFBBC {
            get {
                return ResourceManager.GetString("label_reset_pin_by_card_BFBBC", resourceCulture);
            }
        }
        
        public static string label_reset_pin_by_card_BFBBF {
            get {
                return ResourceManager.GetString("label_reset_pin_by_card_BFBBF", resourceCulture);
            }
        }
        
        public static string label_reset_pin_by_card_BFBBS {
            get {
                return ResourceManager.GetString("label_reset_pin_by_card_BFBBS", resourceCulture);
            }
        }
        
        public static string label_review {
            get {
                return ResourceManager.GetString("label_review", resourceCulture);
            }
        }
        
        public static string label_REVOLVING_SHORT_TERM_LOAN_BFBBC {
            get {
                return ResourceManager.GetString("label_REVOLVING_SHORT_TERM_LOAN_BFBBC", resourceCulture);
            }
        }
        
        public static string label_REVOLVING_SHORT_TERM_LOAN_BFBBF {
            get {
                return ResourceManager.GetString("label_REVOLVING_SHORT_TERM_LOAN_BFBBF", resourceCulture);
            }
        }
        
        public static string label_REVOLVING_SHORT_TERM_LOAN_BFBBS {
            get {
                return ResourceManager.GetString("label_REVOLVING_SHORT_TERM_LOAN_BFBBS", resourceCulture);
            }
        }
        
        public static string label_REVOLVING_SHORT_TERM_LOAN_BFBCI {
            get {
                return ResourceManager.GetString("label_REVOLVING_SHORT_TERM_LOAN_BFBCI", resourceCulture);
            }
        }
        
        public static string label_REVOLVING_SHORT_TERM_LOAN_BFBFL {
            get {
                return ResourceManager.GetString("label_REVOLVING_SHORT_TERM_LOAN_BFBFL", resourceCulture);
            }
        }
        
        public static string label_REVOLVING_SHORT_TERM_LOAN_BFBVL {
            get {
                return ResourceManager.GetString("label_REVOLVING_SHORT_TERM_LOAN_BFBVL", resourceCulture);
            }
        }
        
        public static string label_rollover_instruction {
            get {
                return ResourceManager.GetString("label_rollover_instruction", resourceCulture);
            }
        }
        
        public static string label_rollover_instruction_without_colon {
            get {
                return ResourceManager.GetString("label_rollover_instruction_without_colon", resourceCulture);
            }
        }
        
        public static string label_RolloverPrincipalAndInterest {
            get {
                return ResourceManager.GetString("label_RolloverPrincipalAndInterest", resourceCulture);
            }
        }
        
        public static string label_RolloverPrincipalOnly {
            get {
                return ResourceManager.GetString("label_RolloverPrincipalOnly", resourceCulture);
            }
        }
        
        public static string label_sametransfer_count_BFBBC {
            get {
                return ResourceManager.GetString("label_sametransfer_count_BFBBC", resourceCulture);
            }
        }
        
        public static string label_sametransfer_count_BFBBF {
            get {
                return ResourceManager.GetString("label_sametransfer_count_BFBBF", resourceCulture);
            }
        }
        
        public static string label_sametransfer_count_BFBBS {
            get {
                return ResourceManager.GetString("label_sametransfer_count_BFBBS", resourceCulture);
            }
        }
        
        public static string label_sametransfer_count_BFBCI {
            get {
                return ResourceManager.GetString("label_sametransfer_count_BFBCI", resourceCulture);
            }
        }
        
        public static string label_sametransfer_count_BFBFL {
            get {
                return ResourceManager.GetString("label_sametransfer_count_BFBFL", resourceCulture);
            }
        }
        
        public static string label_sametransfer_count_BFBVL {
            get {
                return ResourceManager.GetString("label_sametransfer_count_BFBVL", resourceCulture);
            }
        }
        
        public static string label_save {
            get {
                return ResourceManager.GetString("label_save", resourceCulture);
            }
        }
        
        public static string label_saving_accnt_created {
            get {
                return ResourceManager.GetString("label_saving_accnt_created", resourceCulture);
            }
        }
        
        public static string label_saving_account {
            get {
                return ResourceManager.GetString("label_saving_account", resourceCulture);
            }
        }
        
        public static string label_scan_BAR {
            get {
                return ResourceManager.GetString("label_scan_BAR", resourceCulture);
            }
        }
        
        public static string label_scan_card {
            get {
                return ResourceManager.GetString("label_scan_card", resourceCulture);
            }
        }
        
        public static string label_scan_faceid {
            get {
                return ResourceManager.GetString("label_scan_faceid", resourceCulture);
            }
        }
        
        public static string label_scan_faceid_note {
            get {
                return ResourceManager.GetString("label_scan_faceid_note", resourceCulture);
            }
        }
        
        public static string label_scan_nid {
            get {
                return ResourceManager.GetString("label_scan_nid", resourceCulture);
            }
        }
        
        public static string label_scan_nid_note {
            get {
                return ResourceManager.GetString("label_scan_nid_note", resourceCulture);
            }
        }
        
        public static string label_scan_QR {
            get {
                return ResourceManager.GetString("label_scan_QR", resourceCulture);
            }
        }
        
        public static string label_search_beneficiary {
            get {
                return ResourceManager.GetString("label_search_beneficiary", resourceCulture);
            }
        }
        
        public static string label_search_favourite {
            get {
                return ResourceManager.GetString("label_search_favourite", resourceCulture);
            }
        }
        
        public static string label_second {
            get {
                return ResourceManager.GetString("label_second", resourceCulture);
            }
        }
        
        public static string label_seconds {
            get {
                return ResourceManager.GetString("label_seconds", resourceCulture);
            }
        }
        
        public static string label_secret_question {
            get {
                return ResourceManager.GetString("label_secret_question", resourceCulture);
            }
        }
        
        public static string label_security_reasons_android {
            get {
                return ResourceManager.GetString("label_security_reasons_android", resourceCulture);
            }
        }
        
        public static string label_security_reasons_ios {
            get {
                return ResourceManager.GetString("label_security_reasons_ios", resourceCulture);
            }
        }
        
        public static string label_Select_Account_Currency {
            get {
                return ResourceManager.GetString("label_Select_Account_Currency", resourceCulture);
            }
        }
        
        public static string label_select_acct {
            get {
                return ResourceManager.GetString("label_select_acct", resourceCulture);
            }
        }
        
        public static string label_select_amount {
            get {
                return ResourceManager.GetString("label_select_amount", resourceCulture);
            }
        }
        
        public static string label_select_branch {
            get {
                return ResourceManager.GetString("label_select_branch", resourceCulture);
            }
        }
        
        public static string label_select_mode_of_transfer {
            get {
                return ResourceManager.GetString("label_select_mode_of_transfer", resourceCulture);
            }
        }
        
        public static string label_select_service {
            get {
                return ResourceManager.GetString("label_select_service", resourceCulture);
            }
        }
        
        public static string label_select_source_account {
            get {
                return ResourceManager.GetString("label_select_source_account", resourceCulture);
            }
        }
        
        public static string label_SelectAccountNumber {
            get {
                return ResourceManager.GetString("label_SelectAccountNumber", resourceCulture);
            }
        }
        
        public static string label_SelectAccountNumber_colon {
            get {
                return ResourceManager.GetString("label_SelectAccountNumber_colon", resourceCulture);
            }
        }
        
        public static string label_SelectTransferCurrency {
            get {
                return ResourceManager.GetString("label_SelectTransferCurrency", resourceCulture);
            }
        }
        
        public static string label_sell {
            get {
                return ResourceManager.GetString("label_sell", resourceCulture);
            }
        }
        
        public static string label_Sender_First_Name {
            get {
                return ResourceManager.GetString("label_Sender_First_Name", resourceCulture);
            }
        }
        
        public static string label_Sender_Last_Name {
            get {
                return ResourceManager.GetString("label_Sender_Last_Name", resourceCulture);
            }
        }
        
        public static string label_Sender_Middle_Name {
            get {
                return ResourceManager.GetString("label_Sender_Middle_Name", resourceCulture);
            }
        }
        
        public static string label_Sender_Occupation {
            get {
                return ResourceManager.GetString("label_Sender_Occupation", resourceCulture);
            }
        }
        
        public static string label_Sender_Relationship {
            get {
                return ResourceManager.GetString("label_Sender_Relationship", resourceCulture);
            }
        }
        
        public static string label_SenderOccupation {
            get {
                return ResourceManager.GetString("label_SenderOccupation", resourceCulture);
            }
        }
        
        public static string label_SendMoneyToWesternUnion {
            get {
                return ResourceManager.GetString("label_SendMoneyToWesternUnion", resourceCulture);
            }
        }
        
        public static string label_SendMoneyToWesternUnionConfirmation {
            get {
                return ResourceManager.GetString("label_SendMoneyToWesternUnionConfirmation", resourceCulture);
            }
        }
        
        public static string label_service_request {
            get {
                return ResourceManager.GetString("label_service_request", resourceCulture);
            }
        }
        
        public static string label_Service_Type {
            get {
                return ResourceManager.GetString("label_Service_Type", resourceCulture);
            }
        }
        
        public static string label_ServiceLimit {
            get {
                return ResourceManager.GetString("label_ServiceLimit", resourceCulture);
            }
        }
        
        public static string label_ServiceLimit_Boa {
            get {
                return ResourceManager.GetString("label_ServiceLimit_Boa", resourceCulture);
            }
        }
        
        public static string label_services {
            get {
                return ResourceManager.GetString("label_services", resourceCulture);
            }
        }
        
        public static string label_set_as_main_account {
            get {
                return ResourceManager.GetString("label_set_as_main_account", resourceCulture);
            }
        }
        
        public static string label_set_transfer_limit {
            get {
                return ResourceManager.GetString("label_set_transfer_limit", resourceCulture);
            }
        }
        
        public static string label_settings {
            get {
                return ResourceManager.GetString("label_settings", resourceCulture);
            }
        }
        
        public static string label_settings_home {
            get {
                return ResourceManager.GetString("label_settings_home", resourceCulture);
            }
        }
        
        public static string label_share {
            get {
                return ResourceManager.GetString("label_share", resourceCulture);
            }
        }
        
        public static string label_show_balance {
            get {
                return ResourceManager.GetString("label_show_balance", resourceCulture);
            }
        }
        
        public static string label_show_balance_home 
        {
            get {
                return ResourceManager.GetString("label_show_balance_home", resourceCulture);
            }
        }
        
        public static string label_show_CVV {
            get {
                return ResourceManager.GetString("label_show_CVV", resourceCulture);
            }
        }
        
        public static string label_SignOut {
            get {
                return ResourceManager.GetString("label_SignOut", resourceCulture);
            }
        }
        
        public static string label_sim_card_verification {
            get {
                return ResourceManager.GetString("label_sim_card_verification", resourceCulture);
            }
        }
        
        public static string label_six_digit_code {
            get {
                return ResourceManager.GetString("label_six_digit_code", resourceCulture);
            }
        }
        
        public static string label_six_digit_code_ios {
            get {
                return ResourceManager.GetString("label_six_digit_code_ios", resourceCulture);
            }
        }
        
        public static string label_skip {
            get {
                return ResourceManager.GetString("label_skip", resourceCulture);
            }
        }
        
        public static string label_source_account {
            get {
                return ResourceManager.GetString("label_source_account", resourceCulture);
            }
        }
        
        public static string label_SourceOfFunds {
            get {
                return ResourceManager.GetString("label_SourceOfFunds", resourceCulture);
            }
        }
        
        public static string label_spending_lim_daily {
            get {
                return ResourceManager.GetString("label_spending_lim_daily", resourceCulture);
            }
        }
        
        public static string label_standard_FD {
            get {
                return ResourceManager.GetString("label_standard_FD", resourceCulture);
            }
        }
        
        public static string label_standing_order {
            get {
                return ResourceManager.GetString("label_standing_order", resourceCulture);
            }
        }
        
        public static string label_standing_order_amt {
            get {
                return ResourceManager.GetString("label_standing_order_amt", resourceCulture);
            }
        }
        
        public static string label_standing_order_dtls {
            get {
                return ResourceManager.GetString("label_standing_order_dtls", resourceCulture);
            }
        }
        
        public static string label_standing_order_name {
            get {
                return ResourceManager.GetString("label_standing_order_name", resourceCulture);
            }
        }
        
        public static string label_standing_order_transfer {
            get {
                return ResourceManager.GetString("label_standing_order_transfer", resourceCulture);
            }
        }
        
        public static string label_start_dt {
            get {
                return ResourceManager.GetString("label_start_dt", resourceCulture);
            }
        }
        
        public static string label_start_dt_colon {
            get {
                return ResourceManager.GetString("label_start_dt_colon", resourceCulture);
            }
        }
        
        public static string label_statement_period {
            get {
                return ResourceManager.GetString("label_statement_period", resourceCulture);
            }
        }
        
        public static string label_status {
            get {
                return ResourceManager.GetString("label_status", resourceCulture);
            }
        }
        
        public static string label_status_without_colon {
            get {
                return ResourceManager.GetString("label_status_without_colon", resourceCulture);
            }
        }
        
        public static string label_stay_on_top_of_your_finance {
            get {
                return ResourceManager.GetString("label_stay_on_top_of_your_finance", resourceCulture);
            }
        }
        
        public static string label_success {
            get {
                return ResourceManager.GetString("label_success", resourceCulture);
            }
        }
        
        public static string label_successful {
            get {
                return ResourceManager.GetString("label_successful", resourceCulture);
            }
        }
        
        public static string label_Successfully_Standingcreatedmsg {
            get {
                return ResourceManager.GetString("label_Successfully_Standingcreatedmsg", resourceCulture);
            }
        }
        
        public static string label_summary {
            get {
                return ResourceManager.GetString("label_summary", resourceCulture);
            }
        }
        
        public static string label_support_chat {
            get {
                return ResourceManager.GetString("label_support_chat", resourceCulture);
            }
        }
        
        public static string label_support_docs {
            get {
                return ResourceManager.GetString("label_support_docs", resourceCulture);
            }
        }
        
        public static string label_t_and_c {
            get {
                return ResourceManager.GetString("label_t_and_c", resourceCulture);
            }
        }
        
        public static string label_TakePhoto_your_originalNational_ID {
            get {
                return ResourceManager.GetString("label_TakePhoto_your_originalNational_ID", resourceCulture);
            }
        }
        
        public static string label_tap_here {
            get {
                return ResourceManager.GetString("label_tap_here", resourceCulture);
            }
        }
        
        public static string label_TapToAuthorizeWith {
            get {
                return ResourceManager.GetString("label_TapToAuthorizeWith", resourceCulture);
            }
        }
        
        public static string label_Template {
            get {
                return ResourceManager.GetString("label_Template", resourceCulture);
            }
        }
        
        public static string label_templates {
            get {
                return ResourceManager.GetString("label_templates", resourceCulture);
            }
        }
        
        public static string label_tenor {
            get {
                return ResourceManager.GetString("label_tenor", resourceCulture);
            }
        }
        
        public static string label_tenor_without_colon {
            get {
                return ResourceManager.GetString("label_tenor_without_colon", resourceCulture);
            }
        }
        
        public static string label_TenorOfLoanMonths {
            get {
                return ResourceManager.GetString("label_TenorOfLoanMonths", resourceCulture);
            }
        }
        
        public static string label_term {
            get {
                return ResourceManager.GetString("label_term", resourceCulture);
            }
        }
        
        public static string label_terms_and_conditions_1 {
            get {
                return ResourceManager.GetString("label_terms_and_conditions_1", resourceCulture);
            }
        }
        
        public static string label_thank_you_for_using_western_union {
            get {
                return ResourceManager.GetString("label_thank_you_for_using_western_union", resourceCulture);
            }
        }
        
        public static string label_thank_your_transaction_paid_into_your_account {
            get {
                return ResourceManager.GetString("label_thank_your_transaction_paid_into_your_account", resourceCulture);
            }
        }
        
        public static string label_This_currency_will_be_used_massage {
            get {
                return ResourceManager.GetString("label_This_currency_will_be_used_massage", resourceCulture);
            }
        }
        
        public static string label_This_currency_will_be_used_massage_BFBBC {
            get {
                return ResourceManager.GetString("label_This_currency_will_be_used_massage_BFBBC", resourceCulture);
            }
        }
    }
}
