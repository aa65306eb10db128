/*
 * Collects a phone number during account activation, sends a subscriber search request, and passes
 * the server's answer on to the "VerifyPhone" page. Query values are read once, on first load.
 * They decide whether the back control shows and which account number goes into the request.
 * Button_Clicked validates the phone field, awaits the web service, and hands the result list to
 * NativeMBSearchSubscriberCompleted. That method either navigates (on Android, or on iOS when
 * supported) or flags fields as invalid. The view model carries the shared state between these
 * steps: ActivateMode, field values, validity flags and button enablement.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.Behaviors;
using LorvaVel.Corporate.CustomControl;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.ViewModel.Activate;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;
using Com.DraraRia.Platform.Enum;
using AndroidSpecific = Microsoft.Maui.Controls.PlatformConfiguration.AndroidSpecific;

namespace LorvaVel.Corporate.Views.Activate;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class VerifyContact : ContentPage, IQueryAttributable
{
    /// <summary>
    /// The view model is shared with the XAML bindings and outlives each call, so the flags it
    /// holds persist across page visits.
    /// </summary>
    private AccountCIDViewModel vm;
    /// <summary>
    /// Filled only from the query dictionary. This value, not vm.AccountNumber, is what the search
    /// request sends.
    /// </summary>
    private string AccountNumber = string.Empty;
    private bool backButtonActiveStat = true;

    /// <summary>
    /// The view model gets a reference to this page before it becomes the binding context.
    /// </summary>
    public VerifyContact(AccountCIDViewModel _vm)
    {
        InitializeComponent();
        vm = _vm;
        vm.RemoveSafeAreaInset(this);
        vm.ContentPage = this;
        BindingContext = vm;
    }

    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        // The IsLoadedFirstTime guard makes later calls skip reading the query and resubscribing
        // OkClicked, so the handler is not attached twice.
        if (!vm.IsLoadedFirstTime)
        {
            if (query != null)
            {
                // A value is taken only when its runtime type matches; otherwise the defaults stay
                // in place.
                if (query.ContainsKey("145") && query["145"] is bool)
                    backButtonActiveStat = (bool)query["145"];
                if (query.ContainsKey("109") && query["109"] is string)
                    AccountNumber = query["109"] as string;
            }

            InitializeUIElement();
            vm.IsLoadedFirstTime = true;
        }

        // Runs on every call, including repeat visits, so the status bar colour is reapplied each
        // time.
        RestoreOriginalStatusBarColor();
    }

    private void RestoreOriginalStatusBarColor()
    {
        // Any failure, such as a missing "Colors" dictionary or "lipstick" key, leaves the current
        // colour unchanged.
        try
        {
            statusBar.StatusBarColor = (Color)AppUtility.MergedDictionaries["Colors"]["lipstick"];
        }
        catch
        {
        }
    }

    public void InitializeUIElement()
    {
        AccountBlockedAlertPopup.OkClicked += AccountBlockedAlertPopup_OkClicked;

        if (!backButtonActiveStat) vm.isBackVisible = false;
        // ActivateMode is stored as text and later parsed with Convert.ToByte and cast to
        // ActivationMode.
        vm.ActivateMode = Convert.ToString(2);
        rmMsg.Text = AppUtility.GetResouceValueForChannel("input_rmn_message");
        // Enabled only when both fields hold text and the account field is not flagged.
        vm.IsButtonEnable = !string.IsNullOrEmpty(vm.AccountNumber.Value)
                            && !string.IsNullOrEmpty(vm.PhoneNumber.Value) && !vm.AccountNumber.IsNotValid;
        // Waits on the database task synchronously. Convert.ToBoolean accepts "true"/"false" text
        // only and throws on other non-empty values.
        var resetpin = AppUtility.GetDatabaseAsync().Result.CheckAndRetrieveAppProperty("RESET_PIN");
        if (!string.IsNullOrEmpty(resetpin) && Convert.ToBoolean(resetpin))
        {
            lblHeaderText.Text = DraraRiaResx.label_reset_pin_by_account_CID;
        }
    }

    protected override bool OnBackButtonPressed()
    {
        // Returning true consumes the hardware back press, so the page stays open.
        return true;
    }

    private void AccountBlockedAlertPopup_OkClicked(object sender, EventArgs e)
    {
        // Also reached through CallBack, because the popup it closes from is shown after too many
        // activation attempts.
        AppUtility.AppImpl?.CloseApp();
    }

    private async void Button_Clicked(object sender, EventArgs e)
    {
        // Continues only when ShouldBounce returns true for this button's Id.
        if (!EventDebouncer.ShouldBounce(((Button)sender).Id.ToString())) return;
        if (ValidateForm())
        {
            AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);
            // Exactly one request entry is sent. Spaces are stripped from the inputs, so "0812
            // 3456" goes out as "08123456".
            ObservableCollection<Dictionary<string, string>> rqInputParams = new();
            Dictionary<string, string> rqInputAttr = new(2);
            rqInputAttr.Add("1017", "62");
            Convert.ToByte(vm.ActivateMode);
            rqInputAttr.Add("1031", AccountNumber.Replace(" ", ""));
            rqInputAttr.Add("1598", vm.PhoneNumber.Value.Replace(" ", ""));
            rqInputAttr.Add("1907", vm.ActivateMode);
            rqInputAttr.Add("1243", "1");
            rqInputParams.Add(rqInputAttr);
            // The loader shown above is hidden inside the completion method.
            NativeMBSearchSubscriberCompleted(await AppUtility.WebServiceManager.NativeMBSearchSubscriberAsync(rqInputParams));
        }
    }

    private void NativeMBSearchSubscriberCompleted(IList<BFDictionary<string, string>> rsList)
    {
        var obj = rsList;
        AppUtility.DrarariaUtilityImpl?.HideLoader();
        if (Utility.CheckForException(obj, this, "")) // Means no error
        {
            BFDictionary<string, string> data = new();
            // Only the first entry whose "1017" equals "43" is used. When none exists, data stays
            // empty but navigation below still happens.
            if (rsList.Any(x => "43".Equals(x["1017"])))
            {
                BFDictionary<string, string> Result =
                    rsList.First(x => "43".Equals(x["1017"]));
                // Which view model field fills "1031" depends on the current mode: the account
                // number for ByAccount, otherwise the CIF number.
                data["1031"] =
                    (ActivationMode)Convert.ToByte(vm.ActivateMode) == ActivationMode.ByAccount
                        ? vm.AccountNumber.Value.Replace(" ", "")
                        : vm.CifNumber.Value.Replace(" ", "");
                data["1023"] = Result["1023"];
                data["1232"] = Result["1232"];
                data["1598"] = Result["1598"];
                data["1243"] = vm.ActivateMode;
                data["1907"] = vm.ActivateMode;
                data["1926"] = Result["1926"];
                data["2032"] = Result["2032"];
                // The stored hotline changes only when the response carries a non-empty value.
                if (Result.ContainsKey("1989") &&
                    !string.IsNullOrEmpty(Result["1989"]))
                    AppUtility.BankHotlineNumber = Result["1989"];
            }

            // Only "Android" and "iOS" are handled. Any other platform string leads to no
            // navigation and no message.
            var mbcode = AppUtility.CurrentDevicePlatform;
            switch (mbcode)
            {
                case "Android":
                    // Navigation is posted to the main thread, with the collected fields under key
                    // "5".
                    MainThread.BeginInvokeOnMainThread(async () =>
                    {
                        Dictionary<string, object> param = new()
                        {
                            { "5", data }
                        };
                        AppUtility.DrarariaUtilityImpl?.NavigateToAsync("VerifyPhone", param);
                    });
                    break;

                case "iOS":
                {
                    if (AppUtility.AppImpl.SupportsiOS120Version())
                    {
                        MainThread.BeginInvokeOnMainThread(async () =>
                        {
                            Dictionary<string, object> param = new()
                            {
                                { "5", data }
                            };
                            AppUtility.DrarariaUtilityImpl?.NavigateToAsync("VerifyPhone", param);
                        });
                    }
                    else
                    {
                        // On unsupported iOS versions, the alert's callback closes the app instead
                        // of moving on.
                        AppUtility.DrarariaUtilityImpl?.ShowDrarariaAlert(DraraRiaResx.Information_header_box,
                            DraraRiaResx.ios_version_not_support_autofill_sms,
                            DraraRiaResx.btnOk, new Request(),
                            iOSVersionNotSupportingAutofillSMS);
                    }

                    break;
                }
            }
        }
        else // failed
        {
            // Disables the button, then flags the phone field together with the identifier field
            // for the current mode. Other modes only disable the button.
            vm.IsFormValid = vm.IsButtonEnable = false;
            switch ((ActivationMode)Convert.ToByte(vm.ActivateMode))
            {
                case ActivationMode.ByCID:
                    vm.PhoneNumber.IsNotValid = vm.CifNumber.IsNotValid = true;
                    break;
                case ActivationMode.ByAccount:
                {
                    vm.PhoneNumber.IsNotValid = vm.AccountNumber.IsNotValid = true;
                    break;
                }
            }
        }
    }

    void iOSVersionNotSupportingAutofillSMS(Request r)
    {
        AppUtility.AppImpl?.CloseApp();
    }

    /// <summary>
    /// Handles error results by their ErrorNumber. A null request and any other error number change
    /// nothing.
    /// </summary>
    public async void CallBack(Request r)
    {
        if (r != null)
            if ("USER_ACTIVATION_ATTEMPT_EXCEEDED".Equals(r.ErrorNumber))
            {
                // The captured screen becomes the popup's blurred background. The popup's OK
                // closes the app through AccountBlockedAlertPopup_OkClicked.
                var src = await AppUtility.AppImpl?.CaptureScreenAsync(true)!;
                AccountBlockedAlertPopup.BGColor = (Color)AppUtility.MergedDictionaries["Colors"]["black-with-opacity"];
                AccountBlockedAlertPopup.ImgBAr = src;
                AccountBlockedAlertPopup.BlurImage = true;
                AccountBlockedAlertPopup.IsVisible = true;
            }
            else if ("CUSTOMER_NOT_FOUND_IN_HOST".Equals(r.ErrorNumber))
            {
                // Both fields are flagged so the user sees that the pair did not match a customer.
                vm.AccountNumber.IsNotValid = true;
                vm.PhoneNumber.IsNotValid = true;
            }
    }

    protected override async void OnAppearing()
    {
        base.OnAppearing();
        // The short delay gives the inner "customText" entry time to exist before FindByName looks
        // it up.
        await Task.Delay(200);

        var testEntry2 = txtPhoneNumber.FindByName<CustomEntry>("customText");
        testEntry2?.Behaviors.Add(new EmptyEntryBehaviorNew());
        txtPhoneNumber.clearImageTapped += TxtPhoneNumber_clearImageTapped;
        txtPhoneNumber.textChanged += Control_TextChanged;
        // Android resizes the window for the keyboard while this page is shown. OnDisappearing
        // switches it back to Pan.
        AndroidSpecific.Application.UseWindowSoftInputModeAdjust(
            Microsoft.Maui.Controls.Application.Current.On<Microsoft.Maui.Controls.PlatformConfiguration.Android>(),
            AndroidSpecific.WindowSoftInputModeAdjust.Resize);
    }

    /// <summary>
    /// Clearing resets both the value and the error flag, so the empty field is not shown as
    /// invalid.
    /// </summary>
    private void TxtCifNumber_clearImageTapped(object sender, EventArgs e)
    {
        vm.CifNumber.Value = string.Empty;
        vm.CifNumber.IsNotValid = false;
    }

    private void TxtPhoneNumber_clearImageTapped(object sender, EventArgs e)
    {
        vm.PhoneNumber.Value = string.Empty;
        vm.PhoneNumber.IsNotValid = false;
    }

    private void TxtAccountNo_clearImageTapped(object sender, EventArgs e)
    {
        vm.AccountNumber.Value = string.Empty;
        vm.AccountNumber.IsNotValid = false;
    }

    protected override void OnDisappearing()
    {
        base.OnDisappearing();
        AndroidSpecific.Application.UseWindowSoftInputModeAdjust(
            Microsoft.Maui.Controls.Application.Current.On<Microsoft.Maui.Controls.PlatformConfiguration.Android>(),
            AndroidSpecific.WindowSoftInputModeAdjust.Pan);
    }

    private void Control_TextChanged(object sender, EventArgs e)
    {
        // Forwards with null event args, since OnTextChange does not read them.
        OnTextChange(sender, null);
    }

    public void OnTextChange(object sender, EventArgs e)
    {
        // Typing marks the form valid again, then the button state is recomputed.
        vm.IsFormValid = true;
        CheckForEmptyControl(sender);
    }

    private void CheckForEmptyControl(object sender)
    {
        if (!vm.PhoneNumber.IsNotValid) vm.PhoneNumber.IsNotValid = false;
        // Only the phone field decides enablement here.
        vm.IsButtonEnable = !string.IsNullOrEmpty(vm.PhoneNumber.Value);
    }

    /// <summary>
    /// Compares the space-stripped inputs with AccountNumberValue and PhoneNumberValue after
    /// trimming. For example, "12 34" matches "1234". The same result is written to IsFormValid and
    /// IsButtonEnable.
    /// </summary>
    private bool CheckValidData()
    {
        vm.PhoneNumberNonDisplay.Value = vm.PhoneNumber.Value.Replace(" ", "");
        vm.AccountNumberNonDisplay.Value = vm.AccountNumber.Value.Replace(" ", "");
        vm.AccountNumber.IsNotValid = !vm.AccountNumberValue.Trim().Equals(vm.AccountNumberNonDisplay.Value.Trim());
        vm.PhoneNumber.IsNotValid = !vm.PhoneNumberValue.Trim().Equals(vm.PhoneNumberNonDisplay.Value.Trim());
        return vm.IsFormValid = vm.IsButtonEnable = !vm.AccountNumber.IsNotValid && !vm.PhoneNumber.IsNotValid;
    }

    private bool ValidateForm()
    {
        var errorCtr = 0;
        // An empty or null phone value flags the field and blocks the request.
        vm.PhoneNumber.IsNotValid = string.IsNullOrEmpty(vm.PhoneNumber.Value);
        return errorCtr == 0 && !vm.PhoneNumber.IsNotValid;
    }

    /// <summary>
    /// ClassId "btnActivateAccount" selects mode 2 and any other sender selects mode 1. Either way,
    /// all three fields are cleared.
    /// </summary>
    void btnActivateAccount_Clicked(System.Object sender, System.EventArgs e)
    {
        if ((sender as Button).ClassId == "btnActivateAccount")
        {
            vm.ActivateMode = Convert.ToString(2);
            vm.AccountNumber.Value = "";
            vm.PhoneNumber.Value = "";
            vm.CifNumber.Value = "";
        }
        else
        {
            vm.ActivateMode = Convert.ToString(1);
            vm.AccountNumber.Value = "";
            vm.PhoneNumber.Value = "";
            vm.CifNumber.Value = "";
        }
    }

    /// <summary>
    /// Only iOS hides the keyboard on tap. Other platforms ignore the gesture.
    /// </summary>
    void TapGestureRecognizer_Tapped(System.Object sender, Microsoft.Maui.Controls.TappedEventArgs e)
    {
        //hide keyboard in case is shown

        if (DeviceInfo.Platform == DevicePlatform.iOS)
        {
            AppUtility.AppImpl.HideKeyboard();
        }
    }
}
