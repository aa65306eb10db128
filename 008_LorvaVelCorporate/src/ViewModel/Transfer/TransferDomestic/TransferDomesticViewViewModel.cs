/*
 * Holds the display state of a domestic (local bank) transfer as bindable properties: payer,
 * beneficiary, amounts, fees, exchange data, status texts and supporting-document details. Each
 * property setter stores the value in its backing field and then calls OnPropertyChanged with the
 * property's own name, so any bound view refreshes. BeneficiaryEmailAddress is the one setter with
 * logic: it also sets BeneficiaryEmailAddressToShow. The constructor sets the header text and
 * wires EntryTappedCommand to ProcessKeyTapped. The class computes no values; totals, formatted
 * amounts and visibility flags must all be set from outside.
 */
using System;
using System.Collections.Generic;
using LorvaVel.Shared;
using Microsoft.Maui.Controls;
using LorvaVel.Corporate.Views.UserControls;
using CommunityToolkit.Maui.Extensions;
using System.Windows.Input;
using Plugin.Maui.Biometric;
using LorvaVel.Shared.Resources;
using System.Resources;

namespace LorvaVel.Corporate.ViewModel.Transfer.TransferDomestic
{
    /// <summary>
    /// local bank transfer account view view model
    /// </summary>
    public class TransferDomesticViewViewModel : ViewModelBase
    {

        #region property binding & local variable declaration

        /// <summary>
        /// Starts null and is exposed through TransactionBundle; until a caller assigns it, reading
        /// TransactionBundle returns null.
        /// </summary>
        Dictionary<string, string> _transactionBundle = null;
        string _redirectFrom = null;
        string _SearchKey;
        Dictionary<string, string> _oiDB;
        /// <summary>
        /// The field has no underscore, but the public property wrapping it is named
        /// _SupportingDocs, so bindings and callers must use the underscored name; _scheduleData
        /// below follows the same pattern.
        /// </summary>
        IList<BFDictionary<string, string>> SupportingDocs;
        BFDictionary<string, string> scheduleData;
        string _documentNumber;
        /// <summary>
        /// The only string field given an initial value: TransactionDate reads as an empty string
        /// before it is set, while every other string property here reads as null until assigned.
        /// </summary>
        string _transactionDate = String.Empty;
        string _paymentDate;
        string _payerName;
        string _payerFiscalCode;
        string _amount;
        string _sourceIbanCode;
        string _paymentProvider;
        string _payerBankCode;
        string _beneficiaryName;
        string _beneficiaryEmailAddress;
        /// <summary>
        /// Written by two setters: its own, and BeneficiaryEmailAddress's, which recomputes it on
        /// every assignment.
        /// </summary>
        bool _beneficiaryEmailAddressToShow;
        bool _sendDebitAdvice;
        string _beneficiaryFiscalCode;
        string _beneficiaryIbanCode;
        string _beneficiaryProvider;
        string _beneficiaryBankCode;
        string _paymentDestination;
        string _transferType;
        string _clearingMode;
        string _transferHash;
        string _sourceAccount;
        string _sourceAccountWithCurrency;
        string _MerchantImage;
        string _sourceCurrency;
        string _senderName;
        string _phoneNumber;
        string _emailAddress;
        string _senderAddress;
        string _accountNumber;
        string _receivingAccountWithCurrency;
        string _fullAddress;
        string _receiverSwift;
        string _receiverBank;
        string _receiverBankCode;
        string _amountInNumber;
        string _transferPurpose;
        string _Narrative;
        string _ReferenceID;
        string _amountInWords;
        string _amountToTransfer;
        string _amountToTransferToShow;
        string _transactionCurrency;
        string _commisionFees;
        string _cableFees;
        string _ourFees;
        string _total;
        /// <summary>
        /// All three flags start false and change only when their properties are assigned; nothing
        /// in the class derives them from the fee, total or currency values.
        /// </summary>
        bool _IsTotalVisible = false;
        bool _isFeeVisible = false;
        bool _isCrossCurrency = false;
        string _exchangeRate;
        string _equivalentAmount;
        string _transactionStatus;
        /// <summary>
        /// Assigned once in the constructor and not replaced afterwards, since the setter is
        /// private; the view's command parameter arrives as the string argument of
        /// ProcessKeyTapped.
        /// </summary>
        public ICommand EntryTappedCommand { get; private set; }
        string _SupportingDocumentName;
        string _SupportingDocument;
        bool _IsSupportingDocuemnt;
        string _TransactionStatusDisplay;
        string _InstructionProcessingStatus;
        string _InstructionStatusColor;
        string _TransactionSStatusColor;
        string _equivalentAmountWithFee;
        #endregion

        /// <summary>
        /// local transfer view view model constructor
        /// </summary>
        public TransferDomesticViewViewModel()
        {
            // The resource text is read once here, so HeaderText keeps the value it had when the
            // view model was constructed.
            this.HeaderText = BankFlexResx.Transfer_LocalBanks;
            // Command<string> hands the bound CommandParameter, typed as string, to
            // ProcessKeyTapped.
            EntryTappedCommand = new Command<string>(ProcessKeyTapped);
        }

        private async void ProcessKeyTapped(string k)
        {
            // A null or empty key ends the method immediately without touching the page; only a
            // non-empty key reaches the popup lookup.
            if (!String.IsNullOrEmpty(k))
            {
                PopupDropDown popup = ContentPage.FindByName<PopupDropDown>("FrequencyPopup");
            }


        }

        /// <summary>
        /// TransactionBundle
        /// </summary>
        public Dictionary<string, string> TransactionBundle
        {
            get { return this._transactionBundle; }
            set
            {
                // The dictionary reference itself is stored, so later edits to its entries show
                // through the getter but raise no change notification; only assigning a new
                // dictionary notifies.
                this._transactionBundle = value;
                // The notification name is a string literal and must match the property name
                // exactly; renaming the property without updating the string stops bound views
                // from refreshing. Every setter in this class relies on this.
                this.OnPropertyChanged("TransactionBundle");
            }
        }
        public string RedirectFrom
        {
            get { return _redirectFrom; }
            set
            {
                _redirectFrom = value;
                OnPropertyChanged("RedirectFrom");
            }
        }
        public string SearchKey
        {
            get { return _SearchKey; }
            set
            {
                _SearchKey = value;
                OnPropertyChanged("SearchKey");
            }
        }

        public Dictionary<string, string> oiDB
        {
            get => _oiDB;
            set
            {
                // The notification uses the same spelling and casing as the property, "oiDB"; a
                // binding path must match it exactly.
                _oiDB = value;
                OnPropertyChanged("oiDB");
            }
        }
        public IList<BFDictionary<string, string>> _SupportingDocs
        {
            get => SupportingDocs;
            set
            {
                // The notification uses the public name "_SupportingDocs", not the field name,
                // since that is what bindings see.
                SupportingDocs = value;
                OnPropertyChanged("_SupportingDocs");
            }
        }
        public BFDictionary<string, string> _scheduleData
        {
            get => scheduleData;
            set
            {
                // As with _SupportingDocs, the public property carries the underscore and the
                // notification uses that name.
                scheduleData = value;
                OnPropertyChanged("_scheduleData");
            }
        }


        /// <summary>
        /// DocumentNumber
        /// </summary>
        public string DocumentNumber
        {
            get { return this._documentNumber; }
            set
            {
                this._documentNumber = value;
                this.OnPropertyChanged("DocumentNumber");
            }
        }

        /// <summary>
        /// PaymentDate
        /// </summary>
        public string PaymentDate
        {
            get { return this._paymentDate; }
            set
            {
                this._paymentDate = value;
                this.OnPropertyChanged("PaymentDate");
            }
        }

        /// <summary>
        /// PayerName
        /// </summary>
        public string PayerName
        {
            get { return this._payerName; }
            set
            {
                this._payerName = value;
                this.OnPropertyChanged("PayerName");
            }
        }

        /// <summary>
        /// PayerFiscalCode
        /// </summary>
        public string PayerFiscalCode
        {
            get { return this._payerFiscalCode; }
            set
            {
                this._payerFiscalCode = value;
                this.OnPropertyChanged("PayerFiscalCode");
            }
        }

        /// <summary>
        /// Amount
        /// </summary>
        public string Amount
        {
            get { return this._amount; }
            set
            {
                // Amounts are kept as plain strings; the class does no parsing, rounding or
                // formatting, so whatever text is assigned is what binds.
                this._amount = value;
                this.OnPropertyChanged("Amount");
            }
        }

        /// <summary>
        /// SourceIbanCode
        /// </summary>
        public string SourceIbanCode
        {
            get { return this._sourceIbanCode; }
            set
            {
                this._sourceIbanCode = value;
                this.OnPropertyChanged("SourceIbanCode");
            }
        }

        /// <summary>
        /// PaymentProvider
        /// </summary>
        public string PaymentProvider
        {
            get { return this._paymentProvider; }
            set
            {
                this._paymentProvider = value;
                this.OnPropertyChanged("PaymentProvider");
            }
        }

        /// <summary>
        /// PayerBankCode
        /// </summary>
        public string PayerBankCode
        {
            get { return this._payerBankCode; }
            set
            {
                this._payerBankCode = value;
                this.OnPropertyChanged("PayerBankCode");
            }
        }

        /// <summary>
        /// BeneficiaryName
        /// </summary>
        public string BeneficiaryName
        {
            get { return this._beneficiaryName; }
            set
            {
                this._beneficiaryName = value;
                this.OnPropertyChanged("BeneficiaryName");
            }
        }

        /// <summary>
        /// BeneficiaryEmailAddress
        /// </summary>
        public string BeneficiaryEmailAddress
        {
            get { return this._beneficiaryEmailAddress; }
            set
            {
                // The field is stored before the flag is updated, so anything reacting to the
                // flag's notification already reads the new address.
                this._beneficiaryEmailAddress = value;
                // Only show email address input field if length is greater than 0
                if (!String.IsNullOrWhiteSpace(value))
                {
                    this.BeneficiaryEmailAddressToShow = value.Length > 0;
                }
                else
                {
                    // Null, "" and whitespace-only values such as "   " all land here and hide the
                    // field.
                    this.BeneficiaryEmailAddressToShow = false;
                }

                // Raised last, after BeneficiaryEmailAddressToShow has already notified, so the
                // two notifications fire flag first, then address.
                this.OnPropertyChanged("BeneficiaryEmailAddress");
            }
        }

        /// <summary>
        /// BeneficiaryEmailAddressToShow
        /// </summary>
        public bool BeneficiaryEmailAddressToShow
        {
            get { return this._beneficiaryEmailAddressToShow; }
            set
            {
                // Assigning this directly works, but the next assignment to
                // BeneficiaryEmailAddress overwrites it with a value derived from the address.
                this._beneficiaryEmailAddressToShow = value;
                this.OnPropertyChanged("BeneficiaryEmailAddressToShow");
            }
        }

        /// <summary>
        /// SendDebitAdvice
        /// </summary>
        public bool SendDebitAdvice
        {
            get { return this._sendDebitAdvice; }
            set
            {
                this._sendDebitAdvice = value;
                this.OnPropertyChanged("SendDebitAdvice");
            }
        }

        /// <summary>
        /// BeneficiaryFiscalCode
        /// </summary>
        public string BeneficiaryFiscalCode
        {
            get { return this._beneficiaryFiscalCode; }
            set
            {
                this._beneficiaryFiscalCode = value;
                this.OnPropertyChanged("BeneficiaryFiscalCode");
            }
        }

        /// <summary>
        /// BeneficiaryIbanCode
        /// </summary>
        public string BeneficiaryIbanCode
        {
            get { return this._beneficiaryIbanCode; }
            set
            {
                this._beneficiaryIbanCode = value;
                this.OnPropertyChanged("BeneficiaryIbanCode");
            }
        }

        /// <summary>
        /// BeneficiaryProvider
        /// </summary>
        public string BeneficiaryProvider
        {
            get { return this._beneficiaryProvider; }
            set
            {
                this._beneficiaryProvider = value;
                this.OnPropertyChanged("BeneficiaryProvider");
            }
        }

        /// <summary>
        /// BeneficiaryBankCode
        /// </summary>
        public string BeneficiaryBankCode
        {
            get { return this._beneficiaryBankCode; }
            set
            {
                this._beneficiaryBankCode = value;
                this.OnPropertyChanged("BeneficiaryBankCode");
            }
        }

        /// <summary>
        /// PaymentDestination
        /// </summary>
        public string PaymentDestination
        {
            get { return this._paymentDestination; }
            set
            {
                this._paymentDestination = value;
                this.OnPropertyChanged("PaymentDestination");
            }
        }

        /// <summary>
        /// TransferType
        /// </summary>
        public string TransferType
        {
            get { return this._transferType; }
            set
            {
                this._transferType = value;
                this.OnPropertyChanged("TransferType");
            }
        }

        /// <summary>
        /// ClearingMode
        /// </summary>
        public string ClearingMode
        {
            get { return this._clearingMode; }
            set
            {
                this._clearingMode = value;
                this.OnPropertyChanged("ClearingMode");
            }
        }

        /// <summary>
        /// TransferHash
        /// </summary>
        public string TransferHash
        {
            get { return this._transferHash; }
            set
            {
                this._transferHash = value;
                this.OnPropertyChanged("TransferHash");
            }
        }

        /// <summary>
        /// SourceAccount
        /// </summary>
        public string SourceAccount
        {
            get { return this._sourceAccount; }
            set
            {
                this._sourceAccount = value;
                this.OnPropertyChanged("SourceAccount");
            }
        }

        /// <summary>
        /// SourceAccountWithCurrency
        /// </summary>
        public string SourceAccountWithCurrency
        {
            get { return this._sourceAccountWithCurrency; }
            set
            {
                // Set independently of SourceAccount and SourceCurrency; the class does not build
                // it from them, so the caller must keep the three consistent.
                this._sourceAccountWithCurrency = value;
                this.OnPropertyChanged("SourceAccountWithCurrency");
            }
        }

        /// <summary>
        /// MerchantImage
        /// </summary>
        public string MerchantImage
        {
            get { return this._MerchantImage; }
            set
            {
                this._MerchantImage = value;
                this.OnPropertyChanged("MerchantImage");
            }
        }

        /// <summary>
        /// SourceCurrency
        /// </summary>
        public string SourceCurrency
        {
            get { return this._sourceCurrency; }
            set
            {
                this._sourceCurrency = value;
                this.OnPropertyChanged("SourceCurrency");
            }
        }

        /// <summary>
        /// SenderName
        /// </summary>
        public string SenderName
        {
            get { return this._senderName; }
            set
            {
                this._senderName = value;
                this.OnPropertyChanged("SenderName");
            }
        }

        /// <summary>
        /// PhoneNumber
        /// </summary>
        public string PhoneNumber
        {
            get { return this._phoneNumber; }
            set
            {
                this._phoneNumber = value;
                this.OnPropertyChanged("PhoneNumber");
            }
        }

        /// <summary>
        /// EmailAddress
        /// </summary>
        public string EmailAddress
        {
            get { return this._emailAddress; }
            set
            {
                this._emailAddress = value;
                this.OnPropertyChanged("EmailAddress");
            }
        }

        /// <summary>
        /// SenderAddress
        /// </summary>
        public string SenderAddress
        {
            get { return this._senderAddress; }
            set
            {
                this._senderAddress = value;
                this.OnPropertyChanged("SenderAddress");
            }
        }

        /// <summary>
        /// AccountNumber
        /// </summary>
        public string AccountNumber
        {
            get { return this._accountNumber; }
            set
            {
                this._accountNumber = value;
                this.OnPropertyChanged("AccountNumber");
            }
        }

        /// <summary>
        /// ReceivingAccountWithCurrency
        /// </summary>
        public string ReceivingAccountWithCurrency
        {
            get { return this._receivingAccountWithCurrency; }
            set
            {
                // Likewise independent of AccountNumber; nothing here joins an account and a
                // currency.
                this._receivingAccountWithCurrency = value;
                this.OnPropertyChanged("ReceivingAccountWithCurrency");
            }
        }

        /// <summary>
        /// FullAddress
        /// </summary>
        public string FullAddress
        {
            get { return this._fullAddress; }
            set
            {
                this._fullAddress = value;
                this.OnPropertyChanged("FullAddress");
            }
        }

        /// <summary>
        /// ReceiverSwift
        /// </summary>
        public string ReceiverSwift
        {
            get { return this._receiverSwift; }
            set
            {
                this._receiverSwift = value;
                this.OnPropertyChanged("ReceiverSwift");
            }
        }

        /// <summary>
        /// ReceiverBank
        /// </summary>
        public string ReceiverBank
        {
            get { return this._receiverBank; }
            set
            {
                this._receiverBank = value;
                this.OnPropertyChanged("ReceiverBank");
            }
        }

        /// <summary>
        /// ReceiverBankCode
        /// </summary>
        public string ReceiverBankCode
        {
            get { return this._receiverBankCode; }
            set
            {
                this._receiverBankCode = value;
                this.OnPropertyChanged("ReceiverBankCode");
            }
        }

        /// <summary>
        /// AmountInNumber
        /// </summary>
        public string AmountInNumber
        {
            get { return this._amountInNumber; }
            set
            {
                this._amountInNumber = value;
                this.OnPropertyChanged("AmountInNumber");
            }
        }

        /// <summary>
        /// TransferPurpose
        /// </summary>
        public string TransferPurpose
        {
            get { return this._transferPurpose; }
            set
            {
                this._transferPurpose = value;
                this.OnPropertyChanged("TransferPurpose");
            }
        }

        /// <summary>
        /// Narrative
        /// </summary>
        public string Narrative
        {
            get { return this._Narrative; }
            set
            {
                this._Narrative = value;
                this.OnPropertyChanged("Narrative");
            }
        }

        /// <summary>
        /// ReferenceID
        /// </summary>
        public string ReferenceID
        {
            get { return this._ReferenceID; }
            set
            {
                this._ReferenceID = value;
                this.OnPropertyChanged("ReferenceID");
            }
        }

        /// <summary>
        /// AmountInWords
        /// </summary>
        public string AmountInWords
        {
            get { return this._amountInWords; }
            set
            {
                this._amountInWords = value;
                this.OnPropertyChanged("AmountInWords");
            }
        }

        /// <summary>
        /// AmountToTransfer
        /// </summary>
        public string AmountToTransfer
        {
            get { return this._amountToTransfer; }
            set
            {
                // AmountToTransfer and AmountToTransferToShow are separate fields; changing one
                // does not update the other, so a caller that changes the amount must set both.
                this._amountToTransfer = value;
                this.OnPropertyChanged("AmountToTransfer");
            }
        }

        /// <summary>
        /// AmountToTransferToShow
        /// </summary>
        public string AmountToTransferToShow
        {
            get { return this._amountToTransferToShow; }
            set
            {
                this._amountToTransferToShow = value;
                this.OnPropertyChanged("AmountToTransferToShow");
            }
        }

        /// <summary>
        /// TransactionCurrency
        /// </summary>
        public string TransactionCurrency
        {
            get { return this._transactionCurrency; }
            set
            {
                this._transactionCurrency = value;
                this.OnPropertyChanged("TransactionCurrency");
            }
        }

        /// <summary>
        /// CommisionFees
        /// </summary>
        public string CommisionFees
        {
            get { return this._commisionFees; }
            set
            {
                // Each fee is a separate string with no link to Total; setting a fee neither
                // recalculates anything nor changes IsFeeVisible.
                this._commisionFees = value;
                this.OnPropertyChanged("CommisionFees");
            }
        }

        /// <summary>
        /// CableFees 
        /// </summary>
        public string CableFees
        {
            get { return this._cableFees; }
            set
            {
                this._cableFees = value;
                this.OnPropertyChanged("CableFees");
            }
        }

        /// <summary>
        /// OurFees
        /// </summary>
        public string OurFees
        {
            get { return this._ourFees; }
            set
            {
                this._ourFees = value;
                this.OnPropertyChanged("OurFees");
            }
        }

        /// <summary>
        /// Total
        /// </summary>
        public string Total
        {
            get { return this._total; }
            set
            {
                // Total is stored exactly as given; the class never adds CommisionFees, CableFees
                // and OurFees into it.
                this._total = value;
                this.OnPropertyChanged("Total");
            }
        }

        /// <summary>
        /// IsTotalVisible
        /// </summary>
        public bool IsTotalVisible
        {
            get { return this._IsTotalVisible; }
            set
            {
                // Independent of whether Total has a value: a Total can be set while this stays
                // false, and vice versa.
                this._IsTotalVisible = value;
                this.OnPropertyChanged("IsTotalVisible");
            }
        }

        /// <summary>
        /// IsFeeVisible
        /// </summary>
        public bool IsFeeVisible
        {
            get { return this._isFeeVisible; }
            set
            {
                this._isFeeVisible = value;
                this.OnPropertyChanged("IsFeeVisible");
            }
        }

        /// <summary>
        /// IsCrossCurrency
        /// </summary>
        public bool IsCrossCurrency
        {
            get { return this._isCrossCurrency; }
            set
            {
                // Switching this flag changes no other property; ExchangeRate, EquivalentAmount
                // and EquivalentAmountWithFee must be set separately.
                this._isCrossCurrency = value;
                this.OnPropertyChanged("IsCrossCurrency");
            }
        }

        /// <summary>
        /// ExchangeRate
        /// </summary>
        public string ExchangeRate
        {
            get { return this._exchangeRate; }
            set
            {
                this._exchangeRate = value;
                this.OnPropertyChanged("ExchangeRate");
            }
        }

        /// <summary>
        /// EquivalentAmount
        /// </summary>
        public string EquivalentAmount
        {
            get { return this._equivalentAmount; }
            set
            {
                this._equivalentAmount = value;
                this.OnPropertyChanged("EquivalentAmount");
            }
        }

        /// <summary>
        /// TransactionStatus
        /// </summary>
        public string TransactionStatus
        {
            get { return this._transactionStatus; }
            set
            {
                // TransactionStatus, TransactionStatusDisplay and the two colour properties are
                // separate fields; none is derived from another, so a caller that changes a status
                // must also set the matching display text and colour.
                this._transactionStatus = value;
                this.OnPropertyChanged("TransactionStatus");
            }
        }

        /// <summary>
        /// TransactionDate
        /// </summary>
        public string TransactionDate
        {
            get { return this._transactionDate; }
            set
            {
                // Unlike the other string properties, this reads "" rather than null before its
                // first assignment because of the field's initializer.
                this._transactionDate = value;
                this.OnPropertyChanged("TransactionDate");
            }
        }

        /// <summary>
        /// SupportingDocumentName
        /// </summary>
        public string SupportingDocumentName
        {
            get { return this._SupportingDocumentName; }
            set
            {
                this._SupportingDocumentName = value;
                this.OnPropertyChanged("SupportingDocumentName");
            }
        }

        /// <summary>
        /// SupportingDocument
        /// </summary>
        public string SupportingDocument
        {
            get { return this._SupportingDocument; }
            set
            {
                this._SupportingDocument = value;
                this.OnPropertyChanged("SupportingDocument");
            }
        }

        /// <summary>
        /// IsSupportingDocuemnt
        /// </summary>
        public bool IsSupportingDocuemnt
        {
            get { return this._IsSupportingDocuemnt; }
            set
            {
                // Not derived from SupportingDocument or SupportingDocumentName; it stays at its
                // last assigned value even if those are cleared.
                this._IsSupportingDocuemnt = value;
                this.OnPropertyChanged("IsSupportingDocuemnt");
            }
        }

        /// <summary>
        /// TransactionStatusDisplay
        /// </summary>
        public string TransactionStatusDisplay
        {
            get { return this._TransactionStatusDisplay; }
            set
            {
                this._TransactionStatusDisplay = value;
                this.OnPropertyChanged("TransactionStatusDisplay");
            }
        }

        /// <summary>
        /// InstructionProcessingStatus
        /// </summary>
        public string InstructionProcessingStatus
        {
            get { return this._InstructionProcessingStatus; }
            set
            {
                this._InstructionProcessingStatus = value;
                this.OnPropertyChanged("InstructionProcessingStatus");
            }
        }

        /// <summary>
        /// InstructionStatusColor
        /// </summary>
        public string InstructionStatusColor
        {
            get { return this._InstructionStatusColor; }
            set
            {
                // Colours are kept as raw strings with no validation; a malformed value is passed
                // as-is to whatever binds it.
                this._InstructionStatusColor = value;
                this.OnPropertyChanged("InstructionStatusColor");
            }
        }

        /// <summary>
        /// TransactionSStatusColor
        /// </summary>
        public string TransactionSStatusColor
        {
            get { return this._TransactionSStatusColor; }
            set
            {
                this._TransactionSStatusColor = value;
                this.OnPropertyChanged("TransactionSStatusColor");
            }
        }

        /// <summary>
        /// Not computed from EquivalentAmount and the fee properties; it holds only what is
        /// assigned.
        /// </summary>
        public string EquivalentAmountWithFee
        {
            get
            {
                return _equivalentAmountWithFee;
            }
            set
            {
                _equivalentAmountWithFee = value;
                // Notifies only "EquivalentAmountWithFee"; as with every setter here, nothing
                // checks whether the value actually changed.
                OnPropertyChanged("EquivalentAmountWithFee");
            }
        }
    }
}
