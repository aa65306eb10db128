/*
 * Holds the fields a payment screen binds to: payer and beneficiary identities, source and
 * receiving accounts, amounts in several forms, fees, currency and exchange data, status texts and
 * colours, and a merchant image. The constructor sets the inherited HeaderText from the
 * label_payment resource and wires EntryTappedCommand to ProcessKeyTapped, which the view fires
 * with a string key. Most properties wrap a private field and call the inherited OnPropertyChanged
 * on every assignment, whether or not the value changed. The auto-properties Frequency,
 * TransferFrequency, SchedulePaymentMap and IsOtpGenerating raise no notification. No property
 * derives another, so the caller must set related values one by one.
 */
using System.Collections.Generic;
using System.Windows.Input;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.Views.UserControls;
using CommunityToolkit.Maui.Core.Extensions;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;

namespace LorvaVel.Corporate.ViewModel.BillPayment
{
    /// <summary>
    /// HeaderText, ContentPage and OnPropertyChanged, used below, come from the ViewModelBase base
    /// class.
    /// </summary>
    public class BillPaymentViewViewModel : ViewModelBase 
    {
        /// <summary>
        /// A plain Dictionary, unlike the BFDictionary used for SchedulePaymentMap, and adding or
        /// removing its keys raises no notification.
        /// </summary>
        private Dictionary<string, string> _transactionBundle;
        private string _redirectFrom;

        private string _documentNumber;
        private string _paymentDate;
        private string _payerName;
        private string _payerFiscalCode;
        private string _amount;
        private string _sourceIbanCode;
        private string _paymentProvider;
        private string _payerBankCode;
        private string _beneficiaryName;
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
        private string _commisionFees;
        private string _cableFees;
        private string _ourFees;
        private string _total;
        /// <summary>
        /// The only bool among the payment fields, so it reads false until it is set.
        /// </summary>
        private bool _isCrossCurrency;
        private string _exchangeRate;
        private string _equivalentAmount;
        private string _transactionStatus;
        private string _ServiceProvider;
        /// <summary>
        /// These five start as empty strings while the other string fields start null, so a null
        /// test behaves differently across the two groups.
        /// </summary>
        private string _transactionDate = string.Empty; 
        private string _InvoiceNumber = string.Empty;
        private string _ConsumerName = string.Empty;
        private string _BillNumber = string.Empty;
        private string _PaymentPurpose = string.Empty;
        /// <summary>
        /// The explicit cast runs ImageSource's conversion from string when the view-model is
        /// built, so the field holds whatever that conversion yields until MerchantImage is
        /// assigned.
        /// </summary>
        private ImageSource _MerchantImage = (ImageSource) string.Empty; // Placeholder for merchant image

        private string _TransactionStatusDisplay;
        private string _InstructionProcessingStatus;
        private string _InstructionStatusColor;
        private string _TransactionSStatusColor;

        /// <summary>
        /// The setter is private and only the constructor assigns it, so bindings see one command
        /// instance for the life of the view-model.
        /// </summary>
        public ICommand EntryTappedCommand { get; private set; }

        public BillPaymentViewViewModel()
        {
            // Reads the localized payment label from the shared resource class once, at
            // construction, so the header follows the UI culture active at that moment.
            HeaderText = LorvaVel.Shared.Resources.BankFlexResx.label_payment;
            // Each tap passes the binding's CommandParameter, which is expected to be a string
            // key, to ProcessKeyTapped.
            EntryTappedCommand = new Command<string>(ProcessKeyTapped);           
        }

        /// <summary>
        /// Declared async void but contains no await, so it runs to completion synchronously on the
        /// calling thread.
        /// </summary>
        private async void ProcessKeyTapped(string k)
        {
            // IsNullOrEmpty catches both a missing CommandParameter and an empty one, and either
            // makes the method return at once.
            if (string.IsNullOrEmpty(k))
            {
                return;
            }

            var isPopOpen = ContentPage.FindByName<PopupDropDown>("FrequencyPopup");

            switch (k)
            {
                case "ddlFrequency":
                    break;
            }
            return;
        }

        public Dictionary<string, string> TransactionBundle
        {
            get { return _transactionBundle; }
            set
            {
                // Every assignment notifies, so assigning the same dictionary instance again is
                // enough to make bindings re-read it after in-place edits.
                _transactionBundle = value;
                OnPropertyChanged(nameof(TransactionBundle));
            }
        }

        /// <summary>
        /// Stored as free text, and nothing in this class compares or checks its value.
        /// </summary>
        public string RedirectFrom
        {
            get { return _redirectFrom; }
            set
            {
                _redirectFrom = value;
                OnPropertyChanged(nameof(RedirectFrom));
            }
        }
        public string DocumentNumber
        {
            get { return _documentNumber; }
            set
            {
                _documentNumber = value;
                OnPropertyChanged(nameof(DocumentNumber));
            }
        }
        public string PaymentDate
        {
            get { return _paymentDate; }
            set
            {
                _paymentDate = value;
                OnPropertyChanged(nameof(PaymentDate));
            }
        }
        /// <summary>
        /// The payer and beneficiary groups mirror each other field for field (name, fiscal code,
        /// IBAN code, provider, bank code), and each value is stored as given with no format check.
        /// </summary>
        public string PayerName
        {
            get { return _payerName; }
            set
            {
                _payerName = value;
                OnPropertyChanged(nameof(PayerName));
            }
        }
        public string PayerFiscalCode
        {
            get { return _payerFiscalCode; }
            set
            {
                _payerFiscalCode = value;
                OnPropertyChanged(nameof(PayerFiscalCode));
            }
        }
        /// <summary>
        /// Amount, AmountInNumber, AmountInWords, AmountToTransfer and AmountToTransferToShow are
        /// independent strings: setting one neither converts nor updates the others, so a caller
        /// who changes the amount must set every form that is shown.
        /// </summary>
        public string Amount
        {
            get { return _amount; }
            set
            {
                _amount = value;
                OnPropertyChanged(nameof(Amount));
            }
        }
        public string SourceIbanCode
        {
            get { return _sourceIbanCode; }
            set
            {
                _sourceIbanCode = value;
                OnPropertyChanged(nameof(SourceIbanCode));
            }
        }
        public string PaymentProvider
        {
            get { return _paymentProvider; }
            set
            {
                _paymentProvider = value;
                OnPropertyChanged(nameof(PaymentProvider));
            }
        }
        public string PayerBankCode
        {
            get { return _payerBankCode; }
            set
            {
                _payerBankCode = value;
                OnPropertyChanged(nameof(PayerBankCode));
            }
        }
        public string BeneficiaryName
        {
            get { return _beneficiaryName; }
            set
            {
                _beneficiaryName = value;
                OnPropertyChanged(nameof(BeneficiaryName));
            }
        }
        public string BeneficiaryFiscalCode
        {
            get { return _beneficiaryFiscalCode; }
            set
            {
                _beneficiaryFiscalCode = value;
                OnPropertyChanged(nameof(BeneficiaryFiscalCode));
            }
        }
        public string BeneficiaryIbanCode
        {
            get { return _beneficiaryIbanCode; }
            set
            {
                _beneficiaryIbanCode = value;
                OnPropertyChanged(nameof(BeneficiaryIbanCode));
            }
        }
        public string BeneficiaryProvider
        {
            get { return _beneficiaryProvider; }
            set
            {
                _beneficiaryProvider = value;
                OnPropertyChanged(nameof(BeneficiaryProvider));
            }
        }
        public string BeneficiaryBankCode
        {
            get { return _beneficiaryBankCode; }
            set
            {
                _beneficiaryBankCode = value;
                OnPropertyChanged(nameof(BeneficiaryBankCode));
            }
        }
        public string PaymentDestination
        {
            get { return _paymentDestination; }
            set
            {
                _paymentDestination = value;
                OnPropertyChanged(nameof(PaymentDestination));
            }
        }
        public string TransferType
        {
            get { return _transferType; }
            set
            {
                _transferType = value;
                OnPropertyChanged(nameof(TransferType));
            }
        }
        public string SourceAccount
        {
            get { return _sourceAccount; }
            set
            {
                _sourceAccount = value;
                OnPropertyChanged(nameof(SourceAccount));
            }
        }
        /// <summary>
        /// Set apart from SourceAccount and SourceCurrency and never composed from them here, so
        /// the caller must keep all three in step.
        /// </summary>
        public string SourceAccountWithCurrency
        {
            get { return _sourceAccountWithCurrency; }
            set
            {
                _sourceAccountWithCurrency = value;
                OnPropertyChanged(nameof(SourceAccountWithCurrency));
            }
        }
        public string SourceCurrency
        {
            get { return _sourceCurrency; }
            set
            {
                _sourceCurrency = value;
                OnPropertyChanged(nameof(SourceCurrency));
            }
        }
        /// <summary>
        /// The sender fields (name, phone, email, address) hold text as given, and no trimming or
        /// validation happens on assignment.
        /// </summary>
        public string SenderName
        {
            get { return _senderName; }
            set
            {
                _senderName = value;
                OnPropertyChanged(nameof(SenderName));
            }
        }
        public string PhoneNumber
        {
            get { return _phoneNumber; }
            set
            {
                _phoneNumber = value;
                OnPropertyChanged(nameof(PhoneNumber));
            }
        }
        public string EmailAddress
        {
            get { return _emailAddress; }
            set
            {
                _emailAddress = value;
                OnPropertyChanged(nameof(EmailAddress));
            }
        }
        public string SenderAddress
        {
            get { return _senderAddress; }
            set
            {
                _senderAddress = value;
                OnPropertyChanged(nameof(SenderAddress));
            }
        }
        public string AccountNumber
        {
            get { return _accountNumber; }
            set
            {
                _accountNumber = value;
                OnPropertyChanged(nameof(AccountNumber));
            }
        }
        /// <summary>
        /// Likewise independent of AccountNumber and TransactionCurrency, so each must be assigned
        /// on its own.
        /// </summary>
        public string ReceivingAccountWithCurrency
        {
            get { return _receivingAccountWithCurrency; }
            set
            {
                _receivingAccountWithCurrency = value;
                OnPropertyChanged(nameof(ReceivingAccountWithCurrency));
            }
        }
        /// <summary>
        /// A value of its own that is not built from SenderAddress or any other field in this
        /// class.
        /// </summary>
        public string FullAddress
        {
            get { return _fullAddress; }
            set
            {
                _fullAddress = value;
                OnPropertyChanged(nameof(FullAddress));
            }
        }
        public string ReceiverSwift
        {
            get { return _receiverSwift; }
            set
            {
                _receiverSwift = value;
                OnPropertyChanged(nameof(ReceiverSwift));
            }
        }
        public string ReceiverBank
        {
            get { return _receiverBank; }
            set
            {
                _receiverBank = value;
                OnPropertyChanged(nameof(ReceiverBank));
            }
        }
        public string ReceiverBankCode
        {
            get { return _receiverBankCode; }
            set
            {
                _receiverBankCode = value;
                OnPropertyChanged(nameof(ReceiverBankCode));
            }
        }
        public string AmountInNumber
        {
            get { return _amountInNumber; }
            set
            {
                _amountInNumber = value;
                OnPropertyChanged(nameof(AmountInNumber));
            }
        }
        public string TransferPurpose
        {
            get { return _transferPurpose; }
            set
            {
                _transferPurpose = value;
                OnPropertyChanged(nameof(TransferPurpose));
            }
        }
        public string AmountInWords
        {
            get { return _amountInWords; }
            set
            {
                _amountInWords = value;
                OnPropertyChanged(nameof(AmountInWords));
            }
        }
        public string AmountToTransfer
        {
            get { return _amountToTransfer; }
            set
            {
                _amountToTransfer = value;
                OnPropertyChanged(nameof(AmountToTransfer));
            }
        }
        public string AmountToTransferToShow
        {
            get { return _amountToTransferToShow; }
            set
            {
                _amountToTransferToShow = value;
                OnPropertyChanged(nameof(AmountToTransferToShow));
            }
        }
        public string TransactionCurrency
        {
            get { return _transactionCurrency; }
            set
            {
                _transactionCurrency = value;
                OnPropertyChanged(nameof(TransactionCurrency));
            }
        }
        /// <summary>
        /// CommisionFees, CableFees and OurFees are strings with no arithmetic here, and Total is
        /// not computed from them, so a caller who changes a fee must also set Total.
        /// </summary>
        public string CommisionFees
        {
            get { return _commisionFees; }
            set
            {
                _commisionFees = value;
                OnPropertyChanged(nameof(CommisionFees));
            }
        }
        public string CableFees
        {
            get { return _cableFees; }
            set
            {
                _cableFees = value;
                OnPropertyChanged(nameof(CableFees));
            }
        }
        public string OurFees
        {
            get { return _ourFees; }
            set
            {
                _ourFees = value;
                OnPropertyChanged(nameof(OurFees));
            }
        }
        public string Total
        {
            get { return _total; }
            set
            {
                _total = value;
                OnPropertyChanged(nameof(Total));
            }
        }
        /// <summary>
        /// Only a flag: setting it neither clears nor fills ExchangeRate and EquivalentAmount,
        /// which keep whatever was last assigned.
        /// </summary>
        public bool IsCrossCurrency
        {
            get { return _isCrossCurrency; }
            set
            {
                _isCrossCurrency = value;
                OnPropertyChanged(nameof(IsCrossCurrency));
            }
        }
        /// <summary>
        /// Kept as text, so no rate is applied here, and EquivalentAmount is supplied ready-made
        /// rather than computed as amount times rate.
        /// </summary>
        public string ExchangeRate
        {
            get { return _exchangeRate; }
            set
            {
                _exchangeRate = value;
                OnPropertyChanged(nameof(ExchangeRate));
            }
        }
        public string EquivalentAmount
        {
            get { return _equivalentAmount; }
            set
            {
                _equivalentAmount = value;
                OnPropertyChanged(nameof(EquivalentAmount));
            }
        }
        /// <summary>
        /// TransactionStatus, TransactionStatusDisplay and InstructionProcessingStatus are set
        /// separately, and changing one raises only its own notification.
        /// </summary>
        public string TransactionStatus
        {
            get { return _transactionStatus; }
            set
            {
                _transactionStatus = value;
                OnPropertyChanged(nameof(TransactionStatus));
            }
        }
        public string ServiceProvider
        {
            get { return _ServiceProvider; }
            set
            {
                _ServiceProvider = value;
                OnPropertyChanged(nameof(ServiceProvider));
            }
        }

        /// <summary>
        /// A string, so this class does no date parsing or formatting, and it is held apart from
        /// PaymentDate.
        /// </summary>
        public string TransactionDate
        {
            get { return _transactionDate; }
            set
            {
                _transactionDate = value;
                OnPropertyChanged(nameof(TransactionDate));
            }
        }
        public string InvoiceNumber
        {
            get { return _InvoiceNumber; }
            set
            {
                _InvoiceNumber = value;
                OnPropertyChanged(nameof(InvoiceNumber));
            }
        }
        public string ConsumerName
        {
            get { return _ConsumerName; }
            set
            {
                _ConsumerName = value;
                OnPropertyChanged(nameof(ConsumerName));
            }
        }
        public string BillNumber
        {
            get { return _BillNumber; }
            set
            {
                _BillNumber = value;
                OnPropertyChanged(nameof(BillNumber));
            }
        }
        public string PaymentPurpose
        {
            get { return _PaymentPurpose; }
            set
            {
                _PaymentPurpose = value;
                OnPropertyChanged(nameof(PaymentPurpose));
            }
        }
        /// <summary>The recurring frequency chosen on a scheduled bill payment (its IsNotValid marks an empty choice).</summary>
        public PropertyBase Frequency { get; set; } = new PropertyBase();
        /// <summary>The frequency text (1328) of the payment shown.</summary>
        public string TransferFrequency { get; set; }
        /// <summary>The schedule being changed or cancelled.</summary>
        public LorvaVel.Shared.BFDictionary<string, string> SchedulePaymentMap { get; set; }
        /// <summary>True while an OTP is being asked for.</summary>
        public bool IsOtpGenerating { get; set; }
        /// <summary>
        /// Unlike the auto-properties just above it, this one notifies, so assigning a new image
        /// after binding updates the view.
        /// </summary>
        public ImageSource MerchantImage
        {
            get { return _MerchantImage; }
            set
            {
                _MerchantImage = value;
                OnPropertyChanged(nameof(MerchantImage));
            }
        }

        /// <summary>
        /// The display text is kept apart from TransactionStatus, so the raw status and the wording
        /// shown for it can differ.
        /// </summary>
        public string TransactionStatusDisplay
        {
            get { return _TransactionStatusDisplay; }
            set
            {
                _TransactionStatusDisplay = value;
                OnPropertyChanged(nameof(TransactionStatusDisplay));
            }
        }

        public string InstructionProcessingStatus
        {
            get { return _InstructionProcessingStatus; }
            set
            {
                _InstructionProcessingStatus = value;
                OnPropertyChanged(nameof(InstructionProcessingStatus));
            }
        }

        /// <summary>
        /// Colours are held as strings rather than Color values, and nothing here validates the
        /// text, so its meaning depends on the binding that reads it.
        /// </summary>
        public string InstructionStatusColor
        {
            get { return _InstructionStatusColor; }
            set
            {
                _InstructionStatusColor = value;
                OnPropertyChanged(nameof(InstructionStatusColor));
            }
        }

        /// <summary>
        /// Held apart from InstructionStatusColor, so transaction status and instruction status can
        /// be coloured independently, each notifying under its own name.
        /// </summary>
        public string TransactionSStatusColor
        {
            get { return _TransactionSStatusColor; }
            set
            {
                _TransactionSStatusColor = value;
                OnPropertyChanged(nameof(TransactionSStatusColor));
            }
        }

    }
}
