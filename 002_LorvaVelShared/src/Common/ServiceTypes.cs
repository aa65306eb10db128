/*
 * Holds the exact texts of service and instruction types, so a row's field can be compared against
 * a named constant instead of a literal. The constants are grouped by product: general services,
 * international payments, same-bank transfers, domestic payments, inter-account transfers,
 * beneficiaries, then letters of credit, guarantees and related loans. Within most groups a
 * standing-instruction type is the base text plus "_SI", with "EDIT_" or "DELETE_" put in front
 * for its edit and delete forms.
 */
namespace LorvaVel.Shared.Common
{
    /// <summary>
    /// Service and instruction type names (fields 1253 and 1444) as the back end sends them.
    /// </summary>
    public static class ServiceTypes
    {
        public const string ExchangeRateEnquiry = "EXCHANGE_RATE_ENQUIRY";
        public const string Payment = "PAYMENT";
        public const string Payroll = "PAYROLL";
        public const string EditPayrollSI = "EDIT_PAYROLL_SI";
        public const string DeletePayrollSI = "DELETE_PAYROLL_SI";
        public const string ChequeBookRequest = "CHEQUE_BOOK_REQUEST";
        /// <summary>
        /// The name and the value differ here; a comparison uses the value STOP_CHEQUE_REQUEST, so
        /// rows carrying that text match this constant.
        /// </summary>
        public const string PlaceStopOrder = "STOP_CHEQUE_REQUEST";
        public const string ApplyForLoan = "APPLY_FOR_LOAN";
        public const string OpenTimeDeposit = "OPEN_TIME_DEPOSIT";
        public const string DeleteBillPaymentSI = "DELETE_BILL_PAYMENT_SI";
        public const string EditBillPaymentServiceSI = "EDIT_BILL_PAYMENT_SI";

        /// <summary>
        /// The value is plural, INTERNATIONAL_PAYMENTS, while the bulk types below use singular
        /// PAYMENT; an exact comparison treats the two spellings as different.
        /// </summary>
        public const string InternationalPayment = "INTERNATIONAL_PAYMENTS";
        public const string EditInternationalTransfer = "EDIT_INTERNATIONAL_TRANSFER_SI";
        public const string DeleteInternationalTransfer = "DELETE_INTERNATIONAL_TRANSFER_SI";
        public const string InternationalPaymentBulk = "INTERNATIONAL_PAYMENT_BULK";
        /// <summary>
        /// INTERNATIONAL_PAYMENT_BULK_SI is the bulk value plus "_SI", which the edit and delete
        /// forms below then prefix.
        /// </summary>
        public const string InternationalPaymensBulkSI = "INTERNATIONAL_PAYMENT_BULK_SI";
        public const string EditInternationalPaymentBulkSI = "EDIT_INTERNATIONAL_PAYMENT_BULK_SI";
        public const string DeleteInternationalPaymentBulkSI = "DELETE_INTERNATIONAL_PAYMENT_BULK_SI";

        public const string TransferToSameBank = "TRANSFER_TO_SAME_BANK";
        /// <summary>
        /// The text is TRANSFER_TO_SAME_BANK_SI, the same-bank value with "_SI" appended, whatever
        /// the name says; the two following lines prefix it with EDIT_ and DELETE_.
        /// </summary>
        public const string TransferToCABAccountSingleSI = "TRANSFER_TO_SAME_BANK_SI";
        public const string EditTransferToCABAccountSingleSI = "EDIT_TRANSFER_TO_SAME_BANK_SI";
        public const string DeleteTransferToCABAccountSingleSI = "DELETE_TRANSFER_TO_SAME_BANK_SI";

        public const string DomesticPaymentSingle = "DOMESTIC_PAYMENT_SINGLE";
        public const string DomesticPaymentSingleSI = "DOMESTIC_PAYMENT_SINGLE_SI";
        public const string EditDomesticPaymentSingleSI = "EDIT_DOMESTIC_PAYMENT_SINGLE_SI";
        public const string DeleteDomesticPaymentSingleSI = "DELETE_DOMESTIC_PAYMENT_SINGLE_SI";
        public const string DomesticPaymentBulk = "DOMESTIC_PAYMENT_BULK";
        public const string DomesticPaymentBulkSI = "DOMESTIC_PAYMENT_BULK_SI";
        public const string EditDomesticPaymentBulkSI = "EDIT_DOMESTIC_PAYMENT_BULK_SI";
        public const string DeleteDomesticPaymentBulkSI = "DELETE_DOMESTIC_PAYMENT_BULK_SI";

        /// <summary>
        /// The single form carries no SINGLE in its text: INTER_ACCOUNT_TRANSFER, unlike
        /// DOMESTIC_PAYMENT_SINGLE above.
        /// </summary>
        public const string InterAccountTransferSingle = "INTER_ACCOUNT_TRANSFER";
        public const string InterAccountTransferSingleSI = "INTER_ACCOUNT_TRANSFER_SI";
        public const string EditInterAccounTransferSingleSI = "EDIT_INTER_ACCOUNT_TRANSFER_SI";
        public const string DeleteInterAccountTransferSingleSI = "DELETE_INTER_ACCOUNT_TRANSFER_SI";
        public const string EditTransferBetweenOwnAccountsSI = "EDIT_TRANSFER_BETWEEN_OWN_ACCOUNTS_SI";
        public const string DeleteTransferBetweenOwnAccountsSI = "DELETE_TRANSFER_BETWEEN_OWN_ACCOUNTS_SI";

        public const string MaintainOrdinaryBeneficiary = "MAINTAIN_ORDINARY_BENEFICIARY";
        /// <summary>
        /// Setup values write SETUP as one word, e.g. SETUP_ORDINARY_BENEFICIARY and
        /// SETUP_OVERSEAS_BENEFICIARY.
        /// </summary>
        public const string SetUpOrdinaryBeneficiary = "SETUP_ORDINARY_BENEFICIARY";
        public const string DeleteDomesticBeneficiary = "DELETE_DOMESTIC_BENEFICIARY";
        public const string MaintainOverseasBeneficiary = "MAINTAIN_OVERSEAS_BENEFICIARY";
        public const string SetUpOverseasBeneficiary = "SETUP_OVERSEAS_BENEFICIARY";
        public const string DeleteOverseasBeneficiary = "DELETE_OVERSEAS_BENEFICIARY";

        public const string OpenLetterOfCredit = "OPEN_LETTER_OF_CREDIT";
        public const string AmendLetterOfCredit = "AMEND_LETTER_OF_CREDIT";
        public const string CloseLetterOfCredit = "CLOSE_LETTER_OF_CREDIT";
        public const string StandbyLetterOfCredit = "STANDBY_LETTER_OF_CREDIT";
        /// <summary>
        /// The text is REQUEST_BANK_GUARANTEE, while the amend and close forms below say
        /// LETTER_OF_GUARANTEE.
        /// </summary>
        public const string RequestLetterOfGuarantee = "REQUEST_BANK_GUARANTEE";
        public const string AmendLetterOfGuarantee = "AMEND_LETTER_OF_GUARANTEE";
        public const string CloseLetterOfGuarantee = "CLOSE_LETTER_OF_GUARANTEE";
        public const string RevolvingShortTermLoan = "REVOLVING_SHORT_TERM_LOAN";
        public const string TrustReceipt = "TRUST_RECEIPT";
    }
}
