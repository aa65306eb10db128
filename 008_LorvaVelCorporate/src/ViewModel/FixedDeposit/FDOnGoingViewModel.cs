/*
 * Holds the display state of an ongoing fixed deposit as bindable properties for a MAUI page.
 * Every property stores its value in a backing field and then calls OnPropertyChanged with its own
 * name, so a bound view rereads it. Nothing in this class loads or computes values; callers fill
 * the properties. The only behaviour is doNothing, which saves an app property and then navigates
 * back. Amounts, rates and dates are held as ready-made strings, so any formatting must happen
 * before they are assigned. Notifications fire on every set, even when the new value equals the
 * old one.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

using LorvaVel.Shared;
using LorvaVel.Shared.Resources;
using Microsoft.Maui.Controls;

namespace LorvaVel.Corporate.ViewModel.FixedDeposit
{
    /// <summary>
    /// OnPropertyChanged, NavigationBackgroundColor and goBack are not declared here, so they come
    /// from ViewModelBase.
    /// </summary>
    public class FDOnGoingViewModel : ViewModelBase
    {
        /// <summary>
        /// String fields start as string.Empty, so getters return an empty string rather than null
        /// before any value is assigned.
        /// </summary>
        string _amount = string.Empty;
        /// <summary>
        /// The observable collection raises its own CollectionChanged when items are added or
        /// removed in place, so a bound list updates without replacing the instance. Assigning a
        /// new collection goes through the setter and raises DepositTransactionsList instead.
        /// </summary>
        ObservableCollection<fdModel> _depositTransactionsList = new ObservableCollection<fdModel>();
        /// <summary>
        /// A plain list: adding to it in place raises no notification, so a bound view sees changes
        /// only when a new list is assigned through DepositTransactions. Nothing in this class
        /// copies items between this list and _depositTransactionsList.
        /// </summary>
        IList<fdModel> _depositTransactions = new List<fdModel>();
        string _customerName = string.Empty;
        string _strCurrency = string.Empty;
        string _promoCode = string.Empty;
        string _intAmount = string.Empty;
        string _depositDate = string.Empty;
        string _StartDate = string.Empty;
        string _InterestAmount = string.Empty;
        string _matureDate = string.Empty;
        string _withHTax = string.Empty;
        string _totalATax = string.Empty;
        string _maturityOpt = string.Empty;
        string _depositTerm = string.Empty;
        string _DepositFrom = string.Empty;
        string _CurrentBalance = string.Empty;
        string _AccountType = string.Empty;
        string _ContraPartyName = string.Empty;
        string _transactionId = string.Empty;
        string _intRate = string.Empty;
        string _intAfterTax = string.Empty;
        string _InterestAtMaturity = string.Empty;
        string _matureAmount = string.Empty;
        /// <summary>
        /// String-keyed, string-valued map exposed as TransactionList; it starts empty rather than
        /// null.
        /// </summary>
        BFDictionary<string, string> _transactionList = new BFDictionary<string, string>();
        /// <summary>
        /// Holds groups rather than single rows, because each FixedDepositOperationsModel is itself
        /// a list of fdModel carrying a Heading and an Order.
        /// </summary>
        ObservableCollection<FixedDepositOperationsModel> _ListItemCollection = new ObservableCollection<FixedDepositOperationsModel>();
        public FDOnGoingViewModel()
        {
            // Sets the navigation bar colour as a hex string. The other three fixed deposit view
            // models here set the same value, so changing it in one place makes this page differ
            // from them.
            this.NavigationBackgroundColor = "#0a3b7d";
        }

        /// <summary>
        /// Blocks the calling thread on .Result until the database task completes, then writes
        /// APP_HOME_PAGE with app_page_6. Only after that does it call goBack. If the database task
        /// faults, .Result throws an AggregateException and goBack is never reached.
        /// </summary>
        public void doNothing()
        {
            AppUtility.GetDatabaseAsync().Result.CheckAndCreateOrUpdateAppProperty("APP_HOME_PAGE", "app_page_6");
            goBack();
        }

        /// <summary>
        /// Amount and the other string properties store text exactly as supplied: no parsing or
        /// validation is done, so an empty or non-numeric string is kept as is.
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

        public ObservableCollection<fdModel> DepositTransactionsList
        {
            get { return _depositTransactionsList; }
            set
            {
                _depositTransactionsList = value;
                OnPropertyChanged("DepositTransactionsList");
            }
        }

        public IList<fdModel> DepositTransactions
        {
            get { return _depositTransactions; }
            set
            {
                _depositTransactions = value;
                OnPropertyChanged("DepositTransactions");
            }
        }

        /// <summary>
        /// Unlike the string fields above, this field has no initializer, so AccountName returns
        /// null until it is assigned.
        /// </summary>
        private string _AccountName;
        public string AccountName
        {
            get { return _AccountName; }
            set
            {
                _AccountName = value;
                OnPropertyChanged("AccountName");
            }
        }

        public string CustomerName
        {
            get { return _customerName; }
            set
            {
                _customerName = value;
                OnPropertyChanged("CustomerName");
            }
        }

        public string strCurrency
        {
            get { return _strCurrency; }
            set
            {
                _strCurrency = value;
                OnPropertyChanged("strCurrency");
            }
        }

        public string PromoCode
        {
            get { return _promoCode; }
            set
            {
                _promoCode = value;
                OnPropertyChanged("PromoCode");
            }
        }

        public string IntAmount
        {
            get { return _intAmount; }
            set
            {
                _intAmount = value;
                OnPropertyChanged("IntAmount");
            }
        }

        public string DepositDate
        {
            get { return _depositDate; }
            set
            {
                _depositDate = value;
                OnPropertyChanged("DepositDate");
            }
        }

        public string StartDate
        {
            get { return _StartDate; }
            set
            {
                _StartDate = value;
                OnPropertyChanged("StartDate");
            }
        }

        public string InterestAmount
        {
            get { return _InterestAmount; }
            set
            {
                _InterestAmount = value;
                OnPropertyChanged("InterestAmount");
            }
        }

        public string MatureDate
        {
            get { return _matureDate; }
            set
            {
                _matureDate = value;
                OnPropertyChanged("MatureDate");
            }
        }

        public string WithHTax
        {
            get { return _withHTax; }
            set
            {
                _withHTax = value;
                OnPropertyChanged("WithHTax");
            }
        }

        public string TotalATax
        {
            get { return _totalATax; }
            set
            {
                _totalATax = value;
                OnPropertyChanged("TotalATax");
            }
        }

        public string MaturityOpt
        {
            get { return _maturityOpt; }
            set
            {
                _maturityOpt = value;
                OnPropertyChanged("MaturityOpt");
            }
        }

        public string DepositTerm
        {
            get { return _depositTerm; }
            set
            {
                _depositTerm = value;
                OnPropertyChanged("DepositTerm");
            }
        }

        public string DepositFrom
        {
            get { return _DepositFrom; }
            set
            {
                _DepositFrom = value;
                OnPropertyChanged("DepositFrom");
            }
        }

        public string CurrentBalance
        {
            get { return _CurrentBalance; }
            set
            {
                _CurrentBalance = value;
                OnPropertyChanged("CurrentBalance");
            }
        }

        public string AccountType
        {
            get { return _AccountType; }
            set
            {
                _AccountType = value;
                OnPropertyChanged("AccountType");
            }
        }

        public string ContraPartyName
        {
            get { return _ContraPartyName; }
            set
            {
                _ContraPartyName = value;
                OnPropertyChanged("ContraPartyName");
            }
        }

        public string TransactionId
        {
            get { return _transactionId; }
            set
            {
                _transactionId = value;
                OnPropertyChanged("TransactionId");
            }
        }

        public string IntRate
        {
            get { return _intRate; }
            set
            {
                _intRate = value;
                OnPropertyChanged("IntRate");
            }
        }

        public string IntAfterTax
        {
            get { return _intAfterTax; }
            set
            {
                _intAfterTax = value;
                OnPropertyChanged("IntAfterTax");
            }
        }

        public string InterestAtMaturity
        {
            get { return _InterestAtMaturity; }
            set
            {
                _InterestAtMaturity = value;
                OnPropertyChanged("InterestAtMaturity");
            }
        }

        public string MatureAmount
        {
            get { return _matureAmount; }
            set
            {
                _matureAmount = value;
                OnPropertyChanged("MatureAmount");
            }
        }

        /// <summary>
        /// Replacing the map raises TransactionList. Changes to the existing map's entries go
        /// through no setter here, so this class raises no notification for them.
        /// </summary>
        public BFDictionary<string, string> TransactionList
        {
            get { return _transactionList; }
            set
            {
                _transactionList = value;
                OnPropertyChanged("TransactionList");
            }
        }

        /// <summary>
        /// Adding or removing groups in place updates a bound grouped list through the collection's
        /// own events, while assigning a new collection raises ListItemCollection.
        /// </summary>
        public ObservableCollection<FixedDepositOperationsModel> ListItemCollection
        {
            get { return _ListItemCollection; }
            set
            {
                _ListItemCollection = value;
                OnPropertyChanged("ListItemCollection");
            }
        }
    }
}
