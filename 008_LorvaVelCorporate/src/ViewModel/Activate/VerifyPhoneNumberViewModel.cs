/*
 * Holds the state for the phone verification step of activation: OTP attempt and resend counters,
 * tap-here visibility, and the customer, phone, session, OTP and PIN strings. HasException checks
 * a back-end answer for an error row, shows it through the shared exception handling and reports
 * the error to a callback. DisplayBlockAlert shows an alert whose button runs a supplied action.
 * CloseApp matches the Action<Request> shape, so it can be passed as that action.
 */
using Microsoft.Maui;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;

namespace LorvaVel.Corporate.ViewModel.Activate;

public class VerifyPhoneNumberViewModel : ViewModelBase
{
    public VerifyPhoneNumberViewModel()
    {

        NavigationBackgroundColor = "#0a3b7d";
        NavigationTextColor = "#FFFFFF";

        // Marks the page as a completion screen; the base class decides what this changes.
        IsCompletionScreen = true;

        HeaderText = AppUtility.GetResouceValueForChannel("label_activate_app");
        // On notched iOS devices the content is pushed 30 units down from the top.
        if(AppUtility.CurrentDevicePlatform.Equals("iOS") && AppUtility.IsiOSNotchDevice)
        {
            this.PostLogonDefaultThemeMargin = new Thickness(0,30,0,0);
        }
        if(AppUtility.CurrentDevicePlatform.Equals("iOS") && AppUtility.IsiOSNotchDevice)
        {
            this.PostLogonDefaultThemeMargin = new Thickness(0, 30, 0, 0);
        }
    }

    private bool _IsTapHereVisible;

    public bool IsTapHereVisible
    {
        get { return _IsTapHereVisible; }
        set
        {
            _IsTapHereVisible = value;
            OnPropertyChanged("IsTapHereVisible");
        }
    }
    /// <summary>
    /// Starts at 0; this class only stores the count, and callers decide when to change it.
    /// </summary>
    private int _otpTried ;

    public int OTPTried
    {
        get { return _otpTried; }
        set
        {
            _otpTried = value;
            OnPropertyChanged("OTPTried");
        }
    }

    private bool _isResend ;

    public bool isResend
    {
        get { return _isResend; }
        set
        {
            _isResend = value;
            OnPropertyChanged("isResend");
        }
    }

    public string CustomerId { get; set; }
    public string PhoneNumber { get; set; }
    public string  HostSessionID { get; set; }
    public string PhoneNumberforDisplay { get; set; }

    public string OTPId { get; set; }

    /// <summary>
    /// Starts at 0 and notifies the view on each change, like OTPTried.
    /// </summary>
    private int _resendTap;

    public int ResendTap
    {
        get { return _resendTap; }
        set
        {
            _resendTap = value;
            OnPropertyChanged("ResendTap");
        }
    }
    public string PIN { get; set; }
    public string PinCode { get; set; }
    public string SearchCriteria { get; set; }

    /// <summary>Account number (1031), service name (1253) and activation type (1907) handed on by the activation pages.</summary>
    public string AccountNumber { get; set; }
    public string ServiceName { get; set; }
    public string ActivationType { get; set; }

    /// <summary>
    /// True when the answer holds the back end's error row: its message is shown in the bank's
    /// alert (whose button calls methodToCall) and callBack gets the error at once.
    /// </summary>
    public bool HasException(IList<BFDictionary<string, string>> response, Action<Request> methodToCall, Action<Request> callBack)
    {
        // A null row means no error: nothing is shown, callBack is not invoked and false is
        // returned.
        var error = LorvaVel.Corporate.Common.Utility.GetExceptionRow(response);
        if (error == null)
        {
            return false;
        }
        // methodToCall is handed to the alert rather than called here.
        LorvaVel.Corporate.Common.Utility.CheckForException(response, ContentPage, methodToCall: methodToCall);
        // callBack may be null; the error number and message are copied from the row's "1331" and
        // "1019" entries.
        callBack?.Invoke(new Request { ErrorNumber = error.GetValueOrDefault("1331"), ErrorMessage = error.GetValueOrDefault("1019") });
        return true;
    }

    /// <summary>The alert shown when the activation is blocked; its button calls onClose.</summary>
    public Task DisplayBlockAlert(ContentPage page, string title, string message, string button, Action<Request> onClose)
    {
        // If BankflexUtilityImpl is null, nothing is shown and a completed task is returned, so
        // callers awaiting it continue at once.
        return AppUtility.BankflexUtilityImpl?.ShowBankflexAlert(title, message, button, null, onClose, cp: page) ?? Task.CompletedTask;
    }

    /// <summary>Closes the app (the blocked activation's way out).</summary>
    public void CloseApp(Request r)
    {
        // The Request argument is ignored, and nothing happens when AppImpl is null.
        AppUtility.AppImpl?.CloseApp();
    }
}
