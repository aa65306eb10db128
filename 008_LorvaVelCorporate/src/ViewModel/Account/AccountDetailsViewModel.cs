/*
 * Holds the state behind the account information page: account flags, balances, transaction lists,
 * in/out filter buttons and a page-size dropdown. Most properties raise OnPropertyChanged on set
 * so bound views refresh, but CallFrom, AccountNumber, notfromaccsum and
 * AvailableBalanceWithoutFormatting are plain auto-properties that raise none. The constructor
 * attaches doNothing to the navigation action, and doNothing branches on CallFrom to either
 * refresh account data or go back. Picking a page size rewrites which dropdown items are visible
 * and swaps in a new items source, which also recomputes the popup height.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using LorvaVel.Shared.Models;
using System.Linq;
using LorvaVel.Shared.Resources;
using LorvaVel.Corporate.Models;
using LorvaVel.Shared;

namespace LorvaVel.Corporate.ViewModel.Account
{
    public class AccountDetailsViewModel : ViewModelBase
    {
        private int _TotalRecords;
        private int _recordSize;
        private bool _IsEmptyTransactions;

        private bool _IsMainAccount;
        private bool _overdraftIndicator;
        private bool _BlockedTransactionIndicator;
        private string _productName;
        private bool _isHiddenAccount;
        private bool _IsMainAccountVisible;
        private bool _isAcctStatementOptionVisible;
        private bool _isAcctQrOptionVisible;
        private bool _isMuteNotificationOptionVisible;
        private bool _isHiddenAccountVisible;
        private bool _refreshedHiddenAccountClicked;
        private bool _refreshedSetAsMainAccountClicked;
        private int _VisibleOperationalAccounts;
        private bool _isNotificationMuted;

        /// <summary>
        /// Filter button states; only the "all" button starts selected, while the in and out
        /// buttons start false.
        /// </summary>
        private bool _IsbtnBalIn;
        private bool _IsbtnBalOut;
        private bool _IsbtnAll=true;

        private QRDataItemModel _QRDataItems;

        private transactionModel _newvm;

        /// <summary>
        /// Starts as an empty model rather than null, so bindings read a real object before any
        /// currency is chosen.
        /// </summary>
        private PopupDropDownModel _PaymentCurrencyItemSelected = new PopupDropDownModel();

        /// <summary>
        /// All transaction collections start empty rather than null; a setter replaces the whole
        /// collection, while adding to an existing one goes through the collection's own change
        /// events.
        /// </summary>
        ObservableCollection<OperationalTransactionList> _ListItemCollection = new ObservableCollection<OperationalTransactionList>();

        IList<transactionModel> _AllTransactionModels = new List<transactionModel>();

        ObservableCollection<OperationalTransactionList> _AllList = new ObservableCollection<OperationalTransactionList>();
        ObservableCollection<OperationalTransactionList> _InList = new ObservableCollection<OperationalTransactionList>();
        ObservableCollection<OperationalTransactionList> _OutList = new ObservableCollection<OperationalTransactionList>();


        /// <summary>
        /// Read once at construction from the stored app property "AccountNumberforDisplay". It
        /// blocks on .Result and is null if no database comes back.
        /// </summary>
        private string _AccountNumberText = AppUtility.GetDatabaseAsync("_AccountNumberText", 358).Result?.CheckAndRetrieveAppProperty("AccountNumberforDisplay", "_AccountNumberText", 358);

        public AccountDetailsViewModel()
        {
            HeaderText = BankFlexResx.labe_account_information;
            NavigationBackgroundColor = "#0a3b7d";
            NavigationCircleBackgroundColor = "#0a3b7d";
            NavigationCircleOutlineColor = "#FFFFFF";
            NavigationTextColor = "#FFFFFF";
            // += adds doNothing alongside any handler already on NavigationAction instead of
            // replacing it.
            NavigationAction += doNothing;
        }

        public PopupDropDownModel PaymentCurrencyItemSelected
        {
            get { return _PaymentCurrencyItemSelected; }
            set
            {
                _PaymentCurrencyItemSelected = value;
                OnPropertyChanged("PaymentCurrencyItemSelected");
            }
        }

        /// <summary>
        /// Only the exact value "FD" sends doNothing down the refresh path; null or any other value
        /// makes it go back.
        /// </summary>
        public string CallFrom { get; set; }

        public int TotalRecords
        {
            get { return _TotalRecords; }
            set
            {
                _TotalRecords = value;
                OnPropertyChanged("TotalRecords");
            }
        }

        public int recordSize
        {
            get { return _recordSize; }
            set
            {
                _recordSize = value;
                OnPropertyChanged("recordSize");
            }
        }

        public bool IsEmptyTransactions
        {
            get { return _IsEmptyTransactions; }
            set
            {
                _IsEmptyTransactions = value;
                OnPropertyChanged("IsEmptyTransactions");
            }
        }

        public ObservableCollection<OperationalTransactionList> ListItemCollection
        {
            get
            {
                return _ListItemCollection;
            }
            set
            {
                _ListItemCollection = value;
                OnPropertyChanged("ListItemCollection");
            }
        }

        public IList<transactionModel> AllTransactionModels
        {
            get
            {
                return _AllTransactionModels;
            }
            set
            {
                _AllTransactionModels = value;
                OnPropertyChanged("AllTransactionModels");
            }
        }

        public ObservableCollection<OperationalTransactionList> AllList
        {
            get { return _AllList; }
            set
            {
                _AllList = value;
                OnPropertyChanged("AllList");
            }
        }
        public ObservableCollection<OperationalTransactionList> InList
        {
            get { return _InList; }
            set
            {
                _InList = value;
                OnPropertyChanged("InList");
            }
        }
        public ObservableCollection<OperationalTransactionList> OutList
        {
            get { return _OutList; }
            set
            {
                _OutList = value;
                OnPropertyChanged("OutList");
            }
        }

        /// <summary>
        /// With CallFrom equal to "FD", it waits for the database, stores
        /// ACCOUNT_DETAIL_REFRESH_DATA as "1" and asks the account service to run. In every other
        /// case it calls goBack.
        /// </summary>
        public void doNothing()
        {
            if (CallFrom == "FD")
            {
                // .Result blocks the calling thread until the database task completes.
                var abs = AppUtility.GetDatabaseAsync("doNothing", 152).Result;
                // The flag is written before the service call, so it is already stored when
                // AccountCallAccountService starts.
                abs.CheckAndCreateOrUpdateAppProperty("ACCOUNT_DETAIL_REFRESH_DATA", "1", "doNothing", 153);
                // The ?. makes this a no-op when no service implementation is set.
                AppUtility.ServiceImpl?.AccountCallAccountService();
            }
            else
            {
                goBack();
            }
        }
        public bool IsMainAccount
        {
            get { return _IsMainAccount; }
            set
            {
                _IsMainAccount = value;
                OnPropertyChanged("IsMainAccount");
            }
        }

        public bool OverdraftIndicator
        {
            get { return _overdraftIndicator; }
            set
            {
                _overdraftIndicator = value;
                OnPropertyChanged("OverdraftIndicator");
            }
        }
        public bool BlockedTransactionIndicator
        {
            get { return _BlockedTransactionIndicator; }
            set
            {
                _BlockedTransactionIndicator = value;
                OnPropertyChanged("BlockedTransactionIndicator");
            }
        }

        public string ProductName
        {
            get { return _productName; }
            set
            {
                _productName = value;
                OnPropertyChanged("ProductName");
            }
        }

        /// <summary>The account shown (1031), and whether the page was opened other than from the account summary.</summary>
        public string AccountNumber { get; set; }
        public bool notfromaccsum { get; set; }

        public bool IsHiddenAccount
        {
            get { return _isHiddenAccount; }
            set
            {
                _isHiddenAccount = value;
                OnPropertyChanged("IsHiddenAccount");
            }
        }

        public bool IsMainAccountVisible
        {
            get { return _IsMainAccountVisible; }
            set
            {
                _IsMainAccountVisible = value;
                OnPropertyChanged("IsMainAccountVisible");
            }
        }
        public bool IsAcctStatementOptionVisible
        {
            get { return _isAcctStatementOptionVisible; }
            set
            {
                _isAcctStatementOptionVisible = value;
                OnPropertyChanged("IsAcctStatementOptionVisible");
            }
        }
        public bool IsAcctQrOptionVisible
        {
            get { return _isAcctQrOptionVisible; }
            set
            {
                _isAcctQrOptionVisible = value;
                OnPropertyChanged("IsAcctQrOptionVisible");
            }
        }
         public bool IsMuteNotificationOptionVisible
        {
            get { return _isMuteNotificationOptionVisible; }
            set
            {
                _isMuteNotificationOptionVisible = value;
                OnPropertyChanged("IsMuteNotificationOptionVisible");
            }
        }

        public bool IsHiddenAccountVisible
        {
            get { return _isHiddenAccountVisible; }
            set
            {
                _isHiddenAccountVisible = value;
                OnPropertyChanged("IsHiddenAccountVisible");
            }
        }

        public bool refreshedHiddenAccountClicked
        {
            get { return _refreshedHiddenAccountClicked; }
            set
            {
                _refreshedHiddenAccountClicked = value;
                OnPropertyChanged("refreshedHiddenAccountClicked");
            }
        }

        public bool refreshedSetAsMainAccountClicked
        {
            get { return _refreshedSetAsMainAccountClicked; }
            set
            {
                _refreshedSetAsMainAccountClicked = value;
                OnPropertyChanged("refreshedSetAsMainAccountClicked");
            }
        }

        public int VisibleOperationalAccounts
        {
            get { return _VisibleOperationalAccounts; }
            set
            {
                _VisibleOperationalAccounts = value;
                OnPropertyChanged("VisibleOperationalAccounts");
            }
        }

        public bool IsNotificationMuted
        {
            get { return _isNotificationMuted; }
            set
            {
                _isNotificationMuted = value;
                OnPropertyChanged("IsNotificationMuted");
            }
        }


        public bool IsbtnAll
        {
            get { return _IsbtnAll; }
            set
            {
                _IsbtnAll = value;
                OnPropertyChanged("IsbtnAll");
            }
        }
        public bool IsbtnBalIn
        {
            get { return _IsbtnBalIn; }
            set
            {
                _IsbtnBalIn = value;
                OnPropertyChanged("IsbtnBalIn");
            }
        }
        public bool IsbtnBalOut
        {
            get { return _IsbtnBalOut; }
            set
            {
                _IsbtnBalOut = value;
                OnPropertyChanged("IsbtnBalOut");
            }
        }

        public QRDataItemModel QRDataItems
        {
            get
            {
                return _QRDataItems;
            }
            set
            {
                _QRDataItems = value;
                OnPropertyChanged("QRDataItems");
            }
        }

        public transactionModel newvmVM
        {
            get { return _newvm; }
            set
            {
                _newvm = value;
                OnPropertyChanged("newvmVM");
            }
        }

        public string AccountNumberText
        {
            get { return _AccountNumberText; }
            set
            {
                _AccountNumberText = value;
                OnPropertyChanged("AccountNumberText");
            }
        }
        /// <summary>
        /// The spelling AvailableBalace is the bound name, so renaming it means changing every
        /// binding that uses it.
        /// </summary>
        string _AvailableBalace;
        public string AvailableBalace
        {
            get { return _AvailableBalace; }
            set
            {
                _AvailableBalace = value;
                OnPropertyChanged("AvailableBalace");
            }
        }


        /// <summary>
        /// Raises no change notice, so a view bound to it is not refreshed when it is reassigned.
        /// </summary>
        public string AvailableBalanceWithoutFormatting {
            get;
            set;
        }

        string _AccountBalance;
        public string AccountBalance
        {
            get { return _AccountBalance; }
            set
            {
                _AccountBalance = value;
                OnPropertyChanged("AccountBalance");
            }
        }

        /// <summary>
        /// Starts as a new PropertyBase, so the page-size field is never null before a value is
        /// set.
        /// </summary>
        PropertyBase _PageSize = new PropertyBase();

        public PropertyBase PageSize
        {
            get { return _PageSize; }
            set
            {
                _PageSize = value;

                OnPropertyChanged("PageSize");
            }
        }

        ObservableCollection<PopupDropDownModel> _PageSizeItemsSource = new ObservableCollection<PopupDropDownModel>();

        public ObservableCollection<PopupDropDownModel> PageSizeItemsSource
        {
            get
            {
                return _PageSizeItemsSource;
            }
            // Each assignment also sets PageSizeListPopupHeight, whose own setter raises its
            // change notice before the one for PageSizeItemsSource.
            set
            {
                _PageSizeItemsSource = value;

                // calculate new popup height
                PageSizeListPopupHeight = AppUtility.GetDropDownHeight(value, "POPUP_DROPDOWN");

                OnPropertyChanged("PageSizeItemsSource");
            }
        }

        PopupDropDownModel _PageSizeItemSelected = new PopupDropDownModel();

        public PopupDropDownModel PageSizeItemSelected
        {
            get { return _PageSizeItemSelected; }
            // UpdatePageSizeList runs before this property's own change notice, so the item
            // visibility is already updated when listeners hear of the new selection.
            set
            {
                _PageSizeItemSelected = value;

                UpdatePageSizeList(value);

                OnPropertyChanged("PageSizeItemSelected");
            }
        }
        /// <summary>
        /// Ignores a null selection or one whose OptionValue matches no item. Otherwise it builds a
        /// new collection holding the same item objects, marks each visible only if its OptionValue
        /// equals the chosen one, and assigns the new collection through the setter. For example,
        /// options 10, 20 and 50 with 20 chosen end up hidden, visible, hidden.
        /// </summary>
        void UpdatePageSizeList(PopupDropDownModel ci)
        {
            if (ci != null && PageSizeItemsSource.Any(x => x.OptionValue == ci.OptionValue))
            {
                var collection = new ObservableCollection<PopupDropDownModel>(PageSizeItemsSource);
                foreach (var x in collection)
                {
                    // Every item equal to the chosen value becomes visible, so duplicate values
                    // all show.
                    x.IsVisible = ci.OptionValue.Equals(x.OptionValue);
                }
                // Assigning a new collection is what runs the setter, recomputing the popup height
                // and raising both change notices; because the items are shared, the old
                // collection's items change as well.
                PageSizeItemsSource = collection;
            }
        }

        /// <summary>
        /// Height for the page-size popup, set only as a side effect of assigning
        /// PageSizeItemsSource.
        /// </summary>
        double _PageSizeListPopupHeight;

        public double PageSizeListPopupHeight
        {
            get
            {
                return _PageSizeListPopupHeight;
            }
            set
            {
                _PageSizeListPopupHeight = value;
                OnPropertyChanged("PageSizeListPopupHeight");
            }
        }
    }


}
