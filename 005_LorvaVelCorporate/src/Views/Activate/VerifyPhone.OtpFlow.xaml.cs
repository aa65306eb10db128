/*
 * Drives the six-box one-time-code step of phone activation. It handles the result of the code
 * check and resends codes on request. After a verified code it opens PIN entry: NavigateToPin's
 * callback PerformNavigation opens a second PIN page, whose callback NavigationFromConfirmPin
 * gathers the code, PIN and view-model fields into SubscribePhone. SubscribePhone sends the
 * registration on a background task, and the response handler stores the returned user, actor and
 * logon key on the device before signing in. The view model vm, the last request _data and the
 * opened PIN page _page are shared across these steps, and every UI change made from a result
 * handler is posted to the main thread.
 */
#nullable disable

using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Maui.Controls.Xaml;
using LorvaVel.Corporate.ViewModel.Pin;
using LorvaVel.Shared;
using LorvaVel.Shared.Resources;
using LorvaVel.Corporate.Common;

namespace LorvaVel.Corporate.Views.Activate
{
    public partial class VerifyPhone : ContentPage, IQueryAttributable
    {
        /// <summary>
        /// Handles the code-check response. The loader is hidden first so it closes whatever the
        /// outcome. vm.HasException gets CallMe and CallBack for its own error handling.
        /// </summary>
        void NativeMBVerifyPhoneCompleted(IList<BFDictionary<string, string>> rsList)
        {

            var parsedResponse = rsList;
            AppUtility.BankflexUtilityImpl?.HideLoader();
            if (!vm.HasException(parsedResponse, CallMe, CallBack))
            {


                // Only a response entry whose field 1017 is "43" moves on. Any other success
                // result leaves the page as it is.
                if (parsedResponse.Any(x => "43".Equals(x["1017"])))
                {
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        lblWrongOTP.IsVisible = false;
                        lblWrongOTP.Text = string.Empty;
                        // Clears any earlier error look: the error label is hidden and all six
                        // boxes go back to the normal large code style before leaving the page.
                        txtCode0.Style = txtCode1.Style = txtCode2.Style = txtCode3.Style = txtCode4.Style = txtCode5.Style = (Style)AppUtility.MergedDictionaries["Styles"]["field_OTP_large"];

                        if (!string.IsNullOrEmpty(vm.ServiceName) && vm.ServiceName.Equals("OPEN_INSTANT_ACCOUNT"))
                        {
                            var dic = new Dictionary<string, string>
                                                {
                                                      {AppConstants._1017,"162"},
                    {"1232",vm.OTPId },
                        {"2274",vm.PinCode },
                {"1598",vm.PhoneNumber }

                                                };
                        }
                        else
                        {
                            // Every service name other than OPEN_INSTANT_ACCOUNT, including an
                            // empty one, goes on to PIN entry.
                            NavigateToPin();
                        }

                    });
                }

                return;
            }
            else
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {

                    lblWrongOTP.IsVisible = true;
                    // The error text comes from field 1019 of the first response entry, so this
                    // branch expects at least one entry in the list.
                    lblWrongOTP.Text = parsedResponse[0]["1019"];

                });
            }

        }

        /// <summary>
        /// Asks the service for a new code using request type 62, the account, phone, current OTP
        /// id, search criteria and customer id. It waits for the reply and passes it to
        /// NativeMBResendCodeCompleted before resetting the input.
        /// </summary>
        async void ResendCode()
        {
            AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
            var requestList = new ObservableCollection<Dictionary<string, string>>();

            var data = new Dictionary<string, string>(2) { };
            data.Add(AppConstants._1017, "62");
            data.Add(AppConstants._1031, vm.AccountNumber);
            data.Add(AppConstants._1598, vm.PhoneNumber);
            data.Add(AppConstants._1232, vm.OTPId);
            data.Add(AppConstants._1243, vm.SearchCriteria);
            data.Add(AppConstants._1023, vm.CustomerId);
            requestList.Add(data);
            // The response is handled before the UI reset below, so vm.OTPId already holds the new
            // id when the input is shown again.
            NativeMBResendCodeCompleted(await AppUtility.WebServiceManager.NativeMBResendCodeAsync(requestList));
            MainThread.BeginInvokeOnMainThread(() =>
            {
                lblWrongOTP.IsVisible = false;
                lblWrongOTP.Text = string.Empty;
                txtCode0.Style = txtCode1.Style = txtCode2.Style = txtCode3.Style = txtCode4.Style = txtCode5.Style = (Style)AppUtility.MergedDictionaries["Styles"]["field_OTP_large"];
                // The timer is dropped here and the code input is shown again through
                // DisplayOTPInput(false).
                timer = null;
                DisplayOTPInput(false);
            });


        }

        /// <summary>
        /// Applies a successful resend, so later requests carry the new OTP id and host session id.
        /// </summary>
        private void NativeMBResendCodeCompleted(IList<BFDictionary<string, string>> rsList)
        {
            var parsedResponse = rsList;
            AppUtility.BankflexUtilityImpl?.HideLoader();
            if (Common.Utility.CheckForException(parsedResponse, this, "", "", false, null, false, false))
            {
                // First throws if no entry has 1017 equal to "43", even when CheckForException
                // passed.
                var firstRs = parsedResponse.First(x => "43".Equals(x[AppConstants._1017]));
                vm.OTPId = firstRs[AppConstants._1232];
                vm.HostSessionID = firstRs[AppConstants._2032];
            }

        }


        /// <summary>
        /// Allows a resend only while vm.ResendTap is still above resendClicked. Otherwise it just
        /// clears vm.isResend.
        /// </summary>
        private void btnResend_Clicked(object sender, EventArgs e)
        {
            if (vm.ResendTap > resendClicked)
            {
                ResendVerificationCode();
            }
            else {
                vm.isResend = false;
            }

            
        }



        /// <summary>
        /// Stops the code timer, then records app_page_3 as APP_PAGE_NAME before opening PIN entry.
        /// The database call blocks on .Result.
        /// </summary>
        private async void NavigateToPin()
        {
            timer.Stop();
            AppUtility.GetDatabaseAsync().Result.CheckAndCreateOrUpdateAppProperty("APP_PAGE_NAME", "app_page_3");
            // PerformNavigation is called back with the PIN the user enters.
            AppUtility.BankflexUtilityImpl?.NavigateToPinVerification(PerformNavigation, 2, "");

        }




        /// <summary>
        /// Empties all six boxes and resets their style. The TextChanged handlers are detached
        /// first, because setting Text raises TextChanged and the boxes' own handlers would react
        /// to this clearing. They are attached again afterwards.
        /// </summary>
        private void ClearOTP()
        {
            txtCode0.TextChanged -= txtCode0_TextChanged;
            txtCode1.TextChanged -= txtCode1_TextChanged;
            txtCode2.TextChanged -= txtCode2_TextChanged;
            txtCode3.TextChanged -= txtCode3_TextChanged;
            txtCode4.TextChanged -= txtCode4_TextChanged;
            txtCode5.TextChanged -= txtCode5_TextChanged;
            txtCode0.Text = txtCode1.Text = txtCode2.Text = txtCode3.Text = txtCode4.Text = txtCode5.Text = string.Empty;
            txtCode0.Style = txtCode1.Style = txtCode2.Style = txtCode3.Style = txtCode4.Style = txtCode5.Style = (Style)AppUtility.MergedDictionaries["Styles"]["field_OTP_large"];

            txtCode0.TextChanged += txtCode0_TextChanged;
            txtCode1.TextChanged += txtCode1_TextChanged;
            txtCode2.TextChanged += txtCode2_TextChanged;
            txtCode3.TextChanged += txtCode3_TextChanged;
            txtCode4.TextChanged += txtCode4_TextChanged;
            txtCode5.TextChanged += txtCode5_TextChanged;
        }

        /// <summary>
        /// Keeps the entered PIN in vm.PIN, then on the main thread opens the next PIN page with
        /// the current OTP id. That page is kept in _page so registration errors can be shown on
        /// it.
        /// </summary>
        private void PerformNavigation(string pinCode, string authenticationType, Action onError)
        {
            AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
            vm.PIN = pinCode;

            Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(async () =>
            {
                _page = AppUtility.BankflexUtilityImpl?.PushOpenPinVerification(NavigationFromConfirmPin, 3, pinCode, vm.OTPId);
            });
        }
        /// <summary>
        /// Called back from the second PIN page. A non-empty _otpId from that page replaces
        /// vm.OTPId, and an empty one keeps the old id.
        /// </summary>
        private void NavigationFromConfirmPin(string otp, string authenticationType, Action onError, string _otpId)
        {
            if (!string.IsNullOrEmpty(_otpId))
            {
                vm.OTPId = _otpId;
            }
            AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
            var data = new BFDictionary<string, string>();
            data[AppConstants._1031] = vm.AccountNumber;
            data[AppConstants._1023] = vm.CustomerId;
            data[AppConstants._1232] = vm.OTPId;
            // Joins the six boxes in order after trimming each one. For example "4","8","
            // 1","5","0","9" gives "481509".
            data[AppConstants._1084] = $"{txtCode0.Text.Trim()}{txtCode1.Text.Trim()}{txtCode2.Text.Trim()}{txtCode3.Text.Trim()}{txtCode4.Text.Trim()}{txtCode5.Text.Trim()}";
            data[AppConstants._1598] = vm.PhoneNumber;
            data[AppConstants.USER_PIN] = vm.PIN;
            data[AppConstants._1907] = vm.ActivationType;
            SubscribePhone(data);

        }

        /// <summary>
        /// A null argument reuses the request saved in _data from an earlier call, so the same
        /// registration can be sent again without rebuilding it.
        /// </summary>
        void SubscribePhone(BFDictionary<string, string> data)
        {
            if (data != null)
            {
                _data = data;
            }

            AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
            var requestList = new ObservableCollection<Dictionary<string, string>>();
            var request = new Dictionary<string, string>(2) { };
            request.Add(AppConstants._1017, "62");
            request.Add(AppConstants._1031, _data["1031"]);
            request.Add(AppConstants._1023, _data["1023"]);
            request.Add(AppConstants._1907, _data["1907"]);
            request.Add(AppConstants._1232, _data["1232"]);
            // The entered code is encrypted for transport before sending. The other fields go as
            // stored.
            request.Add(AppConstants._1084, AppUtility.EncryptForTransport(_data["1084"], "TRANSPORT_KEY_PLACEHOLDER"));
            request.Add(AppConstants._1598, _data["1598"]);
            request.Add(AppConstants.USER_PIN, _data["USER_PIN"]);
            // Only the exact platform string "iOS" is sent as iOS. Any other platform is reported
            // as Android.
            request.Add(AppConstants._1530, AppUtility.CurrentDevicePlatform.Equals("iOS") ? "iOS" : "Android");
            request.Add(AppConstants._1660, AppUtility.AppImpl?.DeviceCurrentVersion());
            requestList.Add(request);

            // The call and its response handling run on a thread-pool task, so
            // HandleRegisterSubscriberVerifyPhoneResponse must post its UI work to the main
            // thread.
            Task.Run(async () =>
            {
                var rsList = await AppUtility.WebServiceManager.NativeMBRegisterSubscriberVerifyPhoneAsync(requestList);
                HandleRegisterSubscriberVerifyPhoneResponse(rsList);
            });
        }

        void HandleRegisterSubscriberVerifyPhoneResponse(IList<BFDictionary<string, string>> parsedResponse)
        {


            // Errors are reported on the opened PIN page when there is one, otherwise on this
            // page.
            bool areResponsesCorrect = Utility.CheckForException(parsedResponse, _page != null? _page : this, "", "", false);
             AppUtility.BankflexUtilityImpl?.HideLoader();
            if (areResponsesCorrect)
            {
                var data = new BFDictionary<string, string>();

                // Uses the first entry whose 1017 equals AppConstants._5. If there is none, data
                // stays an empty dictionary.
                if (parsedResponse.Any(x => x[AppConstants._1017] == AppConstants._5))
                {
                    data = parsedResponse.First(x => x[AppConstants._1017] == AppConstants._5);
                }

                MainThread.BeginInvokeOnMainThread(() =>
                {
                    // Signs in with the user name from field 1108 and the PIN the bank just registered,
                    // kept in the app property that PerformLogin reads (Home removes it). The device
                    // keeps the activated user (2302), actor (1024) and logon key (1025) for the next start.
                    var db = AppUtility.GetDatabaseAsync().Result;
                    db.CheckAndCreateOrUpdateAppProperty("2302", data[AppConstants._1108]);
                    db.CheckAndCreateOrUpdateAppProperty("1024", data[AppConstants._1023]);
                    // Only the stored logon key is lower-cased. PerformLogin gets field 1084 as
                    // returned.
                    db.CheckAndCreateOrUpdateAppProperty("1025", data[AppConstants._1084].ToLower());
                    db.CheckAndCreateOrUpdateAppProperty(AppConstants.USER_PIN, vm.PIN);
                    PerformLogin(data[AppConstants._1108], data[AppConstants._1023], data[AppConstants._1084]);

                    // After the verify-CNIC or complete-account services, the MFA attempt counter
                    // is reset once the sign-in call has been made.
                    bool isVareifyCNICAndCompleteAccount = !string.IsNullOrEmpty(vm.ServiceName) && (vm.ServiceName.Equals(AppConstants.SERVICE_NAME_VERIFY_CNIC)
                      || vm.ServiceName.Equals(AppConstants.SERVICE_NAME_COMPLETE_ACCOUNT)) ;

                    if (isVareifyCNICAndCompleteAccount) {
                        MFAVerificationViewModel.ResetMFAAttempts();
                    }
                
                });
            }
            else
            {
                // A failed registration turns off form validity and the button.
                vm.IsFormValid = vm.IsButtonEnable = false;
            }
        }
        /// <summary>
        /// Signs in with the given user name and the PIN read back from the USER_PIN app property,
        /// which HandleRegisterSubscriberVerifyPhoneResponse has just written.
        /// Application.Current.MainPage is passed to InvokeLogon as the page.
        /// </summary>
        private void PerformLogin(string userName, string actorId, string logonKey)
        {
            var db = AppUtility.GetDatabaseAsync().Result;
            string pin = db.CheckAndRetrieveAppProperty(AppConstants.USER_PIN);


            Common.Utility.InvokeLogon(
                AppConstants._1231, 
                userName, 
                string.Empty,string.Empty,
                pin, 
                string.Empty, 
                string.Empty, 
                string.Empty, 
                0,
                null, 
                null, 
                Application.Current.MainPage,
                 null, 
                AppConstants.LOGIN);
        }

        async void ShowBlockPopUp()
        {
         
            // Opens the block card and account popup bound to the same view model and waits for
            // ShowPopup to finish.
            var blockPopUp = new BlockYourCardAndAccountPopupView();
            await blockPopUp.ShowPopup(vm);

        }

        private void TxtCode0_Focused(object sender, FocusEventArgs e)
        {
        }

        /// <summary>
        /// Acts only when all six boxes are empty. It then hides the error label and resets the
        /// boxes through ClearOTP.
        /// </summary>
        private void SetDefaultTheme()
        {
            if (string.IsNullOrEmpty(txtCode0.Text)
                && string.IsNullOrEmpty(txtCode1.Text)
                && string.IsNullOrEmpty(txtCode2.Text)
                && string.IsNullOrEmpty(txtCode3.Text)
                && string.IsNullOrEmpty(txtCode4.Text)
                && string.IsNullOrEmpty(txtCode5.Text)                 
                )
            {
                lblWrongOTP.IsVisible = false;
                lblWrongOTP.Text = string.Empty;
                ClearOTP();
            }           
        }
        private void TxtCode1_Focused(object sender, FocusEventArgs e)
        {
        }

        private void TxtCode2_Focused(object sender, FocusEventArgs e)
        {
        }

        private void TxtCode3_Focused(object sender, FocusEventArgs e)
        {
        }

        private void TxtCode4_Focused(object sender, FocusEventArgs e)
        {
        }

        private void TxtCode5_Focused(object sender, FocusEventArgs e)
        {
        }
        /// <summary>
        /// Unlike btnResend_Clicked, this handler calls ResendVerificationCode without checking
        /// vm.ResendTap against resendClicked.
        /// </summary>
        private async void btnResend_Clicked_1(object sender, EventArgs e)
        {
            ResendVerificationCode();
        }
    }
}
