/*
 * Runs the phone-verification step of activation, where the user enters a six-box one-time code.
 * Navigation query data fills the view model, and platform and device checks decide which boxes
 * accept input. A one-second timer counts down before a resend is offered. Each box's TextChanged
 * handler moves focus forward or back; once all six boxes hold a character, the code is joined and
 * sent with the stored session values through the web service manager. On iOS, when the autofill
 * checks apply, HandleHardwareKeyboard spreads a delivered code across the boxes. CallBack shows a
 * blocking popup when the attempt limit is exceeded.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using LorvaVel.Corporate.Common;
using LorvaVel.Shared.Service;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;
using LorvaVel.Corporate.ViewModel;
using LorvaVel.Corporate.ViewModel.Activate;
using LorvaVel.Shared;
using LorvaVel.Shared.Resources;
using System.Timers;
using System.Collections.ObjectModel;
using LorvaVel.Shared.Models;
using Microsoft.Maui.Devices;

namespace LorvaVel.Corporate.Views.Activate
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VerifyPhone : ContentPage, IQueryAttributable
    {
        /// <summary>
        /// Shared state between page and view model: InitializeUIElement writes query values into
        /// it, and CheckEnteredOTPValue reads them back to build the verification request.
        /// </summary>
        internal VerifyPhoneNumberViewModel vm;
        /// <summary>
        /// Every TextChanged handler returns without doing anything while this is true, so no focus
        /// move or submission happens.
        /// </summary>
        private bool isResetOtp = false;
        /// <summary>
        /// Seconds left before resend is offered, counted down once per tick. Example: with
        /// ResendOTPShowAfterLapsedSeconds at 30, the first tick shows "29s", the thirtieth shows
        /// "0s", and the next tick clears the label.
        /// </summary>
        internal int totalSecs;
        /// <summary>
        /// Created at most once by StartTimer; because it stays non-null after stopping, later
        /// StartTimer calls do not build a new timer.
        /// </summary>
        internal System.Timers.Timer timer;

        /// <summary>
        /// Number of resends used; Timer_Elapsed offers resend only while this is below
        /// vm.ResendTap, so with ResendTap 2 the option stops appearing after two resends.
        /// </summary>
        int resendClicked = 0;

        /// <summary>
        /// This flag and the two counters below are reset together by DisplayOTPInput, PopulateOtp
        /// and the empty-value path of HandleHardwareKeyboard.
        /// </summary>
        private bool isiOSOTPBeingEntered = false;

        public bool IsiOSOTPBeingEntered
        {
            get { return isiOSOTPBeingEntered; }
            set { isiOSOTPBeingEntered = value; }
        }

        private int keyTapCounter = 0;

        public int KeyTapCounter
        {
            get { return keyTapCounter; }
            set { keyTapCounter = value; }
        }

        private int replacementValueCounter = 0;

        public int ReplacementValueCounter
        {
            get { return replacementValueCounter; }
            set { replacementValueCounter = value; }
        }

        /// <summary>
        /// Starts true and is replaced by Utility.ChecksToApply in InitializeUIElement; false
        /// enables every box on both platforms, true disables the first box on Android and turns on
        /// the iOS unfocus handling.
        /// </summary>
        public bool AutoFillOtpCheckToExclude { get; set; } = true;

        internal ContentPage _page;
        internal BFDictionary<string, string> _data;
        private BFDictionary<string, string> data;

        /// <summary>
        /// Registers this page with the view model and binds to it, so view model bindings resolve
        /// against the same instance the code-behind writes to.
        /// </summary>
        public VerifyPhone(VerifyPhoneNumberViewModel _vm)
        {
            InitializeComponent();

            vm = _vm;

            vm.RemoveSafeAreaInset(this);
            vm.ContentPage = this;

            BindingContext = vm;
        }

        public void ApplyQueryAttributes(IDictionary<string, object> query)
        {
            // IsLoadedFirstTime lives on the view model, so reading the query and subscribing the
            // popup handler happen once even if query attributes are applied again.
            if (!vm.IsLoadedFirstTime)
            {
                // InitializeUIElement reads data directly, so the query is expected to carry a
                // BFDictionary under key "5".
                if (query != null && query.ContainsKey("5") && query["5"] is BFDictionary<string, string>)
                {
                    data = query["5"] as BFDictionary<string, string>;
                }

                InitializeUIElement();

                vm.IsLoadedFirstTime = true;
            }

            // Runs on every call, not only the first, so the status bar colour is reset whenever
            // attributes are applied.
            RestoreOriginalStatusBarColor();
        }

        private void RestoreOriginalStatusBarColor()
        {
            // Any failure finding or casting the colour resource is swallowed and the status bar
            // keeps its current colour.
            try
            {
                statusBar.StatusBarColor = (Color)AppUtility.MergedDictionaries["Colors"]["lipstick"];
            }
            catch { }
        }

        public void InitializeUIElement()
        {
            // Subscribed only once because InitializeUIElement runs behind the IsLoadedFirstTime
            // guard.
            AccountBlockedAlertPopup.OkClicked += AccountBlockedAlertPopup_OkClicked;

            // Platforms other than iOS and Android keep the label's existing text.
            if (AppUtility.CurrentDevicePlatform == "iOS")
            {
                lblText.Text = DraraRiaResx.label_security_reasons_ios.ToString();
            }
            else if (AppUtility.CurrentDevicePlatform == "Android")
            {
                lblText.Text = DraraRiaResx.label_security_reasons_android.ToString();
            }

            // Each missing key yields an empty string. For ResendTap a missing key gives 0, so
            // resend is never offered, and a non-numeric value makes Convert.ToInt32 throw.
            vm.AccountNumber = data.ContainsKey("1031") ? data["1031"] : string.Empty;
            vm.ServiceName = data.ContainsKey("1253") ? data["1253"] : string.Empty;
            vm.ActivationType = data.ContainsKey("1907") ? data["1907"] : string.Empty;
            vm.CustomerId = data.ContainsKey("1023") ? data["1023"] : string.Empty;
            vm.ResendTap = data.ContainsKey("1926") ? Convert.ToInt32(data["1926"]) : 0;
            vm.OTPId = data.ContainsKey("1232") ? data["1232"] : string.Empty;
            vm.PhoneNumber = data.ContainsKey("1598") ? data["1598"] : string.Empty;
            vm.HostSessionID = data.ContainsKey("2032") ? data["2032"] : string.Empty;
            vm.SearchCriteria = data.ContainsKey("1243") ? data["1243"] : string.Empty;

            // Groups a twelve-digit run as 2-3-3-4, e.g. "271234567890" becomes "27 123 456 7890";
            // a number with no such run is left unchanged.
            vm.PhoneNumberforDisplay = Regex.Replace(vm.PhoneNumber, @"(\d{2})(\d{3})(\d{3})(\d{4})", "$1 $2 $3 $4");

            AutoFillOtpCheckToExclude = Utility.ChecksToApply(AppUtility.OtpAutoFillCheckToExclude);

            // The device-check log is started on the thread pool and not awaited, so page setup
            // continues without waiting for the web call.
            Task.Run(async () => {
                return AppUtility.WebServiceManager.LogFromDeviceAsync($"OTP autofill device model: {AppUtility.PhoneModelName}, Model: {DeviceInfo.Model}, OS Version: {DeviceInfo.VersionString}, checksToExclude: {AppUtility.OtpAutoFillCheckToExclude}, Utility.ChecksToApply: {AutoFillOtpCheckToExclude.ToString()}", AppUtility.CurrentDevicePlatform);
            });

            switch (AppUtility.CurrentDevicePlatform)
            {
                case "Android":
                    // With checks applied on Android the first box is disabled, so it cannot be
                    // typed into.
                    if (AutoFillOtpCheckToExclude)
                    {
                        txtCode0.InputTransparent = false;
                        txtCode0.IsEnabled = false;
                    }
                    else
                    {
                        // With checks not applied, all boxes take input on either platform.
                        OtpBoxIsEnabledInDebugMode();
                    }
                    break;

                case "iOS":
                    if (!AutoFillOtpCheckToExclude)
                    {
                        OtpBoxIsEnabledInDebugMode();
                    }
                    break;
            }
        }

        /// <summary>
        /// Enables boxes 1 to 5 and lets box 0 receive input; box 0's IsEnabled is not changed
        /// here.
        /// </summary>
        private void OtpBoxIsEnabledInDebugMode()
        {
            txtCode0.InputTransparent = false;
            txtCode1.IsEnabled = true;
            txtCode2.IsEnabled = true;
            txtCode3.IsEnabled = true;
            txtCode4.IsEnabled = true;
            txtCode5.IsEnabled = true;
        }

        private void animateTapHere()
        {
        }

        /// <summary>
        /// Fills the boxes on the main thread from the first six characters of arg. Each Text set
        /// raises that box's TextChanged, so "482915" moves focus along and setting the last box
        /// triggers submission. Boxes 1 to 4 are enabled only while their text is set; box 5 is
        /// left enabled. A non-empty arg shorter than six characters makes Substring throw.
        /// </summary>
        private void PopulateOtp(string arg)
        {
            MainThread.BeginInvokeOnMainThread(
                () => {
                    if (!string.IsNullOrEmpty(arg))
                    {
                        txtCode0.Text = arg.Substring(0, 1);
                        txtCode1.IsEnabled = true;
                        txtCode1.Text = arg.Substring(1, 1);
                        txtCode1.IsEnabled = false;
                        txtCode2.IsEnabled = true;
                        txtCode2.Text = arg.Substring(2, 1);
                        txtCode2.IsEnabled = false;
                        txtCode3.IsEnabled = true;
                        txtCode3.Text = arg.Substring(3, 1);
                        txtCode3.IsEnabled = false;
                        txtCode4.IsEnabled = true;
                        txtCode4.Text = arg.Substring(4, 1);
                        txtCode4.IsEnabled = false;
                        txtCode5.IsEnabled = true;
                        txtCode5.Text = arg.Substring(5, 1);
                        txtCode5.IsEnabled = true;
                    }

                    // Counters are reset even when arg is empty.
                    IsiOSOTPBeingEntered = false;
                    KeyTapCounter = 0;
                    ReplacementValueCounter = 0;
                }
            );
        }

        /// <summary>
        /// Same one-character-per-box split as PopulateOtp without toggling IsEnabled; it has the
        /// same six-character requirement.
        /// </summary>
        private void PopulateOtpInDebugMode(string arg)
        {
            MainThread.BeginInvokeOnMainThread(
                () => {
                    if (!string.IsNullOrEmpty(arg))
                    {
                        txtCode0.Text = arg.Substring(0, 1);
                        txtCode1.Text = arg.Substring(1, 1);
                        txtCode2.Text = arg.Substring(2, 1);
                        txtCode3.Text = arg.Substring(3, 1);
                        txtCode4.Text = arg.Substring(4, 1);
                        txtCode5.Text = arg.Substring(5, 1);
                    }
                }
            );
        }

        /// <summary>
        /// Every appearance clears and refocuses the boxes, but the countdown timer is created only
        /// on the first one.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
            DisplayOTPInput();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
        }

        private void AccountBlockedAlertPopup_OkClicked(object sender, EventArgs e)
        {
            AppUtility.AppImpl?.CloseApp();
        }

        private async void DisplayOTPInput(bool ignoreTimer = false)
        {
            // Entry state starts fresh so a previous partial entry does not carry over.
            IsiOSOTPBeingEntered = false;
            KeyTapCounter = 0;
            ReplacementValueCounter = 0;

            ClearOTP();
            // Focus is requested 200 ms after clearing rather than immediately.
            await Task.Delay(200);

            // Re-display paths pass true so they do not go through StartTimer.
            if (!ignoreTimer)
            {
                StartTimer();
            }

            // Box 0 auto-advance is detached here; HandleHardwareKeyboard reattaches it just
            // before filling the code. The Unfocused hook catches the keyboard being dismissed
            // with nothing entered.
            if (AppUtility.CurrentDevicePlatform == "iOS" && AutoFillOtpCheckToExclude)
            {
                txtCode0.TextChanged -= txtCode0_TextChanged;
                KeyTapCounter = 0;
                ReplacementValueCounter = 0;
                txtCode0.Unfocused += TxtCode0_Unfocused;
            }
            txtCode0.Focus();
        }

        private void TxtCode0_Unfocused(object sender, FocusEventArgs e)
        {
            // The handler removes itself in both branches, so it fires at most once per
            // DisplayOTPInput. An empty box re-runs DisplayOTPInput(true), which subscribes it
            // again and refocuses box 0.
            if (AppUtility.CurrentDevicePlatform == "iOS" && AutoFillOtpCheckToExclude)
            {
                //If OTP entry is empty, then we ensure that keypad was not dismissed
                if (string.IsNullOrEmpty(txtCode0.Text))
                {
                    txtCode0.Unfocused -= TxtCode0_Unfocused;
                    MainThread.BeginInvokeOnMainThread(
                        async () => {
                            DisplayOTPInput(true);
                        }
                    );
                }
                else
                {
                    txtCode0.Unfocused -= TxtCode0_Unfocused;
                }
            }
        }

        /// <summary>
        /// A System.Timers.Timer raises Elapsed off the UI thread, which is why Timer_Elapsed
        /// marshals its label updates to the main thread.
        /// </summary>
        private void StartTimer()
        {
            if (timer == null)
            {
                timer = new System.Timers.Timer();
                timer.Interval = 1000;
                timer.Enabled = true;
                totalSecs = AppUtility.ResendOTPShowAfterLapsedSeconds;
                timer.Elapsed += Timer_Elapsed;
                timer.Start();
            }
        }

        private void Timer_Elapsed(object timerSender, System.Timers.ElapsedEventArgs e)
        {
            MainThread.BeginInvokeOnMainThread(
                () => {
                    if (totalSecs > 0)
                    {
                        totalSecs--;
                        lblResendCode.Text = DraraRiaResx.msg_resend_code + " " + totalSecs.ToString() + "s";
                    }
                    else
                    {
                        lblResendCode.Text = "";
                        // Resend is offered only while taps used are fewer than those allowed by
                        // the query value.
                        if (vm.ResendTap > resendClicked) vm.isResend = true;

                        // The timer is stopped but kept, so the timer-null check in StartTimer
                        // still sees an existing timer.
                        if (timer.Enabled)
                        {
                            timer.Stop();
                        }
                    }
                }
            );
        }

        /// <summary>
        /// Waits one minute after being called, then shows the timeout alert; nothing here cancels
        /// the wait.
        /// </summary>
        private async void TimeOut()
        {
            await Task.Delay(60000);

            AppUtility.DrarariaUtilityImpl?.ShowDrarariaAlert("Timeout", DraraRiaResx.msg_short_complete_sentence, "Okay", null, null, true, true, null);
        }

        private void ResendVerificationCode()
        {
            // Resend is hidden and counted before the request goes out, so the timer check
            // compares against the updated count.
            vm.isResend = false;
            resendClicked++;
            ResendCode();
        }

        public void HandleHardwareKeyboard(string value)
        {
            // Only the length of the value is logged, not the code itself.
            _ = AppUtility.WebServiceManager.LogFromDeviceAsync($"VerifyPhone.HandleHardwareKeyboard-value: {value?.Length ?? 0}", AppUtility.CurrentDevicePlatform);
            // An empty value shows a warning to enter the code by hand, then resets counters and
            // re-shows input without restarting the countdown.
            if (string.IsNullOrEmpty(value))
            {
                MainThread.BeginInvokeOnMainThread(
                    async () => {
                        await AppUtility.DrarariaUtilityImpl?.ShowDrarariaAlert(AppUtility.GetResouceValueForChannel("drararia"), DraraRiaResx.verifyphone_enter_otp_manually_warn, DraraRiaResx.btnOk, null, null, true, true, null);

                        IsiOSOTPBeingEntered = false;
                        KeyTapCounter = 0;
                        ReplacementValueCounter = 0;
                        DisplayOTPInput(true);
                    }
                );
            }
            else
            {
                // Box 0 is cleared and its auto-advance attached before filling, so PopulateOtp's
                // text changes drive focus and submission.
                txtCode0.Text = string.Empty;
                txtCode0.TextChanged += txtCode0_TextChanged;
                PopulateOtp(value);
            }
        }

        /// <summary>
        /// Uses the boxes' Text properties rather than the event args. If box 1 already has a
        /// value, box 0 loses focus instead of jumping ahead.
        /// </summary>
        private void txtCode0_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (!isResetOtp)
            {
                if (!string.IsNullOrEmpty(txtCode0.Text))
                {
                    if (string.IsNullOrEmpty(txtCode1.Text))
                    {
                        txtCode1.Focus();
                    }
                    else
                    {
                        txtCode0.Unfocus();
                    }
                }

                // Submission happens only when all six boxes are non-empty; any gap restores the
                // default theme instead.
                if (!string.IsNullOrEmpty(txtCode0.Text) && !string.IsNullOrEmpty(txtCode1.Text) && !string.IsNullOrEmpty(txtCode2.Text) && !string.IsNullOrEmpty(txtCode3.Text) && !string.IsNullOrEmpty(txtCode4.Text) && !string.IsNullOrEmpty(txtCode5.Text))
                {
                    CheckEnteredOTPValue();
                }
                else SetDefaultTheme();
            }
        }

        /// <summary>
        /// Same pattern for boxes 1 to 4: one character moves focus to the next box, and an emptied
        /// box moves focus back one, so backspace walks left.
        /// </summary>
        private void txtCode1_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (!isResetOtp)
            {
                if (e.NewTextValue.Length == 1)
                {
                    txtCode2.Focus();
                }
                else if (e.NewTextValue.Length == 0)
                {
                    txtCode0.Focus();
                }

                if (!string.IsNullOrEmpty(txtCode0.Text) && !string.IsNullOrEmpty(txtCode1.Text) && !string.IsNullOrEmpty(txtCode2.Text) && !string.IsNullOrEmpty(txtCode3.Text) && !string.IsNullOrEmpty(txtCode4.Text) && !string.IsNullOrEmpty(txtCode5.Text))
                {
                    CheckEnteredOTPValue();
                }
                else SetDefaultTheme();
            }
        }

        private void txtCode2_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (!isResetOtp)
            {
                if (e.NewTextValue.Length == 1)
                {
                    txtCode3.Focus();
                }
                else if (e.NewTextValue.Length == 0)
                {
                    txtCode1.Focus();
                }

                if (!string.IsNullOrEmpty(txtCode0.Text) && !string.IsNullOrEmpty(txtCode1.Text) && !string.IsNullOrEmpty(txtCode2.Text) && !string.IsNullOrEmpty(txtCode3.Text) && !string.IsNullOrEmpty(txtCode4.Text) && !string.IsNullOrEmpty(txtCode5.Text))
                {
                    CheckEnteredOTPValue();
                }
                else SetDefaultTheme();
            }
        }

        private void txtCode3_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (!isResetOtp)
            {
                if (e.NewTextValue.Length == 1)
                {
                    txtCode4.Focus();
                }
                else if (e.NewTextValue.Length == 0)
                {
                    txtCode2.Focus();
                }

                if (!string.IsNullOrEmpty(txtCode0.Text) && !string.IsNullOrEmpty(txtCode1.Text) && !string.IsNullOrEmpty(txtCode2.Text) && !string.IsNullOrEmpty(txtCode3.Text) && !string.IsNullOrEmpty(txtCode4.Text) && !string.IsNullOrEmpty(txtCode5.Text))
                {
                    CheckEnteredOTPValue();
                }
                else SetDefaultTheme();
            }
        }

        private void txtCode4_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (!isResetOtp)
            {
                if (e.NewTextValue.Length == 1)
                {
                    txtCode5.Focus();
                }
                else if (e.NewTextValue.Length == 0)
                {
                    txtCode3.Focus();
                }

                if (!string.IsNullOrEmpty(txtCode0.Text) && !string.IsNullOrEmpty(txtCode1.Text) && !string.IsNullOrEmpty(txtCode2.Text) && !string.IsNullOrEmpty(txtCode3.Text) && !string.IsNullOrEmpty(txtCode4.Text) && !string.IsNullOrEmpty(txtCode5.Text))
                {
                    CheckEnteredOTPValue();
                }
                else
                    SetDefaultTheme();
            }
        }

        /// <summary>
        /// The last box keeps focus after a character, and clearing it moves back to box 4.
        /// </summary>
        private void txtCode5_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (!isResetOtp)
            {
                if (e.NewTextValue.Length == 1)
                {
                    txtCode5.Focus();
                }
                else if (e.NewTextValue.Length == 0)
                {
                    txtCode4.Focus();
                }

                if (!string.IsNullOrEmpty(txtCode0.Text) && !string.IsNullOrEmpty(txtCode1.Text) && !string.IsNullOrEmpty(txtCode2.Text) && !string.IsNullOrEmpty(txtCode3.Text) && !string.IsNullOrEmpty(txtCode4.Text) && !string.IsNullOrEmpty(txtCode5.Text))
                {
                    CheckEnteredOTPValue();
                }
                else SetDefaultTheme();
            }
        }

        private async void CheckEnteredOTPValue()
        {
            // The loader is shown before the web call; the code here does not hide it, so it stays
            // up while NativeMBVerifyPhoneCompleted handles the result.
            AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);

            // Boxes are joined in order, e.g. 4, 8, 2, 9, 1, 5 gives "482915", which is also
            // stored on the view model.
            string enteredOtp = $"{txtCode0.Text}{txtCode1.Text}{txtCode2.Text}{txtCode3.Text}{txtCode4.Text}{txtCode5.Text}";
            vm.PinCode = enteredOtp;

            ObservableCollection<Dictionary<string, string>> listCustomerDetailInput = new ObservableCollection<Dictionary<string, string>>();

            // The request reuses the session values that InitializeUIElement copied from the
            // query, together with the entered code and a fixed "1017" value.
            Dictionary<string, string> dicPhoneNumberVerification = new Dictionary<string, string>
            {
                {"1017", "62"},
                {"1232", vm.OTPId},
                {"USER_PIN", enteredOtp},
                {"1031", vm.AccountNumber},
                {"1598", vm.PhoneNumber},
                {"2032", vm.HostSessionID},
                {"1023", vm.CustomerId},
                {"1243", vm.SearchCriteria}
            };

            listCustomerDetailInput.Add(dicPhoneNumberVerification);

            IList<BFDictionary<string, string>> accountDetailsList = await AppUtility.WebServiceManager.NativeMBVerifyPhoneAsync(listCustomerDetailInput);

            NativeMBVerifyPhoneCompleted(accountDetailsList);
        }

        /// <summary>
        /// Runs on the main thread to clear and refocus the boxes; the request argument is not
        /// read.
        /// </summary>
        private void CallMe(Request r)
        {
            MainThread.BeginInvokeOnMainThread(() => {
                ClearOTP();
                txtCode0.Focus();
            });
        }

        /// <summary>
        /// Only the exceeded-attempts error number is handled, and a null request is ignored. The
        /// popup shows a blurred screenshot over a translucent background, and its OK button closes
        /// the app through AccountBlockedAlertPopup_OkClicked.
        /// </summary>
        public async void CallBack(Request r)
        {
            //if Acct block
            if (r != null && "USER_ACTIVATION_ATTEMPT_EXCEEDED".Equals(r.ErrorNumber))
            {
                byte[] imagebyte = await AppUtility.AppImpl?.CaptureScreenAsync(true);

                AccountBlockedAlertPopup.BGColor = (Color)AppUtility.MergedDictionaries["Colors"]["black-with-opacity"];
                AccountBlockedAlertPopup.ImgBAr = imagebyte;
                AccountBlockedAlertPopup.BlurImage = true;
                AccountBlockedAlertPopup.IsVisible = true;
            }
        }
    }
}
