/*
 * Holds the bindable state for a review screen: transfer details, display strings for amount,
 * rate, date and time, flags for the rate row, fee and popup, and a key-value payment map. Each
 * settable property stores its value in a backing field and then raises a change notification
 * under a literal string name, so the view shows whatever the caller assigns. Nothing here
 * computes or validates those values except DisplayFee, which builds its text from the fee and
 * currency on every read.
 */
using LorvaVel.Corporate.CustomControl;
using LorvaVel.Corporate.Models;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using PropertyChanged;
using System;

namespace LorvaVel.Corporate.ViewModel.QueueRequest
{
    public class BranchQueueRequestReviewViewModel : ViewModelBase
    {

        private LorvaVel.Shared.Models.ReviewDataModel _reviewDataModel;
        /// <summary>
        /// Starts as an empty instance rather than null, so bindings into
        /// PaymentConfirmationModel's members have an object to read before a caller assigns one.
        /// </summary>
        private LorvaVel.Corporate.Models.VMPaymentConfirmation _paymentConfirmationModel=new LorvaVel.Corporate.Models.VMPaymentConfirmation();
        private bool _isShowRate;
        /// <summary>
        /// ExchangeRate reads "0.00" until something assigns it.
        /// </summary>
        private string _exchangeRate = "0.00";
        private string _DisplayAmount = string.Empty;
        private string _DisplayRate = string.Empty;
        private LorvaVel.Shared.BFDictionary<string,String> _paymentMap;
        private string _currency = string.Empty;
        private string _amount = string.Empty;
        private string _transactionDate = string.Empty;
        /// <summary>
        /// Null until Fee is set, unlike the neighbouring strings that start empty; DisplayFee
        /// passes it through AppUtility.TryCastToDecimal before formatting.
        /// </summary>
        private string _fee;
        private bool _IsPopUp;
        private string _DisplayDate = string.Empty;
        private bool _IsFeeVisible;
        private string _DisplayTime = string.Empty;
        /// <summary>
        /// Sets the page title from the resource string and the navigation bar colour as a hex
        /// string; every data property keeps its field default until the caller fills it.
        /// </summary>
        public BranchQueueRequestReviewViewModel()
        {
            HeaderText = LorvaVel.Shared.Resources.BankFlexResx.label_review;
            NavigationBackgroundColor = "#0a3b7d";
        }

        public LorvaVel.Corporate.Models.VMPaymentConfirmation PaymentConfirmationModel
        {
            get
            {
                return _paymentConfirmationModel;
            }
            set
            {
                _paymentConfirmationModel = value;
                // The notification name is a literal string, so renaming this property or any
                // sibling means changing its string too, or bindings stop updating.
                OnPropertyChanged("PaymentConfirmationModel");
            }
        }


        public LorvaVel.Shared.Models.ReviewDataModel ReviewDataModel
        {
            get
            {
                return _reviewDataModel;
            }
            set
            {
                _reviewDataModel = value;
                OnPropertyChanged("ReviewDataModel");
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
                // Setters store and notify without comparing values, so assigning the same value
                // again still raises PropertyChanged.
                _exchangeRate = value;
                OnPropertyChanged("ExchangeRate");
            }
        }
        public string DisplayAmount
        {
            get
            {
                return _DisplayAmount;
            }
            set
            {
                _DisplayAmount = value;
                OnPropertyChanged("DisplayAmount");
            }
        }
        public string DisplayRate
        {
            get
            {
                return _DisplayRate;
            }
            set
            {
                _DisplayRate = value;
                OnPropertyChanged("DisplayRate");
            }
        }
        /// <summary>
        /// The property name is lower-case and raises "isShowRate", so bindings must use that exact
        /// spelling.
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
        public string DisplayFee
        {
            // Rebuilt on each read from the resource label, a space, the fee as a decimal with two
            // places in the current culture, a space, then the currency. For example, a fee of
            // "2.5" with currency "USD" gives the label followed by " 2.50 USD" if the cast yields
            // 2.5. It has no setter, and setting Fee or Currency raises notifications only under
            // those names.
            get { return LorvaVel.Shared.Resources.BankFlexResx.label_transfer_fee + " " + String.Format("{0:0.00}", AppUtility.TryCastToDecimal(_fee)) + " " + _currency; }
        }

        public LorvaVel.Shared.BFDictionary<string,String> PaymentMap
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


        public string Fee
        {
            get { return _fee; }
            set
            {
                _fee = value;
                OnPropertyChanged("Fee");
            }
        }

        public string Currency
        {
            get
            {
                return _currency;
            }
            set
            {
                _currency = value;
                OnPropertyChanged("Currency");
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

        public string TransactionDate
        {
            get
            {
                return _transactionDate;
            }
            set
            {
                _transactionDate = value;
                OnPropertyChanged("TransactionDate");
            }
        }

        public bool IsPopUp
        {
            get
            {
                return _IsPopUp;
            }
            set
            {
                _IsPopUp = value;
                OnPropertyChanged("IsPopUp");
            }
        }

        public string DisplayDate
        {
            get
            {
                return _DisplayDate;
            }
            set
            {
                _DisplayDate = value;
                OnPropertyChanged("DisplayDate");
            }
        }

        public bool IsFeeVisible
        {
            get
            {
                return _IsFeeVisible;
            }
            set
            {
                _IsFeeVisible = value;
                OnPropertyChanged("IsFeeVisible");
            }
        }

        public string DisplayTime
        {
            get
            {
                return _DisplayTime;
            }
            set
            {
                _DisplayTime = value;
                OnPropertyChanged("DisplayTime");
            }
        }


    }
}
