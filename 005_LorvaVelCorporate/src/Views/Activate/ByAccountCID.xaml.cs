/*
 * Drives the screen where a user identifies themselves by account number or by CID, together with
 * a phone number, before going on to phone verification. Query attributes set up the page once,
 * and text-change handlers then keep the field validity flags and the submit button state on the
 * shared view model in step with the input. Tapping submit validates the form and sends one search
 * request to the web service. On success it navigates to VerifyPhone with selected fields of the
 * response; on failure it flags the inputs. ActivateMode, a numeric string on the view model,
 * selects which identifier every step reads.
 */
using System.Collections.ObjectModel;
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.ViewModel.Activate;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;
using Com.DraraRia.Platform.Enum;
using CommunityToolkit.Maui.Core;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls.PlatformConfiguration;
using Microsoft.Maui.Graphics;

namespace LorvaVel.Corporate.Views.Activate;

/// <summary>
/// ByAccountCID.xaml
/// </summary>
[XamlCompilation(XamlCompilationOptions.Compile)]


public partial class ByAccountCID : ContentPage, IQueryAttributable
{
    /// <summary>
    /// View model injected through the constructor and set as binding context; input values,
    /// validity flags and the current mode live on it, so the handlers here read and write it
    /// rather than the controls.
    /// </summary>
    private AccountCIDViewModel vm;
    /// <summary>
    /// Back control stays visible unless the navigation query passes false under key "145".
    /// </summary>
    bool backButtonActiveStat = true;
    public ByAccountCID(AccountCIDViewModel _vm)
    {
        InitializeComponent();
        vm = _vm;

        // The page reference and inset change are applied before BindingContext is set, so
        // bindings resolve against this injected instance.
        vm.RemoveSafeAreaInset(this);
        vm.ContentPage = this;
        BindingContext = vm;
    }

    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        // Setup runs only on the first call, guarded by a flag on the view model, so the popup
        // subscription and the RESET_PIN lookup are not repeated; the status bar colour is
        // restored on every call.
        if (!vm.IsLoadedFirstTime)
        {

            // The value is used only when the key is present and holds a bool; any other type
            // leaves the default true.
            if (query != null && query.ContainsKey("145") && query["145"] is bool)
            {
                backButtonActiveStat = (bool)query["145"];
            }
            InitializeUIElement();
            vm.IsLoadedFirstTime = true;
        }

        RestoreOriginalStatusBarColor();
    }

    private void RestoreOriginalStatusBarColor()
    {
        try
        {
            // Any failure reading or casting the colour resource is swallowed, leaving the current
            // status bar colour.
            statusBar.StatusBarColor=(Color)AppUtility.MergedDictionaries["Colors"]["lipstick"];
        }
        catch (Exception)
        {
        }
    }

    public void InitializeUIElement()
    {

        // Subscribed here, where the first-time guard keeps it to a single subscription; OK on the
        // blocked-account popup closes the app.
        AccountBlockedAlertPopup.OkClicked += AccountBlockedAlertPopup_OkClicked;

        if (!backButtonActiveStat)
        {
            vm.isBackVisible = false;
        }

        // Initial button state uses the ByAccount rule from CheckForEmptyControl, matching the
        // account tab styled active below.
        vm.IsButtonEnable = !string.IsNullOrEmpty(vm.AccountNumber.Value)
                        && !string.IsNullOrEmpty(vm.PhoneNumber.Value)
                        && !vm.AccountNumber.IsNotValid;

        btnActivateByCID.Style = (Style)AppUtility.MergedDictionaries["Styles"]["branchButtonInActive"];
        btnActivateAccount.Style = (Style)AppUtility.MergedDictionaries["Styles"]["branchButtonActive"];


        

        // Blocks on the database task with Result; the stored text goes through Convert.ToBoolean,
        // so text other than a boolean literal throws here.
        var resetpin =  AppUtility.GetDatabaseAsync().Result.CheckAndRetrieveAppProperty("RESET_PIN");
        // When the property is true, the page serves PIN reset and the header, tab and field
        // labels take the reset texts.
        if (!string.IsNullOrEmpty(resetpin) && Convert.ToBoolean(resetpin))
        {
            lblHeaderText.Text = DraraRiaResx.label_reset_pin_by_account_CID;
            btnActivateAccount.Text = DraraRiaResx.label_reset_pin_by_account;
            btnActivateByCID.Text = DraraRiaResx.label_reset_pin_by_account_by_CID;
            txtAccountNo.LabelText = DraraRiaResx.label_reset_pin_by_account;
            txtCifNumber.LabelText = DraraRiaResx.label_reset_pin_by_account_by_CID;
        }
        else
        {
            txtAccountNo.LabelText = DraraRiaResx.placeholder_signinlblacctno;
        }
        // The placeholder is set the same way in both cases.
        txtAccountNo.PlaceHolderText = DraraRiaResx.placeholder_signinacctno;
    }


    /// <summary>
    /// Returning true consumes the hardware back press, so the page is never popped by it.
    /// </summary>
    protected override bool OnBackButtonPressed()
    {
        // Handle the back button event and prevent default behavior
        return true;
    }


    private void AccountBlockedAlertPopup_OkClicked(object sender, EventArgs e)
    {
        AppUtility.AppImpl?.CloseApp();
    }

    private async void Button_Clicked(object sender, EventArgs e)
    {
        var id = ((Button)sender).Id;
        // Work proceeds only when EventDebouncer.ShouldBounce returns true for this button's Id.
        if (EventDebouncer.ShouldBounce(id.ToString()))
        {
            // Validation fails before the loader appears, so nothing needs hiding on that path.
            if (!ValidateForm())
            {
                return;
            }

            AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);


            // The service takes a list of request dictionaries; exactly one is added.
            ObservableCollection<Dictionary<string, string>> dataList = new ObservableCollection<Dictionary<string, string>>();

            // Key "1031" carries the identifier chosen by mode with all spaces removed, e.g. an
            // account typed "1234 567890 123" is sent as "1234567890123"; the phone number is
            // stripped the same way.
            var data = new Dictionary<string, string>(2)
                {
                    { "1017", "62" },
                    {
                        "1031",vm.ActivateMode==((byte)ActivationMode.ByAccount).ToString()?vm.AccountNumber.Value.Replace(" ",""): vm.CifNumber.Value.Replace(" ", "")
                    },
                    {"1598",vm.PhoneNumber.Value.Replace(" ","") },
                   
                   {"1907",vm.ActivateMode},
                   { "1243","1"},
                };

            dataList.Add(data);

            var rsLst =await AppUtility.WebServiceManager.NativeMBSearchSubscriberAsync(dataList);


            // The result is handled after the await, and that handler hides the loader shown
            // above.
            NativeMBSearchSubscriberCompleted(rsLst);
        }
    }


    private void NativeMBSearchSubscriberCompleted(IList<BFDictionary<string, string>> rsList)
    {
        var rs = rsList;

        // The loader is hidden before the result check, so both success and failure paths leave it
        // closed.
        AppUtility.DrarariaUtilityImpl?.HideLoader();

        // A true result is taken as success and leads to navigation; false leads to flagging the
        // inputs.
        if (Utility.CheckForException(rs, this))
        {
            BFDictionary<string, string> data = new BFDictionary<string, string>();

            // Only the first row whose "1017" is "43" feeds the navigation data; if no row
            // matches, data stays empty and navigation still goes ahead with it.
            if (rs.Any(x => "43".Equals(x["1017"])))
            {
                var dr = rs.First(x => "43".Equals(x["1017"]));

                // Convert.ToByte throws if ActivateMode is not a numeric string.
                var activationMode = (ActivationMode)Convert.ToByte(vm.ActivateMode);
                

                // The identifier comes from the view model, not the response, with spaces removed
                // as in the request.
                data["1031"] =activationMode==ActivationMode.ByAccount? vm.AccountNumber.Value.Replace(" ",""):vm.CifNumber.Value.Replace(" ","");
                data["1023"] = dr["1023"];
                data["1232"] = dr["1232"];
                data["1598"] = dr["1598"];
                // Both "1243" and "1907" take the current mode string.
                data["1243"] = vm.ActivateMode;
                data["1907"] = vm.ActivateMode;
                data["1926"] = dr["1926"];
                data["2032"] = dr["2032"];
            }


            // Only "Android" and "iOS" are handled; any other platform value leaves the user on
            // this page.
            switch (AppUtility.CurrentDevicePlatform)
            {
                case "Android":

                    // Navigation is marshalled to the main thread and passes data under key "5";
                    // the NavigateToAsync task is not awaited.
                    MainThread.BeginInvokeOnMainThread(async () =>
                    {
                        var paramList = new Dictionary<string, object>  /// define the type of key value pair param to be passed into next activity
                                    {
                                        { "5", data },
                                    };
                        ///  pass parameter from current view to VerifyPhone view

                        AppUtility.DrarariaUtilityImpl?.NavigateToAsync($"{nameof(VerifyPhone)}", paramList);

                    });

                    break;
                case "iOS":
                    // iOS navigates only when SupportsiOS120Version returns true; otherwise an
                    // alert is shown whose callback closes the app.
                    if (AppUtility.AppImpl.SupportsiOS120Version())
                    {

                        MainThread.BeginInvokeOnMainThread(async () =>
                        {

                            var paramList = new Dictionary<string, object>  /// define the type of key value pair param to be passed into next activity
                                    {
                                        { "5", data },
                                    };



                            AppUtility.DrarariaUtilityImpl?.NavigateToAsync($"{nameof(VerifyPhone)}", paramList);
                        });
                        break;
                    }
                    else
                    {
                        AppUtility.DrarariaUtilityImpl?.ShowDrarariaAlert(DraraRiaResx.Information_header_box,
                                      DraraRiaResx.ios_version_not_support_autofill_sms,
                                      DraraRiaResx.btnOk,
                                      new Request(),
                                      iOSVersionNotSupportingAutofillSMS);
                    }

                    break;


            }
        }
        else
        {
            // Both flags go false so submit stays disabled until a text change runs
            // CheckForEmptyControl again.
            vm.IsFormValid = vm.IsButtonEnable = false;


            var mode =(ActivationMode)Convert.ToByte(vm.ActivateMode);
            // The phone field plus the identifier field of the current mode are marked invalid;
            // any other mode marks nothing.
            switch (mode)
            {
                case ActivationMode.ByAccount:
                    // Set IsNotValid for activation mode 2
                    vm.PhoneNumber.IsNotValid = vm.AccountNumber.IsNotValid = true;
                    break;
                case ActivationMode.ByCID:
                    // Set IsNotValid for activation mode 1
                    vm.PhoneNumber.IsNotValid = vm.CifNumber.IsNotValid = true;
                    break;
                default:
                    break;
            }
            // Focus goes to the account field whichever mode is active.
            txtAccountNo.Focus();
        }

        

    }

    private void iOSVersionNotSupportingAutofillSMS(Request r)
    {
        // Callback for the unsupported-iOS alert; closes the app.
        AppUtility.AppImpl?.CloseApp();
    }

    public async void CallBack(Request r)
    {
        // Only two error numbers are handled; a null request or any other error number does
        // nothing.
        if (r != null)
        {
            if ("USER_ACTIVATION_ATTEMPT_EXCEEDED".Equals(r.ErrorNumber))
            {
                // The screenshot becomes the popup background, blurred under a translucent black
                // colour; the popup's OK then closes the app through the handler subscribed in
                // InitializeUIElement.
                byte[] byteImg =await AppUtility.AppImpl?.CaptureScreenAsync(true);
                AccountBlockedAlertPopup.BGColor = (Microsoft.Maui.Graphics.Color)AppUtility.MergedDictionaries["Colors"]["black-with-opacity"];
                AccountBlockedAlertPopup.ImgBAr = byteImg;
                AccountBlockedAlertPopup.BlurImage = true;
                AccountBlockedAlertPopup.IsVisible = true;
            }
            else if ("CUSTOMER_NOT_FOUND_IN_HOST".Equals(r.ErrorNumber))
            {
                // Not-found marks the account and phone fields invalid regardless of mode and
                // returns focus to the account field.
                vm.AccountNumber.IsNotValid = true;
                vm.PhoneNumber.IsNotValid = true;
                txtAccountNo.Focus();
            }
        }



    }

    protected override async void OnAppearing()
    {
        base.OnAppearing();

        // Focus and all handler wiring below happen 200 ms after OnAppearing is called.
        await Task.Delay(200);

        txtAccountNo.Focus();



        // Each composite control exposes its inner entry by the name "customText"; when that
        // lookup finds nothing, the behavior is skipped.
        var customEntry = txtAccountNo.FindByName<CustomControl.CustomEntry>("customText");
        customEntry?.Behaviors.Add(new Behaviors.EmptyEntryBehaviorNew());

        customEntry = txtCifNumber.FindByName<CustomControl.CustomEntry>("customText");
        customEntry?.Behaviors.Add(new Behaviors.EmptyEntryBehaviorNew());

        customEntry = txtPhoneNumber.FindByName<CustomControl.CustomEntry>("customText");
        customEntry?.Behaviors.Add(new Behaviors.EmptyEntryBehaviorNew());


        // All three fields share Control_TextChanged, so any edit re-evaluates the whole form.
        txtAccountNo.textChanged += Control_TextChanged;
        txtAccountNo.clearImageTapped += TxtAccountNo_clearImageTapped;
        txtPhoneNumber.clearImageTapped += TxtPhoneNumber_clearImageTapped;
        txtCifNumber.clearImageTapped += TxtCifNumber_clearImageTapped;

        txtPhoneNumber.textChanged += Control_TextChanged;
        txtCifNumber.textChanged += Control_TextChanged;

       // The Android soft input mode is set to Resize while the page is shown; OnDisappearing sets
       // it back to Pan.
       var windowHandler= Microsoft.Maui.Controls.PlatformConfiguration.AndroidSpecific.Application.UseWindowSoftInputModeAdjust(Application.Current.On<Microsoft.Maui.Controls.PlatformConfiguration.Android>(),
            Microsoft.Maui.Controls.PlatformConfiguration.AndroidSpecific.WindowSoftInputModeAdjust.Resize);
    }
    private void TxtCifNumber_clearImageTapped(object sender, EventArgs e)
    {
        // Clearing a field also clears its invalid flag, so the error state goes with the text.
        vm.CifNumber.Value = String.Empty;
        vm.CifNumber.IsNotValid = false;
    }

    private void TxtPhoneNumber_clearImageTapped(object sender, EventArgs e)
    {
        vm.PhoneNumber.Value = String.Empty;
        vm.PhoneNumber.IsNotValid = false;
    }

    private void TxtAccountNo_clearImageTapped(object sender, EventArgs e)
    {
        vm.AccountNumber.Value = String.Empty;
        vm.AccountNumber.IsNotValid = false;
    }

    protected override void OnDisappearing()
    {
        base.OnDisappearing();

        var windowHandler = Microsoft.Maui.Controls.PlatformConfiguration.AndroidSpecific.Application.UseWindowSoftInputModeAdjust(Application.Current.On<Microsoft.Maui.Controls.PlatformConfiguration.Android>(),
            Microsoft.Maui.Controls.PlatformConfiguration.AndroidSpecific.WindowSoftInputModeAdjust.Pan);
    }

    private void Control_TextChanged(object sender, EventArgs e)
    {
        
        // Event args are not passed on; OnTextChange is also public.
        OnTextChange(sender,null);
    }

    public void OnTextChange(object sender, EventArgs e)
    {
        // Each edit resets IsFormValid to true, undoing the false set after a failed search.
        vm.IsFormValid = true;

        CheckForEmptyControl(sender);
    }

    private void CheckForEmptyControl(object sender)
    {
        if (!string.IsNullOrEmpty(vm.AccountNumber.Value))
        {
            // An account number is valid at 6 or 13 characters once spaces are removed: "12 3456"
            // becomes 6 characters and passes, "12345" is 5 and fails; an empty account leaves its
            // flag unchanged.
            if (vm.AccountNumber.Value.Replace(" ", "").Length == int.Parse("13") || vm.AccountNumber.Value.Replace(" ", "").Length == int.Parse("6"))
            {
                if (vm.AccountNumber.IsNotValid)
                {
                    vm.AccountNumber.IsNotValid = false;
                }
            }
            else
            {
                vm.AccountNumber.IsNotValid = true;
            }
        }

        if (!vm.PhoneNumber.IsNotValid)
        {
            vm.PhoneNumber.IsNotValid = false;
        }

        var activationMode = Convert.ToByte(vm.ActivateMode);

        // ByAccount also requires the account length check to pass; ByCID only requires both
        // fields to be non-empty; any other mode leaves IsButtonEnable as it was.
        switch (activationMode)
        {
            case (byte)ActivationMode.ByAccount:
                vm.IsButtonEnable = !string.IsNullOrEmpty(vm.AccountNumber.Value) &&
                                    !string.IsNullOrEmpty(vm.PhoneNumber.Value) &&
                                    !vm.AccountNumber.IsNotValid;

                break;
            case (byte)ActivationMode.ByCID:
                vm.IsButtonEnable = !string.IsNullOrEmpty(vm.CifNumber.Value) &&
                                    !string.IsNullOrEmpty(vm.PhoneNumber.Value);

                break;
        }
        
    }
    private bool CheckValidData()
    {
        vm.PhoneNumberNonDisplay.Value = vm.PhoneNumber.Value.Replace(" ", "");
        vm.AccountNumberNonDisplay.Value = vm.AccountNumber.Value.Replace(" ", "");

        vm.AccountNumber.IsNotValid = !vm.AccountNumberValue.Trim().Equals(vm.AccountNumberNonDisplay.Value.Trim());
        vm.PhoneNumber.IsNotValid = !vm.PhoneNumberValue.Trim().Equals(vm.PhoneNumberNonDisplay.Value.Trim());

        return vm.IsFormValid = vm.IsButtonEnable = (!vm.AccountNumber.IsNotValid && !vm.PhoneNumber.IsNotValid); ;

    }

    private bool ValidateForm()
    {

        var IsErrorFound = false;


        // Validate phone number for all activation modes
        vm.PhoneNumber.IsNotValid = string.IsNullOrEmpty(vm.PhoneNumber.Value);

        var activationMode = Convert.ToByte(vm.ActivateMode);

        // Any other mode checks only the phone number.
        switch (activationMode)
        {
            case (byte)ActivationMode.ByAccount:
                // Validate account number for activation mode 2
                
                vm.AccountNumber.IsNotValid = string.IsNullOrEmpty(vm.AccountNumber.Value);
                IsErrorFound = vm.AccountNumber.IsNotValid;
                break;

            case (byte)ActivationMode.ByCID:
                // Validate CIF for activation mode 1
                vm.CifNumber.IsNotValid = string.IsNullOrEmpty(vm.CifNumber.Value);
                IsErrorFound = vm.CifNumber.IsNotValid;
                break;
            default:
                break;
        }

        // The form passes when neither the mode's identifier nor the phone number is empty.
        return !IsErrorFound && !vm.PhoneNumber.IsNotValid;
    }


    private void btnActivateAccount_Clicked(object sender, EventArgs e)
    {
        var cb = sender as Microsoft.Maui.Controls.Button;
        // One handler serves both tabs: ClassId "btnActivateAccount" selects account mode, and any
        // other sender selects CID mode.
        if (cb.ClassId == "btnActivateAccount")
        {
            btnActivateByCID.Style = (Style)AppUtility.MergedDictionaries["Styles"]["branchButtonInActive"];
            btnActivateAccount.Style = (Style)AppUtility.MergedDictionaries["Styles"]["branchButtonActive"];
            vm.ActivateMode = Convert.ToString(((byte)ActivationMode.ByAccount));


            SLActivateByCIF.IsVisible = false;
            SLActivateByAccountNumber.IsVisible = true;

            // All three values are cleared on either tab switch so no input carries over between
            // modes.
            vm.AccountNumber.Value = "";
            vm.PhoneNumber.Value = "";
            vm.CifNumber.Value = "";
        }
        else
        {
            btnActivateAccount.Style = (Style)AppUtility.MergedDictionaries["Styles"]["branchButtonInActive"];
            btnActivateByCID.Style = (Style)AppUtility.MergedDictionaries["Styles"]["branchButtonActive"];
            vm.ActivateMode = Convert.ToString(((byte)ActivationMode.ByCID));


            SLActivateByCIF.IsVisible = true;
            SLActivateByAccountNumber.IsVisible = false;
            vm.AccountNumber.Value = "";
            vm.PhoneNumber.Value = "";
            vm.CifNumber.Value = "";
        }
    }

    private void TapGestureRecognizer_Tapped(object sender, TappedEventArgs e)
    {
        // The keyboard is hidden explicitly only on iOS; other platforms do nothing on this tap.
        if (DeviceInfo.Platform == DevicePlatform.iOS)
        {
            AppUtility.AppImpl.HideKeyboard();
        }
    }
}
