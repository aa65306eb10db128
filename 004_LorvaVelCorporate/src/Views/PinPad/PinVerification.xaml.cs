using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.ViewModel;
using LorvaVel.Corporate.ViewModel.Pin;
using LorvaVel.Shared;
using LorvaVel.Shared.Constants;
using LorvaVel.Shared.Contracts;
using LorvaVel.Shared.Data;
using LorvaVel.Shared.Models;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Timers;
using System.Windows.Input;
using static LorvaVel.Shared.AppEnums;
using CommunityToolkit.Maui.Behaviors;
using CommunityToolkit.Maui.Views;
using LorvaVel.Shared.Resources;
using Timer = System.Timers.Timer;

namespace LorvaVel.Corporate.Views.PinPad;

public partial class PinVerification : ContentPage, IQueryAttributable, ISessionExpiration
{
    /// <summary>
    /// Method ConstructPINPad
    /// </summary>
    private void ConstructPINPad(bool navigateBackAllowedForCreatePIN = false)
    {
        switch (vm.flavour)
        {
            case PinPadFlavor.AUTHENTICATE:
                vm.OnSuccess = vm.methodToCall;
                vm.OTPId = _otpId;
                vm.IsShowPinIcon = _isShowIcon;
                vm.PinIcon = vm.GetIconPath("pin_active");
                if (!string.IsNullOrEmpty(vm.methodToCall?.Method?.DeclaringType?.Name))
                {
                    if (vm.methodToCall?.Method?.DeclaringType?.Name == "StartUpPage" ||
                        vm.methodToCall?.Method?.DeclaringType?.Name == "App" ||
                       vm.methodToCall?.Method?.DeclaringType?.Name == "AppUtility")
                    {
                        vm.PinPurposeLabel = DraraRiaResx.label_enter_pin_for_acct;
                    }
                    else
                    {
                        vm.PinPurposeLabel = DraraRiaResx.label_enter_pin_for_txn_pin;
                    }
                }
#if IOS || ANDROID
                if (AppUtility.EnableResetPIN && "app_page_1".Equals(callerPage))
                {
                    resetPINLayout.IsVisible = true;
                }
#endif
                if (navigateBackAllowedForCreatePIN)
                {
                    vm.NavigationAction = processBackButton;
                }
                vm.PinHeaderLabel = DraraRiaResx.label_enter_pin;
                vm.PinBoxStyle = AppUtility.MergedDictionaries["Styles"]["Pin_Not_Entered"] as Style;
                break;
            case PinPadFlavor.REVIEW:
                vm.OnSuccess = vm.methodToCall;
                vm.NavigationAction = ShowDialogOnCreatePinCancel;
                vm.PinPurposeLabel = DraraRiaResx.msg_PIN_for_fund;
				lblEnterPin.Text = vm.PinHeaderLabel = DraraRiaResx.label_create_new_pin;
				if (navigateBackAllowedForCreatePIN)
                {
                    vm.NavigationAction = processBackButton;
                }
                vm.PinBoxStyle = AppUtility.MergedDictionaries["Styles"]["Pin_Not_Entered"] as Style;
                break;
			case PinPadFlavor.CONFIRM:
				// The confirmation must be the PIN chosen on the pad before ("9"); another is refused here and the pad cleared.
				vm.OnSuccess = (pin, s, clear, otp) =>
				{
					if (pin == vm.pinCode)
					{
						vm.methodToCall(pin, s, clear, otp);
						return;
					}
					MainThread.BeginInvokeOnMainThread(async () =>
					{
						AppUtility.BankflexUtilityImpl.HideLoader();
						await AppUtility.BankflexUtilityImpl.ShowBankflexAlert(AppUtility.GetResouceValueForChannel("bankflex"), BankFlexResx.msg_confirm_new_pin_error_msg, BankFlexResx.btnOk, cp: this);
						clear();
					});
				};
				vm.PinPurposeLabel = DraraRiaResx.msg_enter_PIN_again;
				lblEnterPin.Text = vm.PinHeaderLabel = DraraRiaResx.label_confirm_PIN;
				vm.PinBoxStyle = AppUtility.MergedDictionaries["Styles"]["Pin_Not_Entered"] as Style;
				AppUtility.DrarariaUtilityImpl?.HideLoader();
				break;
		}
    }

    public void processBackButton()
    {
        MainThread.BeginInvokeOnMainThread(async () => await Navigation.PopAsync());
    }

    private async void SetBiometricType(string iconState)
    {
        var localDb = AppUtility.GetDatabaseAsync().Result;
        vm.IsBiometricEnabled = (!string.IsNullOrEmpty(localDb.CheckAndRetrieveAppProperty("IS_BIOMETRIC_ENABLE")) ? Convert.ToBoolean(localDb.CheckAndRetrieveAppProperty("IS_BIOMETRIC_ENABLE")) : false);
        var detail = await Common.Utility.GetBiometricDetails();
        vm.BiometricName = detail.BiometricLabel;
    }

    /// <summary>
    /// Method PinIcon_Tapped
    /// </summary>
    private void PinIcon_Tapped(object sender, EventArgs e)
    {
        if (!EventDebouncer.ShouldBounce(((Image)sender).Id.ToString())) return;
        vm.PinIcon = vm.GetIconPath("pin_active"); // Reset to Pin Icon
        SetBiometricType("inactive");
    }
    /// <summary>
    /// Method ResizePINPad
    /// </summary>
    private void ResizePINPad()
    {
        var widthHeightRatio = AppUtility.screenSize;
        Thickness margin = new(0, 0, 0, 0);
        double rowSpacing = 0;
        double colSpacing = 0;
        GrdPINButton.Margin = margin;
        GrdPINButton.RowSpacing = rowSpacing;
        GrdPINButton.ColumnSpacing = colSpacing;

        if (AppUtility.CurrentDevicePlatform == "iOS")
        {
            if (AppUtility.screenSize.Key <= 375 && AppUtility.screenSize.Value <= 667)
            {
                rowSpacing = 10;
                colSpacing = 30;
                margin = new(20, 25, 20, 0);
            }
            else if (AppUtility.screenSize.Key <= 414 && AppUtility.screenSize.Value <= 896)
            {
                rowSpacing = 15;
                colSpacing = 45;
                margin = new(30, 35, 30, 0);
            }
        }
        else if (AppUtility.CurrentDevicePlatform == "Android")
        {
            if (AppUtility.screenSize.Key <= 384 && AppUtility.screenSize.Value <= 592)
            {
                rowSpacing = 10;
                colSpacing = 55;
                margin = new(25, 45, 25, 0);
            }
            else if (AppUtility.screenSize.Key <= 412 && AppUtility.screenSize.Value <= 684)
            {
                rowSpacing = 10;
                colSpacing = 45;
                margin = new(30, 50, 30, 0);
            }
            else if (AppUtility.screenSize.Key <= 549 && AppUtility.screenSize.Value <= 928)
            {
                rowSpacing = 25;
                colSpacing = 60;
                margin = new(40, 60, 40, 0);
            }
        }
        GrdPINButton.Margin = margin;
        GrdPINButton.RowSpacing = rowSpacing;
        GrdPINButton.ColumnSpacing = colSpacing;


        double height = GrdPINButton.Height - (GrdPINButton.Margin.Top + GrdPINButton.Margin.Bottom + (GrdPINButton.RowSpacing * (3)));
        double width = GrdPINButton.Width - (GrdPINButton.Margin.Left + GrdPINButton.Margin.Right + (GrdPINButton.ColumnSpacing * (2)));

        var heightByFour = (int)height / 4;
        var widthByThree = (int)width / 3;

        for (var i = 0; i < 10; i++)
        {
            var frame = this.FindByName<Frame>($"i_{i.ToString()}");
            if (AppUtility.CurrentDevicePlatform == "iOS")
            {
                frame.WidthRequest = frame.HeightRequest = widthByThree > heightByFour ? heightByFour : widthByThree;
            }
            else
            {
                frame.WidthRequest = frame.HeightRequest = widthByThree > heightByFour ? widthByThree : heightByFour;
            }
            frame.CornerRadius = (float)frame.WidthRequest / 2;
            if (AppUtility.CurrentDevicePlatform == "iOS")
            {
                frame.IsVisible = true;
            }
        }


    }
    #region TapGesture Events

    /// <summary>
    /// Method ResetPIN_Tapped
    /// </summary>
    private void ResetPIN_Tapped(object sender, EventArgs e)
    {
        AppUtility.GetDatabaseAsync().Result.CheckAndCreateOrUpdateAppProperty("RESET_PIN", "TRUE");
        AppUtility.DrarariaUtilityImpl?.PushOpenSetupGuide();
    }

    /// <summary>
    /// Method btnResend_Clicked
    /// </summary>
    private void btnResend_Clicked(object sender, EventArgs e)
    {
        if (!EventDebouncer.ShouldBounce(((Button)sender).Id.ToString())) return;
        if (vm.ResendTap > resendClicked)
        {
            ResendVerificationCode();
        }
        else
        {
            vm.isResend = false;
        }
    }
    #endregion
    #region OTP

    /// <summary>
    /// Method StartTimer
    /// </summary>
    private void StartTimer()
    {
        if (timer == null)
        {
            timer = new Timer();
            timer.Interval = 1000; //For every second it will be called
            timer.Enabled = true;
            totalSecs = AppUtility.ResendOTPShowAfterLapsedSeconds;
            timer.Elapsed += Timer_Elapsed;
            timer.Start();
        }
    }
    /// <summary>
    /// Method Timer_Elapsed
    /// </summary>
    /// <param name="timerSender">The timer sender.</param>
    /// <param name="e">The System.Timers.ElapsedEventArgs instance containing the event data.</param>
    private void Timer_Elapsed(object timerSender, ElapsedEventArgs e)
    {

        MainThread.BeginInvokeOnMainThread(() =>
        {
            if (totalSecs > 0)
            {
                totalSecs -= 1;
                lblResendCode.Text = DraraRiaResx.msg_resend_code + " " + totalSecs.ToString() + "s";
            }
            else
            {
                lblResendCode.Text = "";
                if (vm.ResendTap > resendClicked)
                {
                    vm.isResend = true;
                }
                if (timer.Enabled)
                {
                    timer.Stop();
                }
                timer1.Start();
            }
        });
    }
    /// <summary>
    /// Method TimeOut
    /// </summary>
    private async void TimeOut()
    {
        await Task.Delay(60000);
        await AppUtility.DrarariaUtilityImpl?.ShowDrarariaAlert("Timeout", DraraRiaResx.msg_short_complete_sentence, "Okay");
    }
    /// <summary>
    /// Method ResendVerificationCode
    /// </summary>
    private void ResendVerificationCode()
    {
        vm.isResend = false;
        resendClicked++;
        ResendCode();
    }
    /// <summary>
    /// Method ResendCode
    /// </summary>
    private async void ResendCode()
    {
        AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);
        var RSList = new ObservableCollection<Dictionary<string, string>>();
        var RSDict = new Dictionary<string, string>(2);
        RSDict.Add("1017", "62");
        RSDict.Add("1031", "");
        RSDict.Add("1598", "");
        RSDict.Add("1232", vm.OTPId);
        RSDict.Add("1243", "");
        if (!string.IsNullOrEmpty(_actorId))
        {
            RSDict.Add("1024", _actorId);
        }
        if (!string.IsNullOrEmpty(_personId))
        {
            RSDict.Add("1703", _personId);
        }
        if (vm.IsBiometricRegistrationScreen)
        {
            RSDict.Add("2577", "TRUE");
        }
        RSList.Add(RSDict);
        var rsl = await AppUtility.WebServiceManager.NativeMBResendOTPAsync(RSList);
        NativeMBResendOTPCompleted(rsl);
        MainThread.BeginInvokeOnMainThread(() =>
        {
            timer = null;
            DisplayOTPInput(false);
        });
    }
    /// <summary>
    /// Method NativeMBResendOTPCompleted
    /// </summary>
    private void NativeMBResendOTPCompleted(IList<BFDictionary<string, string>> rsList)
    {
        var rs = rsList;
        AppUtility.DrarariaUtilityImpl?.HideLoader();
        if (Common.Utility.CheckForException(rs, this))
        {
            var rsdictOne = rs.First(x => "43".Equals(x["1017"]));
            vm.OTPId = rsdictOne["1232"];
            timeRemaining = Convert.ToInt32(AppUtility.OTPTimeoutMinutes) * 60;
            StartTimer1();
        }
    }


    /// <summary>
    /// Method DisplayOTPInput
    /// </summary>
    private async void DisplayOTPInput(bool ignoreTimer = false)
    {
        await Task.Delay(200);
        if (!ignoreTimer)
        {
            StartTimer();
        }
        Details_Msg();
    }

    private void Details_Msg()
    {
        var email = AppUtility.EmailAddress;
        var phoneNum = AppUtility.CustomerPhoneNum;
        int unMaskedEmailCharacters = AppUtility.UnmaskedEmailCharacters;
        var unMaskedMobileCharacters = AppUtility.UnmaskedMobileCharacters;
        var TransactionOTPDeliveryMethod = !string.IsNullOrEmpty(AppUtility.PasswordDeliveryMethod) ? Convert.ToInt32(AppUtility.PasswordDeliveryMethod) : 0;
        if (!string.IsNullOrEmpty(email))
        {
            var email1 = email.Split('@');
            var email2 = email1[0];
            email = MaskedString(email2, unMaskedEmailCharacters) + "@" + email1[1];
        }
        else
        {
            email = "";
        }
        if (!string.IsNullOrEmpty(phoneNum))
        {
            phoneNum = MaskedString(phoneNum, unMaskedMobileCharacters);
        }
        else
        {
            phoneNum = "XXXXXX0000";
        }
        switch (TransactionOTPDeliveryMethod)
        {
            case (int)TransactionOTPDeliveryMethods.SMS:
                lblDetailMsg.Text = DraraRiaResx.lbl_detail_sms_otp.ToString().Replace("{0}", phoneNum);
                if (!vm.IsBiometricRegistrationScreen)
                {
                    lblDetailMsg.Text = lblDetailMsg.Text + " " + DraraRiaResx.within_lbl;
                }
                break;
            case (int)TransactionOTPDeliveryMethods.EMAIL:
                lblDetailMsg.Text = DraraRiaResx.lbl_detail_email_otp.Replace("{0}", email);
                if (!vm.IsBiometricRegistrationScreen)
                {
                    lblDetailMsg.Text = lblDetailMsg.Text + " " + DraraRiaResx.within_lbl;
                }
                break;
            default:
                lblDetailMsg.Text = DraraRiaResx.lbl_detail_email_otp.Replace("{0}", email);
                if (!vm.IsBiometricRegistrationScreen)
                {
                    lblDetailMsg.Text = lblDetailMsg.Text + " " + DraraRiaResx.within_lbl;
                }
                break;
        }
        StartTimer1();
    }
    public string MaskedString(string str, int len)
    {
        try
        {
            if (str.Length > len)
            {
                return new string('*', str.Length - len) + str.Substring(str.Length - len, len);
            }
            else
            if (str.Length > 1)
            {
                return new string('*', (str.Length) - str.Length / 2) + str.Substring(str.Length - str.Length / 2, str.Length / 2);
            }
            return new string('*', str.Length);
        }
        catch
        {
            return new string('*', str.Length);
        }
    }
    /// <summary>
    /// Method StartTimer1
    /// </summary>
    private void StartTimer1()
    {
        if (timer1 == null)
        {
            timer1 = new Timer();
            timer1.Interval = 1000; //For every second it will be called
            timer1.Enabled = true;
            timer1.Elapsed += Timer1_Elapsed;
            timer1.Start();
        }
    }
    /// <summary>
    /// Method Timer1_Elapsed
    /// </summary>
    /// <param name="timerSender">The timer sender.</param>
    /// <param name="e">The System.Timers.ElapsedEventArgs instance containing the event data.</param>
    private void Timer1_Elapsed(object timerSender, ElapsedEventArgs e)
    {

        MainThread.BeginInvokeOnMainThread(() =>
        {
            if (timeRemaining == 0)
            {
                timer1.Stop();
            }
            else
            {
                timeRemaining--;
                lblTimer.Text = (timeRemaining / 60).ToString("00") + ":" + (timeRemaining % 60).ToString("00");
            }
        });
    }
    #endregion
}
