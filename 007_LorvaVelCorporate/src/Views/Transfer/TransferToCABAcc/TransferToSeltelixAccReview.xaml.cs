/*
 * Backs the review page of a same-bank transfer and submits it through a multi-step authorisation
 * flow. On first arrival, the query hands over the confirmation details and a review model, which
 * are copied into the view model. Tapping the confirm button sends a create request at step "1". A
 * response carrying a "1017" = "78" bundle moves to step "2" and opens the authorisation popup (or
 * goes straight to PIN or OTP). The chosen mechanism then resends the request with a PIN, OTP id
 * or biometric keys. A final response without that bundle builds a receipt and opens it in a modal
 * popup. Every outcome goes through HandlePerformTransferToSameBankPaymentResponse.
 */
using LorvaVel.Shared.Models;
using LorvaVel.Corporate.Common;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.Renderer;
using LorvaVel.Corporate.ViewModel.TransferToCABAcc;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.ApplicationModel;
using LorvaVel.Shared;
using LorvaVel.Shared.Resources;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared.Data;
using CommunityToolkit.Maui.Core;

namespace LorvaVel.Corporate.Views.Transfer.TransferToCABAcc;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class Review : ContentPage, IQueryAttributable
{
    /// <summary>
    /// Set to true on the first OnAppearing; nothing in this page reads it.
    /// </summary>
    internal bool _isInitialised = false;
    /// <summary>
    /// Injected view model; it is also the binding context and carries flow state (CreateStep,
    /// SelectedAuthenticationType, OnError) between calls.
    /// </summary>
    internal TransferToCABAccReviewViewModel _vm;
    /// <summary>
    /// Confirmation details from the query, shown in ConfirmationPanel each time the page appears.
    /// </summary>
    internal VMPaymentConfirmation _detail;

    public Review(TransferToCABAccReviewViewModel vm)
    {
        InitializeComponent();
        _vm = vm;
        // The view model is given this page so it can remove the safe-area inset before the
        // binding context is set.
        _vm.RemoveSafeAreaInset(this);
        BindingContext = _vm;
    }

    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        // IsLoadedFirstTime lives on the view model, so the copy and the handler subscriptions run
        // once per view model, even if the page is navigated to again.
        if (_vm.IsLoadedFirstTime == false)
        {
            if (query != null)
            {
                // Keys "62" and "63" are read only when present and of the expected type;
                // otherwise any model already on the view model is kept.
                if (query.ContainsKey("62") && query["62"] is VMPaymentConfirmation)
                {
                    _vm.PaymentConfirmationModel = query["62"] as VMPaymentConfirmation;
                }

                if (query.ContainsKey("63") && query["63"] is ReviewDataModel)
                {
                    _vm.ReviewDataModel = query["63"] as ReviewDataModel;
                }
            }

            // This and the copies below need ReviewDataModel to be set, either by this query or
            // earlier.
            _vm.ExchangeRate = AppUtility.TryCastToDouble(_vm.ReviewDataModel.ExchangeRate);

            _vm.SourceAccountNumber = _vm.ReviewDataModel.SourceAccountNumber;
            _vm.DestinationAccountNumber = _vm.ReviewDataModel.DestinationAccountNumber;
            _vm.Note = _vm.ReviewDataModel.Note;
            _vm.Amount = _vm.ReviewDataModel.Amount;
            _vm.ReceiverName = _vm.ReviewDataModel.ReceiverName;
            _vm.SourceAccountCurrency = _vm.ReviewDataModel.SourceAccountCurrency;
            _vm.TransferCurrency = _vm.ReviewDataModel.TransferCurrency;
            _vm.Fee = _vm.ReviewDataModel.Fee;
            _vm.isShowRate = _vm.ReviewDataModel.IsShowRate;
            _vm.DisplayRate = _vm.ReviewDataModel.DisplayRate;
            _vm.IsTransferFeeVisible = _vm.ReviewDataModel.IsTransferFeeVisible;
            _vm.IsFeeVisible = _vm.ReviewDataModel.IsFeeVisible;
            _vm.PaymentMap = _vm.ReviewDataModel.PaymentMap;
            _vm.isFromFavorite = _vm.ReviewDataModel.IsFromFavorite;
            _vm.HighPriorityCurr = _vm.ReviewDataModel.HighPriorityCurr;
            _vm.LowPriorityCurr = _vm.ReviewDataModel.LowPriorityCurr;
            _vm.DisplayAmount = _vm.ReviewDataModel.DisplayAmount;
            _vm.ScreenShot = _vm.ReviewDataModel.ScreenShot;
            _vm.UploadedFileList = _vm.ReviewDataModel.UploadedFileList;

            // Subscribing here, under the first-load guard, keeps each popup event from getting
            // duplicate handlers.
            InitializeUIElement(_vm.PaymentConfirmationModel);
            _vm.IsLoadedFirstTime = true;
        }

        // Runs on every query, not just the first load, so the status bar is reset whenever the
        // page is navigated to.
        RestoreOriginalStatusBarColor();
    }

    void RestoreOriginalStatusBarColor()
    {
        try
        {
            // Any failure looking up the "lipstick" colour is swallowed, and the status bar keeps
            // its current colour.
            statusBar.StatusBarColor = (Color)AppUtility.MergedDictionaries["Colors"]["lipstick"];
        }
        catch { }
    }
    /// <summary>
    /// Wires each authorisation-popup event to the handler matching its delegate type, then stores
    /// the confirmation details for OnAppearing.
    /// </summary>
    public void InitializeUIElement(VMPaymentConfirmation detail)
    {
        authorisationMechanism.PerformFingerprintInvoke +=
            new AuthorisationMechanismPopup.PerformFingerprintDelegate(PerformFingerpringAuthorization);
        authorisationMechanism.PerformDigipassInvoke +=
            new AuthorisationMechanismPopup.PerformDigipassDelegate(PerformDigiPassAuthorisation);
        authorisationMechanism.PerformPinInvoke += new AuthorisationMechanismPopup.PerformPinDelegate(PerformPinAuthorisation);
        authorisationMechanism.PerformOTPInvoke += new AuthorisationMechanismPopup.PerformOTPDelegate(PerformOTPAuthorisation);
        authorisationMechanism.OnPopupDisappeared +=
            new AuthorisationMechanismPopup.PopupDisappearedDelegate(AuthorisationMechanismPopup_OnPopupDisappeared);
        _detail = detail;
    }

    /// <summary>
    /// Returning true marks the hardware back button as handled, so it does not leave the page;
    /// only TapGestureRecognizer_Tapped pops it.
    /// </summary>
    protected override bool OnBackButtonPressed()
    {
        return true;
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
        // Reads _vm before the null check below.
        _vm.IsFeeRateBoxVisible = _vm.IsTransferFeeVisible;
        if (_vm != null)
        {
            _vm.HeaderTextV = AppUtility.GetResouceValueForChannel("label_dalnevanAccountConfirmation");
        }

        // Rebinding on every appearance refreshes the panel after returning from the PIN or
        // receipt pages.
        ConfirmationPanel.DataSource = _detail;

        if (_isInitialised == false)
        {
            this._isInitialised = true;
        }

        ConfirmationPanel.IsVisible = true;
        // Re-enables input that Button_Clicked disabled while a submission was in progress.
        _vm.IsInputTransparent = false;
    }

    private void Button_Clicked(object sender, EventArgs e)
    {
        // Continues only when EventDebouncer.ShouldBounce returns true for this button's Id, so
        // rapid repeat taps do not start parallel submissions.
        if (!EventDebouncer.ShouldBounce(((Button)sender).Id.ToString()))
        {
            return;
        }

        // Clears the PIN page left from an earlier attempt, so errors in the new one are shown on
        // this page.
        _page = null;
        _vm.IsInputTransparent = true;
        GetAuthorisationMechanism();
    }


    /// <summary>
    /// PIN verification page opened by NavigateToPin; while set,
    /// HandlePerformTransferToSameBankPaymentResponse shows errors on it rather than on this page.
    /// </summary>
    internal ContentPage _page = null;
    /// <summary>
    /// OTP id from NativeMBGenerateOTPResult or the PIN page callback; it is sent as "1232" on
    /// every create request.
    /// </summary>
    internal string otpId = string.Empty;

    void GetAuthorisationMechanism()
    {
        // Step "1" asks the service which authorisation the transfer needs;
        // HandlePerformTransferToSameBankPaymentResponse moves it to "2".
        _vm.CreateStep = "1";

        PerformCreation(null, null, null);
    }

    void NavigateToPin()
    {
        // Passes PerformPinAuthorisation as the page's callback, along with the current otpId.
        _page = AppUtility.BankflexUtilityImpl?.PushOpenPinVerification(PerformPinAuthorisation, 1, string.Empty, otpId);
    }
    /// <summary>
    /// Callback from the PIN page: it keeps a new OTP id if one is given and stores onError so a
    /// failed submission can notify the page, then resubmits with the code.
    /// </summary>
    void PerformPinAuthorisation(string pinCode, string authenticationType, Action onError, string otpid = "")
    {
        AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg, "TransferToSeltelixAccReview.xaml", "PerformPinAuthorisation", 164);
        if (!string.IsNullOrEmpty(otpid))
        {
            otpId = otpid;
        }

        _vm.OnError = onError;

        PerformCreation(pinCode, authenticationType, onError);
    }

    #region Navigation

    private async Task NavigateToTransfer(IList<BFDictionary<string, string>> result)
    {
        // The "1017" = "50" bundle holds the result of the transfer; without one, the method only
        // hides the loader.
        if (result.Any(x => x["1017"].Equals("50")))
        {
            var whDataBundle = result.Where(x => x["1017"].Equals("50")).First();

            BFDictionary<string, string> data = new();
            data.Add(BankFlexResx.label_from_acc, AppUtility.FormatAccountNumberForDisplay(whDataBundle["1078"]));
            // If the destination account is to be shown, the response's "1058" account is used,
            // with the view model's account as fallback when it is blank; otherwise the receiver
            // name is shown.
            string receiverDetails = _vm.DestinationAccountNumberToShow ? ((string.IsNullOrWhiteSpace(whDataBundle["1058"]))
                ? AppUtility.FormatAccountNumberForDisplay(_vm.DestinationAccountNumber) : AppUtility.FormatAccountNumberForDisplay(whDataBundle["1058"])) : _vm.ReceiverName;
            data.Add(BankFlexResx.label_to_acc, receiverDetails);

            data.Add(BankFlexResx.label_trx_ID, whDataBundle["1439"]);
            if (!string.IsNullOrWhiteSpace(whDataBundle["1060"]))
                data.Add(BankFlexResx.label_Reference_ID, whDataBundle["1060"]);
            data.Add(BankFlexResx.label_Purpose_of_transfer, _vm.Note);
            // Recurring transfers add a frequency and a start date as "dd MMM yyyy"; an end date
            // is added only when "1934" exists and "1337" is not "0".
            if (_vm.PaymentMap["1063"].Equals("Recurring"))
            {
                data.Add(BankFlexResx.label_type, AppUtility.GetResouceValueForChannel("TRANSFER_TO_SAME_BANK_SI"));
                data[BankFlexResx.lbl_whenToTransfers] = BankFlexResx.Transfer_Later_Text;
                data[BankFlexResx.cb_Transfers_frequency_withootcolon] = _vm.PaymentMap["1328"];
                data[BankFlexResx.label_start_dt] = Convert.ToDateTime(_vm.PaymentMap["2382"]).ToString("dd MMM yyyy", BankFlexResx.Culture);
                if (_vm.PaymentMap.ContainsKey("1934") && !"0".Equals(_vm.PaymentMap["1337"]))
                {
                    data[BankFlexResx.label_end_date] = Convert.ToDateTime(_vm.PaymentMap["1934"]).ToString("dd MMM yyyy", BankFlexResx.Culture);
                }
            }
            else
            {
                data.Add(BankFlexResx.label_type, AppUtility.GetResouceValueForChannel("label_to_any_dalnevan_acct_transfer"));
            }

            if (!string.IsNullOrEmpty(whDataBundle["2305"]))
            {
                data.Add(BankFlexResx.label_internal_remark, whDataBundle["2305"]);
            }

            if (_vm.isShowRate)
            {
                data.Add(BankFlexResx.label_rate, _vm.DisplayRate);
            }

            data.Add(BankFlexResx.label_reason, !string.IsNullOrWhiteSpace(whDataBundle["1062"]) ? whDataBundle["1062"] : string.Empty);
            // Starts an account-balance fetch in the background; the page does not wait for its
            // result.
            Task.Factory.StartNew(async () =>
            {
                return AppUtility.WebServiceManager.NativeMBGetAccountWithBalanceAsync();
            });

            // The receipt is built on the main thread, because the screen capture used as its
            // blurred background needs it.
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                byte[] imageScreenshot = await AppUtility.AppImpl?.CaptureScreenAsync(true);

                Dictionary<string, object> source = new()
                {
                    { "67", data },
                    { "70", BankFlexResx.label_transfer },
                    { "71", AppUtility.ConvertDateFromOneFormatIntoOther(whDataBundle["1726"],
                        "yyyy-MM-dd", "dd MMM yyyy")},
                    { "72", AppUtility.ConvertAmountToCurrencySpecific(
                        whDataBundle["1036"],
                        _vm.PaymentMap["1216"], false, true, false)},
                    {"73", 
                        whDataBundle["1473"].Equals("Processed")?BankFlexResx.label_completed:
                        whDataBundle["1473"].Equals("Waiting For Checker")?BankFlexResx.cb_inst_status_waitingforReviewer:whDataBundle["1473"]},
                    { "74", Common.Utility.GetBankLogo()},
                    { "34", whDataBundle },
                    { "33", "TRANSFER_TO_SAME_BANK"},
                    { "77", (Color)AppUtility.MergedDictionaries["Colors"]["black-with-opacity"]},
                    { "78", imageScreenshot },
                    { "79", true},
                    { "80", whDataBundle["1473"].Equals("Processed")},
                    { "81", true},
                    {"82", !_vm.isFromFavorite },
                    { "83", true },
                    { "84", false }
                };

                AppUtility.BankflexUtilityImpl?.NavigateToAsync("BankFlexModalPopup", source);
            });
        }
        else
        {
            AppUtility.BankflexUtilityImpl?.HideLoader("TransferToSeltelixAccReview.xaml", "NavigateToTransfer", 284);
        }
    }
    #endregion

    #region other Methods

    void PerformPinAuthorisation()
    {
    }

    /// <summary>
    /// Re-enables page input whenever the authorisation popup closes, whether or not a mechanism
    /// was chosen.
    /// </summary>
    void AuthorisationMechanismPopup_OnPopupDisappeared()
    {
        MainThread.BeginInvokeOnMainThread(() =>
        {
            _vm.IsInputTransparent = false;
        });
    }

    /// <summary>
    /// PIN chosen in the popup: records the mechanism code (blank becomes empty) and opens the PIN
    /// page.
    /// </summary>
    void PerformPinAuthorisation(string authorizationMechanism)
    {
        _vm.SelectedAuthenticationType =
            !string.IsNullOrWhiteSpace(authorizationMechanism) ? authorizationMechanism : string.Empty;

        NavigateToPin();
    }
    #endregion

    #region Native Listeners
    /// <summary>
    /// Builds and sends the create request. The first bundle is PaymentMap with the auth fields
    /// added, the second describes the transfer, and the uploaded file bundles follow. A null
    /// pinCode means the step-1 request or the biometric path.
    /// </summary>
    public void PerformCreation(string pinCode, string authenticationType, Action onError)
    {
        AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg, "TransferToSeltelixAccReview.xaml", "PerformCreation", 305);
        ObservableCollection<Dictionary<string, string>> requestList = new();

        Dictionary<string, string> firstBundle = new Dictionary<string, string>();

        // firstBundle takes whatever PaymentMap returns, replacing the dictionary created above,
        // so the fields set below are written into that map.
        firstBundle = _vm.PaymentMap;
        firstBundle["1496"] = AppUtility.UserFingerprintHashKey;

        firstBundle["1654"] = AppUtility.UserFaceIdHashKey;

        firstBundle["1653"] = AppUtility.UserBiometricHashKey;
        firstBundle["1233"] = _vm.SelectedAuthenticationType;

        // After these steps "1626" holds pinCode and "1625" is empty, whatever they held before.
        firstBundle.Remove("1626");
        firstBundle["1232"] = otpId;
        firstBundle["1084"] = pinCode;

        firstBundle.Remove("1625");
        firstBundle["1626"] = pinCode;
        firstBundle["1625"] = string.Empty;

        firstBundle["2522"] = _vm.CreateStep;

        requestList.Add(firstBundle);


        BFDictionary<string, string> secondBundle = new BFDictionary<string, string>();

        // Amount, currency and "1070" are taken from PaymentMap keys "1036", "1216" and "1035".
        secondBundle.Add("1017", "166");
        secondBundle["1253"] = "TRANSFER_TO_SAME_BANK";
        secondBundle["1171"] = _vm.PaymentMap["1036"];
        secondBundle["1216"] = _vm.PaymentMap["1216"];
        secondBundle["1070"] = _vm.PaymentMap["1035"];
        secondBundle["1061"] = string.Empty;
        secondBundle["1309"] = "N";

        requestList.Add(secondBundle);
        if (_vm.UploadedFileList != null)
        {
            foreach (BFDictionary<string, string> fileBundle in _vm.UploadedFileList)
            {
                requestList.Add(fileBundle);
            }
        }

        // The service call runs on a thread-pool thread, so the response handler also starts off
        // the main thread.
        _ = Task.Run(async () =>
        {
            var parsedResponse = await AppUtility.WebServiceManager.NativeMBPerformTransferToSameBankPaymentForCreateAsync(
                requestList);

            HandlePerformTransferToSameBankPaymentResponse(parsedResponse);
        });
    }

    /// <summary>
    /// Takes a create response on a background thread. An auth-challenge bundle leads to the
    /// authorisation popup; any other valid response refreshes the local cache in the background
    /// and shows the receipt.
    /// </summary>
    public void HandlePerformTransferToSameBankPaymentResponse(IList<BFDictionary<string, string>> parsedResponse)
    {
        string result = string.Empty;

        // Errors are reported on the open PIN page if there is one, or else on this page.
        if (Common.Utility.CheckForException(parsedResponse, _page != null ? _page : this))
        {
            if (parsedResponse.Any(x => x["1017"].Equals("78")))
            {
                // A "78" bundle means authorisation is needed, so the next request will be step
                // "2".
                _vm.CreateStep = "2";
                ProcessCreateAuthResult(parsedResponse);
            }
            else
            {
                _ = Task.Factory.StartNew(() =>
                {
                    Common.Utility.UpdateCustomerRelatedLocalCacheForService(parsedResponse, "TRANSFER_TO_SAME_BANK");
                });

                _ = NavigateToTransfer(parsedResponse);
            }
        }
        else
        {
            AppUtility.BankflexUtilityImpl?.HideLoader("TransferToSeltelixAccReview.xaml", "HandlePerformTransferToSameBankPaymentResponse", 370);
            MainThread.BeginInvokeOnMainThread(() =>
            {
                _vm.IsInputTransparent = false;
            });

            // OnError is the callback from the last PIN page submission; it is null until the PIN
            // path has been used.
            if (_vm.OnError != null)
            {
                _vm.OnError();
            }
        }
    }

    /// <summary>
    /// Tapping outside the popup hides it and re-enables the page without submitting.
    /// </summary>
    void OuterTapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        authorisationMechanism.IsVisible = false;
        _vm.IsInputTransparent = false;
    }
    /// <summary>
    /// Maps the mechanism code to its device hash key ("1651" face, "1332" fingerprint, "1652"
    /// biometric; any other code leaves it empty). If the view model's check passes, it resubmits
    /// without a PIN.
    /// </summary>
    async void PerformFingerpringAuthorization(string authorizationMechanism)
    {
        string deviceModuleHashKey = string.Empty;

        _vm.SelectedAuthenticationType =
            !string.IsNullOrWhiteSpace(authorizationMechanism) ? authorizationMechanism : string.Empty;

        switch (authorizationMechanism)
        {
            case "1651":
                deviceModuleHashKey = AppUtility.UserFaceIdHashKey;
                break;
            case "1332":
                deviceModuleHashKey = AppUtility.UserFingerprintHashKey;
                break;
            case "1652":
                deviceModuleHashKey = AppUtility.UserBiometricHashKey;
                break;
        }

        if (await _vm.PerformFingerprintAuthentication(authorizationMechanism, deviceModuleHashKey))
        {
            authorisationMechanism.IsVisible = false;
            AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg, "TransferToSeltelixAccReview.xaml", "PerformFingerpringAuthorization", 403);
            // No PIN is sent; the request still carries the user's hash keys, which
            // PerformCreation adds for every submission.
            PerformCreation(null, null, null);
        }
    }
    /// <summary>
    /// Digipass takes the same route as PIN: it records the mechanism and opens the PIN page for
    /// the code.
    /// </summary>
    private void PerformDigiPassAuthorisation(string authorizationMechanism)
    {
        _vm.SelectedAuthenticationType =
            !string.IsNullOrWhiteSpace(authorizationMechanism) ? authorizationMechanism : string.Empty;

        NavigateToPin();
    }

    private void ChangeStatusBarColor()
    {
    }

    private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        MainThread.BeginInvokeOnMainThread(async () =>
        {
            _ = await Navigation.PopAsync();
        });
    }
    /// <summary>
    /// OTP first requests an OTP id from the service, then opens the PIN page for the code.
    /// </summary>
    void PerformOTPAuthorisation(string authorizationMechanism)
    {
        _vm.SelectedAuthenticationType =
            !string.IsNullOrWhiteSpace(authorizationMechanism) ? authorizationMechanism : string.Empty;

        GenerateOTP();
    }

    async void GenerateOTP()
    {
        // The loader shown here is hidden in NativeMBGenerateOTPResult.
        AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg, "TransferToSeltelixAccReview.xaml", "GenerateOTP", 432);
        ObservableCollection<Dictionary<string, string>> requestList = new ObservableCollection<Dictionary<string, string>>();

        BFDictionary<string, string> firstBundle = new BFDictionary<string, string>();
        firstBundle.Add("1017", "62");

        // The OTP request uses "INTER_ACCOUNT_TRANSFER" as its service code, while the create
        // request uses "TRANSFER_TO_SAME_BANK".
        firstBundle["1253"] = "INTER_ACCOUNT_TRANSFER";

        requestList.Add(firstBundle);

        IList<BFDictionary<string, string>> parsedResponse =
            await AppUtility.WebServiceManager.NativeMBGenerateOTPAsync(requestList);

        NativeMBGenerateOTPResult(parsedResponse);
    }

    public void NativeMBGenerateOTPResult(IList<BFDictionary<string, string>> rlist)
    {
        var result = rlist;

        AppUtility.BankflexUtilityImpl?.HideLoader("TransferToSeltelixAccReview.xaml", "NativeMBGenerateOTPResult", 447);

        if (Common.Utility.CheckForException(result, this))
        {
            // The OTP id comes from the first "1017" = "166" bundle; without one, otpId keeps its
            // previous value, and the PIN page still opens if there was no error.
            if (result.Any(x => x["1017"].Equals("166")))
            {
                otpId = result.Where(x => x["1017"].Equals("166")).FirstOrDefault()["1232"];
            }

            NavigateToPin();
        }
    }

    private void ProcessCreateAuthResult
        (IList<BFDictionary<string, string>> parsedResponse)
    {
        if (parsedResponse.Any(x => x["1017"].Equals
           ("78")))
        {
            var authDB = parsedResponse.First(x => x["1017"].Equals
           ("78"));

            // "1237" lists the allowed mechanisms separated by ';'; for example, "FP;PIN" gives
            // two entries.
            string[] AuthorisationArray = (authDB["1237"].Split(new Char[] { ';' }));

            // When OTP is the only mechanism, it is triggered directly with code "1230" and no
            // popup is shown.
            if (AuthorisationArray.Count() == 1 && AuthorisationArray[0].Equals("OTP"))
            {
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    PerformOTPAuthorisation("1230");
                });
            }
            else
            {
                // A mechanism already on the view model takes precedence. Otherwise fingerprint
                // ("1332") is chosen if allowed and a fingerprint hash is stored for this logon
                // key, and PIN ("1827") is chosen if allowed.
                string currentAuthMech = _vm.CurrentAuthorisationMechanism;

                // Blocks the calling thread until the database is available; the caller is the
                // background response handler.
                LorvaVelDatabase database = AppUtility.GetDatabaseAsync().Result;
                if (string.IsNullOrWhiteSpace(currentAuthMech) &&
                    AuthorisationArray.Contains("FP") &&
                    !string.IsNullOrEmpty(database.CheckAndRetrieveAppProperty("FINGERPRINT_HASH_" + AppUtility.LogonKey.ToLower(), "ProcessCreateAuthResult", 476)))
                {
                    currentAuthMech = "1332";
                }
                else if (string.IsNullOrWhiteSpace(currentAuthMech) &&
                    AuthorisationArray.Contains("PIN"))
                { currentAuthMech = "1827"; }

                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    AppUtility.BankflexUtilityImpl?.HideLoader("TransferToSeltelixAccReview.xaml", "ProcessCreateAuthResult", 483);
                    // The screenshot becomes the popup's blurred background.
                    byte[] imageScreenshot = await AppUtility.AppImpl?.CaptureScreenAsync(true);
                    authorisationMechanism.BGColor = (Color)AppUtility.MergedDictionaries["Colors"]["black-with-opacity"];
                    authorisationMechanism.ImgBAr = imageScreenshot;
                    authorisationMechanism.BlurImage = true;
                    authorisationMechanism.CurrentAuthorisationMechanism = currentAuthMech;
                    // Adds another subscription each time the popup is prepared; the handler
                    // itself does nothing.
                    authorisationMechanism.StatusBarColor +=
                        new AuthorisationMechanismPopup.ChangeStatusBarColor(ChangeStatusBarColor);
                    authorisationMechanism.AuthorisationBundle = authDB;

                    // When the popup reports that no OTP, biometric or digipass option is
                    // available and the default is PIN, the popup is skipped and the PIN page
                    // opens directly.
                    if (!authorisationMechanism.IsOtpAvailable &&
                        !authorisationMechanism.IsBiometricAvailable &&
                        !authorisationMechanism.IsDigipassAvailable && "1827".Equals(currentAuthMech))
                    {
                        PerformPinAuthorisation("1827");
                    }
                    else
                    {
                        authorisationMechanism.IsVisible = true;
                        AppUtility.BankflexUtilityImpl.HideLoader("TransferToSeltelixAccReview.xaml", "ProcessCreateAuthResult", 497);
                    }
                });
            }
        }
        else
        {
            // Without a "78" bundle there is nothing to authorise, so input is re-enabled and the
            // loader hidden.
            _vm.IsInputTransparent = false;
            AppUtility.BankflexUtilityImpl.HideLoader("TransferToSeltelixAccReview.xaml", "ProcessCreateAuthResult", 506);
        }
    }
    #endregion
}
