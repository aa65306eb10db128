/*
 * Shows the review screen for a transfer between the customer's own accounts, then authorises and
 * submits it. Query parameters seed the view model once, and the confirm button sends a first
 * create request at step "1". A response record tagged "78" moves to step "2" and opens the
 * authorisation popup or the PIN page, whose callback sends the request again with the PIN. When
 * OTP is the only listed mechanism, an OTP is generated before the PIN page opens. A record tagged
 * "50" opens a modal result popup after a background cache update, and one tagged "43" shows an
 * alert.
 */
namespace LorvaVel.Corporate.Views.Transfer.BetweenYourAccount;

using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.ViewModel.Transfer;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class BetweenYourAccountsReview : ContentPage, IQueryAttributable
{
    internal bool _isInitialised;
    internal BetweenYourAccountReviewViewModel _vm;
    /// <summary>
    /// Confirmation data taken from query key "62"; OnAppearing hands it to ConfirmationPanel each
    /// time the page appears.
    /// </summary>
    internal VMPaymentConfirmation _detail;
    /// <summary>
    /// PIN verification page returned by NavigateToPin. When it is set, errors from the create
    /// request are reported on it instead of on this page; Button_Clicked clears it so a fresh
    /// attempt reports here.
    /// </summary>
    internal ContentPage _page;

    public BetweenYourAccountsReview(BetweenYourAccountReviewViewModel vm)
    {
        InitializeComponent();
        _vm = vm;

        _vm.RemoveSafeAreaInset(this);
        _vm.RemoveSafeAreaInset(this);

        // Gives the view model a reference back to this page before it becomes the binding
        // context.
        _vm.ContentPage = this;

        BindingContext = _vm;
    }

    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        // IsLoadedFirstTime only becomes true in OnNavigatedTo, so later calls skip both the
        // copying and the handler subscriptions in InitializeUIElement, which would otherwise be
        // attached again.
        if (!_vm.IsLoadedFirstTime)
        {
            if (query != null)
            {
                // Each key is read only when present and of the expected type, so a missing or
                // mistyped entry leaves the earlier value in place.
                if (query.ContainsKey("62") && query["62"] is VMPaymentConfirmation)
                {
                    _detail = query["62"] as VMPaymentConfirmation;
                }
                if (query.ContainsKey("63") && query["63"] is ReviewDataModel)
                {
                    _vm.ReviewDataModel = query["63"] as ReviewDataModel;
                }
                // Copies every review value into the view model's own properties, which the
                // bindings and later requests read; PaymentMap is cast to Dictionary, so any other
                // map type throws here.
                if (_vm.ReviewDataModel != null)
                {
                    _vm.ExchangeRate = _vm.ReviewDataModel.ExchangeRate;
                    _vm.PaymentMap = (Dictionary<string, string>)_vm.ReviewDataModel.PaymentMap;
                    _vm.Currency = _vm.ReviewDataModel.Currency;
                    _vm.ToAccountNumber = _vm.ReviewDataModel.ToAccountNumber;
                    _vm.SourceAccountNumber = _vm.ReviewDataModel.SourceAccountNumber;
                    _vm.Type = _vm.ReviewDataModel.Type;
                    _vm.DisplayAmount = _vm.ReviewDataModel.DisplayAmount;
                    _vm.DisplayRate = _vm.ReviewDataModel.DisplayRate;
                    _vm.Note = _vm.ReviewDataModel.Notes;
                    _vm.Amount = _vm.ReviewDataModel.Amount;
                    _vm.isShowRate = _vm.ReviewDataModel.IsShowRate;
                    _vm.Fee = _vm.ReviewDataModel.Fee;
                    _vm.IsFeeVisible = _vm.ReviewDataModel.IsFeeVisible;
                    _vm.HighPriorityCurr = _vm.ReviewDataModel.HighPriorityCurr;
                    _vm.LowPriorityCurr = _vm.ReviewDataModel.LowPriorityCurr;
                    _vm.ScreenShot = _vm.ReviewDataModel.ScreenShot;
                }
            }
            InitializeUIElement();
        }
        // fix for restoring original color
        RestoreOriginalStatusBarColor();
    }

    protected override void OnNavigatedTo(NavigatedToEventArgs args)
    {
        base.OnNavigatedTo(args);

        if (!_vm.IsLoadedFirstTime)
        {
            _vm.IsLoadedFirstTime = true;
            // Hides the loader that was presumably left showing by the screen that navigated here;
            // this happens only on the first arrival.
            AppUtility.BankflexUtilityImpl.HideLoader();
        }
    }

    private void RestoreOriginalStatusBarColor()
    {
        try
        {
            // The colour lookup sits inside an empty catch, so a missing dictionary or key leaves
            // the status bar colour unchanged instead of throwing.
            statusBar.StatusBarColor = (Color)AppUtility.MergedDictionaries["Colors"]["lipstick"];
        }
        catch
        {
        }
    }

    /// <summary>
    /// Connects each button in the authorisation popup to its handler, plus the popup's close
    /// event, which re-enables input.
    /// </summary>
    public void InitializeUIElement()
    {
        authorisationMechanism.PerformFingerprintInvoke += PerformFingerpringAuthorization;
        authorisationMechanism.PerformDigipassInvoke += PerformDigiPassAuthorisation;
        authorisationMechanism.PerformPinInvoke += PerformPinAuthorisation;
        authorisationMechanism.PerformOTPInvoke += PerformOTPAuthorisation;
        authorisationMechanism.OnPopupDisappeared += AuthorisationMechanismPopup_OnPopupDisappeared;
    }

    /// <summary>
    /// Returning true consumes the hardware back press; OuterTapGestureRecognizer_Tapped pops the
    /// page instead.
    /// </summary>
    protected override bool OnBackButtonPressed()
    {
        // to disable hardware navigation
        return true;
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();

        if (BindingContext != null)
        {
            _vm = BindingContext as BetweenYourAccountReviewViewModel;
        }

        ConfirmationPanel.DataSource = _detail;

        if (!_isInitialised)
        {
            _isInitialised = true;
        }

        ConfirmationPanel.IsVisible = true;

        if(_vm is not null)
        {
            // The red box is shown when either the exchange rate or the fee is visible, and hidden
            // only when both are off.
            redBox.IsVisible = (_vm.isShowRate || _vm.IsFeeVisible);
        }

        // Clears input transparency so the page accepts taps again after it reappears, for example
        // on return from the PIN page.
        _vm.IsInputTransparent = false;
    }

    private void Button_Clicked(object sender, EventArgs e)
    {
        // The handler continues only when ShouldBounce returns true for this button's Id;
        // otherwise the tap is ignored.
        if (!EventDebouncer.ShouldBounce(((Button)sender).Id.ToString()))
        {
            return;
        }

        // Makes the page ignore input while the request runs; the popup-closed handler and
        // ProcessCreateAuthResult turn it back on.
        _vm.IsInputTransparent = true;
        _page = null;
        GetAuthorisationMechanism();
    }

    private void GetAuthorisationMechanism()
    {
        // Step "1" is the first create request, sent with no PIN or mechanism; the result handler
        // sets step "2" once the server asks for authorisation.
        _vm.CreateStep = "1";
        PerformCreation(null, null, null);
    }

    private void NavigateToPin()
    {
        // Pushes the PIN page with PerformPinAuthorisation as its callback and the current OTP id,
        // then keeps the page for error reporting.
        _page = AppUtility.BankflexUtilityImpl?.PushOpenPinVerification(PerformPinAuthorisation, (byte)1, "", _vm.OTPId);
    }

    private void PerformPinAuthorisation(string pinCode, string authenticationType, Action onError, string otpid = "")
    {
        AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
        // Stores the PIN page's error callback; NativeMBPerformInterAccountTransferForCreateResult
        // calls it when the create request fails.
        _vm.OnError = onError;
        // A non-empty OTP id from the PIN page replaces the stored one, and an empty one keeps it.
        if (!string.IsNullOrEmpty(otpid))
        {
            _vm.OTPId = otpid;
        }
        PerformCreation(pinCode, authenticationType, onError);
    }

    private async void PerformFingerpringAuthorization(string authorizationMechanism)
    {
        string fingerprintHashKey = string.Empty;
        _vm.SelectedAuthenticationType = !string.IsNullOrWhiteSpace(authorizationMechanism) ? authorizationMechanism : string.Empty;
        // Each recognised mechanism code picks its matching stored hash key. Any other code leaves
        // the key empty and is still passed to the view model's check.
        switch (authorizationMechanism)
        {
            case "1651":
                fingerprintHashKey = AppUtility.UserFaceIdHashKey;
                break;

            case "1332":
                fingerprintHashKey = AppUtility.UserFingerprintHashKey;
                break;

            case "1652":
                fingerprintHashKey = AppUtility.UserBiometricHashKey;
                break;
        }

        // On success the popup closes and the request is sent again with no PIN. PerformCreation
        // still sends the stored hash keys and SelectedAuthenticationType in the payment map.
        if (await _vm.PerformFingerprintAuthentication(authorizationMechanism, fingerprintHashKey))
        {
            authorisationMechanism.IsVisible = false;
            AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
            PerformCreation(null, null, null);
        }
    }

    private void PerformPinAuthorisation()
    {
    }

    private void AuthorisationMechanismPopup_OnPopupDisappeared()
    {
        // Enable Button
        _vm.IsInputTransparent = false;
    }

    private void PerformDigiPassAuthorisation(string authorizationMechanism)
    {
        _vm.SelectedAuthenticationType = !string.IsNullOrWhiteSpace(authorizationMechanism) ? authorizationMechanism : string.Empty;
        NavigateToPin();
    }

    private void PerformOTPAuthorisation(string authorizationMechanism)
    {
        _vm.SelectedAuthenticationType = !string.IsNullOrWhiteSpace(authorizationMechanism) ? authorizationMechanism : string.Empty;

        GenerateOTP();
    }

    private async void GenerateOTP()
    {
        AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
        var generateOTPRequestDictionaryList = new ObservableCollection<Dictionary<string, string>>();
        var generateOTPRquestDictionaryParam = new BFDictionary<string, string>();

        // Builds a one-record request that names the INTER_ACCOUNT_TRANSFER service, so the OTP is
        // generated for this transfer type.
        generateOTPRquestDictionaryParam.Add("1017", "62");
        generateOTPRquestDictionaryParam["1253"] = "INTER_ACCOUNT_TRANSFER";
        generateOTPRequestDictionaryList.Add(generateOTPRquestDictionaryParam);

        NativeMBGenerateOTPResult(await AppUtility.WebServiceManager.NativeMBGenerateOTPAsync(generateOTPRequestDictionaryList));
    }

    public void NativeMBGenerateOTPResult(IList<BFDictionary<string, string>> rlist)
    {
        var parsedResponse = rlist;
        AppUtility.BankflexUtilityImpl?.HideLoader();

        // Check for any exceptions
        if (Common.Utility.CheckForException(parsedResponse, this))
        {
            // The OTP id is read from the first record tagged "166". When there is none, the PIN
            // page still opens with the OTP id already stored.
            if (parsedResponse.Any(x => x["1017"].Equals("166")))
            {
                _vm.OTPId = parsedResponse.FirstOrDefault(x => x["1017"].Equals("166"))["1232"];
            }
            NavigateToPin();
        }
    }

    private void PerformPinAuthorisation(string authorizationMechanism)
    {
        _vm.SelectedAuthenticationType = !string.IsNullOrWhiteSpace(authorizationMechanism) ? authorizationMechanism : string.Empty;
        NavigateToPin();
    }

    public async void PerformCreation(string pinCode, string authenticationType, Action onError)
    {
        // The request holds two records: an inquiry record with values taken from PaymentMap, then
        // the payment map itself carrying the authorisation fields.
        var requestParameters = new ObservableCollection<Dictionary<string, string>>();

        AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
        var inquiryBundle = new BFDictionary<string, string>();

        inquiryBundle.Add("1017", "166");
        inquiryBundle["1253"] = "INTER_ACCOUNT_TRANSFER";
        inquiryBundle["1171"] = _vm.PaymentMap["1036"];
        inquiryBundle["1216"] = _vm.PaymentMap["1216"];
        inquiryBundle["1070"] = _vm.PaymentMap["1070"];
        inquiryBundle["1061"] = string.Empty;
        // The inquiry record sends "1061" as empty and "1309" as "N" on every call; only the
        // values taken from PaymentMap vary.
        inquiryBundle["1309"] = "N";
        requestParameters.Add(inquiryBundle);

        var paymentMap = new Dictionary<string, string>();
        paymentMap = _vm.PaymentMap;
        paymentMap["1496"] =
           AppUtility.UserFingerprintHashKey;
        paymentMap["1654"] =
           AppUtility.UserFaceIdHashKey;
        paymentMap["1653"] =
          AppUtility.UserBiometricHashKey;
        paymentMap["1233"] = _vm.SelectedAuthenticationType;
        paymentMap.Remove("1626");
        paymentMap.Remove("1625");
        // The PIN goes into both "1626" and "1084". It is null on the first step and on biometric
        // retries, so those calls carry no PIN.
        paymentMap["1626"] = pinCode;
        paymentMap["1232"] = _vm.OTPId;
        paymentMap["1084"] = pinCode;
        paymentMap["1625"] = string.Empty;
        // CreateStep tells the server which pass this is: "1" from the button, "2" after an
        // authorisation prompt.
        paymentMap["2522"] = _vm.CreateStep;
        requestParameters.Add(paymentMap);


        NativeMBPerformInterAccountTransferForCreateResult(await AppUtility.WebServiceManager.NativeMBPerformInterAccountTransferForCreateAsync(requestParameters));

    }

    public void NativeMBPerformInterAccountTransferForCreateResult(IList<BFDictionary<string, string>> rlist)
    {
        var parsedResponse = rlist;

        // CheckForException shows any error on the PIN page when one is open, otherwise on this
        // page. Its result decides between continuing and calling the stored error callback.
        bool status = Common.Utility.CheckForException(
            parsedResponse,
            _page != null ? _page : this);

        AppUtility.BankflexUtilityImpl?.HideLoader();

        if (status)
        {
            // A "78" record means authorisation is still required; without one, the transfer is
            // treated as created.
            if (parsedResponse.Any(x => x["1017"].Equals("78")))
            {
                _vm.CreateStep = "2";
                ProcessCreateAuthResult(parsedResponse);

            }
            else
            {
                // The cache update runs on a background task and is not awaited; navigation to the
                // result starts on the main thread at once.
                Task.Factory.StartNew(() =>
                {
                    Common.Utility.UpdateCustomerRelatedLocalCacheForService(parsedResponse,
                        "INTER_ACCOUNT_TRANSFER");
                });

                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    await NavigateToTransfer(parsedResponse);
                });
            }

        }
        else
        {
            // Lets the PIN page react to the failure through the callback it supplied. Failures
            // before any PIN entry have no callback here, since OnError is set only in
            // PerformPinAuthorisation.
            if (_vm.OnError != null)
            {
                _vm.OnError();
            }
        }
    }

    private void ProcessCreateAuthResult(IList<BFDictionary<string, string>> parsedResponse)
    {
        if (parsedResponse.Any(x => x["1017"].Equals("78")))
        {
            var authDB = parsedResponse.First(x => x["1017"].Equals("78"));

            // "1237" holds the allowed mechanisms separated by ';'. For example "OTP" yields one
            // entry and goes straight to the OTP flow, while "FP;PIN" continues below.
            var threatList = authDB["1237"].Split(';');

            var countValue = threatList.Count();
            if (countValue == 1 && threatList[0].Equals("OTP"))
            {
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    PerformOTPAuthorisation("1230");
                });
                return;
            }
            var appDB =
            AppUtility.GetDatabaseAsync("ProcessCreateAuthResult").Result; // get db reference
            var currentAuthMech = _vm.CurrentAuthorisationMechanism;
            // With no mechanism chosen, fingerprint wins only when FP is allowed and a fingerprint
            // hash is stored for this logon key. For "FP;PIN" without a stored hash, the first
            // test fails and PIN ("1827") is chosen. An existing choice is never overridden.
            if (string.IsNullOrWhiteSpace(currentAuthMech) && threatList.Contains("FP") && !string.IsNullOrEmpty(
                appDB.CheckAndRetrieveAppProperty(
                    "FINGERPRINT_HASH_" + AppUtility.LogonKey.ToLower(), "ProcessCreateAuthResult")))
            {
                currentAuthMech = "1332";
            }
            else if (string.IsNullOrWhiteSpace(currentAuthMech) && threatList.Contains("PIN"))
            {
                currentAuthMech = "1827";
            }

            MainThread.BeginInvokeOnMainThread(async () =>
            {
                AppUtility.BankflexUtilityImpl?.HideLoader();
                // The screen is captured before the popup opens so that the popup can show it as a
                // blurred backdrop behind the semi-transparent black.
                byte[] imgBytes = await AppUtility.AppImpl?.CaptureScreenAsync(true);
                authorisationMechanism.BGColor = (Color)AppUtility.MergedDictionaries["Colors"]["black-with-opacity"];
                authorisationMechanism.ImgBAr = imgBytes;
                authorisationMechanism.BlurImage = true;
                authorisationMechanism.CurrentAuthorisationMechanism = currentAuthMech;
                authorisationMechanism.StatusBarColor += ChangeStatusBarColor;
                // The popup receives the "78" record, from which it presumably derives the
                // availability flags tested next.
                authorisationMechanism.AuthorisationBundle = authDB;

                // The popup is skipped only when PIN is the sole choice. If currentAuthMech is
                // null here, the popup is shown.
                if (!authorisationMechanism.IsOtpAvailable
                     && !authorisationMechanism.IsBiometricAvailable
                     && !authorisationMechanism.IsDigipassAvailable
                     && "1827".Equals(currentAuthMech))
                {
                    PerformPinAuthorisation("1827");
                }
                else
                {
                    authorisationMechanism.IsVisible = true;
                }

            });
        }
        else
        {
            // Enable Button
            _vm.IsInputTransparent = false;
        }
    }

    private async Task NavigateToTransfer(IList<BFDictionary<string, string>> result)
    {
        // The "50" record carries the created transfer's details; everything shown in the result
        // popup comes from it, from PaymentMap or from view model fields.
        if (result.Any(x => x["1017"].Equals("50")))
        {
            var whDataBundle =
                result.Where(x => x["1017"].Equals("50")).First();
            var data = new BFDictionary<string, string>();

            data.Add(BankFlexResx.label_from_acc, AppUtility.FormatAccountNumberForDisplay(whDataBundle["1078"]));
            data.Add(BankFlexResx.label_to_acc_colon, AppUtility.FormatAccountNumberForDisplay(_vm.ToAccountNumber));
            data.Add(BankFlexResx.label_trx_ID, whDataBundle[$"1439"]);

            // The reference ID and internal remark rows are added only when the server returns
            // values, so the popup leaves out empty rows.
            if (!string.IsNullOrWhiteSpace(whDataBundle[$"1060"]))
            {
                data.Add(BankFlexResx.label_Reference_ID, whDataBundle["1060"]);
            }

            data[BankFlexResx.label_type] = AppUtility.GetInstructionTypeText(whDataBundle[$"1444"], _vm.PaymentMap["1063"].Equals("Recurring"));
            data.Add(BankFlexResx.label_Purpose_of_transfer, whDataBundle["1067"]);
            if (!string.IsNullOrEmpty(whDataBundle[$"2305"]))
            {
                data.Add(BankFlexResx.label_internal_remark, whDataBundle[$"2305"]);
            }

            // Recurring transfers add the schedule rows. The end date is shown only when "1934"
            // exists and "1337" is not "0", and both dates are formatted as "dd MMM yyyy" in the
            // resource culture.
            if (_vm.PaymentMap["1063"].Equals("Recurring"))
            {
                data[BankFlexResx.lbl_whenToTransfers] = BankFlexResx.Transfer_Later_Text;
                data[BankFlexResx.cb_Transfers_frequency_withootcolon] = _vm.PaymentMap["1328"];
                data[BankFlexResx.label_start_dt] = Convert.ToDateTime(_vm.PaymentMap["2382"]).ToString("dd MMM yyyy", BankFlexResx.Culture);
                if (_vm.PaymentMap.ContainsKey("1934") && !"0".Equals(_vm.PaymentMap["1337"]))
                {
                    data[BankFlexResx.label_end_date] = Convert.ToDateTime(_vm.PaymentMap["1934"]).ToString("dd MMM yyyy", BankFlexResx.Culture);
                }
            }

            if (_vm.isShowRate)
            {
                data.Add(BankFlexResx.label_rate, _vm.DisplayRate);
            }

            data.Add(BankFlexResx.label_reason, !string.IsNullOrWhiteSpace(whDataBundle[$"1062"]) ? whDataBundle["1062"] : string.Empty);
            // Starts a fetch of account balances without waiting for it, so the result popup does
            // not wait for that call.
            System.Threading.Tasks.Task.Factory.StartNew(async () =>
            {
                return AppUtility.WebServiceManager.NativeMBGetAccountWithBalanceAsync();
            });

            byte[] imgBytes = await AppUtility.AppImpl?.CaptureScreenAsync(true);

            // The popup parameters: "73" maps "Processed" to the completed label and "Waiting For
            // Checker" to the waiting-for-reviewer label, and passes any other status through as
            // text. "71" converts the date from "yyyy-MM-dd".
            var parameters = new Dictionary<string, object>
           {
               {"67", data },
               {"70", BankFlexResx.label_transfer },
               {"71", AppUtility.ConvertDateFromOneFormatIntoOther(whDataBundle["1726"], "yyyy-MM-dd", "dd MMM yyyy") },
               {"72", AppUtility.ConvertAmountToCurrencySpecific(whDataBundle["1036"], _vm.PaymentMap["1216"]) },
               {"73", whDataBundle["1473"].Equals("Processed") ? BankFlexResx.label_completed : whDataBundle["1473"].Equals("Waiting For Checker") ? BankFlexResx.cb_inst_status_waitingforReviewer : whDataBundle["1473"] },
               {"74", "ownaccounttransfer" },
               {"34", whDataBundle},
               {"33", "INTER_ACCOUNT_TRANSFER" }, // the favourite's service type (the result's star)
               {"77" , (Color)AppUtility.MergedDictionaries["Colors"]["black-with-opacity"] }, // Background color
               {"78" , imgBytes },
               {"79" , true}, // IsShow
               {"81" , true }, // IsStarImage: the star that saves the transfer as a favourite
               {"82" , true }, // IsCopy
               {"83" , true }, // IsCancel
               {"84" , false }, // IsCheckBillReceipt
            };

            AppUtility.BankflexUtilityImpl?.NavigateToAsync("BankFlexModalPopup", parameters);

        }
        else if (result.Any(x => x["1017"].Equals("43")))
        {

            // A "43" record carries a message in "1019", shown in an alert whose action refreshes
            // the authorisation list.
            var response = result.Where(x => x["1017"].Equals("43"));

            Action<Request> _action = RefreshAuthList;
            await AppUtility.BankflexUtilityImpl?.ShowBankflexAlert(
            AppUtility.GetResouceValueForChannel("bankflex"), response.First()["1019"], BankFlexResx.btnOk, null, _action, true, true, null, "INTER_ACCOUNT_TRANSFER");
        }

        // Runs after either branch, and also when neither record is present, so the loader never
        // stays on screen after this method.
        AppUtility.BankflexUtilityImpl?.HideLoader();
    }

    public void RefreshAuthList(Request r)
    {
        // Requests a fresh authorisation list with no filters; the alert's action calls this and
        // ignores the Request argument.
        AppUtility.ServiceImpl?.RetreiveAuthorizationList(null, null);
    }

    private void OuterTapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        // Popping runs on the main thread because navigation must happen on the UI thread.
        MainThread.BeginInvokeOnMainThread(async () => await Navigation.PopAsync());
    }

    private void ChangeStatusBarColor()
    {
    }
}
