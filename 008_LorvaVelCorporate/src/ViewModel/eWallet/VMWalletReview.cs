/*
 * Holds the bindable state of a wallet transfer review screen, with account, wallet, amount, fee,
 * exchange-rate and merchant details, and visibility flags that a view binds to. Each settable
 * property stores its value in a backing field and raises a change notification under its own name
 * through the base view model, so bound controls refresh. The constructor sets the header text and
 * the navigation bar colours. Most values are plain strings the caller fills in, already formatted
 * for display. Only DisplayExchangeRate and DisplayFee build their text here.
 */
using MauiControl = Microsoft.Maui.Controls;
using LorvaVel.Corporate.Models;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;

namespace LorvaVel.Corporate.ViewModel.eWallet
{
    #region FT WALLET

    /// <summary>
    /// Every notifying setter passes the property name as a string literal, not nameof, so renaming
    /// a property means changing its string too. If the two differ, bindings to the new name stop
    /// refreshing.
    /// </summary>
    public class VMWalletReview : ViewModelBase
    {
        #region Variables
        
        double _exchangeRate;
        private string _lowprioritycurr = string.Empty;
        private string _highprioritycurr = string.Empty;
        /// <summary>
        /// Created eagerly, so PaymentConfirmationModel is non-null until someone assigns null.
        /// ReviewDataModel and PaymentMap stay null until they are set.
        /// </summary>
        private VMPaymentConfirmation _paymentConfirmationModel = new VMPaymentConfirmation();
        private string _Receiver = string.Empty;
        private ReviewDataModel _reviewDataModel;
        private BFDictionary<string, string> _paymentMap;
        /// <summary>
        /// Fee holds the numeric fee. DisplayFee is a separate string, and neither one updates the
        /// other.
        /// </summary>
        private double _fee;
        private string _DisplayFee;
        private string _currency = string.Empty;
        private string _sourceAccountNumber = string.Empty;
        private string _walletProvider = string.Empty;
        private string _walletBeneficiaryName = string.Empty;
        private string _walletID = string.Empty;
        private string _notes = string.Empty;
        private string _amount = string.Empty;
        private string _DisplayAmount = string.Empty;
        private bool _isShowRate;
        private bool _IsTransferFeeVisible;
        private bool _IsFeeRateBoxVisible;
        private bool _IsInvoiceWithAmountCurrency;
        private string _merchantId = string.Empty;
        private string _merchantName = string.Empty;
        private string _merchantCategory = string.Empty;
        private string _merchantCode = string.Empty;
        private string _merchantPrefix = string.Empty;
        /// <summary>
        /// Starts from an empty string through ImageSource's implicit conversion from string.
        /// </summary>
        private MauiControl.ImageSource _merchantImage = string.Empty;
        private string _merchantNameDisplay = string.Empty;
        private string _merchantFieldName = string.Empty;
                        
        #endregion

        #region Properties
        /// <summary>
        /// Auto-property with no change notification. It defaults to true, and changing it after
        /// the view has bound won't refresh the view.
        /// </summary>
        public bool DestinationAccountNumberToShow { get; set; } = true;
        public VMWalletReview()
        {
            // The header comes from the localized resources, so it follows the current UI culture.
            HeaderText = DraraRiaResx.label_review;
            // The navigation colours are hex colour strings: a dark blue background and circle
            // with white outline and text.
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

        /// <summary>
        /// Only "ExchangeRate" is raised here. DisplayExchangeRate derives from the same field but
        /// raises no notification of its own, so a view sees its new text only when the binding is
        /// evaluated again.
        /// </summary>
        public double ExchangeRate
        {
            get { return _exchangeRate; }
            set
            {
                _exchangeRate = value;
                OnPropertyChanged("ExchangeRate");

            }
        }

        public VMPaymentConfirmation PaymentConfirmationModel
        {
            get { return _paymentConfirmationModel; }
            set 
            { 
                _paymentConfirmationModel = value;
                OnPropertyChanged("PaymentConfirmationModel");
            }
        }
        public ReviewDataModel ReviewDataModel
        {
            get { return _reviewDataModel; }
            set
            {
                _reviewDataModel = value;
                OnPropertyChanged("ReviewDataModel");
            }
        }
        public BFDictionary<string, string> PaymentMap
        {
            get { return _paymentMap; }
            set
            {
                _paymentMap = value;
                OnPropertyChanged("PaymentMap");
            }
        }

        public string Receiver
        {
            get { return _Receiver; }
            set
            {
                _Receiver = value;
                OnPropertyChanged("Receiver");
            }
        }

        /// <summary>
        /// Joins the localized rate label and a space to the rate, with group separators and at
        /// most two decimals. For example, 15234.567 gives "&lt;label&gt; 15,234.57", and 0 gives
        /// "&lt;label&gt; 0". The separators follow the current culture.
        /// </summary>
        public string DisplayExchangeRate
        {
            get
            {
                return DraraRiaResx.label_rate + " " + string.Format("{0:#,##0.##}",_exchangeRate);
            }
        }

        public double Fee
        {
            get { return _fee; }
            set
            {
                _fee = value;
                OnPropertyChanged("Fee");
            }
        }

        /// <summary>
        /// Before the first assignment this returns null, because the backing field has no
        /// initializer.
        /// </summary>
        public string DisplayFee
        {
            get
            {
                return _DisplayFee;
            }
            set
            {
                // The setter stores the fee label, a space and the given text, so assigning "5.00
                // USD" stores "<fee label> 5.00 USD". Reading the value and assigning it back adds
                // the label a second time.
                _DisplayFee = DraraRiaResx.payment_confirmation_label_fee + " " + value;
                OnPropertyChanged("DisplayFee");
            }
        }

        public string Currency
        {
            get { return _currency; }
            set
            {
                _currency = value;
                OnPropertyChanged("Currency");
            }
        }
        
        public string SourceAccountNumber
        {
            get { return _sourceAccountNumber; }
            set
            {
                _sourceAccountNumber = value;
                OnPropertyChanged("SourceAccountNumber");
            }
        }

        public string WalletProvider
        {
            get { return _walletProvider; }
            set
            {
                _walletProvider = value;
                OnPropertyChanged("WalletProvider");
            }
        }

        public string WalletBeneficiaryName
        {
            get { return _walletBeneficiaryName; }
            set
            {
                _walletBeneficiaryName = value;
                OnPropertyChanged("WalletBeneficiaryName");
            }
        }

        public string WalletID
        {
            get { return _walletID; }
            set
            {
                _walletID = value;
                OnPropertyChanged("WalletID");
            }
        }

        public string Notes
        {
            get { return _notes; }
            set
            {
                _notes = value;
                OnPropertyChanged("Notes");
            }
        }

        /// <summary>
        /// Raw amount text as supplied. DisplayAmount is set separately and doesn't derive from it.
        /// </summary>
        public string Amount
        {
            get { return _amount; }
            set
            {
                _amount = value;
                OnPropertyChanged("Amount");
            }
        }

        public string DisplayAmount
        {
            get { return _DisplayAmount; }
            set
            {
                _DisplayAmount = value;
                OnPropertyChanged("DisplayAmount");
            }
        }
        /// <summary>
        /// The lower-case name is used exactly as the notification string, so XAML bindings must
        /// use "isShowRate" too.
        /// </summary>
        public bool isShowRate
        {
            get { return _isShowRate; }
            set
            {
                _isShowRate = value;
                OnPropertyChanged("isShowRate");
            }
        }

        /// <summary>
        /// IsTransferFeeVisible, IsFeeRateBoxVisible and IsInvoiceWithAmountCurrency are plain
        /// flags. Nothing in this class sets them from Fee, ExchangeRate or Currency, so the caller
        /// has to keep them consistent.
        /// </summary>
        public bool IsTransferFeeVisible
        {
            get { return _IsTransferFeeVisible; }
            set
            {
                _IsTransferFeeVisible = value;
                OnPropertyChanged("IsTransferFeeVisible");
            }
        }

        public bool IsFeeRateBoxVisible
        {
            get { return _IsFeeRateBoxVisible; }
            set
            {
                _IsFeeRateBoxVisible = value;
                OnPropertyChanged("IsFeeRateBoxVisible");
            }
        }

        public bool IsInvoiceWithAmountCurrency
        {
            get { return _IsInvoiceWithAmountCurrency; }
            set
            {
                _IsInvoiceWithAmountCurrency = value;
                OnPropertyChanged("IsInvoiceWithAmountCurrency");
            }
        }

        /// <summary>
        /// The merchant fields below are independent strings that the caller fills in. None of them
        /// is derived from another, including MerchantNameDisplay from MerchantName.
        /// </summary>
        public string MerchantId
        {
            get { return _merchantId; }
            set
            {
                _merchantId = value;
                OnPropertyChanged("MerchantId");
            }
        }

        public string MerchantName
        {
            get { return _merchantName; }
            set
            {
                _merchantName = value;
                OnPropertyChanged("MerchantName");
            }
        }

        public string MerchantCategory
        {
            get { return _merchantCategory; }
            set
            {
                _merchantCategory = value;
                OnPropertyChanged("MerchantCategory");
            }
        }

        public string MerchantCode
        {
            get { return _merchantCode; }
            set
            {
                _merchantCode = value;
                OnPropertyChanged("MerchantCode");
            }
        }

        public string MerchantPrefix
        {
            get { return _merchantPrefix; }
            set
            {
                _merchantPrefix = value;
                OnPropertyChanged("MerchantPrefix");
            }
        }

        /// <summary>
        /// Accepts any ImageSource. Assigning a string here also goes through the implicit
        /// conversion.
        /// </summary>
        public MauiControl.ImageSource MerchantImage
        {
            get { return _merchantImage; }
            set
            {
                _merchantImage = value;
                OnPropertyChanged("MerchantImage");
            }
        }

        public string MerchantNameDisplay
        {
            get { return _merchantNameDisplay; }
            set
            {
                _merchantNameDisplay = value;
                OnPropertyChanged("MerchantNameDisplay");
            }
        }

        public string MerchantFieldName
        {
            get { return _merchantFieldName; }
            set
            {
                _merchantFieldName = value;
                OnPropertyChanged("MerchantFieldName");
            }
        }

        /// <summary>
        /// Auto-property with no change notification, false by default. It has to be set before the
        /// view reads it.
        /// </summary>
        public bool IsFromQRScan { get; set; }

        #endregion
    }

    #endregion
}
