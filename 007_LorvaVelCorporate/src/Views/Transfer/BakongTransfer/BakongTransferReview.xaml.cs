/*
 * Shows a review page for a transfer and submits it after the user authorises it. Query attributes
 * supply review data, which is copied onto the view model once, and confirmation data for the
 * panel. A button tap asks the web service which authorisation mechanisms are allowed. A lone PIN
 * mechanism goes straight to the PIN page; otherwise an overlay over a blurred screenshot lets the
 * user choose. A successful biometric check, or a PIN entered on the pushed page, leads to
 * PerformCreation, which writes into the view model's PaymentMap and calls the create service. On
 * success the page refreshes caches and opens a result popup; on failure it calls the error
 * callback stored by the PIN path.
 */
using System.Threading.Tasks;
using System.Collections.ObjectModel;
using LorvaVel.Corporate.ViewModel.Transfer.BakongTransfer;
using LorvaVel.Corporate.Models;
using static LorvaVel.Shared.AppUtility;
using LorvaVel.Shared;
using LorvaVel.Shared.Data;
using System;
using System.Linq;
using LorvaVel.Shared.Resources;
using Microsoft.Maui.Controls;
using System.Collections;
using System.Collections.Generic;
using Microsoft.Maui.ApplicationModel;
using LorvaVel.Corporate.ViewModel;
using LorvaVel.Shared.Models;
using LorvaVel.Corporate.Common;
using static LorvaVel.Corporate.Common.Utility;
using Microsoft.Maui.Graphics;


namespace LorvaVel.Corporate.Views.Transfer.BakongTransfer;

/// <summary>
/// BakongTransferReview.
/// </summary>
public partial class BakongTransferReview : ContentPage, IQueryAttributable
{
    internal bool _isInitialised;
    /// <summary>
    /// Injected view model that holds the copied review values and the PaymentMap used for both
    /// service calls; OnAppearing reassigns it from BindingContext.
    /// </summary>
    internal VMBakongTransferReview _vm;
    /// <summary>
    /// Confirmation data taken from query key "62"; it stays null if the query lacks a matching
    /// entry, and it is assigned to ConfirmationPanel on every appearance.
    /// </summary>
    internal VMPaymentConfirmation _detail;
    /// <summary>
    /// Page returned when the PIN verification page is pushed; Button_Clicked clears it, so
    /// create-service errors go to the PIN page only when one was opened in the current attempt.
    /// </summary>
    internal ContentPage _page;

    /// <summary>
    /// Initializes a new instance of the BakongTransferReview class.
    /// </summary>
    /// <param name="vm">Parameter vm of the type VMBakongTransferReview.</param>
    public BakongTransferReview(VMBakongTransferReview vm)
    {
        InitializeComponent();
        _vm = vm;
        // The view model gets this page before the binding is set, so any page-dependent logic it
        // runs can reach the page.
        _vm.RemoveSafeAreaInset(this);
        _vm.ContentPage = this;
        BindingContext = _vm;
    }


    /// <summary>
    /// ApplyQueryAttributes method.
    /// </summary>
    /// <param name="query">Parameter query of the type IDictionary.</param>
    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {

        // ApplyQueryAttributes can run more than once, so copying and event wiring are guarded by
        // IsLoadedFirstTime; wiring twice would attach each authorisation handler twice.
        if (!_vm.IsLoadedFirstTime)
        {
            if (query != null)
            {
                if (query.ContainsKey("62") && query["62"] is VMPaymentConfirmation)
                {
                    _detail = query["62"] as VMPaymentConfirmation;
                }
                if (query.ContainsKey("63") && query["63"] is ReviewDataModel)
                {
                    _vm.ReviewDataModel = query["63"] as ReviewDataModel;
                }

                // Needs ReviewDataModel to be set here from key "63" or to be already set; the
                // copies below read from it unconditionally.
                _vm.ExchangeRate = _vm.ReviewDataModel.ExchangeRate;
                _vm.PaymentMap = _vm.ReviewDataModel.PaymentMap;
                _vm.Currency = _vm.ReviewDataModel.Currency;
                _vm.AccountNumber = _vm.ReviewDataModel.ToAccountNumber;
                _vm.SourceAccountNumber = _vm.ReviewDataModel.SourceAccountNumber;
                _vm.DestinationAccountNumber = _vm.ReviewDataModel.DestinationAccountNumber;
                _vm.Receiver = _vm.ReviewDataModel.Receiver;
                _vm.Notes = _vm.ReviewDataModel.Notes;
                _vm.Amount = _vm.ReviewDataModel.Amount;
                _vm.isShowRate = _vm.ReviewDataModel.IsShowRate;
                _vm.Fee = _vm.ReviewDataModel.Fee;
                _vm.IsFeeVisible = _vm.ReviewDataModel.IsFeeVisible;
                _vm.isFromFavorite = _vm.ReviewDataModel.IsFromFavorite;
                _vm.HighPriorityCurr = _vm.ReviewDataModel.HighPriorityCurr;
                _vm.LowPriorityCurr = _vm.ReviewDataModel.LowPriorityCurr;
                _vm.DestinationAccountName = _vm.ReviewDataModel.DestinationAccountName;

            }

            InitializeUIElement();
            _vm.IsLoadedFirstTime = true;
           
        }
        // Runs on every call, not only the first, so the status bar colour is reapplied each time
        // query attributes arrive.
        RestoreOriginalStatusBarColor();
    }

    void RestoreOriginalStatusBarColor()
    {
        try
        {
            // Any failure in the lookup or cast, such as a missing "lipstick" entry, is caught and
            // the current colour stays.
            this.statusBar.StatusBarColor = (Microsoft.Maui.Graphics.Color)AppUtility.MergedDictionaries["Colors"]["lipstick"];

        }catch(Exception e)
        {

        }
    }

    /// <summary>
    /// Connects the authorisation control's events to this page; ApplyQueryAttributes calls it
    /// once, behind its first-load guard.
    /// </summary>
    public void InitializeUIElement()
    {
        authorisationMechanism.PerformFingerprintInvoke += PerformFingerpringAuthorization;
        authorisationMechanism.PerformDigipassInvoke += PerformDigiPassAuthorisation;
        authorisationMechanism.PerformPinInvoke += PerformPinAuthorisation;
        authorisationMechanism.OnPopupDisappeared += AuthorisationMechanismPopup_OnPopupDisappeared;
    }

    /// <summary>
    /// OnBackButtonPressed method.
    /// </summary>
    protected override bool OnBackButtonPressed()
    {
        // Returning true consumes the hardware back press, so the page can be left only through
        // TapGestureRecognizer_Tapped.
        return true;
    }

    /// <summary>
    /// OnAppearing method.
    /// </summary>
    protected override void OnAppearing()
    {
        base.OnAppearing();

        if (BindingContext != null)
        {

            _vm = (BindingContext as VMBakongTransferReview);
        }
        // Reassigned on every appearance so the panel shows whatever _detail holds at that moment.
        ConfirmationPanel.DataSource = _detail;

        if (!_isInitialised)
        {
            _isInitialised = true;
        }

        ConfirmationPanel.IsVisible = true;
        // Re-enables the input that Button_Clicked disabled, for example when the user comes back
        // from the PIN page.
        _vm.IsInputTransparent = false;

        AppUtility.DrarariaUtilityImpl?.HideLoader();
        
    }


    protected override void OnDisappearing()
    {
        base.OnDisappearing();
    }

    private void NavigateToPin()
    {
        // The PIN page calls PerformNavigation with the entered code; the returned page is kept so
        // that later errors are shown on it.
        _page = AppUtility.DrarariaUtilityImpl?.PushOpenPinVerification(PerformNavigation, 1, "" );
    }
    
    private void PerformNavigation(string pinCode, string authenticationType, Action onError)
    {
        // Stores the PIN page's error callback so the create result handler can call it after the
        // asynchronous service call.
        _vm.OnError = onError;
        PerformCreation(pinCode, authenticationType, onError);
    }
    private void Button_Clicked(object sender, EventArgs e)
    {
        // Continues only when EventDebouncer.ShouldBounce returns true for this button's Id.
        if (EventDebouncer.ShouldBounce(((Button)sender).Id.ToString()))
        {
            _page = null;
            // Blocks page input while the mechanism lookup runs; a failed lookup, a tap outside
            // the overlay, an appearance or the popup closing turns it back on.
            _vm.IsInputTransparent = true;
            GetAuthorisationMechanism();
        }
    }
    private async void GetAuthorisationMechanism()
    {
        AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);
        ObservableCollection<Dictionary<string, string>> param = new ObservableCollection<Dictionary<string, string>>();

        BFDictionary<String, String> dic = new BFDictionary<string, string>();
        // One request entry with fixed values for "1017", "1253" and "1309", three values copied
        // from PaymentMap, and an empty "1061".
        dic.Add("1017", "62");
        dic["1253"] = "BAKONG_TRANSFER";
        dic["1171"] = _vm.PaymentMap["1036"];
        dic["1216"] = _vm.PaymentMap["1077"];
        dic["1070"] = _vm.PaymentMap["1070"];
        dic["1061"] = string.Empty;
        dic["1309"] = "N";
        param.Add(dic);
        NativeMBGetAuthorisationMechanismResult(await AppUtility.WebServiceManager.NativeMBGetAuthorisationMechanismAsync(param));
    }
    public void NativeMBGetAuthorisationMechanismResult(IList<BFDictionary<String, String>> rlist)
    {
        IList<BFDictionary<String, String>> parsedResponse = rlist;
        AppUtility.DrarariaUtilityImpl?.HideLoader();
        // Errors are reported on this page; only when CheckForException returns false is input
        // re-enabled here.
        if (Utility.CheckForException(parsedResponse, this))
        {
            if (parsedResponse.Any(x => x["1017"].Equals("78")))
            {
                BFDictionary<String, String> authDB = parsedResponse.First(x => x["1017"].Equals("78"));

                // "1237" lists mechanisms separated by ';', e.g. "FP;PIN" gives ["FP", "PIN"]; a
                // lone "PIN" skips the overlay and goes straight to PIN entry with "1827".
                string[] authMechs = authDB["1237"].Split(';');
                if (authMechs.Count() == 1 && authMechs[0].Equals("PIN"))
                {
                    MainThread.BeginInvokeOnMainThread(async () => { PerformPinAuthorisation("1827"); });
                    return;
                }
                // Keeps the view model's current choice if set. If not, "1332" is chosen when "FP"
                // is offered and a fingerprint hash is stored for the lower-cased LogonKey, else
                // "1827" when "PIN" is offered. For "FP;PIN" with no stored hash the result is
                // "1827"; if neither applies it stays empty.
                string currentAuthMech = _vm.CurrentAuthorisationMechanism;
                LorvaVelDatabase database = AppUtility.GetDatabaseAsync().Result;
                if (string.IsNullOrWhiteSpace(currentAuthMech) && authMechs.Contains("FP") && !string.IsNullOrEmpty(database.CheckAndRetrieveAppProperty("FINGERPRINT_HASH_" + LogonKey.ToLower())))
                {
                    currentAuthMech = "1332";
                }
                else if (string.IsNullOrWhiteSpace(currentAuthMech) && authMechs.Contains("PIN"))
                {
                    currentAuthMech = "1827";
                }
                // Overlay changes are made on the main thread; the screenshot taken here becomes
                // the overlay's blurred background.
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    
                    AppUtility.DrarariaUtilityImpl?.HideLoader();
                    var screenShotImageSource = await AppUtility.AppImpl?.CaptureScreenAsync(true);

                    authorisationMechanism.BGColor = (Microsoft.Maui.Graphics.Color)AppUtility.MergedDictionaries["Colors"]["black-with-opacity"];
                    authorisationMechanism.ImgBAr = screenShotImageSource;
                    authorisationMechanism.BlurImage = true;
                    authorisationMechanism.CurrentAuthorisationMechanism = currentAuthMech;
                    authorisationMechanism.StatusBarColor += ChangeStatusBarColor;
                    // The whole matched response entry is handed to the control, so it can read
                    // the mechanism details itself.
                    authorisationMechanism.AuthorisationBundle = authDB;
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

    /// <summary>
    /// NavigateToTransfer method.
    /// </summary>
    /// <param name="result">Parameter result of the type IList.</param>
    private async Task NavigateToTransfer(IList<BFDictionary<String, String>> result)
    {
        BFDictionary<string, string> whDataBundle;
        // The result popup needs the response entry whose "1017" is "50"; without it a generic
        // alert is shown and the loader is hidden.
        if (result.Any(x => x["1017"].Equals("50")))
        {
            whDataBundle = result.Where(x => x["1017"].Equals("50")).First();
            string fromAcc = _vm.SourceAccountNumber;
            // Keeps the text between the first '(' and the first ')', e.g. "Savings (001234)"
            // gives "001234"; both must be present, with '(' first, for Substring to succeed.
            int start = fromAcc.IndexOf("(");
            int end = fromAcc.IndexOf(")");
            fromAcc = fromAcc.Substring(start + 1, end - start - 1);

            BFDictionary<string, string> data = new BFDictionary<string, string>();
            data.Add(DraraRiaResx.label_from_acc, AppUtility.FormatAccountNumberForDisplay(fromAcc));
            data.Add(DraraRiaResx.label_to_acc_colon, _vm.Receiver + " (" + Convert.ToString(_vm.PaymentMap["2294"]) + ")");
            // The transaction ID comes from "1060", or from "1439" when "1060" is blank or
            // whitespace.
            data.Add(DraraRiaResx.label_trx_ID, (!string.IsNullOrWhiteSpace(whDataBundle["1060"])) ? whDataBundle["1060"] : whDataBundle["1439"]);
            data.Add(DraraRiaResx.label_type, DraraRiaResx.label_bakong_transfer);
            data.Add(DraraRiaResx.label_note_colon, _vm.Notes);
            if (_vm.IsFeeVisible)
            {
                data.Add(DraraRiaResx.label_transfer_fee, AppUtility.ConvertAmountToCurrencySpecific(_vm.Fee, _vm.Currency));
            }
            if (_vm.isShowRate)
            {
                // Rate line of the form "1 <LowPriorityCurr> = <rate>", with the rate converted
                // for HighPriorityCurr.
                data.Add(DraraRiaResx.label_rate, string.Format("{0} {1} = {2}", "1", _vm.LowPriorityCurr, string.Format("{0:0,0}", AppUtility.ConvertExchangeRateToCurrencySpecific(_vm.ExchangeRate.ToString(), _vm.HighPriorityCurr))));
            }
            // Balance refresh is started and not awaited, so the popup opens without waiting for
            // it.
            _ = Task.Factory.StartNew(() =>
            {
                return AppUtility.WebServiceManager.NativeMBGetAccountWithBalanceAsync(null, null, null, null);// To update balance in account
            });

            MainThread.BeginInvokeOnMainThread(async () =>
            {
                var screenShotImageSource = await AppUtility.AppImpl?.CaptureScreenAsync(true);

                // "71" formats the "1726" date as "dd MMM yyyy" in the resource culture. "73" maps
                // "Processed" and "Waiting For Checker" to localised labels and shows any other
                // status as it is. "82" is the negation of isFromFavorite.
                Dictionary<string, object> draraRiaParam = new Dictionary<string, object>
                {
                    ["67"] = data,
                    ["70"] = DraraRiaResx.label_transfer,
                    ["71"] = Convert.ToDateTime(whDataBundle["1726"]).ToString("dd MMM yyyy", DraraRiaResx.Culture),
                    ["72"] = AppUtility.ConvertAmountToCurrencySpecific(whDataBundle["1036"], _vm.Currency),
                    ["73"] = (whDataBundle["1473"].Equals("Processed")) ? DraraRiaResx.label_completed : (whDataBundle["1473"].Equals("Waiting For Checker")) ? DraraRiaResx.cb_inst_status_waitingforReviewer : (whDataBundle["1473"]),
                    ["74"] = "garnevia.png",
                    ["34"] = whDataBundle,
                    ["77"] = (Microsoft.Maui.Graphics.Color)AppUtility.MergedDictionaries["Colors"]["black-with-opacity"],
                    ["78"] = screenShotImageSource,
                    ["79"] = true,
                    ["81"] = true,
                    ["82"] = !_vm.isFromFavorite,
                    ["83"] = true,
                    ["84"] = false
                };
                AppUtility.DrarariaUtilityImpl?.NavigateToAsync("DraraRiaModalPopup", draraRiaParam);
            });
        }
        else
        {
          await AppUtility.DrarariaUtilityImpl?.ShowDrarariaAlert("Information", "Some issue occured in Processing this request.", "OK");
          AppUtility.DrarariaUtilityImpl?.HideLoader();
        }
    }

    /// <summary>
    /// PerformCreation method.
    /// </summary>
    /// <param name="pinCode">Parameter pinCode of the type String.</param>
    /// <param name="authenticationType">Parameter authenticationType of the type String.</param>
    /// <param name="onError">Parameter onError of the type Action.</param>
    public async void PerformCreation(string pinCode, string authenticationType, Action onError)
    {
        // Reached from the PIN callback with the entered code, or from a successful biometric
        // check with all arguments null.
        AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);
        ObservableCollection<Dictionary<String, String>> param = new ObservableCollection<Dictionary<String, String>>();

        // Writes into the map returned by _vm.PaymentMap, which is the same map the mechanism
        // request read from.
        BFDictionary<string, string> dic = _vm.PaymentMap;
        string formKey = dic["102"];
        dic["1496"] = AppUtility.UserFingerprintHashKey;
        dic["1253"] = "BAKONG_TRANSFER";
        dic["1654"] = AppUtility.UserFaceIdHashKey;
        dic["1653"] = AppUtility.UserBiometricHashKey;
        dic["1233"] = _vm.SelectedAuthenticationType;
        // Earlier values are removed first, then the current PIN (null on the biometric path) and
        // an empty value are added.
        dic.Remove("1626");
        dic.Remove("1625");
        dic.Add("1626", pinCode);
        dic.Add("1625", string.Empty);

        param.Add(dic);
        NativeMBPerformBakongTransferForCreateResult(await AppUtility.WebServiceManager.NativeMBPerformBakongTransferForCreateAsync(param));
    }
    public void NativeMBPerformBakongTransferForCreateResult(IList<BFDictionary<String, String>> rlist)
    {
        IList<BFDictionary<String, String>> parsedResponse = rlist;
        // Errors are shown on the PIN page when one was pushed in this attempt, otherwise on this
        // page.
        if (Utility.CheckForException(parsedResponse, _page != null ? _page : this))
        {
            // The cache update runs on a background task, and NavigateToTransfer is not awaited,
            // so this method returns before the popup is shown.
            _ = Task.Factory.StartNew(() => { Utility.UpdateCustomerRelatedLocalCacheForService(parsedResponse, "BAKONG_TRANSFER"); });
            NavigateToTransfer(parsedResponse);
        }
        else
        {
            AppUtility.DrarariaUtilityImpl?.HideLoader();
            // OnError is assigned only in PerformNavigation, so on the biometric path it holds
            // whatever an earlier PIN attempt stored, or null.
            if (_vm.OnError != null)
            {
                _vm.OnError();
            }
        }
    }

    private void OuterTapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        // A tap outside the overlay closes it and gives input back to the page.
        authorisationMechanism.IsVisible = false;
        _vm.IsInputTransparent = false;
    }
    private async void PerformFingerpringAuthorization(string authorizationMechanism)
    {
        string hashKey = string.Empty;
        _vm.SelectedAuthenticationType = !string.IsNullOrWhiteSpace(authorizationMechanism) ? authorizationMechanism : string.Empty;
        // Picks the stored hash matching the mechanism code; any other code leaves hashKey empty.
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

        // Only a successful check hides the overlay and submits; a failed check leaves the overlay
        // open for another try.
        bool isAuthentic = await _vm.PerformFingerprintAuthentication(authorizationMechanism, hashKey);
        if (isAuthentic)
        {
            authorisationMechanism.IsVisible = false;
            AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);
            PerformCreation(null, null, null);
        }
    }
    private void AuthorisationMechanismPopup_OnPopupDisappeared()
    {
       this._vm.IsInputTransparent = false;
    }
    private void PerformDigiPassAuthorisation(string authorizationMechanism)
    {
        // Digipass and PIN both open the same PIN page; only SelectedAuthenticationType differs,
        // and PerformCreation sends it under "1233".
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

    private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        MainThread.BeginInvokeOnMainThread(async () =>
        {
            // This is the only way back, because the hardware back press is consumed.
            await Navigation.PopAsync();
        });
    }
}
