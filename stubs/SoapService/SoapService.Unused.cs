// Stand-in for the bank's back end (see SoapService.cs): the members the app never calls.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace LorvaVel.Shared.Service;

public partial class SoapService
{
    static NotSupportedException Unused([System.Runtime.CompilerServices.CallerMemberName] string member = "") =>
        new(member + " is not called by the app, so the stand-in bank does not serve it.");

    public Task<IList<BFDictionary<string, string>>> NativeMBUpdateNotificationAsync(ObservableCollection<Dictionary<string, string>> requestList) => throw Unused();
    public Task<IList<BFDictionary<string, string>>> NativeMBSynchronizeActorDataAsync(ObservableCollection<Dictionary<string, string>> requestList) => throw Unused();
    public Task<IList<BFDictionary<string, string>>> NativeMBRetrieveJourneyIdAsync(ObservableCollection<Dictionary<string, string>> requestList) => throw Unused();
    public Task<IList<BFDictionary<string, string>>> NativeMBValidateAndGetAccountOpeningDetailAsync(ObservableCollection<Dictionary<string, string>> requestList , string idImageBase64) => throw Unused();
    public Task<IList<BFDictionary<string, string>>> NativeMBValidateAndGetAccountOpeningDocDetailAsync(ObservableCollection<Dictionary<string, string>> requestList, string idImageBase64) => throw Unused();
    public Task<IList<BFDictionary<string, string>>> NativeMBValidateAndGetScoreDetailAsync(ObservableCollection<Dictionary<string, string>> requestList) => throw Unused();
    public Task<IList<BFDictionary<string, string>>> NativeMBVerifyMobileForInstantAccountAsync(ObservableCollection<Dictionary<string, string>> requestList) => throw Unused();
    public Task<IList<BFDictionary<string, string>>> NativeMBPasswordPolicyVerificationAsync(ObservableCollection<Dictionary<string, string>> requestList) => throw Unused();
    public Task<IList<BFDictionary<string, string>>> NativeMBRegisterDeviceAsync(ObservableCollection<Dictionary<string, string>> requestList) => throw Unused();
    public Task<IList<BFDictionary<string, string>>> NativeMBGetUserDeviceInfoAsync(ObservableCollection<Dictionary<string, string>> requestList) => throw Unused();
    public Task<IList<BFDictionary<string, string>>> NativeMBGetAccountTransactionsDetailsAsync(ObservableCollection<Dictionary<string, string>> requestList) => throw Unused();
    public Task<IList<BFDictionary<string, string>>> NativeMBGetBillPaymentStandingOrdersAsync(ObservableCollection<Dictionary<string, string>> requestList) => throw Unused();
    public Task<IList<BFDictionary<string, string>>> NativeMBDeleteBillPaymentStandingOrdersAsync(ObservableCollection<Dictionary<string, string>> requestList) => throw Unused();
    public Task<IList<BFDictionary<string, string>>> NativeMBCancelEditRecurringPaymentsForMaintenanceAsync(ObservableCollection<Dictionary<string, string>> requestList) => throw Unused();
    public Task<IList<BFDictionary<string, string>>> NativeMBRetreiveAccountNameAsync(ObservableCollection<Dictionary<string, string>> requestList) => throw Unused();
    public Task<IList<BFDictionary<string, string>>> NativeMBRetrieveMaturityDetailForProductAsync(ObservableCollection<Dictionary<string, string>> requestList) => throw Unused();
    public Task<IList<BFDictionary<string, string>>> NativeMBGetLoanPromotionCodeDetailsAsync(ObservableCollection<Dictionary<string, string>> requestList) => throw Unused();
    public Task<IList<BFDictionary<string, string>>> NativeMBPerformApplyForLoanForGuestAsync(ObservableCollection<Dictionary<string, string>> requestList) => throw Unused();
    public Task<IList<BFDictionary<string, string>>> NativeMBSubmitAccountOpeningDetailAsync(ObservableCollection<Dictionary<string, string>> requestList) => throw Unused();
    public Task<IList<BFDictionary<string, string>>> NativeMBCheckCustomerProfileExistAsync(ObservableCollection<Dictionary<string, string>> requestList) => throw Unused();
    public Task<IList<BFDictionary<string, string>>> NativeMBPerformQRPayAsync(ObservableCollection<Dictionary<string, string>> requestList) => throw Unused();
    public Task<IList<BFDictionary<string, string>>> NativeMBGetServiceRequestDetailsAsync(ObservableCollection<Dictionary<string, string>> requestList) => throw Unused();
    public Task<IList<BFDictionary<string, string>>> NativeMBServiceRequestScreenAsync(ObservableCollection<Dictionary<string, string>> requestList) => throw Unused();
    public Task<IList<BFDictionary<string, string>>> NativeMBGetBranchQueueDetailsAsync(ObservableCollection<Dictionary<string, string>> requestList) => throw Unused();
    public Task<IList<BFDictionary<string, string>>> NativeMBGetAutoLogoutDetailsAsync(ObservableCollection<Dictionary<string, string>> requestList) => throw Unused();
    public Task<IList<BFDictionary<string, string>>> NativeMBRetreiveBankCommercialExchangeRateAsync(ObservableCollection<Dictionary<string, string>> requestList) => throw Unused();
    public Task<IList<BFDictionary<string, string>>> NativeMBGetExternalAccountDetailsAsync(ObservableCollection<Dictionary<string, string>> requestList) => throw Unused();
    public Task<IList<BFDictionary<string, string>>> NativeMBGetDetailsforSettingupofStandingOrderOwnAccountsAsync(ObservableCollection<Dictionary<string, string>> requestList) => throw Unused();
    public Task<IList<BFDictionary<string, string>>> NativeMBGenerateOTPForInstantAccountAsync(ObservableCollection<Dictionary<string, string>> requestList) => throw Unused();
    public Task<IList<BFDictionary<string, string>>> NativeMBGetDetailsforSettingupofStandingOrderCABAccountsAsync(ObservableCollection<Dictionary<string, string>> requestList) => throw Unused();
}
