/*
 * Runs the review step of a single domestic payment: it takes review data from navigation, shows
 * it, and submits the payment in two steps before opening a result popup. ApplyQueryAttributes
 * copies the incoming ReviewDataModel into the view model once, and the confirm button then sends
 * a create request with CreateStep "1". If the response carries an entry whose "1017" is "78",
 * ProcessCreateAuthResult opens the authorisation overlay (or goes straight to OTP or PIN) and
 * moves CreateStep to "2". Each authorisation handler ends in another PerformCreation, and a
 * response holding an entry with "1017" equal to "50" is turned into a summary by
 * NavigateToTransfer. The view model's PaymentMap, otpId and _page carry state between these
 * calls.
 */
using System;
using LorvaVel.Corporate.Common;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.Renderer;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;
using CommunityToolkit.Maui.Behaviors;
using CommunityToolkit.Maui.Core;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;
using LorvaVel.Shared.Data;
using LorvaVel.Corporate.ViewModel.Transfer.TransferDomestic;

namespace LorvaVel.Corporate.Views.Transfer.TransferDomestic;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class TransferLocalBankReview : ContentPage, IQueryAttributable
{
    internal bool _isInitialised;
    /// <summary>
    /// The view model holds nearly all state shared by the handlers, including PaymentMap,
    /// CreateStep, SelectedAuthenticationType and OnError.
    /// </summary>
    internal TransferLocalBankReviewViewModel _vm;
    /// <summary>
    /// Set from query key "62" and reassigned to ConfirmationPanel.DataSource on every OnAppearing;
    /// it stays null if that key is absent or holds another type.
    /// </summary>
    internal VMPaymentConfirmation _detail;
    /// <summary>
    /// The page returned when PIN verification opens; HandlePerformDomesticPaymentResponse reports
    /// errors against it when set, and Button_Clicked clears it.
    /// </summary>
    internal ContentPage _page;
    /// <summary>
    /// Sent as request key "1232" on each creation call; filled from the OTP generation response or
    /// from the PIN page callback.
    /// </summary>
    internal string otpId = string.Empty;

    public TransferLocalBankReview(TransferLocalBankReviewViewModel vm)
    {
        InitializeComponent();
        this._vm = vm;
        // The view model gets a reference back to this page before the binding context is set.
        this._vm.RemoveSafeAreaInset(this);
        this._vm.ContentPage = this;
        BindingContext = this._vm;
    }

    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        // OnNavigatedTo sets IsLoadedFirstTime, so the query is applied and handlers are attached
        // only before the first navigation finishes; later calls keep the existing state and avoid
        // attaching the authorisation handlers a second time, which would run each authorisation
        // twice.
        if (!this._vm.IsLoadedFirstTime)
        {
            if (query != null && query.ContainsKey("62") && query["62"] is VMPaymentConfirmation)
            {
                _detail = query["62"] as VMPaymentConfirmation;
            }

            // Unlike key "62", this check does not guard against a null query, so a null query
            // that passes the first check throws here.
            if (query.ContainsKey("63") && query["63"] is ReviewDataModel)
            {
                this._vm.ReviewDataModel = query["63"] as ReviewDataModel;
            }

            // Without a ReviewDataModel the view model keeps its prior values, but
            // InitializeUIElement still runs.
            if (this._vm.ReviewDataModel != null)
            {
                this._vm.ExchangeRate = this._vm.ReviewDataModel.ExchangeRate.ToString();
                // The explicit cast throws InvalidCastException unless PaymentMap really is a
                // Dictionary<string, string>; the same instance is later edited in place by
                // PerformCreation.
                this._vm.PaymentMap = (Dictionary<string, string>)this._vm.ReviewDataModel.PaymentMap;
                this._vm.Currency = this._vm.ReviewDataModel.PaymentCurrency;
                this._vm.SourceAccountNumber = this._vm.ReviewDataModel.SourceAccountNumber;
                this._vm.DestinationAccountNumber = this._vm.ReviewDataModel.DestinationAccountNumber;
                this._vm.Receiver = this._vm.ReviewDataModel.Receiver;
                this._vm.Notes = this._vm.ReviewDataModel.Notes;
                this._vm.Amount = AppUtility.ConvertAmountToCurrencySpecific(this._vm.ReviewDataModel.UnformattedAmount,
                    this._vm.ReviewDataModel.PaymentCurrency, true, false, false);
                this._vm.isShowRate = this._vm.ReviewDataModel.IsShowRate;
                this._vm.Fee = this._vm.ReviewDataModel.TransferFeeAmount;
                this._vm.IsFeeVisible = this._vm.ReviewDataModel.IsTransferFeeVisible;
                this._vm.isFromFavorite = this._vm.ReviewDataModel.IsFromFavorite;
                this._vm.HighPriorityCurr = this._vm.ReviewDataModel.HighPriorityCurr;
                this._vm.LowPriorityCurr = this._vm.ReviewDataModel.LowPriorityCurr;
                // FromStream takes a factory, so each load opens a fresh MemoryStream over
                // whatever dimgBAr holds at that moment.
                this._vm.ScreenShot = ImageSource.FromStream(() => new MemoryStream(this._vm.dimgBAr));
                this._vm.UploadedFileList = this._vm.ReviewDataModel.UploadedFileList;
            }

            InitializeUIElement();
        }

        // Runs on every call, including later ones skipped by the guard.
        RestoreOriginalStatusBarColor();
    }

    /// <inheritdoc />
    protected override void OnNavigatedTo(NavigatedToEventArgs args)
    {
        base.OnNavigatedTo(args);
        if (!this._vm.IsLoadedFirstTime)
        {
            this._vm.IsLoadedFirstTime = true;
            // Hidden only once, when the first navigation to this page completes.
            AppUtility.BankflexUtilityImpl?.HideLoader();
        }
    }

    private void RestoreOriginalStatusBarColor()
    {
        try
        {
            // A missing "Colors" dictionary, a missing key or a value that is not a Color throws,
            // and the empty catch then leaves the status bar unchanged.
            statusBar.StatusBarColor =
                (Color)AppUtility.MergedDictionaries["Colors"]["lipstick"];
        }
        catch
        {
        }
    }

    public void InitializeUIElement()
    {
        this._vm.IsInputTransparent = false;
        // Each overlay event is mapped to one handler; all of them end in PerformCreation, either
        // directly or through the PIN page callback.
        authorisationMechanism.PerformFingerprintInvoke += PerformFingerpringAuthorization;
        authorisationMechanism.PerformDigipassInvoke += PerformDigiPassAuthorisation;
        authorisationMechanism.PerformPinInvoke += PerformPinAuthorisation;
        authorisationMechanism.PerformOTPInvoke += PerformOTPAuthorisation;
        authorisationMechanism.OnPopupDisappeared += AuthorisationMechanismPopup_OnPopupDisappeared;
    }

    /// <inheritdoc />
    protected override bool OnBackButtonPressed()
    {
        // Returning true swallows the hardware back button, so the page closes only through the
        // tap handlers that pop it.
        return true;
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
        ConfirmationPanel.DataSource = _detail;
        if (!_isInitialised)
        {
            _isInitialised = true;
        }

        ConfirmationPanel.IsVisible = true;
        this._vm.IsInputTransparent = false;
    }

    protected override void OnDisappearing()
    {
        base.OnDisappearing();
    }

    private void NavigateToPin()
    {
        // PerformNavigation is the callback that runs once PIN entry finishes, and the current
        // otpId goes with the page; keeping the returned page lets later errors be shown on top of
        // it.
        _page = AppUtility.BankflexUtilityImpl?.PushOpenPinVerification(PerformNavigation, 0x01, "", otpId);
    }

    private void PerformNavigation(string pinCode, string authenticationType, Action onError, string _otpId = "")
    {
        // Stored so that a failed create response can report back to the PIN page; it persists in
        // the view model across attempts.
        this._vm.OnError = onError;
        // An empty id from the PIN page keeps the otpId that OTP generation set.
        if (!string.IsNullOrEmpty(_otpId))
        {
            otpId = _otpId;
        }

        PerformCreation(pinCode, authenticationType, onError);
    }

    private void Button_Clicked(object sender, EventArgs e)
    {
        // The tap goes on only when the debouncer returns true for this button's Id.
        if (!EventDebouncer.ShouldBounce(((Button)sender).Id.ToString()))
        {
            return;
        }

        // Cleared so that errors from the first create step are reported against this page.
        _page = null;
        GetAuthorisationMechanism();
    }

    private void GetAuthorisationMechanism()
    {
        // Step "1" is sent as request key "2522"; the null PIN puts null into keys "1084" and
        // "1626".
        this._vm.CreateStep = "1";
        PerformCreation(null, null, null);
    }

    /// <summary>
    /// Navigate to transfer successful or failed page.
    /// </summary>
    private async Task NavigateToTransfer(IList<BFDictionary<string, string>> result)
    {
        // Only an entry whose "1017" is "50" counts as a result; any other response shows the
        // generic alert below.
        if (result.Any(x => x["1017"].Equals("50")))
        {
            var whDataBundle = result.Where(x => x["1017"].Equals("50")).First();
            string given = this._vm.SourceAccountNumber;
            // Takes the text between the first "(" and the first ")", e.g. "Current (1234567)"
            // gives start 8 and end 16, so Substring(9, 7) returns "1234567".
            int start = given.IndexOf("(");
            int end = given.IndexOf(")");
            // Get whatever is within the parentheses
            string accountNumber = given.Substring(start + 1, end - start - 1);
            //Prepare the Dictionary to be used in next page
            BFDictionary<string, string> data = new BFDictionary<string, string>
            {
                { BankFlexResx.label_from_acc, AppUtility.FormatAccountNumberForDisplay(accountNumber) },
                { BankFlexResx.label_to_acc_colon, Convert.ToString(this._vm.PaymentMap["1058"])},
                { BankFlexResx.label_trx_ID, whDataBundle["1439"]},
            };
            // The reference row is added only when key "1060" is not blank.
            if (!string.IsNullOrWhiteSpace(whDataBundle["1060"]))
            {
                data.Add(BankFlexResx.label_Reference_ID, whDataBundle["1060"]);
            }

            data.Add(BankFlexResx.label_Purpose_of_transfer, this._vm.Notes);
            // Recurring payments add rows for the timing, the frequency and the start date; the
            // end date is added only when key "1934" exists and key "1337" is not "0".
            if (this._vm.PaymentMap["1063"].Equals("Recurring"))
            {
                data[BankFlexResx.lbl_whenToTransfers] = BankFlexResx.Transfer_Later_Text;
                data[BankFlexResx.cb_Transfers_frequency_withootcolon] = this._vm.PaymentMap["1328"];
                // Convert.ToDateTime parses with the current culture, and the output is formatted
                // in the resource culture, e.g. "05 Mar 2024" style.
                data[BankFlexResx.label_start_dt] =
                    Convert.ToDateTime(this._vm.PaymentMap["2382"])
                        .ToString("dd MMM yyyy", BankFlexResx.Culture);
                if (this._vm.PaymentMap.ContainsKey("1934") && !"0".Equals(this._vm.PaymentMap["1337"]))
                {
                    data[BankFlexResx.label_end_date] =
                        Convert.ToDateTime(this._vm.PaymentMap["1934"])
                            .ToString("dd MMM yyyy", BankFlexResx.Culture);
                }
            }

            // The type label depends on key "1444" and on whether the payment is recurring.
            data[BankFlexResx.label_type] =
                AppUtility.GetInstructionTypeText(whDataBundle["1444"],
                    this._vm.PaymentMap["1063"].Equals("Recurring"));

            if (!string.IsNullOrEmpty(whDataBundle["2305"]))
            {
                data.Add(BankFlexResx.label_internal_remark, whDataBundle["2305"]);
            }

            if (this._vm.IsFeeVisible)
            {
                data.Add(BankFlexResx.label_transfer_fee,
                    AppUtility.ConvertAmountToCurrencySpecific(this._vm.Fee, this._vm.Currency, false, true, false));
            }

            if (this._vm.isShowRate)
            {
                data.Add(BankFlexResx.label_rate, this._vm.DisplayRate);
            }

            // The reason row is always present, holding an empty string when key "1062" is blank.
            data.Add(BankFlexResx.label_reason,
                !string.IsNullOrWhiteSpace(whDataBundle["1062"])
                    ? whDataBundle["1062"]
                    : string.Empty);

            // Reload account list.
            _ = Task.Factory.StartNew(async () => AppUtility.WebServiceManager.NativeMBGetAccountWithBalanceAsync(null, null, null, null));

            // The screenshot and navigation run on the UI thread because this method is reached
            // from the background task started in PerformCreation.
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                var imgBA = await AppUtility.AppImpl?.CaptureScreenAsync(true);
                // Key "73" maps "Processed" to the completed label and "Waiting For Checker" to
                // the reviewer label, passing any other status through as is; key "80" is true
                // only for "Processed", and key "82" is the inverse of isFromFavorite.
                var parameters = new Dictionary<string, object>
                {
                    {
                        "67", data
                    },
                    {
                        "70", BankFlexResx.label_transfer
                    },
                    {
                        "71",
                        AppUtility.ConvertDateFromOneFormatIntoOther(whDataBundle["1726"], "yyyy-MM-dd",
                            "dd MMM yyyy")
                    },
                    {
                        "72", AppUtility.ConvertAmountToCurrencySpecific(whDataBundle["1036"],
                        this._vm.Currency, false, true, false)
                    },
                    {
                        "73",
                        (whDataBundle["1473"].Equals("Processed") ? BankFlexResx.label_completed :
                        (whDataBundle["1473"].Equals("Waiting For Checker") ? BankFlexResx.cb_inst_status_waitingforReviewer : whDataBundle["1473"]))},
                    {
                        "74", "localtransfer.png"
                    },
                    {
                        "34", whDataBundle
                    },
                    {
                        "33", "DOMESTIC_PAYMENT_SINGLE"
                    },
                    {
                        "77", (Color)AppUtility.MergedDictionaries["Colors"]["black-with-opacity"]
                    },
                    {
                        "78", imgBA
                    },
                    {
                        "79", true
                    },
                    {
                        "81", true
                    },
                    {
                        "80", whDataBundle["1473"].Equals("Processed")
                    },
                    {
                        "82", !this._vm.isFromFavorite
                    },
                    {
                        "83", true
                    }
                };

                // Not awaited, so the lambda ends once navigation has started.
                AppUtility.BankflexUtilityImpl?.NavigateToAsync("BankFlexModalPopup", parameters);
            });
        }
        else
        {
            // The alert is awaited before the loader is hidden.
            await AppUtility.BankflexUtilityImpl?.ShowBankflexAlert("Information", "Some issue occured in Processing this request.",
                "OK");
            AppUtility.BankflexUtilityImpl?.HideLoader();
        }
    }

    public void PerformCreation(string pinCode, string authenticationType, Action onError)
    {
        // The loader stays up until a response path hides it: the error branch, OTP/PIN routing or
        // the result alert.
        AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
        ObservableCollection<Dictionary<string, string>> requestList =
            new ObservableCollection<Dictionary<string, string>>();
        var perform_payment_Request = new Dictionary<string, string>();
        // This replaces the new dictionary with the view model's own PaymentMap, so every key set
        // below also changes PaymentMap and is still there on the step "2" call.
        perform_payment_Request = this._vm.PaymentMap;
        perform_payment_Request["1496"] = AppUtility.UserFingerprintHashKey;
        perform_payment_Request["1253"] = "DOMESTIC_PAYMENT_SINGLE";
        perform_payment_Request["1654"] = AppUtility.UserFaceIdHashKey;
        perform_payment_Request["1653"] = AppUtility.UserBiometricHashKey;
        perform_payment_Request["1233"] = this._vm.SelectedAuthenticationType;
        perform_payment_Request.Remove("1626");
        perform_payment_Request["1232"] = otpId;
        // The PIN goes into both "1084" and "1626", while "1625" ends up empty; with a null
        // pinCode both PIN keys hold null.
        perform_payment_Request["1084"] = pinCode;
        perform_payment_Request.Remove("1625");
        perform_payment_Request["1626"] = pinCode;
        perform_payment_Request["1625"] = string.Empty;
        perform_payment_Request["2522"] = this._vm.CreateStep;
        requestList.Add(perform_payment_Request);
        // The second entry copies values from PaymentMap keys "1036", "1216", "1035" and "1389"; a
        // missing key throws KeyNotFoundException before any request is sent.
        var perform_Payment_Auth_Request = new BFDictionary<string, string>
        {
            { "1017", "166" },
            { "1253", "DOMESTIC_PAYMENT_SINGLE" },
            { "1171", this._vm.PaymentMap["1036"] },
            { "1216", this._vm.PaymentMap["1216"] },
            { "1070", this._vm.PaymentMap["1035"] },
            { "1844", this._vm.PaymentMap["1389"] },
            { "1061", string.Empty },
            { "1309", "N" }
        };
        requestList.Add(perform_Payment_Auth_Request);
        // Uploaded attachment dictionaries follow the two fixed entries in the same request list.
        if (this._vm.UploadedFileList != null)
        {
            foreach (var item in this._vm.UploadedFileList)
            {
                requestList.Add(item);
            }
        }

        // The call and the response handler run on a thread-pool thread, so response handling
        // starts off the UI thread.
        Task.Run(async () =>
        {
            var result = await AppUtility.WebServiceManager.NativeMBPerformDomesticPaymentForCreateAsync(requestList);
            HandlePerformDomesticPaymentResponse(result);
        });
    }

    public void HandlePerformDomesticPaymentResponse(IList<BFDictionary<string, string>> parsedResponse)
    {
        // Errors are shown on the PIN page while it is open, and on this page otherwise.
        if (Utility.CheckForException(parsedResponse, _page != null ? _page : this))
        {
            // An entry with "1017" equal to "78" means another step is needed: the overlay is
            // prepared and CreateStep becomes "2", so the next PerformCreation sends step "2".
            if (parsedResponse.Any(x => x["1017"].Equals("78")))
            {
                ProcessCreateAuthResult(parsedResponse);
                this._vm.CreateStep = "2";
                return;
            }

            //Fill the customer related local cache 
            Task.Factory.StartNew(() => { Utility.UpdateCustomerRelatedLocalCacheForService(parsedResponse, "DOMESTIC_PAYMENT_SINGLE"); });

            NavigateToTransfer(parsedResponse);
        }
        else
        {
            // On failure the loader is hidden and the stored OnError callback, if any, is invoked.
            AppUtility.BankflexUtilityImpl?.HideLoader();
            if (this._vm.OnError != null)
            {
                this._vm.OnError();
            }
        }
    }

    #region Overlay tap gesture handler

    private void OuterTapGestureRecognizer_Tapped(object sender, TappedEventArgs e)
    {
        // Tapping outside the overlay only hides it; nothing is submitted.
        authorisationMechanism.IsVisible = false;
        this._vm.IsInputTransparent = false;
    }

    #endregion Overlay tap gesture handler

    #region Authorisation Mechanism Handlers

    private async void PerformFingerpringAuthorization(string authorizationMechanism)
    {
        var hashKey = string.Empty;
        // The chosen code is sent as key "1233" on the next create call.
        this._vm.SelectedAuthenticationType = !string.IsNullOrWhiteSpace(authorizationMechanism) ? authorizationMechanism : string.Empty;
        // Codes "1651", "1332" and "1652" pick the face, fingerprint and biometric hash keys; any
        // other code leaves the hash empty.
        switch (authorizationMechanism)
        {
            case "1651":
                hashKey = AppUtility.UserFaceIdHashKey;
                break;
            case "1332":
                hashKey = AppUtility.UserFingerprintHashKey;
                break;
            case "1652":
                hashKey = AppUtility.UserBiometricHashKey;
                break;
            default:
                break;
        }

        // On success the overlay closes and the payment is resubmitted with no PIN.
        if (await this._vm.PerformFingerprintAuthentication(authorizationMechanism, hashKey))
        {
            authorisationMechanism.IsVisible = false;
            AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
            PerformCreation(null, null, null);
        }
    }

    private void AuthorisationMechanismPopup_OnPopupDisappeared()
    {
        this._vm.IsInputTransparent = false;
    }

    private void PerformOTPAuthorisation(string authorizationMechanism)
    {
        this._vm.SelectedAuthenticationType = !string.IsNullOrWhiteSpace(authorizationMechanism)
                     ? authorizationMechanism
                     : string.Empty;
        // OTP goes through a generation call first, and the PIN page opens only after it returns.
        GenerateOTP();
    }

    private async void GenerateOTP()
    {
        AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
        ObservableCollection<Dictionary<string, string>> requestList =
            new();
        // The OTP request is tagged "1017" "62" with service "INTER_ACCOUNT_TRANSFER".
        var generateOTPrequest_list = new BFDictionary<string, string>
        {
            { "1017", "62" },
            { "1253", "INTER_ACCOUNT_TRANSFER" }
        };
        requestList.Add(generateOTPrequest_list);
        NativeMBGenerateOTPResult(await AppUtility.WebServiceManager.NativeMBGenerateOTPAsync(requestList));
    }

    public void NativeMBGenerateOTPResult(IList<BFDictionary<string, string>> rlist)
    {
        IList<BFDictionary<string, string>> result = rlist;

        // The loader is hidden before the exception check, so it is down whichever way the check
        // goes.
        AppUtility.BankflexUtilityImpl?.HideLoader();
        if (Utility.CheckForException(result, this))
        {
            // otpId is replaced only when an entry with "1017" equal to "166" exists; otherwise
            // the PIN page opens with the previous otpId.
            if (result.Any(x => x["1017"].Equals("166")))
            {
                otpId = result
                .FirstOrDefault(x => x["1017"].Equals("166"))?["1232"];
            }

            NavigateToPin();
        }
    }

    /// <summary>
    /// Digipass needs no extra server call and goes straight to the PIN page with the stored type.
    /// </summary>
    private void PerformDigiPassAuthorisation(string authorizationMechanism)
    {
        this._vm.SelectedAuthenticationType = !string.IsNullOrWhiteSpace(authorizationMechanism)
            ? authorizationMechanism
            : string.Empty;
        NavigateToPin();
    }

    private void PerformPinAuthorisation(string authorizationMechanism)
    {
        // PIN entry follows the same path as Digipass; only the stored mechanism code differs.
        this._vm.SelectedAuthenticationType = !string.IsNullOrWhiteSpace(authorizationMechanism)
            ? authorizationMechanism
            : string.Empty;
        NavigateToPin();
    }

    #endregion Authorisation Mechanism Handlers

    /// <summary>
    /// Empty handler attached to the overlay's StatusBarColor event; each challenge attaches it
    /// again.
    /// </summary>
    private void ChangeStatusBarColor()
    {
    }

    private void TapGestureRecognizer_Tapped(object sender, TappedEventArgs e)
    {
        // Both close handlers pop this page on the UI thread.
        MainThread.BeginInvokeOnMainThread(async () =>
        {
            await Navigation.PopAsync();
        });
    }

    private void CloseTapGestureRecognizer_Tapped(object sender, TappedEventArgs e)
    {
        MainThread.BeginInvokeOnMainThread(async () =>
        {
            await Navigation.PopAsync();
        });
    }

    private void ProcessCreateAuthResult(IList<BFDictionary<string, string>> parsedResponse)
    {
        if (parsedResponse.Any(x => x["1017"].Equals("78")))
        {
            var authDB = parsedResponse.First(x => x["1017"].Equals("78"));
            // Key "1237" holds the offered challenges separated by ';', e.g. "FP;PIN" gives two
            // entries.
            var authChallenges = authDB["1237"].Split(';');

            //If OTP is the only mechanism, prompt for it directly
            if (authChallenges.Count() == 1 && authChallenges[0].Equals("OTP"))
            {
                // An OTP-only challenge skips the overlay and starts OTP generation with code
                // "1230" on the UI thread.
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    PerformOTPAuthorisation("1230");
                });
                return;
            }

            // An existing choice in the view model wins; if none is set, "1332" is picked when
            // "FP" is offered and a fingerprint hash is stored for the lower-cased logon key,
            // otherwise "1827" when "PIN" is offered, and the choice stays empty if neither
            // applies.
            string currentAuthMech = this._vm.CurrentAuthorisationMechanism;
            // .Result blocks the calling thread, which here is the background thread from
            // PerformCreation.
            LorvaVelDatabase db = AppUtility.GetDatabaseAsync().Result;
            if (string.IsNullOrWhiteSpace(currentAuthMech) && authChallenges.Contains("FP") && !string.IsNullOrEmpty(db.CheckAndRetrieveAppProperty("FINGERPRINT_HASH_" + AppUtility.LogonKey.ToLower())))
            {
                currentAuthMech = "1332";
            }
            else if (string.IsNullOrWhiteSpace(currentAuthMech) && authChallenges.Contains("PIN"))
            {
                currentAuthMech = "1827";
            }

            MainThread.BeginInvokeOnMainThread(async () =>
            {
                //Show Authentication Mechanism
                AppUtility.BankflexUtilityImpl?.HideLoader();
                // The screenshot becomes the blurred background behind the overlay.
                var imgBA = await AppUtility.AppImpl?.CaptureScreenAsync(true)!;
                this.authorisationMechanism.BGColor = (Color)AppUtility.MergedDictionaries["Colors"]["black-with-opacity"];
                this.authorisationMechanism.ImgBAr = imgBA;
                this.authorisationMechanism.BlurImage = true;
                this.authorisationMechanism.CurrentAuthorisationMechanism = currentAuthMech;
                this.authorisationMechanism.StatusBarColor += ChangeStatusBarColor;
                this.authorisationMechanism.AuthorisationBundle = authDB;
                // When the overlay offers no OTP, biometric or Digipass option and PIN is chosen,
                // the overlay is skipped and the PIN page opens directly.
                if (!authorisationMechanism.IsOtpAvailable &&
                    !authorisationMechanism.IsBiometricAvailable &&
                    !authorisationMechanism.IsDigipassAvailable &&
                    "1827".Equals(currentAuthMech))
                {
                    PerformPinAuthorisation("1827");
                }
                else
                {
                    this.authorisationMechanism.IsVisible = true;
                    AppUtility.BankflexUtilityImpl?.HideLoader();
                }
            });
        }
        else
        {
            this._vm.IsInputTransparent = false;
            AppUtility.BankflexUtilityImpl?.HideLoader();
        }
    }
}
