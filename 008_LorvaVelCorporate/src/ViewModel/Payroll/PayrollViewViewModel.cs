/*
 * Holds the bindable details of one payroll transaction for a view page: source and receiver
 * accounts, amounts in raw and display forms, rate, purpose, timing, status texts and colours,
 * batch and reference data, and flags for the approve, revert and decline actions and for optional
 * fields. Each property is backed by a field, with a setter that raises its change notification on
 * every assignment. None is computed from another, so callers must fill related pairs themselves.
 * The constructor sets the header text and wires EntryTappedCommand to a handler that receives a
 * control name.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using System.Collections.Generic;
using System.Windows.Input;

namespace LorvaVel.Corporate.ViewModel.Payroll
{
    public class PayrollViewViewModel : ViewModelBase
    {

        /// <summary>
        /// Starts null because its field has no initializer. Only replacing the whole dictionary
        /// raises a notification, so adding keys to it does not update bindings.
        /// </summary>
        public Dictionary<string, string> TransactionBundle
        {
            get => _transactionBundle;
            set
            {
                _transactionBundle = value;
                OnPropertyChanged(nameof(TransactionBundle));
            }
        }

        public string RedirectFrom
        {
            get { return _redirectFrom; }
            set
            {
                _redirectFrom = value;
                OnPropertyChanged(nameof(RedirectFrom));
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
        /// Not derived from SourceAccount and SourceCurrency; setting those leaves this text
        /// unchanged, so it must be assigned on its own.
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
        /// ReceiverAccountNumber and ReceiverAccountNumberToShow are separate fields, and setting
        /// the raw number does not fill the display text; the same holds for the AmountInNumber and
        /// ReceivingAmount pairs below.
        /// </summary>
        public string ReceiverAccountNumber
        {
            get { return _receiverAccountNumber; }
            set
            {
                _receiverAccountNumber = value;
                OnPropertyChanged(nameof(ReceiverAccountNumber));
            }
        }
        public string ReceiverAccountNumberToShow
        {
            get { return _receiverAccountNumberToShow; }
            set
            {
                _receiverAccountNumberToShow = value;
                OnPropertyChanged(nameof(ReceiverAccountNumberToShow));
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
        public string AmountInNumberToShow
        {
            get { return _amountInNumberToShow; }
            set
            {
                _amountInNumberToShow = value;
                OnPropertyChanged(nameof(AmountInNumberToShow));
            }
        }
        /// <summary>
        /// TransferPurpose and WhenToTransfer hold text as given; nothing here validates or formats
        /// them.
        /// </summary>
        public string TransferPurpose
        {
            get { return _transferPurpose; }
            set
            {
                _transferPurpose = value;
                OnPropertyChanged(nameof(TransferPurpose));
            }
        }
        /// <summary>
        /// Kept as given; nothing here converts AmountInNumber into words, so it must be set
        /// alongside the amount.
        /// </summary>
        public string AmountInWords
        {
            get { return _amountInWords; }
            set
            {
                _amountInWords = value;
                OnPropertyChanged(nameof(AmountInWords));
            }
        }
        public string ReceivingAmount
        {
            get { return _receivingAmount; }
            set
            {
                _receivingAmount = value;
                OnPropertyChanged(nameof(ReceivingAmount));
            }
        }
        public string ReceivingAmountToShow
        {
            get { return _receivingAmountToShow; }
            set
            {
                _receivingAmountToShow = value;
                OnPropertyChanged(nameof(ReceivingAmountToShow));
            }
        }
        public string WhenToTransfer
        {
            get { return _whenToTransfer; }
            set
            {
                _whenToTransfer = value;
                OnPropertyChanged(nameof(WhenToTransfer));
            }
        }
        /// <summary>
        /// ExchangeRate, SendingAmount and ReceivingAmount are stored as given strings, and no
        /// conversion between them happens here.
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
        public string SendingAmount
        {
            get { return _sendingAmount; }
            set
            {
                _sendingAmount = value;
                OnPropertyChanged(nameof(SendingAmount));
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
        /// TransactionStatus and TransactionStatusDisplay are independent, as are the two status
        /// colour properties, which hold strings rather than Color values.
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

        public string TransactionDate
        {
            get { return _transactionDate; }
            set
            {
                _transactionDate = value;
                OnPropertyChanged(nameof(TransactionDate));
            }
        }


        /// <summary>
        /// The three action flags start false, so any binding that reads them sees approve, revert
        /// and decline as off until the caller sets them.
        /// </summary>
        public bool IsApproveEnable { get => _isApproveEnable; set { _isApproveEnable = value; OnPropertyChanged(nameof(IsApproveEnable)); } }
        public bool IsRevertEnable { get => _isRevertEnable; set { _isRevertEnable = value; OnPropertyChanged(nameof(IsRevertEnable)); } }
        public bool IsDeclineEnable { get => _isDeclineEnable; set { _isDeclineEnable = value; OnPropertyChanged(nameof(IsDeclineEnable)); } }
        /// <summary>
        /// BatchName, StatementType, StartDate and StartTime are plain strings set by the caller;
        /// StartDate and StartTime are not parsed or combined.
        /// </summary>
        public string BatchName { get => _BatchName; set { _BatchName = value; OnPropertyChanged(nameof(BatchName)); } }
        public string StatementType { get => _StatementType; set { _StatementType = value; OnPropertyChanged(nameof(StatementType)); } }
        public string StartDate { get => _StartDate; set { _StartDate = value; OnPropertyChanged(nameof(StartDate)); } }
        /// <summary>
        /// IsStartDateNotEmpty is not computed from StartDate, and assigning StartDate leaves it as
        /// it was, so both must be set; the same holds for IsRemarkNotEmpty with Remarks and
        /// IsReferenceIDNotEmpty with ReferenceID.
        /// </summary>
        public bool IsStartDateNotEmpty { get => _IsStartDateNotEmpty; set { _IsStartDateNotEmpty = value; OnPropertyChanged(nameof(IsStartDateNotEmpty)); } }
        public bool IsRemarkNotEmpty { get => _IsRemarkNotEmpty; set { _IsRemarkNotEmpty = value; OnPropertyChanged(nameof(IsRemarkNotEmpty)); } }
        /// <summary>
        /// Holds the image string as given; it starts null, so an image bound to it shows nothing
        /// until it is set.
        /// </summary>
        public string MerchantImage { get => _MerchantImage; set { _MerchantImage = value; OnPropertyChanged(nameof(MerchantImage)); } }
        public string StartTime { get => _StartTime; set { _StartTime = value; OnPropertyChanged(nameof(StartTime)); } }
        public string Remarks { get => _Remarks; set { _Remarks = value; OnPropertyChanged(nameof(Remarks)); } }
        public bool IsReferenceIDNotEmpty { get => _IsReferenceIDNotEmpty; set { _IsReferenceIDNotEmpty = value; OnPropertyChanged(nameof(IsReferenceIDNotEmpty)); } }
        public string ReferenceID { get => _ReferenceID; set { _ReferenceID = value; OnPropertyChanged(nameof(ReferenceID)); } }
        public string TransactionStatusDisplay { get => _TransactionStatusDisplay; set { _TransactionStatusDisplay = value; OnPropertyChanged(nameof(TransactionStatusDisplay)); } }
        public string InstructionProcessingStatus { get => _InstructionProcessingStatus; set { _InstructionProcessingStatus = value; OnPropertyChanged(nameof(InstructionProcessingStatus)); } }
        public string InstructionStatusColor { get => _InstructionStatusColor; set { _InstructionStatusColor = value; OnPropertyChanged(nameof(InstructionStatusColor)); } }
        public string TransactionSStatusColor { get => _TransactionSStatusColor; set { _TransactionSStatusColor = value; OnPropertyChanged(nameof(TransactionSStatusColor)); } }
        /// <summary>
        /// Set only by the constructor, because its setter is private.
        /// </summary>
        public ICommand EntryTappedCommand { get; private set; }

        /// <summary>
        /// Backing fields without initializers start as null strings and false flags, and bindings
        /// read those values until the caller fills them.
        /// </summary>
        private Dictionary<string, string> _transactionBundle;
        private string _redirectFrom;
        private string _sourceAccount;
        private string _sourceAccountWithCurrency;
        private string _sourceCurrency;
        private string _receiverAccountNumber;
        private string _receiverAccountNumberToShow;
        private string _amountInNumber;
        private string _amountInNumberToShow;
        private string _transferPurpose;
        private string _amountInWords;
        private string _receivingAmount;
        private string _receivingAmountToShow;
        private string _whenToTransfer;
        private string _exchangeRate;
        private string _sendingAmount;
        private string _transactionCurrency;
        private string _transactionStatus;

        /// <summary>
        /// The only string here that starts as an empty string rather than null.
        /// </summary>
        private string _transactionDate = string.Empty;

        private bool _isApproveEnable;
        private bool _isRevertEnable;
        private bool _isDeclineEnable;
        private string _BatchName;
        private string _StatementType;
        private string _StartDate;
        private bool _IsStartDateNotEmpty;
        private bool _IsRemarkNotEmpty;
        private string _MerchantImage;
        private string _StartTime;
        private string _Remarks;
        private bool _IsReferenceIDNotEmpty;
        private string _ReferenceID;
        private string _TransactionStatusDisplay;
        private string _InstructionProcessingStatus;
        private string _InstructionStatusColor;
        private string _TransactionSStatusColor;

        /// <summary>
        /// Sets the header text from resources and points EntryTappedCommand at ProcessKeyTapped,
        /// which receives the control name passed as the command parameter.
        /// </summary>
        public PayrollViewViewModel()
        {
            HeaderText = LorvaVel.Shared.Resources.DraraRiaResx.label_payroll;
            EntryTappedCommand = new Command<string>(ProcessKeyTapped);
        }

        /// <summary>
        /// Null or empty names are ignored; any other name looks up the FrequencyPopup control on
        /// ContentPage, so ContentPage must be set before the command runs.
        /// </summary>
        private async void ProcessKeyTapped(string k)
        {
            if (!string.IsNullOrEmpty(k))
            {
                var popup = this.ContentPage.FindByName<LorvaVel.Corporate.Views.UserControls.PopupDropDown>("FrequencyPopup");
            }
        }
    }
}
