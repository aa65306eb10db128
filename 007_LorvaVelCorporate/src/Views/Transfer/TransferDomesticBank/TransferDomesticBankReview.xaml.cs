/*
 * Review and submit step for a single domestic bank transfer. Shell navigation passes in the
 * confirmation detail and a ReviewDataModel, which are copied onto the view model once. Tapping
 * the button asks the web service which authorisation mechanisms apply, then either opens PIN
 * entry directly or shows the authorisation popup. Every path (fingerprint, face or biometric,
 * OTP, Digipass, PIN) ends in PerformCreation, which sends the view model's PaymentMap plus any
 * uploaded files. A successful response refreshes caches and opens a modal result summary; a
 * failed one calls the error callback stored on the view model.
 */
using CommunityToolkit.Maui.Alerts;
using CommunityToolkit.Maui.Core;

using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared.Models;
using LorvaVel.Shared;
using LorvaVel.Corporate.Common;
using System.Collections.ObjectModel;
using LorvaVel.Corporate.Models;
using Microsoft.Maui.Platform;
using LorvaVel.Corporate.ViewModel.Transfer.TransferDomestic;
using DraraRiaResx = LorvaVel.Shared.Resources.DraraRiaResx;


namespace LorvaVel.Corporate.Views.Transfer.TransferDomesticBank;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class TransferDomesticBankReview : ContentPage, IQueryAttributable
{
    internal bool _isInitialised;
    internal VMTransferDomesticReview _vm;
    /// <summary>
    /// Confirmation detail shown in ConfirmationPanel; first taken from the view model in
    /// InitializeUIElement, then replaced by the "62" query value when one is present.
    /// </summary>
    internal VMPaymentConfirmation? _detail;
    /// <summary>
    /// Page returned when PIN verification is pushed; the create-result handler reports errors on
    /// it instead of on this page, and each button tap resets it to null.
    /// </summary>
    internal ContentPage? _page;
    /// <summary>
    /// OTP identifier carried from OTP generation or the PIN page callback into the "1232" field of
    /// the create request, and handed back to the PIN page when it opens.
    /// </summary>
    internal string otpId = string.Empty;
    /// <summary>
    /// The view model keeps a back reference to this page through ContentPage and also serves as
    /// the binding context.
    /// </summary>
    public TransferDomesticBankReview(VMTransferDomesticReview vm)
    {
        InitializeComponent();
        _vm = vm;
        _vm.RemoveSafeAreaInset(this);
        _vm.ContentPage = this;
        BindingContext = _vm;
    }


    /// <summary>
    /// Runs on every navigation to the page, but the query is read only while the view model's
    /// IsLoadedFirstTime flag is false. Later arrivals leave the loaded data alone and only reset
    /// the status bar colour.
    /// </summary>
    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        if (!_vm.IsLoadedFirstTime)
        {
            // The approval choices are wired once, as the other reviews do; nothing else called this.
            InitializeUIElement();
            if (query != null && query.ContainsKey("62") && query["62"] is VMPaymentConfirmation)
            {
                _detail = query["62"] as VMPaymentConfirmation;
            }

            if (query.ContainsKey("63") && query["63"] is ReviewDataModel)
            {
                _vm.ReviewDataModel = query["63"] as ReviewDataModel;

            }

            // Copies review values onto view model properties. The amount is reformatted from the
            // unformatted value for the payment currency rather than taken as display text.
            if (_vm.ReviewDataModel != null)
            {
                _vm.ExchangeRate = _vm.ReviewDataModel.ExchangeRate.ToString();
                _vm.PaymentMap = _vm.ReviewDataModel.PaymentMap;
                _vm.Currency = _vm.ReviewDataModel.PaymentCurrency;
                _vm.SourceAccountNumber = _vm.ReviewDataModel.SourceAccountNumber;
                _vm.DestinationAccountNumber = _vm.ReviewDataModel.DestinationAccountNumber;
                _vm.Receiver = _vm.ReviewDataModel.Receiver;
                _vm.Notes = _vm.ReviewDataModel.Notes;
                _vm.Amount = AppUtility.ConvertAmountToCurrencySpecific(_vm.ReviewDataModel.UnformattedAmount, _vm.ReviewDataModel.PaymentCurrency, true, false, false);
                _vm.isShowRate = _vm.ReviewDataModel.IsShowRate;
                _vm.Fee = _vm.ReviewDataModel.TransferFeeAmount;
                _vm.IsFeeVisible = _vm.ReviewDataModel.IsTransferFeeVisible;
                _vm.isFromFavorite = _vm.ReviewDataModel.IsFromFavorite;
                _vm.HighPriorityCurr = _vm.ReviewDataModel.HighPriorityCurr;
                _vm.LowPriorityCurr = _vm.ReviewDataModel.LowPriorityCurr;
                // The factory builds a new MemoryStream over dimgBAr each time the image source is
                // read, so the view model must hold the bytes before the image loads.
                _vm.ScreenShot = ImageSource.FromStream(() => { return new MemoryStream(_vm.dimgBAr); });

            }
            _vm.IsLoadedFirstTime = true;

        }
        RestoreOriginalStatusBarColor();
    }

    /// <summary>
    /// Any failure, such as a missing "lipstick" entry in the Colors dictionary, is swallowed and
    /// the status bar keeps its current colour.
    /// </summary>
    private void RestoreOriginalStatusBarColor()
    {
        try
        {
            // Revert back to the original status bar color when the page appears again
            statusBar.StatusBarColor = (Color)AppUtility.MergedDictionaries["Colors"]["lipstick"];
            ;
        }
        catch
        {

        }
    }


    /// <summary>
    /// Each += adds one more subscription, so a second call would run every popup handler twice;
    /// the IsLoadedFirstTime check in ApplyQueryAttributes keeps this to a single call.
    /// </summary>
    public void InitializeUIElement()
    {
        authorisationMechanism.PerformFingerprintInvoke += PerformFingerpringAuthorization;
        authorisationMechanism.PerformDigipassInvoke += PerformDigiPassAuthorisation;
        authorisationMechanism.PerformPinInvoke += PerformPinAuthorisation;
        authorisationMechanism.PerformOTPInvoke += PerformOTPAuthorisation;
        authorisationMechanism.OnPopupDisappeared += AuthorisationMechanismPopup_OnPopupDisappeared;

        _detail = _vm.detail;

    }

    /// <summary>
    /// Returning true swallows the hardware back press; the page is left through
    /// TapGestureRecognizer_Tapped, which pops it.
    /// </summary>
    protected override bool OnBackButtonPressed()
    {
        return true;
    }

    /// <summary>
    /// Runs again when the page returns from PIN entry or the popup. It rebinds the detail to the
    /// panel and clears IsInputTransparent so the page accepts taps again.
    /// </summary>
    protected override void OnAppearing()
    {
        base.OnAppearing();
        if (BindingContext != null)
        {
            _vm = BindingContext as VMTransferDomesticReview;
        }

        ConfirmationPanel.DataSource = _detail;
        if (!_isInitialised)
        {
            _isInitialised = true;
        }

        ConfirmationPanel.IsVisible = true;
        _vm.IsInputTransparent = false;


    }

    protected override void OnDisappearing()
    {
        base.OnDisappearing();
    }

    /// <summary>
    /// PerformNavigation is the callback the PIN page calls with the entered code; the current
    /// otpId goes along with it.
    /// </summary>
    private void NavigateToPin()
    {
        _page = AppUtility.DrarariaUtilityImpl?.PushOpenPinVerification(PerformNavigation, 0x01, "", otpId);

    }

    /// <summary>
    /// Stores onError on the view model so a failed create response can call it later. A non-empty
    /// _otpId from the PIN page replaces the stored one; an empty one keeps it.
    /// </summary>
    private void PerformNavigation(string pinCode, string authenticationType, System.Action onError, string _otpId = "")
    {
        _vm.OnError = onError;

        if (!string.IsNullOrEmpty(_otpId))
        {
            otpId = _otpId;
        }

        PerformCreation(pinCode, authenticationType, onError);
    }

    /// <summary>
    /// Continues only when the debouncer, keyed by the button's Id, returns true. The page is then
    /// made input-transparent so no further taps land while the mechanism request runs.
    /// </summary>
    private void Button_Clicked(object sender, EventArgs e)
    {
        if (!EventDebouncer.ShouldBounce(((Button)sender).Id.ToString()))
        {
            return;
        }

        _page = null;

        _vm.IsInputTransparent = true;
        GetAuthorisationMechanism();
    }

    /// <summary>
    /// Builds a one-entry request. The values under "1171", "1216", "1070" and "1844" are read from
    /// PaymentMap keys "1036", "1077", "1035" and "1844" and cast to string.
    /// </summary>
    private async void GetAuthorisationMechanism()
    {
        AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);
        ObservableCollection<Dictionary<string, string>> loadData = [];
        BFDictionary<string, string> map = [];
        map.Add("1017", "62");
        map["1253"] = "DOMESTIC_PAYMENT_SINGLE";
        map["1171"] = (string)_vm.PaymentMap["1036"];
        map["1216"] = (string)_vm.PaymentMap["1077"];
        map["1070"] = (string)_vm.PaymentMap["1035"];
        map["1844"] = (string)_vm.PaymentMap["1844"];
        map["1061"] = string.Empty;
        map["1309"] = "N";
        loadData.Add(map);
        NativeMBGetAuthorisationMechanismResult(await AppUtility.WebServiceManager.NativeMBGetAuthorisationMechanismAsync(loadData));
    }
    /// <summary>
    /// Continues only when CheckForException returns true. The entry whose "1017" is "78" carries
    /// in "1237" a semicolon-separated list of mechanisms. For example, "PIN" alone opens PIN entry
    /// at once and skips the popup; "FP;PIN" with no mechanism already chosen preselects "1332"
    /// when a fingerprint hash is stored and "1827" when it is not.
    /// </summary>
    public void NativeMBGetAuthorisationMechanismResult(IList<BFDictionary<string, string>> rlist)
    {
        IList<BFDictionary<string, string>> parsedList = rlist;
        AppUtility.DrarariaUtilityImpl?.HideLoader();
        if (Utility.CheckForException(parsedList, this))
        {
            if (parsedList.Any(x => x["1017"].Equals("78")))
            {
                BFDictionary<string, string> authDB = parsedList.First(x => x["1017"].Equals("78"));
                string[] authenTypes = authDB["1237"].Split(';');
                if (authenTypes.Count() == 1 && authenTypes[0].Equals("PIN"))
                {
                    MainThread.BeginInvokeOnMainThread(async () =>
                    {
                        PerformPinAuthorisation("1827");
                    });

                    return;
                }

                var currentAuthMech = _vm.CurrentAuthorisationMechanism;
                var database = AppUtility.GetDatabaseAsync("NativeMBGetAuthorisationMechanismResult").Result;

                // Fingerprint is preselected only when the view model has no current mechanism,
                // "FP" is offered, and a fingerprint hash is stored under the lowercased logon
                // key.
                if (string.IsNullOrWhiteSpace(currentAuthMech) && authenTypes.Contains("FP") && !string.IsNullOrEmpty(database.CheckAndRetrieveAppProperty("FINGERPRINT_HASH_" + AppUtility.LogonKey.ToLower(), "NativeMBGetAuthorisationMechanismResult")))
                {
                    currentAuthMech = "1332";
                }
                else if (string.IsNullOrWhiteSpace(currentAuthMech) && authenTypes.Contains("PIN"))
                {
                    currentAuthMech = "1827";
                }


                // The screen is captured before the popup is configured so that the popup can show
                // it blurred behind itself.
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    AppUtility.DrarariaUtilityImpl?.HideLoader();
                    var data = await AppUtility.AppImpl?.CaptureScreenAsync();
                    authorisationMechanism.BGColor = (Color)AppUtility.MergedDictionaries["Colors"]["black-with-opacity"];
                    authorisationMechanism.ImgBAr = data;
                    authorisationMechanism.BlurImage = true;
                    authorisationMechanism.CurrentAuthorisationMechanism = currentAuthMech;
                    authorisationMechanism.StatusBarColor += ChangeStatusBarColor;
                    authorisationMechanism.AuthorisationBundle = authDB;

                    // If no OTP, biometric or token option is available and PIN is preselected,
                    // PIN opens straight away and the popup never becomes visible. When
                    // currentAuthMech is still null, the popup is shown.
                    if (!authorisationMechanism.IsOtpAvailable && !authorisationMechanism.IsBiometricAvailable && !authorisationMechanism.IsDigipassAvailable && "1827".Equals(currentAuthMech))
                    {
                        PerformPinAuthorisation("1827");
                    }
                    else
                    {
                        authorisationMechanism.IsVisible = true;
                    }


                });
            }
        }
        else
        {
            // When the exception check fails, input is re-enabled so the user can tap the button
            // again.
            _vm.IsInputTransparent = false;
        }
    }

    /// <summary>
    /// Needs a result entry whose "1017" is "50". The source account text must hold the number in
    /// parentheses: for "Savings (1234567890)" the brackets sit at 8 and 19, and Substring(9, 10)
    /// gives "1234567890".
    /// </summary>
    private async Task NavigateToTransfer(IList<BFDictionary<string, string>> result)
    {
        if (result.Any(x => x["1017"].Equals("50")))
        {
            BFDictionary<string, string> whDataBundle = result.Where(x => x["1017"].Equals("50")).First();
            string sourceAccount = _vm.SourceAccountNumber;
            int openBracketIndex = sourceAccount.IndexOf("(");
            int closeBracketIndex = sourceAccount.IndexOf(")");
            sourceAccount = sourceAccount.Substring(openBracketIndex + 1, (closeBracketIndex - openBracketIndex) - 1);

            BFDictionary<string, string> data = new()
            {
                { DraraRiaResx.label_from_acc, AppUtility.FormatAccountNumberForDisplay(sourceAccount) },
                { DraraRiaResx.label_to_acc_colon, _vm.Receiver + " (" + Convert.ToString(_vm.PaymentMap["1051"]) + ")" },
                { DraraRiaResx.label_trx_ID, string.IsNullOrWhiteSpace(whDataBundle["1060"])? whDataBundle["1439"]: whDataBundle["1060"] },
                { DraraRiaResx.label_type, DraraRiaResx.label_to_dom_bank },
                { DraraRiaResx.label_note_colon, _vm.Notes }
            };

            // Fee and rate rows appear only when their view model flags are set. The rate row
            // reads "1 <LowPriorityCurr> = <converted rate>".
            if (_vm.IsFeeVisible)
            {
                data.Add(DraraRiaResx.label_transfer_fee, AppUtility.ConvertAmountToCurrencySpecific(_vm.Fee, _vm.Currency, false, true, false));
            }

            if (_vm.isShowRate)
            {
                data.Add(DraraRiaResx.label_rate, string.Format("{0} {1} = {2}", 1, _vm.LowPriorityCurr, string.Format("{0:0,0}", AppUtility.ConvertExchangeRateToCurrencySpecific(_vm.ExchangeRate.ToString(), _vm.HighPriorityCurr))));
            }
            // Starts a balance refresh in the background without awaiting it; its result is not
            // used here.
            Task.Factory.StartNew(async () =>
            {
                AppUtility.WebServiceManager.NativeMBGetAccountWithBalanceAsync();
            });
            // The summary dictionary goes under "67" and the "1726" date is converted from
            // yyyy-MM-dd to dd MMM yyyy. "Processed" shows the completed label and sets "80" true,
            // "Waiting For Checker" shows the reviewer label, and any other status is shown as
            // received.
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                byte[] imgBAr = await AppUtility.AppImpl?.CaptureScreenAsync();
                Dictionary<string, object> query = new() { { "67", data }, { "70", DraraRiaResx.label_transfer}, { "71", AppUtility.ConvertDateFromOneFormatIntoOther(whDataBundle["1726"], "yyyy-MM-dd", "dd MMM yyyy") }, { "72", AppUtility.ConvertAmountToCurrencySpecific(whDataBundle["1036"], _vm.Currency, false, true, false) }, { "73", whDataBundle["1473"].Equals("Processed")? DraraRiaResx.label_completed : whDataBundle["1473"].Equals("Waiting For Checker")? DraraRiaResx.cb_inst_status_waitingforReviewer: whDataBundle["1473"] }, { "74", "bredtransfer" }, { "77", (Color)AppUtility.MergedDictionaries["Colors"]["black-with-opacity"] }, { "78", imgBAr }, { "79", true }, { "81", true }, { "80", whDataBundle["1473"].Equals("Processed") }, { "82", !_vm.isFromFavorite }, { "83", true }, { "84", false } };

                AppUtility.DrarariaUtilityImpl?.NavigateToAsync("DraraRiaModalPopup", query);
            });
        }
        else
        {
            // Reached when the response has no "50" entry: the user sees a generic alert and the
            // loader is hidden.
            await AppUtility.DrarariaUtilityImpl?.ShowDrarariaAlert("Information", "Some issue occured in Processing this request.");
            AppUtility.DrarariaUtilityImpl?.HideLoader();

        }

    }

    /// <summary>
    /// Writes authentication fields into PaymentMap before sending it. The fingerprint path passes
    /// null, so "1084" and "1626" then hold null. "1626" and "1625" are removed before their Add
    /// calls, so a retry that reuses the map finds neither key already present.
    /// </summary>
    public async void PerformCreation(string pinCode, string authenticationType, Action onError)
    {
        AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);
        ObservableCollection<Dictionary<string, string>> loadData = [];
        var map = _vm.PaymentMap;
        map["1496"] = AppUtility.UserFingerprintHashKey;
        map["1253"] = "DOMESTIC_PAYMENT_SINGLE";
        map["1654"] = AppUtility.UserFaceIdHashKey;
        map["1653"] = AppUtility.UserBiometricHashKey;
        map["1233"] = _vm.SelectedAuthenticationType;
        map.Remove("1626");
        map["1232"] = otpId;
        map["1084"] = pinCode;
        map.Remove("1625");
        map.Add("1626", pinCode);
        map.Add("1625", String.Empty);
        loadData.Add(map);

        // Each uploaded file becomes an extra entry after the payment map in the same request
        // list.
        if (_vm.UploadedFileList != null && _vm.UploadedFileList.Count > 0)
        {
            foreach (BFDictionary<string, string> uploadFile in _vm.UploadedFileList)
            {
                loadData.Add(uploadFile);
            }
        }

        var result = await AppUtility.WebServiceManager.NativeMBPerformDomesticPaymentForCreateAsync(loadData);
        NativeMBPerformDomesticPaymentForCreateResult(result);

    }

    /// <summary>
    /// Errors are reported on the PIN page when one was opened, otherwise on this page. On success
    /// the customer cache is updated in the background and navigation to the result runs without
    /// being awaited. On failure the loader is hidden and the stored OnError callback runs, letting
    /// the PIN page react.
    /// </summary>
    public void NativeMBPerformDomesticPaymentForCreateResult(IList<BFDictionary<string, string>> rlist)
    {
        var parsedResponse = rlist;
        if (Utility.CheckForException(parsedResponse, _page != null ? _page : this))
        {
            Task.Factory.StartNew(() =>
            {
                Utility.UpdateCustomerRelatedLocalCacheForService(parsedResponse, "DOMESTIC_PAYMENT_SINGLE");
            });
            NavigateToTransfer(parsedResponse);
        }
        else
        {
            AppUtility.DrarariaUtilityImpl?.HideLoader();
            if (_vm.OnError != null)
            {
                _vm.OnError();
            }
        }

    }

    /// <summary>
    /// Tapping outside the popup dismisses it and gives input back to the page.
    /// </summary>
    private void OuterTapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        authorisationMechanism.IsVisible = false;
        _vm.IsInputTransparent = false;
    }

    /// <summary>
    /// Picks the stored hash key for the chosen code: "1651" face, "1332" fingerprint, "1652"
    /// biometric; any other code leaves it empty. Only when the view model's check succeeds is the
    /// popup hidden and the payment submitted without a PIN.
    /// </summary>
    private async void PerformFingerpringAuthorization(string authorizationMechanism)
    {
        string userFingerPrintHashKey = string.Empty;
        _vm.SelectedAuthenticationType = !string.IsNullOrWhiteSpace(authorizationMechanism) ? authorizationMechanism : string.Empty;

        switch (authorizationMechanism)
        {
            case "1651": //FaceId
                userFingerPrintHashKey = AppUtility.UserFaceIdHashKey;
                break;
            case "1332"://Fingerprint
                userFingerPrintHashKey = AppUtility.UserFingerprintHashKey;
                break;
            case "1652": //Biometric
                userFingerPrintHashKey = AppUtility.UserBiometricHashKey;
                break;
        }

        var result = await _vm.PerformFingerprintAuthentication(authorizationMechanism, userFingerPrintHashKey);

        if (result)
        {
            authorisationMechanism.IsVisible = false;

            AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);
            PerformCreation(null, null, null);
        }
    }

    private void AuthorisationMechanismPopup_OnPopupDisappeared()
    {
        _vm.IsInputTransparent = false;
    }

    private void PerformOTPAuthorisation(string authorizationMechanism)
    {
        // Records the chosen mechanism before requesting an OTP; the code is then sent as "1233"
        // in the create request.
        _vm.SelectedAuthenticationType = !string.IsNullOrWhiteSpace(authorizationMechanism) ? authorizationMechanism : string.Empty;

        GenerateOTP();
    }

    /// <summary>
    /// After the OTP request, the result handler opens PIN entry so the user can type the code that
    /// was sent.
    /// </summary>
    private async void GenerateOTP()
    {
        AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);
        ObservableCollection<Dictionary<string, string>> loadData = [];
        BFDictionary<string, string> map = [];
        map.Add("1017", "62");
        map["1253"] = "INTER_ACCOUNT_TRANSFER";
        loadData.Add(map);
        NativeMBGenerateOTPResult(await AppUtility.WebServiceManager.NativeMBGenerateOTPAsync(loadData));
    }
    /// <summary>
    /// Takes the OTP id from the "1232" field of the entry whose "1017" is "166". Without such an
    /// entry the previous otpId is kept, and PIN entry still opens whenever the exception check
    /// passes.
    /// </summary>
    public void NativeMBGenerateOTPResult(IList<BFDictionary<string, string>> rlist)
    {
        IList<BFDictionary<string, string>> parsedList = rlist;
        AppUtility.DrarariaUtilityImpl?.HideLoader();
        if (Utility.CheckForException(parsedList, this))
        {
            if (parsedList.Any(x => x["1017"].Equals("166")))
            {
                otpId = parsedList.FirstOrDefault(x => x["1017"].Equals("166"))["1232"];
            }
            NavigateToPin();
        }
    }

    /// <summary>
    /// Digipass and PIN differ only in the mechanism code they record; both open the same PIN entry
    /// page.
    /// </summary>
    private void PerformDigiPassAuthorisation(string authorizationMechanism)
    {
        _vm.SelectedAuthenticationType = !string.IsNullOrWhiteSpace(authorizationMechanism) ? authorizationMechanism : string.Empty;
        NavigateToPin();
    }

    private void PerformPinAuthorisation(string authorizationMechanism)
    {
        _vm.SelectedAuthenticationType = !string.IsNullOrWhiteSpace(authorizationMechanism) ? authorizationMechanism : string.Empty;
        NavigateToPin();
    }

    private void ChangeStatusBarColor()
    {
    }
    /// <summary>
    /// Pops the page on the main thread; this is the way back because the hardware back button is
    /// consumed.
    /// </summary>
    private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        MainThread.BeginInvokeOnMainThread(async () =>
        {
            await Navigation.PopAsync();
        });
    }
}
