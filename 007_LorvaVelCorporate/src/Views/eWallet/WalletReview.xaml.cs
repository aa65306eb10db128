/*
 * Receives a pending wallet transfer through navigation query data, shows it for confirmation, and
 * submits it after the user authorises. ApplyQueryAttributes copies the incoming ReviewDataModel
 * onto the view model once, and OnAppearing binds the confirmation summary to ConfirmationPanel. A
 * button tap runs GetAuthorisationMechanism, which asks the web service which mechanisms apply.
 * NativeMBGetAuthorisationMechanismResult then opens either the PIN page or the authorisation
 * chooser, whose events lead to PerformCreation, NativeMBTransferToEWalletResult and finally
 * NavigateToTransfer, which opens the result popup. _vm.IsInputTransparent blocks taps while a
 * request is running, and _page decides where errors are shown.
 */
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.ViewModel.eWallet;
using LorvaVel.Corporate.Renderer;
using LorvaVel.Shared;
using LorvaVel.Shared.Data;
using LorvaVel.Shared.Resources;
using CommunityToolkit.Maui.Behaviors;
using Microsoft.Maui.Controls.Shapes;
using System.Collections.ObjectModel;
using LorvaVel.Shared.Models;

namespace LorvaVel.Corporate.Views.eWallet;

public partial class WalletReview : ContentPage, IQueryAttributable
{
	internal bool _isInitialised;
	internal VMWalletReview _vm;
	/// <summary>
	/// Confirmation model received under key "62"; OnAppearing assigns it to
	/// ConfirmationPanel.DataSource every time the page appears.
	/// </summary>
	internal VMPaymentConfirmation _pc;
	/// <summary>
	/// PIN verification page returned by PushOpenPinVerification, or null when no PIN page is open.
	/// NativeMBTransferToEWalletResult shows errors on it when it is set.
	/// </summary>
	internal ContentPage _page;

    public WalletReview(VMWalletReview vm)
    {
        InitializeComponent();

        this._vm = vm;
        // Hands this page to the view model so that view-model code can refer back to it.
        vm.RemoveSafeAreaInset(this);
        vm.ContentPage = this;

        BindingContext = _vm;
    }

    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        // OnNavigatedTo sets IsLoadedFirstTime, so the copy below and InitializeUIElement run only
        // for the first query. Later queries, such as on returning to this page, leave the state
        // alone and add no second set of event handlers.
        if (!_vm.IsLoadedFirstTime)
        {
            if (query != null)
            {
                if (query.ContainsKey("62") && query["62"] is VMPaymentConfirmation)
                {
                    // The summary the confirmation panel shows (_pc, which nothing else set).
                    _vm.PaymentConfirmationModel = _pc = query["62"] as VMPaymentConfirmation;
                }
                if (query.ContainsKey("63") && query["63"] is ReviewDataModel)
                {
                    _vm.ReviewDataModel = query["63"] as ReviewDataModel;
                }

                _vm.ExchangeRate = Convert.ToDouble(_vm.ReviewDataModel.ExchangeRate);
                _vm.PaymentMap = _vm.ReviewDataModel.PaymentMap;
                _vm.Fee = Convert.ToDouble(_vm.ReviewDataModel.Fee);
                _vm.IsFeeVisible = _vm.ReviewDataModel.IsFeeVisible;
                _vm.Currency = _vm.ReviewDataModel.Currency;
                _vm.SourceAccountNumber = _vm.ReviewDataModel.SourceAccountNumber;
                _vm.WalletBeneficiaryName = _vm.ReviewDataModel.WalletBeneficiaryName;
                _vm.WalletID = _vm.ReviewDataModel.WalletID;
                _vm.WalletProvider = _vm.ReviewDataModel.WalletProvider;
                _vm.Notes = _vm.ReviewDataModel.Notes;
                _vm.Amount = _vm.ReviewDataModel.Amount;
                _vm.DisplayAmount = _vm.ReviewDataModel.DisplayAmount;
                _vm.isShowRate = _vm.ReviewDataModel.IsShowRate;
                _vm.HighPriorityCurr = _vm.ReviewDataModel.HighPriorityCurr;
                _vm.LowPriorityCurr = _vm.ReviewDataModel.LowPriorityCurr;
                _vm.ScreenShot = _vm.ReviewDataModel.ScreenShot;
                _vm.IsInvoiceWithAmountCurrency = _vm.ReviewDataModel.IsInvoiceWithAmountCurrency;
                _vm.MerchantId = _vm.ReviewDataModel.MerchantID;
                _vm.MerchantCode = _vm.ReviewDataModel.MerchantCode;
                _vm.MerchantCategory = _vm.ReviewDataModel.MerchantCategory;
                _vm.MerchantName = _vm.ReviewDataModel.MerchantName;
                _vm.MerchantNameDisplay = _vm.ReviewDataModel.MerchantNameDisplay;
                _vm.MerchantFieldName = _vm.ReviewDataModel.MerchantFieldName;
                _vm.MerchantPrefix = _vm.ReviewDataModel.MerchantPrefix;
                _vm.MerchantImage = _vm.ReviewDataModel.MerchantImage;
            }

            InitializeUIElement();
        }

        // Runs on every query, not just the first, so the status bar colour is reset each time
        // this page is reached.
        RestoreOriginalStatusBarColor();
    }

    protected override void OnNavigatedTo(NavigatedToEventArgs args)
    {
        base.OnNavigatedTo(args);
        if (!_vm.IsLoadedFirstTime)
        {
            // Navigation query attributes are applied before OnNavigatedTo, so setting the flag
            // here lets the first query through and blocks later ones.
            _vm.IsLoadedFirstTime = true;
            AppUtility.BankflexUtilityImpl.HideLoader();
        }
    }

    void RestoreOriginalStatusBarColor()
    {
        // A missing "lipstick" entry or a value that is not a Color is swallowed, and the current
        // colour stays.
        try { statusBar.StatusBarColor = (Color)AppUtility.MergedDictionaries["Colors"]["lipstick"]; } catch { }
    }

    public void InitializeUIElement()
    {
        redBox.IsVisible = false;
        // The handlers are added with +=, so this must run only once or each event would fire its
        // handler more than once.
        authorisationMechanism.PerformFingerprintInvoke += PerformFingerpringAuthorization;
        authorisationMechanism.PerformDigipassInvoke += PerformDigiPassAuthorisation;
        authorisationMechanism.PerformPinInvoke += PerformPinAuthorisation;
        authorisationMechanism.OnPopupDisappeared += AuthorisationMechanismPopup_OnPopupDisappeared;
    }

    protected override bool OnBackButtonPressed()
    {
        // Returning true consumes the hardware back button. The page is left through
        // OuterTapGestureRecognizer_Tapped instead.
        return true;
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
        if (BindingContext != null)
        {
            // Reloads _vm from the binding context in case it was replaced after construction.
            _vm = BindingContext as VMWalletReview;
        }
        _vm.IsFeeRateBoxVisible = _vm.IsTransferFeeVisible;
        ConfirmationPanel.DataSource = _pc;
        if (!_isInitialised)
        {
            _isInitialised = true;
        }

        // Input is enabled again on every appearance, for example after the PIN page closes.
        ConfirmationPanel.IsVisible = true;
        _vm.IsInputTransparent = false;
        AppUtility.BankflexUtilityImpl.HideLoader();
    }

    private void Button_Clicked(object sender, EventArgs e)
    {
        // The debouncer is keyed by the button's Id, and a tap it rejects is ignored.
        if (!EventDebouncer.ShouldBounce(((Button)sender).Id.ToString()))
            return;

        // Blocks further taps until a failed response or the chooser closing enables input again.
        _vm.IsInputTransparent = true;

        // Clears any earlier PIN page so the next error goes to this page unless NavigateToPin
        // opens a new one.
        _page = null;
        GetAuthorisationMechanism();
    }

    private async void GetAuthorisationMechanism()
    {
        AppUtility.BankflexUtilityImpl.ShowLoader(BankFlexResx.loading_msg);

        // The request is a collection with one dictionary. Values come from PaymentMap keys
        // "1036", "1216" and "1070", and the "1036" value is sent twice, again under "1171".
        var objects = new ObservableCollection<Dictionary<string, string>>();
        var paramsIn = new BFDictionary<string, string>
        {
            { "1017", "62" },
            { "1253", "TRANSFER_LOCAL_WALLET" },
            { "1036", _vm.PaymentMap["1036"] },
            {"1171", _vm.PaymentMap["1036"] },
            { "1216", _vm.PaymentMap["1216"] },
            { "1070", _vm.PaymentMap["1070"] },
            { "1126", _vm.MerchantId },
            { "1061", string.Empty },
            { "1309", "N" }
        };

        objects.Add(paramsIn);
        NativeMBGetAuthorisationMechanismResult(await AppUtility.WebServiceManager.NativeMBGetAuthorisationMechanismAsync(objects));
    }

    public void NativeMBGetAuthorisationMechanismResult(IList<BFDictionary<string, string>> rsList)
    {
        AppUtility.BankflexUtilityImpl.HideLoader();
        IList<BFDictionary<string, string>> parsedResponse = rsList;
        AppUtility.BankflexUtilityImpl.HideLoader();
        // When CheckForException returns false, the else branch enables input so the user can try
        // again.
        if (Utility.CheckForException(parsedResponse, this))
        {
            if (parsedResponse.Any(x => x["1017"].Equals("78")))
            {
                BFDictionary<string, string> authDB = parsedResponse.First(x => x["1017"].Equals("78"));

                // Key "1237" holds a semicolon-separated list of mechanisms. For example, "PIN;FP"
                // splits into ["PIN", "FP"].
                string[] authMech = authDB["1237"].Split(';');

                // When PIN is the only mechanism, the chooser is skipped and the PIN page opens at
                // once with "1827" as the selected type.
                if (authMech.Count() == 1 && authMech[0].Equals("PIN"))
                {
                    MainThread.BeginInvokeOnMainThread(async () =>
                    {
                        PerformPinAuthorisation("1827");
                    });

                    return;
                }

                // .Result blocks this thread until the local database is available.
                var db = AppUtility.GetDatabaseAsync().Result;

                string currentAuthMech = _vm.CurrentAuthorisationMechanism;

                // Picks a default only when the view model has none. It chooses "1332" if "FP" is
                // offered and a fingerprint hash is stored for the lower-cased logon key,
                // otherwise "1827" if "PIN" is offered. "PIN;FP" with no stored hash therefore
                // gives "1827".
                if (string.IsNullOrWhiteSpace(currentAuthMech) && authMech.Contains("FP") && !string.IsNullOrEmpty(db.CheckAndRetrieveAppProperty($"FINGERPRINT_HASH_{AppUtility.LogonKey.ToLower()}")))
                {
                    currentAuthMech = "1332";
                }
                else if (string.IsNullOrWhiteSpace(currentAuthMech) && authMech.Contains("PIN"))
                {
                    currentAuthMech = "1827";
                }

                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    AppUtility.BankflexUtilityImpl?.HideLoader();

                    // The screenshot becomes the blurred background behind the authorisation
                    // control.
                    byte[] snapshot = await AppUtility.AppImpl?.CaptureScreenAsync();

                    authorisationMechanism.BGColor = (Color)Application.Current.Resources["black-with-opacity"];
                    authorisationMechanism.ImgBAr = snapshot;
                    authorisationMechanism.BlurImage = true;
                    authorisationMechanism.CurrentAuthorisationMechanism = currentAuthMech;
                    authorisationMechanism.StatusBarColor += ChangeStatusBarColor;
                    authorisationMechanism.AuthorisationBundle = authDB;
                    // When the control reports no OTP, biometric or Digipass option, a "1827"
                    // default goes straight to the PIN page. Any other case shows the chooser.
                    if (!authorisationMechanism.IsOtpAvailable && !authorisationMechanism.IsBiometricAvailable && !authorisationMechanism.IsDigipassAvailable)
                    {
                        if ("1827".Equals(currentAuthMech))
                        {
                            PerformPinAuthorisation("1827");
                        }
                        else
                        {
                            authorisationMechanism.IsVisible = true;
                        }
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
            _vm.IsInputTransparent = false;
        }
    }

    private void NavigateToPin()
    {
        // The three-argument PerformPinAuthorisation overload is the callback the PIN page calls
        // with the entered PIN. The returned page is kept in _page so transfer errors appear on
        // it.
        _page = AppUtility.BankflexUtilityImpl?.PushOpenPinVerification(PerformPinAuthorisation, (byte)1);
    }

    private void PerformPinAuthorisation(string pinCode, string authenticationType, Action onError)
    {
        AppUtility.BankflexUtilityImpl.ShowLoader(BankFlexResx.loading_msg);
        // Saved on the view model so NativeMBTransferToEWalletResult can call it if the transfer
        // fails.
        _vm.OnError = onError;
        PerformCreation(pinCode, authenticationType, onError);
    }

    private async void PerformFingerpringAuthorization(string authorizationMechanism)
    {
        string fingerprintHashWithCheck = string.Empty;
        _vm.SelectedAuthenticationType = !string.IsNullOrWhiteSpace(authorizationMechanism) ? authorizationMechanism : string.Empty;

        // Picks the stored hash that matches the mechanism code. An unknown code leaves the hash
        // empty.
        switch (authorizationMechanism)
        {
            case "1651":
                fingerprintHashWithCheck = AppUtility.UserFaceIdHashKey;
                break;
            case "1332":
                fingerprintHashWithCheck = AppUtility.UserFingerprintHashKey;
                break;
            case "1652":
                fingerprintHashWithCheck = AppUtility.UserBiometricHashKey;
                break;
        }

        bool IsAuthenticated = await _vm.PerformFingerprintAuthentication(authorizationMechanism, fingerprintHashWithCheck);

        // The chooser is hidden and the transfer submitted only after authentication succeeds, and
        // then with a null PIN. A failed check does nothing here.
        if (IsAuthenticated)
        {
            authorisationMechanism.IsVisible = false;
            AppUtility.BankflexUtilityImpl.ShowLoader(BankFlexResx.loading_msg);
            PerformCreation(null, null, null);
        }
    }

    private void PerformPinAuthorisation()
    {
    }

    private void AuthorisationMechanismPopup_OnPopupDisappeared()
    {
        // Closing the chooser enables input again, which the button tap had blocked.
        _vm.IsInputTransparent = false;
    }

    private void PerformDigiPassAuthorisation(string authorizationMechanism)
    {
        _vm.SelectedAuthenticationType = !string.IsNullOrWhiteSpace(authorizationMechanism) ? authorizationMechanism : string.Empty;
        // The Digipass choice opens the same PIN page as the PIN choice, with only the selected
        // type differing.
        NavigateToPin();
    }

    private void PerformPinAuthorisation(string authorizationMechanism)
    {
        _vm.SelectedAuthenticationType = !string.IsNullOrWhiteSpace(authorizationMechanism) ? authorizationMechanism : string.Empty;
        NavigateToPin();
    }

    public async void PerformCreation(string pinCode, string authenticationType, Action onError)
    {
        var objects = new ObservableCollection<Dictionary<string, string>>();
        var paymentMap = _vm.PaymentMap;
        // All three stored hashes are always sent, and "1233" carries the type that was actually
        // chosen.
        paymentMap["1496"] = AppUtility.UserFingerprintHashKey;
        paymentMap["1654"] = AppUtility.UserFaceIdHashKey;
        paymentMap["1653"] = AppUtility.UserBiometricHashKey;

        paymentMap["1233"] = _vm.SelectedAuthenticationType;
        // Both keys are removed first so the Add calls below do not hit values left from an
        // earlier attempt. On the fingerprint path pinCode is null.
        paymentMap.Remove("1626");
        paymentMap.Remove("1625");
        paymentMap.Add("1626", pinCode);
        paymentMap.Add("1625", string.Empty);
        objects.Add(paymentMap);

        NativeMBTransferToEWalletResult(await AppUtility.WebServiceManager.NativeMBTransferToEWalletAsync(objects));

    }

    public void NativeMBTransferToEWalletResult(IList<BFDictionary<string, string>> rlist)
    {
        var parsedResponse = rlist;

        // Errors are shown on the PIN page if one was opened, otherwise on this page.
        if (Utility.CheckForException(parsedResponse, _page != null ? _page : this))
        {
            // The cache update runs in the background without being awaited, so the result
            // navigation starts right away.
            Task.Factory.StartNew(() =>
            {
                Utility.UpdateCustomerRelatedLocalCacheForService(parsedResponse, "TRANSFER_LOCAL_WALLET");
            });
            NavigateToTransfer(parsedResponse);
        }
        else
        {
            // On failure the loader is hidden and the saved onError callback, if any, runs.
            AppUtility.BankflexUtilityImpl.HideLoader();

                    if (_vm.OnError != null)
                        _vm.OnError();
        }
    }

    private async Task NavigateToTransfer(IList<BFDictionary<string, string>> result)
    {
        // Needs a response entry whose "1017" equals "50". Without one, only the loader is hidden.
        if (result.Any(x => x["1017"].Equals("50")))
        {
            if (result.Any(x => x["1017"].Equals("50")))
            {
                BFDictionary<string, string> whDataBundle = result.Where(x => x["1017"].Equals("50")).First();
                // The destination row uses the merchant field name as its label, or
                // label_to_Wallet when that name is blank.
                string FieldName = string.IsNullOrWhiteSpace(_vm.MerchantFieldName) ? BankFlexResx.label_to_Wallet : _vm.MerchantFieldName;
                var data = new BFDictionary<string, string>
                {
                    { $"{BankFlexResx.label_from_acc}", AppUtility.FormatAccountNumberForDisplay(whDataBundle["1930"]) },
                    { $"{BankFlexResx.label_trx_ID}", (!string.IsNullOrWhiteSpace(whDataBundle["1060"])? whDataBundle["1060"]: whDataBundle["1439"]) },
                    { $"{FieldName}", _vm.DestinationAccountNumberToShow ? AppUtility.FormatWalletNumberForDisplay(whDataBundle["1975"]) : _vm.WalletBeneficiaryName },
                };

                // A QR-scan transfer always reports the provider as "BAKONG".
                _vm.WalletProvider = _vm.IsFromQRScan ? "BAKONG" : _vm.WalletProvider;

                data.Add($"{BankFlexResx.label_type}", $"{BankFlexResx.transfer_to_ewallet}{_vm.WalletProvider}");
                data.Add($"{BankFlexResx.label_to_Provider}", $"{_vm.WalletProvider.ToUpper()}");

                // Shows one unit of LowPriorityCurr against the exchange rate converted for
                // HighPriorityCurr.
                if (_vm.isShowRate)
                    data.Add($"{BankFlexResx.label_rate}", $"{1} {_vm.LowPriorityCurr} = {string.Format("{0:0,0}", AppUtility.ConvertExchangeRateToCurrencySpecific(_vm.ExchangeRate.ToString(), _vm.HighPriorityCurr))}");
                // An empty note is replaced with a single space.
                data.Add($"{BankFlexResx.label_note_colon}", string.IsNullOrEmpty(whDataBundle["1067"]) ? " " : whDataBundle["1067"]);

                if (_vm.IsInvoiceWithAmountCurrency)
                {
                    whDataBundle["2111"] = "TRUE";
                }

                // When the response carries a non-empty "1036", both "1036" and "1515" are
                // overwritten with PaymentMap["1515"]. The popup amount under key "72" therefore
                // comes from that value.
                if (whDataBundle.ContainsKey("1036") && !(string.IsNullOrEmpty(whDataBundle["1036"])))
                {
                    whDataBundle["1036"] = Convert.ToString(_vm.PaymentMap["1515"]);
                    whDataBundle["1515"] = Convert.ToString(_vm.PaymentMap["1515"]);
                }


                // Starts a balance refresh without awaiting it and discards its result.
                Task.Factory.StartNew(async () =>
                {
                    return AppUtility.WebServiceManager.NativeMBGetAccountWithBalanceAsync();
                });

                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    byte[] snapshot = await AppUtility.AppImpl?.CaptureScreenAsync();

                    // Status "1473" is shown as label_completed for "Processed" and label_rejected
                    // for "Rejected", and any other value is shown as is. Key "80" is true only
                    // for "Processed". The date from "1726" is formatted as day, short month and
                    // year in the resource culture.
                    var navDict = new Dictionary<string, object>
                    {
                        { "67", data },
                        { "70", _vm.WalletBeneficiaryName },
                        { "71", Convert.ToDateTime(whDataBundle["1726"]).ToString("dd MMM yyyy", BankFlexResx.Culture)},
                        { "72", AppUtility.ConvertAmountToCurrencySpecific(whDataBundle["1036"], _vm.PaymentMap["1216"]) },
                        { "73", whDataBundle["1473"].Equals("Processed") ? BankFlexResx.label_completed : whDataBundle["1473"].Equals("Rejected")? BankFlexResx.label_rejected:whDataBundle["1473"]},
                        { "74", "bakong_icon_confirm" },
                        { "34", whDataBundle},
                        { "33", "TRANSFER_LOCAL_WALLET" },
                        { "77", (Color)AppUtility.MergedDictionaries["Colors"]["black-with-opacity"] },
                        { "78", snapshot},
                        { "79", true },
                        { "81", true },
                        { "82", true },
                        { "80", whDataBundle["1473"].Equals("Processed") },
                        { "83", true },
                        { "84", false },
                        { "55", _vm.MerchantImage},
                    };
                    AppUtility.BankflexUtilityImpl?.NavigateToAsync("BankFlexModalPopup", (IDictionary<string, object>)navDict);
                });
            }
            else
                AppUtility.BankflexUtilityImpl.HideLoader();
        }
        else
            AppUtility.BankflexUtilityImpl.HideLoader();
    }

    private ImageSource? GetMerchantImageContent(string merchantImageSource)
    {
        ImageSource? merchantImageContent = null;

        if (!string.IsNullOrEmpty(merchantImageSource))
        {
            // Convert.FromBase64String throws FormatException on text that is not valid base64.
            byte[] imageAsBytes = Convert.FromBase64String(merchantImageSource);
            if (imageAsBytes != null)
            {
                // The stream factory creates a new MemoryStream over the same bytes each time the
                // image is loaded.
                merchantImageContent = ImageSource.FromStream(() => new MemoryStream(imageAsBytes));
            }
        }

        return merchantImageContent;
    }

    private void OuterTapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        // Because the back button is consumed, this outside tap is how the user leaves. It hides
        // the chooser, enables input and pops the page on the main thread.
        authorisationMechanism.IsVisible = false;

        _vm.IsInputTransparent = false;

        MainThread.BeginInvokeOnMainThread(async () =>
        {
            await Navigation.PopAsync();
        });
    }

    private void ChangeStatusBarColor()
    {
    }

}
