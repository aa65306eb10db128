using Microsoft.Maui;
using LorvaVel.Shared;

namespace LorvaVel.Corporate.ViewModel.Activate;

/// <summary>
/// Holds state for the phone verification screen used during activation.
/// </summary>
public class VerifyPhoneNumberViewModel : ViewModelBase
{
    public VerifyPhoneNumberViewModel()
    {

        NavigationBackgroundColor = "#0a3b7d";
        NavigationTextColor = "#FFFFFF";

        IsCompletionScreen = true;

        HeaderText = AppUtility.GetResouceValueForChannel("label_activate_app");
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
    /// OTPTried and ResendTap start at 0 and raise change notifications, so bound views update as
    /// the counts change.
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

    /// <summary>
    /// These are plain auto-properties with no change notification. A binding will not refresh if
    /// they are reassigned after the view has read them.
    /// </summary>
    public string CustomerId { get; set; }
    public string PhoneNumber { get; set; }
    public string  HostSessionID { get; set; }
    public string PhoneNumberforDisplay { get; set; }

    public string OTPId { get; set; }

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

}
