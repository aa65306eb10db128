namespace LorvaVel.Shared.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class BankFlexResx {

        public static string batch_multipleEntries {
            get {
                return ResourceManager.GetString("batch_multipleEntries", resourceCulture);
            }
        }
        
        public static string batch_singleEntry {
            get {
                return ResourceManager.GetString("batch_singleEntry", resourceCulture);
            }
        }
        
        public static string batchBillpayment__batchName {
            get {
                return ResourceManager.GetString("batchBillpayment__batchName", resourceCulture);
            }
        }
        
        public static string batchBillpayment_acc {
            get {
                return ResourceManager.GetString("batchBillpayment_acc", resourceCulture);
            }
        }
        
        public static string batchBillpayment_amount {
            get {
                return ResourceManager.GetString("batchBillpayment_amount", resourceCulture);
            }
        }
        
        public static string batchBillpayment_BatchName {
            get {
                return ResourceManager.GetString("batchBillpayment_BatchName", resourceCulture);
            }
        }
        
        public static string batchBillpayment_consumerID {
            get {
                return ResourceManager.GetString("batchBillpayment_consumerID", resourceCulture);
            }
        }
        
        public static string batchBillpayment_errMsg_duplicate {
            get {
                return ResourceManager.GetString("batchBillpayment_errMsg_duplicate", resourceCulture);
            }
        }
        
        public static string batchBillpayment_errMsg_maxAmount {
            get {
                return ResourceManager.GetString("batchBillpayment_errMsg_maxAmount", resourceCulture);
            }
        }
        
        public static string batchBillpayment_errMsg_minAmount {
            get {
                return ResourceManager.GetString("batchBillpayment_errMsg_minAmount", resourceCulture);
            }
        }
        
        public static string batchBillpayment_errMsg_misMatch_Amount {
            get {
                return ResourceManager.GetString("batchBillpayment_errMsg_misMatch_Amount", resourceCulture);
            }
        }
        
        public static string batchBillpayment_errMsg_misMatch_currency {
            get {
                return ResourceManager.GetString("batchBillpayment_errMsg_misMatch_currency", resourceCulture);
            }
        }
        
        public static string batchBillpayment_errMsg_notValidAmount {
            get {
                return ResourceManager.GetString("batchBillpayment_errMsg_notValidAmount", resourceCulture);
            }
        }
        
        public static string batchBillpayment_errMsg_remarkLength {
            get {
                return ResourceManager.GetString("batchBillpayment_errMsg_remarkLength", resourceCulture);
            }
        }
        
        public static string batchBillPayment_error_uploadFile_misMatch_category {
            get {
                return ResourceManager.GetString("batchBillPayment_error_uploadFile_misMatch_category", resourceCulture);
            }
        }
        
        public static string batchBillpayment_fee {
            get {
                return ResourceManager.GetString("batchBillpayment_fee", resourceCulture);
            }
        }
        
        public static string batchBillpayment_iAccept {
            get {
                return ResourceManager.GetString("batchBillpayment_iAccept", resourceCulture);
            }
        }
        
        public static string batchBillpayment_iAcceptNote {
            get {
                return ResourceManager.GetString("batchBillpayment_iAcceptNote", resourceCulture);
            }
        }
        
        public static string batchBillpayment_iAcceptNote1 {
            get {
                return ResourceManager.GetString("batchBillpayment_iAcceptNote1", resourceCulture);
            }
        }
        
        public static string batchBillpayment_invalidFormat_amount {
            get {
                return ResourceManager.GetString("batchBillpayment_invalidFormat_amount", resourceCulture);
            }
        }
        
        public static string batchBillpayment_items {
            get {
                return ResourceManager.GetString("batchBillpayment_items", resourceCulture);
            }
        }
        
        public static string batchBillpayment_notSpecify_amount {
            get {
                return ResourceManager.GetString("batchBillpayment_notSpecify_amount", resourceCulture);
            }
        }
        
        public static string batchBillpayment_notSpecify_consumerId {
            get {
                return ResourceManager.GetString("batchBillpayment_notSpecify_consumerId", resourceCulture);
            }
        }
        
        public static string batchBillpayment_notSpecify_consumerName {
            get {
                return ResourceManager.GetString("batchBillpayment_notSpecify_consumerName", resourceCulture);
            }
        }
        
        public static string batchBillpayment_notSpecify_svcProvider {
            get {
                return ResourceManager.GetString("batchBillpayment_notSpecify_svcProvider", resourceCulture);
            }
        }
        
        public static string batchBillpayment_payFrom {
            get {
                return ResourceManager.GetString("batchBillpayment_payFrom", resourceCulture);
            }
        }
        
        public static string batchBillpayment_payLater {
            get {
                return ResourceManager.GetString("batchBillpayment_payLater", resourceCulture);
            }
        }
        
        public static string batchBillpayment_paymentAmount {
            get {
                return ResourceManager.GetString("batchBillpayment_paymentAmount", resourceCulture);
            }
        }
        
        public static string batchBillpayment_paymentFee {
            get {
                return ResourceManager.GetString("batchBillpayment_paymentFee", resourceCulture);
            }
        }
        
        public static string batchBillpayment_payNow {
            get {
                return ResourceManager.GetString("batchBillpayment_payNow", resourceCulture);
            }
        }
        
        public static string batchBillpayment_payTo {
            get {
                return ResourceManager.GetString("batchBillpayment_payTo", resourceCulture);
            }
        }
        
        public static string batchBillpayment_remarks {
            get {
                return ResourceManager.GetString("batchBillpayment_remarks", resourceCulture);
            }
        }
        
        public static string batchBillpayment_serviceProvider {
            get {
                return ResourceManager.GetString("batchBillpayment_serviceProvider", resourceCulture);
            }
        }
        
        public static string batchBillpayment_serviceProvider_colon {
            get {
                return ResourceManager.GetString("batchBillpayment_serviceProvider_colon", resourceCulture);
            }
        }
        
        public static string batchBillpayment_Summary {
            get {
                return ResourceManager.GetString("batchBillpayment_Summary", resourceCulture);
            }
        }
        
        public static string batchBillpayment_totalItems {
            get {
                return ResourceManager.GetString("batchBillpayment_totalItems", resourceCulture);
            }
        }
        
        public static string batchBillpayment_uploadFile {
            get {
                return ResourceManager.GetString("batchBillpayment_uploadFile", resourceCulture);
            }
        }
        
        public static string batchBillpayment_whenToPay {
            get {
                return ResourceManager.GetString("batchBillpayment_whenToPay", resourceCulture);
            }
        }
        
        public static string batchBillpayment_whenToPay_colon {
            get {
                return ResourceManager.GetString("batchBillpayment_whenToPay_colon", resourceCulture);
            }
        }
        
        public static string batchBillpayment_whenToPay_without_colon {
            get {
                return ResourceManager.GetString("batchBillpayment_whenToPay_without_colon", resourceCulture);
            }
        }
        
        public static string batchBillpayment_wrong_file_format {
            get {
                return ResourceManager.GetString("batchBillpayment_wrong_file_format", resourceCulture);
            }
        }
        
        public static string BatchDownloadFileLbl {
            get {
                return ResourceManager.GetString("BatchDownloadFileLbl", resourceCulture);
            }
        }
        
        public static string BC_FinancialServices {
            get {
                return ResourceManager.GetString("BC_FinancialServices", resourceCulture);
            }
        }
        
        public static string beneficiary_account_number_regex_mismatched_message {
            get {
                return ResourceManager.GetString("beneficiary_account_number_regex_mismatched_message", resourceCulture);
            }
        }
        
        public static string beneficiary_delete_success {
            get {
                return ResourceManager.GetString("beneficiary_delete_success", resourceCulture);
            }
        }
        
        public static string beneficiary_email_address {
            get {
                return ResourceManager.GetString("beneficiary_email_address", resourceCulture);
            }
        }
        
        public static string beneficiary_email_address_colon {
            get {
                return ResourceManager.GetString("beneficiary_email_address_colon", resourceCulture);
            }
        }
        
        public static string beneficiary_ordinary_delete {
            get {
                return ResourceManager.GetString("beneficiary_ordinary_delete", resourceCulture);
            }
        }
        
        public static string beneficiary_ordinary_maintain {
            get {
                return ResourceManager.GetString("beneficiary_ordinary_maintain", resourceCulture);
            }
        }
        
        public static string beneficiary_ordinary_setup {
            get {
                return ResourceManager.GetString("beneficiary_ordinary_setup", resourceCulture);
            }
        }
        
        public static string beneficiary_overseas_delete {
            get {
                return ResourceManager.GetString("beneficiary_overseas_delete", resourceCulture);
            }
        }
        
        public static string beneficiary_overseas_maintain {
            get {
                return ResourceManager.GetString("beneficiary_overseas_maintain", resourceCulture);
            }
        }
        
        public static string beneficiary_overseas_setup {
            get {
                return ResourceManager.GetString("beneficiary_overseas_setup", resourceCulture);
            }
        }
        
        public static string beneficiary_success {
            get {
                return ResourceManager.GetString("beneficiary_success", resourceCulture);
            }
        }
        
        public static string beneficiary_type {
            get {
                return ResourceManager.GetString("beneficiary_type", resourceCulture);
            }
        }
        
        public static string beneficiary_update {
            get {
                return ResourceManager.GetString("beneficiary_update", resourceCulture);
            }
        }
        
        public static string BFBBC_auth_delete_SameBankTransfer_si {
            get {
                return ResourceManager.GetString("BFBBC_auth_delete_SameBankTransfer_si", resourceCulture);
            }
        }
        
        public static string BFBBC_auth_edit_SameBankTransfer_si {
            get {
                return ResourceManager.GetString("BFBBC_auth_edit_SameBankTransfer_si", resourceCulture);
            }
        }
        
        public static string BFBBC_auth_SameBankTransfer {
            get {
                return ResourceManager.GetString("BFBBC_auth_SameBankTransfer", resourceCulture);
            }
        }
        
        public static string BFBBC_auth_SameBankTransfer_si {
            get {
                return ResourceManager.GetString("BFBBC_auth_SameBankTransfer_si", resourceCulture);
            }
        }
        
        public static string BFBBF_auth_delete_SameBankTransfer_si {
            get {
                return ResourceManager.GetString("BFBBF_auth_delete_SameBankTransfer_si", resourceCulture);
            }
        }
        
        public static string BFBBF_auth_edit_SameBankTransfer_si {
            get {
                return ResourceManager.GetString("BFBBF_auth_edit_SameBankTransfer_si", resourceCulture);
            }
        }
        
        public static string BFBBF_auth_SameBankTransfer {
            get {
                return ResourceManager.GetString("BFBBF_auth_SameBankTransfer", resourceCulture);
            }
        }
        
        public static string BFBBF_auth_SameBankTransfer_si {
            get {
                return ResourceManager.GetString("BFBBF_auth_SameBankTransfer_si", resourceCulture);
            }
        }
        
        public static string BFBBS_auth_delete_SameBankTransfer_si {
            get {
                return ResourceManager.GetString("BFBBS_auth_delete_SameBankTransfer_si", resourceCulture);
            }
        }
        
        public static string BFBBS_auth_edit_SameBankTransfer_si {
            get {
                return ResourceManager.GetString("BFBBS_auth_edit_SameBankTransfer_si", resourceCulture);
            }
        }
        
        public static string BFBBS_auth_SameBankTransfer {
            get {
                return ResourceManager.GetString("BFBBS_auth_SameBankTransfer", resourceCulture);
            }
        }
        
        public static string BFBBS_auth_SameBankTransfer_si {
            get {
                return ResourceManager.GetString("BFBBS_auth_SameBankTransfer_si", resourceCulture);
            }
        }
        
        public static string BFBCI_auth_delete_SameBankTransfer_si {
            get {
                return ResourceManager.GetString("BFBCI_auth_delete_SameBankTransfer_si", resourceCulture);
            }
        }
        
        public static string BFBCI_auth_edit_SameBankTransfer_si {
            get {
                return ResourceManager.GetString("BFBCI_auth_edit_SameBankTransfer_si", resourceCulture);
            }
        }
        
        public static string BFBCI_auth_SameBankTransfer {
            get {
                return ResourceManager.GetString("BFBCI_auth_SameBankTransfer", resourceCulture);
            }
        }
        
        public static string BFBCI_auth_SameBankTransfer_si {
            get {
                return ResourceManager.GetString("BFBCI_auth_SameBankTransfer_si", resourceCulture);
            }
        }
        
        public static string BFBFL_auth_delete_SameBankTransfer_si {
            get {
                return ResourceManager.GetString("BFBFL_auth_delete_SameBankTransfer_si", resourceCulture);
            }
        }
        
        public static string BFBFL_auth_edit_SameBankTransfer_si {
            get {
                return ResourceManager.GetString("BFBFL_auth_edit_SameBankTransfer_si", resourceCulture);
            }
        }
        
        public static string BFBFL_auth_SameBankTransfer {
            get {
                return ResourceManager.GetString("BFBFL_auth_SameBankTransfer", resourceCulture);
            }
        }
        
        public static string BFBFL_auth_SameBankTransfer_si {
            get {
                return ResourceManager.GetString("BFBFL_auth_SameBankTransfer_si", resourceCulture);
            }
        }
        
        public static string BFBVL_auth_delete_SameBankTransfer_si {
            get {
                return ResourceManager.GetString("BFBVL_auth_delete_SameBankTransfer_si", resourceCulture);
            }
        }
        
        public static string BFBVL_auth_edit_SameBankTransfer_si {
            get {
                return ResourceManager.GetString("BFBVL_auth_edit_SameBankTransfer_si", resourceCulture);
            }
        }
        
        public static string BFBVL_auth_SameBankTransfer {
            get {
                return ResourceManager.GetString("BFBVL_auth_SameBankTransfer", resourceCulture);
            }
        }
        
        public static string BFBVL_auth_SameBankTransfer_si {
            get {
                return ResourceManager.GetString("BFBVL_auth_SameBankTransfer_si", resourceCulture);
            }
        }
        
        public static string BILL_PAYMENT {
            get {
                return ResourceManager.GetString("BILL_PAYMENT", resourceCulture);
            }
        }
        
        public static string bill_payment_authorisation_summary {
            get {
                return ResourceManager.GetString("bill_payment_authorisation_summary", resourceCulture);
            }
        }
        
        public static string bill_payment_card_number_confirm_screen {
            get {
                return ResourceManager.GetString("bill_payment_card_number_confirm_screen", resourceCulture);
            }
        }
        
        public static string bill_payment_consumner_number_confirm_screen {
            get {
                return ResourceManager.GetString("bill_payment_consumner_number_confirm_screen", resourceCulture);
            }
        }
        
        public static string bill_payment_consumner_number_dropdownwatermark {
            get {
                return ResourceManager.GetString("bill_payment_consumner_number_dropdownwatermark", resourceCulture);
            }
        }
        
        public static string bill_payment_credit_card {
            get {
                return ResourceManager.GetString("bill_payment_credit_card", resourceCulture);
            }
        }
        
        public static string bill_payment_credit_card_BFBBC {
            get {
                return ResourceManager.GetString("bill_payment_credit_card_BFBBC", resourceCulture);
            }
        }
        
        public static string bill_payment_credit_card_BFBBF {
            get {
                return ResourceManager.GetString("bill_payment_credit_card_BFBBF", resourceCulture);
            }
        }
        
        public static string bill_payment_credit_card_BFBVL {
            get {
                return ResourceManager.GetString("bill_payment_credit_card_BFBVL", resourceCulture);
            }
        }
        
        public static string bill_payment_education {
            get {
                return ResourceManager.GetString("bill_payment_education", resourceCulture);
            }
        }
        
        public static string BILL_PAYMENT_INVALID_BILL_NUMBER {
            get {
                return ResourceManager.GetString("BILL_PAYMENT_INVALID_BILL_NUMBER", resourceCulture);
            }
        }
        
        public static string bill_payment_pay_from_dropdownwatermark {
            get {
                return ResourceManager.GetString("bill_payment_pay_from_dropdownwatermark", resourceCulture);
            }
        }
        
        public static string bill_payment_utilities {
            get {
                return ResourceManager.GetString("bill_payment_utilities", resourceCulture);
            }
        }
        
        public static string Biller_Field_Name_CONSUMER_NUMBER {
            get {
                return ResourceManager.GetString("Biller_Field_Name_CONSUMER_NUMBER", resourceCulture);
            }
        }
        
        public static string Biller_Field_Name_ENTERPRISE_ID {
            get {
                return ResourceManager.GetString("Biller_Field_Name_ENTERPRISE_ID", resourceCulture);
            }
        }
        
        public static string Biller_Field_Name_INVOICE_NUMBER {
            get {
                return ResourceManager.GetString("Biller_Field_Name_INVOICE_NUMBER", resourceCulture);
            }
        }
        
        public static string Biller_Field_Name_PHONE_NUMBER {
            get {
                return ResourceManager.GetString("Biller_Field_Name_PHONE_NUMBER", resourceCulture);
            }
        }
        
        public static string biller_limit {
            get {
                return ResourceManager.GetString("biller_limit", resourceCulture);
            }
        }
        
        public static string BillPayment_1_AMOUNT {
            get {
                return ResourceManager.GetString("BillPayment_1_AMOUNT", resourceCulture);
            }
        }
        
        public static string BillPayment_1_CARD_NUMBER {
            get {
                return ResourceManager.GetString("BillPayment_1_CARD_NUMBER", resourceCulture);
            }
        }
        
        public static string BillPayment_1_CONSUMER_NUMBER {
            get {
                return ResourceManager.GetString("BillPayment_1_CONSUMER_NUMBER", resourceCulture);
            }
        }
        
        public static string BillPayment_1_INVOICE_NUMBER {
            get {
                return ResourceManager.GetString("BillPayment_1_INVOICE_NUMBER", resourceCulture);
            }
        }
        
        public static string BillPayment_10_AMOUNT {
            get {
                return ResourceManager.GetString("BillPayment_10_AMOUNT", resourceCulture);
            }
        }
        
        public static string BillPayment_10_INVOICE_NUMBER {
            get {
                return ResourceManager.GetString("BillPayment_10_INVOICE_NUMBER", resourceCulture);
            }
        }
        
        public static string BillPayment_2_AMOUNT {
            get {
                return ResourceManager.GetString("BillPayment_2_AMOUNT", resourceCulture);
            }
        }
        
        public static string BillPayment_2_PHONE_NUMBER {
            get {
                return ResourceManager.GetString("BillPayment_2_PHONE_NUMBER", resourceCulture);
            }
        }
        
        public static string BillPayment_3_AMOUNT {
            get {
                return ResourceManager.GetString("BillPayment_3_AMOUNT", resourceCulture);
            }
        }
        
        public static string BillPayment_3_CONSUMER_NUMBER {
            get {
                return ResourceManager.GetString("BillPayment_3_CONSUMER_NUMBER", resourceCulture);
            }
        }
        
        public static string BillPayment_3_INVOICE_NUMBER {
            get {
                return ResourceManager.GetString("BillPayment_3_INVOICE_NUMBER", resourceCulture);
            }
        }
        
        public static string BillPayment_4_AMOUNT {
            get {
                return ResourceManager.GetString("BillPayment_4_AMOUNT", resourceCulture);
            }
        }
        
        public static string BillPayment_4_CONSUMER_NUMBER {
            get {
                return ResourceManager.GetString("BillPayment_4_CONSUMER_NUMBER", resourceCulture);
            }
        }
        
        public static string BillPayment_4_INVOICE_NUMBER {
            get {
                return ResourceManager.GetString("BillPayment_4_INVOICE_NUMBER", resourceCulture);
            }
        }
        
        public static string BillPayment_6_AMOUNT {
            get {
                return ResourceManager.GetString("BillPayment_6_AMOUNT", resourceCulture);
            }
        }
        
        public static string BillPayment_6_ENTERPRISE_ID {
            get {
                return ResourceManager.GetString("BillPayment_6_ENTERPRISE_ID", resourceCulture);
            }
        }
        
        public static string BillPayment_6_INVOICE_NUMBER {
            get {
                return ResourceManager.GetString("BillPayment_6_INVOICE_NUMBER", resourceCulture);
            }
        }
        
        public static string BillPayment_7_AMOUNT {
            get {
                return ResourceManager.GetString("BillPayment_7_AMOUNT", resourceCulture);
            }
        }
        
        public static string BillPayment_7_INVOICE_NUMBER {
            get {
                return ResourceManager.GetString("BillPayment_7_INVOICE_NUMBER", resourceCulture);
            }
        }
        
        public static string BillPayment_8_AMOUNT {
            get {
                return ResourceManager.GetString("BillPayment_8_AMOUNT", resourceCulture);
            }
        }
        
        public static string BillPayment_8_INVOICE_NUMBER {
            get {
                return ResourceManager.GetString("BillPayment_8_INVOICE_NUMBER", resourceCulture);
            }
        }
        
        public static string BillPayment_9_AMOUNT {
            get {
                return ResourceManager.GetString("BillPayment_9_AMOUNT", resourceCulture);
            }
        }
        
        public static string BillPayment_9_INVOICE_NUMBER {
            get {
                return ResourceManager.GetString("BillPayment_9_INVOICE_NUMBER", resourceCulture);
            }
        }
        
        public static string BillPayment_AMOUNT {
            get {
                return ResourceManager.GetString("BillPayment_AMOUNT", resourceCulture);
            }
        }
        
        public static string billpayment_amount_in_range_validation {
            get {
                return ResourceManager.GetString("billpayment_amount_in_range_validation", resourceCulture);
            }
        }
        
        public static string billpayment_amount_maxlimit_validation {
            get {
                return ResourceManager.GetString("billpayment_amount_maxlimit_validation", resourceCulture);
            }
        }
        
        public static string billpayment_amount_minlimit_validation {
            get {
                return ResourceManager.GetString("billpayment_amount_minlimit_validation", resourceCulture);
            }
        }
        
        public static string billpayment_bank_fees {
            get {
                return ResourceManager.GetString("billpayment_bank_fees", resourceCulture);
            }
        }
        
        public static string billpayment_choose_amount {
            get {
                return ResourceManager.GetString("billpayment_choose_amount", resourceCulture);
            }
        }
        
        public static string BillPayment_CONSUMER_NUMBER {
            get {
                return ResourceManager.GetString("BillPayment_CONSUMER_NUMBER", resourceCulture);
            }
        }
        
        public static string BillPayment_ConsumerLastRecord_HeaderMsg {
            get {
                return ResourceManager.GetString("BillPayment_ConsumerLastRecord_HeaderMsg", resourceCulture);
            }
        }
        
        public static string BillPayment_ConsumerLastRecord_Msg {
            get {
                return ResourceManager.GetString("BillPayment_ConsumerLastRecord_Msg", resourceCulture);
            }
        }
        
        public static string billPayment_create_template_lblEntercustomerreferencenumber {
            get {
                return ResourceManager.GetString("billPayment_create_template_lblEntercustomerreferencenumber", resourceCulture);
            }
        }
        
        public static string billPayment_create_template_lblMultiplePayment {
            get {
                return ResourceManager.GetString("billPayment_create_template_lblMultiplePayment", resourceCulture);
            }
        }
        
        public static string billPayment_create_template_lblPayeename {
            get {
                return ResourceManager.GetString("billPayment_create_template_lblPayeename", resourceCulture);
            }
        }
        
        public static string billPayment_create_template_lblPayfrom {
            get {
                return ResourceManager.GetString("billPayment_create_template_lblPayfrom", resourceCulture);
            }
        }
        
        public static string billPayment_create_template_lblPaymenttype {
            get {
                return ResourceManager.GetString("billPayment_create_template_lblPaymenttype", resourceCulture);
            }
        }
        
        public static string billPayment_create_template_lblPayto {
            get {
                return ResourceManager.GetString("billPayment_create_template_lblPayto", resourceCulture);
            }
        }
        
        public static string billPayment_create_template_lblPurposeofpayment {
            get {
                return ResourceManager.GetString("billPayment_create_template_lblPurposeofpayment", resourceCulture);
            }
        }
        
        public static string billPayment_create_template_lblPurposeofpayment_colon {
            get {
                return ResourceManager.GetString("billPayment_create_template_lblPurposeofpayment_colon", resourceCulture);
            }
        }
        
        public static string billPayment_create_template_lblSAVETEMPLATE {
            get {
                return ResourceManager.GetString("billPayment_create_template_lblSAVETEMPLATE", resourceCulture);
            }
        }
        
        public static string billPayment_create_template_lblSinglePayment {
            get {
                return ResourceManager.GetString("billPayment_create_template_lblSinglePayment", resourceCulture);
            }
        }
        
        public static string billPayment_create_template_success_lblAddanotherPayee {
            get {
                return ResourceManager.GetString("billPayment_create_template_success_lblAddanotherPayee", resourceCulture);
            }
        }
        
        public static string BillPayment_EDC_Alert_Message {
            get {
                return ResourceManager.GetString("BillPayment_EDC_Alert_Message", resourceCulture);
            }
        }
        
        public static string BillPayment_EDC_Alert_Note {
            get {
                return ResourceManager.GetString("BillPayment_EDC_Alert_Note", resourceCulture);
            }
        }
        
        public static string BillPayment_ENTERPRISE_ID {
            get {
                return ResourceManager.GetString("BillPayment_ENTERPRISE_ID", resourceCulture);
            }
        }
        
        public static string BillPayment_ENTERPRISE_NAME {
            get {
                return ResourceManager.GetString("BillPayment_ENTERPRISE_NAME", resourceCulture);
            }
        }
        
        public static string billpayment_hist_no_billpayment_history {
            get {
                return ResourceManager.GetString("billpayment_hist_no_billpayment_history", resourceCulture);
            }
        }
        
        public static string billpayment_invalid_invoice {
            get {
                return ResourceManager.GetString("billpayment_invalid_invoice", resourceCulture);
            }
        }
        
        public static string billpayment_invalid_invoice_length {
            get {
                return ResourceManager.GetString("billpayment_invalid_invoice_length", resourceCulture);
            }
        }
        
        public static string BillPayment_INVOICE_NUMBER {
            get {
                return ResourceManager.GetString("BillPayment_INVOICE_NUMBER", resourceCulture);
            }
        }
        
        public static string BillPayment_NoOfItems {
            get {
                return ResourceManager.GetString("BillPayment_NoOfItems", resourceCulture);
            }
        }
        
        public static string billPayment_partialIndex_lblBillPayments {
            get {
                return ResourceManager.GetString("billPayment_partialIndex_lblBillPayments", resourceCulture);
            }
        }
        
        public static string billPayment_partialIndex_lblCreateTemplate {
            get {
                return ResourceManager.GetString("billPayment_partialIndex_lblCreateTemplate", resourceCulture);
            }
        }
        
        public static string billPayment_partialIndex_lblEducation {
            get {
                return ResourceManager.GetString("billPayment_partialIndex_lblEducation", resourceCulture);
            }
        }
        
        public static string billPayment_partialIndex_lblInternet_TV {
            get {
                return ResourceManager.GetString("billPayment_partialIndex_lblInternet/TV", resourceCulture);
            }
        }
        
        public static string billPayment_partialIndex_lblNewBillPayments {
            get {
                return ResourceManager.GetString("billPayment_partialIndex_lblNewBillPayments", resourceCulture);
            }
        }
        
        public static string billPayment_partialIndex_lblPublicServices {
            get {
                return ResourceManager.GetString("billPayment_partialIndex_lblPublicServices", resourceCulture);
            }
        }
        
        public static string billPayment_partialIndex_lblUtility {
            get {
                return ResourceManager.GetString("billPayment_partialIndex_lblUtility", resourceCulture);
            }
        }
        
        public static string BillPayment_Payment_categories {
            get {
                return ResourceManager.GetString("BillPayment_Payment_categories", resourceCulture);
            }
        }
        
        public static string billpayment_payment_fees {
            get {
                return ResourceManager.GetString("billpayment_payment_fees", resourceCulture);
            }
        }
        
        public static string BILLPAYMENT_PAYMENT_PURPOSE_MAX_LENGTH_ERROR_MSG {
            get {
                return ResourceManager.GetString("BILLPAYMENT_PAYMENT_PURPOSE_MAX_LENGTH_ERROR_MSG", resourceCulture);
            }
        }
        
        public static string BILLPAYMENT_PAYMENT_PURPOSE_REQUIRED_ERROR_MSG {
            get {
                return ResourceManager.GetString("BILLPAYMENT_PAYMENT_PURPOSE_REQUIRED_ERROR_MSG", resourceCulture);
            }
        }
        
        public static string BillPayment_PHONE_NUMBER {
            get {
                return ResourceManager.GetString("BillPayment_PHONE_NUMBER", resourceCulture);
            }
        }
        
        public static string BillPayment_STUDENT_NAME {
            get {
                return ResourceManager.GetString("BillPayment_STUDENT_NAME", resourceCulture);
            }
        }
        
        public static string BillPayment_TRANSFER_COMMISSION {
            get {
                return ResourceManager.GetString("BillPayment_TRANSFER_COMMISSION", resourceCulture);
            }
        }
        
        public static string BillPayment_TRANSFER_CURRENCY {
            get {
                return ResourceManager.GetString("BillPayment_TRANSFER_CURRENCY", resourceCulture);
            }
        }
        
        public static string BillPayment_Utility_Wrong_consumerNumber {
            get {
                return ResourceManager.GetString("BillPayment_Utility_Wrong_consumerNumber", resourceCulture);
            }
        }
        
        public static string BillPayment_Utility_Wrong_StudentID {
            get {
                return ResourceManager.GetString("BillPayment_Utility_Wrong_StudentID", resourceCulture);
            }
        }
        
        public static string biometric {
            get {
                return ResourceManager.GetString("biometric", resourceCulture);
            }
        }
        
        public static string biometric_authentication_failed {
            get {
                return ResourceManager.GetString("biometric_authentication_failed", resourceCulture);
            }
        }
        
        public static string biometric_first_time_reg_msg {
            get {
                return ResourceManager.GetString("biometric_first_time_reg_msg", resourceCulture);
            }
        }
        
        public static string biometric_not_activated_enrolled {
            get {
                return ResourceManager.GetString("biometric_not_activated_enrolled", resourceCulture);
            }
        }
        
        public static string biometric_reg_lbl {
            get {
                return ResourceManager.GetString("biometric_reg_lbl", resourceCulture);
            }
        }
        
        public static string biometric_registered_successfully {
            get {
                return ResourceManager.GetString("biometric_registered_successfully", resourceCulture);
            }
        }
        
        public static string Blocked_Transaction_ID_colon {
            get {
                return ResourceManager.GetString("Blocked_Transaction_ID_colon", resourceCulture);
            }
        }
        
        public static string bpi_success_msg {
            get {
                return ResourceManager.GetString("bpi_success_msg", resourceCulture);
            }
        }
        
        public static string branch_queue_request {
            get {
                return ResourceManager.GetString("branch_queue_request", resourceCulture);
            }
        }
        
        public static string dalnevan_banks_beneficiary {
            get {
                return ResourceManager.GetString("dalnevan_banks_beneficiary", resourceCulture);
            }
        }
        
        public static string btn_export {
            get {
                return ResourceManager.GetString("btn_export", resourceCulture);
            }
        }
        
        public static string btn_wu_receipt_download {
            get {
                return ResourceManager.GetString("btn_wu_receipt_download", resourceCulture);
            }
        }
        
        public static string btnCancel {
            get {
                return ResourceManager.GetString("btnCancel", resourceCulture);
            }
        }
        
        public static string btnCapitalOK {
            get {
                return ResourceManager.GetString("btnCapitalOK", resourceCulture);
            }
        }
        
        public static string btnDelete {
            get {
                return ResourceManager.GetString("btnDelete", resourceCulture);
            }
        }
        
        public static string btnDownload {
            get {
                return ResourceManager.GetString("btnDownload", resourceCulture);
            }
        }
        
        public static string btnEdit {
            get {
                return ResourceManager.GetString("btnEdit", resourceCulture);
            }
        }
        
        public static string btnNext {
            get {
                return ResourceManager.GetString("btnNext", resourceCulture);
            }
        }
        
        public static string btnNo {
            get {
                return ResourceManager.GetString("btnNo", resourceCulture);
            }
        }
        
        public static string btnOk {
            get {
                return ResourceManager.GetString("btnOk", resourceCulture);
            }
        }
        
        public static string btnSetting {
            get {
                return ResourceManager.GetString("btnSetting", resourceCulture);
            }
        }
        
        public static string btnSubmit {
            get {
                return ResourceManager.GetString("btnSubmit", resourceCulture);
            }
        }
        
        public static string btnTransactions {
            get {
                return ResourceManager.GetString("btnTransactions", resourceCulture);
            }
        }
        
        public static string btnTransfer {
            get {
                return ResourceManager.GetString("btnTransfer", resourceCulture);
            }
        }
        
        public static string btnYes {
            get {
                return ResourceManager.GetString("btnYes", resourceCulture);
            }
        }
    }
}
