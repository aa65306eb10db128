/*
 * Holds the bindable state for the account screens: the account summary with its grouped accounts
 * and page-size picker, blocked-fund transactions and their detail, hidden accounts, overdraft
 * details and one transaction's detail. Each view model derives from ViewModelBase and sets its
 * header text from DraraRiaResx in its constructor; most also set fixed hex navigation colours.
 * Nearly every property stores a backing field and then calls OnPropertyChanged with its name, so
 * a view bound to that name re-reads it; a few auto-properties and two setters skip this. No class
 * here fetches or parses data; values arrive through the setters. The only logic on assignment is
 * the page-size picker: a selection rewrites the option flags and replaces the option list, which
 * in turn recomputes the popup height.
 */
using System.Collections.Generic;
using LorvaVel.Corporate.Models;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using LorvaVel.Shared;
using LorvaVel.Shared.Controls;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;

using LorvaVel.Corporate.ValueConverters;

using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;


namespace LorvaVel.Corporate.ViewModel.Account
{
    /// <summary>
    /// Backs the account summary screen. It keeps the grouped accounts in two forms, per-type
    /// account lists, per-currency totals as text, flags for the hidden and main account actions,
    /// and a page-size picker whose selection drives the options' visibility flags.
    /// </summary>
    public class AccountSummaryViewModel : ViewModelBase
    {
        /// <summary>
        /// A plain List, so a bound view hears of a change only when a new list is assigned through
        /// Groupedlist; adding to it in place raises nothing from this class.
        /// </summary>
        List<AccountSummaryList> _groupedList = new List<AccountSummaryList>();

        /// <summary>
        /// Observable counterpart of the grouped list: besides replacement through groupedListObs,
        /// the collection itself reports adds and removes to a bound view. Nothing here keeps it in
        /// step with _groupedList.
        /// </summary>
        ObservableCollection<AccountSummaryList> _groupedListObs = new ObservableCollection<AccountSummaryList>();
        /// <summary>
        /// SelectedGroup, TotalAmountInString and SelectredAccountName are auto-properties with no
        /// OnPropertyChanged call. A bound view reads them when the binding is made but is not told
        /// of later changes.
        /// </summary>
        public AccountSummaryList SelectedGroup { get; set; }

        /// <summary>
        /// Starts as the text "0.00", so a total shows before any amount is set.
        /// </summary>
        public string TotalAmountInString { get; set; } = "0.00";

        public string SelectredAccountName { get; set; } = string.Empty;
        /// <summary>The account picked in the list (1031), its branch (1047) and its name as shown.</summary>
        public string AccountNumber { get; set; }
        public string BranchCode { get; set; }
        public string AccountNameDisplay { get; set; }

        /// <summary>
        /// Backing fields for the notifying properties below; each starts at its type's default
        /// (false, 0 or null) until a setter runs.
        /// </summary>
        bool _refreshHiddenAccounts;
        bool _refreshSetAsMainHiddenAccounts;
        bool _refreshedHiddenAccountClicked;
        bool _refreshedSetAsMainAccountClicked;
        bool _IsMainAccount;
        bool _isHiddenAccount;
        bool _isNotificationMuted;
        string _AvailableBalace;
        int _VisibleOperationalAccounts;
        string _AccountBalance;
        LorvaVel.Shared.QRDataItemModel _QRDataItems;
        LorvaVel.Shared.BFDictionary<string, string> _paymentMap;

        bool _hashiddenaccounts;
        bool _ishiddenauthorised;
        /// <summary>
        /// The page-size state, the option list and the chosen option start as new empty objects
        /// rather than null. Bindings and UpdatePageSizeList can therefore read them before any
        /// data arrives.
        /// </summary>
        PropertyBase _PageSize = new PropertyBase();
        ObservableCollection<Shared.Models.PopupDropDownModel> _PageSizeItemsSource = new ObservableCollection<Shared.Models.PopupDropDownModel>();
        Shared.Models.PopupDropDownModel _PageSizeItemSelected = new Shared.Models.PopupDropDownModel();

         /// <summary>
         /// The currency total texts start empty, while _totalAmount and the popup height start at
         /// zero.
         /// </summary>
         string _totalAmountKHR = string.Empty;
        string _totalAmountUSD = string.Empty;
        decimal _totalAmount;
        double _PageSizeListPopupHeight;

        /// <summary>
        /// The per-type account lists start empty rather than null, so CurrentAccountList and the
        /// others can be counted or enumerated before they are filled.
        /// </summary>
        IList<LorvaVel.Shared.Models.GenericCurrentAccount> _currentAccountList = new List<LorvaVel.Shared.Models.GenericCurrentAccount>();
        IList<LorvaVel.Shared.Models.GenericDepositAccount> _depositAccountList = new List<LorvaVel.Shared.Models.GenericDepositAccount>();
        IList<LorvaVel.Shared.Models.GenericCardAccount> _cardAccountList = new List<LorvaVel.Shared.Models.GenericCardAccount>();
        IList<LorvaVel.Shared.Models.GenericLoanAccount> _loanAccountList = new List<LorvaVel.Shared.Models.GenericLoanAccount>();
        /// <summary>
        /// Observable, unlike the four IList fields above, so in-place adds and removes reach a
        /// bound view.
        /// </summary>
        ObservableCollection<ViewModel.FixedDeposit.fdModel> _depositTransactionsList = new ObservableCollection<ViewModel.FixedDeposit.fdModel>();


        /// <summary>
        /// Sets the header from the resource text and the same four navigation colours as the two
        /// blocked-transaction view models. IsMainMenuScreen is set to true only in this view model
        /// in this file.
        /// </summary>
        public AccountSummaryViewModel()
        {
            HeaderText = DraraRiaResx.label_summary;

            NavigationBackgroundColor = "#0a3b7d";
            NavigationCircleBackgroundColor = "#0a3b7d";
            NavigationCircleOutlineColor = "#FFFFFF";
            NavigationTextColor = "#FFFFFF";
            IsMainMenuScreen = true;
        }

    
        /// <summary>
        /// Each notifying setter in these view models assigns and notifies even when the value is
        /// unchanged. Setting one of these refresh flags to true twice therefore notifies twice.
        /// </summary>
        public bool refreshHiddenAccounts
        {
            get
            {
                return _refreshHiddenAccounts;
            }
            set
            {
                _refreshHiddenAccounts = value;
                // The string passed to OnPropertyChanged must match the property name exactly,
                // including this lower-case first letter. A renamed property needs its string
                // changed too.
                OnPropertyChanged("refreshHiddenAccounts");
            }
        }

        public bool refreshSetAsMainHiddenAccounts
        {
            get
            {
                return _refreshSetAsMainHiddenAccounts;
            }
            set
            {
                _refreshSetAsMainHiddenAccounts = value;
                OnPropertyChanged("refreshSetAsMainHiddenAccounts");
            }
        }

        public bool refreshedHiddenAccountClicked
        {
            get
            {
                return _refreshedHiddenAccountClicked;
            }
            set
            {
                _refreshedHiddenAccountClicked = value;
                OnPropertyChanged("refreshedHiddenAccountClicked");
            }
        }

        public bool refreshedSetAsMainAccountClicked
        {
            get
            {
                return _refreshedSetAsMainAccountClicked;
            }
            set
            {
                _refreshedSetAsMainAccountClicked = value;
                OnPropertyChanged("refreshedSetAsMainAccountClicked");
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

        public bool IsHiddenAccount
        {
            get { return _isHiddenAccount; }
            set
            {
                _isHiddenAccount = value;
                OnPropertyChanged("IsHiddenAccount");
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

        /// <summary>
        /// Balances are kept as display text, not numbers; no formatting happens here.
        /// </summary>
        public string AvailableBalace
        {
            get { return _AvailableBalace; }
            set
            {
                _AvailableBalace = value;
                OnPropertyChanged("AvailableBalace");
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

        public string AccountBalance
        {
            get { return _AccountBalance; }
            set
            {
                _AccountBalance = value;
                OnPropertyChanged("AccountBalance");
            }
        }

        public List<AccountSummaryList> Groupedlist
        {
            get
            {
                return _groupedList;
            }
            set
            {
                _groupedList = value;
                OnPropertyChanged("Groupedlist");
            }
        }
        public ObservableCollection<AccountSummaryList> groupedListObs
        {
            get
            {
                return _groupedListObs;
            }
            set
            {
                _groupedListObs = value;
                OnPropertyChanged("groupedListObs");
            }
        }

        /// <summary>
        /// Starts as an empty model rather than null, so bindings to its members have an object to
        /// read before a real item is assigned.
        /// </summary>
        LorvaVel.Corporate.Models.ModelAccountSummary _AccountSummaryItemSelected = new Models.ModelAccountSummary();
        public LorvaVel.Corporate.Models.ModelAccountSummary AccountSummaryItemSelected
        {
            get
            {
                return _AccountSummaryItemSelected;
            }
            set
            {
                _AccountSummaryItemSelected = value;
                OnPropertyChanged("AccountSummaryItemSelected");
            }
        }

        /// <summary>
        /// Each currency total is a separate string; neither is derived from TotalAmount in this
        /// class.
        /// </summary>
        public string TotalAmountKHR
        {
            get
            {
                return _totalAmountKHR;
            }
            set
            {
                _totalAmountKHR = value;
                OnPropertyChanged("TotalAmountKHR");
            }
        }
        public string TotalAmountUSD
        {
            get
            {
                return _totalAmountUSD;
            }
            set
            {
                _totalAmountUSD = value;
                OnPropertyChanged("TotalAmountUSD");
            }
        }

        public LorvaVel.Shared.QRDataItemModel QRDataItems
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

        public LorvaVel.Shared.BFDictionary<string, string> PaymentMap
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

        public bool HasHiddenAccounts
        {
            get
            {
                return _hashiddenaccounts;
            }
            set
            {
                _hashiddenaccounts = value;
                OnPropertyChanged("HasHiddenAccounts");
            }
        }

        public bool IsHiddenAuthorised
        {
            get
            {
                return _ishiddenauthorised;
            }
            set
            {
                _ishiddenauthorised = value;
                OnPropertyChanged("IsHiddenAuthorised");
            }
        }

        /// <summary>
        /// Replacing one of these lists notifies bound views. Changing one in place does not, since
        /// they are typed as IList rather than ObservableCollection.
        /// </summary>
        public IList<LorvaVel.Shared.Models.GenericCurrentAccount> CurrentAccountList
        {
            get
            {
                return _currentAccountList;
            }
            set
            {
                _currentAccountList = value;
                OnPropertyChanged("CurrentAccountList");
            }
        }

        public IList<LorvaVel.Shared.Models.GenericDepositAccount> DepositAccountList
        {
            get
            {
                return _depositAccountList;
            }
            set
            {
                _depositAccountList = value;
                OnPropertyChanged("DepositAccountList");
            }
        }

        public IList<LorvaVel.Shared.Models.GenericCardAccount> CardAccountList
        {
            get
            {
                return _cardAccountList;
            }
            set
            {
                _cardAccountList = value;
                OnPropertyChanged("CardAccountList");
            }
        }

        public IList<LorvaVel.Shared.Models.GenericLoanAccount> LoanAccountList
        {
            get
            {
                return _loanAccountList;
            }
            set
            {
                _loanAccountList = value;
                OnPropertyChanged("LoanAccountList");
            }
        }

        public ObservableCollection<ViewModel.FixedDeposit.fdModel> DepositTransList
        {
            get
            {
                return _depositTransactionsList;
            }
            set
            {
                _depositTransactionsList = value;
                OnPropertyChanged("DepositTransList");
            }
        }


        /// <summary>
        /// Raw rows as BFDictionary string maps. As an auto-property it raises no change
        /// notification, so a bound view is not told when it is replaced.
        /// </summary>
        public System.Collections.Generic.IList<LorvaVel.Shared.BFDictionary<string, string>> ParsedResponse { get; set; }

        /// <summary>
        /// The setter only stores the value and raises no OnPropertyChanged, so a bound view keeps
        /// the value it first read. The text totals above are set separately.
        /// </summary>
        public decimal TotalAmount
        {
            get
            {
                return _totalAmount;
            }
            set
            {
                _totalAmount = value;
            }
        }

        public PropertyBase PageSize
        {
            get
            {
                return _PageSize;
            }
            set
            {
                _PageSize = value;
                OnPropertyChanged("PageSize");
            }
        }

        /// <summary>
        /// Assigning a new option list first recomputes PageSizeListPopupHeight from it through
        /// AppUtility.GetDropDownHeight with the "POPUP_DROPDOWN" key, then notifies. The height
        /// notification therefore comes before the list notification. The height follows every
        /// replacement, including the one UpdatePageSizeList makes.
        /// </summary>
        public ObservableCollection<Shared.Models.PopupDropDownModel> PageSizeItemsSource
        {
            get
            {
                return _PageSizeItemsSource;
            }
            set
            {
                _PageSizeItemsSource = value;
                PageSizeListPopupHeight = AppUtility.GetDropDownHeight(value, "POPUP_DROPDOWN");

                OnPropertyChanged("PageSizeItemsSource");
            }
        }
        /// <summary>
        /// Stores the pick, then lets UpdatePageSizeList rebuild the option flags before notifying,
        /// so a view reacting to the selection already sees the updated list. A null choice, or one
        /// not in the list, is still stored and announced but leaves the options unchanged.
        /// </summary>
        public Shared.Models.PopupDropDownModel PageSizeItemSelected
        {
            get
            {
                return _PageSizeItemSelected;
            }
            set
            {
                _PageSizeItemSelected = value;
                UpdatePageSizeList(value);
                OnPropertyChanged("PageSizeItemSelected");
            }
        }

        /// <summary>
        /// Marks the chosen option. Only when ci is non-null and some option shares its
        /// OptionValue, it copies the options into a new collection, sets IsVisible true on each
        /// option whose OptionValue equals the choice and false on the rest, and assigns the new
        /// collection through PageSizeItemsSource. Example: three options with the second chosen
        /// come out false, true, false.
        /// </summary>
        void UpdatePageSizeList(Shared.Models.PopupDropDownModel ci)
        {
            // "ci is null == false" reads as (ci is null) == false, that is, ci is not null. The
            // Any check stops a choice that is absent from the list from clearing every flag to
            // false.
            if (ci is null == false && PageSizeItemsSource.Any(x => x.OptionValue == ci.OptionValue))
            {
                // Because a new collection is built and then assigned, the PageSizeItemsSource
                // setter runs: it recomputes the popup height and tells bound views there is a new
                // list instance.
                ObservableCollection<Shared.Models.PopupDropDownModel> items = new ObservableCollection<Shared.Models.PopupDropDownModel>(PageSizeItemsSource);

                // reflect the selection
                foreach (Shared.Models.PopupDropDownModel item in items)
                {
                    // Several options sharing the chosen OptionValue would all be marked visible.
                    item.IsVisible = ci.OptionValue.Equals(item.OptionValue);
                }

                PageSizeItemsSource = items;
            }
        }

        /// <summary>
        /// Set by the PageSizeItemsSource setter. A value assigned directly is overwritten the next
        /// time the option list is replaced.
        /// </summary>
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

    /// <summary>
    /// One group of the summary list. It is itself a List of account models, with Heading,
    /// HeadingId and OrderID describing the group. AccountsList is a separate property, not the
    /// group's own elements. Nothing here keeps the two in step, so code must fill whichever one
    /// the view reads.
    /// </summary>
    public class AccountSummaryList : List<Corporate.Models.ModelAccountSummary>
    {
        public string Heading { get; set; }
        public string HeadingId { get; set; }
        public string OrderID { get; set; }
        public List<Corporate.Models.ModelAccountSummary> AccountsList { get; set; }
    }



    /// <summary>
    /// Holds the fields of one blocked-fund transaction for a detail page. All four are display
    /// strings that are null until set.
    /// </summary>
    public class BlockedTransactionsDetailViewModel : ViewModelBase
    {
        string _OriginalAmount;
        string _TransactionId;
        string _CreatedDate;
        string _Remark;

        public BlockedTransactionsDetailViewModel()
        {
            HeaderText = DraraRiaResx.label_TransactionDetails;

            NavigationBackgroundColor = "#0a3b7d";
            NavigationCircleBackgroundColor = "#0a3b7d";
            NavigationCircleOutlineColor = "#FFFFFF";
            NavigationTextColor = "#FFFFFF";
        }

        public string OriginalAmount
        {
            get
            {
                return _OriginalAmount;
            }
            set
            {
                _OriginalAmount = value;
                OnPropertyChanged("OriginalAmount");
            }
        }
        public string TransactionId
        {
            get
            {
                return _TransactionId;
            }
            set
            {
                _TransactionId = value;
                OnPropertyChanged("TransactionId");
            }
        }

        public string CreatedDate
        {
            get
            {
                return _CreatedDate;
            }
            set
            {
                _CreatedDate = value;
                OnPropertyChanged("CreatedDate");
            }
        }
        public string Remark
        {
            get
            {
                return _Remark;
            }
            set
            {
                _Remark = value;
                OnPropertyChanged("Remark");
            }
        }

    }




    /// <summary>
    /// Backs the blocked-fund list: product name, account number and blocked balance as text, a
    /// colour for amounts, and the transactions grouped into BlockedAccountsTransactionModel
    /// sections.
    /// </summary>
    public class BlockedTransactionsViewModel : ViewModelBase
    {
        /// <summary>
        /// Starts as an empty collection rather than null.
        /// </summary>
        ObservableCollection<BlockedAccountsTransactionModel> _ListItemCollection = new ObservableCollection<BlockedAccountsTransactionModel>();
        /// <summary>Set when the page was closed from its overlay rather than back to the account summary.</summary>
        public bool notfromaccsum { get; set; }
        string _ProductName;
        string _AccountNumberText;
        string _BlockedBalance;
        Color _AmountColor;
        public BlockedTransactionsViewModel()
        {
            HeaderText = DraraRiaResx.label_blocked_fund_transaction;

            NavigationBackgroundColor = "#0a3b7d";
            NavigationCircleBackgroundColor = "#0a3b7d";
            NavigationCircleOutlineColor = "#FFFFFF";
            NavigationTextColor = "#FFFFFF";
        }

        public string ProductName
        {
            get
            {
                return _ProductName;
            }
            set
            {
                _ProductName = value;
                OnPropertyChanged("ProductName");
            }
        }

        public string AccountNumberText
        {
            get
            {
                return _AccountNumberText;
            }
            set
            {
                _AccountNumberText = value;
                OnPropertyChanged("AccountNumberText");
            }
        }

        public string BlockedBalance
        {
            get
            {
                return _BlockedBalance;
            }
            set
            {
                _BlockedBalance = value;
                OnPropertyChanged("BlockedBalance");
            }
        }

        public Color AmountColor
        {
            get
            {
                return _AmountColor;
            }
            set
            {
                _AmountColor = value;
                OnPropertyChanged("AmountColor");
            }
        }

        public ObservableCollection<BlockedAccountsTransactionModel> ListItemCollection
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
    }

    /// <summary>
    /// A group of blocked transactions that is itself the list of its members, labelled by Heading.
    /// Order is an int, unlike OrderID in AccountSummaryList, which is a string. TransactionList is
    /// separate storage from the group's own elements.
    /// </summary>
    public class BlockedAccountsTransactionModel : List<Models.BlockedTransactionModel>
    {
        public string Heading { get; set; }
        public int Order { get; set; }
        public List<LorvaVel.Corporate.Models.BlockedTransactionModel> TransactionList { get; set; }
    }

    /// <summary>
    /// Backs the hidden accounts page. It keeps the raw hidden accounts as BFDictionary string maps
    /// in HiddenAccountList and the display models in HiddenAccountCollection. The two are
    /// independent, so filling one does not fill the other. Per-currency totals are kept as text.
    /// </summary>
    public class HiddenAccountsViewModel : ViewModelBase
    {
        string _totalAmountKHR = string.Empty;
        string _totalAmountUSD = string.Empty;

        List<BFDictionary<string, string>> _hiddenAccountList = new List<BFDictionary<string, string>>();
        ObservableCollection<Corporate.Models.ModelAccountSummary> _hiddenAccountCollection = new ObservableCollection<Corporate.Models.ModelAccountSummary>();

        public System.Collections.Generic.IList<LorvaVel.Shared.BFDictionary<string, string>> ParsedResponse { get; set; }

        /// <summary>
        /// Only the navigation background colour is set here; this constructor leaves the circle,
        /// outline and text colours unset.
        /// </summary>
        public HiddenAccountsViewModel()
        {
            HeaderText = DraraRiaResx.label_hidden_account;

            NavigationBackgroundColor = "#0a3b7d";
        }

        public string TotalAmountKHR
        {
            get
            {
                return _totalAmountKHR;
            }
            set
            {
                _totalAmountKHR = value;
                OnPropertyChanged("TotalAmountKHR");
            }
        }
        public string TotalAmountUSD
        {
            get
            {
                return _totalAmountUSD;
            }
            set
            {
                _totalAmountUSD = value;
                OnPropertyChanged("TotalAmountUSD");
            }
        }

        public List<BFDictionary<string, string>> HiddenAccountList
        {
            get
            {
                return _hiddenAccountList;
            }
            set
            {
                _hiddenAccountList = value;
                OnPropertyChanged("HiddenAccountList");
            }
        }

        public ObservableCollection<Corporate.Models.ModelAccountSummary> HiddenAccountCollection
        {
            get
            {
                return _hiddenAccountCollection;
            }
            set
            {
                _hiddenAccountCollection = value;
                OnPropertyChanged("HiddenAccountCollection");
            }
        }
    }   

    /// <summary>
    /// Holds an overdraft account's figures for display, all as ready-made strings: limit,
    /// Utilzation, accrued interest, excess amount, expiry date, interestrate and commitment fees,
    /// plus the account's name and number.
    /// </summary>
    public class OverdraftAccountViewModel : ViewModelBase
    {
        /// <summary>
        /// Every string starts empty rather than null, and IsVisible starts true.
        /// </summary>
        string _OverdraftLimit = string.Empty;
        string _Utilzation = string.Empty;
        string _AccruedInterest = string.Empty;
        string _ExcessAmount = string.Empty;
        string _ExpiryDate = string.Empty;
        string _interestrate = string.Empty;
        string _CommitmentFees = string.Empty;
        string _AccountName = string.Empty;
        string _AccountNumber = string.Empty;
        bool _isVisible = true;


        /// <summary>
        /// Sets only the header and the navigation background colour.
        /// </summary>
        public OverdraftAccountViewModel()
        {
            HeaderText = DraraRiaResx.lblOverDraftAccountDetails;
           
            NavigationBackgroundColor = "#0a3b7d";
        }

        /// <summary>
        /// The properties here declare set before get; the order has no effect.
        /// </summary>
        public string OverdraftLimit
        {
            set
            {
                _OverdraftLimit = value;
                OnPropertyChanged("OverdraftLimit");
            }

            get
            {
                return _OverdraftLimit;
            }
        }

        public string Utilzation
        {
            set
            {
                _Utilzation = value;
                OnPropertyChanged("Utilzation");
            }

            get
            {
                return _Utilzation;
            }
        }

        public string AccruedInterest
        {
            set
            {
                _AccruedInterest = value;
                OnPropertyChanged("AccruedInterest");
            }

            get
            {
                return _AccruedInterest;
            }
        }

        public string ExcessAmount
        {
            set
            {
                _ExcessAmount = value;
                OnPropertyChanged("ExcessAmount");
            }

            get
            {
                return _ExcessAmount;
            }
        }

        public string ExpiryDate
        {
            set
            {
                _ExpiryDate = value;
                OnPropertyChanged("ExpiryDate");
            }

            get
            {
                return _ExpiryDate;
            }
        }

        public string interestrate
        {
            set
            {
                _interestrate = value;
                OnPropertyChanged("interestrate");
            }

            get
            {
                return _interestrate;
            }
        }

        public string CommitmentFees
        {
            set
            {
                _CommitmentFees = value;
                OnPropertyChanged("CommitmentFees");
            }

            get
            {
                return _CommitmentFees;
            }
        }

        public string AccountName
        {
            set
            {
                _AccountName = value;
                OnPropertyChanged("AccountName");
            }

            get
            {
                return _AccountName;
            }
        }

        public string AccountNumber
        {
            set
            {
                _AccountNumber = value;
                OnPropertyChanged("AccountNumber");
            }

            get
            {
                return _AccountNumber;
            }
        }

        public bool IsVisible
        {
            set
            {
                _isVisible = value;
                OnPropertyChanged("IsVisible");
            }

            get
            {
                return _isVisible;
            }
        }

    }



    /// <summary>
    /// Backs the detail page of a single transaction. It holds the amount text with separate styles
    /// for amount and currency, flags and text for the repeat/refund action and the PDF,
    /// identifiers and dates, beneficiary and bank fields, and narration. All values are set from
    /// outside; nothing is parsed or formatted here.
    /// </summary>
    public class TransactionDetailViewModel : ViewModelBase
    {
        string _AccountName;
        string _AccountNumber;
        /// <summary>The account the transaction belongs to (the source account of an inter-account transfer).</summary>
        public string AccountName { get => _AccountName; set { _AccountName = value; OnPropertyChanged(nameof(AccountName)); } }
        /// <summary>
        /// AccountName and AccountNumber pass nameof(...) to OnPropertyChanged, so renaming them
        /// keeps the notification name right. The other properties here use string literals that
        /// must be edited by hand.
        /// </summary>
        public string AccountNumber { get => _AccountNumber; set { _AccountNumber = value; OnPropertyChanged(nameof(AccountNumber)); } }
        Style _AmountStyle;
        Style _CurrencyStyle;
        string _amount;
        bool _IsRepeatRefundVisible;
        string _RefundRepeatText;
        string _RepeatRefundIcon;
        bool _IsPdfVisible;
        
        LorvaVel.Shared.BFDictionary<string, string> _FinancialTransactionDB;
        string _TransactionType;
        string _TransactionId;
        string _ServiceDescription;
        string _Detail1;
        string _Detail2;
        string _Detail3;
        string _OriginalAmount;
        string _TransactionCode;
        string _CreatedDate;
        string _ValueDate;
        string _Remark;
        string _OtherParty;
        string _beneficiaryAccountNumber;
        string _beneficiaryName;
        string _beneficiaryBankName;
        string _beneficiaryBankSwiftBic;
        string _paymentPurpose;
        string _narration;
        string _chargePayer;
        bool _isApplicable;
        string _txn_value_datetime;
        bool _isWhoShallVisible;
        string  _isWhoShallValue;


        /// <summary>
        /// Sets only the header text. Unlike the other view models in this file, it sets no
        /// navigation colours.
        /// </summary>
        public TransactionDetailViewModel()
        {
            HeaderText = Shared.Resources.DraraRiaResx.label_account_details;
        }

        public Style AmountStyle
        {
            get
            {
                return _AmountStyle;
            }
            set
            {
                _AmountStyle = value;
                OnPropertyChanged("AmountStyle");
            }
        }

        public Style CurrencyStyle
        {
            get
            {
                return _CurrencyStyle;
            }
            set
            {
                _CurrencyStyle = value;
                OnPropertyChanged("CurrencyStyle");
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

        /// <summary>
        /// IsRepeatRefundVisible, RefundRepeatText and RepeatRefundIcon are set independently;
        /// showing the action does not fill its text or icon.
        /// </summary>
        public bool IsRepeatRefundVisible
        {
            get
            {
                return _IsRepeatRefundVisible;
            }
            set
            {
                _IsRepeatRefundVisible = value;
                OnPropertyChanged("IsRepeatRefundVisible");
            }
        }

        public string RefundRepeatText
        {
            get
            {
                return _RefundRepeatText;
            }
            set
            {
                _RefundRepeatText = value;
                OnPropertyChanged("RefundRepeatText");
            }
        }

        public string RepeatRefundIcon
        {
            get
            {
                return _RepeatRefundIcon;
            }
            set
            {
                _RepeatRefundIcon = value;
                OnPropertyChanged("RepeatRefundIcon");
            }
        }

        public bool IsPdfVisible
        {
            get
            {
                return _IsPdfVisible;
            }
            set
            {
                _IsPdfVisible = value;
                OnPropertyChanged("IsPdfVisible");
            }
        }

        /// <summary>
        /// The setter stores the map without calling OnPropertyChanged, so bound views are not told
        /// when it changes. The display fields are set separately from it.
        /// </summary>
        public LorvaVel.Shared.BFDictionary<string, string> FinancialTransactionDB
        {
            get
            {
                return _FinancialTransactionDB;
            }
            set
            {
                _FinancialTransactionDB = value;
            }
        }

        public string TransactionType
        {
            get
            {
                return _TransactionType;
            }
            set
            {
                _TransactionType = value;
                OnPropertyChanged("TransactionType");
            }
        }

        public string TransactionId
        {
            get
            {
                return _TransactionId;
            }
            set
            {
                _TransactionId = value;
                OnPropertyChanged("TransactionId");
            }
        }

        public string ServiceDescription
        {
            get
            {
                return _ServiceDescription;
            }
            set
            {
                _ServiceDescription = value;
                OnPropertyChanged("ServiceDescription");
            }
        }

        public string Detail1
        {
            get
            {
                return _Detail1;
            }
            set
            {
                _Detail1 = value;
                OnPropertyChanged("Detail1");
            }
        }

        public string Detail2
        {
            get
            {
                return _Detail2;
            }
            set
            {
                _Detail2 = value;
                OnPropertyChanged("Detail2");
            }
        }

        public string Detail3
        {
            get
            {
                return _Detail3;
            }
            set
            {
                _Detail3 = value;
                OnPropertyChanged("Detail3");
            }
        }

        public string OriginalAmount
        {
            get
            {
                return _OriginalAmount;
            }
            set
            {
                _OriginalAmount = value;
                OnPropertyChanged("OriginalAmount");
            }
        }
        public string TransactionCode
        {
            get
            {
                return _TransactionCode;
            }
            set
            {
                _TransactionCode = value;
                OnPropertyChanged("TransactionCode");
            }
        }
        public string CreatedDate
        {
            get
            {
                return _CreatedDate;
            }
            set
            {
                _CreatedDate = value;
                OnPropertyChanged("CreatedDate");
            }
        }
        public string ValueDate
        {
            get
            {
                return _ValueDate;
            }
            set
            {
                _ValueDate = value;
                OnPropertyChanged("ValueDate");
            }
        }
        public string Remark
        {
            get
            {
                return _Remark;
            }
            set
            {
                _Remark = value;
                OnPropertyChanged("Remark");
            }
        }
        public string OtherParty
        {
            get
            {
                return _OtherParty;
            }
            set
            {
                _OtherParty = value;
                OnPropertyChanged("OtherParty");
            }
        }
        public string BeneficiaryAccountNumber
        {
            get
            {
                return _beneficiaryAccountNumber;
            }
            set
            {
                _beneficiaryAccountNumber = value;
                OnPropertyChanged("BeneficiaryAccountNumber");
            }
        }

        public string BeneficiaryName
        {
            get
            {
                return _beneficiaryName;
            }
            set
            {
                _beneficiaryName = value;
                OnPropertyChanged("BeneficiaryName");
            }
        }
        public string BeneficiaryBankName
        {
            get
            {
                return _beneficiaryBankName;
            }
            set
            {
                _beneficiaryBankName = value;
                OnPropertyChanged("BeneficiaryBankName");
            }
        }

        public string BeneficiaryBankSwiftBic
        {
            get
            {
                return _beneficiaryBankSwiftBic;
            }
            set
            {
                _beneficiaryBankSwiftBic = value;
                OnPropertyChanged("BeneficiaryBankSwiftBic");
            }
        }
        public string PaymentPurpose
        {
            get
            {
                return _paymentPurpose;
            }
            set
            {
                _paymentPurpose = value;
                OnPropertyChanged("PaymentPurpose");
            }
        }
        public string Narration
        {
            get
            {
                return _narration;
            }
            set
            {
                _narration = value;
                OnPropertyChanged("Narration");
            }
        }
        public string ChargePayer
        {
            get
            {
                return _chargePayer;
            }
            set
            {
                _chargePayer = value;
                OnPropertyChanged("ChargePayer");
            }
        }

        public bool IsApplicable
        {
            get
            {
                return _isApplicable;
            }
            set
            {
                _isApplicable = value;
                OnPropertyChanged("IsApplicable");
            }
        }

        /// <summary>
        /// Kept apart from ValueDate; nothing here derives one from the other.
        /// </summary>
        public string Txn_Value_Datetime
        {
            get
            {
                return _txn_value_datetime;
            }
            set
            {
                _txn_value_datetime = value;
                OnPropertyChanged("Txn_Value_Datetime");
            }
        }

        /// <summary>
        /// IsWhoShallValue holds a string, not a bool. It and this visibility flag are set
        /// independently.
        /// </summary>
        public bool IsWhoShallVisible
        {
            get
            {
                return _isWhoShallVisible;
            }
            set
            {
                _isWhoShallVisible = value;
                OnPropertyChanged("IsWhoShallVisible");
            }
        }

        public string IsWhoShallValue
        {
            get
            {
                return _isWhoShallValue;
            }
            set
            {
                _isWhoShallValue = value;
                OnPropertyChanged("IsWhoShallValue");
            }
        }
    }
}
