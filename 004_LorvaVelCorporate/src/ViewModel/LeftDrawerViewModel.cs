/*
 * Bindable state of the side menu with no logic of its own: every property pairs a private field
 * with the base's SetProperty, so a value goes through SetProperty only when assigned through the
 * property, never when the field is written directly. Nothing in this class fills or links the
 * values, so whoever opens the drawer must set them. Until then the language defaults hold: every
 * label, the user's details and both row lists are null, and every privilege and state flag is
 * false.
 */
using System.Collections.ObjectModel;
using LorvaVel.Shared;

namespace LorvaVel.Corporate.ViewModel
{
    /// <summary>
    /// The post-logon shell's side menu (LeftDrawer): the logon data it was opened with, the menu
    /// labels, the user's details, and which menus the user's privileges show.
    /// </summary>
    public class LeftDrawerViewModel : ViewModelBase
    {
        /// <summary>
        /// An ObservableCollection, so rows added or removed after assignment raise collection
        /// events as well as the setter's notice; compare Data, which promises only IList.
        /// </summary>
        private ObservableCollection<BFDictionary<string, string>> _accountServiceResponse;
        public ObservableCollection<BFDictionary<string, string>> AccountServiceResponse { get => _accountServiceResponse; set => SetProperty(ref _accountServiceResponse, value); }

        /// <summary>
        /// Labels are held as text and never looked up here; a label left unset stays null.
        /// </summary>
        private string _accountsLabel;
        public string AccountsLabel { get => _accountsLabel; set => SetProperty(ref _accountsLabel, value); }

        /// <summary>
        /// Plain text; nothing here reads the app's version itself.
        /// </summary>
        private string _appVersion;
        public string AppVersion { get => _appVersion; set => SetProperty(ref _appVersion, value); }

        /// <summary>
        /// Privilege flags start false and this class never assigns them, so each reads false until
        /// a caller sets it to true.
        /// </summary>
        private bool _authorizationPriviledge;
        public bool AuthorizationPriviledge { get => _authorizationPriviledge; set => SetProperty(ref _authorizationPriviledge, value); }

        private string _authorizeLabel;
        public string AuthorizeLabel { get => _authorizeLabel; set => SetProperty(ref _authorizeLabel, value); }

        private string _beneficiaryLabel;
        public string BeneficiaryLabel { get => _beneficiaryLabel; set => SetProperty(ref _beneficiaryLabel, value); }

        private bool _billPaymentPriviledge;
        public bool BillPaymentPriviledge { get => _billPaymentPriviledge; set => SetProperty(ref _billPaymentPriviledge, value); }

        private string _billsLabel;
        public string BillsLabel { get => _billsLabel; set => SetProperty(ref _billsLabel, value); }

        private bool _branchPriviledge;
        public bool BranchPriviledge { get => _branchPriviledge; set => SetProperty(ref _branchPriviledge, value); }

        private bool _cardPriviledge;
        public bool CardPriviledge { get => _cardPriviledge; set => SetProperty(ref _cardPriviledge, value); }

        /// <summary>
        /// ChatLabel and ChatPriviledge are separate values: setting the label does not set the
        /// privilege, nor the other way round.
        /// </summary>
        private string _chatLabel;
        public string ChatLabel { get => _chatLabel; set => SetProperty(ref _chatLabel, value); }

        private bool _chatPriviledge;
        public bool ChatPriviledge { get => _chatPriviledge; set => SetProperty(ref _chatPriviledge, value); }

        /// <summary>
        /// Only the IList interface is promised, so adding or removing rows inside the current list
        /// does not pass through this setter; assigning a new list through the property does. Each
        /// row maps string keys to string values, the shape the web-service answers take in the
        /// account pages.
        /// </summary>
        private IList<BFDictionary<string, string>> _data;
        public IList<BFDictionary<string, string>> Data { get => _data; set => SetProperty(ref _data, value); }

        private bool _eWalletPriviledge;
        public bool EWalletPriviledge { get => _eWalletPriviledge; set => SetProperty(ref _eWalletPriviledge, value); }

        private string _exchangeRateLabel;
        public string ExchangeRateLabel { get => _exchangeRateLabel; set => SetProperty(ref _exchangeRateLabel, value); }

        private bool _exchangeRatePriviledge;
        public bool ExchangeRatePriviledge { get => _exchangeRatePriviledge; set => SetProperty(ref _exchangeRatePriviledge, value); }

        private bool _favoritesPriviledge;
        public bool FavoritesPriviledge { get => _favoritesPriviledge; set => SetProperty(ref _favoritesPriviledge, value); }

        private bool _fixedDepositPriviledge;
        public bool FixedDepositPriviledge { get => _fixedDepositPriviledge; set => SetProperty(ref _fixedDepositPriviledge, value); }

        private string _homeLabel;
        public string HomeLabel { get => _homeLabel; set => SetProperty(ref _homeLabel, value); }

        private string _inviteFriendsLabel;
        public string InviteFriendsLabel { get => _inviteFriendsLabel; set => SetProperty(ref _inviteFriendsLabel, value); }

        /// <summary>
        /// Separate from the drawer page's own FlyoutIsPresented, which its row handlers set
        /// directly; nothing in this class ties the two together.
        /// </summary>
        private bool _isFlyoutPresented;
        public bool IsFlyoutPresented { get => _isFlyoutPresented; set => SetProperty(ref _isFlyoutPresented, value); }

        /// <summary>
        /// Starts false; this class neither sets nor clears it, so any first-load handling depends
        /// on a caller assigning it.
        /// </summary>
        private bool _isLoadedFirstTime;
        public bool IsLoadedFirstTime { get => _isLoadedFirstTime; set => SetProperty(ref _isLoadedFirstTime, value); }

        private bool _isLogoutNotVisible;
        public bool IsLogoutNotVisible { get => _isLogoutNotVisible; set => SetProperty(ref _isLogoutNotVisible, value); }

        /// <summary>
        /// A flag beside SwapContractLabel; neither is set from the other.
        /// </summary>
        private bool _isSwapContract;
        public bool IsSwapContract { get => _isSwapContract; set => SetProperty(ref _isSwapContract, value); }

        /// <summary>
        /// Both last-logon values are strings, so no date parsing or formatting happens here; the
        /// caller supplies them as text, and the two are not kept in step.
        /// </summary>
        private string _lastLogin;
        public string LastLogin { get => _lastLogin; set => SetProperty(ref _lastLogin, value); }

        private string _lastLoginDate;
        public string LastLoginDate { get => _lastLoginDate; set => SetProperty(ref _lastLoginDate, value); }

        private string _loanLabel;
        public string LoanLabel { get => _loanLabel; set => SetProperty(ref _loanLabel, value); }

        private bool _loanPriviledge;
        public bool LoanPriviledge { get => _loanPriviledge; set => SetProperty(ref _loanPriviledge, value); }

        private string _locationLabel;
        public string LocationLabel { get => _locationLabel; set => SetProperty(ref _locationLabel, value); }

        private string _logoutLabel;
        public string LogoutLabel { get => _logoutLabel; set => SetProperty(ref _logoutLabel, value); }

        private bool _myAccountPriviledge;
        public bool MyAccountPriviledge { get => _myAccountPriviledge; set => SetProperty(ref _myAccountPriviledge, value); }

        private bool _newAccountPriviledge;
        public bool NewAccountPriviledge { get => _newAccountPriviledge; set => SetProperty(ref _newAccountPriviledge, value); }

        private string _paymentTemplatesLabel;
        public string PaymentTemplatesLabel { get => _paymentTemplatesLabel; set => SetProperty(ref _paymentTemplatesLabel, value); }

        /// <summary>
        /// Held as the caller gives it; no formatting or masking is applied here.
        /// </summary>
        private string _phoneNumber;
        public string PhoneNumber { get => _phoneNumber; set => SetProperty(ref _phoneNumber, value); }

        private bool _scanQRPriviledge;
        public bool ScanQRPriviledge { get => _scanQRPriviledge; set => SetProperty(ref _scanQRPriviledge, value); }

        private string _scheduleLabel;
        public string ScheduleLabel { get => _scheduleLabel; set => SetProperty(ref _scheduleLabel, value); }

        private bool _schedulePriviledge;
        public bool SchedulePriviledge { get => _schedulePriviledge; set => SetProperty(ref _schedulePriviledge, value); }

        private string _securityTipsLabel;
        public string SecurityTipsLabel { get => _securityTipsLabel; set => SetProperty(ref _securityTipsLabel, value); }

        private bool _serviceRequestPriviledge;
        public bool ServiceRequestPriviledge { get => _serviceRequestPriviledge; set => SetProperty(ref _serviceRequestPriviledge, value); }

        private bool _settingPriviledge;
        public bool SettingPriviledge { get => _settingPriviledge; set => SetProperty(ref _settingPriviledge, value); }

        private string _settingsLabel;
        public string SettingsLabel { get => _settingsLabel; set => SetProperty(ref _settingsLabel, value); }

        private string _swapContractLabel;
        public string SwapContractLabel { get => _swapContractLabel; set => SetProperty(ref _swapContractLabel, value); }

        private string _transferLabel;
        public string TransferLabel { get => _transferLabel; set => SetProperty(ref _transferLabel, value); }

        private bool _transferPriviledge;
        public bool TransferPriviledge { get => _transferPriviledge; set => SetProperty(ref _transferPriviledge, value); }

        private bool _usingStoredLogonResponse;
        public bool UsingStoredLogonResponse { get => _usingStoredLogonResponse; set => SetProperty(ref _usingStoredLogonResponse, value); }

        /// <summary>
        /// The last of the labels; like the others it is null until assigned.
        /// </summary>
        private string _welcomeLabel;
        public string WelcomeLabel { get => _welcomeLabel; set => SetProperty(ref _welcomeLabel, value); }
    }
}
