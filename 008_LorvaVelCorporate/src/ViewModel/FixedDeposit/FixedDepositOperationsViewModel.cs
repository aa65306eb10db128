/*
 * Holds bindable state for a fixed deposit's account operations: two empty-result flags, an error
 * message, the deposit account number and name, a source account and its balance, and transaction
 * data held both as grouped rows and as flat lists. Each property writes its backing field and
 * then raises OnPropertyChanged with its own name. Nothing here loads data or keeps the flags in
 * step with the lists. The constructor takes the header from the label_account_operation resource.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

using LorvaVel.Shared;
using LorvaVel.Shared.Resources;

namespace LorvaVel.Corporate.ViewModel.FixedDeposit
{
    public class FixedDepositOperationsViewModel : ViewModelBase
    {
        #region "Variable declarations"
        /// <summary>
        /// These three fields are public, so code can write them directly. Doing so skips
        /// OnPropertyChanged and a bound view keeps showing the old value; assign through the
        /// matching properties instead.
        /// </summary>
        public bool _IsFixedDepositResultEmpty = false;
        public bool _IsDepositTransactionResultEmpty = false;
        public string _ErrorMessage;
        /// <summary>
        /// _DepositAccountNumber and _AccountName have no initializer and stay null until set,
        /// unlike the string.Empty fields below.
        /// </summary>
        private string _DepositAccountNumber;
        /// <summary>
        /// Holds groups of fdModel rows. Adds and removes made in place notify a bound grouped list
        /// through the collection's events, while assigning a new collection raises
        /// ListItemCollection.
        /// </summary>
        ObservableCollection<FixedDepositOperationsModel> _ListItemCollection = new ObservableCollection<FixedDepositOperationsModel>();

        string _DepositFrom = string.Empty;
        string _CurrentBalance = string.Empty;
        ObservableCollection<fdModel> _depositTransactionsList = new ObservableCollection<fdModel>();
        /// <summary>
        /// A plain list kept apart from _depositTransactionsList. In-place changes raise nothing,
        /// so assign a new list to refresh a view bound to DepositTransactions.
        /// </summary>
        IList<fdModel> _depositTransactions = new List<fdModel>();
        #endregion

        #region "Constructor"
        public FixedDepositOperationsViewModel()
        {
            HeaderText = DraraRiaResx.label_account_operation;
            this.NavigationBackgroundColor = "#0a3b7d";
        }
        #endregion

        #region "Bindable Variables"
        public bool IsFixedDepositResultEmpty
        {
            get
            {
                return _IsFixedDepositResultEmpty;
            }
            set
            {
                _IsFixedDepositResultEmpty = value;
                OnPropertyChanged("IsFixedDepositResultEmpty");
            }
        }

        public bool IsDepositTransactionResultEmpty
        {
            get
            {
                return _IsDepositTransactionResultEmpty;
            }
            set
            {
                _IsDepositTransactionResultEmpty = value;
                OnPropertyChanged("IsDepositTransactionResultEmpty");
            }
        }

        public string ErrorMessage
        {
            get
            {
                return _ErrorMessage;
            }
            set
            {
                _ErrorMessage = value;
                OnPropertyChanged("ErrorMessage");
            }
        }

        public string DepositAccountNumber
        {
            get { return _DepositAccountNumber; }
            set
            {
                _DepositAccountNumber = value;
                OnPropertyChanged("DepositAccountNumber");
            }
        }

        public ObservableCollection<FixedDepositOperationsModel> ListItemCollection
        {
            get { return _ListItemCollection; }
            set
            {
                _ListItemCollection = value;
                OnPropertyChanged("ListItemCollection");
            }
        }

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
        #endregion
    }
}
