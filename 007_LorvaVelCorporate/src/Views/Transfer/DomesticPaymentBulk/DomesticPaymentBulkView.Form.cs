/*
 * Sets up the domestic bulk payment view from its navigation query and runs the OTP-then-PIN
 * exchange that sends a change to the batch's schedule. ApplyQueryAttributes copies the bundle,
 * the redirect source, the search key, the documents, the schedule and the batch list into fields
 * and the view model. It then fills the view, and also the recurring block when the payment is
 * scheduled. Called with a null code, PerformCancelSchedule asks for an OTP. When the OTP answer
 * arrives, NativeMBGenerateOTPResult keeps its id and opens the PIN pad with PerformCancelSchedule
 * as the callback. That second call sends vm.SchedulePaymentMap with the code and the OTP id.
 */
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.ViewModel.DomesticPaymentBulk;
using LorvaVel.Shared;
using LorvaVel.Shared.Resources;

namespace LorvaVel.Corporate.Views.Transfer.DomesticPaymentBulk;

/// <summary>
/// What DomesticPaymentBulkView's pieces use and the tree lacked (their constructor and query are in
/// DomesticPaymentBulkView.OtherAppConstructor.xaml.cs, another app's code, out of the build): the query of
/// PushOpenDomesticPaymentBulkView, and the change of the batch's schedule after the OTP.
/// </summary>
public partial class DomesticPaymentBulkView
{
    /// <summary>
    /// vm reads BindingContext on each use, so it always refers to the view model set in the
    /// constructor.
    /// </summary>
    private DomesticPaymentBulkViewViewModel vm => (DomesticPaymentBulkViewViewModel)BindingContext;
    private Dictionary<string, string> transactionDataBundle = new();
    private IList<BFDictionary<string, string>> batchList = new List<BFDictionary<string, string>>();
    private IList<BFDictionary<string, string>> SupportingDocs;
    private BFDictionary<string, string> ScheduleData;
    private int maxDays;
    private string otpId = string.Empty;

    public DomesticPaymentBulkView()
    {
        InitializeComponent();
        BindingContext = new DomesticPaymentBulkViewViewModel();
    }

    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        // Once the view model has loaded, later queries to this page are ignored.
        if (vm.IsLoadedFirstTime)
            return;
        vm.IsLoadedFirstTime = true;
        // If "138" is missing or of another type, the empty bundle from the field initialiser is
        // kept; "201" is treated the same way below.
        transactionDataBundle = query.TryGetValue("138", out var data) && data is Dictionary<string, string> d ? d : transactionDataBundle;
        vm.TransactionBundle = transactionDataBundle;
        vm.RedirectFrom = query.TryGetValue("194", out var from) ? from as string : null;
        vm.SearchKey = query.TryGetValue("195", out var key) ? key as string : null;
        SupportingDocs = vm._SupportingDocs = query.TryGetValue("196", out var docs) ? docs as IList<BFDictionary<string, string>> : null;
        ScheduleData = vm._scheduleData = query.TryGetValue("197", out var schedule) ? schedule as BFDictionary<string, string> : null;
        batchList = vm._batchList = query.TryGetValue("201", out var batch) && batch is IList<BFDictionary<string, string>> b ? b : batchList;
        Populate();
        // The recurring block needs both the "Scheduled" redirect and a schedule with at least one
        // entry.
        if ("Scheduled".Equals(vm.RedirectFrom) && ScheduleData != null && ScheduleData.Count > 0)
            PopulateRecurring();
        AppUtility.DrarariaUtilityImpl?.HideLoader();
    }

    public void NativeMBGenerateOTPResult(IList<BFDictionary<string, string>> response)
    {
        // The flag is reset before the error check, so another OTP can be asked for after a
        // failure.
        vm.IsOtpGenerating = false;
        AppUtility.DrarariaUtilityImpl?.HideLoader();
        if (Utility.CheckForException(response, this))
        {
            // If the answer has no row 166, the previous otpId is kept.
            otpId = response.FirstOrDefault(x => x["1017"].Equals("166"))?["1232"] ?? otpId;
            AppUtility.DrarariaUtilityImpl?.PushOpenPinVerification(new Action<string, string, Action, string>(PerformCancelSchedule), Convert.ToByte(1), "", otpId);
        }
    }

    /// <summary>Changes the batch's schedule: without the code first asks for an OTP, with it sends the schedule.</summary>
    private async void PerformCancelSchedule(string pinCode, string authenticationType, Action onError, string newOtpId = "")
    {
        // A null code is a request for a fresh OTP. IsOtpGenerating stops a second request while
        // one is still pending.
        if (pinCode == null)
        {
            if (!vm.IsOtpGenerating)
                GenerateOTP();
            return;
        }
        // An OTP id handed back by the PIN pad replaces the stored one.
        otpId = string.IsNullOrEmpty(newOtpId) ? otpId : newOtpId;
        AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);
        // The request is a copy of SchedulePaymentMap, so the view model's map is left unchanged.
        // When authenticationType is null, the selected type is used instead.
        var map = new Dictionary<string, string>(vm.SchedulePaymentMap) { ["1017"] = "62", ["1084"] = pinCode, ["1232"] = otpId, ["1233"] = authenticationType ?? vm.SelectedAuthenticationType };
        var response = await AppUtility.WebServiceManager.NativeMBCancelEditRecurringPaymentsForMaintenanceAsync(new System.Collections.ObjectModel.ObservableCollection<Dictionary<string, string>> { map });
        AppUtility.DrarariaUtilityImpl?.HideLoader();
        // On success the app goes home; on failure onError lets the PIN pad respond.
        if (Utility.CheckForException(response, this))
            AppUtility.DrarariaUtilityImpl?.NavigateToHome();
        else
            onError?.Invoke();
    }

    /// <summary>The elements whose resources the batch row template (DomesticPaymentBulkView.BatchRowTemplate.xaml.cs) looks in first; none but the application's.</summary>
    private sealed partial class aai
    {
        private object[] parentValues;
    }
}
