/*
 * Holds the values shown on a transfer review screen as bindable properties of a view model
 * derived from ViewModelBase. The constructor sets only the header text, taken from a localized
 * resource, and the navigation colors; every other value in this class stays at its field default
 * until a caller assigns it. Most setters store the value and then raise a change notification
 * named by a string literal, while AccountNumber goes through the base class's SetProperty.
 * DisplayExchangeRate and DisplayFee are read-only and build their text on each read from the
 * current rate, fee and currency fields, prefixed with localized labels.
 */
using System.Net.Http.Headers;
using System.Runtime.CompilerServices;
using LorvaVel.Corporate.Models;
using LorvaVel.Shared;
using LorvaVel.Shared.Constants;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;
using CommunityToolkit.Maui.Core.Primitives;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;
using Plugin.Maui.Biometric;
using static Android.Provider.SyncStateContract;

namespace LorvaVel.Corporate.ViewModel.Transfer.BakongTransfer
{
    public class VMBakongTransferReview : ViewModelBase
    {
        /// <summary>
        /// Starts as an empty string, so readers get "" rather than null before a value is
        /// assigned.
        /// </summary>
        private string _accountNumber = string.Empty;
        /// <summary>The destination account shown on the review.</summary>
        public string AccountNumber { get => _accountNumber; set => SetProperty(ref _accountNumber, value); }


        public VMBakongTransferReview()
        {
            // The header text comes from the localized resource class, so it follows the resource
            // culture at the time the view model is constructed.
            HeaderText = DraraRiaResx.label_review;
            // The background and the circle share one color, and the outline and the text share
            // white; each is passed as a hex string for the base class to use.
            NavigationBackgroundColor = "#0a3b7d";
            NavigationCircleBackgroundColor = "#0a3b7d";
            NavigationCircleOutlineColor = "#FFFFFF";
            NavigationTextColor = "#FFFFFF";
        }
        #region Property Declaration
        /// <summary>
        /// No initializer, so detail reads as null until a caller assigns it.
        /// </summary>
        private VMPaymentConfirmation _detail;

        private string _lowprioritycurr = string.Empty;
        private string _highprioritycurr = string.Empty;
        /// <summary>
        /// Starts at "0.00", so DisplayExchangeRate reads as the rate label followed by " 0.00"
        /// before any rate is assigned.
        /// </summary>
        private string _exchangeRate = "0.00";
        /// <summary>
        /// Null until assigned; the getter returns the field as is.
        /// </summary>
        private ReviewDataModel _ReviewDataModel;
        private string _currency = string.Empty;
        private string _destinationAccountName = string.Empty;
        private string _destinationAccountType = string.Empty;
        private string _destinationAccountCurrency = string.Empty;

        private string _destinationBankCode = string.Empty;
        private string _destinationProductCode = string.Empty;
        private string _sourceAccountNumber = string.Empty;
        private string _destinationAccountNumber = string.Empty;
        private string _notes = string.Empty;
        private bool _isShowRate;
        private bool _isFromFavorite;
        /// <summary>
        /// Null until assigned; the getter performs no lazy creation, so a reader must handle a
        /// null map.
        /// </summary>
        private BFDictionary<string, string> _paymentMap;
        /// <summary>
        /// Unlike the string fields above, _status has no initializer and starts as null.
        /// </summary>
        private string _status;
        private string _amount = string.Empty;
        private string _Receiver = string.Empty;
        /// <summary>
        /// Starts as null, not as an empty string, so DisplayFee passes null to the formatter until
        /// Fee is set.
        /// </summary>
        private string _fee;
        #endregion


        #region Property accessors
        /// <summary>
        /// This property is used value get 
        /// </summary> 
        public string LowPriorityCurr
        {
            get
            {
                return _lowprioritycurr;
            }

            set
            {
                _lowprioritycurr = value;
                // The notification name is a string literal, so renaming the property without
                // changing this text would stop bindings from seeing updates.
                OnPropertyChanged("LowPriorityCurr");
            }
        }
        /// <summary>
        /// This property is used value get 
        /// </summary> 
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
                return _exchangeRate;
            }

            set
            {
                _exchangeRate = value;
                OnPropertyChanged("ExchangeRate");
            }
        }
        /// <summary>
        /// The property name is lowercase and so is its notification name; a binding path must use
        /// the same casing.
        /// </summary>
        public VMPaymentConfirmation detail
        {
            get
            {
                return _detail;
            }
            set
            {
                _detail = value;
                // Raised on every assignment, even when the new reference equals the old one.
                OnPropertyChanged("detail");
            }
        }
        public ReviewDataModel ReviewDataModel
        {
            get
            {
                return _ReviewDataModel;
            }
            set
            {
                _ReviewDataModel = value;
                OnPropertyChanged("ReviewDataModel");
            }
        }
        
        /// <summary>
        /// Computed on each read from the backing field, not stored.
        /// </summary>
        public string DisplayExchangeRate
        {
            // With label_rate resolving to, for example, "Rate" and ExchangeRate set to "4,100",
            // this returns "Rate 4,100"; the rate string is used verbatim with no parsing or
            // rounding.
            get { return DraraRiaResx.label_rate + " " + _exchangeRate; }
        }

        public string Currency
        {
            get { return _currency; }
            set { _currency = value; OnPropertyChanged("Currency"); }
        }
        public string DestinationAccountName
        {
            get { return _destinationAccountName; }
            set { _destinationAccountName = value; OnPropertyChanged("DestinationAccountName"); }
        }
        public string DestinationAccountType
        {
            get { return _destinationAccountType; }
            set { _destinationAccountType = value; OnPropertyChanged("DestinationAccountType"); }
        }
        public string DestinationAccountCurrency
        {
            get { return _destinationAccountCurrency; }
            set { _destinationAccountCurrency = value; OnPropertyChanged("DestinationAccountCurrency"); }
        }
        public string DestinationBankCode
        {
            get { return _destinationBankCode; }
            set { _destinationBankCode = value; OnPropertyChanged("DestinationBankCode"); }
        }
        public string DestinationProductCode
        {
            get { return _destinationProductCode; }
            set { _destinationProductCode = value; OnPropertyChanged("DestinationProductCode"); }
        }
        public string SourceAccountNumber
        {
            get { return _sourceAccountNumber; }
            set { _sourceAccountNumber = value; OnPropertyChanged("SourceAccountNumber"); }
        }
        public string DestinationAccountNumber
        {
            get { return _destinationAccountNumber; }
            set { _destinationAccountNumber = value; OnPropertyChanged("DestinationAccountNumber"); }
        }
        public string Notes
        {
            get { return _notes; }
            set { _notes = value; OnPropertyChanged("Notes"); }
        }
        public string Amount
        {
            get { return _amount; }
            set { _amount = value; OnPropertyChanged("Amount"); }
        }
        public string Receiver
        {
            get { return _Receiver; }
            set { _Receiver = value; OnPropertyChanged("Receiver"); }
        }
        /// <summary>
        /// A plain bool that defaults to false until assigned.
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
        /// Also defaults to false and raises its notification under the lowercase name.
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
        /// Property to PaymentMap
        /// </summary> 
        public BFDictionary<string, string> PaymentMap
        {
            get
            {
                
                return _paymentMap;
            }
            set
            {
                _paymentMap = value;
                OnPropertyChanged("PaymentMap");
            }
        }
        /// <summary>
        /// Property to Status
        /// </summary>
        public string Status
        {
            get
            {
                return _status;
            }
            set
            {
                _status = value;
                OnPropertyChanged("Status");
            }
        }

        public string DisplayFee
        {
            get
            {
                // Formatting is handed to AppUtility with the raw fee string, the current currency
                // and three fixed flags, then prefixed by the fee label and a space; the flags'
                // effect is defined by that method.
                return DraraRiaResx.label_transfer_fee + " " + AppUtility.ConvertAmountToCurrencyWithRoundOff(_fee, _currency, false, true, false);
            }
        }
        /// <summary>
        /// Holds the unformatted fee string; only DisplayFee applies currency formatting to it.
        /// </summary>
        public string Fee
        {
            get
            {
                return _fee;
            }
            set
            {
                // Stores the value without validating it as a number, so any text assigned here
                // reaches the formatter in DisplayFee unchanged.
                _fee = value;
                OnPropertyChanged("Fee");
            }
        }
        
        #endregion
    }
}
