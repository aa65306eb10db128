/*
 * Holds what a transfer screen displays and edits: transaction bundles, schedule data,
 * supporting-document details, and many sender, beneficiary, amount, fee and status values. Every
 * property except IsCommissionFeeVisible and EntryTappedCommand stores into its backing field and
 * raises OnPropertyChanged with its own name. Only BeneficiaryEmailAddress does more: it also
 * derives the BeneficiaryEmailAddressToShow flag. The constructor resolves the header text and
 * wires EntryTappedCommand to ProcessKeyTapped, which runs with the command's string parameter.
 * Apart from that flag, no property is computed from another, so whoever fills this view model
 * must assign each displayed value itself, totals and formatted amounts included.
 */
using System;
using System.Collections.Generic;
using LorvaVel.Shared;
using Microsoft.Maui.Controls;

namespace LorvaVel.Corporate.ViewModel.Transfer.TransferToSeltelixAcc
{
    /// <summary>
    /// The bound view reads and writes these properties by name. Each string passed to
    /// OnPropertyChanged therefore has to stay identical to its property name, or the view will not
    /// refresh.
    /// </summary>
    public class TransferToDalnevanViewViewModel : ViewModelBase
    {

        /// <summary>
        /// _transBundle and _transactionBundle are two separate dictionaries, each behind its own
        /// property. Setting one leaves the other untouched.
        /// </summary>
        private BFDictionary<String, String> _transBundle;
        /// <summary>
        /// Starts as String.Empty, as does _transactionDate, so CommisionFees and TransactionDate
        /// read as empty rather than null until assigned. Every other string field in this class
        /// starts as null.
        /// </summary>
        private String _commisionFees = String.Empty;
        private string _transactionDate = String.Empty;
        private BFDictionary<String, String> _transactionBundle;
        private String _redirectFrom;
        private string _searchKey;
        /// <summary>
        /// Only assigning a new list through supportingDocs raises a notification from this class.
        /// Changing the contents of the same list does not call OnPropertyChanged here.
        /// </summary>
        private IList<BFDictionary<String, String>> _supportingDocs;
        private BFDictionary<String, String> _scheduleData;
        /// <summary>
        /// Runs once per instance and creates the command before any view can bind to it, so a
        /// binding never sees a null EntryTappedCommand.
        /// </summary>
        public TransferToDalnevanViewViewModel()
        {
            // The header comes from AppUtility.GetResouceValueForChannel with a fixed resource key
            // rather than from a literal string.
            HeaderText = AppUtility.GetResouceValueForChannel("label_to_any_dalnevan_acct_transfer");

            // Command<String> hands the command parameter to ProcessKeyTapped as the key. The
            // Action wrapper only adapts the method to the delegate type the constructor expects.
            EntryTappedCommand = new Command<String>(new Action<String>(ProcessKeyTapped));

        }

        /// <summary>
        /// The private setter is used only in the constructor, so the same command instance serves
        /// the whole lifetime of the view model and needs no change notification.
        /// </summary>
        public System.Windows.Input.ICommand EntryTappedCommand { get; private set; }
        /// <summary>
        /// Contains no await, so it runs to completion on the calling thread. A null or empty key
        /// makes it return at once. Any other key leads to a lookup of the control named
        /// FrequencyPopup through ContentPage.
        /// </summary>
        private async void ProcessKeyTapped(String k)
        {
            if (!String.IsNullOrEmpty(k))
            {
                // FindByName looks the control up by its registered name and types the result as
                // PopupDropDown.
                var elem = ContentPage.FindByName<Views.UserControls.PopupDropDown>("FrequencyPopup");
            }
        }

        public BFDictionary<String, String> TransBundle
        {
            get
            {
                return _transBundle;
            }

            set
            {
                _transBundle = value;
                OnPropertyChanged("TransBundle");
            }
        }

        public BFDictionary<String, String> TransactionBundle
        {
            get
            {
                return _transactionBundle;
            }

            set
            {
                _transactionBundle = value;
                OnPropertyChanged("TransactionBundle");
            }
        }

        /// <summary>
        /// Stored as given, and nothing in this class branches on its value.
        /// </summary>
        public String RedirectFrom
        {
            get
            {
                return _redirectFrom;
            }

            set
            {
                _redirectFrom = value;
                OnPropertyChanged("RedirectFrom");
            }
        }

        /// <summary>
        /// Stored as given. No filtering of any list happens in this class when it changes.
        /// </summary>
        public String SearchKey { get => _searchKey; set { _searchKey = value; OnPropertyChanged("SearchKey"); } }
        /// <summary>
        /// Keeps its lower-case name in both the property and the notification string, so a binding
        /// must use exactly that casing.
        /// </summary>
        public IList<BFDictionary<String, String>> supportingDocs { get => _supportingDocs; set { _supportingDocs = value; OnPropertyChanged("supportingDocs"); } }
        /// <summary>
        /// Replacing the dictionary raises ScheduleData. Changing entries inside the same
        /// dictionary raises nothing from this class.
        /// </summary>
        public BFDictionary<String, String> ScheduleData { get => _scheduleData; set { _scheduleData = value; OnPropertyChanged("ScheduleData"); } }


        #region Supporting document properties
        /// <summary>
        /// SupportingDocumentName and SupportingDocument are independent strings.
        /// IsSupportingDocuemnt is not derived from either of them, so the caller must set the flag
        /// explicitly.
        /// </summary>
        private string _SupportingDocumentName;
        private string _SupportingDocument;
        private bool _IsSupportingDocuemnt;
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
        /// Defaults to false until assigned.
        /// </summary>
        public bool IsSupportingDocuemnt
        {
            get { return _IsSupportingDocuemnt; }
            set { _IsSupportingDocuemnt = value; OnPropertyChanged("IsSupportingDocuemnt"); }
        }
        #endregion
        #region VM to seltelix properties
        /// <summary>
        /// All of these are plain strings or flags with no formatting or validation in this class,
        /// so callers supply text that is ready to display.
        /// </summary>
        private string _documentNumber;
        private string _paymentDate;
        private string _payerName;
        private string _payerFiscalCode;
        private string _amount;
        private string _sourceIbanCode;
        private string _paymentProvider;
        private string _payerBankCode;
        private string _beneficiaryName;
        private string _beneficiaryEmailAddress;
        private bool _beneficiaryEmailAddressToShow;
        private bool _sendDebitAdvice;
        private string _beneficiaryFiscalCode;
        private string _beneficiaryIbanCode;
        private string _beneficiaryProvider;
        private string _beneficiaryBankCode;
        private string _paymentDestination;
        private string _transferType;
        private string _sourceAccount;
        private string _sourceAccountWithCurrency;
        private string _sourceCurrency;
        private string _senderName;
        private string _phoneNumber;
        private string _emailAddress;
        private string _senderAddress;
        private string _MerchantImage;
        private string _accountNumber;
        private string _receivingAccountWithCurrency;
        private string _fullAddress;
        private string _receiverSwift;
        private string _receiverBank;
        private string _receiverBankCode;
        private string _amountInNumber;
        private string _transferPurpose;
        private string _amountInWords;
        private string _amountToTransfer;
        private string _amountToTransferToShow;
        private string _transactionCurrency;
        private string _cableFees;
        private string _ourFees;
        private string _total;
        private bool _IsTotalVisible;
        private bool _isCrossCurrency;
        private string _exchangeRate;
        private string _equivalentAmount;
        private string _transactionStatus;
        private string _Narration;
        private string _ReferenceID;
        private string _TransactionStatusDisplay;
        private string _InstructionProcessingStatus;
        private string _InstructionStatusColor;
        private string _TransactionSStatusColor;

        /// <summary>
        /// Like most properties below, this simply stores the value and notifies. Setting it
        /// changes no other property.
        /// </summary>
        public string DocumentNumber
        {
            get
            {
                return _documentNumber;
            }

            set
            {
                _documentNumber = value;
                OnPropertyChanged("DocumentNumber");
            }
        }

        public string PaymentDate
        {
            get
            {
                return _paymentDate;
            }

            set
            {
                _paymentDate = value;
                OnPropertyChanged("PaymentDate");
            }
        }
        public string PayerName
        {
            get
            {
                return _payerName;
            }

            set
            {
                _payerName = value;
                OnPropertyChanged("PayerName");
            }
        }
        public string PayerFiscalCode
        {
            get
            {
                return _payerFiscalCode;
            }

            set
            {
                _payerFiscalCode = value;
                OnPropertyChanged("PayerFiscalCode");
            }
        }
        /// <summary>
        /// Amount, AmountInNumber, AmountToTransfer, AmountToTransferToShow and AmountInWords are
        /// five independent strings. Setting one does not update the others, so they stay
        /// consistent only if the caller fills them together.
        /// </summary>
        public string Amount
        {
            get
            {
                return _amount;
            }

            set
            {
                _amount = value;
                OnPropertyChanged("Amount");
            }
        }
        public string SourceIbanCode
        {
            get
            {
                return _sourceIbanCode;
            }

            set
            {
                _sourceIbanCode = value;
                OnPropertyChanged("SourceIbanCode");
            }
        }
        public string PaymentProvider
        {
            get
            {
                return _paymentProvider;
            }

            set
            {
                _paymentProvider = value;
                OnPropertyChanged("PaymentProvider");
            }
        }
        public string PayerBankCode
        {
            get
            {
                return _payerBankCode;
            }

            set
            {
                _payerBankCode = value;
                OnPropertyChanged("PayerBankCode");
            }
        }
        public string BeneficiaryName
        {
            get
            {
                return _beneficiaryName;
            }

            set
            {
                _beneficiaryName = value;
                OnPropertyChanged("BeneficiaryName");
            }
        }
        public string BeneficiaryEmailAddress
        {
            get
            {
                return _beneficiaryEmailAddress;
            }

            set
            {
                _beneficiaryEmailAddress = value;
                // Inside this branch the value is not blank, so its length is greater than zero
                // and the flag is set to true.
                if (!String.IsNullOrWhiteSpace(value))
                {
                    BeneficiaryEmailAddressToShow = value.Length > 0;
                }
                else
                {
                    BeneficiaryEmailAddressToShow = false;
                }
                // The flag's notification fires first, so a handler reacting to
                // BeneficiaryEmailAddress already sees the updated flag.
                OnPropertyChanged("BeneficiaryEmailAddress");
            }
        }

        /// <summary>
        /// The public setter can override the derived value, but the next assignment to
        /// BeneficiaryEmailAddress recomputes it.
        /// </summary>
        public bool BeneficiaryEmailAddressToShow
        {
            get
            {
                return _beneficiaryEmailAddressToShow;
            }

            set
            {
                _beneficiaryEmailAddressToShow = value;
                OnPropertyChanged("BeneficiaryEmailAddressToShow");
            }
        }
        /// <summary>
        /// Defaults to false until assigned.
        /// </summary>
        public bool SendDebitAdvice
        {
            get
            {
                return _sendDebitAdvice;
            }

            set
            {
                _sendDebitAdvice = value;
                OnPropertyChanged("SendDebitAdvice");
            }
        }
        public string BeneficiaryFiscalCode
        {
            get
            {
                return _beneficiaryFiscalCode;
            }

            set
            {
                _beneficiaryFiscalCode = value;
                OnPropertyChanged("BeneficiaryFiscalCode");
            }
        }
        public string BeneficiaryIbanCode
        {
            get
            {
                return _beneficiaryIbanCode;
            }

            set
            {
                _beneficiaryIbanCode = value;
                OnPropertyChanged("BeneficiaryIbanCode");
            }
        }
        public string BeneficiaryProvider
        {
            get
            {
                return _beneficiaryProvider;
            }

            set
            {
                _beneficiaryProvider = value;
                OnPropertyChanged("BeneficiaryProvider");
            }
        }
        public string BeneficiaryBankCode
        {
            get
            {
                return _beneficiaryBankCode;
            }

            set
            {
                _beneficiaryBankCode = value;
                OnPropertyChanged("BeneficiaryBankCode");
            }
        }
        public string PaymentDestination
        {
            get
            {
                return _paymentDestination;
            }

            set
            {
                _paymentDestination = value;
                OnPropertyChanged("PaymentDestination");
            }
        }
        public string TransferType
        {
            get
            {
                return _transferType;
            }

            set
            {
                _transferType = value;
                OnPropertyChanged("TransferType");
            }
        }
        public string SourceAccount
        {
            get
            {
                return _sourceAccount;
            }

            set
            {
                _sourceAccount = value;
                OnPropertyChanged("SourceAccount");
            }
        }
        /// <summary>
        /// Not built from SourceAccount and SourceCurrency in this class. All three are set
        /// separately.
        /// </summary>
        public string SourceAccountWithCurrency
        {
            get
            {
                return _sourceAccountWithCurrency;
            }

            set
            {
                _sourceAccountWithCurrency = value;
                OnPropertyChanged("SourceAccountWithCurrency");
            }
        }
        public string SourceCurrency
        {
            get
            {
                return _sourceCurrency;
            }

            set
            {
                _sourceCurrency = value;
                OnPropertyChanged("SourceCurrency");
            }
        }
        public string SenderName
        {
            get
            {
                return _senderName;
            }

            set
            {
                _senderName = value;
                OnPropertyChanged("SenderName");
            }
        }
        public string PhoneNumber
        {
            get
            {
                return _phoneNumber;
            }

            set
            {
                _phoneNumber = value;
                OnPropertyChanged("PhoneNumber");
            }
        }
        public string EmailAddress
        {
            get
            {
                return _emailAddress;
            }

            set
            {
                _emailAddress = value;
                OnPropertyChanged("EmailAddress");
            }
        }
        public string SenderAddress
        {
            get
            {
                return _senderAddress;
            }

            set
            {
                _senderAddress = value;
                OnPropertyChanged("SenderAddress");
            }
        }
        public string MerchantImage
        {
            get
            {
                return _MerchantImage;
            }

            set
            {
                _MerchantImage = value;
                OnPropertyChanged("MerchantImage");
            }
        }
        public string AccountNumber
        {
            get
            {
                return _accountNumber;
            }

            set
            {
                _accountNumber = value;
                OnPropertyChanged("AccountNumber");
            }
        }
        /// <summary>
        /// Likewise independent of AccountNumber and TransactionCurrency, so the caller supplies
        /// the combined text.
        /// </summary>
        public string ReceivingAccountWithCurrency
        {
            get
            {
                return _receivingAccountWithCurrency;
            }

            set
            {
                _receivingAccountWithCurrency = value;
                OnPropertyChanged("ReceivingAccountWithCurrency");
            }
        }
        public string FullAddress
        {
            get
            {
                return _fullAddress;
            }

            set
            {
                _fullAddress = value;
                OnPropertyChanged("FullAddress");
            }
        }
        public string ReceiverSwift
        {
            get
            {
                return _receiverSwift;
            }

            set
            {
                _receiverSwift = value;
                OnPropertyChanged("ReceiverSwift");
            }
        }
        public string ReceiverBank
        {
            get
            {
                return _receiverBank;
            }

            set
            {
                _receiverBank = value;
                OnPropertyChanged("ReceiverBank");
            }
        }
        public string ReceiverBankCode
        {
            get
            {
                return _receiverBankCode;
            }

            set
            {
                _receiverBankCode = value;
                OnPropertyChanged("ReceiverBankCode");
            }
        }
        public string AmountInNumber
        {
            get
            {
                return _amountInNumber;
            }

            set
            {
                _amountInNumber = value;
                OnPropertyChanged("AmountInNumber");
            }
        }
        public string TransferPurpose
        {
            get
            {
                return _transferPurpose;
            }

            set
            {
                _transferPurpose = value;
                OnPropertyChanged("TransferPurpose");
            }
        }
        public string AmountInWords
        {
            get
            {
                return _amountInWords;
            }

            set
            {
                _amountInWords = value;
                OnPropertyChanged("AmountInWords");
            }
        }
        public string AmountToTransfer
        {
            get
            {
                return _amountToTransfer;
            }

            set
            {
                _amountToTransfer = value;
                OnPropertyChanged("AmountToTransfer");
            }
        }
        public string AmountToTransferToShow
        {
            get
            {
                return _amountToTransferToShow;
            }

            set
            {
                _amountToTransferToShow = value;
                OnPropertyChanged("AmountToTransferToShow");
            }
        }
        public string TransactionCurrency
        {
            get
            {
                return _transactionCurrency;
            }

            set
            {
                _transactionCurrency = value;
                OnPropertyChanged("TransactionCurrency");
            }
        }
        /// <summary>
        /// Starts as String.Empty rather than null.
        /// </summary>
        public string CommisionFees
        {
            get
            {
                return _commisionFees;
            }

            set
            {
                _commisionFees = value;
                OnPropertyChanged("CommisionFees");
            }
        }
        /// <summary>
        /// An auto-property: it raises no OnPropertyChanged, so changing it after a view has bound
        /// does not by itself notify that view. It is also not tied to CommisionFees.
        /// </summary>
        public bool IsCommissionFeeVisible { get; set; }
        public string CableFees
        {
            get
            {
                return _cableFees;
            }

            set
            {
                _cableFees = value;
                OnPropertyChanged("CableFees");
            }
        }
        public string OurFees
        {
            get
            {
                return _ourFees;
            }

            set
            {
                _ourFees = value;
                OnPropertyChanged("OurFees");
            }
        }
        /// <summary>
        /// Stored as given and not computed from CommisionFees, CableFees, OurFees or any amount
        /// property in this class.
        /// </summary>
        public string Total
        {
            get
            {
                return _total;
            }

            set
            {
                _total = value;
                OnPropertyChanged("Total");
            }
        }
        /// <summary>
        /// Independent of Total, so the caller decides visibility separately from the value.
        /// </summary>
        public bool IsTotalVisible
        {
            get { return _IsTotalVisible; }
            set { _IsTotalVisible = value; OnPropertyChanged("IsTotalVisible"); }
        }
        /// <summary>
        /// IsCrossCurrency, ExchangeRate and EquivalentAmount are each set on their own. No
        /// conversion is calculated here, and the flag does not clear the other two.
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
        /// <summary>
        /// TransactionStatus and TransactionStatusDisplay are separate strings, and neither is
        /// derived from the other in this class.
        /// </summary>
        public string TransactionStatus
        {
            get
            {
                return _transactionStatus;
            }

            set
            {
                _transactionStatus = value;
                OnPropertyChanged("TransactionStatus");
            }
        }
        public string Narration
        {
            get
            {
                return _Narration;
            }

            set
            {
                _Narration = value;
                OnPropertyChanged("Narration");
            }
        }
        public string ReferenceID
        {
            get
            {
                return _ReferenceID;
            }

            set
            {
                _ReferenceID = value;
                OnPropertyChanged("ReferenceID");
            }
        }
        /// <summary>
        /// Its backing field starts as String.Empty, so it reads empty until a date is assigned.
        /// </summary>
        public string TransactionDate
        {
            get
            {
                return _transactionDate;
            }

            set
            {
                _transactionDate = value;
                OnPropertyChanged("TransactionDate");
            }
        }

        public string TransactionStatusDisplay
        {
            get { return _TransactionStatusDisplay; }
            set { _TransactionStatusDisplay = value; OnPropertyChanged("TransactionStatusDisplay"); }
        }
        /// <summary>
        /// InstructionProcessingStatus and its colour in InstructionStatusColor are set
        /// independently of each other.
        /// </summary>
        public string InstructionProcessingStatus
        {
            get { return _InstructionProcessingStatus; }
            set { _InstructionProcessingStatus = value; OnPropertyChanged("InstructionProcessingStatus"); }
        }
        public string InstructionStatusColor
        {
            get { return _InstructionStatusColor; }
            set { _InstructionStatusColor = value; OnPropertyChanged("InstructionStatusColor"); }
        }
        /// <summary>
        /// The colour is stored as a raw string and is not checked for format in this class.
        /// </summary>
        public string TransactionSStatusColor
        {
            get { return _TransactionSStatusColor; }
            set { _TransactionSStatusColor = value; OnPropertyChanged("TransactionSStatusColor"); }
        }
        #endregion  
    }
}
