using LorvaVel.Corporate.Models;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;
using System.Globalization;

namespace LorvaVel.Corporate.ViewModel.Transfer
{
	/// <summary>
	/// Review-screen state for a transfer between the user's own accounts. Setters store the value
	/// and raise a change notice through nameof, so a renamed property keeps its notice name in
	/// step.
	/// </summary>
	public class BetweenYourAccountReviewViewModel : ViewModelBase
	{
		#region Private Fields
		/// <summary>
		/// Declared as a plain Dictionary here, whereas the other review model uses BFDictionary,
		/// so a map cannot be assigned between them without conversion.
		/// </summary>
		private Dictionary<string, string> _paymentMap;
		private ReviewDataModel _reviewDataModel;
		private bool _isShowRate;
		private string _fee;
		private string _lowprioritycurr = string.Empty;
        private string _highprioritycurr = string.Empty;
        private string _OTPId = string.Empty;
        /// <summary>
        /// These fields start as empty strings, so a view bound before assignment shows blanks
        /// rather than null.
        /// </summary>
        private string _sourceAccountNumber = string.Empty;
		private string _ToAccountNumber = string.Empty;
        private string _notes = string.Empty;
        private string _amount = string.Empty;
        private string _type = string.Empty;
        /// <summary>
        /// The rate is kept as text and starts at "0.00", so a view bound to it shows a zero rate
        /// until a real value is set.
        /// </summary>
        private string _exchangeRate = "0.00";
        private string _DisplayAmount = string.Empty;
        private string _DisplayRate = string.Empty;
        private string _currency = string.Empty;
		#endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="BetweenYourAccountReviewViewModel"/> class.
		/// </summary>
		public BetweenYourAccountReviewViewModel()
		{
			this.HeaderText =BankFlexResx.label_review;
		}

		public string LowPriorityCurr
		{
			get { return _lowprioritycurr; }
			set
			{
				_lowprioritycurr = value;
				OnPropertyChanged(nameof(LowPriorityCurr));
			}
		}
        public string HighPriorityCurr
        {
            get { return _highprioritycurr; }
            set
            {
                _highprioritycurr = value;
                OnPropertyChanged(nameof(HighPriorityCurr));
            }
        }

        /// <summary>
        /// Gets or sets the payment map.
        /// </summary>
        /// <value>The payment map.</value>
        public Dictionary<string, string> PaymentMap
        {
            get { return _paymentMap; }
            set
            {
                _paymentMap = value;
                OnPropertyChanged(nameof(PaymentMap));
            }
        }
        public ReviewDataModel ReviewDataModel
        {
            get { return _reviewDataModel; }
            set
            {
                _reviewDataModel = value;
                // Raises its own change notice, unlike the public field of the same name in the
                // other review model.
                OnPropertyChanged(nameof(ReviewDataModel));
            }
        }

        /// <summary>
        /// Gets or sets the OTP id.
        /// </summary>
        /// <value>The OTP id.</value>
        public string OTPId
        {
            get { return _OTPId; }
            set
            {
                _OTPId = value;
                OnPropertyChanged(nameof(OTPId));
            }
        }
        /// <summary>
        /// Gets or sets the source account number.
        /// </summary>
        /// <value>The source account number.</value>
        public string SourceAccountNumber
        {
            get { return _sourceAccountNumber; }
            set
            {
                _sourceAccountNumber = value;
                OnPropertyChanged(nameof(SourceAccountNumber));
            }
        }
        /// <summary>
        /// Gets or sets the destination account number.
        /// </summary>
        /// <value>The destination account number.</value>
        public string ToAccountNumber
        {
            get { return _ToAccountNumber; }
            set
            {
                _ToAccountNumber = value;
                OnPropertyChanged(nameof(ToAccountNumber));
            }
        }
        /// <summary>
        /// Gets or sets the note.
        /// </summary>
        /// <value>The note.</value>
        public string Note
        {
            get { return _notes; }
            set
            {
                _notes = value;
                OnPropertyChanged(nameof(Note));
            }
        }
        /// <summary>
        /// Gets or sets the amount.
        /// </summary>
        /// <value>The amount.</value>
        public string Amount
        {
            get { return _amount; }
            set
            {
                _amount = value;
                OnPropertyChanged(nameof(Amount));
            }
        }
        public string Type
        {
            get { return _type; }
            set
            {
                _type = value;
                OnPropertyChanged(nameof(Type));
            }
        }
        /// <summary>
        /// Gets or sets the exchange rate.
        /// </summary>
        /// <value>The exchange rate.</value>
        public string ExchangeRate
        {
            get { return _exchangeRate; }
            set
            {
                _exchangeRate = value;
                OnPropertyChanged(nameof(ExchangeRate));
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
        public string DisplayRate
        {
            get { return _DisplayRate; }
            set
            {
                _DisplayRate = value;
                OnPropertyChanged(nameof(DisplayRate));
            }
        }
        /// <summary>
        /// Gets or sets the is show rate.
        /// </summary>
        /// <value>The is show rate.</value>
        public bool isShowRate
        {
            get { return _isShowRate; }
            set
            {
                _isShowRate = value;
                OnPropertyChanged(nameof(isShowRate));
            }
        }
        /// <summary>
        /// Like the other review model, this is computed on read and raises no change notice of its
        /// own; a change to Fee or Currency reaches the view only when the property is read again.
        /// </summary>
        public string DisplayFee
        {
            // Reads the fee with _fee.ToString; it starts as null, unlike the other string fields,
            // so a null Fee is read as an empty string. Unlike the
            // other review model, no space is inserted between the label and the amount.
            get { return BankFlexResx.label_transfer_fee + AppUtility.ConvertAmountToCurrencySpecific((_fee ?? string.Empty).ToString(CultureInfo.InvariantCulture), _currency); }
		}
        /// <summary>
        /// Gets or sets the fee.
        /// </summary>
        /// <value>The fee.</value>
        public string Fee
        {
            get { return _fee; }
            set
            {
                _fee = value;
                OnPropertyChanged(nameof(Fee));
            }
        }
        public string Currency
        {
            get { return _currency; }
            set
            {
                _currency = value;
                OnPropertyChanged(nameof(Currency));
            }
        }

    }
}
