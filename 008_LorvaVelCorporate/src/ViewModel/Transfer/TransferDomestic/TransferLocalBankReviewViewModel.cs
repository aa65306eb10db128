/*
 * Holds what the review step of a local bank transfer shows before confirmation: source and
 * destination accounts, amount, currency, rate, fee, status and the uploaded supporting files. The
 * constructor sets the header text and a fixed set of navigation colours. Most properties store a
 * value and call OnPropertyChanged under their own name. DisplayExchangeRate and DisplayFee have
 * no backing field: each builds its text on every read from a resource label and the current rate,
 * fee and currency fields.
 */
using System.Collections.Generic;
using LorvaVel.Shared;
using LorvaVel.Shared.Resources;
using LorvaVel.Shared.Models;
using LorvaVel.Corporate.Models;

namespace LorvaVel.Corporate.ViewModel.Transfer.TransferDomestic
{
    /// <summary>
    /// local bank transfer confirmation view model
    /// </summary>
    public class TransferLocalBankReviewViewModel : ViewModelBase
    {
        /// <summary>The supporting documents sent with the instruction, listed on the review.</summary>
        public IList<BFDictionary<string, string>> UploadedFileList { get; set; }
        /// <summary>The bytes of the form's picture the review shows behind its panel.</summary>
        public byte[] dimgBAr { get; set; }



        #region property binding & local variable declaration
        /// <summary>
        /// Starts null and is exposed through detail; the property name is lowercase, so bindings
        /// must use "detail".
        /// </summary>
        VMPaymentConfirmation _detail;
        string _lowprioritycurr = string.Empty;
        string _highprioritycurr = string.Empty;
        ReviewDataModel _ReviewDataModel;
        /// <summary>
        /// The rate starts as "0.00" rather than empty, so DisplayExchangeRate shows the rate label
        /// followed by " 0.00" until a rate is assigned.
        /// </summary>
        string _exchangeRate = "0.00";
        string _currency = string.Empty;
        string _sourceAccountNumber = string.Empty;
        string _destinationAccountNumber = string.Empty;
        string _notes = string.Empty;
        string _amount = string.Empty;
        string _Receiver = string.Empty;
        bool _isShowRate;
        bool _isFromFavorite;
        string _DisplayAmount = string.Empty;
        string _DisplayRate = string.Empty;
        Dictionary<string, string> _paymentMap;
        string _status;
        /// <summary>
        /// _fee and _status have no initializer, so Fee and Status read null until set, while the
        /// other strings start empty.
        /// </summary>
        string _fee;
        #endregion

        /// <summary>
        /// local load payment review view model constructor
        /// </summary>
        public TransferLocalBankReviewViewModel()
        {
            HeaderText = BankFlexResx.label_review;
            // Colours are fixed hexadecimal strings applied in the constructor, so every instance
            // starts with the same navigation look until a caller changes them.
            NavigationBackgroundColor = "#0a3b7d";
            NavigationCircleBackgroundColor = "#0a3b7d";
            NavigationCircleOutlineColor = "#FFFFFF";
            NavigationTextColor = "#FFFFFF";
        }

        /// <summary>
        /// LowPriorityCurr
        /// </summary>
        public string LowPriorityCurr
        {
            get
            {
                return this._lowprioritycurr;
            }
            set
            {
                this._lowprioritycurr = value;
                this.OnPropertyChanged("LowPriorityCurr");
            }
        }

        /// <summary>
        /// HighPriorityCurr
        /// </summary>
        public string HighPriorityCurr
        {
            get
            {
                return this._highprioritycurr;
            }
            set
            {
                this._highprioritycurr = value;
                this.OnPropertyChanged("HighPriorityCurr");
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
                // Only "ExchangeRate" is notified; DisplayExchangeRate reads this field but gets
                // no notification of its own, so a view bound to it does not refresh after the
                // rate changes.
                this.OnPropertyChanged("ExchangeRate");
            }
        }

        /// <summary>
        /// payment confirmation detail
        /// </summary>
        public VMPaymentConfirmation detail
        {
            get
            {
                return this._detail;
            }
            set
            {
                this._detail = value;
                this.OnPropertyChanged("detail");
            }
        }

        /// <summary>
        /// Review Data Model
        /// </summary>
        public ReviewDataModel ReviewDataModel
        {
            get
            {
                return this._ReviewDataModel;
            }
            set
            {
                this._ReviewDataModel = value;
                this.OnPropertyChanged("ReviewDataModel");
            }
        }
        /// <summary>
        /// DisplayExchangeRate
        /// </summary>

        public string DisplayExchangeRate
        {
            // Rebuilt on every read; with a rate of "1.25" it returns the rate label, a space,
            // then "1.25".
            get { return BankFlexResx.label_rate + " " + _exchangeRate; }
        }

        /// <summary>
        /// Currency
        /// </summary>
        public string Currency
        {
            get { return this._currency; }
            set
            {
                // The currency is also read by DisplayFee, but that property gets no notification
                // when the currency changes.
                this._currency = value;
                this.OnPropertyChanged("Currency");
            }
        }

        /// <summary>
        /// Source Account no
        /// </summary>
        public string SourceAccountNumber
        {
            get { return this._sourceAccountNumber; }
            set
            {
                this._sourceAccountNumber = value;
                this.OnPropertyChanged("SourceAccountNumber");
            }
        }

        /// <summary>
        /// Destination Account number
        /// </summary>
        public string DestinationAccountNumber
        {
            get { return this._destinationAccountNumber; }
            set
            {
                this._destinationAccountNumber = value;
                this.OnPropertyChanged("DestinationAccountNumber");
            }
        }


        /// <summary>
        /// notes
        /// </summary>
        public string Notes
        {
            get { return this._notes; }
            set
            {
                this._notes = value;
                this.OnPropertyChanged("Notes");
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
                this._amount = value;
                this.OnPropertyChanged("Amount");
            }
        }



        /// <summary>
        /// _Receiver
        /// </summary>
        public string Receiver
        {
            get { return this._Receiver; }
            set
            {
                this._Receiver = value;
                this.OnPropertyChanged("Receiver");
            }
        }

        public bool isShowRate
        {
            // The property name starts lowercase, as does isFromFavorite, and bindings must match
            // that casing.
            get => this._isShowRate;

            set
            {
                this._isShowRate = value;
                this.OnPropertyChanged("isShowRate");
            }
        }
        public bool isFromFavorite
        {
            get => this._isFromFavorite;
            set
            {
                this._isFromFavorite = value;
                this.OnPropertyChanged("isFromFavorite");
            }
        }

        public Dictionary<string, string> PaymentMap
        {
            get => this._paymentMap;
            set
            {
                this._paymentMap = value;
                this.OnPropertyChanged("PaymentMap");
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
                this.OnPropertyChanged("Status");
            }
        }

        public string DisplayFee
        {
            get
            {
                // Formats _fee in _currency on every read and puts the fee label in front; the
                // three flags are passed straight through to AppUtility.
                return BankFlexResx.label_transfer_fee + " " + AppUtility.ConvertAmountToCurrencyWithRoundOff(_fee, _currency, false, true, false);
            }
        }
        public string Fee
        {
            get
            {
                return _fee;
            }
            set
            {
                _fee = value;
                // Notifies only "Fee"; DisplayFee is not notified, so a bound view keeps its old
                // fee text until it re-reads the property.
                OnPropertyChanged("Fee");
            }
        }


        public string DisplayAmount
        {
            get { return _DisplayAmount; }
            set
            {
                // Stored as given and not derived from Amount, unlike DisplayFee and
                // DisplayExchangeRate, which are built from their fields.
                _DisplayAmount = value;
                OnPropertyChanged("DisplayAmount");
            }
        }

        public string DisplayRate
        {
            get { return _DisplayRate; }
            set
            {
                // Independent of ExchangeRate and DisplayExchangeRate; setting one leaves the
                // others unchanged.
                _DisplayRate = value;
                OnPropertyChanged("DisplayRate");
            }
        }

    }
}
