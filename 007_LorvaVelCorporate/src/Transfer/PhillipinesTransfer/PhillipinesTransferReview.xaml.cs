/*
 * Shows a transfer for review, gets the user to authorise it, and then submits the payment.
 * Navigation query values fill the view model once, and each time the page appears the
 * confirmation panel is bound to the detail object from the query. The button asks the service for
 * authorisation mechanisms. The reply either opens PIN entry at once or sets up the
 * authorisationMechanism control, whose events lead to the fingerprint, digipass or PIN handlers.
 * Every path ends in PerformCreation, which sends the view model's PaymentMap, changed in place,
 * and the reply opens the completion popup or calls the stored error callback.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.ViewModel.Transfer.PhillipinesTransfer;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

using LorvaVel.Corporate.ViewModel;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;
using CommunityToolkit.Maui.Core;

namespace LorvaVel.Corporate.Transfer.PhillipinesTransfer
{
    public partial class PhillipinesTransferReview : ContentPage, IQueryAttributable
    {
        public PhillipinesTransferReview(PhillipinesTransferReviewViewModel vm)
        {
            InitializeComponent();
            _vm = vm;
            // The view model gets a reference to this page through ContentPage, and the binding
            // context is set only after that.
            _vm.RemoveSafeAreaInset(this);
            _vm.ContentPage = this;
            BindingContext = vm;
        }
        internal bool _isInitialised = false;
        internal PhillipinesTransferReviewViewModel _vm;
        /// <summary>
        /// Filled from query key "62" and handed to ConfirmationPanel on each OnAppearing; it stays
        /// null if the query lacks that key.
        /// </summary>
        internal Models.VMPaymentConfirmation _detail;
        /// <summary>
        /// Holds the PIN verification page opened for this attempt, so errors from the create call
        /// show on that page; it is reset to null on each button click.
        /// </summary>
        internal ContentPage _page;

        public void ApplyQueryAttributes(IDictionary<string, object> query)
        {
            // The flag lives on the view model, so coming back to this page does not apply the
            // query again or subscribe the popup handlers a second time.
            if (!_vm.IsLoadedFirstTime)
            {
                if (query != null)
                {
                    if (query.ContainsKey("62") && query["62"] is Models.VMPaymentConfirmation)
                    {
                       _detail = query["62"] as Models.VMPaymentConfirmation;
                    }
                    // If "63" is missing, ReviewDataModel keeps whatever the view model already
                    // held, and the copying below still reads it.
                    if (query.ContainsKey("63") && query["63"] is ReviewDataModel)
                    {
                        _vm.ReviewDataModel = query["63"] as ReviewDataModel;
                    }
                  
                    _vm.ExchangeRate = System.Convert.ToDouble(_vm.ReviewDataModel.ExchangeRate);
                    _vm.SourceAccountNumber = _vm.ReviewDataModel.SourceAccountNumber;
                    _vm.DestinationAccountNumber = _vm.ReviewDataModel.DestinationAccountNumber;
                    _vm.Note = _vm.ReviewDataModel.Note;
                    _vm.Amount = _vm.ReviewDataModel.Amount;
                    _vm.DisplayAmount = _vm.ReviewDataModel.DisplayAmount;
                    _vm.SourceAccountCurrency = _vm.ReviewDataModel.SourceAccountCurrency;
                    _vm.TransferCurrency = _vm.ReviewDataModel.TransferCurrency;
                    _vm.Fee = _vm.ReviewDataModel.Fee;
                    _vm.isShowRate = _vm.ReviewDataModel.IsShowRate;
                    _vm.DisplayRate = _vm.ReviewDataModel.DisplayRate;
                    _vm.IsTransferFeeVisible = _vm.ReviewDataModel.IsTransferFeeVisible;
                    _vm.IsFeeVisible = _vm.ReviewDataModel.IsFeeVisible;
                    _vm.PaymentMap = _vm.ReviewDataModel.PaymentMap;
                    // The source currency is marked high priority and the transfer currency low
                    // priority.
                    _vm.HighPriorityCurr = _vm.ReviewDataModel.SourceAccountCurrency;
                    _vm.LowPriorityCurr = _vm.ReviewDataModel.TransferCurrency;
                    _vm.ScreenShot = _vm.ReviewDataModel.ScreenShot;
                }
                InitializeUIElement();
                _vm.IsLoadedFirstTime = true;
            }
            // Runs on every query application, not just the first one.
            RestoreOriginalStatusBarColor();
        }

        private void RestoreOriginalStatusBarColor()
        {
            try
            {
                // Any failure here, such as a missing dictionary or key or a value that is not a
                // Color, is swallowed and the bar colour stays as it was.
                statusBar.StatusBarColor = (Color)AppUtility.MergedDictionaries["Colors"]["lipstick"];
            }
            catch
            {
            }
        }

        public void InitializeUIElement()
        {
            authorisationMechanism.PerformFingerprintInvoke += PerformFingerpringAuthorization;
            authorisationMechanism.PerformDigipassInvoke += PerformDigiPassAuthorisation;
            authorisationMechanism.PerformPinInvoke += PerformPinAuthorisation;
            authorisationMechanism.OnPopupDisappeared += AuthorisationMechanismPopup_OnPopupDisappeared;
        }

        /// <summary>
        /// Returning true consumes the hardware back press; the only way out shown here is the tap
        /// handler at the end.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            return true;
        }

        protected override  void OnAppearing()
        {
            base.OnAppearing();
            if (BindingContext != null)
            {
                // Reads the view model again from the binding context in case it changed after
                // construction.
                _vm = BindingContext as PhillipinesTransferReviewViewModel;
            }
            _vm.IsFeeRateBoxVisible = _vm.IsTransferFeeVisible;
          
            ConfirmationPanel.DataSource = _detail;
            if (!_isInitialised)
            {
                _isInitialised = true;
            }
            // Each time the page appears, for example after returning from the PIN page, input is
            // enabled again and the loader is hidden.
            ConfirmationPanel.IsVisible = true;
            _vm.IsInputTransparent = false;
            AppUtility.BankflexUtilityImpl?.HideLoader();
        }

        private void Button_Clicked(object sender, EventArgs e)
        {
            // The click goes ahead only when ShouldBounce returns true for this button's Id;
            // otherwise it is ignored.
            if ( !EventDebouncer.ShouldBounce(((Button)sender).Id.ToString()) ) {
                return;
            }
            _page = null;
            // Input stays blocked until a failed check, popup dismissal, an outer tap or
            // OnAppearing clears the flag.
            _vm.IsInputTransparent = true;
            GetAuthorisationMechanism();
        }

        private async void GetAuthorisationMechanism()
        {
            AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
            var authBundles = new ObservableCollection<Dictionary<string, string>>();

            // Builds a single request bundle from fixed values plus three PaymentMap entries; note
            // that PaymentMap's "1036" is sent under "1171".
            BFDictionary<string, string> authBundle = new BFDictionary<string, string>();
            authBundle.Add("1017", "62");
            authBundle["1253"] = "PHILLIPINES_TRANSFER";
            authBundle["1171"] = _vm.PaymentMap["1036"];
            authBundle["1216"] = _vm.PaymentMap["1216"];
            authBundle["1070"] = _vm.PaymentMap["1070"];
            authBundle["1061"] = string.Empty;
            authBundle["1309"] = "N";

            authBundles.Add(authBundle);

            var result = await AppUtility.WebServiceManager.NativeMBGetAuthorisationMechanismAsync(authBundles);
            NativeMBGetAuthorisationMechanismResult(result);
        }

        public void NativeMBGetAuthorisationMechanismResult(IList<BFDictionary<string, string>> rlist)
        {
            var response = rlist;
            AppUtility.BankflexUtilityImpl?.HideLoader();
            // If the check passes but no bundle has "1017" equal to "78", the method returns with
            // no further change.
            if (Utility.CheckForException(response, this))
            {
                if (response.Any(x => x["1017"].Equals("78")))
                {
                    BFDictionary<string, string> authDB = response.First(x => x["1017"].Equals("78"));
                    // "1237" is a semicolon-separated list, so "FP;PIN" gives two entries and
                    // "PIN" gives one.
                    var resultValue = authDB["1237"].Split(';');

                    // A list holding only "PIN" skips the popup and goes straight to PIN entry.
                    if (resultValue.Count() == 1 && resultValue[0].Equals("PIN"))
                    {
                        MainThread.BeginInvokeOnMainThread(async () =>
                        {
                            PerformPinAuthorisation("1827");
                        });
                        return;
                    }

                    // A default is chosen only when the view model has no mechanism. It is "1332"
                    // if the list has "FP" and the stored FINGERPRINT_HASH_ property for the
                    // lower-cased LogonKey is non-empty, otherwise "1827" if the list has "PIN".
                    // For example, "FP;PIN" with no stored hash gives "1827".
                    var currentAuthMech = _vm.CurrentAuthorisationMechanism;
                    var database = AppUtility.GetDatabaseAsync("NativeMBGetAuthorisationMechanismResult").Result;
                    if (string.IsNullOrWhiteSpace(currentAuthMech) && resultValue.Contains("FP") && !string.IsNullOrEmpty(database.CheckAndRetrieveAppProperty("FINGERPRINT_HASH_" + AppUtility.LogonKey.ToLower(), "NativeMBGetAuthorisationMechanismResult")))
                    {
                        currentAuthMech = "1332";
                    }
                    else if (string.IsNullOrWhiteSpace(currentAuthMech) && resultValue.Contains("PIN"))
                    {
                        currentAuthMech = "1827";
                    }
                    MainThread.BeginInvokeOnMainThread(async () =>
                    {
                        AppUtility.BankflexUtilityImpl?.HideLoader();

                        // The screen capture becomes the popup background, blurred and overlaid
                        // with a translucent black colour.
                        var img = await AppUtility.AppImpl?.CaptureScreenAsync(true);
                        authorisationMechanism.BGColor = (Color)AppUtility.MergedDictionaries["Colors"]["black-with-opacity"];
                        authorisationMechanism.ImgBAr = img;
                        authorisationMechanism.BlurImage = true;
                        authorisationMechanism.CurrentAuthorisationMechanism = currentAuthMech;
                        authorisationMechanism.StatusBarColor += ChangeStatusBarColor;
                        authorisationMechanism.AuthorisationBundle = authDB;



                        // The availability flags are read after AuthorisationBundle is assigned.
                        // When none is available and the mechanism is "1827", PIN entry opens
                        // without showing the popup.
                        if (!authorisationMechanism.IsOtpAvailable && !authorisationMechanism.IsBiometricAvailable && !authorisationMechanism.IsDigipassAvailable && "1827".Equals(currentAuthMech))
                        {
                            PerformPinAuthorisation("1827");
                            return;
                        }
                        authorisationMechanism.IsVisible = true;
                    });
                    return;
                }
            }
            else
            {
                _vm.IsInputTransparent = false;
            }
        }

        private void NavigateToPin()
        {
            // The three-argument PerformPinAuthorisation is passed as the PIN page's callback, and
            // the returned page is kept for error display.
            _page = AppUtility.BankflexUtilityImpl?.PushOpenPinVerification(PerformPinAuthorisation, 1, "", "1230");
        }

        /// <summary>
        /// Stores onError on the view model so the create-result handler can call it if the
        /// submission fails.
        /// </summary>
        private void PerformPinAuthorisation(string pinCode, string authenticationType, Action onError)
        {
            AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
            _vm.OnError = onError;
            PerformCreation(pinCode, authenticationType, onError);
        }

        /// <summary>
        /// Success needs a bundle with "1017" equal to "50" whose "1473" is "Processed" or
        /// "InProcess", compared without regard to case, so "inprocess" counts. On success, MTCN
        /// comes from "1062"; on rejection, "1062" becomes the rejection reason and MTCN is empty.
        /// </summary>
        async Task NavigateToTransfer(IList<BFDictionary<string, string>> result)
        {
            if (result.Any(x => x["1017"].Equals("50")))
            {

                // Starts a balance refresh in the background and does not wait for it.
                Task.Factory.StartNew(async () =>
                {
                    return AppUtility.WebServiceManager.NativeMBGetAccountWithBalanceAsync();
                });
                var whDataBundle = result.Where(x => x["1017"].Equals("50")).First();
                bool isProcessed = "Processed".Equals(whDataBundle["1473"], StringComparison.OrdinalIgnoreCase) ||
                                  "InProcess".Equals(whDataBundle["1473"], StringComparison.OrdinalIgnoreCase);
                var MTCN = isProcessed ? whDataBundle["1062"] : "";
                string transactionMessage = isProcessed ? BankFlexResx.label_success : BankFlexResx.label_rejected;
                string transactionMessageFooter = isProcessed ? string.Format(BankFlexResx.bpi_success_msg, BankFlexResx.label_PhillipinesTransfer, whDataBundle["1036"]) : string.Format(BankFlexResx.label_rejection_reason, whDataBundle["1062"]);
                string transactionStatusIcon = isProcessed ? "\uF26E" : "\uF00B";

                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    // These keys are passed to the PhilippinesCompletionPopup route, and "169"
                    // carries the whole response bundle.
                    var data = new Dictionary<string, object>{
                        { "188",MTCN },
                        { "165",isProcessed },
                        { "166",transactionMessage },
                        { "167",transactionMessageFooter },
                        { "168", transactionStatusIcon },
                        { "169", whDataBundle}
                    };
                    AppUtility.BankflexUtilityImpl.NavigateToAsync("PhilippinesCompletionPopup", data);
                    AppUtility.BankflexUtilityImpl?.HideLoader();
                });
            }
            else
            {
                // Any response without a "50" bundle shows this generic alert instead.
                AppUtility.BankflexUtilityImpl?.ShowBankflexAlert("Information", "Some issue occured in Processing this request.", "OK");
                AppUtility.BankflexUtilityImpl?.HideLoader();
            }
        }

        private void PerformPinAuthorisation()
        {

        }

        private void AuthorisationMechanismPopup_OnPopupDisappeared()
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                _vm.IsInputTransparent = false;
            });
        }

        /// <summary>
        /// Used for the single-PIN case and for a PIN choice in the popup. It records the
        /// mechanism, or an empty string if blank, and opens the PIN page.
        /// </summary>
        private void PerformPinAuthorisation(string authorizationMechanism)
        {
            _vm.SelectedAuthenticationType = !string.IsNullOrWhiteSpace(authorizationMechanism) ? authorizationMechanism : string.Empty;
            NavigateToPin();
        }

        public async void PerformCreation(string pinCode, string authenticationType, Action onError)
        {
            var parameters = new ObservableCollection<Dictionary<string, string>>();
            // inputValues is the view model's PaymentMap itself, so every write below also stays
            // in place for later attempts.
            BFDictionary<string, string> inputValues = _vm.PaymentMap;
            inputValues["1496"] = AppUtility.UserFingerprintHashKey;
            inputValues["1654"] = AppUtility.UserFaceIdHashKey;
            inputValues["1653"] = AppUtility.UserBiometricHashKey;
            inputValues["1233"] = _vm.SelectedAuthenticationType;
            // Removing the keys first means Add never meets an existing key. On the fingerprint
            // path pinCode is null, so "1626" is sent as null.
            inputValues.Remove("1626");
            inputValues.Remove("1625");
            inputValues.Add("1626", pinCode);
            inputValues.Add("1625", string.Empty);

            // "2010" is taken out of the same map before sending.
            if (_vm.PaymentMap.ContainsKey("2010"))
            {
                _vm.PaymentMap.Remove("2010");
            }
            parameters.Add(inputValues);

            var result = await AppUtility.WebServiceManager.NativeMBPerformPhilippinesPaymentForCreateAsync(parameters);
           NativeMBPerformPhilippinesPaymentForCreateResult(result);
        }
        public void NativeMBPerformPhilippinesPaymentForCreateResult(IList<BFDictionary<string, string>> rlist)
        {
            var parsedResponse = rlist;
            // Errors are shown on the PIN page if one was opened during this attempt, otherwise on
            // this page.
            if (Utility.CheckForException(parsedResponse, _page != null ? _page : this))
            {
                // The cache update runs in the background, and navigation starts without waiting
                // for it.
                Task.Factory.StartNew(() =>
                {
                    Utility.UpdateCustomerRelatedLocalCacheForService(parsedResponse, "PHILLIPINES_TRANSFER");
                });
                NavigateToTransfer(parsedResponse);
            }
            else
            {
                AppUtility.BankflexUtilityImpl?.HideLoader();
                // Only the PIN callback assigns OnError; the fingerprint path leaves whatever
                // value it already held.
                if (_vm.OnError != null)
                {
                    _vm.OnError.Invoke();
                }
            }
        }

        private void OuterTapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            // A tap outside the popup hides it and enables input again.
            authorisationMechanism.IsVisible = false;
            _vm.IsInputTransparent = false;
        }

        private async void PerformFingerpringAuthorization(string authorizationMechanism)
        {
            string fingerPrintHash=string.Empty;
            _vm.SelectedAuthenticationType = !string.IsNullOrWhiteSpace(authorizationMechanism) ? authorizationMechanism : string.Empty;
            // Picks the stored hash that matches the mechanism code; any other code sends an empty
            // hash.
            switch(authorizationMechanism)
            {
                case "1651":
                    fingerPrintHash = AppUtility.UserFaceIdHashKey;
                    break;
                case "1332":
                    fingerPrintHash = AppUtility.UserFingerprintHashKey;
                    break;
                case "1652":
                    fingerPrintHash = AppUtility.UserBiometricHashKey;
                    break;
                default:
                    break;
            }
            var isValidAuthentication = await _vm.PerformFingerprintAuthentication(authorizationMechanism, fingerPrintHash);
            // When authentication fails nothing happens here, and the popup stays open.
            if (isValidAuthentication)
            {
                authorisationMechanism.IsVisible = false;
                AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
                // PIN, type and callback are all null; the submission relies on the hash keys and
                // "1233" that PerformCreation writes.
                PerformCreation(null, null, null);
            }
        }

        private void PerformDigiPassAuthorisation(string authorizationMechanism)
        {
            // Digipass uses the same PIN page; only the recorded type, later sent as "1233",
            // differs.
            _vm.SelectedAuthenticationType = !string.IsNullOrWhiteSpace(authorizationMechanism) ? authorizationMechanism : string.Empty;
            NavigateToPin();
        }

        private void ChangeStatusBarColor()
        {

        }

        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            // The page is popped on the main thread, which is the exit since the hardware back
            // button is consumed.
            MainThread.BeginInvokeOnMainThread(async () => await Navigation.PopAsync());
        }
    }
}
