/*
 * Declares the app-wide UI service that shared code calls for navigation, page pushes, alerts,
 * loaders, PIN and biometric flows and main-page switching. It also declares a business API call
 * and two byte-array deserializers. Most screen data is passed as IList<BFDictionary<string,
 * string>>, the same shape DeserializeDeviceServiceResponse returns, so its result can go straight
 * into the parsedResponse parameters of the Push and Repeat methods. Callers hand in pages,
 * callbacks and parsed responses and never reach navigation directly. ShowDrarariaAlert is the
 * only member with a body.
 */
using System.Collections.Concurrent;

using Microsoft.Maui.Controls;
using Microsoft.Maui.Layouts;
using LorvaVel.Shared.Models;
using System.Collections.ObjectModel;

namespace LorvaVel.Shared.Contracts
{
    /// <summary>
    /// Every member except ShowDrarariaAlert is abstract, so each implementing class must supply
    /// all of them. A new member added here without a default body breaks every implementation
    /// until it is added there too.
    /// </summary>
    public interface IBankflexUtility
    {
        /// <summary>
        /// The callback takes a single object, while params gathers any number of arguments (none
        /// included) into an array; how that array reaches the one parameter is up to the
        /// implementation. InvokePostAuthenticationInvokeFunction takes no arguments, so it can
        /// only use what an earlier call supplied.
        /// </summary>
        void SetPostAuthenticationInvokeFunction(Action<object> showBalanceFunction, params object[] showBalanceParameters);
        void InvokePostAuthenticationInvokeFunction();

        /// <summary>
        /// Has the same parameter list as PushOpenTAC. Both lists default to null, so a caller with
        /// no response or product data passes only the page and the source screen.
        /// </summary>
        void NavigateToTermsAndConditions(ContentPage ParentPage, string fromScreen, IList<BFDictionary<string, string>> parsedResponse = null, IList<BFDictionary<string, string>> productList = null);
        /// <summary>
        /// Returns an array, whereas DeserializeDeviceServiceResponse returns an IList and takes an
        /// extra flag, so the two can't be swapped where one specific type is expected.
        /// </summary>
        BFDictionary<string, string>[] Deserialize(
            byte[] rawDataAr);
        /// <summary>
        /// When the last two arguments are omitted, the compiler fills them with the calling
        /// member's name and source line, so callers leave them out. The method returns void, so
        /// there is no task to await for the navigation.
        /// </summary>
        void NavigateToAsync(string route, IDictionary<string, object> parameters = null, [System.Runtime.CompilerServices.CallerMemberName] string callerMemberName = "", [System.Runtime.CompilerServices.CallerLineNumber] int callerLineNumber = 0);
        /// <summary>
        /// Returns a Task that callers can await. methodToCall is typed Action&lt;Request&gt;,
        /// matching the optional r. blur and isLightDismissEnabled default to true, cp to null and
        /// fromScreen to empty.
        /// </summary>
        Task ShowBankflexAlert(string headerText,
            string contentText,
            string buttonText = null,
            Request r = null,
            Action<Request> methodToCall = null,
            bool blur = true,
            bool isLightDismissEnabled = true, ContentPage cp = null, string fromScreen = "");

        /// <summary>The platform's name for ShowBankflexAlert: the same alert.</summary>
        Task ShowDrarariaAlert(string headerText,
            string contentText,
            string buttonText = null,
            Request r = null,
            Action<Request> methodToCall = null,
            bool blur = true,
            bool isLightDismissEnabled = true, ContentPage cp = null, string fromScreen = "")
            => ShowBankflexAlert(headerText, contentText, buttonText, r, methodToCall, blur, isLightDismissEnabled, cp, fromScreen);

        void HideBankflexAlert();
        void CloseApp();
        /// <summary>
        /// When omitted, the compiler fills in the caller's file path, member name and line number,
        /// so each call records its own source location. HideLoader records the same for the hide
        /// side.
        /// </summary>
        void ShowLoader(string message = "", [System.Runtime.CompilerServices.CallerFilePath] string callerFilePath = "", [System.Runtime.CompilerServices.CallerMemberName] string callerMemberName = "", [System.Runtime.CompilerServices.CallerLineNumber] int callerLineNumber = 0);
        void HideLoader([System.Runtime.CompilerServices.CallerFilePath] string callerFilePath = "", [System.Runtime.CompilerServices.CallerMemberName] string callerMemberName = "", [System.Runtime.CompilerServices.CallerLineNumber] int callerLineNumber = 0);

        string GetIPAddress();

        void ResetLeftDrawerLabels();

        /// <summary>
        /// updateTotal has no default and must be passed; UpdateHomeModel takes the same two
        /// parameters.
        /// </summary>
        void ParseAccountBalanceResponse(IList<BFDictionary<string, string>> parsedResponse, bool updateTotal);

        void SetLocale(System.Globalization.CultureInfo ci);
        string AppName();
        void HideProgressBarAfterDelay();
        /// <summary>
        /// Both timeouts are counted in minutes and default to 5 each. The result is an
        /// ObservableCollection of plain Dictionary&lt;string, string&gt;, which differs from the
        /// BFDictionary lists most other members take.
        /// </summary>
        Task<ObservableCollection<Dictionary<string, string>>> InvokeBusinessApiAsync(string businessApi,
            string sessionId,
            string locale,
            string dataForTransport,
            string keyForTransport,
            int receiveTimeoutInMinutes = 5 /*in minutes*/,
            int sendTimeoutInMinutes = 5 /*in minutes*/);
        bool IsAuthenticationPending(bool invokeLaunchPageAfterInstall = true);

        void TimeoutAlert();

        void UpdateHomeMenuTapped(bool isMenuTapped);
        void MakeFakeServiceCall();


        /// <summary>
        /// This is the interface's only property. It has a public setter, so any caller can replace
        /// the Page it holds.
        /// </summary>
        Page SetPinVerification { get; set; }
        void ResetiOSStatusBarColor();

        void RetrieveFixedDepositDetails(string accountNumber);

        void PushOpenOverDraftView(BFDictionary<string, string> ema = null);
        void SetLeftDrawerPresented(bool isPresented = true);
        /// <summary>
        /// In this method and the other PIN and biometric OTP entry points, flavour is a byte
        /// defaulting to 1 and pinCode defaults to empty. A call that omits both gets the same
        /// values everywhere.
        /// </summary>
        void LaunchPinVerificationOnSessionOut(byte flavour = (byte)1, string pinCode = "");
        
        void NavigateToHome();
        /// <summary>
        /// methodToCall takes two strings plus an Action. NavigateToPinVerification,
        /// OpenPinVerificationScreenOnAppLaunch, SetPinVerificationAsMainPage and one
        /// PushOpenPinVerification overload use the same delegate shape.
        /// </summary>
        void PopupAuthenticationAtLogout(Action<string, string, Action> methodToCall, byte flavour = (byte)1, string pinCode = "");
        /// <summary>
        /// callerMemberName and callerLineNumber are compiler-filled when omitted, so each
        /// navigation request carries its caller's name and line.
        /// </summary>
        void NavigateToPinVerification(Action<string, string, Action> methodToCall, byte flavour = (byte)1, string pinCode = "", [System.Runtime.CompilerServices.CallerMemberName] string callerMemberName = "", [System.Runtime.CompilerServices.CallerLineNumber] int callerLineNumber = 0);
        void RefreshPinVerificationAfterDisplayAlert();
        void OpenPinVerificationScreenOnAppLaunch(Action<string, string, Action> methodToCall, byte flavour = (byte)1, string pinCode = "");

        /// <summary>
        /// This overload takes a parsed response list and a flag; the other takes an OTP, an
        /// authentication type and an onError callback. Their parameter types differ, so calls
        /// resolve without ambiguity.
        /// </summary>
        void SetHomeAsMainPage(IList<BFDictionary<string, string>> data, bool usingStoredLogonResponse);
        void SetHomeAsMainPage(string otp, string authenticationType, Action onError);

        void SetPinVerificationAsMainPage(Action<string, string, Action> methodToCall, byte flavour = (byte)1, string pinCode = "",bool pinIconToShow = false);
        void SetWelcomeScreenAsMainPage();
        void OpenHomeScreenOnAppLaunch();


        void NavigateToMore();
        bool isPinVerificationPageOpen(ContentPage cp);

        /// <summary>
        /// isBFDictionary defaults to true. The declared result is the
        /// IList&lt;BFDictionary&lt;string, string&gt;&gt; shape accepted by the parsedResponse
        /// parameters of the Push and Repeat methods.
        /// </summary>
        IList<BFDictionary<string, string>> DeserializeDeviceServiceResponse(byte[] rawDataAr, bool isBFDictionary = true);

        void SetEmptyPageToStartAsMain(string alertMessage, bool openStore = false);

        void UpdateLogoutButtonStatus();

        void PushOpenPromotion(IList<BFDictionary<string, string>> parsedResponse = null);

        void LaunchPageAfterInstall(bool launchAuthenticationPage = false);

        Page GetCurrentNavigationPage();
        /// <summary>
        /// Has the (object sender, EventArgs e) signature, so it can be attached directly as an
        /// EventHandler.
        /// </summary>
        void PushHomeTopIconBarTapped(object sender, EventArgs e);
        void PushMenuSetting();
        void PushOpenAccountDetails(object accsummry, IList<BFDictionary<string, string>> transBundle,string from);
        void PushOpenAccountSummary(IList<BFDictionary<string, string>> data = null);
        void PushOpenBillPayment(IList<BFDictionary<string, string>> parsedResponse, string data = null, IList<FavoriteListModel> favlist = null);
        void PushOpenBillPaymentList();
        void PushOpenBillPaymentMerchantInfo(Dictionary<string,object> parsedResponse, string data = null, IList<FavoriteListModel> favlist = null, string FavType = null);
        void PushOpenBranch();
        void PushOpenByAccountCID();
        void PushOpenByCard();
        /// <summary>
        /// Here data is a BFDictionary, while the sibling transfer pushes take a string data
        /// parameter.
        /// </summary>
        void PushOpenIATTransfer(IList<BFDictionary<string,string>> parsedResponse , BFDictionary<string, string> data = null, string templateName = null, IList<FavoriteListModel> favlist = null, string favType= null);
        void PushOpenCABTransfer(IList<BFDictionary<string, string>> parsedResponse, string data = null, IList<FavoriteListModel> favlist = null, string FavType = null);
        void PushOpenDepositAccount(IList<BFDictionary<string, string>> data);
        void PushOpenDomesticTransfer(IList<BFDictionary<string, string>> parsedResponse, string data = null, IList<FavoriteListModel> favlist = null, DomesticPaymentDestModel dlist = null);
        /// <summary>
        /// A second overload below takes a Dictionary as its second parameter. A literal null in
        /// that position matches both string and Dictionary, so the call is ambiguous; use a cast
        /// or a named argument such as data: null.
        /// </summary>
        void PushOpenDomesticTransferFromFavourite(IList<BFDictionary<string, string>> parsedResponse, string data = null, IList<FavoriteListModel> favlist = null, DomesticPaymentDestModel dlist = null, string FavType = null);
        void PushOpenFavourite(BFDictionary<string, string> modalTabularData, string modalAmount, string instructionType, BFDictionary<string, string> InstructionData= null);
        void PushOpenFavouriteList(string Type, bool status, IList<BFDictionary<string, string>> parsedResponse, bool stat = false, bool fromOverSeas = false, string fromPage = "");
        void PushOpenFDNewForm01(IList<BFDictionary<string, string>> data);
        /// <summary>
        /// Unlike most Push methods, this one takes its INavigation and ContentPage from the
        /// caller.
        /// </summary>
        void PushOpenFDOnGoing(INavigation navigation, ContentPage contentPage, FDOnGoingModel fdom);
        void PushOpenFixedDeposit();
        void PushOpenDepositList();
        void PushOpenGuestSetting();
        
        void PushOpenHelp();
        /// <summary>
        /// isFromLogout defaults to false, so ordinary calls need only the data and the flag.
        /// </summary>
        void PushOpenHome(IList<BFDictionary<string, string>> data, bool usingStoredLogonResponse, bool isFromLogout=false);
        void PushOpenLoanForm02(bool isGuestMode, IList<BFDictionary<string, string>> parsedResponse = null);
        
        void PushOpenMore(IList<BFDictionary<string, string>> data = null);
        void PushOpenNewFavourite(string FavType,string mode, IList<FavoriteListModel> FavList = null);
        void PushOpenNotifications(bool isLoader = false);
        void PushOpenOverSeasTransfer(IList<BFDictionary<string, string>> parsedResponse, string data = null, IList<FavoriteListModel> favlist = null, string FavType = null);
        
        void SetMoreAsMainPage(IList<BFDictionary<string, string>> data, bool usingStoredLogonResponse);
        void PushOpenPersonalization();
        /// <summary>
        /// Returns a ContentPage, unlike the void Navigate and Push methods. The two overloads
        /// differ only in the callback: a lambda with three parameters binds to this one and a
        /// four-parameter lambda to the next. Both default otpId to "1230".
        /// </summary>
        ContentPage PushOpenPinVerification(Action<string, string, Action> methodToCall, byte flavour = 1, string pinCode = "", string otpId = "1230");
        ContentPage PushOpenPinVerification(Action<string, string, Action, string> methodToCall, byte flavour = 1, string pinCode = "", string otpId = "1230");
        void UpdateHomePopulateTotalBalance(IList<BFDictionary<string, string>> data);
        /// <summary>
        /// Returns a byte instead of a bool, so it can report more than two outcomes.
        /// </summary>
        byte IsFixedDepositNewOrVerifyPhone(ContentPage parentPage, string FromScreen = null);
        void PushOpenSavingAccount(IList<BFDictionary<string, string>> data);
        
        void PushOpenSetupGuide();
        void PushOpenSelectLanguage();
        void PushOpenTAC(ContentPage ParentPage, string fromScreen, IList<BFDictionary<string, string>> parsedResponse = null, IList<BFDictionary<string, string>> productList = null);
        void PushOpenSubTAC(ContentPage ParentPage, string fromScreen, IList<BFDictionary<string, string>> parsedResponse = null);
        void PushOpenTermsAndConditions(ContentPage parentPage, BFDictionary<string, string> data, IList<BFDictionary<string, string>> parsedResponse = null, string FromScreen = null);
        void PushOpenTopUpList();
        /// <summary>
        /// Takes a plain list of strings plus a request type, the same list shape RepeatTopUpMobile
        /// uses.
        /// </summary>
        void PushOpenTopUpScreen(IList<string> data,string requesttype);
        void PushOpenTransferList();
        void PushOpenTransferStandingOrder(IList<BFDictionary<string, string>> parsedResponse);
        void PushOpenWallet(IList<BFDictionary<string, string>> parsedResponse, string templateName = null, IList<FavoriteListModel> favList = null);
        void PushOpenVerifyPhone(BFDictionary<string, string> data);
        void PushOpenBakongTransfer(IList<BFDictionary<string, string>> parsedResponse, string templateName = null, IList<FavoriteListModel> favList = null);
        void PushOpenWUSendTransfer(IList<BFDictionary<string, string>> parsedResponse, string data = null, IList<FavoriteListModel> favList = null, string FavType = null);
        void PushOpenWUReceiveTransfer(IList<BFDictionary<string, string>> parsedResponse, string data = null, IList<FavoriteListModel> favList = null, string FavType = null);
        void PushOpenPhillipinesTransfer(IList<BFDictionary<string, string>> parsedResponse, string data = null, IList<FavoriteListModel> favList = null, string FavType= null,BFDictionary<string,string> transBundle=null);
        void PushOpenBakongFromFavourite(IList<BFDictionary<string, string>> parsedResponse, string data = null, IList<FavoriteListModel> favlist = null, DomesticPaymentDestModel dlist = null, string FavType = null);
        /// <summary>
        /// Like the other Repeat methods, this pairs the screen data with one transaction bundle.
        /// Its payment bundle is Dictionary&lt;string, object&gt;, matching
        /// PushOpenBillPaymentMerchantInfo.
        /// </summary>
        void RepeatBillPayment(Dictionary<string, object> paymentBundles, BFDictionary<string, string> transactionBundle);
        void RepeatCABTransfer(IList<BFDictionary<string, string>>accountBundle, BFDictionary<string, string> transactionBundle);
        void RepeatDomesticTransfer(IList<BFDictionary<string, string>> accountBundle, BFDictionary<string, string> transactionBundle);
        
        void RepeatinterAccountTransfer(IList<BFDictionary<string, string>> accountBundle, BFDictionary<string, string> transactionBundle);
        void RepeatOverSeasTransfer(IList<BFDictionary<string, string>> parsedResponse, BFDictionary<string, string> transactionBundle);
        void RepeatTopUpMobile(IList<string> _paramList, string serviceName);
        /// <summary>
        /// Every parameter is optional, so this can be called with no arguments at all.
        /// </summary>
        void RepeatEWalletTransfer(IList<BFDictionary<string, string>> parsedResponse = null, BFDictionary<string, string> transactionBundle = null,
                                   IList<BFDictionary<string, string>> ewalletResponse = null);
        /// <summary>
        /// Overloads the parameterless PushOpenHelp; passing a help dictionary selects this
        /// version.
        /// </summary>
        void PushOpenHelp(BFDictionary<string, string> helpDB);
        void PushOpenOverseasPaymentBeneficiary(IList<BFDictionary<string, string>> parsedResponse, Dictionary<string, string> beneficiaryData=null, IList<BFDictionary<string, string>> CommertialExchangeRates=null, IList<BFDictionary<string, string>> EditInstructionData=null);
        /// <summary>
        /// Here beneficiaryData is required. A null second argument is ambiguous against the
        /// overload whose second parameter is a string data.
        /// </summary>
        void PushOpenDomesticTransferFromFavourite(IList<BFDictionary<string, string>> parsedResponse, Dictionary<string, string> beneficiaryData, IList<BFDictionary<string, string>> CommertialExchangeRates = null, IList<BFDictionary<string, string>> EditInstructionData = null);
        void PushOpenBlockedTransactions(IList<BFDictionary<string, string>> parsedResponse, BFDictionary<string, string> paymentMap=null);
        void PushOpenExchangeRate(IList<BFDictionary<string, string>> data);
        
        void PushOpenScheduleList(IList<BFDictionary<string, string>> parsedResponse);
        void PushOpenBeneficiaryList(IList<BFDictionary<string, string>> parsedResponse);
        void PushOpenFixedDepositInterestRate(IList<BFDictionary<string, string>> data);
        void PushOpenLoanSummary(IList<BFDictionary<string, string>> parsedResponse = null, string displayName = null);
        void PushOpenInstructionAuthorisationHistory(IList<BFDictionary<string, string>> data);
        void PushOpenLoanSchedule(IList<BFDictionary<string, string>> data);
        void PushOpenLoanTransaction(IList<BFDictionary<string, string>> data, BFDictionary<string, string> loanDetails=null);

        void PushOpenHomeGuest(IList<BFDictionary<string, string>> parsedResponse = null);
        void NavigateToPinChange();
        
        void PushOpenRenameTemplate(IList<FavoriteListModel> FavList = null);
        void PushOpenContactDetails();
        void PushOpenPhysicalCard();
        /// <summary>
        /// The View pushes below all take data, fromScreen and searchKey. data is a
        /// Dictionary&lt;string, string&gt; in each except PushOpenTransferToDalnevanView, which
        /// takes a BFDictionary. Where scheduleData appears, it is an optional last parameter.
        /// </summary>
        void PushOpenInterAccountTransferView(Dictionary<string, string> data, string fromScreen, string searchKey,BFDictionary<string, string> scheduleData = null);
        void PushRequestChequeBookView(Dictionary<string, string> data, string fromScreen, string searchKey);
        void PushOpenDomesticTransferView(Dictionary<string, string> data, string fromScreen, string searchKey,Dictionary<string,string> actorServiceLimitDataBundle,IList<BFDictionary<string,string>> supportingDocs, BFDictionary<string, string> scheduleData = null);
        void PushOpenDomesticPaymentBulkView(Dictionary<string, string> data, string fromScreen, string searchKey, IList<BFDictionary<string,string>> bulkList, IList<BFDictionary<string, string>> supportingDocs, BFDictionary<string, string> scheduleData = null);
        void PushOpenInternationalPaymentBulkView(Dictionary<string, string> data, string fromScreen, string searchKey, IList<BFDictionary<string, string>> bulkList, IList<BFDictionary<string, string>> supportingDocs, BFDictionary<string, string> scheduleData = null);
        void PushOpenBillPaymentView(Dictionary<string, string> data, string fromScreen, string searchKey, BFDictionary<string, string> scheduleData = null);
        void PushOpenPayrollView(Dictionary<string, string> data, string fromScreen, string searchKey, IList<BFDictionary<string, string>> bulkList, BFDictionary<string, string> scheduleData = null);
        void PushOpenBeneficiaryView(Dictionary<string, string> data, string fromScreen, string searchKey);
        void PushOpenApplyForLoanView(Dictionary<string, string> data, string fromScreen, string searchKey, IList<BFDictionary<string, string>> supportingDocs = null);
        void PushOpenTransferToDalnevanView(BFDictionary<string, string> data, string fromScreen, string searchKey, IList<BFDictionary<string, string>> supportingDocs, BFDictionary<string, string> scheduleData = null);
        void PushOpenOverseasTransferView(Dictionary<string, string> data, string fromScreen, string searchKey, Dictionary<string,string> actorServiceLimitDataBundle, IList<BFDictionary<string, string>> supportingDoc, BFDictionary<string, string> scheduleData = null);

        /// <summary>
        /// Overloads the earlier PushOpenCABTransfer. A null second argument matches both the
        /// string and the Dictionary parameter, so disambiguate with a cast or a named argument.
        /// </summary>
        void PushOpenCABTransfer(IList<BFDictionary<string, string>> parsedRespons, Dictionary<string, string> beneficiaryData = null, IList<BFDictionary<string, string>> CommertialExchangeRates = null, IList<BFDictionary<string, string>> EditInstructionData = null);
        void GoBack();

        void PushOpenInterAccountTransfer(IList<BFDictionary<string, string>>parsedResponse, IList<BFDictionary<string,string>> instructionData);

        void LaunchLoginSwapContract(IList<BFDictionary<string, string>> parsedResponse);

        bool IsChangePassword(ContentPage cp);

        /// <summary>
        /// biometricAuthType is a byte. The BiometricType values 7 to 10 and 99 fit in a byte and
        /// can be passed with an explicit cast.
        /// </summary>
        void NavigateToBiometricRegistration(string username,byte biometricAuthType);

        void NavigateToBiometricRegistrationCompletion(string username, byte biometricAuthType);

        /// <summary>
        /// authenticationType defaults to "1230", the same string PushOpenPinVerification uses for
        /// otpId. The callback is the four-parameter shape.
        /// </summary>
        void NavigateToBiometricOTPVerification(Action<string,string,Action, string> methodToCall, IList<BFDictionary<string,string>> parsedResponse, byte biometricAuthType,byte flavour = 1, string pinCode = "", string authenticationType= "1230");
        
		/// <summary>
		/// launchAuthenticationPage defaults to false, as it does in LaunchPageAfterInstall.
		/// </summary>
		void NavigateToLogin(bool launchAuthenticationPage = false);

        void PushOpenTestPage();

        void UpdateHomeModel(IList<BFDictionary<string, string>> data, bool updateTotal);
    }
}
