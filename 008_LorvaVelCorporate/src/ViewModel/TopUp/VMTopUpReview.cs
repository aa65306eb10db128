/*
 * Carries the values shown on the top-up review screen: source account, destination, provider,
 * amounts, currency, fee and exchange rate, plus the nested review and payment-confirmation
 * models. Almost every property is a plain store that raises change notification under its own
 * name when set. DisplayFee and DisplayExchangeRate are different: they are computed from the
 * stored fee, currency and rate each time they are read. The constructor fixes the header and
 * navigation colours. Nothing in the class calculates or validates amounts, so callers must fill
 * in every value.
 */
using LorvaVel.Corporate.CustomControl;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.Views;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;
using CommunityToolkit.Maui.Views;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using System.Globalization;

namespace LorvaVel.Corporate.ViewModel.TopUp
{
    public class VMTopUpReview : ViewModelBase
    {
        /// <summary>
        /// LowPriorityCurr and HighPriorityCurr start as empty strings, unlike the exchange rate
        /// and fee, which start as null.
        /// </summary>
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

        public string ExchangeRate
        {
            get { return _exchangeRate; }
            set
            {
                _exchangeRate = value;
                OnPropertyChanged(nameof(ExchangeRate));
            }
        }

        /// <summary>
        /// Both nested models are null until assigned. Each setter replaces the reference and
        /// raises notification under its own name.
        /// </summary>
        public ReviewDataModel ReviewDataModel
        {
            get { return _reviewDataModel; }
            set
            {
                _reviewDataModel = value;
                OnPropertyChanged(nameof(ReviewDataModel));
            }
        }

        public VMPaymentConfirmation PaymentConfirmationModel
        {
            get { return _paymentConfirmationModel; }
            set
            {
                _paymentConfirmationModel = value;
                OnPropertyChanged(nameof(PaymentConfirmationModel));
            }
        }

        /// <summary>
        /// IsCrossCurrency and IsShowRate are independent flags; setting one does not change the
        /// other.
        /// </summary>
        public bool IsCrossCurrency
        {
            get { return _IsCrossCurrency; }
            set
            {
                _IsCrossCurrency = value;
                OnPropertyChanged(nameof(IsCrossCurrency));
            }
        }

        public bool IsShowRate
        {
            get { return _IsShowRate; }
            set
            {
                _IsShowRate = value;
                OnPropertyChanged(nameof(IsShowRate));
            }
        }

        public string ServiceName
        {
            get { return _serviceName; }
            set
            {
                _serviceName = value;
                OnPropertyChanged(nameof(ServiceName));
            }
        }

        public string Currency
        {
            get { return _Currency; }
            set
            {
                _Currency = value;
                OnPropertyChanged(nameof(Currency));
            }
        }

        /// <summary>
        /// Joins the localized fee label, a space, and the fee formatted by
        /// AppUtility.ConvertAmountToCurrencySpecific using the current Currency.
        /// String.ToString(IFormatProvider) returns the string unchanged, so the fee text is passed
        /// through as stored. No notification is ever raised for DisplayFee: its text is built at
        /// each read, and setting Fee or Currency notifies only those two names.
        /// </summary>
        public string DisplayFee
        {
            get { return DraraRiaResx.label_transfer_fee + " " + AppUtility.ConvertAmountToCurrencySpecific(_fee.ToString(CultureInfo.InvariantCulture), _Currency, true); }
        }

        public string Fee
        {
            get { return _fee; }
            set
            {
                _fee = value;
                OnPropertyChanged(nameof(Fee));
            }
        }

        /// <summary>
        /// Joins the localized rate label and the stored rate with a space. When _exchangeRate is
        /// null the result is the label followed by a space, because string concatenation treats
        /// null as empty.
        /// </summary>
        public string DisplayExchangeRate
        {
            get { return DraraRiaResx.label_rate + " " + _exchangeRate; }
        }

        public string EquivalentAmount
        {
            get { return _equivalentamount; }
            set
            {
                _equivalentamount = value;
                OnPropertyChanged(nameof(EquivalentAmount));
            }
        }

        public string TransferFeeAmount
        {
            get { return _transferfeeamount; }
            set
            {
                _transferfeeamount = value;
                OnPropertyChanged(nameof(TransferFeeAmount));
            }
        }

        public string FromAccountNumber
        {
            get { return _FromAccountNumber; }
            set
            {
                _FromAccountNumber = value;
                OnPropertyChanged(nameof(FromAccountNumber));
            }
        }

        public string To
        {
            get { return _To; }
            set
            {
                _To = value;
                OnPropertyChanged(nameof(To));
            }
        }

        public string DisplayAmount
        {
            get { return _displayAmount; }
            set
            {
                _displayAmount = value;
                OnPropertyChanged(nameof(DisplayAmount));
            }
        }

        public string Provider
        {
            get { return _Provider; }
            set
            {
                _Provider = value;
                OnPropertyChanged(nameof(Provider));
            }
        }

        public string Amount
        {
            get { return _amount; }
            set
            {
                _amount = value;
                OnPropertyChanged(nameof(Amount));
            }
        }

        public string TopAmount
        {
            get { return _topAmount; }
            set
            {
                _topAmount = value;
                OnPropertyChanged(nameof(TopAmount));
            }
        }

        public string TransferCurrency
        {
            get { return _transferCurrency; }
            set
            {
                _transferCurrency = value;
                OnPropertyChanged(nameof(TransferCurrency));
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
        /// Bindings must use the name MecahantID exactly as written; it is backed by _merchantID.
        /// </summary>
        public string MecahantID
        {
            get { return _merchantID; }
            set
            {
                _merchantID = value;
                OnPropertyChanged(nameof(MecahantID));
            }
        }
        /// <summary>
        /// TopUpImage starts as null, unlike most of the other string fields here, which start
        /// empty.
        /// </summary>
        public string TopUpImage
        {
            get { return _TopupImage; }
            set
            {
                _TopupImage = value;
                OnPropertyChanged(nameof(TopUpImage));
            }
        }
        private string _exchangeRate;
        private ReviewDataModel _reviewDataModel;
        private VMPaymentConfirmation _paymentConfirmationModel;
        private bool _IsCrossCurrency;
        private bool _IsShowRate;
        private string _lowprioritycurr = string.Empty;
        private string _highprioritycurr = string.Empty;
        private string _fee;
        /// <summary>
        /// This is a public field rather than a property, so changes to it or to its contents raise
        /// no notification from this class.
        /// </summary>
        public BFDictionary<string, string> accountBundle = new BFDictionary<string, string>();
        private string _serviceName = string.Empty;
        private string _Currency = string.Empty;
        private string _displayAmount;
        private string _equivalentamount = string.Empty;
        private string _transferfeeamount = string.Empty;
        private string _FromAccountNumber = string.Empty;
        private string _To = string.Empty;
        private string _Provider = string.Empty;
        private string _amount = string.Empty;
        private string _topAmount = string.Empty;
        private string _transferCurrency = string.Empty;
        private string _DisplayRate = string.Empty;
        private string _merchantID = string.Empty;
        private string _TopupImage;

        /// <summary>
        /// Sets the header to the localized review label. The navigation bar and circle background
        /// share one hex colour, and the outline and text are white.
        /// </summary>
        public VMTopUpReview()
        {
            HeaderText = DraraRiaResx.label_review;
            NavigationBackgroundColor = "#0a3b7d";
            NavigationCircleBackgroundColor = "#0a3b7d";
            NavigationCircleOutlineColor = "#FFFFFF";
            NavigationTextColor = "#FFFFFF";
        }

    }
}
