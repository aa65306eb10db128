/*
 * Holds the values shown on the review screen for a new standing order as bindable properties. It
 * adds schedule details such as recurring date, end date and frequency to the accounts, amount,
 * notes and fee. Setters store the value and raise a change event named after the property through
 * ViewModelBase. DisplayFee formats the fee on each read and writes a default back into the fee
 * field when that field is blank. ShowPopUp hands an alert to the shared utility, tagged with this
 * screen's context and attached to the view model's ContentPage.
 */
namespace LorvaVel.Corporate.ViewModel.Transfer.TransferStandingOrder
{
    using static LorvaVel.Shared.AppUtility;
    using Shared.Resources;
    using System;
    using System.Collections.Generic;
    using Shared;
    using Models;
    using Shared.Models;
    using System.Globalization;
    public class VMStandingReview : ViewModelBase
    {
        private string _lowprioritycurr = string.Empty;
        private string _highprioritycurr = string.Empty;
        private string _standingOrderName = string.Empty;
        private string _sourceAccountNumber = string.Empty;
        private string _destinationAccountNumber = string.Empty;
        private string _notes = string.Empty;
        private string _amount = string.Empty;
        private string _ReceiverName = string.Empty;
        private string _RecurringDate = string.Empty;
        private string _EndOn = string.Empty;
        private string _Frequency = string.Empty;
        /// <summary>
        /// Currency that DisplayFee uses when formatting the fee. It starts empty like the other
        /// string fields.
        /// </summary>
        private string _currency = string.Empty;
         
        
        /// <summary>
        /// _transferType and _fee start as null. When DisplayFee is read, it turns a null or blank
        /// _fee into "0".
        /// </summary>
        private bool _isShowRate = false;
        private string _transferType;
        private string _fee;
        public string LowPriorityCurr
        {
            get
            {
                return _lowprioritycurr;
            }
            set
            {
                _lowprioritycurr = value;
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
        /// <summary>
        /// Because it returns void, the caller cannot await the alert or catch its errors. It
        /// passes the texts and the blur flag through, along with this view model's ContentPage and
        /// the fixed tag "TRANSFER_STANDING_ORDER". The remaining arguments are fixed as null,
        /// default and true.
        /// </summary>
        public async void ShowPopUp(string headertest, string contenttext, string buttontext, bool blur = false)
        {
            await LorvaVel.Shared.AppUtility.DrarariaUtilityImpl?.ShowDrarariaAlert(headertest, contenttext, buttontext, null, default, blur, true, this.ContentPage, "TRANSFER_STANDING_ORDER");
        }
        /// <summary>
        /// Sets the header from the localized review label and the navigation colors as hex
        /// strings. The order data is filled in later through the setters.
        /// </summary>
        public VMStandingReview()
        {
            HeaderText = DraraRiaResx.label_review;
            NavigationBackgroundColor = "#0a3b7d";
            this.NavigationCircleBackgroundColor = "#0a3b7d";
            this.NavigationCircleOutlineColor = "#FFFFFF";
            this.NavigationTextColor = "#FFFFFF";
        }
        public string StandingOrderName
        {
            get
            {
                return _standingOrderName;
            }
            set
            {
                _standingOrderName = value;
                OnPropertyChanged("StandingOrderName");
            }
        }
        public string SourceAccountNumber
        {
            get
            {
                return _sourceAccountNumber;
            }
            set
            {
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
        public string ReceiverName
        {
            get
            {
                return _ReceiverName;
            }
            set
            {
                _ReceiverName = value;
                OnPropertyChanged("ReceiverName");
            }
        }
        /// <summary>
        /// The schedule fields are plain text, stored as given, with no date or frequency parsing
        /// in this class.
        /// </summary>
        public string RecurringDate
        {
            get
            {
                return _RecurringDate;
            }
            set
            {
                _RecurringDate = value;
                OnPropertyChanged("RecurringDate");
            }
        }
        public string EndOn
        {
            get
            {
                return _EndOn;
            }
            set
            {
                _EndOn = value;
                OnPropertyChanged("EndOn");
            }
        }
        public string Frequency
        {
            get
            {
                return _Frequency;
            }
            set
            {
                _Frequency = value;
                OnPropertyChanged("Frequency");
            }
        }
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
        public String DisplayFee
        {
            get
            {
                // A null, empty or whitespace fee is replaced by "0" and written back to _fee.
                // After the first read, Fee also returns "0", yet no change event is raised for
                // Fee.
                _fee = string.IsNullOrWhiteSpace(_fee) ? "0" : _fee;
                // Calling ToString with a culture on a string returns the same text, so the fee
                // reaches ConvertAmountToCurrencySpecific as stored, together with _currency. With
                // a blank fee, the result is the fee label, a space, and the converter's output
                // for "0".
                return DraraRiaResx.label_transfer_fee + " " + LorvaVel.Shared.AppUtility.ConvertAmountToCurrencySpecific(_fee.ToString(CultureInfo.InvariantCulture), _currency, true, false);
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
        /// Static, so one dictionary is shared by every VMStandingReview instance and lives for the
        /// rest of the process. It is separate from VMTransferStandingOrder.data.
        /// </summary>
        public static Dictionary<string, Dictionary<string, string>> data = new Dictionary<string, Dictionary<string, string>>();
        /// <summary>
        /// Its backing field is declared at the bottom of the class, and the change is raised under
        /// the lowercase name "detail".
        /// </summary>
        public VMPaymentConfirmation detail
        {
            get { return this._detail; }
            set { this._detail = value; OnPropertyChanged("detail"); }

        }
        public ReviewDataModel ReviewDataModel
        {
            get { return this._ReviewDataModel; }
            set { this._ReviewDataModel = value; OnPropertyChanged("ReviewDataModel"); }

        }
        /// <summary>
        /// A public field rather than a property, so replacing it raises no change event. Each
        /// instance starts with its own empty dictionary.
        /// </summary>
        public BFDictionary<string, string> CommitValues = new BFDictionary<string, string>();
        public string Currency
        {
            get { return this._currency; }
            set
            {
                _currency = value;
                OnPropertyChanged("Currency");
            }

        }

        /// <summary>
        /// Backing fields for detail and ReviewDataModel. Both start as null until set.
        /// </summary>
        private VMPaymentConfirmation _detail;
        private ReviewDataModel _ReviewDataModel;
    }
}
