/*
 * Drives the review screen of an international transfer. Navigation hands in a confirmation model
 * and a review model, their values are copied into the view model, and the confirm button sends a
 * first creation request to the web service. When the reply carries an authorisation bundle, the
 * page picks a mechanism (fingerprint, PIN, OTP or Digipass), collects the credential, if needed
 * through a PIN page, and resends the same payment map with create step "2". A final reply becomes
 * a receipt popup, a success alert leading to the account service, or a generic error alert. The
 * view model's PaymentMap is shared state that each request mutates, and otpId and _page carry
 * data between the OTP, PIN and creation calls.
 */
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.ViewModel.Transfer.TransferOversea;
using LorvaVel.Shared;
using LorvaVel.Shared.Data;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;
using Com.DraraRia.Platform.Enum;
using System.Collections.ObjectModel;
using System.Linq;

namespace LorvaVel.Corporate.Views.Transfer.Transfer_Overseas;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class InternationalTransferReview : ContentPage, IQueryAttributable
{
    internal bool _isInitialised;
    /// <summary>
    /// View model injected through the constructor; it holds the bound data and also the request
    /// state (PaymentMap, CreateStep, OnError) that survives between the creation calls.
    /// </summary>
    internal InternationalTransferReviewViewModel _vm;
    /// <summary>
    /// Confirmation model copied from the view model in InitializeUIElement and bound to
    /// ConfirmationPanel on each appearance; it stays null until query attributes with a non-null
    /// query have been applied.
    /// </summary>
    internal VMPaymentConfirmation _detail;

    /// <summary>
    /// OTP identifier from GenerateOTP or handed back by the PIN page; it is passed to the PIN page
    /// and written under key "1232" of every creation request, and stays empty until an OTP is
    /// generated.
    /// </summary>
    internal string otpId = string.Empty;
    /// <summary>
    /// PIN verification page returned by NavigateToPin; while set, response errors are reported on
    /// it instead of on this page, and Button_Clicked clears it before a new attempt.
    /// </summary>
    internal ContentPage? _page;

    /// <summary>
    /// Links page and view model both ways: the view model receives this page as ContentPage and
    /// the page binds to the view model.
    /// </summary>
    public InternationalTransferReview(InternationalTransferReviewViewModel vm)
    {
        InitializeComponent();
        _vm = vm;
        _vm.RemoveSafeAreaInset(this);
        _vm.ContentPage = this;
        BindingContext = _vm;
    }

    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {

        // Only runs until OnNavigatedTo first sets IsLoadedFirstTime; later calls skip it, so
        // InitializeUIElement cannot subscribe the authorisation handlers a second time and fire
        // each choice twice.
        if (!_vm.IsLoadedFirstTime)
        {
            if (query != null)
            {
                // Key "62" carries the confirmation panel model and "63" the review data; a
                // missing key or a value of another type leaves the view model field unchanged.
                if (query.ContainsKey("62") && query["62"] is VMPaymentConfirmation vmObj)
                {
                    _vm.detail = vmObj;
                }
                if (query.ContainsKey("63") && query["63"] is ReviewDataModel reViewDataModel)
                {
                    _vm.ReviewDataModel = reViewDataModel;
                }
                // Copies every review value into the view model; without a ReviewDataModel these
                // fields keep whatever values they already had.
                if(_vm.ReviewDataModel != null)
                {
                    _vm.ExchangeRate = _vm.ReviewDataModel.ExchangeRate;
                    _vm.PaymentMap = _vm.ReviewDataModel.PaymentMap;
                    _vm.Currency = _vm.ReviewDataModel.Currency;
                    _vm.SourceAccountNumber = _vm.ReviewDataModel.SourceAccountNumber;
                    _vm.DestinationAccountNumber = _vm.ReviewDataModel.DestinationAccountNumber;
                    _vm.DisplayAmount = _vm.ReviewDataModel.DisplayAmount;
                    _vm.DisplayRate = _vm.ReviewDataModel.DisplayRate;
                    _vm.Notes = _vm.ReviewDataModel.Notes;
                    _vm.Amount = _vm.ReviewDataModel.Amount;
                    _vm.isShowRate = _vm.ReviewDataModel.IsShowRate;
                    _vm.Fee = _vm.ReviewDataModel.Fee;
                    _vm.IsFeeVisible = _vm.ReviewDataModel.IsFeeVisible;
                    _vm.isFromFavorite = _vm.ReviewDataModel.IsFromFavorite;
                    _vm.HighPriorityCurr = _vm.ReviewDataModel.HighPriorityCurr;
                    _vm.LowPriorityCurr = _vm.ReviewDataModel.LowPriorityCurr;
                    _vm.ScreenShot = _vm.ReviewDataModel.ScreenShot;
                    _vm.UploadedFileList = _vm.ReviewDataModel.UploadedFileList;
                }


                // Only reached with a non-null query, so a null query leaves the authorisation
                // popup without handlers.
                InitializeUIElement();
            }

            RestoreOriginalStatusBarColor();
        }
    }

    protected override void OnNavigatedTo(NavigatedToEventArgs args)
    {
        base.OnNavigatedTo(args);

        // The first navigation marks the page as loaded, which closes ApplyQueryAttributes for
        // later calls, and hides any loader still showing.
        if (!_vm.IsLoadedFirstTime)
        {
            _vm.IsLoadedFirstTime = true;
            AppUtility.DrarariaUtilityImpl?.HideLoader();

        }
    }

    private void RestoreOriginalStatusBarColor()
    {
        try
        {
            // The lookup throws if the dictionary or key is missing; the exception is swallowed
            // and the status bar keeps its current colour.
            statusBar.StatusBarColor = (Color)AppUtility.MergedDictionaries["Colors"]["lipstick"];
        }
        catch { }
    }

    public void InitializeUIElement()
    {
        // Routes each choice in the authorisation popup to its handler; every handler ends by
        // resubmitting the payment or by opening the PIN page.
        authorisationMechanism.PerformFingerprintInvoke += PerformFingerpringAuthorization;
        authorisationMechanism.PerformDigipassInvoke += PerformDigiPassAuthorisation;
        authorisationMechanism.PerformPinInvoke += PerformPinAuthorisation;
        authorisationMechanism.PerformOTPInvoke += PerformOTPAuthorisation;
        authorisationMechanism.OnPopupDisappeared += AuthorisationMechanismPopup_OnPopupDisappeared;

        // Read after the query values are stored, so _detail reflects the "62" model when one was
        // passed.
        _detail = _vm.detail;

        
    }

    protected override bool OnBackButtonPressed()
    {
        // Returning true consumes the hardware back button, so the page is left only through its
        // tap gestures or the flow's own navigation.
        return true;
    }
    protected override void OnAppearing()
    {
        base.OnAppearing();
        // Rebinds the panel each time the page appears, and re-enables input that Button_Clicked
        // may have disabled.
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

    private void NavigateToPin()
    {
        // Opens the PIN page with PerformNavigation as its callback and the current otpId; the
        // returned page is kept so HandlePerformOverseasPaymentResponse can report errors on it.
        _page = AppUtility.DrarariaUtilityImpl?.PushOpenPinVerification(PerformNavigation, 0x01, "", otpId);
    }

    /// <summary>
    /// Callback from the PIN page: stores its error handler on the view model so a failed creation
    /// reply can notify the PIN page, adopts a new OTP id when one is given, then resubmits the
    /// payment with the entered code.
    /// </summary>
    private void PerformNavigation(string pinCode, string authenticationType, Action onError, string otpid = "")
    {

        _vm.OnError = onError;
        if (!string.IsNullOrEmpty(otpid))
        {
            otpId = otpid;
        }
        PerformCreation(pinCode, authenticationType, onError);
    }

    private void Button_Clicked(object sender, EventArgs e)
    {
        // The debouncer, keyed on the button id, filters repeated taps; an accepted tap drops any
        // old PIN page reference and blocks input while the request runs.
        if (EventDebouncer.ShouldBounce(((Button)sender).Id.ToString()))
        {
            _page = null;
            _vm.IsInputTransparent = true;
            GetAuthorisationMechanism();
        }
    }

    private void GetAuthorisationMechanism()
    {
        // Step "1" asks the service for authorisation options; no credential is sent yet, so pin
        // and type are null.
        _vm.CreateStep = "1";
        PerformCreation(null, null, null);
    }

    private async Task NavigateToTransfer(IList<BFDictionary<string, string>> result)
    {

        // A record whose "1017" value is "50" leads to the receipt; only the first such record
        // supplies its values.
        if (result.Any(x => x["1017"].Equals("50")))
        {
            var whDataBundle = result.Where(x => x["1017"].Equals("50")).First();
            var seperatorGroup = _vm.SourceAccountNumber;
            int position1 = seperatorGroup.IndexOf("(");
            int position2 = seperatorGroup.IndexOf(")");
            string nickName = seperatorGroup.Substring(position1 + 1, position2 - position1 - 1);

            // Receipt rows are keyed by localised labels; the account numbers come from the
            // response record, not from the view model.
            var data = new BFDictionary<string, string>
                {

                    { DraraRiaResx.label_from_acc, AppUtility.FormatAccountNumberForDisplay(whDataBundle["1078"]) },
                    { DraraRiaResx.label_to_acc, AppUtility.FormatAccountNumberForDisplay(whDataBundle["1058"]) },
                    { DraraRiaResx.label_trx_ID, whDataBundle["1439"] }
                };
            if (!string.IsNullOrWhiteSpace(whDataBundle["1060"]))
            {
                data.Add(DraraRiaResx.label_Reference_ID, whDataBundle["1060"]);
            }

            data.Add(DraraRiaResx.label_Purpose_of_transfer, _vm.Notes);
            // Recurring payments add schedule rows: when "1307" equals the OneTimeSchedule
            // frequency, the "2382" date is labelled as the transfer date, otherwise as the start
            // date; an empty value gives an empty row, and dates use the "dd MMM yyyy" pattern in
            // the resource culture.
            if (_vm.PaymentMap["1063"].Equals("Recurring"))
            {
                data[DraraRiaResx.lbl_whenToTransfers] = DraraRiaResx.Transfer_Later_Text;
                data[DraraRiaResx.cb_Transfers_frequency_withootcolon] = _vm.PaymentMap["1328"];

                if (Convert.ToInt32(_vm.PaymentMap["1307"]) == Convert.ToInt32(RecurringPaymentFrequency.OneTimeSchedule))
                {
                    data[DraraRiaResx.label_transfer_date] = _vm.PaymentMap["2382"] != "" ? Convert.ToDateTime(_vm.PaymentMap["2382"]).ToString("dd MMM yyyy", DraraRiaResx.Culture) : "";
                }
                else
                {
                    data[DraraRiaResx.label_start_dt] = _vm.PaymentMap["2382"] != "" ? Convert.ToDateTime(_vm.PaymentMap["2382"]).ToString("dd MMM yyyy", DraraRiaResx.Culture) : "";
                }
                // The end date row is added only when "1934" exists and "1337" is not "0".
                if (_vm.PaymentMap.ContainsKey("1934") && !"0".Equals(_vm.PaymentMap["1337"]))
                {
                    data[DraraRiaResx.label_end_date] = _vm.PaymentMap["1934"] != "" ? Convert.ToDateTime(_vm.PaymentMap["1934"]).ToString("dd MMM yyyy", DraraRiaResx.Culture) : "";
                }

            }


            // The type text depends on the instruction type in "1444" and on whether the payment
            // is recurring.
            data[DraraRiaResx.label_type] = AppUtility.GetInstructionTypeText(whDataBundle["1444"], _vm.PaymentMap["1063"].Equals("Recurring"));
            if (!string.IsNullOrEmpty(whDataBundle["2305"]))
            {
                data.Add(DraraRiaResx.label_internal_remark, whDataBundle["2305"]);
            }

            if (_vm.IsFeeVisible)
            {
                data.Add(DraraRiaResx.label_transfer_fee, AppUtility.ConvertAmountToCurrencySpecific(_vm.Fee, _vm.Currency, false, true, false));
            }
            if (_vm.isShowRate)
            {
                data.Add(DraraRiaResx.label_rate, _vm.DisplayRate);
            }
            // The reason row is always added, and is empty when "1062" is blank.
            data.Add(DraraRiaResx.label_reason_without_colon, !string.IsNullOrWhiteSpace(whDataBundle["1062"]) ? whDataBundle["1062"] : string.Empty);
            // Starts an account-with-balance fetch in the background; the receipt does not wait
            // for it.
            Task.Factory.StartNew(async () =>
            {
                return AppUtility.WebServiceManager.NativeMBGetAccountWithBalanceAsync();
            });
            // Screen capture and navigation run on the main thread; the captured bytes go to the
            // popup under key "78" together with the rows, title, formatted date, amount and
            // status.
            MainThread.BeginInvokeOnMainThread(async () =>
            {

                var bytes = await AppUtility.AppImpl?.CaptureScreenAsync(true);

                // Status "Processed" shows the completed label and "Waiting For Checker" the
                // waiting-for-reviewer label; any other status is shown as received. Key "82" is
                // true only when the transfer did not start from a favourite.
                var parameters = new Dictionary<string, object>()
                {

                    {
                        "67",
                            data
                    },
                    {
                        "70",
                        DraraRiaResx.label_transfer
                    },
                    {
                        "71",
                        AppUtility.ConvertDateFromOneFormatIntoOther(
                            whDataBundle["1726"], "yyyy-MM-dd",
                            "dd MMM yyyy")
                    },
                    {
                        "72",
                        AppUtility.ConvertAmountToCurrencySpecific(whDataBundle["1036"], _vm.Currency, false, true, false)
                    },
                    {
                        "73",
                        whDataBundle["1473"].Equals("Processed")?DraraRiaResx.label_completed:whDataBundle["1473"].Equals("Waiting For Checker")?DraraRiaResx.cb_inst_status_waitingforReviewer:whDataBundle["1473"]
                    },
                    {
                        "74", "internationaltransfer.png"
                    },
                    {
                        "34", whDataBundle
                    },
                    {
                        "77",
                        (Color)AppUtility.MergedDictionaries["Colors"]["black-with-opacity"]

                    },
                    {
                        "78", bytes
                    },
                    {
                        "79", true
                    },
                    {
                        "81", true
                    },
                    {
                        "82", !_vm.isFromFavorite
                    },
                    {
                        "83", true
                    },
                    {
                        "84", false
                    }
                };
                AppUtility.DrarariaUtilityImpl?.NavigateToAsync("DraraRiaModalPopup", parameters);
            });


        }
        else if (result.Any(x => x["1017"].Equals("43")))
        {
            // A "43" record shows a success alert whose OK button runs InvokeDashboard.
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                AppUtility.DrarariaUtilityImpl?.HideLoader();
                 await AppUtility.DrarariaUtilityImpl?.ShowDrarariaAlert(AppUtility.GetResouceValueForChannel("drararia"),
                 DraraRiaResx.transfer_update_success_msg, DraraRiaResx.btnOk, null, InvokeDashboard);
            });

        }
        else
        {
            // Any other reply shows a fixed English alert and then hides the loader.
            await MainThread.InvokeOnMainThreadAsync(async () =>
            {
                await AppUtility.DrarariaUtilityImpl?.ShowDrarariaAlert("Information", "Some issue occured in Processing this request.", "OK");
                AppUtility.DrarariaUtilityImpl?.HideLoader();
            });
        }



    }

    private void InvokeDashboard(Shared.Models.Request r)
    {
        // Alert callback: shows a loader, then asks the account service to run.
        AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);

        AppUtility.ServiceImpl?.CallAccountService(null, true);
    }


    #region Image upload Authorisation

    public void PerformCreation(string pinCode, string authenticationType, Action onError)
    {
        // Builds the request list in order: the payment map with credential fields, a fixed "166"
        // record filled from the payment map, then each uploaded file record.
        AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);
        var requestList = new ObservableCollection<Dictionary<string, string>>();
        BFDictionary<string, string> dict1 = new BFDictionary<string, string>();
        // dict1 now refers to the view model's PaymentMap itself, so the fields written below stay
        // in PaymentMap and are present again on the next call.
        dict1 = _vm.PaymentMap;
        var senderAccNumber = dict1["102"];
        dict1["1496"] = AppUtility.UserFingerprintHashKey;
        dict1["1253"] = Service.INTERNATIONAL_PAYMENTS.ToString();
        dict1["1654"] = AppUtility.UserFaceIdHashKey;
        dict1["1653"] = AppUtility.UserBiometricHashKey;
        dict1["1233"] = _vm.SelectedAuthenticationType;
        // Keys "1626" and "1625" are removed and then set again, "1626" to the pin code and "1625"
        // to empty, so each call replaces whatever an earlier attempt left there.
        dict1.Remove("1626");
        dict1["1232"] = otpId;
        dict1["1084"] = pinCode;
        dict1.Remove("1625");

        dict1["1626"] = pinCode;
        dict1["1625"] = String.Empty;
        // CreateStep is "1" on the first call and "2" once an authorisation bundle has been
        // received.
        dict1["2522"] = _vm.CreateStep;

        requestList.Add(dict1);
        var dict2 = new BFDictionary<string, string>();
        dict2.Add("1017", "166");
        dict2["1253"] = Service.INTERNATIONAL_PAYMENTS.ToString();
        dict2["1171"] = _vm.PaymentMap["1036"];
        dict2["1216"] = _vm.PaymentMap["1216"];
        dict2["1070"] = _vm.PaymentMap["1035"];
        dict2["1061"] = String.Empty;
        dict2["1309"] = "N";

        requestList.Add(dict2);
        foreach (BFDictionary<string, string> dict in _vm.UploadedFileList)
        {
            requestList.Add(dict);
        }

        // The web call and its handling run on a worker thread; ProcessCreateAuthResult and
        // NavigateToTransfer post their UI work to MainThread.
        Task.Run(async () =>
        {
            var result = await AppUtility.WebServiceManager.NativeMBPerformOverseasPaymentForCreateAsync(requestList);
            HandlePerformOverseasPaymentResponse(result);

        });
    }
    public void HandlePerformOverseasPaymentResponse(IList<BFDictionary<string, string>> parsedResponse)
    {
        // Errors are reported on the PIN page when one is open, otherwise on this page; on failure
        // the loader is hidden and the PIN page's error callback, if set, is called.
        if (Utility.CheckForException(parsedResponse, _page != null ? _page : this))
        {
            // A "78" record means authorisation is still required: the mechanism popup is prepared
            // and CreateStep moves to "2", so the next PerformCreation submits the credential. Any
            // other reply is final: the local cache is updated in the background and the result is
            // shown.
            if (parsedResponse.Any(x => x["1017"].Equals("78")))
            {
                ProcessCreateAuthResult(parsedResponse);

                _vm.CreateStep = "2";
            }
            else
            {
                Task.Factory.StartNew(() =>
                {
                    Utility.UpdateCustomerRelatedLocalCacheForService(parsedResponse, Service.INTERNATIONAL_PAYMENTS.ToString());

                });
                _ = NavigateToTransfer(parsedResponse);
            }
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
    #endregion

    #region TapGesture Event

    private void OuterTapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        // Tapping outside closes the authorisation popup and gives input back to the page.
        authorisationMechanism.IsVisible = false;
        _vm.IsInputTransparent = false;
    }

    #endregion

    #region Authorisation Mechanism
    /// <summary>
    /// Sets the chosen mechanism and maps its code to a stored hash key: "1651" to face id, "1332"
    /// to fingerprint, "1652" to biometric; any other code leaves the key empty. On success the
    /// popup closes and the payment is resubmitted without a pin, since PerformCreation always
    /// writes all three hash keys.
    /// </summary>
    private async void PerformFingerpringAuthorization(string authorizationMechanism)
    {
        string FingerPrintHashKey = string.Empty;

        _vm.SelectedAuthenticationType = !string.IsNullOrWhiteSpace(authorizationMechanism) ? authorizationMechanism : string.Empty;

        switch (authorizationMechanism)
        {
            case "1651":
                FingerPrintHashKey = AppUtility.UserFaceIdHashKey;
                break;
            case "1332":
                FingerPrintHashKey = AppUtility.UserFingerprintHashKey;
                break;
            case "1652":
                FingerPrintHashKey = AppUtility.UserBiometricHashKey;
                break;

        }
        if (await _vm.PerformFingerprintAuthentication(authorizationMechanism, FingerPrintHashKey))
        {
            authorisationMechanism.IsVisible = false;
            AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);
            PerformCreation(null, null, null);
        }
    }
    /// <summary>
    /// Whenever the popup closes, input is re-enabled.
    /// </summary>
    private void AuthorisationMechanismPopup_OnPopupDisappeared()
    {
        _vm.IsInputTransparent = false;
    }


    private void PerformOTPAuthorisation(string authorizationMechanism)
    {
        // Stores the mechanism code and requests a new OTP, which opens the PIN page when it
        // succeeds.
        _vm.SelectedAuthenticationType = !string.IsNullOrWhiteSpace(authorizationMechanism) ? authorizationMechanism : string.Empty;
        GenerateOTP();
    }

    private async void GenerateOTP()
    {
        // Requests an OTP for international payments with a single "62" record, then hands the
        // reply to NativeMBGenerateOTPResult.
        AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);
        var requestList = new ObservableCollection<Dictionary<string, string>>();
        var dict = new BFDictionary<string, string>();
        dict.Add("1017", "62");
        dict["1253"] = Service.INTERNATIONAL_PAYMENTS.ToString();

        requestList.Add(dict);
        NativeMBGenerateOTPResult(await AppUtility.WebServiceManager.NativeMBGenerateOTPAsync(requestList));
    }

    public void NativeMBGenerateOTPResult(IList<BFDictionary<string, string>> rlist)
    {
        var parsedResponse = rlist;
        AppUtility.DrarariaUtilityImpl?.HideLoader();
        // On success the OTP id comes from the first "166" record when there is one, and the PIN
        // page opens with it; on failure no PIN page opens.
        if (Utility.CheckForException(parsedResponse, this))
        {
            if (parsedResponse.Any(x => x["1017"].Equals("166")))
            {
                otpId = parsedResponse.FirstOrDefault(x => x["1017"].Equals("166"))["1232"];
            }
            NavigateToPin();
        }

    }

    private void PerformDigiPassAuthorisation(string authorizationMechanism)
    {
        // Digipass and PIN both open the PIN page with the current otpId; only the stored
        // mechanism code differs.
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
    #endregion

    #region TapGestureEvent

    private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        // Both close gestures pop this page; they are the page's own exits, since the hardware
        // back button is consumed.
        MainThread.BeginInvokeOnMainThread(async () =>
        {
             await Navigation.PopAsync();
        });
    }
    private void CloseTapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        MainThread.BeginInvokeOnMainThread(async () =>
        {
            await Navigation.PopAsync();
        });
    }
    #endregion
    private void ProcessCreateAuthResult(IList<BFDictionary<string, string>> parsedResponse)
    {
        if (parsedResponse.Any(x => x["1017"].Equals("78")))
        {
            var authDB = parsedResponse.First(x => x["1017"].Equals("78"));
            // "1237" lists the supported mechanisms separated by ';', so "FP;PIN" gives two
            // entries.
            var supportedMechanisms = authDB["1237"].Split(';');


            // Exactly one entry "OTP" skips the popup and starts OTP authorisation with code
            // "1230".
            if (supportedMechanisms.Count() == 1 && supportedMechanisms[0].Equals("OTP"))
            {
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    PerformOTPAuthorisation("1230");
                });

                return;
            }

            // With no preselected mechanism, "1332" is chosen when "FP" is supported and a
            // fingerprint hash is stored for the lowercased logon key, else "1827" when "PIN" is
            // supported; for "FP;PIN" with no stored hash the result is "1827".
            var currentAuthMech = _vm.CurrentAuthorisationMechanism;
            var myDatabase = AppUtility.GetDatabaseAsync().Result;
            if (string.IsNullOrWhiteSpace(currentAuthMech)
               && supportedMechanisms.Contains("FP")
               && !string.IsNullOrEmpty(myDatabase.CheckAndRetrieveAppProperty("FINGERPRINT_HASH_" + AppUtility.LogonKey.ToLower())))
            {
                currentAuthMech = "1332";
            }
            else if (string.IsNullOrWhiteSpace(currentAuthMech)
              && supportedMechanisms.Contains("PIN"))
            {
                currentAuthMech = "1827";
            }

            // The popup gets a blurred screen capture as background, the chosen mechanism and the
            // bundle.
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                AppUtility.DrarariaUtilityImpl?.HideLoader();
                var bytes = await AppUtility.AppImpl?.CaptureScreenAsync(true);

                authorisationMechanism.BGColor = (Color)AppUtility.MergedDictionaries["Colors"]["black-with-opacity"];
                authorisationMechanism.ImgBAr = bytes;
                authorisationMechanism.BlurImage = true;
                authorisationMechanism.CurrentAuthorisationMechanism = currentAuthMech;
                authorisationMechanism.StatusBarColor += ChangeStatusBarColor;
                authorisationMechanism.AuthorisationBundle = authDB;

                // When no OTP, biometric or Digipass is available and "1827" was chosen, the PIN
                // page opens directly instead of the popup.
                if (!authorisationMechanism.IsOtpAvailable && !authorisationMechanism.IsBiometricAvailable && !authorisationMechanism.IsDigipassAvailable && "1827".Equals(currentAuthMech))
                {
                    PerformPinAuthorisation("1827");
                }
                else
                {
                    authorisationMechanism.IsVisible = true;
                    AppUtility.DrarariaUtilityImpl?.HideLoader();
                }

            });
        }
        else
        {
            // Without a "78" record, input is re-enabled and the loader hidden.
            _vm.IsInputTransparent = false;
            AppUtility.DrarariaUtilityImpl?.HideLoader();
        }
    }
}
