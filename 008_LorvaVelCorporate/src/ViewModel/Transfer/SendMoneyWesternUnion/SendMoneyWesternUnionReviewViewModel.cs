/*
 * Holds the values a review screen shows before a money transfer is sent, and none of them is
 * computed here. Each private field backs one public property. Each setter stores the new value
 * and raises a change notification that carries the property's own name as a string. Callers must
 * fill every property, and a bound view shows only what has been assigned. Display strings start
 * empty, the dictionaries start null and the fee flag starts false.
 */
using System.Collections.Generic;
using LorvaVel.Shared;
using LorvaVel.Shared.Resources;

namespace LorvaVel.Corporate.ViewModel.Transfer.SendMoneyWesternUnion
{
    /// <summary>
    /// The class has no methods apart from its constructor and property accessors, so it formats
    /// nothing and derives nothing itself.
    /// </summary>
    public class SendMoneyWesternUnionReviewViewModel : ViewModelBase
    {
        /// <summary>
        /// Starts null. The only writer in this class is the public setter.
        /// </summary>
        IList<BFDictionary<string, string>> _parsedResponse;
        /// <summary>
        /// Starts null like the other dictionaries, so a reader that indexes into it before
        /// assignment has nothing to read.
        /// </summary>
        BFDictionary<string, string> _PaymentMap;

        // For Fee and Exchange Rate
        BFDictionary<string, string> _CommissionAndExchangeRateBundle;

        // Displays in UI
        string _AccountName = string.Empty;
        string _AccountBalance = string.Empty;
        string _ReceiverName = string.Empty;
        string _DestinationCountry = string.Empty;
        string _TransferAmount = string.Empty;
        string _ReceivingCurrency = string.Empty;
        string _PurposeOfTransaction = string.Empty;
        string _ReceiverRelationship = string.Empty;
        string _SourceOfFunds = string.Empty;
        string _SenderOccupation = string.Empty;

        /// <summary>
        /// These strings arrive already formatted as text. Setting TransferAmount or
        /// CommissionAndExchangeRateBundle does not update any of them, so each one must be
        /// assigned on its own.
        /// </summary>
        string _PrincipalAmountToDisplay = string.Empty;
        string _TransferCurrency = string.Empty;
        string _FeeAmountToDisplay = string.Empty;
        string _TotalAmountToDisplay = string.Empty;
        string _EquivalentAmountToDisplay = string.Empty;
        string _ExchangeRateMultiplierToDisplay = string.Empty;
        string _ReceiverWillReceive = string.Empty;
        /// <summary>
        /// Starts false, so it stays false until a caller sets it.
        /// </summary>
        bool _IsTransferFeeVisible;

        /// <summary>
        /// Sets only the header text from the shared resources. Every other value keeps its field
        /// initializer.
        /// </summary>
        public SendMoneyWesternUnionReviewViewModel()
        {
            this.HeaderText = DraraRiaResx.label_SendMoneyToWesternUnion;
        }

        /// <summary>
        /// The name starts with a lower-case letter, and the notification string matches it
        /// exactly, so bindings must use "parsedResponse" and not a capitalised spelling.
        /// </summary>
        public IList<BFDictionary<string, string>> parsedResponse
        {
            get { return _parsedResponse; }
            // Assigns and notifies without comparing against the old value, so assigning the same
            // value again still raises the change event.
            set
            {
                _parsedResponse = value;
                OnPropertyChanged("parsedResponse");
            }
        }

        public BFDictionary<string, string> PaymentMap
        {
            get { return _PaymentMap; }
            set
            {
                _PaymentMap = value;
                OnPropertyChanged("PaymentMap");
            }
        }

        /// <summary>
        /// Nothing in this class reads this bundle to fill the fee, rate or total strings, so a
        /// caller that changes it must also set those display properties.
        /// </summary>
        public BFDictionary<string, string> CommissionAndExchangeRateBundle
        {
            get { return _CommissionAndExchangeRateBundle; }
            set
            {
                _CommissionAndExchangeRateBundle = value;
                OnPropertyChanged("CommissionAndExchangeRateBundle");
            }
        }

        public string AccountName
        {
            get { return _AccountName; }
            set
            {
                _AccountName = value;
                OnPropertyChanged("AccountName");
            }
        }
        public string AccountBalance
        {
            get { return _AccountBalance; }
            set
            {
                _AccountBalance = value;
                OnPropertyChanged("AccountBalance");
            }
        }
        public string ReceiverName
        {
            get { return _ReceiverName; }
            set
            {
                _ReceiverName = value;
                OnPropertyChanged("ReceiverName");
            }
        }
        public string DestinationCountry
        {
            get { return _DestinationCountry; }
            set
            {
                _DestinationCountry = value;
                OnPropertyChanged("DestinationCountry");
            }
        }
        public string TransferAmount
        {
            get { return _TransferAmount; }
            set
            {
                _TransferAmount = value;
                OnPropertyChanged("TransferAmount");
            }
        }
        public string ReceivingCurrency
        {
            get { return _ReceivingCurrency; }
            set
            {
                _ReceivingCurrency = value;
                OnPropertyChanged("ReceivingCurrency");
            }
        }
        public string PurposeOfTransaction
        {
            get { return _PurposeOfTransaction; }
            set
            {
                _PurposeOfTransaction = value;
                OnPropertyChanged("PurposeOfTransaction");
            }
        }
        public string ReceiverRelationship
        {
            get { return _ReceiverRelationship; }
            set
            {
                _ReceiverRelationship = value;
                OnPropertyChanged("ReceiverRelationship");
            }
        }
        public string SourceOfFunds
        {
            get { return _SourceOfFunds; }
            set
            {
                _SourceOfFunds = value;
                OnPropertyChanged("SourceOfFunds");
            }
        }
        public string SenderOccupation
        {
            get { return _SenderOccupation; }
            set
            {
                _SenderOccupation = value;
                OnPropertyChanged("SenderOccupation");
            }
        }

        /// <summary>
        /// The notification string must be edited by hand whenever the property is renamed, because
        /// a mismatch leaves bound views on stale text.
        /// </summary>
        public string PrincipalAmountToDisplay
        {
            get { return _PrincipalAmountToDisplay; }
            set
            {
                _PrincipalAmountToDisplay = value;
                OnPropertyChanged("PrincipalAmountToDisplay");
            }
        }
        public string TransferCurrency
        {
            get { return _TransferCurrency; }
            set
            {
                _TransferCurrency = value;
                OnPropertyChanged("TransferCurrency");
            }
        }
        public string FeeAmountToDisplay
        {
            get { return _FeeAmountToDisplay; }
            set
            {
                _FeeAmountToDisplay = value;
                OnPropertyChanged("FeeAmountToDisplay");
            }
        }
        public string TotalAmountToDisplay
        {
            get { return _TotalAmountToDisplay; }
            set
            {
                _TotalAmountToDisplay = value;
                OnPropertyChanged("TotalAmountToDisplay");
            }
        }
        public string EquivalentAmountToDisplay
        {
            get { return _EquivalentAmountToDisplay; }
            set
            {
                _EquivalentAmountToDisplay = value;
                OnPropertyChanged("EquivalentAmountToDisplay");
            }
        }
        public string ExchangeRateMultiplierToDisplay
        {
            get { return _ExchangeRateMultiplierToDisplay; }
            set
            {
                _ExchangeRateMultiplierToDisplay = value;
                OnPropertyChanged("ExchangeRateMultiplierToDisplay");
            }
        }
        public string ReceiverWillReceive
        {
            get { return _ReceiverWillReceive; }
            set
            {
                _ReceiverWillReceive = value;
                OnPropertyChanged("ReceiverWillReceive");
            }
        }
        /// <summary>
        /// Unlike the string properties, this value has no initializer, so it holds the bool
        /// default of false.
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
    }
}
