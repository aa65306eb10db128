/*
 * Declares an asynchronous request/response contract: nearly every operation takes an
 * ObservableCollection of string-to-string dictionaries as its request and completes with an IList
 * of BFDictionary<string, string> results. Four members break that pattern by returning a plain
 * Task, so any data they produce cannot reach the caller through the return value. A few others
 * take extra scalar arguments, such as a flag or base64 image strings, beside the request list.
 * Callers depend only on this interface, so one implementation can replace another without
 * changing call sites, as long as every member keeps its signature.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace LorvaVel.Shared.Service
{
    /// <summary>
    /// Every implementer must supply all members declared here. Adding a member without a default
    /// body stops each existing implementation from compiling, and removing or renaming one breaks
    /// every caller that uses it. No member has a body, so the implementation alone decides what
    /// happens on an empty or null request list.
    /// </summary>
    public interface ISoapService
    {
        /// <summary>
        /// This member takes a plain array rather than an ObservableCollection, so callers holding
        /// a collection must convert it first, for example with ToArray(). The returned Task
        /// carries no value. Awaiting it only tells the caller that the work finished, or rethrows
        /// the exception it faulted with.
        /// </summary>
        Task NativeMBGetAppInfoAsync(Boolean isInternetAvailable, Dictionary<string, string>[] rsList);

        /// <summary>
        /// Unlike its neighbours, this operation takes a boolean beside the request list. The
        /// boolean has no default value, so every call site must pass it explicitly.
        /// </summary>
        Task<IList<BFDictionary<string, string>>> NativeMBLogonAsync(ObservableCollection<Dictionary<string, string>> requestList, bool isFingerPrintUnlockInNavigationStack);

        /// <summary>
        /// The parameter is typed as ObservableCollection, not IEnumerable or IList, so a
        /// List&lt;Dictionary&lt;string, string&gt;&gt; will not convert implicitly. Callers must
        /// first build an ObservableCollection, whose constructor accepts any IEnumerable. The
        /// result is exposed as IList, so callers should not assume any concrete list type.
        /// </summary>
        Task<IList<BFDictionary<string, string>>> NativeMBPerformOverseasPaymentForCreateAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBPerformDomesticPaymentForCreateAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBPerformTransferToSameBankPaymentForCreateAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBPerformApplyForLoanAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBRegisterSubscriberVerifyPhoneAsync(ObservableCollection<Dictionary<string, string>> requestList);

        /// <summary>
        /// All four parameters default to null, so a call with no arguments binds here rather than
        /// to the overload below, which has a required parameter. A call whose first argument is
        /// the literal null is ambiguous between the two overloads and fails to compile, because
        /// neither string nor ObservableCollection converts to the other; cast the null or name the
        /// parameter to choose one. Defaults declared on an interface apply only to calls made
        /// through an ISoapService reference. A call through the implementing class uses that
        /// class's own defaults.
        /// </summary>
        Task NativeMBGetAccountWithBalanceAsync(String userName = null, String actorId = null, String customerId = null, String logonKey = null);

        /// <summary>
        /// This overload shares its name with the one above but returns results. The compiler picks
        /// it whenever the first argument is statically an
        /// ObservableCollection&lt;Dictionary&lt;string, string&gt;&gt;.
        /// </summary>
        Task<IList<BFDictionary<string, string>>> NativeMBGetAccountWithBalanceAsync(ObservableCollection<Dictionary<string, string>> requestList);

        /// <summary>
        /// Callers should not add to or remove from the request collection until the returned task
        /// completes. The implementation may still be enumerating it, and changing a collection
        /// during enumeration makes the enumerator throw InvalidOperationException.
        /// </summary>
        Task<IList<BFDictionary<string, string>>> NativeMBNotificationListAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBUpdateNotificationAsync(ObservableCollection<Dictionary<string, string>> requestList);
       
        /// <summary>
        /// Optional values are copied into each call site at compile time. Changing the true
        /// default of ignoreWriting, or either false default, therefore affects only callers
        /// rebuilt afterwards. A caller passing only message and platform gets ignoreWriting true,
        /// isFromException false and forcedLogging false. Naming an argument, as in forcedLogging:
        /// true, lets a caller set one flag without restating the others.
        /// </summary>
        Task LogFromDeviceAsync (String message, String platform, Boolean ignoreWriting = true, bool isFromException = false, bool forcedLogging = false);

        Task<IList<BFDictionary<string, string>>> NativeMBSynchronizeActorDataAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBRetrieveJourneyIdAsync(ObservableCollection<Dictionary<string, string>> requestList);     

        /// <summary>
        /// The image travels as a separate base64 string, not as an entry in the request
        /// dictionaries. Base64 encodes every 3 bytes as 4 characters, so a 3,000,000-byte image
        /// becomes a 4,000,000-character string held in memory before the call. The payload grows
        /// by about a third.
        /// </summary>
        Task<IList<BFDictionary<string, string>>> NativeMBValidateAndGetAccountOpeningDetailAsync(ObservableCollection<Dictionary<string, string>> requestList , string idImageBase64);

        Task<IList<BFDictionary<string, string>>> NativeMBValidateAndGetAccountOpeningDocDetailAsync(ObservableCollection<Dictionary<string, string>> requestList, string idImageBase64);

        /// <summary>
        /// Two base64 images are passed here, so the memory growth described above applies to each.
        /// Both are plain strings, so the compiler cannot catch them being swapped, for example the
        /// face image passed where the id image belongs. Named arguments make the intent explicit.
        /// </summary>
        Task<IList<BFDictionary<string, string>>> NativeMBValidateAndGetAccountOpeningFaceDetailAsync(ObservableCollection<Dictionary<string, string>> requestList, string idImageBase64 , string faceImageBase64);

        Task<IList<BFDictionary<string, string>>> NativeMBValidateAndGetScoreDetailAsync(ObservableCollection<Dictionary<string, string>> requestList);

        /// <summary>
        /// The parameters come in the order userName, logonKey, actorId. The optional overload of
        /// NativeMBGetAccountWithBalanceAsync orders them userName, actorId, customerId, logonKey.
        /// All are strings, so positional arguments copied from one call to the other would compile
        /// but land in the wrong parameters; named arguments avoid this. Like that overload, this
        /// member returns no value.
        /// </summary>
        Task NativeMBRetriveBalanceAndCachedDataAsync(string userName, string logonKey, string actorId);

        Task<IList<BFDictionary<string, string>>> NativeMBRetrieveDepositDetailsAsync(ObservableCollection<Dictionary<string, string>> requestList);

        /// <summary>
        /// From here on the members share one signature, so any of them can be passed as a
        /// Func&lt;ObservableCollection&lt;Dictionary&lt;string, string&gt;&gt;,
        /// Task&lt;IList&lt;BFDictionary&lt;string, string&gt;&gt;&gt;&gt;. A caller can then reuse
        /// the same request-building and result-reading code and change only which method it hands
        /// over.
        /// </summary>
        Task<IList<BFDictionary<string, string>>> NativeMBRetrieveBillerCategoryAsync(ObservableCollection<Dictionary<string, string>> requestList);
        Task<IList<BFDictionary<string, string>>> NativeMBGetAllFixedDepositProductTypeAsync(ObservableCollection<Dictionary<string, string>> requestList);
        Task<IList<BFDictionary<string, string>>> NativeMBGetHelplineNumbersAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativMBRetrievePromotionalBannersAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBGetTransferStandingOrdersforCustomerAsync(ObservableCollection<Dictionary<string, string>> requestList);
      
        Task<IList<BFDictionary<string, string>>> NativeMBGetTermsAndConditionsDetailsAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBGetRecurringPaymentsForMaintenanceAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBGetExchangeRateAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBGetFixedDepositRateAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBRetreiveTemplatesAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBRetrieveListForMaintainFundsTransferAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBSearchBeneficiaryAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBGetAccountTransactionDownloadAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBGetInterAccountTransferDetailsAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBPrepareTransferScreenAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBGetBillPaymentAccountAndFieldDetailsAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBMobileNumberDetailsAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBGetAllWalletAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBValidateEWalletDetailsAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBGetAccountTransactionsByDateRangeAsync(ObservableCollection<Dictionary<string, string>> requestList);
        Task<IList<BFDictionary<string, string>>> NativeMBGetAccountDetailsAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBRetrieveOverseasBankBranchWithBICAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBGetLoanApplicationDetailsAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBGetFavoriteListAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBVerifyMobileForInstantAccountAsync(ObservableCollection<Dictionary<string, string>> requestList);

        /// <summary>
        /// Nothing in these declarations fixes an order of calls. Any required sequence between
        /// operations must be kept by callers or by the implementation, because the compiler will
        /// accept the members in any order.
        /// </summary>
        Task<IList<BFDictionary<string, string>>> NativeMBLogoutAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBSavePersonalizationSettingsAsync(ObservableCollection<Dictionary<string, string>> requestList);
        
        Task<IList<BFDictionary<string, string>>> NativeMBPasswordPolicyVerificationAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBChangePasswordAsync(ObservableCollection<Dictionary<string, string>> requestList);
        
        Task<IList<BFDictionary<string, string>>> NativeMBResendOTPAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBRegisterDeviceAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBGetUserDeviceInfoAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBGetBranchAtmLocationDetailsAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBGetOverDraftAccountDetailsAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBSetNotificationStateAsync(ObservableCollection<Dictionary<string, string>> requestList);

        /// <summary>
        /// Callers that use named arguments refer to the parameter as requestList. Renaming that
        /// parameter here breaks every such call site, even though positional callers keep
        /// compiling.
        /// </summary>
        Task<IList<BFDictionary<string, string>>> NativeMBGetAccountTransactionsDetailsAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBSetAccountAsMainAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBSetAccountVisibilityAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBGetAccountStatementDownloadAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBGetBlockedAccountTransactionsByDateRangeAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBRetriveAccountTransactionDetailsCustomizedAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBGetHiddenAccountsAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBGetAuthorisationMechanismAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBGetLoanPaymentScheduleAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBGetLoanTransactionsAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBGetLoanScheduleDownloadAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBMaintainInstructionRetrieveSingleInstructionDetailsAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBRetrieveSingleInstructionDetailAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBSearchSubscriberAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBVerifyPhoneAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBResendCodeAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBRetrieveFilteredListForMaintainFundsTransferAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBGetInstructionDetailsNewAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBDeleteFinancialTransactionAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBPerformAuthorizationOrDeauthorizationForInstructionsAsync(ObservableCollection<Dictionary<string, string>> requestList);

        /// <summary>
        /// Awaiting any of these tasks rethrows, at the await, the exception the implementation
        /// faulted with. A task that is never awaited or otherwise observed leaves that exception
        /// unobserved, so callers that need to react to a failure must await the call or attach a
        /// continuation.
        /// </summary>
        Task<IList<BFDictionary<string, string>>> NativeMBGenerateOTPAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBMaintainInstructionRemoveInstructionAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBRemoveInstructionsOwnPendingAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBGetCommercialExchangeRatesAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBGetCommissionAndEquivalentAmountAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBGetInvoiceAdditionalDetailsByMerchantIdAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBCreateFavoriteAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBGetBillPaymentStandingOrdersAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBDeleteBillPaymentStandingOrdersAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBMaintainInstructionCreateBillPaymentAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBRetrieveErrorCodeTextAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBRetrieveInstructionVersionAuthorisationDetailsAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBCancelEditRecurringPaymentsForMaintenanceAsync(ObservableCollection<Dictionary<string, string>> requestList);

        /// <summary>
        /// The result is typed as IList, which exposes Add and Remove. Whether a caller's edits to
        /// the returned list are seen elsewhere depends on whether the implementation hands out a
        /// shared instance or a new one. The interface does not say which.
        /// </summary>
        Task<IList<BFDictionary<string, string>>> NativeMBRegisterBiometricAsync(ObservableCollection<Dictionary<string, string>> requestList);
        
        Task<IList<BFDictionary<string, string>>> NativeMBGetDetailsForOpenDepositAccountAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBGetPromotionCodeDetailsAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBCreateSavingAccountAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBCreateOverseasBeneficiaryAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBCreateBeneficiaryAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBDeleteTemplateFavoriteAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBRetreiveSwiftCountrySpecificFieldAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBRetreiveBeneficiaryDataAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBRetreiveAccountNameAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBGetDetailsForCreateFavoriteAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBRenameTemplateAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBReteiveDepositTermAndInterestRateAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBRetrieveMaturityDetailForProductAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBCreateFixedDepositAccountAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBGetFeeAndInterestRateForFixedDepositCreateAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBGetHelpFAQAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBGetMicroSiteURLAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBGetLoanPromotionCodeDetailsAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBPerformApplyForLoanForGuestAsync(ObservableCollection<Dictionary<string, string>> requestList); 
        Task<IList<BFDictionary<string, string>>> NativeMBMarkNotificationAsSeenAndRetrieveDetailsAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBRetrieveInstructionByInstructionIdAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBSubmitAccountOpeningDetailAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBCheckCustomerProfileExistAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBPerformQRPayAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBTransferToEWalletAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBGetBeneficiaryNameAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBGetAvailableBranchQueueNumberAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBPerformBranchQueueRequestAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBGetServiceRequestDetailsAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBServiceRequestScreenAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBGetBranchQueueDetailsAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBGetAllServiceRequestDetailsAsync(ObservableCollection<Dictionary<string, string>> requestList);
        
        Task<IList<BFDictionary<string, string>>> NativeMBSetAutoLogoutDetailsAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBGetAutoLogoutDetailsAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBRetreiveBankCommercialExchangeRateAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBCreateTopUpPaymentInstructionAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBPerformBakongTransferForCreateAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBPerformInterAccountTransferForCreateAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBPerformPhilippinesPaymentForCreateAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBRetrieveFeeForPhilippinesTransferAsync(ObservableCollection<Dictionary<string, string>> requestList);
        
        Task<IList<BFDictionary<string, string>>> NativeMBPerformWUReceivePaymentForValidateAndCreateAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBGetWesternUnionCommissionAndExchangeRateAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBPerformWUSendPaymentForValidateAndCreateAsync(ObservableCollection<Dictionary<string, string>> requestList);
        Task<IList<BFDictionary<string, string>>> NativeMBCancelTransferToSameBankSIAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBGetExternalAccountDetailsAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBGetDetailsforSettingupofStandingOrderOwnAccountsAsync(ObservableCollection<Dictionary<string, string>> requestList);
        
        Task<IList<BFDictionary<string, string>>> NativeMBPerformWesternUnionTransactionEnquiryAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBGenerateOTPForInstantAccountAsync(ObservableCollection<Dictionary<string, string>> requestList);

        Task<IList<BFDictionary<string, string>>> NativeMBGetDetailsforSettingupofStandingOrderCABAccountsAsync(ObservableCollection<Dictionary<string, string>> requestList);
       
        Task<IList<BFDictionary<string, string>>> NativeMBLinkedUserListForSwapContractAsync(ObservableCollection<Dictionary<string, string>> requestList);
        
        Task<IList<BFDictionary<string, string>>> NativeMBFakeServerCallAsync(ObservableCollection<Dictionary<string, string>> requestList);
        Task<IList<BFDictionary<string, string>>> NativeMBVerifyCustomerFingerprintRegistrationDetailsAsync(ObservableCollection<Dictionary<string, string>> requestList);

        /// <summary>
        /// The interface's closing brace sits on this same line, so a member added after this one
        /// must go before that brace.
        /// </summary>
        Task<IList<BFDictionary<string, string>>> NativeMBGetLinkedUserListAsync(ObservableCollection<Dictionary<string, string>> requestList);}
}
