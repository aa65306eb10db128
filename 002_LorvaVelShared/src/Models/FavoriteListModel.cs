/*
 * Keeps a saved template's data as a flat bag of settable properties with no logic, defaults or
 * checks. Every string starts as null and every bool as false until a flow sets it. No property is
 * tied to another, so a flow that writes one name while another flow reads a similar name gets
 * nothing across.
 */
namespace LorvaVel.Shared.Models
{
    /// <summary>
    /// One saved template (favourite) as the favourites list, rename, bill-payment and
    /// authorisation screens hand it around. Each flow fills only the fields it reads; the
    /// upper-case fields carry the instruction's own data for editing it.
    /// </summary>
    public class FavoriteListModel
    {
        /// <summary>
        /// Name and TemplateName (further down) are separate properties, so setting one leaves the
        /// other as it was.
        /// </summary>
        public string Name { get; set; }
        public string ToTransferType { get; set; }
        public string TagType { get; set; }
        public string Tag { get; set; }
        public string TagColor { get; set; }
        /// <summary>
        /// TagImage and TagText are the only bools here. Both read false until set, so a template
        /// whose flow never sets them reports neither.
        /// </summary>
        public bool TagImage { get; set; }
        public bool TagText { get; set; }
        public string TransferRemark { get; set; }
        /// <summary>
        /// TransferAmount, AMOUNT and TRANSACTION_AMOUNT are three independent strings. Amounts are
        /// kept as text, so any parsing or formatting is left to the code that reads them.
        /// </summary>
        public string TransferAmount { get; set; }
        public string phoneNumber { get; set; }
        public string TransferFrom { get; set; }
        public string AMOUNT { get; set; }
        public string MERCHANT_ID { get; set; }
        /// <summary>
        /// SOURCE_ACCOUNT_NUMBER and SourceAccountNumber are distinct properties. A value stored
        /// under one is not visible through the other.
        /// </summary>
        public string SOURCE_ACCOUNT_NUMBER { get; set; }
        /// <summary>
        /// TransferCurrency, TRANSFER_CURRENCY and TRANSACTION_CURRENCY are kept apart in the same
        /// way, with no copying between them.
        /// </summary>
        public string TransferCurrency { get; set; }
        public string BaneficiaryAccountNumber { get; set; }
        public string MERCHANT_CATEGORY { get; set; }
        public string Notes { get; set; }
        public string SourceAccountNumber { get; set; }
        /// <summary>
        /// TRANSFER_SCHEDULED_DATE, LAST_PAYMENT_DATE and UNTIL are plain strings. No date format
        /// is enforced here, so any text, or null, can be stored.
        /// </summary>
        public string TRANSFER_SCHEDULED_DATE { get; set; }
        public string BeneficiaryAccountName { get; set; }
        public string BeneficiaryAddress { get; set; }
        public string BeneficiaryBankAddress { get; set; }
        public string BeneficiaryBankBSB { get; set; }
        public string BeneficiaryBankSwift { get; set; }
        public string Country { get; set; }
        public string DestinationBankCode { get; set; }
        public string MERCHANT_CODE { get; set; }
        public string PAYMENT_PURPOSE { get; set; }
        public string PurposeForTransfer { get; set; }
        public string RelWithReceiver { get; set; }
        public string TRANSACTION_CURRENCY { get; set; }
        public string TransferPromoCode { get; set; }
        public string TransferPurpose { get; set; }
        public string TransferTo { get; set; }
        public string TransferToName { get; set; }
        public string billNumber { get; set; }
        public string FREQUENCY { get; set; }
        public string LAST_PAYMENT_DATE { get; set; }
        public string serviceType { get; set; }
        /// <summary>
        /// ADHOC_INSTRUCTION_ID and AdhocInstructionId are two separate properties that happen to
        /// share a meaning-like name.
        /// </summary>
        public string ADHOC_INSTRUCTION_ID { get; set; }
        public string DestinationCityName { get; set; }
        public string DestinationCountry { get; set; }
        public string DestinationCountryCode { get; set; }
        public string DestinationCurrency { get; set; }
        public string DestinationCurrencyCode { get; set; }
        public string DestinationStateCode { get; set; }
        public string DestinationStateName { get; set; }
        public string INSTRUCTION_ID { get; set; }
        public string INSTRUCTION_STATUS { get; set; }
        /// <summary>
        /// IS_PAYGO and IS_RECURRING are strings rather than bools. A flag holds whatever text was
        /// stored, and an unset flag is null, not false.
        /// </summary>
        public string IS_PAYGO { get; set; }
        public string IS_RECURRING { get; set; }
        public string MERCHANT_ACCOUNT_NUMBER { get; set; }
        public string MERCHANT_NAME { get; set; }
        public string MERCHANT_PREFIX { get; set; }
        public string MTCN { get; set; }
        public string OriginationCountryCode { get; set; }
        public string OriginationCurrencyCode { get; set; }
        public string ReceiverCountryCode { get; set; }
        public string ReceiverCountryName { get; set; }
        public string ReceiverCurrency { get; set; }
        public string ReceiverFirstName { get; set; }
        public string ReceiverLastName { get; set; }
        public string ReceiverMiddleName { get; set; }
        public string ReceiverOccupation { get; set; }
        public string ReceiverRelationship { get; set; }
        public string SOURCE_ACCOUNT_TYPE { get; set; }
        public string SOURCE_BANK_NAME { get; set; }
        public string SOURCE_BANK_SWIFT_BIC { get; set; }
        public string SOURCE_BRANCH_CODE { get; set; }
        public string SOURCE_CARD_NUMBER_EXPIRY_DATE { get; set; }
        public string SOURCE_CURRENCY { get; set; }
        public string SOURCE_PRODUCT_TYPE { get; set; }
        public string SenderCurrency { get; set; }
        public string SenderFirstName { get; set; }
        public string SenderLastName { get; set; }
        public string SenderMiddleName { get; set; }
        public string SourceAccountCurrency { get; set; }
        public string SourceOfFund { get; set; }
        public string TRANSACTION_AMOUNT { get; set; }
        public string UNTIL { get; set; }
        public string ewalletid { get; set; }
        public string ADDRESS { get; set; }
        public string AdhocInstructionId { get; set; }
        /// <summary>
        /// BENEFICIARY_ACCOUNT_NUMBER is separate from BaneficiaryAccountNumber above; each flow
        /// reads only the one it filled.
        /// </summary>
        public string BENEFICIARY_ACCOUNT_NUMBER { get; set; }
        public string BENEFICIARY_CITY { get; set; }
        public string BENEFICIARY_FIRST_NAME { get; set; }
        public string BENEFICIARY_LAST_NAME { get; set; }
        public string BENEFICIARY_MIDDLE_NAME { get; set; }
        public string BENEFICIARY_NATIONALITY { get; set; }
        public string BENEFICIARY_ZIP_CODE { get; set; }
        public string BankName { get; set; }
        public string ChargePayer { get; set; }
        public string CountryCode { get; set; }
        public string DestinationAddress { get; set; }
        public string DestinationBankName { get; set; }
        public string Logo { get; set; }
        public string REMARKS { get; set; }
        public string SETTLEMENT_MODE { get; set; }
        public string SenderOccupation { get; set; }
        public string TRANSFER_CURRENCY { get; set; }
        public string TemplateName { get; set; }
        /// <summary>
        /// TemplateType is a string like the rest, so any value is accepted without a check against
        /// known types.
        /// </summary>
        public string TemplateType { get; set; }
    }
}
