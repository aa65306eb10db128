/*
 * Holds the values shown on the review screen of an international transfer as bindable properties.
 * Each setter stores its value and raises a change event under the property's own name through
 * ViewModelBase, so a bound view refreshes that field. The constructor sets only the header title
 * and the navigation colors. Everything else is filled in by whoever creates the view model.
 * DisplayExchangeRate and DisplayFee are read-only and build their text on each read from the
 * rate, fee and currency fields, so those fields must be set before the view reads them.
 */
namespace LorvaVel.Corporate.ViewModel.Transfer.TransferOversea
{
    using static LorvaVel.Shared.AppUtility;
    using Shared.Resources;
    using System;
    using Shared;
    using Models;
    using Shared.Models;
    /// <summary>
    /// A plain state holder with no commands or methods, and no setter checks or converts its
    /// input.
    /// </summary>
    public class InternationalTransferReviewViewModel : ViewModelBase
    {
        /// <summary>The supporting documents sent with the instruction, listed on the review.</summary>
        public IList<BFDictionary<string, string>> UploadedFileList { get; set; }


        /// <summary>
        /// Kept as text like the other string fields, and these start empty so a bound label shows
        /// nothing rather than null until a value is set.
        /// </summary>
        private string _lowprioritycurr = string.Empty;
        private string _highprioritycurr = string.Empty;
        /// <summary>
        /// Starts as "0.00", so before a rate is assigned DisplayExchangeRate reads as the rate
        /// label followed by " 0.00".
        /// </summary>
        private string _exchangeRate = "0.00";
       
        private string _currency = string.Empty;
        private string _sourceAccountNumber = string.Empty;
        private string _destinationAccountNumber = string.Empty;
        private string _notes = string.Empty;
        private string _amount = string.Empty;
        private string _Receiver = string.Empty;
        private VMPaymentConfirmation _detail;
        private ReviewDataModel _ReviewDataModel;
        private string _DisplayAmount = string.Empty;
        private string _DisplayRate = string.Empty;
        private bool _isFromFavorite;
        private bool _isShowRate = false;
        /// <summary>
        /// Unlike the string fields above, these four start as null. DisplayFee passes _fee to the
        /// formatter as is, so an unset fee reaches it as null.
        /// </summary>
        private string _transferType;
        private string _fee;
        private  BFDictionary<string, string> _paymentMap ;
        private string _status;

        public string LowPriorityCurr
        {
            get
            {
                return _lowprioritycurr;
            }
            set
            {
                _lowprioritycurr = value;
                // The literal must match the property name exactly for bindings to LowPriorityCurr
                // to refresh, and the same holds for every setter in this class.
                OnPropertyChanged("LowPriorityCurr");
            }
        }
        public string HighPriorityCurr
        {
            get
            {
                return _highprioritycurr;
            }
            set
            {
                _highprioritycurr = value;
                OnPropertyChanged("HighPriorityCurr");
            }
        }
        public string ExchangeRate
        {
            get
            {
                return this._exchangeRate;
            }
            set
            {
                this._exchangeRate = value;
                OnPropertyChanged("ExchangeRate");
            }
        }
        /// <summary>
        /// Sets the header from the localized review label and the navigation bar colors as hex
        /// strings. No transfer data is loaded here.
        /// </summary>
        public InternationalTransferReviewViewModel()
        {
            HeaderText = DraraRiaResx.label_review;
            NavigationBackgroundColor = "#0a3b7d";
            this.NavigationCircleBackgroundColor = "#0a3b7d";
            this.NavigationCircleOutlineColor = "#FFFFFF";
            this.NavigationTextColor = "#FFFFFF";
        }
        public VMPaymentConfirmation detail
        {
            get { return this._detail; }
            // The change is raised under the lowercase name "detail", matching the property as
            // declared.
            set { this._detail = value; OnPropertyChanged("detail"); }

        }
        public ReviewDataModel ReviewDataModel
        {
            get { return this._ReviewDataModel; }
            set { this._ReviewDataModel = value; OnPropertyChanged("ReviewDataModel"); }

        }
        /// <summary>
        /// Built on each read from the rate label, a space and the raw rate text. With ExchangeRate
        /// set to "1.25" it returns the label followed by " 1.25". Setting ExchangeRate raises a
        /// change only under the name ExchangeRate.
        /// </summary>
        public string DisplayExchangeRate
        {
            get
            {
                return DraraRiaResx.label_rate + " " + this._exchangeRate;
                }
            
        }
        public string Currency
        {
            get { return this._currency; }
            set {
                _currency = value;
               OnPropertyChanged("Currency");
            }
         
        }
        public string SourceAccountNumber
        {
            get {
                return _sourceAccountNumber;
            }
            set {
                _sourceAccountNumber = value;
                OnPropertyChanged("SourceAccountNumber"); 
        }
        }
        public string DestinationAccountNumber
        {
            get
            {
                return _destinationAccountNumber;
            }
            set
            {
                _destinationAccountNumber = value;
                OnPropertyChanged("DestinationAccountNumber");
            }
        }
        public string Notes
        {
            get
            {
                return _notes;
            }
            set
            {
                _notes = value;
                OnPropertyChanged("Notes");
            }
        }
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
        public string Receiver
        {
            get
            {
                return _Receiver;
            }
            set
            {
                _Receiver = value;
                OnPropertyChanged("Receiver");
            }
        }
        /// <summary>
        /// Only stored and announced. Nothing in this class reads it to decide anything.
        /// </summary>
        public bool isShowRate
        {
            get
            {
                return _isShowRate;
            }
            set
            {
                _isShowRate = value;
                OnPropertyChanged("isShowRate");
            }
        }
        /// <summary>
        /// Also only stored and announced, with no branching on it here.
        /// </summary>
        public bool isFromFavorite
        {
            get
            {
                return _isFromFavorite;
            }
            set
            {
                _isFromFavorite = value;
                OnPropertyChanged("isFromFavorite");
            }
        }
        /// <summary>
        /// Holds the reference it is given. Later edits to that dictionary do not pass through this
        /// setter, so only assigning a new dictionary raises the change here.
        /// </summary>
        public BFDictionary<string, string> PaymentMap
        {
            get
            {
                return this._paymentMap;
            }
            set
            {
                this._paymentMap = value;
                OnPropertyChanged("PaymentMap");
            }
        }
        public string Status
        {
            get
            {
                return this._status;
            }
            set
            {
                this._status = value;
                OnPropertyChanged("Status");
            }
        }
        public String TransferType
        {
            get
            {
                return this._transferType;
            }
            set
            {
                this._transferType = value;
                OnPropertyChanged("TransferType");
            }
        }
        /// <summary>
        /// Built on each read as the transfer fee label, a space, and _fee formatted for _currency
        /// by ConvertAmountToCurrencyWithRoundOff. The fee text is passed unchanged, with no blank
        /// or null check before the call.
        /// </summary>
        public String DisplayFee
        {
            get
            {
                return DraraRiaResx.label_transfer_fee + " "+ LorvaVel.Shared.AppUtility.ConvertAmountToCurrencyWithRoundOff(_fee, _currency, false, true);
                
            }
        }
        public String Fee
        {
            get
            {
                return this._fee;
            }
            set
            {
                this._fee = value;
                OnPropertyChanged("Fee");
            }
        }
        /// <summary>
        /// Stored as given. Nothing here derives it from Amount, so callers set the two separately.
        /// </summary>
        public String DisplayAmount
        {
            get
            {
                return this._DisplayAmount;
            }
            set
            {
                this._DisplayAmount = value;
                OnPropertyChanged("DisplayAmount");
            }
        }
        /// <summary>
        /// Caller-supplied and independent of DisplayExchangeRate, which is computed from
        /// ExchangeRate instead.
        /// </summary>
        public String DisplayRate
        {
            get
            {
                return this._DisplayRate;
            }
            set
            {
                this._DisplayRate = value;
                OnPropertyChanged("DisplayRate");
            }
        }
    }
}
