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
        public INavigation Navigation => (AppUtility.AppShell as NavigableElement)?.Navigation ?? ContentPage?.Navigation;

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

        #endregion

        #region Form state

        private bool isPopUpDropDownOpen;
        public bool IsPopUpDropDownOpen { get => isPopUpDropDownOpen; set => SetProperty(ref isPopUpDropDownOpen, value); }

        private bool isFieldLabelVisible;
        public bool IsFieldLabelVisible { get => isFieldLabelVisible; set => SetProperty(ref isFieldLabelVisible, value); }

        private bool isButtonEnable;
        public bool IsButtonEnable { get => isButtonEnable; set => SetProperty(ref isButtonEnable, value); }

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

        private PopupDropDownModel frequencyItemSelected;
        public PopupDropDownModel FrequencyItemSelected { get => frequencyItemSelected; set => SetProperty(ref frequencyItemSelected, value); }

        #endregion

        #region Page set-up

        /// <summary>
        /// Set by a page once it has read its query attributes, so coming back to the page keeps
        /// what the user entered.
        /// </summary>
        public bool IsLoadedFirstTime { get; set; }

        /// <summary>Lets the page draw under the status bar: the iOS safe area is turned off (nothing to do on Android).</summary>
        public void RemoveSafeAreaInset(Page page)
        {
            Microsoft.Maui.Controls.PlatformConfiguration.iOSSpecific.Page.SetUseSafeArea(page.On<Microsoft.Maui.Controls.PlatformConfiguration.iOS>(), false);
        }

        #endregion

        #region Create and authorise (review screens)

        /// <summary>
        /// Field "2522" of a create request: "1" asks the back end which authorisation the
        /// instruction needs, "2" sends it with the PIN, OTP or biometric the user gave.
        /// </summary>
        public string CreateStep { get; set; }

        /// <summary>Called when the create request fails after a PIN screen, so that screen can clear and retry.</summary>
        public Action OnError { get; set; }

        /// <summary>Field "1233" of a create request: the mechanism code the user authorised with (e.g. "1827" PIN, "1230" OTP, "1332" fingerprint).</summary>
        public string SelectedAuthenticationType { get; set; }

        /// <summary>The mechanism the authorisation popup opens on; empty lets the screen choose from what the back end allows.</summary>
        public string CurrentAuthorisationMechanism { get; set; }

        private bool isInputTransparent;
        /// <summary>True while a request is on its way, so the confirm button takes no second tap.</summary>
        public bool IsInputTransparent { get => isInputTransparent; set => SetProperty(ref isInputTransparent, value); }

        private bool isFeeVisible;
        public bool IsFeeVisible { get => isFeeVisible; set => SetProperty(ref isFeeVisible, value); }

        private ImageSource screenShot;
        /// <summary>The (blurred) picture of the form shown behind the review.</summary>
        public ImageSource ScreenShot { get => screenShot; set => SetProperty(ref screenShot, value); }

        /// <summary>
        /// Asks the device's biometric prompt for the given mechanism ("1651" face, "1332"
        /// fingerprint, "1652" biometric); true when the user passed it. The hash key stored for
        /// the logon travels in the create request, not here.
        /// </summary>
        public async Task<bool> PerformFingerprintAuthentication(string authorizationMechanism, string fingerprintHashKey)
        {
            string description = authorizationMechanism switch
            {
                "1651" => LorvaVel.Shared.Resources.DraraRiaResx.use_faceid_to_confirm,
                "1332" => LorvaVel.Shared.Resources.DraraRiaResx.use_fingerprint_to_confirm,
                "1652" => LorvaVel.Shared.Resources.DraraRiaResx.use_biometric_to_confirm,
                _ => string.Empty,
            };
            var request = new Plugin.Maui.Biometric.AuthenticationRequest
            {
                Title = AppUtility.GetResouceValueForChannel("drararia"),
                NegativeText = LorvaVel.Shared.Resources.DraraRiaResx.btnCancel,
                Description = description,
                AllowPasswordAuth = false
            };
            AppUtility.ctsFingerprint = new CancellationTokenSource();
            var response = await Plugin.Maui.Biometric.BiometricAuthenticationService.Default.AuthenticateAsync(request, AppUtility.ctsFingerprint.Token);
            return response != null && response.Status == Plugin.Maui.Biometric.BiometricResponseStatus.Success;
        }

        #endregion

        #region Back-end answers

        /// <summary>True when the answer holds the back end's error row (no alert).</summary>
        public bool HasException(IList<BFDictionary<string, string>> response)
        {
            return Utility.GetExceptionRow(response) != null;
        }

        /// <summary>
        /// True when the answer marks the company's transaction facility as locked; the user is
        /// told, and the screen goes no further.
        /// </summary>
        public bool IsTransactionFacilityLockedIndicator(IList<BFDictionary<string, string>> response)
        {
            if (!AppUtility.IsTransactionFacilityLockedIndicator(response))
            {
                return false;
            }
            AppUtility.BankflexUtilityImpl?.HideLoader();
            AppUtility.BankflexUtilityImpl?.ShowBankflexAlert(LorvaVel.Shared.Resources.DraraRiaResx.label_information, LorvaVel.Shared.Resources.DraraRiaResx.label_transaction_facility_locked, LorvaVel.Shared.Resources.DraraRiaResx.btnOk);
            return true;
        }

        /// <summary>False for a menu (privilege key) the bank has switched off in AppUtility.MenusDisabled.</summary>
        public bool IsMenuFunctional(string menuKey)
        {
            var disabled = (AppUtility.MenusDisabled ?? string.Empty).Split(',', StringSplitOptions.TrimEntries | StringSplitOptions.RemoveEmptyEntries);
            return !disabled.Contains(menuKey);
        }

        /// <summary>How the authorisation list names the status (see Utility).</summary>
        public string GetInstructionStatusForAuthorizationListAndView(string status, string nextAuthorisationLevel)
        {
            return Utility.GetInstructionStatusForAuthorizationListAndView(status, nextAuthorisationLevel);
        }

        #endregion
    }
}
