/*
 * Handles the OTP step of authorizing instructions on the authorization list page. The OK handler
 * requires all six OTP fields on the view model to be filled. It then sends the generic data
 * bundle, followed by each data bundle item, to the web service and passes the response to a
 * completion handler. Helper methods clear the OTP fields, reload instructions and hide the popup
 * after a delay.
 */
using LorvaVel.Shared;
using LorvaVel.Shared.Resources;
using LorvaVel.Shared.Models;
using System.Collections.ObjectModel;
using LorvaVel.Corporate.ViewModel.Authorization;
using LorvaVel.Corporate.Common;
using Microsoft.Maui.Controls.PlatformConfiguration;
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.Maui.ApplicationModel.Communication;
//using LorvaVel.Corporate.Beans; // namespace not in this program
using Microsoft.Maui.ApplicationModel;
using static LorvaVel.Shared.AppUtility;
using LorvaVel.Corporate.Common;

namespace LorvaVel.Corporate.Authorization;

public partial class AuthorizationList : ContentPage, IQueryAttributable
    {
        async void btnOk_Click(object sender, System.EventArgs e)
        {
          
            // Repeated taps on the same button, matched by its Id, return early so only one
            // request is sent.
            if (!EventDebouncer.ShouldBounce(((Button)sender).Id.ToString()))
                return;
           // If any one field is blank or whitespace, an alert is shown and nothing is sent.
           if (string.IsNullOrWhiteSpace(vm.Otp1) || string.IsNullOrWhiteSpace(vm.Otp2) || string.IsNullOrWhiteSpace(vm.Otp3)
                  || string.IsNullOrWhiteSpace(vm.Otp4) || string.IsNullOrWhiteSpace(vm.Otp5) || string.IsNullOrWhiteSpace(vm.Otp6))
           {
                  MainThread.BeginInvokeOnMainThread(async () =>
                  {
                      await AppUtility.BankflexUtilityImpl?.ShowBankflexAlert(AppUtility.GetResouceValueForChannel("bankflex"),
                 BankFlexResx.otp_error_msg, BankFlexResx.btnOk);

                      return;
                  });
           }
           else
           {
                  AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
                  string api_OTP = vm.Otp1 + vm.Otp2 + vm.Otp3 + vm.Otp4 + vm.Otp5 + vm.Otp6;

                  // The generic bundle is always the first entry, followed by each DataBundle item
                  // in collection order.
                  ObservableCollection<Dictionary<String, String>>? NativeMBPerformAuthorizationOrDeauthorizationForInstructionsInput = new ObservableCollection<Dictionary<String, String>>();

                  var dataBundleDictionary = Utility.ConvertStringToObjectDictionary(vm.GenericDataBundle);
                  // Key "1232" is set to an empty string in the dictionary that is sent.
                  dataBundleDictionary["1232"] = string.Empty;

                  NativeMBPerformAuthorizationOrDeauthorizationForInstructionsInput.Add(dataBundleDictionary);

                  foreach (BFDictionary<string, string> item in vm.DataBundle)
                  {
                      NativeMBPerformAuthorizationOrDeauthorizationForInstructionsInput.Add(Utility.ConvertStringToObjectDictionary(item));
                  }

                  // The response is awaited and then handed to the completion handler.
                  var instructionsResponse = await AppUtility.WebServiceManager.NativeMBPerformAuthorizationOrDeauthorizationForInstructionsAsync(NativeMBPerformAuthorizationOrDeauthorizationForInstructionsInput);
                  NativeMBPerformAuthorizationOrDeauthorizationForInstructionsCompleted(instructionsResponse);
              }

        }
        public void AuthorisationBlockActive()
        {
            ResetOtp();
        }
        /// <summary>
        /// The selection flag is cleared before the reload, so the reload starts with no
        /// instruction marked as selected.
        /// </summary>
        public void RefreshInstruction()
        {
            vm.IsInstructionSelected = false;
            RetrieveAllInstruction();
        }
        public void OTPBlockActive()
        {
            ResetOtp();
        }
        public async void closePopUp()
        {
            // The popup is hidden two seconds after the call; because the method is async void,
            // callers cannot await it.
            await Task.Delay(2000);
            Popup.IsVisible = false;
        }
        /// <summary>
        /// Both block-activation methods call this, so each activation starts with all six fields
        /// empty.
        /// </summary>
        private void ResetOtp()
        {
            vm.Otp1 = string.Empty;
            vm.Otp2 = string.Empty;
            vm.Otp3 = string.Empty;
            vm.Otp4 = string.Empty;
            vm.Otp5 = string.Empty;
            vm.Otp6 = string.Empty;
        }

        void Button_Clicked(System.Object sender, System.EventArgs e)
        {
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                return;
            });
               
        }

        void entryOtp6_TextChanged(System.Object sender, Microsoft.Maui.Controls.TextChangedEventArgs e)
        {
            var newText = e.NewTextValue;

            // When the text is longer than one character, its last character is dropped before it
            // is stored in Otp6, so "47" becomes "4"; empty or single-character text is left
            // alone.
            if (newText.Length > 1)
            {
                newText = newText.Remove(newText.Length - 1);

                vm.Otp6 = newText;
            }
        }
    }
