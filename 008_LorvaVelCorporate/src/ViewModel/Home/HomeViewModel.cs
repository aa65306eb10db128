/*
 * Holds the signed-in home screen's state: masked and unmasked balance lists with their list
 * heights, currency flags, totals, account lists by type, banners, privilege tiles and
 * notification badges, most of them as properties that raise a change notification when set.
 * ShowBalance and HandleMenuTap switch between the masked and unmasked balance views, using a text
 * parameter compared against the show-balance label. ShowBalance first defers itself while log-on
 * confirmation is pending. It then waits, for bounded times, on a stored app property leaving "1"
 * and on TotalAmount becoming zero or more, and gives up if the total never arrives.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Windows.Input;
using LorvaVel.Corporate.Models;
using LorvaVel.Shared;
using LorvaVel.Shared.Contracts;
using LorvaVel.Shared.Data;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;
using LorvaVel.Shared.Service;
using Microsoft.Maui.ApplicationModel;

namespace LorvaVel.Corporate.ViewModel.Home
{
    public class HomeViewModel : ViewModelBase
    {
        /// <summary>
        /// Both commands are created in the constructor and hand their parameter to ShowBalance and
        /// HandleMenuTap.
        /// </summary>
        public ICommand ShowBalanceCommand { get; private set; }
        public ICommand HandleMenuTapCommand { get; private set; }

        /// <summary>
        /// Raw account service response rows; unlike most properties here, replacing it raises no
        /// change notification.
        /// </summary>
        public IList<BFDictionary<string, string>> AccountServiceRespons { get; set; }
        private bool _usingStoredLogonResponse = false;
        public bool UsingStoredLogonResponse { get => _usingStoredLogonResponse; set { _usingStoredLogonResponse = value; OnPropertyChanged("UsingStoredLogonResponse"); } }
        /// <summary>
        /// Minus one marks a total not yet received. ShowBalance waits while it is negative, and
        /// only the TotalAmount setter changes it.
        /// </summary>
        private decimal _totalAmount = -1;
        /// <summary>
        /// Both balance strings start as a currency sign followed by asterisks, and nothing in this
        /// class replaces them.
        /// </summary>
        private string _BalanceInKHR = "៛******";
        private string _BalanceInUSD = "$******";
        /// <summary>
        /// The currency flags start false and change only through hasKHR and hasUSD.
        /// </summary>
        private bool _haskhr = false;
        private bool _hasusd = false;
        // Masked AccountBalanceSummary
        private ObservableCollection<ShowHideAccountBalanceModel> _MaskedBalanceList = new ObservableCollection<ShowHideAccountBalanceModel>();

        /// <summary>
        /// ShowBalance and HandleMenuTap switch between this list and UnmaskedBalanceList by
        /// flipping IsMaskedBalanceToShow and IsUnmaskedBalanceToShow. Neither method touches the
        /// lists themselves.
        /// </summary>
        public ObservableCollection<ShowHideAccountBalanceModel> MaskedBalanceList
        {
            get => _MaskedBalanceList;
            set
            {
                _MaskedBalanceList = value;
                OnPropertyChanged("MaskedBalanceList");
            }
        }
        // Unmasked AccountBalanceSummary

        private ObservableCollection<ShowHideAccountBalanceModel> _UnmaskedBalanceList = new ObservableCollection<ShowHideAccountBalanceModel>();

        public ObservableCollection<ShowHideAccountBalanceModel> UnmaskedBalanceList
        {
            get => _UnmaskedBalanceList;
            set
            {
                _UnmaskedBalanceList = value;
                OnPropertyChanged("UnmaskedBalanceList");
            }
        }
        // Masked Listview Height
        private int _MaskedBalanceListViewHeight = 80;

        public int MaskedBalanceListViewHeight
        {
            get => _MaskedBalanceListViewHeight;
            set
            {
                _MaskedBalanceListViewHeight = value;
                OnPropertyChanged("MaskedBalanceListViewHeight");
            }
        }
        // Unmasked Listview Height
        private int _UnmaskedBalanceListViewHeight = 80;

        public int UnmaskedBalanceListViewHeight
        {
            get => _UnmaskedBalanceListViewHeight;
            set
            {
                _UnmaskedBalanceListViewHeight = value;
                OnPropertyChanged("UnmaskedBalanceListViewHeight");
            }
        }
        public bool hasKHR
        {
            get => _haskhr;
            set
            {
                _haskhr = value;
                OnPropertyChanged("hasKHR");
            }
        }
        public bool hasUSD
        {
            get => _hasusd;
            set
            {
                _hasusd = value;
                OnPropertyChanged("hasUSD");
            }
        }
        /// <summary>
        /// The totals start as empty strings, not null, until they are set.
        /// </summary>
        private string _totalAmountKHR = string.Empty;
        public string TotalAmountKHR
        {
            get => _totalAmountKHR;
            set
            {
                _totalAmountKHR = value;
                OnPropertyChanged("TotalAmountKHR");
            }
        }
        private string _totalAmountUSD = string.Empty;
        public string TotalAmountUSD
        {
            get => _totalAmountUSD;
            set
            {
                _totalAmountUSD = value;
                OnPropertyChanged("TotalAmountUSD");
            }
        }

        /// <summary>
        /// Auto-property with no change notification, so a later assignment does not refresh
        /// bindings.
        /// </summary>
        public String TotalAmountInString { get; set; } = "0.00";
        public string BalanceInKHR
        {
            get => _BalanceInKHR;
            set
            {
                _BalanceInKHR = value;
                OnPropertyChanged("BalanceInKHR");
            }
        }
        public string BalanceInUSD
        {
            get => _BalanceInUSD;
            set
            {
                _BalanceInUSD = value;
                OnPropertyChanged("BalanceInUSD");
            }
        }
        /// <summary>
        /// The toggle methods set this true with the unmasked view and false with the masked one.
        /// </summary>
        private bool _IsShowBalance = false;
        public bool IsShowBalance
        {
            get => _IsShowBalance;
            set
            {
                _IsShowBalance = value;
                OnPropertyChanged("IsShowBalance");
            }
        }

        private ObservableCollection<BoxImageModel> _itemCollectionOfPrivileges = new ObservableCollection<BoxImageModel>();

        public ObservableCollection<BoxImageModel> ItemCollectionOfPrivileges { get => _itemCollectionOfPrivileges; set { _itemCollectionOfPrivileges = value; OnPropertyChanged("ItemCollectionOfPrivileges"); } }

        /// <summary>
        /// A plain list kept beside the observable privilege collection; nothing here copies
        /// between the two.
        /// </summary>
        private List<BoxImageModel> _previousItemCollectionOfPrivileges = new List<BoxImageModel>();

        public List<BoxImageModel> PreviousItemCollectionOfPrivileges { get => _previousItemCollectionOfPrivileges; set { _previousItemCollectionOfPrivileges = value; OnPropertyChanged("PreviousItemCollectionOfPrivileges"); } }

        /// <summary>
        /// The selected privilege starts as a new, empty model, not null.
        /// </summary>
        private BoxImageModel _itemCollectionOfPrivilegesSelected = new BoxImageModel();

        public BoxImageModel ItemCollectionOfPrivilegesSelected { get => _itemCollectionOfPrivilegesSelected; set { _itemCollectionOfPrivilegesSelected = value; OnPropertyChanged("ItemCollectionOfPrivilegesSelected"); } }

        private bool _accountSummaryView = false;

        public bool accountSummaryView
        {
            get => _accountSummaryView;
            set
            {
                _accountSummaryView = value;
                OnPropertyChanged("accountSummaryView");
            }
        }

        /// <summary>
        /// Copied from AppUtility.CustomerName when the view model is built, so a later change
        /// there is not seen until UserName is assigned.
        /// </summary>
        private string _name = AppUtility.CustomerName;
        public string UserName
        {
            get => _name;
            set
            {
                _name = value;
                OnPropertyChanged("UserName");
            }
        }
        /// <summary>
        /// Masked starts true and unmasked false. Both toggle methods always assign the two as
        /// opposites, together with IsShowBalance and ButtonLabel.
        /// </summary>
        private bool isMaskedBalanceToShow = true;
        public bool IsMaskedBalanceToShow
        {
            get
            {
                return isMaskedBalanceToShow;

            }
            set
            {
                isMaskedBalanceToShow = value;
                OnPropertyChanged("IsMaskedBalanceToShow");

            }

        }
        private bool isUnmaskedBalanceToShow = false;
        public bool IsUnmaskedBalanceToShow
        {
            get
            {
                return isUnmaskedBalanceToShow;

            }
            set
            {
                isUnmaskedBalanceToShow = value;
                OnPropertyChanged("IsUnmaskedBalanceToShow");

            }

        }
        /// <summary>
        /// Toggles the balance display. If p trims to the show-balance text, the unmasked balances
        /// appear and ButtonLabel becomes the hide text; any other non-empty value brings back the
        /// masked view and the show label. The method blocks its calling thread on the database and
        /// on sleeps, and applies the change later on the main thread.
        /// </summary>
        public void ShowBalance(object p)
        {
            // While log-on confirmation is pending, the call and its parameter are registered to
            // run after authentication and this attempt ends, so this method reveals nothing
            // before then.
            if (AppUtility.BankflexUtilityImpl.IsAuthenticationPending(true))
            {
                AppUtility.BankflexUtilityImpl?.SetPostAuthenticationInvokeFunction(ShowBalance, p);
                return;
            }

            // Result blocks the calling thread until the database is available.
            LorvaVelDatabase database = AppUtility.GetDatabaseAsync().Result;
            // A value of "1" in this stored app property holds the toggle back; null, empty or any
            // other value lets it go on at once.
            String processStatusChange = database.CheckAndRetrieveAppProperty("UPDATE_HOME_BINDING_CONTEXT_2");
            if (!string.IsNullOrEmpty(processStatusChange) && "1".Equals(processStatusChange))
            {
                int num = 0;
                AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);

                while (!string.IsNullOrEmpty(processStatusChange) && "1".Equals(processStatusChange))
                {
                    // num is tested before it is incremented, so the loop sleeps for num 0 through
                    // 100 and breaks at 101. That is at most 101 waits of 100 ms, about 10
                    // seconds, even if the flag never clears.
                    if (num++ > 100)
                        break;
                    Thread.Sleep(100);
                    processStatusChange = database.CheckAndRetrieveAppProperty("UPDATE_HOME_BINDING_CONTEXT_2");
                }
                // The loader is hidden whether the flag cleared or the retry limit ran out.
                AppUtility.BankflexUtilityImpl?.HideLoader();
            }
            // Polls for i from 0 to 100: at most 101 sleeps of 200 ms, about 20 seconds, stopping
            // as soon as TotalAmount is set to zero or more.
            if (_totalAmount < 0)
            {
                for (int i = 0; (_totalAmount < 0) && i <= 100; i++)
                {
                    Thread.Sleep(200);
                }


            }
            // If no total arrived, the toggle is dropped and the display and ButtonLabel stay
            // unchanged.
            if (_totalAmount < 0)
            {
                return;
            }

            // Convert.ToString turns a null parameter into an empty string, which the next check
            // skips.
            var ptype = Convert.ToString(p);

            if (!string.IsNullOrEmpty(ptype))
            {
                // The property changes are posted to the main thread and may run after this method
                // has returned; the lambda captures ptype.
                MainThread.BeginInvokeOnMainThread(() =>
                {

                    // Example: when p is the show-balance text, the unmasked view appears and
                    // ButtonLabel becomes the hide text. Passing that hide text next fails this
                    // test and restores the masked view. Any other text also lands in the masked
                    // branch.
                    if (ptype.Trim().Equals(BankFlexResx.label_show_balance_home))
                    {
                        IsShowBalance = true;
                        ButtonLabel = BankFlexResx.label_hide_balance;
                        IsUnmaskedBalanceToShow = true;
                        IsMaskedBalanceToShow = false;
                    }
                    else
                    {
                        IsShowBalance = false;
                        ButtonLabel = BankFlexResx.label_show_balance_home;
                        IsUnmaskedBalanceToShow = false;
                        IsMaskedBalanceToShow = true;
                    }
                });
            }

        }

        /// <summary>
        /// Starts at the show-balance text, matching the initial masked state.
        /// </summary>
        private string _ButtonLabel = BankFlexResx.label_show_balance_home;

        public string ButtonLabel { get => _ButtonLabel; set { _ButtonLabel = value; OnPropertyChanged("ButtonLabel"); } }

        private ObservableCollection<BannerModel> _itemCollectionOfPromotions = new ObservableCollection<BannerModel>();

        public ObservableCollection<BannerModel> ItemCollectionOfPromotions { get => _itemCollectionOfPromotions; set { _itemCollectionOfPromotions = value; OnPropertyChanged("ItemCollectionOfPromotions"); } }

        private ObservableCollection<BFDictionary<string, string>> _parsedReponse = new ObservableCollection<BFDictionary<string, string>>();

        public ObservableCollection<BFDictionary<string, string>> ParsedReponse
        {
            get => _parsedReponse; set
            {
                _parsedReponse = value;
                OnPropertyChanged("ParsedReponse");
            }
        }

        public HomeViewModel()
        {
           
                ShowBalanceCommand = new Command(ShowBalance);
                HandleMenuTapCommand = new Command(HandleMenuTap);

            // The home counts as the main menu screen, and its header comes from the
            // channel-specific resource lookup.
            IsMainMenuScreen = true;
            HeaderText = AppUtility.GetResouceValueForChannel("label_home");
            // Contract swapping is offered only when more than one corporate user is loaded; a
            // null list gives false.
            IsSwapContract = AppUtility.CorporateUserList != null && AppUtility.CorporateUserList.Count() > 1;

        }
        /// <summary>
        /// A public field rather than a property, so changing it raises no notification.
        /// </summary>
        public bool CanClose = true;

        /// <summary>
        /// Applies the same masked or unmasked toggle as ShowBalance, keyed the same way on p
        /// against the show-balance text. It first runs the same bounded wait on the stored flag,
        /// with the loader shown. It skips the authentication deferral and the wait for
        /// TotalAmount. It also assigns the properties on the calling thread instead of posting
        /// them to the main thread.
        /// </summary>
        public void HandleMenuTap(object p)
        {
            LorvaVelDatabase database = AppUtility.GetDatabaseAsync().Result;
            String processStatusChange = database.CheckAndRetrieveAppProperty("UPDATE_HOME_BINDING_CONTEXT_2");
            if (!string.IsNullOrEmpty(processStatusChange) && "1".Equals(processStatusChange))
            {
                int num = 0;
                AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);

                while (!string.IsNullOrEmpty(processStatusChange) && "1".Equals(processStatusChange))
                {
                    if (num++ > 100)
                        break;
                    Thread.Sleep(100);
                    processStatusChange = database.CheckAndRetrieveAppProperty("UPDATE_HOME_BINDING_CONTEXT_2");
                }
                AppUtility.BankflexUtilityImpl?.HideLoader();
            }
            var ptype = Convert.ToString(p);

            if (!string.IsNullOrEmpty(ptype))
            {
                if (ptype.Trim().Equals(BankFlexResx.label_show_balance_home))
                {
                    IsShowBalance = true;
                    ButtonLabel = BankFlexResx.label_hide_balance;
                    IsUnmaskedBalanceToShow = true;
                    IsMaskedBalanceToShow = false;
                }
                else
                {
                    IsShowBalance = false;
                    ButtonLabel = BankFlexResx.label_show_balance_home;
                    IsUnmaskedBalanceToShow = false;
                    IsMaskedBalanceToShow = true;
                }
            }

        }

        private int _bannerHeight;

        public int BannerHeight
        {
            get => _bannerHeight;
            set
            {
                _bannerHeight = value;
                OnPropertyChanged("BannerHeight");
            }
        }

        private bool _promotionalBannerToDownload;

        public bool PromotionalBannerToDownload
        {
            get => _promotionalBannerToDownload;
            set
            {
                _promotionalBannerToDownload = value;
                OnPropertyChanged("PromotionalBannerToDownload");
            }
        }

        /// <summary>
        /// The account lists by product type start empty rather than null, and each is replaced
        /// whole through its setter.
        /// </summary>
        private IList<GenericCurrentAccount> _currentAccountList = new List<GenericCurrentAccount>();

        public IList<GenericCurrentAccount> CurrentAccountList { get => _currentAccountList; set { _currentAccountList = value; OnPropertyChanged("CurrentAccountList"); } }

        private IList<GenericDepositAccount> _depositAccountList = new List<GenericDepositAccount>();

        public IList<GenericDepositAccount> DepositAccountList { get => _depositAccountList; set { _depositAccountList = value; OnPropertyChanged("DepositAccountList"); } }

        private IList<GenericCardAccount> _cardAccountList = new List<GenericCardAccount>();

        public IList<GenericCardAccount> CardAccountList { get => _cardAccountList; set { _cardAccountList = value; OnPropertyChanged("CardAccountList"); } }

        private IList<GenericLoanAccount> _loanAccountList = new List<GenericLoanAccount>();

        public IList<GenericLoanAccount> LoanAccountList { get => _loanAccountList; set { _loanAccountList = value; OnPropertyChanged("LoanAccountList"); } }

        private bool _isAccountBeingUpdated;

        public bool IsAccountBeingUpdated { get => _isAccountBeingUpdated; set { _isAccountBeingUpdated = value; OnPropertyChanged("IsAccountBeingUpdated"); } }
        /// <summary>
        /// Writes the field with no notification. A value of zero or more lets a waiting or later
        /// ShowBalance go on.
        /// </summary>
        public decimal TotalAmount { get => _totalAmount; set => _totalAmount = value; }

        private ImageSource _BannerAds;

        public ImageSource BannerAds
        {
            get => _BannerAds;
            set
            {
                _BannerAds = value;
                OnPropertyChanged("BannerAds");
            }
        }
        private ObservableCollection<HomeBannerAds> _CarouselBannerCollection = new ObservableCollection<HomeBannerAds>();

        public ObservableCollection<HomeBannerAds> CarouselBannerCollection
        {
            get => _CarouselBannerCollection;
            set
            {
                _CarouselBannerCollection = value;
                OnPropertyChanged("CarouselBannerCollection");
            }
        }

        private IList<BFDictionary<string, string>> _AccountBalanceList = new List<BFDictionary<string, string>>();
        public IList<BFDictionary<string, string>> AccountBalanceList
        {
            get => _AccountBalanceList; set { _AccountBalanceList = value; OnPropertyChanged("AccountBalanceList"); }
        }
        private string _TotalNumbersOfAccounts;
        public string TotalNumbersOfAccounts
        {
            get => _TotalNumbersOfAccounts;
            set
            {
                _TotalNumbersOfAccounts = value;
                OnPropertyChanged("TotalNumbersOfAccounts");
            }
        }
        private bool _IsBalancePopulated = false;
        public bool IsBalancePopulated
        {
            get => _IsBalancePopulated; set
            {
                _IsBalancePopulated = value;
                OnPropertyChanged("IsBalancePopulated");
            }
        }
        private bool _isAuthenticationPending;
        /// <summary>Whether the log-on is still to be confirmed (the PIN step) before a tile opens its page.</summary>
        public bool IsAuthenticationPending { get => _isAuthenticationPending; set => SetProperty(ref _isAuthenticationPending, value); }

        private bool _isNotificationToShow;
        /// <summary>Whether the notification bell shows.</summary>
        public bool IsNotificationToShow { get => _isNotificationToShow; set => SetProperty(ref _isNotificationToShow, value); }

        private bool _isNotificationCountToShow;
        /// <summary>Whether the unread-notification badge shows.</summary>
        public bool IsNotificationCountToShow { get => _isNotificationCountToShow; set => SetProperty(ref _isNotificationCountToShow, value); }

        /// <summary>
        /// The raw unread count and the text for the badge are kept apart, and nothing here derives
        /// one from the other.
        /// </summary>
        private string _unreadNotificationCount;
        public string UnreadNotificationCount { get => _unreadNotificationCount; set => SetProperty(ref _unreadNotificationCount, value); }

        private string _unreadNotificationCountToShow;
        public string UnreadNotificationCountToShow { get => _unreadNotificationCountToShow; set => SetProperty(ref _unreadNotificationCountToShow, value); }

        private bool _isSubMenuVisible;
        /// <summary>Whether the home's sub-menu is open (a tap on the page's background closes it).</summary>
        public bool IsSubMenuVisible { get => _isSubMenuVisible; set => SetProperty(ref _isSubMenuVisible, value); }
    }
}
