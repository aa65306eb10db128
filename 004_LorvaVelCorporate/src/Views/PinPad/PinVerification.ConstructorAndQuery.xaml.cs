using LorvaVel.Corporate.ViewModel.Pin;
using LorvaVel.Shared.Contracts;
using Microsoft.Maui.Controls.Xaml;

namespace LorvaVel.Corporate.Views.PinPad;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class PinVerification : ContentPage, IQueryAttributable, ISessionExpiration
{
    //Step 2 : Define a TAG (Tag will be class name)
    static readonly string TAG = typeof(PinVerification).Name;
    PinVerificationViewModel vm;
    System.Timers.Timer timer, timer1;
    int totalSecs, timeRemaining, resendClicked;
    string _otpId, _actorId, _personId, callerPage;
    bool _isShowIcon;

    public PinVerification()
    {
        InitializeComponent();
        vm = new PinVerificationViewModel { ContentPage = this };
        BindingContext = vm;
        // Must run after InitializeComponent, since PinTemplate1 is created by the XAML and is
        // only set once InitializeComponent has run.
        InitializeUiValue();
    }

    private void InitializeUiValue()
    {
        vm.PinTemplate = PinTemplate1;
        // The view model starts with resend enabled.
        vm.isResend = true;
    }

    /// <summary>
    /// Takes what PushOpenPinVerification / NavigateToPinVerification hand on: "7" the method to
    /// call with the PIN (three or four arguments), "8" the flavour, "9" the PIN code, "131" the OTP id.
    /// </summary>
    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        if (query.TryGetValue("7", out var method))
        {
            vm.methodToCall = method as Action<string, string, Action, string>
                ?? (method is Action<string, string, Action> three ? (pin, s, clear, otp) => three(pin, s, clear) : null);
        }
        if (query.TryGetValue("8", out var flavour))
        {
            vm.flavour = Convert.ToByte(flavour);
        }
        if (query.TryGetValue("9", out var pinCode))
        {
            vm.pinCode = pinCode as string;
        }
        if (query.TryGetValue("131", out var otpId))
        {
            _otpId = otpId as string;
        }
        ConstructPINPad();
    }

    /// <summary>Leaving the create-PIN pad goes back to the page that opened it.</summary>
    private void ShowDialogOnCreatePinCancel() => processBackButton();
}
