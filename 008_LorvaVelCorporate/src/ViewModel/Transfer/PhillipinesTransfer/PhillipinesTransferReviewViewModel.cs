/*
 * Holds bindable state for a transfer review screen. The constructor fixes the header text and the
 * navigation colours, and outside code fills every other property; most setters raise a change
 * notification so bound views update. The class does no validation or calculation of its own
 * except DisplayFee, which joins a localised label with the fee formatted in the transfer
 * currency. DisplayAmount and DisplayRate arrive already formatted and are not derived from Amount
 * or ExchangeRate.
 */
using LorvaVel.Shared;
using LorvaVel.Shared.Constants;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;

namespace LorvaVel.Corporate.ViewModel.Transfer.PhillipinesTransfer
{
    public class PhillipinesTransferReviewViewModel : ViewModelBase
    {
        private ReviewDataModel _reviewDataModel;
        private double _exchangeRate;
        private bool _isShowRate;
        private string _sourceAccountNumber;
        private string _destinationAccountNumber;
        private string _note;
        private string _amount;
        private string _receiverName;
        private string _fee;
        private string _TransferCurrency;
        private BFDictionary<string, string> _paymentMap;
        private string _status;
        private bool _isFromFavorite;
        private bool _IsTransferFeeVisible;
        private bool _IsFeeRateBoxVisible;
        /// <summary>
        /// Both currency fields start as empty strings rather than null, so a binding that reads
        /// them before they are assigned gets empty text.
        /// </summary>
        private string _lowprioritycurr = string.Empty;
        private string _highprioritycurr = string.Empty;
        /// <summary>
        /// The display strings also start empty and are set only from outside; nothing here
        /// recomputes them when Amount, ExchangeRate or TransferCurrency change.
        /// </summary>
        private string _DisplayAmount = string.Empty;
        private string _DisplayRate = string.Empty;

        /// <summary>
        /// This auto-property defaults to true and raises no notification, so changing it after the
        /// view binds leaves that view unchanged.
        /// </summary>
        public bool DestinationAccountNumberToShow {get;set;} = true;

        /// <summary>
        /// The header uses the localised label, and all four navigation colours are fixed hex
        /// strings handed to ViewModelBase.
        /// </summary>
        public PhillipinesTransferReviewViewModel()
        {
            HeaderText = DraraRiaResx.label_PhillipinesTransfer;
            NavigationBackgroundColor = "#0a3b7d";
            NavigationCircleBackgroundColor = "#0a3b7d";
            NavigationCircleOutlineColor = "#FFFFFF";
            NavigationTextColor = "#FFFFFF";
        }

        public string LowPriorityCurr
        {
            get { return _lowprioritycurr; }
            set
            {
                _lowprioritycurr = value;
                // These two setters notify with string literals instead of nameof, so renaming
                // either property means updating its literal too, or bindings stop refreshing.
                OnPropertyChanged("LowPriorityCurr");
            }
        }

        public string HighPriorityCurr
        {
            get { return _highprioritycurr; }
            set
            {
                _highprioritycurr = value;
                OnPropertyChanged("HighPriorityCurr");
            }
        }

        public ReviewDataModel ReviewDataModel
        {
            get { return _reviewDataModel; }
            set { _reviewDataModel = value;
                OnPropertyChanged(nameof(ReviewDataModel));
            }
        }
        /// <summary>
        /// ExchangeRate defaults to 0 and is kept separately from DisplayRate, the text the view
        /// shows.
        /// </summary>
        public double ExchangeRate
        {
            get { return _exchangeRate; }
            set { _exchangeRate = value;
                OnPropertyChanged(nameof(ExchangeRate));
            }
        }
        public bool isShowRate
        {
            get { return _isShowRate; }
            set { _isShowRate = value;
                OnPropertyChanged(nameof(isShowRate));
            }
        }
        public string SourceAccountNumber
        {
            get { return _sourceAccountNumber; }
            set { _sourceAccountNumber = value;
                OnPropertyChanged(nameof(SourceAccountNumber));
            }
        }
        public string DestinationAccountNumber
        {
            get { return _destinationAccountNumber; }
            set { _destinationAccountNumber = value;
                OnPropertyChanged(nameof(DestinationAccountNumber));
            }
        }
        public string Note
        {
            get { return _note; }
            set { _note = value;
                OnPropertyChanged(nameof(Note));
            }
        }
        public string Amount
        {
            get { return _amount; }
            set { _amount = value;
                OnPropertyChanged(nameof(Amount));
            }
        }
        public string ReceiverName
        {
            get { return _receiverName; }
            set { _receiverName = value;
                OnPropertyChanged(nameof(ReceiverName));
            }
        }
        public string DisplayAmount
        {
            get { return _DisplayAmount; }
            set
            {
                _DisplayAmount = value;
                OnPropertyChanged(nameof(DisplayAmount));
            }
        }

        /// <summary>
        /// This value is computed on each read by passing _fee and _TransferCurrency to
        /// AppUtility.ConvertAmountToCurrencyWithRoundOff with fixed flags, then joining the label
        /// and the result with one space. Setting Fee or TransferCurrency notifies only under their
        /// own names and never for DisplayFee, so a bound view keeps the text it read at bind time.
        /// </summary>
        public string DisplayFee
        {
            get
            {
                return DraraRiaResx.label_transfer_fee + " " + AppUtility.ConvertAmountToCurrencyWithRoundOff(_fee, _TransferCurrency, false, true, false);
            }
        }
        public string Fee
        {
            get { return _fee; }
            set { _fee = value;
                OnPropertyChanged(nameof(Fee));
            }
        }

        public string DisplayRate
        {
            get { return _DisplayRate; }
            set
            {
                _DisplayRate = value;
                OnPropertyChanged(nameof(DisplayRate));
            }
        }

        public string TransferCurrency
        {
            get { return _TransferCurrency; }
            set { _TransferCurrency = value;
                OnPropertyChanged(nameof(TransferCurrency));
            }
        }
        /// <summary>
        /// Replacing the whole map raises a notification, but changing entries inside the same
        /// BFDictionary instance raises nothing here.
        /// </summary>
        public BFDictionary<string, string> PaymentMap
        {
            get { return _paymentMap; }
            set { _paymentMap = value;
                OnPropertyChanged(nameof(PaymentMap));
            }
        }

        public string Status
        {
            get { return _status; }
            set { _status = value;
                OnPropertyChanged(nameof(Status));
            }
        }

        public bool isFromFavorite
        {
            get { return _isFromFavorite; }
            set { _isFromFavorite = value; 
                OnPropertyChanged(nameof(isFromFavorite));
            }
        }
        /// <summary>
        /// Both visibility flags are set by outside code; nothing in this class ties them to
        /// whether Fee or ExchangeRate hold values.
        /// </summary>
        public bool IsTransferFeeVisible
        {
            get { return _IsTransferFeeVisible; }
            set { _IsTransferFeeVisible = value; OnPropertyChanged(nameof(IsTransferFeeVisible)); }
        }

        public bool IsFeeRateBoxVisible
        {
            get { return _IsFeeRateBoxVisible; }
            set { _IsFeeRateBoxVisible = value; OnPropertyChanged(nameof(IsFeeRateBoxVisible)); }
        }
    }
}
