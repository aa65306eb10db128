/*
 * Holds the display state for one transfer between the customer's own accounts. It covers source
 * and receiver account, amounts, exchange rate, purpose and reference, status texts and colours,
 * recurrence details, and the approve, revert and decline flags. Nothing in the class computes
 * these values: whatever opens the view fills each property, and each setter stores the value and
 * raises a change notification so bound controls refresh. The constructor sets the header and
 * wires EntryTappedCommand to ProcessKeyTapped. The view invokes that command with the name of the
 * tapped control, and the handler looks controls up on ContentPage, so that page must be attached
 * before any tap arrives.
 */
using System.Windows.Input;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.Views;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared;
using LorvaVel.Shared.Resources;
using LorvaVel.Shared.Enum;

namespace LorvaVel.Corporate.ViewModel.Transfer
{
    /// <summary>
    /// HeaderText, ContentPage, OnPropertyChanged and SetProperty are not declared here and come
    /// from ViewModelBase.
    /// </summary>
    public class InterAccountTransferViewViewModel : ViewModelBase
    {
		#region Public Property
		/// <summary>
		/// The setter is private, so the constructor's assignment is the only one; the view passes
		/// a control name as the command parameter.
		/// </summary>
		public ICommand EntryTappedCommand { get; private set; }

        #endregion

        #region Private Variable
        /// <summary>
        /// Backing fields for the bindable properties below. They start as null or false, except
        /// the two declared later with string.Empty.
        /// </summary>
        string _SearchKey;
        /// <summary>
        /// The field carries the plain name and the property carries the underscore, the reverse of
        /// every other pair in this class.
        /// </summary>
        BFDictionary<string, string> scheduleData;
        Dictionary<string, string> _transactionBundle;
        string _redirectFrom;
        string _sourceAccount;
        string _sourceAccountWithCurrency;
        string _MerchantImage;
        string _sourceCurrency;
        string _receiverAccountNumber;
        string _receiverAccountName;
        string _receivertoAccountNumber;
        string _receiverAccountNumberToShow;
        string _amountInNumber;
        string _amountInNumberToShow;
        string _transferPurpose;
        string _Narration;
        string _ReferenceID;
        string _amountInWords;
        string _receivingAmount;
        string _receivingAmountToShow;
        string _whenToTransfer;
        string _exchangeRate;
        bool _isexchangeRate;
        string _sendingAmount;
        string _transactionCurrency;
        string _transactionStatus;
        bool _isCrossCurrency;
        string _equivalentAmount;
        bool _isApproveEnable;
        bool _isRevertEnable;
        bool _isDeclineEnable;
        string _TransactionStatusDisplay;
        string _InstructionProcessingStatus;
        string _InstructionStatusColor;
        string _TransactionSStatusColor;
        #endregion


        public InterAccountTransferViewViewModel()
        {
            HeaderText = BankFlexResx.label_between_accounts_transfer;
            // Command<string> hands the binding's parameter to ProcessKeyTapped as k.
            EntryTappedCommand = new Command<string>(ProcessKeyTapped);
        }

        /// <summary>
        /// A null or empty control name is ignored. Any other name first searches ContentPage for
        /// the control named FrequencyPopup, which depends on ContentPage having been set by the
        /// view.
        /// </summary>
        async void ProcessKeyTapped(string k)
        {
            if (!string.IsNullOrEmpty(k))
            {
                var popUp = this.ContentPage.FindByName<PopupDropDown>("FrequencyPopup");
                if (k == "ddlFrequency")
                {
                }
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
        
        /// <summary>
        /// Bindings must use the path _scheduleData, the same string raised in the notification; a
        /// binding to scheduleData would find nothing.
        /// </summary>
        public BFDictionary<string, string> _scheduleData
        {
            get
            {
                return scheduleData;
            }
            set
            {
                scheduleData = value;
                OnPropertyChanged("_scheduleData");
            }
        }
        /// <summary>
        /// Only replacing the whole dictionary notifies the view; adding or changing entries inside
        /// it raises nothing, because Dictionary has no change events.
        /// </summary>
        public Dictionary<string, string> TransactionBundle
        {
            get { return _transactionBundle; }
            set
            {
                _transactionBundle = value;
                OnPropertyChanged("TransactionBundle");
            }
        }


        public string RedirectFrom
        {
            get => _redirectFrom;
            set
            {
                _redirectFrom = value;
                OnPropertyChanged("RedirectFrom");
            }
        }


        public string SourceAccount
        {
            get => _sourceAccount;

            set
            {
                _sourceAccount = value;
                OnPropertyChanged("SourceAccount");
            }
        }


        public string SourceAccountWithCurrency
        {
            get => _sourceAccountWithCurrency;

            set
            {
                _sourceAccountWithCurrency = value;
                OnPropertyChanged("SourceAccountWithCurrency");
            }
        }

        public string MerchantImage
        {
            get => _MerchantImage;

            set
            {
                _MerchantImage = value;
                OnPropertyChanged("MerchantImage");
            }
        }

        public string SourceCurrency
        {
            get => _sourceCurrency;

            set
            {
                _sourceCurrency = value;
                OnPropertyChanged("SourceCurrency");
            }
        }


        /// <summary>
        /// The raw number and ReceiverAccountNumberToShow are stored separately and neither setter
        /// updates the other, so a caller changing one must set both for the view to agree.
        /// </summary>
        public string ReceiverAccountNumber
        {
            get => _receiverAccountNumber;

            set
            {
                _receiverAccountNumber = value;
                OnPropertyChanged("ReceiverAccountNumber");
            }
        }
        public string ReceiverAccountName
        {
            get => _receiverAccountName;

            set
            {
                _receiverAccountName = value;
                OnPropertyChanged("ReceiverAccountName");
            }
        }
        /// <summary>
        /// Kept apart from ReceiverAccountNumber; setting either leaves the other as it was.
        /// </summary>
        public string ReceivertoAccountNumber
        {
            get => _receivertoAccountNumber;

            set
            {
                _receivertoAccountNumber = value;
                OnPropertyChanged("ReceivertoAccountNumber");
            }
        }
        public string ReceiverAccountNumberToShow
        {
            get => _receiverAccountNumberToShow;

            set
            {
                _receiverAccountNumberToShow = value;
                OnPropertyChanged("ReceiverAccountNumberToShow");
            }
        }
        /// <summary>
        /// AmountInNumber and AmountInNumberToShow are independent, like the account pair above; no
        /// formatting happens here.
        /// </summary>
        public string AmountInNumber
        {
            get => _amountInNumber;

            set
            {
                _amountInNumber = value;
                OnPropertyChanged("AmountInNumber");
            }
        }
        public string AmountInNumberToShow
        {
            get => _amountInNumberToShow;

            set
            {
                _amountInNumberToShow = value;
                OnPropertyChanged("AmountInNumberToShow");
            }
        }
        public string TransferPurpose
        {
            get => _transferPurpose;

            set
            {
                _transferPurpose = value;
                OnPropertyChanged("TransferPurpose");
            }
        }

        public string Narration
        {
            get => _Narration;

            set
            {
                _Narration = value;
                OnPropertyChanged("Narration");
            }
        }
        
        public string ReferenceID
        {
            get => _ReferenceID;

            set
            {
                _ReferenceID = value;
                OnPropertyChanged("ReferenceID");
            }
        }

        public string AmountInWords
        {
            get => _amountInWords;

            set
            {
                _amountInWords = value;
                OnPropertyChanged("AmountInWords");
            }
        }
        /// <summary>
        /// ReceivingAmount and ReceivingAmountToShow follow the same pattern: two values, each set
        /// on its own.
        /// </summary>
        public string ReceivingAmount
        {
            get => _receivingAmount;

            set
            {
                _receivingAmount = value;
                OnPropertyChanged("ReceivingAmount");
            }
        }
        public string ReceivingAmountToShow
        {
            get => _receivingAmountToShow;

            set
            {
                _receivingAmountToShow = value;
                OnPropertyChanged("ReceivingAmountToShow");
            }
        }
        public string WhenToTransfer
        {
            get => _whenToTransfer;

            set
            {
                _whenToTransfer = value;
                OnPropertyChanged("WhenToTransfer");
            }
        }
        /// <summary>
        /// The rate text and the IsExchangeRate flag are set independently. An empty rate does not
        /// clear the flag, so callers keep the two in step.
        /// </summary>
        public string ExchangeRate
        {
            get { return _exchangeRate; }
            set
            {
                _exchangeRate = value;
                OnPropertyChanged("ExchangeRate");
            }
        }
        
        public bool IsExchangeRate
        {
            get { return _isexchangeRate; }
            set
            {
                _isexchangeRate = value;
                OnPropertyChanged("IsExchangeRate");
            }
        }
        
        public string SendingAmount
        {
            get { return _sendingAmount; }
            set
            {
                _sendingAmount = value;
                OnPropertyChanged("SendingAmount");
            }
        }
        public string TransactionCurrency
        {
            get { return _transactionCurrency; }
            set
            {
                _transactionCurrency = value;
                OnPropertyChanged("TransactionCurrency");
            }
        }
        
        public string TransactionStatus
        {
            get { return _transactionStatus; }
            set
            {
                _transactionStatus = value;
                OnPropertyChanged("TransactionStatus");
            }
        }

        /// <summary>
        /// Nothing here compares SourceCurrency with TransactionCurrency; the flag holds whatever
        /// the caller assigns.
        /// </summary>
        public bool IsCrossCurrency
        {
            get { return _isCrossCurrency; }
            set
            {
                _isCrossCurrency = value;
                OnPropertyChanged("IsCrossCurrency");
            }
        }

        public string EquivalentAmount
        {
            get { return _equivalentAmount; }
            set
            {
                _equivalentAmount = value;
                OnPropertyChanged("EquivalentAmount");
            }
        }

        /// <summary>
        /// Starts as string.Empty rather than null, so string checks on it before any value arrives
        /// see an empty string.
        /// </summary>
        string _transactionDate = string.Empty;
        public string TransactionDate
        {
            get { return _transactionDate; }
            set
            {
                _transactionDate = value;
                OnPropertyChanged("TransactionDate");
            }
        }

        /// <summary>
        /// Backing field for TransferFee, which is declared further down; it also starts as
        /// string.Empty.
        /// </summary>
        string _transferFee = string.Empty;

        /// <summary>
        /// The approve, revert and decline flags start false and are set one by one. No code here
        /// derives them from TransactionStatus.
        /// </summary>
        public bool IsApproveEnable
        {
            get => _isApproveEnable;
            set
            {
                _isApproveEnable = value;
                OnPropertyChanged("IsApproveEnable");
            }
        }
        public bool IsRevertEnable
        {
            get => _isRevertEnable;
            set
            {
                _isRevertEnable = value;
                OnPropertyChanged("IsRevertEnable");
            }
        }
        public bool IsDeclineEnable
        {
            get => _isDeclineEnable;
            set
            {
                _isDeclineEnable = value;
                OnPropertyChanged("IsDeclineEnable");
            }
        }

        /// <summary>
        /// The text shown for the status, kept apart from the raw TransactionStatus; its colour
        /// lives in TransactionSStatusColor.
        /// </summary>
        public string TransactionStatusDisplay
        {
            get { return _TransactionStatusDisplay; }
            set
            {
                _TransactionStatusDisplay = value;
                OnPropertyChanged("TransactionStatusDisplay");
            }
        }

        public string InstructionProcessingStatus
        {
            get => _InstructionProcessingStatus;
            set
            {
                _InstructionProcessingStatus = value;
                OnPropertyChanged("InstructionProcessingStatus");
            }
        }
        /// <summary>
        /// Colour values are held as plain strings here, both for the instruction status and for
        /// the transaction status.
        /// </summary>
        public string InstructionStatusColor
        {
            get => _InstructionStatusColor;
            set
            {
                _InstructionStatusColor = value;
                OnPropertyChanged("InstructionStatusColor");
            }
        }

        public string TransactionSStatusColor
        {
            get => _TransactionSStatusColor;
            set
            {
                _TransactionSStatusColor = value;
                OnPropertyChanged("TransactionSStatusColor");
            }
        }

        public string TransferFee
        {
            get { return _transferFee; }
            set
            {
                _transferFee = value;
                OnPropertyChanged("TransferFee");
            }
        }

        string _transferFrequency;
        /// <summary>How often a recurring instruction runs (the instruction's 1328).</summary>
        public string TransferFrequency
        {
            get => _transferFrequency;
            set
            {
                _transferFrequency = value;
                OnPropertyChanged("TransferFrequency");
            }
        }

        /// <summary>
        /// The five fields below start null. Their properties notify through the base class's
        /// SetProperty helper instead of calling OnPropertyChanged with a written name.
        /// </summary>
        string _frequency, _periodType, _recurDetails, _recurEndDetails, _recurPaymentDetails;
        /// <summary>A recurring instruction's frequency, period type and recurrence, end and payment details, as the query hands them.</summary>
        public string Frequency { get => _frequency; set => SetProperty(ref _frequency, value); }
        public string PeriodType { get => _periodType; set => SetProperty(ref _periodType, value); }
        public string RecurDetails { get => _recurDetails; set => SetProperty(ref _recurDetails, value); }
        public string RecurEndDetails { get => _recurEndDetails; set => SetProperty(ref _recurEndDetails, value); }
        public string RecurPaymentDetails { get => _recurPaymentDetails; set => SetProperty(ref _recurPaymentDetails, value); }

        /// <summary>
        /// Backing field for DebitLabelValue, null until a caller sets it.
        /// </summary>
        string _debitLabelValue;
        /// <summary>Whether the amount is debited at each run or not (the instruction's payment mode).</summary>
        public string DebitLabelValue
        {
            get => _debitLabelValue;
            set
            {
                _debitLabelValue = value;
                OnPropertyChanged("DebitLabelValue");
            }
        }
    }
}
