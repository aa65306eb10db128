/*
 * Wraps one injected ISoapService and exposes one asynchronous method per service operation. Each
 * method awaits the service member of the same name, passes its arguments in the same order, and
 * returns the awaited result unchanged. No method reads or writes any state other than that single
 * service reference, so calls can be made in any order, and the proxy adds no validation, caching,
 * retries or error handling. Most operations take an ObservableCollection of string dictionaries
 * and yield an IList of BFDictionary<string, string>. A few take scalar arguments or an array and
 * yield a bare Task, and any fault from the service reaches the caller through the returned task.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace LorvaVel.Shared.Service;

/// <summary>
/// Has no logic of its own, so the behaviour on empty lists, null arguments or failed calls is set
/// by whichever ISoapService implementation was injected. Swapping that implementation changes the
/// behaviour of every method below at once.
/// </summary>
public class WebClientProxy
{
    #region "Variables"

    /// <summary>
    /// The only state the proxy holds. The constructor assigns it and nothing in the class
    /// reassigns it afterwards, so every call for the proxy's lifetime goes to the same service
    /// instance.
    /// </summary>
    ISoapService _dService;

    #endregion

    #region "Constructor"

    /// <summary>
    /// Accepts the service without a null check, so passing null still builds a proxy. The failure
    /// then appears only when one of the methods is called.
    /// </summary>
    public WebClientProxy(ISoapService dService)
    {
        // Stores the reference itself, so the proxy and any other holder of that instance talk to
        // one and the same object, including whatever state that object keeps between calls.
        _dService = dService;
    }
    #endregion

    #region "Web Service Methods"
    /// <summary>
    /// Unlike most members, this takes an array of dictionaries rather than an ObservableCollection
    /// and returns no value. The array goes on as the same reference, so any change the service
    /// makes to it is visible to the caller afterwards. The connectivity flag is forwarded without
    /// being checked here.
    /// </summary>
    public async Task NativeMBGetAppInfoAsync(bool isInternetAvailable, Dictionary<string, string>[] rsList)
    {
        // Each wrapper is async and awaits the service call. A NullReferenceException from a null
        // _dService, or any exception the service throws before its own first await, is therefore
        // stored in the returned task rather than thrown at the call site. This holds for every
        // method in the class.
        await _dService.NativeMBGetAppInfoAsync(isInternetAvailable, rsList);
    }

    /// <summary>
    /// The fingerprint-related flag is forwarded untouched alongside the request list. The proxy
    /// never inspects either one, so any rule about which keys a logon request must contain lives
    /// in the service.
    /// </summary>
    public async Task<IList<BFDictionary<string, string>>> NativeMBLogonAsync(ObservableCollection<Dictionary<string, string>> requestList, bool isFingerPrintUnlockInNavigationStack)
    {
        // return await hands back the same IList reference the service produced. If the service
        // completes with null, the caller receives null, because nothing here substitutes an empty
        // list.
        return await _dService.NativeMBLogonAsync(requestList, isFingerPrintUnlockInNavigationStack);
    }

    public async Task<IList<BFDictionary<string, string>>> NativeMBPerformApplyForLoanAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        // There is no ConfigureAwait(false), so where a synchronization context is captured, the
        // continuation that completes the proxy's task is posted back to that context. The same
        // holds for every await in this class.
        return await _dService.NativeMBPerformApplyForLoanAsync(requestList);
    }
    public async Task<IList<BFDictionary<string, string>>> NativeMBPerformOverseasPaymentForCreateAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        // Forwards the request list by reference, so if the service adds, removes or edits
        // entries, the caller's collection shows those changes after the await.
        return await _dService.NativeMBPerformOverseasPaymentForCreateAsync(requestList);
    }

    public async Task<IList<BFDictionary<string, string>>> NativeMBPerformDomesticPaymentForCreateAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBPerformDomesticPaymentForCreateAsync(requestList);
    }

    /// <summary>
    /// Shares its signature with the other payment-creation calls above. Choosing among them is
    /// left entirely to the caller, since the proxy does not route or fall back between service
    /// operations.
    /// </summary>
    public async Task<IList<BFDictionary<string, string>>> NativeMBPerformTransferToSameBankPaymentForCreateAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBPerformTransferToSameBankPaymentForCreateAsync(requestList);
    }
    /// <summary>
    /// This and NativeMBVerifyPhoneAsync further down are separate service members. The proxy never
    /// maps one onto the other.
    /// </summary>
    public async Task<IList<BFDictionary<string, string>>> NativeMBRegisterSubscriberVerifyPhoneAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBRegisterSubscriberVerifyPhoneAsync(requestList);
    }

    /// <summary>
    /// One of two overloads. All four strings are optional and default to null, and the call
    /// returns no value. Calling NativeMBGetAccountWithBalanceAsync() with no arguments resolves to
    /// this overload. Calling it with a single null literal matches both overloads equally and
    /// fails to compile as ambiguous, so callers passing null must name a parameter or cast.
    /// </summary>
    public async Task NativeMBGetAccountWithBalanceAsync(string userName = null, string actorId = null, string customerId = null, string logonKey = null)
    {
        // All four values are passed explicitly, so the null defaults declared here are the ones
        // that take effect, whatever defaults the service member declares.
        await _dService.NativeMBGetAccountWithBalanceAsync(userName, actorId, customerId, logonKey);
    }

    /// <summary>
    /// The request-list overload. Unlike its scalar sibling it returns the service's result list,
    /// so callers that need the balances back must use this form.
    /// </summary>
    public async Task<IList<BFDictionary<string, string>>> NativeMBGetAccountWithBalanceAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBGetAccountWithBalanceAsync(requestList);
    }

    public async Task<IList<BFDictionary<string, string>>> NativeMBNotificationListAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBNotificationListAsync(requestList);
    }

    /// <summary>
    /// No order between this and the other calls is enforced here. If the service expects
    /// synchronisation before other requests, the caller has to sequence the awaits.
    /// </summary>
    public async Task<IList<BFDictionary<string, string>>> NativeMBSynchronizeActorDataAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBSynchronizeActorDataAsync(requestList);
    }

    public async Task<IList<BFDictionary<string, string>>> NativeMBUpdateNotificationAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBUpdateNotificationAsync(requestList);
    }
    /// <summary>
    /// The image is an optional Base64 string that defaults to null. It is forwarded explicitly
    /// even when omitted, so the service always receives a value for it.
    /// </summary>
    public async Task<IList<BFDictionary<string, string>>> NativeMBValidateAndGetAccountOpeningDetailAsync(ObservableCollection<Dictionary<string, string>> requestList, string idImageBase64 = null)
    {
        return await _dService.NativeMBValidateAndGetAccountOpeningDetailAsync(requestList, idImageBase64);
    }

    /// <summary>
    /// Takes only the request list. Unlike the surrounding account-opening calls it carries no
    /// image argument.
    /// </summary>
    public async Task<IList<BFDictionary<string, string>>> NativeMBRetrieveJourneyIdAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBRetrieveJourneyIdAsync(requestList);
    }
    public async Task<IList<BFDictionary<string, string>>> NativeMBValidateAndGetAccountOpeningDocDetailAsync(ObservableCollection<Dictionary<string, string>> requestList, string idImageBase64 = null)
    {
        return await _dService.NativeMBValidateAndGetAccountOpeningDocDetailAsync(requestList, idImageBase64);
    }

    /// <summary>
    /// Carries two independent optional images that both default to null. Omitting one sends null
    /// for it while still sending the other. Because both are strings and are passed by position,
    /// swapping them at a call site compiles without warning.
    /// </summary>
    public async Task<IList<BFDictionary<string, string>>> NativeMBValidateAndGetAccountOpeningFaceDetailAsync(ObservableCollection<Dictionary<string, string>> requestList, string idImageBase64 = null, string faceImageBase64 = null)
    {
        return await _dService.NativeMBValidateAndGetAccountOpeningFaceDetailAsync(requestList, idImageBase64, faceImageBase64);
    }

    /// <summary>
    /// Has no image parameter, unlike the three account-opening validation calls above it.
    /// </summary>
    public async Task<IList<BFDictionary<string, string>>> NativeMBValidateAndGetScoreDetailAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBValidateAndGetScoreDetailAsync(requestList);
    }

    /// <summary>
    /// ignoreWriting defaults to true, and isFromException and forcedLogging default to false. All
    /// five values are passed on explicitly, so these defaults are the effective ones. A bare call
    /// such as LogFromDeviceAsync(msg, platform) sends true, false, false.
    /// </summary>
    public async Task LogFromDeviceAsync(string message, string platform, bool ignoreWriting = true, bool isFromException = false, bool forcedLogging = false)
    {
        await _dService.LogFromDeviceAsync(message, platform, ignoreWriting, isFromException, forcedLogging);
    }

    /// <summary>
    /// The parameter order here is userName, logonKey, actorId, which differs from the scalar
    /// NativeMBGetAccountWithBalanceAsync (userName, actorId, customerId, logonKey). All are
    /// strings, so a mix-up compiles and is forwarded exactly as passed.
    /// </summary>
    public async Task NativeMBRetriveBalanceAndCachedDataAsync(string userName, string logonKey, string actorId)
    {
        await _dService.NativeMBRetriveBalanceAndCachedDataAsync(userName, logonKey, actorId);
    }

    public async Task<IList<BFDictionary<string, string>>> NativeMBRetrieveDepositDetailsAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBRetrieveDepositDetailsAsync(requestList);
    }

    /// <summary>
    /// Forwarded like every other request-list call. Nothing in the proxy treats it differently
    /// from the real operations around it.
    /// </summary>
    public async Task<IList<BFDictionary<string, string>>> NativeMBFakeServerCallAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBFakeServerCallAsync(requestList);
    }

    public async Task<IList<BFDictionary<string, string>>> NativeMBRetrieveBillerCategoryAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBRetrieveBillerCategoryAsync(requestList);
    }

    public async Task<IList<BFDictionary<string, string>>> NativeMBGetAllFixedDepositProductTypeAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBGetAllFixedDepositProductTypeAsync(requestList);
    }

    public async Task<IList<BFDictionary<string, string>>> NativeMBGetHelplineNumbersAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBGetHelplineNumbersAsync(requestList);
    }

    /// <summary>
    /// Must be called by this exact name, which matches the service member it wraps. Renaming the
    /// member on the service side stops this line from compiling until it is renamed here too.
    /// </summary>
    public async Task<IList<BFDictionary<string, string>>> NativMBRetrievePromotionalBannersAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativMBRetrievePromotionalBannersAsync(requestList);
    }

    /// <summary>
    /// The proxy holds no lock, so concurrent calls to this or any other method reach the service
    /// at the same time. Thread safety depends on the injected implementation.
    /// </summary>
    public async Task<IList<BFDictionary<string, string>>> NativeMBGetTransferStandingOrdersforCustomerAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBGetTransferStandingOrdersforCustomerAsync(requestList);
    }

    public async Task<IList<BFDictionary<string, string>>> NativeMBGetTermsAndConditionsDetailsAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBGetTermsAndConditionsDetailsAsync(requestList);
    }

    public async Task<IList<BFDictionary<string, string>>> NativeMBGetRecurringPaymentsForMaintenanceAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBGetRecurringPaymentsForMaintenanceAsync(requestList);
    }

    public async Task<IList<BFDictionary<string, string>>> NativeMBGetExchangeRateAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBGetExchangeRateAsync(requestList);
    }

    public async Task<IList<BFDictionary<string, string>>> NativeMBGetFixedDepositRateAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBGetFixedDepositRateAsync(requestList);
    }
    public async Task<IList<BFDictionary<string, string>>> NativeMBRetreiveTemplatesAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBRetreiveTemplatesAsync(requestList);
    }

    /// <summary>
    /// This unfiltered list and NativeMBRetrieveFilteredListForMaintainFundsTransferAsync further
    /// down are distinct service members. Any filtering happens in the service or the caller, never
    /// here.
    /// </summary>
    public async Task<IList<BFDictionary<string, string>>> NativeMBRetrieveListForMaintainFundsTransferAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBRetrieveListForMaintainFundsTransferAsync(requestList);
    }

    public async Task<IList<BFDictionary<string, string>>> NativeMBSearchBeneficiaryAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBSearchBeneficiaryAsync(requestList);
    }

    /// <summary>
    /// No method in the class accepts a CancellationToken, so a long download cannot be cancelled
    /// through the proxy. The caller can only stop awaiting the task.
    /// </summary>
    public async Task<IList<BFDictionary<string, string>>> NativeMBGetAccountTransactionDownloadAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBGetAccountTransactionDownloadAsync(requestList);
    }

    public async Task<IList<BFDictionary<string, string>>> NativeMBGetInterAccountTransferDetailsAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBGetInterAccountTransferDetailsAsync(requestList);
    }

    public async Task<IList<BFDictionary<string, string>>> NativeMBPrepareTransferScreenAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBPrepareTransferScreenAsync(requestList);
    }

    public async Task<IList<BFDictionary<string, string>>> NativeMBGetBillPaymentAccountAndFieldDetailsAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBGetBillPaymentAccountAndFieldDetailsAsync(requestList);
    }

    public async Task<IList<BFDictionary<string, string>>> NativeMBMobileNumberDetailsAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBMobileNumberDetailsAsync(requestList);
    }

    /// <summary>
    /// Any paging or limits on the returned list are whatever the service applies. The proxy
    /// returns the list without trimming, sorting or copying it.
    /// </summary>
    public async Task<IList<BFDictionary<string, string>>> NativeMBGetAllWalletAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBGetAllWalletAsync(requestList);
    }

    public async Task<IList<BFDictionary<string, string>>> NativeMBValidateEWalletDetailsAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBValidateEWalletDetailsAsync(requestList);
    }

    public async Task<IList<BFDictionary<string, string>>> NativeMBGetAccountTransactionsByDateRangeAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBGetAccountTransactionsByDateRangeAsync(requestList);
    }

    public async Task<IList<BFDictionary<string, string>>> NativeMBGetAccountDetailsAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBGetAccountDetailsAsync(requestList);
    }

    public async Task<IList<BFDictionary<string, string>>> NativeMBRetrieveOverseasBankBranchWithBICAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBRetrieveOverseasBankBranchWithBICAsync(requestList);
    }

    public async Task<IList<BFDictionary<string, string>>> NativeMBGetLoanApplicationDetailsAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBGetLoanApplicationDetailsAsync(requestList);
    }

    public async Task<IList<BFDictionary<string, string>>> NativeMBGetFavoriteListAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBGetFavoriteListAsync(requestList);
    }

    public async Task<IList<BFDictionary<string, string>>> NativeMBVerifyMobileForInstantAccountAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBVerifyMobileForInstantAccountAsync(requestList);
    }

    /// <summary>
    /// The proxy keeps no session of its own, so nothing local is cleared on logout. The same
    /// instance remains usable for later calls, for example a new logon.
    /// </summary>
    public async Task<IList<BFDictionary<string, string>>> NativeMBLogoutAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBLogoutAsync(requestList);
    }

    public async Task<IList<BFDictionary<string, string>>> NativeMBSavePersonalizationSettingsAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBSavePersonalizationSettingsAsync(requestList);
    }

    /// <summary>
    /// Policy verification and the password change below are separate calls. The proxy does not
    /// require one before the other, so any required order has to be kept by the caller.
    /// </summary>
    public async Task<IList<BFDictionary<string, string>>> NativeMBPasswordPolicyVerificationAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBPasswordPolicyVerificationAsync(requestList);
    }
    public async Task<IList<BFDictionary<string, string>>> NativeMBChangePasswordAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBChangePasswordAsync(requestList);
    }

    /// <summary>
    /// This, NativeMBResendCodeAsync, NativeMBGenerateOTPAsync and
    /// NativeMBGenerateOTPForInstantAccountAsync each reach their own service member. The proxy
    /// does not track whether a code was generated before a resend.
    /// </summary>
    public async Task<IList<BFDictionary<string, string>>> NativeMBResendOTPAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBResendOTPAsync(requestList);
    }

    public async Task<IList<BFDictionary<string, string>>> NativeMBRegisterDeviceAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBRegisterDeviceAsync(requestList);
    }
    public async Task<IList<BFDictionary<string, string>>> NativeMBGetUserDeviceInfoAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBGetUserDeviceInfoAsync(requestList);
    }

    public async Task<IList<BFDictionary<string, string>>> NativeMBGetBranchAtmLocationDetailsAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBGetBranchAtmLocationDetailsAsync(requestList);
    }

    public async Task<IList<BFDictionary<string, string>>> NativeMBGetOverDraftAccountDetailsAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBGetOverDraftAccountDetailsAsync(requestList);
    }

    public async Task<IList<BFDictionary<string, string>>> NativeMBSetNotificationStateAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBSetNotificationStateAsync(requestList);
    }

    public async Task<IList<BFDictionary<string, string>>> NativeMBGetAccountTransactionsDetailsAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBGetAccountTransactionsDetailsAsync(requestList);
    }

    /// <summary>
    /// A state-changing call with the same shape as the read calls around it. The proxy neither
    /// retries it nor guards against calling it twice.
    /// </summary>
    public async Task<IList<BFDictionary<string, string>>> NativeMBSetAccountAsMainAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBSetAccountAsMainAsync(requestList);
    }

    public async Task<IList<BFDictionary<string, string>>> NativeMBSetAccountVisibilityAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBSetAccountVisibilityAsync(requestList);
    }

    public async Task<IList<BFDictionary<string, string>>> NativeMBGetAccountStatementDownloadAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBGetAccountStatementDownloadAsync(requestList);
    }

    /// <summary>
    /// Date-range values travel inside the request dictionaries. The proxy does not parse or check
    /// them, so an empty or reversed range reaches the service as given.
    /// </summary>
    public async Task<IList<BFDictionary<string, string>>> NativeMBGetBlockedAccountTransactionsByDateRangeAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBGetBlockedAccountTransactionsByDateRangeAsync(requestList);
    }

    public async Task<IList<BFDictionary<string, string>>> NativeMBRetriveAccountTransactionDetailsCustomizedAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBRetriveAccountTransactionDetailsCustomizedAsync(requestList);
    }

    public async Task<IList<BFDictionary<string, string>>> NativeMBGetHiddenAccountsAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBGetHiddenAccountsAsync(requestList);
    }

    public async Task<IList<BFDictionary<string, string>>> NativeMBGetAuthorisationMechanismAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBGetAuthorisationMechanismAsync(requestList);
    }

    public async Task<IList<BFDictionary<string, string>>> NativeMBGetLoanPaymentScheduleAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBGetLoanPaymentScheduleAsync(requestList);
    }

    public async Task<IList<BFDictionary<string, string>>> NativeMBGetLoanTransactionsAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBGetLoanTransactionsAsync(requestList);
    }

    public async Task<IList<BFDictionary<string, string>>> NativeMBGetLoanScheduleDownloadAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBGetLoanScheduleDownloadAsync(requestList);
    }

    /// <summary>
    /// This, NativeMBRetrieveSingleInstructionDetailAsync and
    /// NativeMBRetrieveInstructionByInstructionIdAsync are three separate service members. The
    /// caller has to choose, because the proxy does not pick among them.
    /// </summary>
    public async Task<IList<BFDictionary<string, string>>> NativeMBMaintainInstructionRetrieveSingleInstructionDetailsAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBMaintainInstructionRetrieveSingleInstructionDetailsAsync(requestList);
    }

    public async Task<IList<BFDictionary<string, string>>> NativeMBRetrieveSingleInstructionDetailAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBRetrieveSingleInstructionDetailAsync(requestList);
    }

    public async Task<IList<BFDictionary<string, string>>> NativeMBSearchSubscriberAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBSearchSubscriberAsync(requestList);
    }

    public async Task<IList<BFDictionary<string, string>>> NativeMBVerifyPhoneAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBVerifyPhoneAsync(requestList);
    }

    public async Task<IList<BFDictionary<string, string>>> NativeMBResendCodeAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBResendCodeAsync(requestList);
    }
    public async Task<IList<BFDictionary<string, string>>> NativeMBRetrieveFilteredListForMaintainFundsTransferAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBRetrieveFilteredListForMaintainFundsTransferAsync(requestList);
    }

    public async Task<IList<BFDictionary<string, string>>> NativeMBGetInstructionDetailsNewAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBGetInstructionDetailsNewAsync(requestList);
    }
    /// <summary>
    /// Delete and removal operations such as this one are forwarded once per call. If a task
    /// faults, the proxy cannot tell whether the service acted before failing.
    /// </summary>
    public async Task<IList<BFDictionary<string, string>>> NativeMBDeleteFinancialTransactionAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBDeleteFinancialTransactionAsync(requestList);
    }
    public async Task<IList<BFDictionary<string, string>>> NativeMBPerformAuthorizationOrDeauthorizationForInstructionsAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBPerformAuthorizationOrDeauthorizationForInstructionsAsync(requestList);
    }

    public async Task<IList<BFDictionary<string, string>>> NativeMBGenerateOTPAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBGenerateOTPAsync(requestList);
    }
    /// <summary>
    /// This and NativeMBRemoveInstructionsOwnPendingAsync below are distinct service members with
    /// identical signatures, so the compiler will not catch a call to the wrong one.
    /// </summary>
    public async Task<IList<BFDictionary<string, string>>> NativeMBMaintainInstructionRemoveInstructionAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBMaintainInstructionRemoveInstructionAsync(requestList);
    }
    public async Task<IList<BFDictionary<string, string>>> NativeMBRemoveInstructionsOwnPendingAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBRemoveInstructionsOwnPendingAsync(requestList);
    }

    public async Task<IList<BFDictionary<string, string>>> NativeMBGetCommercialExchangeRatesAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBGetCommercialExchangeRatesAsync(requestList);
    }

    /// <summary>
    /// A quote-style request whose result comes back as raw string dictionaries. Amounts are not
    /// converted to numbers here, so any parsing and rounding happen in the caller.
    /// </summary>
    public async Task<IList<BFDictionary<string, string>>> NativeMBGetCommissionAndEquivalentAmountAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBGetCommissionAndEquivalentAmountAsync(requestList);
    }

    public async Task<IList<BFDictionary<string, string>>> NativeMBGetInvoiceAdditionalDetailsByMerchantIdAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBGetInvoiceAdditionalDetailsByMerchantIdAsync(requestList);
    }

    public async Task<IList<BFDictionary<string, string>>> NativeMBCreateFavoriteAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBCreateFavoriteAsync(requestList);
    }

    public async Task<IList<BFDictionary<string, string>>> NativeMBGetBillPaymentStandingOrdersAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBGetBillPaymentStandingOrdersAsync(requestList);
    }

    public async Task<IList<BFDictionary<string, string>>> NativeMBDeleteBillPaymentStandingOrdersAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBDeleteBillPaymentStandingOrdersAsync(requestList);
    }

    public async Task<IList<BFDictionary<string, string>>> NativeMBMaintainInstructionCreateBillPaymentAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBMaintainInstructionCreateBillPaymentAsync(requestList);
    }

    /// <summary>
    /// The proxy does not translate error codes itself. Callers that want readable text must make
    /// this separate round trip.
    /// </summary>
    public async Task<IList<BFDictionary<string, string>>> NativeMBRetrieveErrorCodeTextAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBRetrieveErrorCodeTextAsync(requestList);
    }
    public async Task<IList<BFDictionary<string, string>>> NativeMBRetrieveInstructionVersionAuthorisationDetailsAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBRetrieveInstructionVersionAuthorisationDetailsAsync(requestList);
    }

    public async Task<IList<BFDictionary<string, string>>> NativeMBCancelEditRecurringPaymentsForMaintenanceAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBCancelEditRecurringPaymentsForMaintenanceAsync(requestList);
    }

    /// <summary>
    /// Forwarded without any local biometric check, so whatever registration data the request list
    /// carries is sent exactly as the caller built it.
    /// </summary>
    public async Task<IList<BFDictionary<string, string>>> NativeMBRegisterBiometricAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBRegisterBiometricAsync(requestList);
    }

    public async Task<IList<BFDictionary<string, string>>> NativeMBGetDetailsForOpenDepositAccountAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBGetDetailsForOpenDepositAccountAsync(requestList);
    }

    public async Task<IList<BFDictionary<string, string>>> NativeMBGetPromotionCodeDetailsAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBGetPromotionCodeDetailsAsync(requestList);
    }

    /// <summary>
    /// An account-creation call awaited like every other member. If the service faults after
    /// creating the account, the caller sees only the faulted task.
    /// </summary>
    public async Task<IList<BFDictionary<string, string>>> NativeMBCreateSavingAccountAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBCreateSavingAccountAsync(requestList);
    }

    public async Task<IList<BFDictionary<string, string>>> NativeMBCreateOverseasBeneficiaryAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBCreateOverseasBeneficiaryAsync(requestList);
    }

    public async Task<IList<BFDictionary<string, string>>> NativeMBCreateBeneficiaryAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBCreateBeneficiaryAsync(requestList);
    }

    public async Task<IList<BFDictionary<string, string>>> NativeMBDeleteTemplateFavoriteAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBDeleteTemplateFavoriteAsync(requestList);
    }

    /// <summary>
    /// The caller supplies the country in the request list. The proxy adds no country-specific
    /// fields of its own.
    /// </summary>
    public async Task<IList<BFDictionary<string, string>>> NativeMBRetreiveSwiftCountrySpecificFieldAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBRetreiveSwiftCountrySpecificFieldAsync(requestList);
    }

    public async Task<IList<BFDictionary<string, string>>> NativeMBRetreiveBeneficiaryDataAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBRetreiveBeneficiaryDataAsync(requestList);
    }

    public async Task<IList<BFDictionary<string, string>>> NativeMBRetreiveAccountNameAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBRetreiveAccountNameAsync(requestList);
    }
    public async Task<IList<BFDictionary<string, string>>> NativeMBGetDetailsForCreateFavoriteAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBGetDetailsForCreateFavoriteAsync(requestList);
    }

    public async Task<IList<BFDictionary<string, string>>> NativeMBRenameTemplateAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBRenameTemplateAsync(requestList);
    }

    public async Task<IList<BFDictionary<string, string>>> NativeMBReteiveDepositTermAndInterestRateAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBReteiveDepositTermAndInterestRateAsync(requestList);
    }

    public async Task<IList<BFDictionary<string, string>>> NativeMBRetrieveMaturityDetailForProductAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBRetrieveMaturityDetailForProductAsync(requestList);
    }

    public async Task<IList<BFDictionary<string, string>>> NativeMBCreateFixedDepositAccountAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBCreateFixedDepositAccountAsync(requestList);
    }

    /// <summary>
    /// Fee and rate lookup is separate from the fixed-deposit creation call above. The proxy does
    /// not chain the two, so the caller must carry any values across itself.
    /// </summary>
    public async Task<IList<BFDictionary<string, string>>> NativeMBGetFeeAndInterestRateForFixedDepositCreateAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBGetFeeAndInterestRateForFixedDepositCreateAsync(requestList);
    }

    public async Task<IList<BFDictionary<string, string>>> NativeMBGetHelpFAQAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBGetHelpFAQAsync(requestList);
    }

    public async Task<IList<BFDictionary<string, string>>> NativeMBGetMicroSiteURLAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBGetMicroSiteURLAsync(requestList);
    }

    public async Task<IList<BFDictionary<string, string>>> NativeMBGetLoanPromotionCodeDetailsAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBGetLoanPromotionCodeDetailsAsync(requestList);
    }
    /// <summary>
    /// The guest variant has the same shape as NativeMBPerformApplyForLoanAsync. Whether a request
    /// counts as guest or logged-in depends only on which of the two members the caller invokes.
    /// </summary>
    public async Task<IList<BFDictionary<string, string>>> NativeMBPerformApplyForLoanForGuestAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBPerformApplyForLoanForGuestAsync(requestList);
    }

    public async Task<IList<BFDictionary<string, string>>> NativeMBMarkNotificationAsSeenAndRetrieveDetailsAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBMarkNotificationAsSeenAndRetrieveDetailsAsync(requestList);
    }

    public async Task<IList<BFDictionary<string, string>>> NativeMBRetrieveInstructionByInstructionIdAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBRetrieveInstructionByInstructionIdAsync(requestList);
    }

    public async Task<IList<BFDictionary<string, string>>> NativeMBSubmitAccountOpeningDetailAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBSubmitAccountOpeningDetailAsync(requestList);
    }

    public async Task<IList<BFDictionary<string, string>>> NativeMBCheckCustomerProfileExistAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBCheckCustomerProfileExistAsync(requestList);
    }

    /// <summary>
    /// Any QR payload has to travel inside the request dictionaries, since this member takes
    /// nothing but the list.
    /// </summary>
    public async Task<IList<BFDictionary<string, string>>> NativeMBPerformQRPayAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBPerformQRPayAsync(requestList);
    }

    public async Task<IList<BFDictionary<string, string>>> NativeMBTransferToEWalletAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBTransferToEWalletAsync(requestList);
    }

    public async Task<IList<BFDictionary<string, string>>> NativeMBGetBeneficiaryNameAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBGetBeneficiaryNameAsync(requestList);
    }

    public async Task<IList<BFDictionary<string, string>>> NativeMBGetAvailableBranchQueueNumberAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBGetAvailableBranchQueueNumberAsync(requestList);
    }

    /// <summary>
    /// A request that changes state on the service side, with no local deduplication. Two rapid
    /// calls become two service calls.
    /// </summary>
    public async Task<IList<BFDictionary<string, string>>> NativeMBPerformBranchQueueRequestAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBPerformBranchQueueRequestAsync(requestList);
    }

    public async Task<IList<BFDictionary<string, string>>> NativeMBGetServiceRequestDetailsAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBGetServiceRequestDetailsAsync(requestList);
    }

    public async Task<IList<BFDictionary<string, string>>> NativeMBServiceRequestScreenAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBServiceRequestScreenAsync(requestList);
    }

    public async Task<IList<BFDictionary<string, string>>> NativeMBGetBranchQueueDetailsAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBGetBranchQueueDetailsAsync(requestList);
    }

    public async Task<IList<BFDictionary<string, string>>> NativeMBGetAllServiceRequestDetailsAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBGetAllServiceRequestDetailsAsync(requestList);
    }

    /// <summary>
    /// The setter and the getter below are independent pass-throughs. Nothing is cached, so reading
    /// right after setting always asks the service again.
    /// </summary>
    public async Task<IList<BFDictionary<string, string>>> NativeMBSetAutoLogoutDetailsAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBSetAutoLogoutDetailsAsync(requestList);
    }

    public async Task<IList<BFDictionary<string, string>>> NativeMBGetAutoLogoutDetailsAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBGetAutoLogoutDetailsAsync(requestList);
    }

    public async Task<IList<BFDictionary<string, string>>> NativeMBRetreiveBankCommercialExchangeRateAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBRetreiveBankCommercialExchangeRateAsync(requestList);
    }

    public async Task<IList<BFDictionary<string, string>>> NativeMBCreateTopUpPaymentInstructionAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBCreateTopUpPaymentInstructionAsync(requestList);
    }

    public async Task<IList<BFDictionary<string, string>>> NativeMBPerformBakongTransferForCreateAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBPerformBakongTransferForCreateAsync(requestList);
    }

    public async Task<IList<BFDictionary<string, string>>> NativeMBPerformInterAccountTransferForCreateAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBPerformInterAccountTransferForCreateAsync(requestList);
    }

    public async Task<IList<BFDictionary<string, string>>> NativeMBPerformPhilippinesPaymentForCreateAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBPerformPhilippinesPaymentForCreateAsync(requestList);
    }

    /// <summary>
    /// The fee lookup is separate from the payment creation call above. If a fee must be shown
    /// before creating the payment, the caller has to await this first.
    /// </summary>
    public async Task<IList<BFDictionary<string, string>>> NativeMBRetrieveFeeForPhilippinesTransferAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBRetrieveFeeForPhilippinesTransferAsync(requestList);
    }

    /// <summary>
    /// Validation and creation are one service operation here, so the proxy returns a single result
    /// list for both steps.
    /// </summary>
    public async Task<IList<BFDictionary<string, string>>> NativeMBPerformWUReceivePaymentForValidateAndCreateAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBPerformWUReceivePaymentForValidateAndCreateAsync(requestList);
    }

    public async Task<IList<BFDictionary<string, string>>> NativeMBGetWesternUnionCommissionAndExchangeRateAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBGetWesternUnionCommissionAndExchangeRateAsync(requestList);
    }

    public async Task<IList<BFDictionary<string, string>>> NativeMBPerformWUSendPaymentForValidateAndCreateAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBPerformWUSendPaymentForValidateAndCreateAsync(requestList);
    }

    public async Task<IList<BFDictionary<string, string>>> NativeMBGetExternalAccountDetailsAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBGetExternalAccountDetailsAsync(requestList);
    }

    public async Task<IList<BFDictionary<string, string>>> NativeMBCancelTransferToSameBankSIAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBCancelTransferToSameBankSIAsync(requestList);
    }

    public async Task<IList<BFDictionary<string, string>>> NativeMBGetDetailsforSettingupofStandingOrderOwnAccountsAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBGetDetailsforSettingupofStandingOrderOwnAccountsAsync(requestList);
    }

    /// <summary>
    /// An enquiry call forwarded unchanged. As everywhere in the class, an empty request list is
    /// passed on rather than rejected.
    /// </summary>
    public async Task<IList<BFDictionary<string, string>>> NativeMBPerformWesternUnionTransactionEnquiryAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBPerformWesternUnionTransactionEnquiryAsync(requestList);
    }

    public async Task<IList<BFDictionary<string, string>>> NativeMBGenerateOTPForInstantAccountAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBGenerateOTPForInstantAccountAsync(requestList);
    }

    public async Task<IList<BFDictionary<string, string>>> NativeMBGetDetailsforSettingupofStandingOrderCABAccountsAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBGetDetailsforSettingupofStandingOrderCABAccountsAsync(requestList);
    }

    public async Task<IList<BFDictionary<string, string>>> NativeMBLinkedUserListForSwapContractAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBLinkedUserListForSwapContractAsync(requestList);
    }

    public async Task<IList<BFDictionary<string, string>>> NativeMBVerifyCustomerFingerprintRegistrationDetailsAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        return await _dService.NativeMBVerifyCustomerFingerprintRegistrationDetailsAsync(requestList);
    }

    public async Task<IList<BFDictionary<string, string>>> NativeMBGetLinkedUserListAsync(ObservableCollection<Dictionary<string, string>> requestList)
    {
        // The last pass-through. Adding an operation means adding a member of the same name to
        // ISoapService and a wrapper here that awaits it in the same way.
        return await _dService.NativeMBGetLinkedUserListAsync(requestList);
    }
    #endregion
}
