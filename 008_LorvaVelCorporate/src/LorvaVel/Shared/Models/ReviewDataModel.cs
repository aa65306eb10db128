/*
 * Two plain data holders with no behaviour beyond construction. MultiplePopupDropDownModel is one
 * option in a pop-up drop-down list. Its fullest constructor splits a combined "currency amount"
 * string into its two parts and strips spaces from the account number. ReviewDataModel is a flat
 * set of settable properties, plus one fixed-size array, that callers fill field by field. Nothing
 * in this file reads those values back or checks them, so what each one holds depends entirely on
 * whoever assigns it.
 */
using LorvaVel.Corporate.ViewModel;

namespace LorvaVel.Shared.Models
{
    /// <summary>
    /// Every string property starts as an empty string, so a freshly built option shows blanks
    /// instead of null. Only the fullest constructor can put null back, through Currency.
    /// </summary>
    public class MultiplePopupDropDownModel
    {
        public string OptionText { get; set; } = string.Empty;
        public string OptionValue { get; set; } = string.Empty;
        public string OptionCurrency { get; set; } = string.Empty;
        public string OptionSeperatedCurrency { get; set; } = string.Empty;
        public string OptionSeperatedAmount { get; set; } = string.Empty;
        public string ParentDropDownType { get; set; } = string.Empty;
        public string AccountNumber { get; set; } = string.Empty;
        public string Currency { get; set; } = string.Empty;
        public string AccountNumberForDisplay { get; set; } = string.Empty;
        public string AccountHolderName { get; set; } = string.Empty;
        public string MaidenName { get; set; } = string.Empty;
        public bool IsVisible { get; set; }

        /// <summary>
        /// Keeps every default: all strings empty and IsVisible false.
        /// </summary>
        public MultiplePopupDropDownModel()
        {

        }
        /// <summary>
        /// Sets just the label and value; the currency, account and name fields stay empty.
        /// </summary>
        public MultiplePopupDropDownModel(string _optionText, string _optionValue)
        {
            OptionText = _optionText;
            OptionValue = _optionValue;
        }
        /// <summary>
        /// Apart from the text and value, the remaining arguments are optional, so callers can pass
        /// only the first three.
        /// </summary>
        public MultiplePopupDropDownModel(string _optionText, string _optionValue, string _optionCurrency, string? _accountNumber = null, string? _currency = null, string _accountNumberForDisplay = "", string _accountHolderName = "")
        {
            OptionText = _optionText;
            OptionValue = _optionValue;
            OptionCurrency = _optionCurrency;
            // Split always returns at least one element, so index 0 always exists. For "USD
            // 1250.00" this gives currency "USD" and amount "1250.00". For "USD" alone the amount
            // stays empty. For "USD 1 250" the amount is just "1" and later pieces are dropped. A
            // null _optionCurrency throws here before any later field is set.
            var currArray = _optionCurrency.Split(' ');
            OptionSeperatedCurrency = currArray.Length > 0 ? currArray[0] : string.Empty;
            OptionSeperatedAmount = currArray.Length > 1 ? currArray[1] : string.Empty;
            // A null or empty number becomes an empty string; otherwise every space is removed, so
            // "0012 3456 789" is stored as "00123456789". AccountNumberForDisplay keeps whatever
            // spacing the caller passed.
            AccountNumber = !string.IsNullOrEmpty(_accountNumber) ? _accountNumber.Replace(" ", "") : string.Empty;
            // Copied as given, so leaving _currency out stores null here, unlike the other
            // properties, which fall back to empty.
            Currency = _currency;
            AccountNumberForDisplay = _accountNumberForDisplay;
            AccountHolderName = _accountHolderName;
        }
    }

    /// <summary>
    /// There is no constructor and no initializers apart from SupportDoc. Strings therefore start
    /// as null whether or not they are marked nullable, bools start false and
    /// MinimumNumberOfPayments starts at 0. Readers must handle unset members themselves.
    /// </summary>
    public class ReviewDataModel
    {
        public string ExchangeRate { set; get; }
        public BFDictionary<string, string> PaymentMap { set; get; }

        public string SourceAccountNumber { get; set; }

        public string ToAccountNumber { get; set; }

        public string Type { get; set; }

        public string Note { get; set; }

        public string Amount { get; set; }
        public string DisplayAmount { get; set; }

        public string DisplayRate { get; set; }
        public bool IsShowRate { get; set; }
        public bool IsFeeVisible { get; set; }
        public string Fee { get; set; }
        public string Currency { get; set; }

        public string HighPriorityCurr { get; set; }
        public string LowPriorityCurr { get; set; }

        public string SourceAccountName { get; set; }
        public string DestinationAccountName { get; set; }

        public string DestinationAccountNumber { get; set; }

        public string? ReceiverName { get; set; }

        public string SourceAccountCurrency { get; set; }
        public string TransferCurrency { get; set; }

        public bool IsTransferFeeVisible { get; set; }

        public bool IsFromFavorite { get; set; }

        /// <summary>
        /// Reuses the drop-down option type, so any selected items keep the split currency and
        /// amount fields built by its constructor.
        /// </summary>
        public IList<MultiplePopupDropDownModel>? StudentIdsItemSelected { get; set; }

        public IList<BFDictionary<string, string>>? StudentList { get; set; }

        public string? RecieverName { get; set; }

        public string? RecipientName { get; set; }
        public string? RecipientBank { get; set; }

        public string? Receiver { get; set; }
        public string? Notes { get; set; }

        /// <summary>
        /// Like the other dictionary-valued members, this stays null until a caller supplies a
        /// dictionary; nothing here creates one.
        /// </summary>
        public BFDictionary<string, string>? Page01Properties { get; set; }
        public string? BeneficiaryName { get; set; }
        public string? PurposeForTransfer { get; set; }
        public string? BeneficiaryBankSwift { get; set; }
        public string? BeneficiaryAccountName { get; set; }
        public string? TransferFeeAmount { get; set; }
        public string? HeaderText { get; set; }
        public string? FromAccountNumber { get; set; }
        public string? To { get; set; }
        public bool IsCrossCurrency { get; set; }
        public string? Provider { get; set; }

        public string? TopAmount { get; set; }
        public Microsoft.Maui.Controls.ImageSource? TopUpImage { get; set; }

        public string? MerchantID { get; set; }
        public BFDictionary<string, string>? AccountBundle { get; set; }
        public string? ServiceName { get; set; }
        public string? EquivalentAmount { get; set; }//debeit or credit amount
        public string? EquivalentAmountCMS { get; set; }
        public string TemplateName { get; set; }

        public string EXSourceAccountCurrency { get; set; }
        public string EXDestinationAccountCurrency { get; set; }
        public string EXTransferCurrency { get; set; }
        public string EXTransferAmount { get; set; }
        public string EXDebitAmount { get; set; }
        public string EXCreditAmount { get; set; }

        public string EXBaseAmountEquivalent { get; set; }
        public string ExchangeRateBeneficiary { get; set; }
        public string ExchangeRateSource { get; set; }
        public string TopupAmount { get; set; }
        public string? ParsepadResponse { get; set; }
        public string MerchantName { get; set; }
        public string TopupNumber { get; set; }
        public string SelectedFromAccount { get; set; }
        public string DisplayTopupNumber { get; set; }
        public string? TransferFromItemSelected { get; set; }
        public string FavouriteName { get; set; }
        public string? TxtLoanAmount { get; set; }
        public string TxtLoanCurrency { get; set; }
        public string TxtEMINumber { get; set; }
        public string TxtMonthlyInterest { get; set; }
        public string TxtInterest { get; set; }
        public string TxtMonthlyEMI { get; set; }
        public string TxtTotalInterest { get; set; }
        public string TxtTotalPayment { get; set; }
        public string TxtStartDate { get; set; }
        public string TxtPayOffDate { get; set; }
        public string? LoanAmount { get; set; }
        public bool IsButtonVisible { get; set; }
        /// <summary>
        /// Null until assigned; the model never creates an empty list.
        /// </summary>
        public List<transaction> EmiTransactionList { get; set; }
        public string TxtOutstadingLoanAmount { get; set; }
        public string TxtDisbursementDate { get; set; }
        public string TxtNextPaymentDueDate { get; set; }
        public string TxtOverduePrincipal { get; set; }
        public string TxtOverdueInterest { get; set; }
        public string TxtPrincipal { get; set; }
        public string TxtFacilityType { get; set; }
        public string? TxtPaymentType { get; set; }
        public string TxtAccountNumber { get; set; }
        public string TxtTenure { get; set; }
        public string TxtInstallmentAmount { get; set; }
        public string TransferFee { get; set; }
        public string PaymentType { get; set; }
        public string? DebitAmount { get; set; }
        public string? WalletBeneficiaryName { get; set; }
        public string? WalletID { get; set; }
        public string? InvoiceID { get; set; }
        public string? WalletProvider { get; set; }
        public string? TagImage { get; set; }
        /// <summary>
        /// Values are typed as object, so readers must cast each entry to the type they expect.
        /// </summary>
        public Dictionary<string, object>? PaymentBundles { get; set; }
        public BFDictionary<string, string>? pm { get; set; }
        public string? RecieverAccntNumber { get; set; }
        public string? ConsumerNumber { get; set; }
        public string? ConsumerName { get; set; }

        public bool IsCorporateMerchant { get; set; }
        public string? RecipientAccount { get; set; }
        public string? PhoneNumber { get; set; }
        public string? RecipientLocation { get; set; }
        public string? RecipientStore { get; set; }
        public bool IsCaldanoKHQR { get; set; }
        public string? PaymentCurrency { get; set; }
        public string? ReceiverDisplayText { get; set; }

        public bool IsInvoiceWithAmountCurrency { get; set; }

        public string MerchantCode { get; set; }
        public string MerchantCategory { get; set; }
        public string MerchantNameDisplay { get; set; }
        public string MerchantFieldName { get; set; }
        public string MerchantPrefix { get; set; }
        public Microsoft.Maui.Controls.ImageSource MerchantImage { get; set; }

        public string RecurringDate { get; set; }
        public string EndOn { get; set; }
        public string Frequency { get; set; }
        public string? StandingOrderName { get; set; }
        public BFDictionary<string, string>? CommitValues { get; set; }
        public string TransferType { get; set; }
        public string TransferLimit { get; set; }
        /// <summary>
        /// Defaults to 0 when never assigned.
        /// </summary>
        public int MinimumNumberOfPayments { get; set; }
        public bool DestinationAccountNumberToShow { get; set; }
        public string ConfirmationHeaderLabel { get; set; }

        public Microsoft.Maui.Controls.ImageSource? ScreenShot { get; set; }
        public string? DestinationAccountType { get; set; }
        public string DestinationAccountCurrency { get; set; }
        public string DestinationBankCode { get; set; }
        public string DestinationProductCode { get; set; }

        public string UnformattedAmount { get; set; }
        public IList<BFDictionary<string, string>>? UploadedFileList { get; set; }
        /// <summary>
        /// Unlike the other members this is a field, not a property, and each instance gets its own
        /// ten-element array of null slots. Valid indices run from 0 to 9; writing index 10 or
        /// higher throws IndexOutOfRangeException.
        /// </summary>
        public string[] SupportDoc = new string[10];
    }
}
