/*
 * Holds the display state for a screen that shows an overseas transfer, with each value the page
 * binds to kept in a private backing field behind a public property. Each setter stores the new
 * value and then calls OnPropertyChanged with that property's name. Values come in from outside
 * through these setters as plain strings, booleans or string dictionaries, and nothing here parses
 * or checks them. The only value derived from another is BeneficiaryEmailAddressToShow, which the
 * email setter recomputes on every assignment. The constructor sets the header text and wires
 * EntryTappedCommand to ProcessKeyTapped, the one handler here that reacts to user input.
 */
using LorvaVel.Shared;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared.Resources;

namespace LorvaVel.Corporate.ViewModel.Transfer.TransferOversea
{
    /// <summary>
    /// Relies on ViewModelBase for HeaderText, ContentPage and OnPropertyChanged. Every setter
    /// below calls OnPropertyChanged with no equality check, so assigning the same value again
    /// still calls it.
    /// </summary>
    public class TransferOverseasViewViewModel : ViewModelBase
    {
        #region Properties

        private string _SearchKey;

        /// <summary>
        /// Only the constructor assigns this, because the setter is private. A view that binds to
        /// it after construction therefore always gets the command that routes to ProcessKeyTapped.
        /// </summary>
        public System.Windows.Input.ICommand EntryTappedCommand { private set; get; }
        private Dictionary<string, string> _oiDB;
        private IList<BFDictionary<string, string>> _SupportingDocs;
        private BFDictionary<string, string> _scheduleData;
        private Dictionary<string, string> _transactionBundle;
        private string _redirectFrom;
        /// <summary>
        /// Backing fields for most of the display properties below. None has an initializer, so
        /// each string starts as null and each bool starts as false until a caller assigns the
        /// matching property.
        /// </summary>
        private string _transferDate; private string _referenceId; private string _transactionDateTime; private string _status; private string _numberValue; private string _paymentDate; private string _payerName; private string _payerFiscalCode; private string _amount; private string _payerAccount; private string _paymentCurrency; private string _payerBank; private string _payerBankCode; private string _beneficiaryName; private string _beneficiaryEmailAddress; private bool _beneficiaryEmailAddressToShow; private string _beneficiaryFiscalCode; private string _beneficiaryAccount; private string _beneficiaryBank; private string _beneficiaryBankCode; private string _intermediaryBankSwiftCode; private string _intermediaryBank; private string _detailsOfCharges; private string _sourceAccount; private string _sourceAccountWithCurrency; private string _senderName; private string _MerchantImage; private string _phoneNumber; private string _emailAddress; private string _accountNumber; private string _accountNumberWithCurrency; private string _fullAddress; private string _receiverSwift; private string _receiverBank; private string _bankFullAddress; private string _transferType; private string _amountInNumber; private string _amountInNumberToShow; private string _transactionCurrency; private string _transferPurpose; private string _whoPays; private string _amountToTransfer; private string _commisionFees; private string _cableFees; private string _ourFees; private string _total; private string _applicantAddress; private string _beneficiaryReferenceNumber; private string _creditAdviceRecipient; private string _bsbRoutingNumberOthers; private bool _sendDebitAdvice; private bool _isCrossCurrency; 
        private string _exchangeRate; private string _equivalentAmount; private string _transactionStatus;
        private string _SupportingDocumentName;
        private string _SupportingDocument;
        private bool _IsSupportingDocuemnt;
        private string _Narrative;
        private string _ReferenceID;
        private string _TransactionStatusDisplay;
        private string _InstructionProcessingStatus;
        private string _InstructionStatusColor;
        private string _TransactionSStatusColor;

        /// <summary>
        /// The setter calls OnPropertyChanged only when the whole dictionary reference is replaced.
        /// Adding, removing or changing keys in the same instance goes through no setter here, so a
        /// view sees those changes only when a new dictionary is assigned.
        /// </summary>
        public Dictionary<string, string> oiDB
        {
            get { return _oiDB; }
            set
            {
                _oiDB = value;
                OnPropertyChanged("oiDB");
            }
        }

        /// <summary>
        /// Setting this only stores the text and calls OnPropertyChanged. Nothing in this class
        /// filters or searches with it.
        /// </summary>
        public string SearchKey
        {
            get { return _SearchKey; }
            set
            {
                _SearchKey = value;
                OnPropertyChanged("SearchKey");
            }
        }

        /// <summary>
        /// As with oiDB, OnPropertyChanged runs only when a new list is assigned. Adding or
        /// removing items in the current list does not go through this setter.
        /// </summary>
        public IList<BFDictionary<string, string>> SupportingDocs
        {
            get { return _SupportingDocs; }
            set { _SupportingDocs = value; OnPropertyChanged("SupportingDocs"); }
        }
        /// <summary>
        /// Holds a single BFDictionary, which is replaced as a whole. Changes to its entries do not
        /// pass through this setter.
        /// </summary>
        public BFDictionary<string, string> scheduleData
        {
            get { return _scheduleData; }
            set { _scheduleData = value; OnPropertyChanged("scheduleData"); }
        }

        /// <summary>
        /// Runs as the handler of EntryTappedCommand. It receives the command parameter as k, and
        /// that parameter must be a string for the command to call it.
        /// </summary>
        private async void ProcessKeyTapped(string k)
        {
            // A null or empty key ends the method at once, so firing the command without a
            // parameter does nothing.
            if (!string.IsNullOrEmpty(k))
            {
                var FrequencyPopup = ContentPage.FindByName<PopupDropDown>("FrequencyPopup");

                if (k == "ddlFrequency")
                {

                }
            }
        }




        /// <summary>
        /// The same reference-only notification applies as for oiDB. Changes inside the dictionary
        /// go through no setter here.
        /// </summary>
        public Dictionary<string, string> TransactionBundle
        {
            get { return _transactionBundle; }
            set { _transactionBundle = value; OnPropertyChanged("TransactionBundle"); }
        }
        public string RedirectFrom
        {
            get { return _redirectFrom; }
            set { _redirectFrom = value; OnPropertyChanged("RedirectFrom"); }
        }
        public string TransferDate
        {
            get { return _transferDate; }
            set { _transferDate = value; OnPropertyChanged("TransferDate"); }
        }
        /// <summary>
        /// ReferenceId and ReferenceID below are two separate properties with separate fields.
        /// Binding paths match case exactly, so setting one leaves the other unchanged.
        /// </summary>
        public string ReferenceId
        {
            get { return _referenceId; }
            set { _referenceId = value; OnPropertyChanged("ReferenceId"); }
        }
        public string TransactionDateTime
        {
            get { return _transactionDateTime; }
            set { _transactionDateTime = value; OnPropertyChanged("TransactionDateTime"); }
        }
        public string Status
        {
            get { return _status; }
            set { _status = value; OnPropertyChanged("Status"); }
        }
        public string NumberValue
        {
            get { return _numberValue; }
            set { _numberValue = value; OnPropertyChanged("NumberValue"); }
        }
        public string PaymentDate
        {
            get { return _paymentDate; }
            set { _paymentDate = value; OnPropertyChanged("PaymentDate"); }
        }
        public string PayerName
        {
            get { return _payerName; }
            set { _payerName = value; OnPropertyChanged("PayerName"); }
        }
        public string PayerFiscalCode
        {
            get { return _payerFiscalCode; }
            set { _payerFiscalCode = value; OnPropertyChanged("PayerFiscalCode"); }
        }
        /// <summary>
        /// Amounts are held as display strings. No arithmetic or currency formatting happens in
        /// this class, so the caller must supply the text exactly as it should appear.
        /// </summary>
        public string Amount
        {
            get { return _amount; }
            set { _amount = value; OnPropertyChanged("Amount"); }
        }
        public string PayerAccount
        {
            get { return _payerAccount; }
            set { _payerAccount = value; OnPropertyChanged("PayerAccount"); }
        }
        public string PaymentCurrency
        {
            get { return _paymentCurrency; }
            set { _paymentCurrency = value; OnPropertyChanged("PaymentCurrency"); }
        }
        public string PayerBank
        {
            get { return _payerBank; }
            set { _payerBank = value; OnPropertyChanged("PayerBank"); }
        }
        public string PayerBankCode
        {
            get { return _payerBankCode; }
            set { _payerBankCode = value; OnPropertyChanged("PayerBankCode"); }
        }
        public string BeneficiaryName
        {
            get { return _beneficiaryName; }
            set { _beneficiaryName = value; OnPropertyChanged("BeneficiaryName"); }
        }
        public string BeneficiaryEmailAddress
        {
            get { return _beneficiaryEmailAddress; }
            set
            {
                _beneficiaryEmailAddress = value; if (!string.IsNullOrWhiteSpace(value))
                {
                    BeneficiaryEmailAddressToShow = value.Length > 0;
                }
                else
                {
                    BeneficiaryEmailAddressToShow = false;
                }
                // OnPropertyChanged for BeneficiaryEmailAddressToShow has already run inside the
                // branch above, so listeners get the flag's change before this one.
                OnPropertyChanged("BeneficiaryEmailAddress");
            }
        }
        /// <summary>
        /// A caller can also set this directly. A direct set overrides the flag derived from the
        /// email until BeneficiaryEmailAddress is assigned again, which recomputes the flag.
        /// </summary>
        public bool BeneficiaryEmailAddressToShow
        {
            get { return _beneficiaryEmailAddressToShow; }
            set { _beneficiaryEmailAddressToShow = value; OnPropertyChanged("BeneficiaryEmailAddressToShow"); }
        }
        public string BeneficiaryFiscalCode
        {
            get { return _beneficiaryFiscalCode; }
            set { _beneficiaryFiscalCode = value; OnPropertyChanged("BeneficiaryFiscalCode"); }
        }
        public string BeneficiaryAccount
        {
            get { return _beneficiaryAccount; }
            set { _beneficiaryAccount = value; OnPropertyChanged("BeneficiaryAccount"); }
        }
        public string BeneficiaryBank
        {
            get { return _beneficiaryBank; }
            set { _beneficiaryBank = value; OnPropertyChanged("BeneficiaryBank"); }
        }
        public string BeneficiaryBankCode
        {
            get { return _beneficiaryBankCode; }
            set { _beneficiaryBankCode = value; OnPropertyChanged("BeneficiaryBankCode"); }
        }
        public string IntermediaryBankSwiftCode
        {
            get { return _intermediaryBankSwiftCode; }
            set { _intermediaryBankSwiftCode = value; OnPropertyChanged("IntermediaryBankSwiftCode"); }
        }
        public string IntermediaryBank
        {
            get { return _intermediaryBank; }
            set { _intermediaryBank = value; OnPropertyChanged("IntermediaryBank"); }
        }
        public string DetailsOfCharges
        {
            get { return _detailsOfCharges; }
            set { _detailsOfCharges = value; OnPropertyChanged("DetailsOfCharges"); }
        }
        public string SourceAccount
        {
            get { return _sourceAccount; }
            set { _sourceAccount = value; OnPropertyChanged("SourceAccount"); }
        }
        /// <summary>
        /// Nothing here keeps this in step with SourceAccount or PaymentCurrency. The caller builds
        /// the combined text and sets each property on its own.
        /// </summary>
        public string SourceAccountWithCurrency
        {
            get { return _sourceAccountWithCurrency; }
            set { _sourceAccountWithCurrency = value; OnPropertyChanged("SourceAccountWithCurrency"); }
        }
        public string SenderName
        {
            get { return _senderName; }
            set { _senderName = value; OnPropertyChanged("SenderName"); }
        }
        public string MerchantImage
        {
            get { return _MerchantImage; }
            set { _MerchantImage = value; OnPropertyChanged("MerchantImage"); }
        }
        public string PhoneNumber
        {
            get { return _phoneNumber; }
            set { _phoneNumber = value; OnPropertyChanged("PhoneNumber"); }
        }
        public string EmailAddress
        {
            get { return _emailAddress; }
            set { _emailAddress = value; OnPropertyChanged("EmailAddress"); }
        }
        public string AccountNumber
        {
            get { return _accountNumber; }
            set { _accountNumber = value; OnPropertyChanged("AccountNumber"); }
        }
        /// <summary>
        /// Set separately from AccountNumber, because no setter here copies or combines one into
        /// the other.
        /// </summary>
        public string AccountNumberWithCurrency
        {
            get { return _accountNumberWithCurrency; }
            set { _accountNumberWithCurrency = value; OnPropertyChanged("AccountNumberWithCurrency"); }
        }
        public string FullAddress
        {
            get { return _fullAddress; }
            set { _fullAddress = value; OnPropertyChanged("FullAddress"); }
        }
        public string ReceiverSwift
        {
            get { return _receiverSwift; }
            set { _receiverSwift = value; OnPropertyChanged("ReceiverSwift"); }
        }
        public string ReceiverBank
        {
            get { return _receiverBank; }
            set { _receiverBank = value; OnPropertyChanged("ReceiverBank"); }
        }
        public string BankFullAddress
        {
            get { return _bankFullAddress; }
            set { _bankFullAddress = value; OnPropertyChanged("BankFullAddress"); }
        }
        public string TransferType
        {
            get { return _transferType; }
            set { _transferType = value; OnPropertyChanged("TransferType"); }
        }
        public string AmountInNumber
        {
            get { return _amountInNumber; }
            set { _amountInNumber = value; OnPropertyChanged("AmountInNumber"); }
        }
        /// <summary>
        /// This is not derived from AmountInNumber. If only AmountInNumber changes, this keeps its
        /// old text until it is assigned.
        /// </summary>
        public string AmountInNumberToShow
        {
            get { return _amountInNumberToShow; }
            set { _amountInNumberToShow = value; OnPropertyChanged("AmountInNumberToShow"); }
        }
        public string TransactionCurrency
        {
            get { return _transactionCurrency; }
            set { _transactionCurrency = value; OnPropertyChanged("TransactionCurrency"); }
        }
        public string TransferPurpose
        {
            get { return _transferPurpose; }
            set { _transferPurpose = value; OnPropertyChanged("TransferPurpose"); }
        }
        /// <summary>
        /// WhoPays, the fee properties and Total are all independent strings. Total is not computed
        /// from AmountToTransfer and the fees here, so a caller that changes a fee must also set
        /// Total to keep the screen consistent.
        /// </summary>
        public string WhoPays
        {
            get { return _whoPays; }
            set { _whoPays = value; OnPropertyChanged("WhoPays"); }
        }
        public string AmountToTransfer
        {
            get { return _amountToTransfer; }
            set { _amountToTransfer = value; OnPropertyChanged("AmountToTransfer"); }
        }
        public string CommisionFees
        {
            get { return _commisionFees; }
            set { _commisionFees = value; OnPropertyChanged("CommisionFees"); }
        }
        public string CableFees
        {
            get { return _cableFees; }
            set { _cableFees = value; OnPropertyChanged("CableFees"); }
        }
        public string OurFees
        {
            get { return _ourFees; }
            set { _ourFees = value; OnPropertyChanged("OurFees"); }
        }
        public string Total
        {
            get { return _total; }
            set { _total = value; OnPropertyChanged("Total"); }
        }
        public string ApplicantAddress
        {
            get { return _applicantAddress; }
            set { _applicantAddress = value; OnPropertyChanged("ApplicantAddress"); }
        }
        public string BeneficiaryReferenceNumber
        {
            get { return _beneficiaryReferenceNumber; }
            set { _beneficiaryReferenceNumber = value; OnPropertyChanged("BeneficiaryReferenceNumber"); }
        }
        public string CreditAdviceRecipient
        {
            get { return _creditAdviceRecipient; }
            set { _creditAdviceRecipient = value; OnPropertyChanged("CreditAdviceRecipient"); }
        }
        public string BsbRoutingNumberOthers
        {
            get { return _bsbRoutingNumberOthers; }
            set { _bsbRoutingNumberOthers = value; OnPropertyChanged("BsbRoutingNumberOthers"); }
        }
        public bool SendDebitAdvice
        {
            get { return _sendDebitAdvice; }
            set { _sendDebitAdvice = value; OnPropertyChanged("SendDebitAdvice"); }
        }
        /// <summary>
        /// This flag is not worked out from PaymentCurrency or TransactionCurrency. ExchangeRate
        /// and EquivalentAmount are also set independently of it, so the caller decides whether the
        /// cross-currency values apply.
        /// </summary>
        public bool IsCrossCurrency
        {
            get { return _isCrossCurrency; }
            set { _isCrossCurrency = value; OnPropertyChanged("IsCrossCurrency"); }
        }
        public string ExchangeRate
        {
            get { return _exchangeRate; }
            set { _exchangeRate = value; OnPropertyChanged("ExchangeRate"); }
        }
        public string EquivalentAmount
        {
            get { return _equivalentAmount; }
            set { _equivalentAmount = value; OnPropertyChanged("EquivalentAmount"); }
        }

        public string TransactionStatus
        {
            get { return _transactionStatus; }
            set { _transactionStatus = value; OnPropertyChanged("TransactionStatus"); }
        }

        /// <summary>
        /// Date of the transaction
        /// </summary>
        string _transactionDate = string.Empty;
        /// <summary>
        /// Starts as string.Empty, while the other string properties start as null. A binding
        /// therefore reads an empty string here before the first assignment.
        /// </summary>
        public string TransactionDate
        {
            get { return _transactionDate; }
            set { _transactionDate = value; OnPropertyChanged("TransactionDate"); }
        }

        public string SupportingDocumentName
        {
            get { return _SupportingDocumentName; }
            set { _SupportingDocumentName = value; OnPropertyChanged("SupportingDocumentName"); }
        }

        public string SupportingDocument
        {
            get { return _SupportingDocument; }
            set { _SupportingDocument = value; OnPropertyChanged("SupportingDocument"); }
        }

        /// <summary>
        /// This flag is set independently of SupportingDocument and SupportingDocumentName.
        /// Assigning a document does not turn it on, so the caller must set it as well.
        /// </summary>
        public bool IsSupportingDocuemnt
        {
            get { return _IsSupportingDocuemnt; }
            set { _IsSupportingDocuemnt = value; OnPropertyChanged("IsSupportingDocuemnt"); }
        }

        public string Narrative
        {
            get { return _Narrative; }
            set { _Narrative = value; OnPropertyChanged("Narrative"); }
        }
        public string ReferenceID
        {
            get { return _ReferenceID; }
            set { _ReferenceID = value; OnPropertyChanged("ReferenceID"); }
        }

        /// <summary>
        /// The display text and the two colour strings below are separate properties. Changing a
        /// status does not update its colour, so the caller must assign both together.
        /// </summary>
        public string TransactionStatusDisplay
        {
            get { return _TransactionStatusDisplay; }
            set { _TransactionStatusDisplay = value; OnPropertyChanged("TransactionStatusDisplay"); }
        }
        public string InstructionProcessingStatus
        {
            get { return _InstructionProcessingStatus; }
            set { _InstructionProcessingStatus = value; OnPropertyChanged("InstructionProcessingStatus"); }
        }

        /// <summary>
        /// The colour is held as a string and passed to the view as given, with no conversion in
        /// this class.
        /// </summary>
        public string InstructionStatusColor
        {
            get { return _InstructionStatusColor; }
            set { _InstructionStatusColor = value; OnPropertyChanged("InstructionStatusColor"); }
        }
        public string TransactionSStatusColor
        {
            get { return _TransactionSStatusColor; }
            set { _TransactionSStatusColor = value; OnPropertyChanged("TransactionSStatusColor"); }
        }

        private bool _isShowIntermediaryBankSwiftCode;

        /// <summary>
        /// Unlike the other properties, this one uses nameof for the notification name. Renaming it
        /// therefore keeps the name it passes to OnPropertyChanged correct, whereas the literal
        /// strings elsewhere must be edited by hand to match.
        /// </summary>
        public bool IsShowIntermediaryBankSwiftCode
        {
            get { return _isShowIntermediaryBankSwiftCode; }
            set { _isShowIntermediaryBankSwiftCode = value; OnPropertyChanged(nameof(IsShowIntermediaryBankSwiftCode)); }
        }
        #endregion



        public TransferOverseasViewViewModel()
        {
            // HeaderText comes from the base class and is filled from the localized resource, so
            // the header follows the current resource culture when the view model is created.
            HeaderText = BankFlexResx.transfer_International_banks;
            // Wraps ProcessKeyTapped in a Command that takes a string parameter. The view passes
            // the tapped key through this command.
            EntryTappedCommand = new Command<string>(ProcessKeyTapped);
        }
    }
}
