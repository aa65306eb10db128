using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using LorvaVel.Corporate.Common;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;

namespace LorvaVel.Corporate.ViewModel
{
    /// <summary>
    /// Base of the screens' view models: change notification, the navigation bar's header and
    /// colours, the amount/currency fields, drop-down popup sizes and the account lists the
    /// transfer screens share.
    /// </summary>
    public class ViewModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public ViewModelBase()
        {
        }

        /// <summary>For view models made by their page: the page and the navigation it was pushed on.</summary>
        public ViewModelBase(INavigation navigation, ContentPage page)
        {
            pageNavigation = navigation;
            ContentPage = page;
        }

        private readonly INavigation pageNavigation;

        public static readonly Color DefaultBrushColor = Color.FromArgb("#0A3B7D");
        public static readonly Color DefaultTextColor = Colors.White;

        /// <summary>Currency codes to the symbols shown beside amount fields.</summary>
        public static readonly IReadOnlyDictionary<string, string> DefaultCurrencySymbols = new Dictionary<string, string>
        {
            ["USD"] = "$", ["KHR"] = "៛", ["THB"] = "฿", ["LAK"] = "₭", ["EUR"] = "€", ["GBP"] = "£",
            ["CNY"] = "¥", ["JPY"] = "¥", ["VND"] = "₫", ["FJD"] = "FJ$", ["AUD"] = "A$", ["SGD"] = "S$",
        };

        public void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>Sets the field and notifies when the value changed.</summary>
        protected bool SetProperty<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
            {
                return false;
            }
            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        #region Navigation bar

        private string headerText;
        public string HeaderText { get => headerText; set => SetProperty(ref headerText, value); }

        private string navigationBackgroundColor;
        public string NavigationBackgroundColor { get => navigationBackgroundColor; set => SetProperty(ref navigationBackgroundColor, value); }

        private string navigationTextColor;
        public string NavigationTextColor { get => navigationTextColor; set => SetProperty(ref navigationTextColor, value); }

        private string navigationCircleBackgroundColor;
        public string NavigationCircleBackgroundColor { get => navigationCircleBackgroundColor; set => SetProperty(ref navigationCircleBackgroundColor, value); }

        private string navigationCircleOutlineColor;
        public string NavigationCircleOutlineColor { get => navigationCircleOutlineColor; set => SetProperty(ref navigationCircleOutlineColor, value); }

        private Thickness postLogonDefaultThemeMargin;
        public Thickness PostLogonDefaultThemeMargin { get => postLogonDefaultThemeMargin; set => SetProperty(ref postLogonDefaultThemeMargin, value); }

        private bool isBackVisibleValue = true;
        public bool isBackVisible { get => isBackVisibleValue; set => SetProperty(ref isBackVisibleValue, value); }

        private bool isFavouriteIconVisible;
        public bool IsFavouriteIconVisible { get => isFavouriteIconVisible; set => SetProperty(ref isFavouriteIconVisible, value); }

        private bool isMainMenuScreen;
        public bool IsMainMenuScreen { get => isMainMenuScreen; set => SetProperty(ref isMainMenuScreen, value); }

        private bool isCompletionScreen;
        public bool IsCompletionScreen { get => isCompletionScreen; set => SetProperty(ref isCompletionScreen, value); }

        private bool isSettingIconVisible;
        public bool IsSettingIconVisible { get => isSettingIconVisible; set => SetProperty(ref isSettingIconVisible, value); }

        private bool is3DotsVisible;
        public bool Is3DotsVisible { get => is3DotsVisible; set => SetProperty(ref is3DotsVisible, value); }

        private bool isContactUsVisible;
        public bool IsContactUsVisible { get => isContactUsVisible; set => SetProperty(ref isContactUsVisible, value); }

        private bool isSwapContract;
        public bool IsSwapContract { get => isSwapContract; set => SetProperty(ref isSwapContract, value); }

        /// <summary>What the bar's back button does; set by the page.</summary>
        public Action NavigationAction { get; set; }

        /// <summary>The page the view model is shown on.</summary>
        public ContentPage ContentPage { get; set; }

        /// <summary>The navigation of the shell the pages are pushed on.</summary>
        public INavigation Navigation => (AppUtility.AppShell as NavigableElement)?.Navigation ?? pageNavigation ?? ContentPage?.Navigation;

        /// <summary>Back to the home screen.</summary>
        public void GoToHome()
        {
            AppUtility.BankflexUtilityImpl?.NavigateToHome();
        }

        /// <summary>Back to the previous page.</summary>
        public void goBack()
        {
            AppUtility.BankflexUtilityImpl?.GoBack();
        }

        #endregion

        #region Amounts and currencies

        private string sourceAccountCurrency;
        public string SourceAccountCurrency { get => sourceAccountCurrency; set => SetProperty(ref sourceAccountCurrency, value); }

        private string accountCurrency;
        public string AccountCurrency { get => accountCurrency; set => SetProperty(ref accountCurrency, value); }

        private string currencySymbol;
        public string CurrencySymbol { get => currencySymbol; set => SetProperty(ref currencySymbol, value); }

        private bool currencySymbolToShow;
        public bool CurrencySymbolToShow { get => currencySymbolToShow; set => SetProperty(ref currencySymbolToShow, value); }

        public Dictionary<string, string> CurrencySymbolMap { get; } = new Dictionary<string, string>(DefaultCurrencySymbols);

        private string equiUSDAmount;
        public string EquiUSDAmount { get => equiUSDAmount; set => SetProperty(ref equiUSDAmount, value); }

        private string equiUSDCurrency;
        public string EquiUSDCurrency { get => equiUSDCurrency; set => SetProperty(ref equiUSDCurrency, value); }

        private string accountNumberforDisplay;
        public string AccountNumberforDisplay { get => accountNumberforDisplay; set => SetProperty(ref accountNumberforDisplay, value); }

        /// <summary>The back end's equivalent-amount rows (1043 currency, 1036 amount) for the payment currency.</summary>
        public List<BFDictionary<string, string>> EquivalentDataBundle { get; set; } = new List<BFDictionary<string, string>>();

        #endregion

        #region Form state

        private bool isPopUpDropDownOpen;
        public bool IsPopUpDropDownOpen { get => isPopUpDropDownOpen; set => SetProperty(ref isPopUpDropDownOpen, value); }

        /// <summary>Set by the page once its first appearance has built the screen, so a return to it doesn't build it again.</summary>
        public bool IsLoadedFirstTime { get; set; }

        /// <summary>Lets the page draw under the iOS safe area (its header paints the status bar's strip).</summary>
        public void RemoveSafeAreaInset(BindableObject page)
        {
            if (page is Page p)
            {
                Microsoft.Maui.Controls.PlatformConfiguration.iOSSpecific.Page.SetUseSafeArea(p, false);
            }
        }

        private bool isInputTransparent;
        /// <summary>True while a request or authorisation is under way: the page takes no input.</summary>
        public bool IsInputTransparent { get => isInputTransparent; set => SetProperty(ref isInputTransparent, value); }

        #endregion

        #region Authorisation

        /// <summary>What the page does when the back end's answer is an error (set by the page, run by the call's callback).</summary>
        public Action OnError { get; set; }

        /// <summary>The mechanism code the user authorises with (1301 PIN, 1332 fingerprint, 1651 face, 1652 biometric, OTP...), sent as field 1233.</summary>
        public string SelectedAuthenticationType { get; set; } = string.Empty;

        /// <summary>The mechanism the authorisation pop-up shows as chosen.</summary>
        public string CurrentAuthorisationMechanism { get; set; } = string.Empty;

        /// <summary>
        /// Asks the device's biometric sensor to confirm the user. The caller has picked the
        /// mechanism and the stored hash key it will send; a sensor that isn't ready or enrolled
        /// shows the not-enrolled alert. True only when the user was confirmed.
        /// </summary>
        public async Task<bool> PerformFingerprintAuthentication(string authorisationMechanism, string biometricHashKey = null)
        {
            var biometric = Plugin.Maui.Biometric.BiometricAuthenticationService.Default;
            if (await biometric.GetAuthenticationStatusAsync(Plugin.Maui.Biometric.AuthenticatorStrength.Strong) != Plugin.Maui.Biometric.BiometricHwStatus.Success)
            {
                AppUtility.BankflexUtilityImpl?.HideLoader();
                var alert = AppUtility.BankflexUtilityImpl?.ShowBankflexAlert(LorvaVel.Shared.Resources.DraraRiaResx.error + "!", LorvaVel.Shared.Resources.DraraRiaResx.fingerprint_not_activated_enrolled, LorvaVel.Shared.Resources.DraraRiaResx.btnOk);
                if (alert != null)
                {
                    await alert;
                }
                return false;
            }
            var request = new Plugin.Maui.Biometric.AuthenticationRequest
            {
                Title = AppUtility.GetResouceValueForChannel("main_application_label_name"),
                Description = LorvaVel.Shared.Resources.DraraRiaResx.label_use_fingerprint,
                AllowPasswordAuth = false,
            };
            var response = await biometric.AuthenticateAsync(request, CancellationToken.None);
            if (response.Status != Plugin.Maui.Biometric.BiometricResponseStatus.Success)
            {
                return false;
            }
            return true;
        }

        #endregion

        #region Menus

        /// <summary>A menu works unless the bank lists its code in AppUtility.MenusDisabled (comma-separated).</summary>
        public bool IsMenuFunctional(string menuCode)
        {
            if (string.IsNullOrEmpty(menuCode) || string.IsNullOrEmpty(AppUtility.MenusDisabled))
            {
                return true;
            }
            return !AppUtility.MenusDisabled.Split(',').Any(m => m.Trim().Equals(menuCode, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>Menus that open before the user has authenticated: help, exchange rates, branches.</summary>
        static readonly string[] MenusWithoutAuthentication = { "1969", "1071", "1967" };

        /// <summary>Whether a menu may run while authentication is still pending; the others wait for it.</summary>
        public bool IsAuthenticationNotRequiredBeforeInvoke(string menuCode) => MenusWithoutAuthentication.Contains(menuCode);

        private bool isFieldLabelVisible;
        public bool IsFieldLabelVisible { get => isFieldLabelVisible; set => SetProperty(ref isFieldLabelVisible, value); }

        private bool isButtonEnable;
        public bool IsButtonEnable { get => isButtonEnable; set => SetProperty(ref isButtonEnable, value); }

        private bool isFormValid;
        /// <summary>True when every required field of the form holds a valid value (set by the page's checks).</summary>
        public bool IsFormValid { get => isFormValid; set => SetProperty(ref isFormValid, value); }

        private bool isRecurringTransfer;
        /// <summary>The payment repeats on a schedule (frequency, start and end dates).</summary>
        public bool IsRecurringTransfer { get => isRecurringTransfer; set => SetProperty(ref isRecurringTransfer, value); }

        private bool isFutureDated;
        /// <summary>The payment is made once, on a later date.</summary>
        public bool IsFutureDated { get => isFutureDated; set => SetProperty(ref isFutureDated, value); }

        private Color buttonColor = DefaultBrushColor;
        public Color ButtonColor { get => buttonColor; set => SetProperty(ref buttonColor, value); }

        private Color buttonTextColor = DefaultTextColor;
        public Color ButtonTextColor { get => buttonTextColor; set => SetProperty(ref buttonTextColor, value); }

        private bool isRecurringVisible;
        public bool IsRecurringVisible { get => isRecurringVisible; set => SetProperty(ref isRecurringVisible, value); }

        private bool isRecurringValue;
        public bool isRecurring { get => isRecurringValue; set => SetProperty(ref isRecurringValue, value); }

        private bool paymentMode;
        public bool PaymentMode { get => paymentMode; set => SetProperty(ref paymentMode, value); }

        private bool isTnCVisible;
        public bool IsTnCVisible { get => isTnCVisible; set => SetProperty(ref isTnCVisible, value); }

        private string startDate;
        public string StartDate { get => startDate; set => SetProperty(ref startDate, value); }

        private string endDate;
        public string EndDate { get => endDate; set => SetProperty(ref endDate, value); }

        #endregion

        #region Drop-downs and account lists

        private double transferFromPopupHeight;
        public double TransferFromPopupHeight { get => transferFromPopupHeight; set => SetProperty(ref transferFromPopupHeight, value); }

        private double transferToPopupHeight;
        public double TransferToPopupHeight { get => transferToPopupHeight; set => SetProperty(ref transferToPopupHeight, value); }

        private double payFromPopupHeight;
        public double PayFromPopupHeight { get => payFromPopupHeight; set => SetProperty(ref payFromPopupHeight, value); }

        private double accountPopupHeight;
        public double AccountPopupHeight { get => accountPopupHeight; set => SetProperty(ref accountPopupHeight, value); }

        private double currencyDropdownHeight;
        public double CurrencyDropdownHeight { get => currencyDropdownHeight; set => SetProperty(ref currencyDropdownHeight, value); }

        private double depositFromPopupHeight;
        public double DepositFromPopupHeight { get => depositFromPopupHeight; set => SetProperty(ref depositFromPopupHeight, value); }

        private ObservableCollection<DropDownAccountModel> fromAccountList = new ObservableCollection<DropDownAccountModel>();
        public ObservableCollection<DropDownAccountModel> FromAccountList { get => fromAccountList; set => SetProperty(ref fromAccountList, value); }

        private ObservableCollection<DropDownAccountModel> toAccountList = new ObservableCollection<DropDownAccountModel>();
        public ObservableCollection<DropDownAccountModel> ToAccountList { get => toAccountList; set => SetProperty(ref toAccountList, value); }

        private ObservableCollection<PopupDropDownModel> frequencyItemSource = new ObservableCollection<PopupDropDownModel>();
        public ObservableCollection<PopupDropDownModel> FrequencyItemSource { get => frequencyItemSource; set => SetProperty(ref frequencyItemSource, value); }

        // None picked yet is an empty choice (as the standing order's), which the forms' checks refuse.
        private PopupDropDownModel frequencyItemSelected = new PopupDropDownModel();
        public virtual PopupDropDownModel FrequencyItemSelected { get => frequencyItemSelected; set => SetProperty(ref frequencyItemSelected, value); }

        #endregion

        #region Create and authorise (review screens)

        /// <summary>
        /// Field "2522" of a create request: "1" asks the back end which authorisation the
        /// instruction needs, "2" sends it with the PIN, OTP or biometric the user gave.
        /// </summary>
        public string CreateStep { get; set; }

        private bool isFeeVisible;
        public bool IsFeeVisible { get => isFeeVisible; set => SetProperty(ref isFeeVisible, value); }

        private ImageSource screenShot;
        /// <summary>The (blurred) picture of the form shown behind the review.</summary>
        public ImageSource ScreenShot { get => screenShot; set => SetProperty(ref screenShot, value); }

        #endregion

        #region Back-end answers

        /// <summary>True when the answer holds the back end's error row (no alert).</summary>
        public bool HasException(IList<BFDictionary<string, string>> response)
        {
            return Utility.GetExceptionRow(response) != null;
        }

        /// <summary>True when the answer marks the transaction facility as locked (see AppUtility).</summary>
        public bool IsTransactionFacilityLockedIndicator(IList<BFDictionary<string, string>> response)
        {
            return AppUtility.IsTransactionFacilityLockedIndicator(response);
        }

        /// <summary>Whether the bank's processing status of the last instruction passed to GetInstructionStatusFromBank is shown.</summary>
        public bool TransactionStatusToShow { get; set; }

        /// <summary>The bank's processing status of that instruction, as the user reads it.</summary>
        public string MessageFromBank { get; set; }

        /// <summary>The colour (hex) of that status's badge.</summary>
        public string InstructionStatusBackgroundColor { get; set; }

        /// <summary>
        /// Reads the bank's processing status of an instruction (field 1547) and leaves it in
        /// MessageFromBank, InstructionStatusBackgroundColor and TransactionStatusToShow for the
        /// caller to copy. It is shown only once the instruction has left the company's
        /// authorisation (instructionStatus, field 2324/1066, no longer waiting, declined,
        /// reverted or expired) and the bank has said something.
        /// </summary>
        public string GetInstructionStatusFromBank(string instructionStatus, string bankStatus)
        {
            MessageFromBank = AppUtility.GetTransactionStatus(bankStatus, false) ?? string.Empty;
            InstructionStatusBackgroundColor = AppUtility.GetTransactionStatusColor(bankStatus);
            var state = (instructionStatus ?? string.Empty).Trim().ToUpperInvariant();
            bool withCompany = state.StartsWith("WAITING") || state is "PENDING" or "REJECTED" or "DECLINED" or "DEAUTHORISED" or "REVERTED BACK" or "EXPIRED";
            TransactionStatusToShow = !withCompany && !string.IsNullOrEmpty(MessageFromBank);
            return MessageFromBank;
        }

        /// <summary>How the authorisation list names the status (see Utility).</summary>
        public string GetInstructionStatusForAuthorizationListAndView(string status, string nextAuthorisationLevel)
        {
            return Utility.GetInstructionStatusForAuthorizationListAndView(status, nextAuthorisationLevel);
        }

        #endregion
    }
}
