/*
 * Backs the exchange-rate and fixed-deposit rate screens. Each view model sets its page title and
 * navigation colour in the constructor. It exposes the parsed response rows and display values as
 * properties that raise change notifications under literal names. ExchangeRates is a plain row
 * type for the exchange-rate list, carrying buy and sell values and row flags.
 */
using LorvaVel.Shared;
using LorvaVel.Shared.Resources;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace LorvaVel.Corporate.ViewModel.Rates
{
    public class ExchangeRateViewModel : ViewModelBase
    {
        private string _amount;
        private IList<BFDictionary<string, string>> _ParsedResponseB;
        private string _lastUpdatedDate;
        /// <summary>
        /// Initialized so the list binding never starts null. Adding or removing rows notifies
        /// through the collection's own events, while assigning a new collection raises
        /// "exchangeRates".
        /// </summary>
        private ObservableCollection<ExchangeRates> _exchangeRates = new ObservableCollection<ExchangeRates>();

        public ExchangeRateViewModel()
        {
            HeaderText = BankFlexResx.label_exchange_rate_new;
            NavigationBackgroundColor = "#0a3b7d";
        }

        public string Amount
        {
            get { return _amount; }
            set
            {
                _amount = value;
                OnPropertyChanged("Amount");
            }
        }
        /// <summary>
        /// The public name differs from the backing field's, and the setter raises
        /// "ParsedResponse", matching the property.
        /// </summary>
        public IList<BFDictionary<string, string>> ParsedResponse
        {
            get
            {
                return _ParsedResponseB;
            }
            set
            {
                _ParsedResponseB = value;
                OnPropertyChanged("ParsedResponse");
            }
        }

        public string LastUpdatedDate
        {
            get
            {
                return _lastUpdatedDate;
            }
            set
            {
                _lastUpdatedDate = value;
                OnPropertyChanged("LastUpdatedDate");
            }
        }

        public ObservableCollection<ExchangeRates> exchangeRates
        {
            get
            {
                return _exchangeRates;
            }
            set
            {
                _exchangeRates = value;
                OnPropertyChanged("exchangeRates");
            }
        }
    }
    /// <summary>
    /// Row properties are auto-properties with no change notification, so altering a row already in
    /// the collection does not refresh the view; replacing the row in the collection does.
    /// </summary>
    public class ExchangeRates
    {
        public string Buy { get; set; }
        public string Currency { get; set; }
        public string Sell { get; set; }
        public bool IsFirstRow { get; set; }

        public bool Decreasing { get; set; }

        public bool Incresing { get; set; }
    }

    public class FixedDepositInterestRateViewModel : ViewModelBase
    {
        private IList<BFDictionary<string, string>> _ParsedResponses;
        /// <summary>
        /// Although it shares its name with the collection property in ExchangeRateViewModel,
        /// exchangeRates here is a string that starts empty.
        /// </summary>
        private string _exchangeRates = "";
        public FixedDepositInterestRateViewModel()
        {
            HeaderText = BankFlexResx.label_fix_deposit_rate;
            NavigationBackgroundColor = "#0a3b7d";
        }
        public IList<BFDictionary<string, string>> ParsedResponse
        {
            get
            {
                return _ParsedResponses;
            }
            set
            {
                _ParsedResponses = value;
                OnPropertyChanged("ParsedResponse");
            }
        }

        public string exchangeRates
        {
            get
            {
                return _exchangeRates;
            }
            set
            {
                _exchangeRates = value;
                OnPropertyChanged("exchangeRates");
            }
        }
    }
}
