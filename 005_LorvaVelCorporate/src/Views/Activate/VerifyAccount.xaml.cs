/*
 * Collects an account number on a MAUI page and moves on to the contact-verification step. The
 * first parameterized load runs a one-time setup: it reads a back-button flag from the query,
 * wires the blocked-account popup and picks reset-PIN or default labels from a stored app
 * property. Later loads only reapply the status bar color. Typing runs a length check that flags
 * the field and toggles the button. A debounced click validates, captures the screen and navigates
 * to "VerifyContact". Server errors reach CallBack, which either shows the blocking popup or flags
 * the fields. OnAppearing and OnDisappearing switch the Android soft-keyboard mode between Resize
 * and Pan.
 */
using LorvaVel.Corporate.CustomControl;
using LorvaVel.Corporate.Models;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.UserControls;
using LorvaVel.Corporate.ViewModel;
using LorvaVel.Corporate.ViewModel.Activate;
using LorvaVel.Corporate.Behaviors;

namespace LorvaVel.Corporate.Views.Activate;

public partial class VerifyAccount : ContentPage, IQueryAttributable
{
    AccountCIDViewModel vm;

    /// <summary>
    /// Stays true, keeping the back button visible, unless the query carries false under "145".
    /// </summary>
    private bool backButtonActiveStat = true;

    public VerifyAccount(AccountCIDViewModel _vm)
    {
	    InitializeComponent();
        vm = _vm;

        vm.RemoveSafeAreaInset(this);

        vm.ContentPage = this;
        BindingContext = vm;
	}

    /// <summary>
    /// The IsLoadedFirstTime flag lives on the view model, so the setup below runs once per view
    /// model instance and the popup handler is not subscribed again on later navigations.
    /// </summary>
    public void ApplyQueryAttributes(IDictionary<string, object> query)
	{
        // check if this is the first time to load 
        if (vm.IsLoadedFirstTime == false)
        {
            //  Gets the back button active stat 
            if (query != null && query.ContainsKey("145") && query["145"] is bool boolValue)
            {
                // Only a bool is accepted; a missing key or a value of another type leaves the
                // default true.
                backButtonActiveStat = boolValue;
            }

            //  To avoid double loading of the page

            InitializeUIElement();
            vm.IsLoadedFirstTime = true;
        }
        
        // Runs on every call, not only the first.
        RestoreOriginalStatusBarColor();

    }

    //STATUS BAR COLOR ISSUE
    void RestoreOriginalStatusBarColor()
    {
        try
        {


            // If the "Colors" dictionary or its "lipstick" entry is absent, or the value is not a
            // Color, the exception is swallowed and the bar keeps its current color.
            statusBar.StatusBarColor = (Color)AppUtility.MergedDictionaries["Colors"]["lipstick"];
        }
        catch { }
    }

    // This is the initial   ui element 
	public void InitializeUIElement()
    {

        // Pressing OK on the blocked-account popup closes the app.
        AccountBlockedAlertPopup.OkClicked += AccountBlockedAlertPopup_OkClicked;
        // Sets the back button visibility
        if (!backButtonActiveStat)
        {
           
            // Set to InVisible 
            vm.isBackVisible = false;
        }
       

        // Sets the default button to inactive 
        vm.IsButtonEnable = !String.IsNullOrEmpty(vm.AccountNumber.Value) && vm.AccountNumber.IsNotValid == false;

        // Waits synchronously for the database, then reads the RESET_PIN property.
        LorvaVel.Shared.Data.LorvaVelDatabase appMData = AppUtility.GetDatabaseAsync("InitializeUIElement", 101).Result;
        string reSetPinAcc = appMData.CheckAndRetrieveAppProperty("RESET_PIN", "InitializeUIElement", 102);
        // The reset-PIN header and label are used only when the stored text converts to true; null
        // or empty keeps the default label.
        if (!String.IsNullOrEmpty(reSetPinAcc) && Convert.ToBoolean(reSetPinAcc))
        {
            lblHeaderText.Text = BankFlexResx.label_reset_pin_by_account_CID;
            txtAccountNo.LabelText = BankFlexResx.label_reset_pin_by_account;
        }
        else
        {
            txtAccountNo.LabelText = BankFlexResx.placeholder_signinlblacctno;
        }
        // The placeholder is the same in both modes.
        txtAccountNo.PlaceHolderText = BankFlexResx.placeholder_signinacctno;
        
    }

    /// <summary>
    /// Returning true marks the hardware back press as handled, so it never leaves this page,
    /// whatever backButtonActiveStat holds.
    /// </summary>
    protected override bool OnBackButtonPressed()
    {
        // Disable back button functionality
        return true;
    }

    private void AccountBlockedAlertPopup_OkClicked(object sender, EventArgs e)
    {
        AppUtility.AppImpl?.CloseApp();
    }

    private void Button_Clicked(object sender, EventArgs e)
    {
        // When ShouldBounce returns false for this button's Id, the click is dropped.
        if (!EventDebouncer.ShouldBounce(((Button)sender).Id.ToString()))
        {
            return;
        }
        if (ValidateForm())
        {
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                AppUtility.BankflexUtilityImpl?.HideLoader("D:\\N\\Veloran\\PBr1\\App001\\CMaui\\Bank-SeldaVel.ViewsAD\\Activate\\VerifyAccount.xaml.cs", "Button_Clicked", 136);

                await AppUtility.AppImpl?.CaptureScreenAsync(true);

                // The raw account number goes under "109", spaces included, and true goes under
                // the same key this page reads for its back-button state.
                Dictionary<string, object> data = new()
                {
                    { "145", true },
                    {"109", vm.AccountNumber.Value }
                };
                // The navigation task is not awaited, so the lambda ends once navigation has
                // started.
                AppUtility.BankflexUtilityImpl?.NavigateToAsync("VerifyContact", data, "Button_Clicked", 144);
            });
        }
    }

    private void iOSVersionNotSupportingAutofillSMS(Request r)
    {
        AppUtility.AppImpl?.CloseApp();
    }
    // This is the callback from Network util api call to network 
    public async void CallBack(Request r)
    {

        if (r != null)
        {
            // The literal is on the left, so a null ErrorNumber matches neither branch and nothing
            // happens.
            if ("USER_ACTIVATION_ATTEMPT_EXCEEDED".Equals(r.ErrorNumber))
            {
                // The screenshot is the popup's backdrop, shown blurred over a semi-transparent
                // black color.
                var data = await AppUtility.AppImpl?.CaptureScreenAsync(true);

                AccountBlockedAlertPopup.BGColor = (Color)AppUtility.MergedDictionaries["Colors"]["black-with-opacity"];
                AccountBlockedAlertPopup.ImgBAr = data;
                AccountBlockedAlertPopup.BlurImage = true;
                AccountBlockedAlertPopup.IsVisible = true;

            }
            else if ("CUSTOMER_NOT_FOUND_IN_HOST".Equals(r.ErrorNumber))
            {
                // Both fields are flagged, and focus goes back to the account entry so the user
                // can correct it.
                vm.AccountNumber.IsNotValid = true;
                vm.PhoneNumber.IsNotValid = true;

                txtAccountNo.Focus();

            }
        }
    }

    protected async override void OnAppearing()
    {
        base.OnAppearing();
        // somehow delay is needed for text box to auto-focus
        await Task.Delay(200);
        // Focus is set only after the 200 ms wait.
        txtAccountNo.Focus();

        // Looks up the inner entry named "customText" inside the control; if it is not found, no
        // behavior is attached.
        CustomEntry customEntry = txtAccountNo.FindByName<CustomEntry>("customText");
        if (customEntry != null)
        {
            customEntry.Behaviors.Add(new EmptyEntryBehaviorNew());
        }
        txtAccountNo.textChanged += Control_TextChanged;
        txtAccountNo.clearImageTapped += TxtAccountNo_clearImageTapped;

        // Below assigning keyboardadjust for this page in specific call 
        Microsoft.Maui.Controls.PlatformConfiguration.AndroidSpecific.Application.UseWindowSoftInputModeAdjust(Microsoft.Maui.Controls.Application.Current.On<Microsoft.Maui.Controls.PlatformConfiguration.Android>(), Microsoft.Maui.Controls.PlatformConfiguration.AndroidSpecific.WindowSoftInputModeAdjust.Resize);

    }

    // Clears the Entry value 
    private void TxtCifNumber_clearImageTapped(object sender, EventArgs e)
    {
        vm.CifNumber.Value = string.Empty;
        vm.CifNumber.IsNotValid = false;

    }

    // Clears the Entry value 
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

    /// <summary>
    /// Switching back to Pan keeps the Resize mode from OnAppearing limited to the time this page
    /// is shown.
    /// </summary>
    protected override void OnDisappearing()
    {
        base.OnDisappearing();
        // Below assigning keyboardadjust for this page in specific call 
        Microsoft.Maui.Controls.PlatformConfiguration.AndroidSpecific.Application.UseWindowSoftInputModeAdjust(Microsoft.Maui.Controls.Application.Current.On<Microsoft.Maui.Controls.PlatformConfiguration.Android>(), Microsoft.Maui.Controls.PlatformConfiguration.AndroidSpecific.WindowSoftInputModeAdjust.Pan);

    }

    // Event from Control to manage UI label 
    private void Control_TextChanged(object sender, EventArgs e)
    {
        // Forwards with null event args; only the sender is used downstream.
        OnTextChange(sender, null);
    }

    // onTextChange called when one of the control changed for its value 
    public void OnTextChange(object sender, EventArgs e)
    {
      
        // Each keystroke resets IsFormValid to true before the length check runs.
        vm.IsFormValid = true;

        CheckForEmptyControl(sender);
    }

    private void CheckForEmptyControl(object sender)
    {
     
        if (!String.IsNullOrEmpty(vm.AccountNumber.Value))
        {
            // Spaces are removed before counting, so "123 456" gives 6 characters and passes; 7 or
            // 12 characters set the flag, and only lengths 6 and 13 clear it.
            if (vm.AccountNumber.Value.Replace(" ", "").Length == int.Parse("13") || vm.AccountNumber.Value.Replace(" ", "").Length == int.Parse("6"))
            {
                // A valid length clears the flag set at another length.
                if (vm.AccountNumber.IsNotValid)
                    vm.AccountNumber.IsNotValid = false;

            }
            else
            {
                vm.AccountNumber.IsNotValid = true;
            }

        }

        // The button follows emptiness alone, so it stays enabled even while the length flag is
        // set.
        vm.IsButtonEnable = !String.IsNullOrEmpty(vm.AccountNumber.Value);

    }

    /// <summary>
    /// Strips spaces into the non-display fields and compares them, trimmed, with
    /// AccountNumberValue and PhoneNumberValue. The chained assignment gives IsFormValid,
    /// IsButtonEnable and the return value the same result.
    /// </summary>
    private bool CheckValidData()
    {
        vm.PhoneNumberNonDisplay.Value = vm.PhoneNumber.Value.Replace(" ", "");
        vm.AccountNumberNonDisplay.Value = vm.AccountNumber.Value.Replace(" ", "");

        vm.AccountNumber.IsNotValid = vm.AccountNumberValue.Trim().Equals(vm.AccountNumberNonDisplay.Value.Trim()) == false;
        vm.PhoneNumber.IsNotValid = vm.PhoneNumberValue.Trim().Equals(vm.PhoneNumberNonDisplay.Value.Trim()) == false;
        return vm.IsFormValid = vm.IsButtonEnable = vm.AccountNumber.IsNotValid == false && vm.PhoneNumber.IsNotValid == false;

    }

    // This validate form and show error message accordingly 
    private bool ValidateForm()
    {
        int count = 0;


        // Only emptiness is checked at click time; the length rule from CheckForEmptyControl does
        // not stop navigation.
        vm.AccountNumber.IsNotValid = string.IsNullOrEmpty(vm.AccountNumber.Value);
        return count == 0 && vm.AccountNumber.IsNotValid == false;
    }

    private void btnActivateAccount_Clicked(object sender, EventArgs e)
    {
        // A ClassId of "btnActivateAccount" selects mode "2" and shows the account section; any
        // other sender selects "1" and hides it. Both paths clear all three entered values.
        if ((sender as Button).ClassId == "btnActivateAccount")
        {
            vm.ActivateMode = Convert.ToString(2);
            SLActivateByAccountNumber.IsVisible = true;
            vm.AccountNumber.Value = "";
            vm.PhoneNumber.Value = "";
            vm.CifNumber.Value = "";
        }
        else
        {
            vm.ActivateMode = Convert.ToString(1);
            SLActivateByAccountNumber.IsVisible = false;
            vm.AccountNumber.Value = "";
            vm.PhoneNumber.Value = "";
            vm.CifNumber.Value = "";
        }
    }

    private void TapGestureRecognizer_Tapped(object sender, TappedEventArgs e)
    {
        // On iOS, tapping hides the keyboard; other platforms ignore the tap.
        if (DeviceInfo.Platform == DevicePlatform.iOS)
        {
            AppUtility.AppImpl.HideKeyboard();
        }
    }
}
