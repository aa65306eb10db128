/*
 * Runs the review-and-confirm step of a bill payment. It copies the review data passed in by
 * navigation into the view model and loads the biller, configuration, payment-map, EMA, commission
 * and recurring dictionaries from the view model's PaymentBundles. On Confirm it builds a list of
 * request forms, each tagged by its "1017" entry, and sends that list in two steps. Step one
 * returns a "78" form that drives the authorisation control; the chosen fingerprint, PIN, Digipass
 * or OTP path then resends the same list with step two and the credentials. A successful final
 * response refreshes local caches in the background and opens a modal result popup built from the
 * returned "22" form.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared;
using LorvaVel.Shared.Resources;
using CommunityToolkit.Maui.Behaviors;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;

namespace LorvaVel.Corporate.Views.BillPayment;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class BillPaymentReview : ContentPage, IQueryAttributable
{
    /// <summary>
    /// Set to true on the first OnAppearing and read nowhere else in this class.
    /// </summary>
    internal bool _isInitialised;
    /// <summary>
    /// View model shared with the XAML; OnAppearing reassigns it from BindingContext, so both
    /// references point at the same instance when BindingContext holds this type.
    /// </summary>
    internal ViewModel.BillPayment.BillPaymentReviewViewModel _vm;
    /// <summary>
    /// Confirmation model taken from query key "62"; OnAppearing hands it to ConfirmationPanel, and
    /// the parameterless NavigateToTransfer reads its DifferentPaymentScreenFields.
    /// </summary>
    internal VMPaymentConfirmation _pc;

    /// <summary>
    /// List of requests to be paased to web service
    /// </summary>
    private ObservableCollection<Dictionary<string, string>> requestList;  
    /// <summary>
    /// List of merchant field validations
    /// </summary>
    private IList<BillPaymentMerchantFieldValidationListModel> billPaymentMerchantFieldValidationList;
    /// <summary>
    /// List of merchant fields
    /// </summary>
    private IList<BillPaymentMerchantFieldListModel> billPaymentMerchantFieldList;
    /// <summary>
    /// biller database
    /// </summary>
    private BFDictionary<string, string> billerDB;
    /// <summary>
    /// Read only in OnAppearing, to fill billerCategoriesNotRequireTemplate.
    /// </summary>
    private BFDictionary<string, string> configurationDB;
    /// <summary>
    /// payment map database
    /// </summary>
    private BFDictionary<string, string> paymentMap;
    /// <summary>
    /// ema database
    /// </summary>
    private BFDictionary<string, string> emaResponseDB;
    /// <summary>
    /// exchange rate database
    /// </summary>
    private BFDictionary<string, string> commisionExchangeRateDB;
    /// <summary>
    /// Biller categories for which the result popup hides its star icon; a category matches when it
    /// equals billerDB["1578"].
    /// </summary>
    public string[] billerCategoriesNotRequireTemplate;
    /// <summary>
    /// recurring payment database
    /// </summary>
    private BFDictionary<string, string> recurringPaymentDB;
    /// <summary>
    /// OTP id sent as "1232" in the "78" and "22" forms; set from an OTP generation response or
    /// from the PIN page callback.
    /// </summary>
    internal string otpId = String.Empty;
    /// <summary>
    /// PIN page pushed by NavigateToPin. While it is set, service errors are reported on it instead
    /// of on this page; Button_Clicked clears it at the start of each attempt.
    /// </summary>
    internal ContentPage _page;
    /// <summary>
    /// Caption from PaymentBundles["ConsumerLabelText"], used as the row key for the consumer
    /// number in the result popup.
    /// </summary>
    private string consumerLabelCaption = string.Empty;


    /// <summary>
    /// The view model is injected, registered as this page's ContentPage and used as the binding
    /// context before any navigation data arrives.
    /// </summary>
    public BillPaymentReview(ViewModel.BillPayment.BillPaymentReviewViewModel vm)
    {
        InitializeComponent();
        _vm = vm;
        vm.RemoveSafeAreaInset(this);
        _vm.ContentPage = this;
        BindingContext = _vm;
    }

    /// <summary>
    /// Everything inside the IsLoadedFirstTime guard runs only until OnNavigatedTo sets that flag.
    /// Returning to the page therefore neither re-copies the data nor subscribes the authorisation
    /// handlers a second time, but the status bar colour is restored on every call.
    /// </summary>
    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        if (!_vm.IsLoadedFirstTime)
        {
            if (query != null)
            {
                // A value is used only when its key is present and holds the expected type;
                // otherwise the view model keeps its earlier model.
                if (query.ContainsKey("62") && (query["62"] is VMPaymentConfirmation))
                {
                    _vm.PaymentConfirmationModel = query["62"] as VMPaymentConfirmation;
                    _pc = _vm.PaymentConfirmationModel;
                }

                if (query.ContainsKey("63") && (query["63"] is LorvaVel.Shared.Models.ReviewDataModel))
                {
                    _vm.ReviewDataModel = query["63"] as LorvaVel.Shared.Models.ReviewDataModel;
                }

                if (_vm.ReviewDataModel is not null)
                {
                    _vm.ExchangeRate = Convert.ToDouble(_vm.ReviewDataModel?.ExchangeRate);
                    _vm.Fee = Convert.ToDouble(_vm.ReviewDataModel?.TransferFeeAmount);
                    _vm.TransferFee = _vm.ReviewDataModel.TransferFee;
                    _vm.IsTransferFeeVisible = Convert.ToBoolean(_vm.ReviewDataModel.IsTransferFeeVisible);
                    _vm.PaymentType = _vm.ReviewDataModel.PaymentType;
                    _vm.Currency = _vm.ReviewDataModel.Currency;
                    _vm.PaymentMap = _vm.ReviewDataModel.PaymentMap;
                    _vm.DebitAmount = _vm.ReviewDataModel.DebitAmount;
                    _vm.SourceAccountNumber = _vm.ReviewDataModel.SourceAccountNumber;
                    _vm.WalletBeneficiaryName = _vm.ReviewDataModel.WalletBeneficiaryName;
                    _vm.WalletID = _vm.ReviewDataModel.WalletID;
                    _vm.InvoiceID = _vm.ReviewDataModel.InvoiceID;
                    _vm.WalletProvider = _vm.ReviewDataModel.WalletProvider;
                    _vm.Notes = _vm.ReviewDataModel.Notes;
                    _vm.Amount = _vm.ReviewDataModel.Amount;
                    _vm.DisplayAmount = _vm.ReviewDataModel.DisplayAmount;
                    _vm.TagImage = _vm.ReviewDataModel.TagImage;
                    _vm.IsFeeVisible = _vm.ReviewDataModel.IsFeeVisible;
                    _vm.isShowRate = _vm.ReviewDataModel.IsShowRate;
                    _vm.MerchantId = _vm.ReviewDataModel.MerchantID;
                    _vm.MerchantName = _vm.ReviewDataModel.MerchantName;

                    _vm.HighPriorityCurr = _vm.ReviewDataModel.HighPriorityCurr;
                    _vm.LowPriorityCurr = _vm.ReviewDataModel.LowPriorityCurr;
                    // PaymentBundles must be set here, because OnAppearing calls ContainsKey on it
                    // without a null check.
                    _vm.PaymentBundles = _vm.ReviewDataModel.PaymentBundles;
                    _vm.ScreenShot = _vm.ReviewDataModel.ScreenShot;
                    _vm.ConfirmationHeaderLabel = _vm.ReviewDataModel.ConfirmationHeaderLabel;
                }
            }

            // The handlers are attached once, which is why this call sits inside the first-load
            // guard; attaching them again would fire each authorisation path twice.
            InitializeUIElement();
        }
        RestoreOriginalStatusBarColor();
    }

    protected override void OnNavigatedTo(NavigatedToEventArgs args)
    {
        base.OnNavigatedTo(args);

        if (!_vm.IsLoadedFirstTime)
        {
            // Marks first load as done, which closes the guard in ApplyQueryAttributes, and hides
            // the loader left by the previous page.
            _vm.IsLoadedFirstTime = true;
            AppUtility.DrarariaUtilityImpl.HideLoader();
        }
    }

    private void RestoreOriginalStatusBarColor()
    {
        try
        {
            // Any failure, such as a missing "Colors" dictionary or "lipstick" key, is swallowed
            // and the status bar keeps its current colour.
            statusBar.StatusBarColor = (Color)AppUtility.MergedDictionaries["Colors"]["lipstick"];
        }
        catch
        {
        }
    }

    /// <summary>
    /// initialisation to add eventhandler for corresponding autentication type
    /// </summary>
    public void InitializeUIElement()
    {
        // Each event of the authorisation control is routed to the matching handler below;
        // OnPopupDisappeared only re-enables input.
        authorisationMechanism.PerformFingerprintInvoke += PerformFingerpringAuthorization;
        authorisationMechanism.PerformDigipassInvoke += PerformDigiPassAuthorisation;
        authorisationMechanism.PerformPinInvoke += PerformPinAuthorisation;
        authorisationMechanism.PerformOTPInvoke += PerformOTPAuthorisation;
        authorisationMechanism.OnPopupDisappeared += AuthorisationMechanismPopup_OnPopupDisappeared;
    }
    /// <summary>
    /// Returning true consumes the hardware back button, so the page can be left only through the
    /// tap gestures, which pop it.
    /// </summary>
    protected override bool OnBackButtonPressed()
    {
        return true;
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
        if (BindingContext != null)
        {
            // A binding context of another type makes the "as" cast set _vm to null.
            _vm = BindingContext as ViewModel.BillPayment.BillPaymentReviewViewModel;

        }
        // validation list
        if (_vm.PaymentBundles.ContainsKey("billPaymentMerchantFieldValidationList"))
        {
            billPaymentMerchantFieldValidationList = (IList<BillPaymentMerchantFieldValidationListModel>)_vm.PaymentBundles["billPaymentMerchantFieldValidationList"];
        }

        // field list
        if (_vm.PaymentBundles.ContainsKey("billPaymentMerchantFieldList"))
        {
            billPaymentMerchantFieldList = (IList<BillPaymentMerchantFieldListModel>)_vm.PaymentBundles["billPaymentMerchantFieldList"];
        }

        // Biller List
        if (_vm.PaymentBundles.ContainsKey("billerDB"))
        {
            billerDB = (BFDictionary<string, string>)_vm.PaymentBundles["billerDB"];
        }

        // Configuration
        if (_vm.PaymentBundles.ContainsKey("configurationDB"))
        {
            configurationDB = (BFDictionary<string, string>)_vm.PaymentBundles["configurationDB"];
            if (configurationDB != null && configurationDB.ContainsKey("BILLER_CATEGORIES_NOT_REQUIRE_TEMPLATE"))
            {
                // The comma-separated category list is split with empty entries dropped, so "A,,B"
                // yields ["A","B"].
                billerCategoriesNotRequireTemplate = configurationDB["BILLER_CATEGORIES_NOT_REQUIRE_TEMPLATE"].Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            }
        }

        // Payment map
        if (_vm.PaymentBundles.ContainsKey("paymentMapDB"))
        {
            paymentMap = (BFDictionary<string, string>)_vm.PaymentBundles["paymentMapDB"];
        }

        // EMA response
        if (_vm.PaymentBundles.ContainsKey("emaResponseDB"))
        {
            emaResponseDB = (BFDictionary<string, string>)_vm.PaymentBundles["emaResponseDB"];
        }

        // Commission exchange rate
        if (_vm.PaymentBundles.ContainsKey("commisionExchangeRateDB"))
        {
            commisionExchangeRateDB = (BFDictionary<string, string>)_vm.PaymentBundles["commisionExchangeRateDB"];
        }

        // Recurring payment
        if (_vm.PaymentBundles.ContainsKey("recurringPaymentDB"))
        {
            recurringPaymentDB = (BFDictionary<string, string>)_vm.PaymentBundles["recurringPaymentDB"];
        }

        // Consumer number label
        if (_vm.PaymentBundles.ContainsKey("ConsumerLabelText"))
        {
            consumerLabelCaption = Convert.ToString(_vm.PaymentBundles["ConsumerLabelText"]);
        }

        // Payment Confirmation
        ConfirmationPanel.DataSource = _pc;

        if (!_isInitialised)
        {
            _isInitialised = true;
        }

        ConfirmationPanel.IsVisible = true;
        // Re-enables input, which Button_Clicked disables while a request is in flight.
        _vm.IsInputTransparent = false;

        LorvaVel.Shared.AppUtility.DrarariaUtilityImpl?.HideLoader();
    }
    /// <summary>
    /// builds the payment request and starts the authorisation
    /// </summary>

    void Button_Clicked(object sender, EventArgs e)
    {
        // Debounced per button Id; the handler returns at once when EventDebouncer.ShouldBounce
        // returns false.
        var debounceCTAId = ((Button)sender).Id.ToString();
        if (!EventDebouncer.ShouldBounce(debounceCTAId)) { return; }

        // Clears any PIN page from an earlier attempt, so errors from step one are shown on this
        // page.
        _page = null;
        _vm.IsInputTransparent = true;
        // A fresh list on each click keeps forms from a previous attempt from being resent;
        // PerformCreation later mutates this same collection.
        requestList = new ObservableCollection<Dictionary<string, string>>();
        if (billPaymentMerchantFieldList != null && billPaymentMerchantFieldList.Count > 0)
        {
            foreach (BillPaymentMerchantFieldListModel requestForm in billPaymentMerchantFieldList)
            {
                // One "125" form per merchant field. An amount field sends DebitAmount; any other
                // field sends InvoiceID with spaces removed, so "12 34" becomes "1234".
                BFDictionary<string, string> requestForm01 = new BFDictionary<string, string>{
            {"1017","125"},
            {"1810","1"},
            {"1141",requestForm.FieldName},
               {"1195",requestForm.IsAmountField == true? (_vm.DebitAmount):(_vm.InvoiceID.Replace(" ",""))}
        };
                requestList.Add(requestForm01);
            }
        }
        // Commission values default to "0.00" when the commission dictionary is null or the entry
        // is empty, and the currency falls back to paymentMap["1216"] when the EMA dictionary is
        // null or holds no "1043" value.
        BFDictionary<string, string> requestForm02 = new BFDictionary<string, string>{
            {"1017","36"},
            {"1557",(commisionExchangeRateDB != null && !string.IsNullOrEmpty(commisionExchangeRateDB["1756"]) ? (commisionExchangeRateDB["1756"]): "0.00")}, //Transaction Base Commission
            {"1731",(emaResponseDB !=null && !string.IsNullOrEmpty(emaResponseDB["1043"])?(emaResponseDB["1043"]):paymentMap["1216"])}, //Currency
            {"1581",(billerDB.ContainsKey("1877") && !string.IsNullOrEmpty(billerDB["1877"]) ? billerDB["1877"]:string.Empty) }, //Payment Type
            {"1809",string.Empty }, //Transfer Card Validation Key
            {"1810",billerDB["1810"]}, //Transfer Card order number for authentication
			{"1990",billerDB["1579"]}, //Payment Code
			{"1991",Convert.ToString(paymentMap["1993"]).Replace(" ","")}, //Reference Code
			{"2081",Convert.ToString(paymentMap["2081"])}, //Account Dr cr flag
			{"1992",(emaResponseDB !=null && !string.IsNullOrEmpty(emaResponseDB["1043"])?(emaResponseDB["1043"]):paymentMap["1216"])}, //Customer Currency
			{"1126",billerDB["1126"]}, //Author Id
			{"1811",billerDB["1579"]}, //Fetch Payment Code
			{"1732",(commisionExchangeRateDB != null && !string.IsNullOrEmpty(commisionExchangeRateDB["1132"]) ? (commisionExchangeRateDB["1132"]): "0.00")}, //Transaction Quota Commission
			{"2025",(commisionExchangeRateDB != null && !string.IsNullOrEmpty(commisionExchangeRateDB["2025"]) ? (commisionExchangeRateDB["2025"]): "0.00")}, //Business partner commission
			{"1917",(emaResponseDB !=null && !string.IsNullOrEmpty(emaResponseDB["1917"])?(emaResponseDB["1917"]):string.Empty)}, //Screen Type
			{"1036",paymentMap["1036"]}, //Biller Bank Code
			{"1022",(emaResponseDB !=null && !string.IsNullOrEmpty(emaResponseDB["1022"])?(emaResponseDB["1022"]):string.Empty)}, //Transaction Currency
			{"1149",(emaResponseDB !=null && !string.IsNullOrEmpty(emaResponseDB["1149"])?(emaResponseDB["1149"]):string.Empty)},//Authorization Code
			{"1978",(emaResponseDB !=null && !string.IsNullOrEmpty(emaResponseDB["1978"])?(emaResponseDB["1978"]):string.Empty)},//Transaction Base Commission
			{"1979",(emaResponseDB !=null && !string.IsNullOrEmpty(emaResponseDB["1979"])?(emaResponseDB["1979"]):string.Empty)},//Transaction Quota Commission
			{"1076",(emaResponseDB !=null && !string.IsNullOrEmpty(emaResponseDB["1076"])?(emaResponseDB["1076"]):string.Empty)},//Transaction Base Comm Rate
			{"1980",(emaResponseDB !=null && !string.IsNullOrEmpty(emaResponseDB["1980"])?(emaResponseDB["1980"]):string.Empty)},//Transaction Quota Comm Rate
			{"2552",(emaResponseDB !=null && !string.IsNullOrEmpty(emaResponseDB["2552"])?(emaResponseDB["2552"]):string.Empty)},//Business Partner Comm Rate
			{"1981",(emaResponseDB !=null && !string.IsNullOrEmpty(emaResponseDB["1981"])?(emaResponseDB["1981"]):string.Empty)},//Cust Txn Base Comm
			{"1982",(emaResponseDB !=null && !string.IsNullOrEmpty(emaResponseDB["1982"])?(emaResponseDB["1982"]):string.Empty)},//Bank Txn Quota Comm
			{"1983",(emaResponseDB !=null && !string.IsNullOrEmpty(emaResponseDB["1983"])?(emaResponseDB["1983"]):string.Empty)},//Bus Partner Comm Amt
										  
        };
        requestList.Add(requestForm02);

        // The "22" form is looked up by its tag in PerformCreation, which replaces its blank
        // "1626" and adds the credential, step and merchant-id entries.
        BFDictionary<string, string> requestForm04 = new BFDictionary<string, string>{
            {"1017","22"},
            {"1626",""},//Pin Code
            {"1909",string.Empty},// Maker notes
            {"1910","False"},//Flag Checkboz
            {"1473",paymentMap["1473"]},
			{"1436",paymentMap["1436"]},
			{"1437",paymentMap["1437"]},
			{"1438","Confirm"},
			{"1439",paymentMap["1439"]},
			{"1440",paymentMap["1440"]},
			{"1123","1"},
			{"1444","PAYMENT"},
			{"1911",AppUtility.CurrentDate},
			{"1550",AppUtility.CurrentDate},
			{"1067",paymentMap["1067"]},
			{"1043",(emaResponseDB !=null && !string.IsNullOrEmpty(emaResponseDB["1043"])? (emaResponseDB["1043"]): paymentMap["1216"])},
			{"1036",paymentMap["1036"]},
			{"1912",paymentMap["1067"]},
			{"1446",paymentMap["1446"]},
			{"1448",paymentMap["1448"]},
			{"1447",paymentMap["1447"]},
			{"1078",Convert.ToString(paymentMap["1078"]).Replace(" ","")},
			{"1449",string.Empty},
			{"1083",paymentMap["1083"]},
			{"1450",paymentMap["1083"]},
			{"1064",paymentMap["1064"]},
        };
        requestList.Add(requestForm04);

        // The "129" form guards its commission and EMA fields with ContainsKey, so absent keys
        // fall back to "0.00" or "".
        BFDictionary<string, string> requestForm05 = new BFDictionary<string, string>{
            {"1017","129"},
            {"1123",string.Empty}, // Work flow internal status code
			{"1446",paymentMap["1446"]},
			{"1448",paymentMap["1448"]},
			{"1447",paymentMap["1447"]},
			{"1078",paymentMap["1078"]},
			{"1449",string.Empty},
			{"1083",paymentMap["1083"]},
			{"1450",paymentMap["1450"]},
			{"1064",paymentMap["1064"]},
			{"1079",paymentMap["1079"]},
			{"1451", paymentMap["1451"]},
			{"1913", DateTime.ParseExact((AppUtility.CurrentDate), "yyyyMMdd", null).Ticks.ToString()},
			{"1914", DateTime.ParseExact((AppUtility.CurrentDate), "yyyyMMdd", null).Ticks.ToString()},
			{"1578",billerDB["1578"]}, 
			{"1126",billerDB["1126"]}, 
			{"1125",billerDB["1125"]}, 
			{"1579",billerDB["1579"]}, 
			{"1580",billerDB["1580"]}, 
			{"1581",billerDB["1877"]}, 
			{"1577",billerDB["1577"]}, 
			{"1556",paymentMap["1067"]}, 
			{"1036",paymentMap["1036"]}, 
			{"1557",(commisionExchangeRateDB !=null && commisionExchangeRateDB.ContainsKey("1756") && !string.IsNullOrEmpty(commisionExchangeRateDB["1756"]) ? (commisionExchangeRateDB["1756"]):"0.00")}, // base commission
			{"2025",(commisionExchangeRateDB !=null && commisionExchangeRateDB.ContainsKey("2025") && !string.IsNullOrEmpty(commisionExchangeRateDB["2025"]) ? (commisionExchangeRateDB["2025"]):"0.00")}, // business partner commission
			{"1171",paymentMap["1036"]}, //Accouunt
			{"1216",(emaResponseDB !=null && !string.IsNullOrEmpty(emaResponseDB["1043"])?(emaResponseDB["1043"]):paymentMap["1216"])}, //Currency
			{"1732",(commisionExchangeRateDB !=null && commisionExchangeRateDB.ContainsKey("1132") && !string.IsNullOrEmpty(commisionExchangeRateDB["1132"]) ? (commisionExchangeRateDB["1132"]):"0.00")}, //quota commission
			{"1071",(commisionExchangeRateDB !=null && commisionExchangeRateDB.ContainsKey("1071") && !string.IsNullOrEmpty(commisionExchangeRateDB["1071"]) ? (commisionExchangeRateDB["1071"]):"0.00")}, //transaction base commission rate
			{"1561",(commisionExchangeRateDB !=null && commisionExchangeRateDB.ContainsKey("1561") && !string.IsNullOrEmpty(commisionExchangeRateDB["1561"]) ? (commisionExchangeRateDB["1561"]):"")}, //Ema Group type
			{"1562",(commisionExchangeRateDB !=null && commisionExchangeRateDB.ContainsKey("1562") && !string.IsNullOrEmpty(commisionExchangeRateDB["1562"]) ? (commisionExchangeRateDB["1562"]):"")}, //Ema Profile Code
			{"1576","True"}, //Is EMA
			{"1566","False"}, //Business Partner Comm Flag
			{"1915","False"}, //Ema Must Modify Amount
			{"1760",paymentMap["1760"]}
        };
        requestList.Add(requestForm05);

        // The recurring dictionary is appended unchanged; PerformCreation later finds it by the
        // tag "1639" to insert the PIN.
        if (recurringPaymentDB != null && recurringPaymentDB.Count > 0)
        {
            requestList.Add(recurringPaymentDB);
        }
        // Starts step one of the two-step creation with no credentials.
        GetAuthorisationMechanism();
    }

    /// <summary>
    /// Builds a locally assembled result popup from view model values instead of a service
    /// response; only PerformNavigation calls it.
    /// </summary>
    private async Task NavigateToTransfer()
    {
        BFDictionary<string, string> data = new BFDictionary<string, string>();
        bool IsStarIconVisible;
        // An empty DifferentPaymentScreenFields selects the consumer-number layout; "ScreenType4"
        // selects the card-number layout; any other value opens no popup.
        if (string.IsNullOrEmpty(_pc.DifferentPaymentScreenFields))
        {
            data.Add(DraraRiaResx.label_from_acc, this._vm.SourceAccountNumber);
            data.Add(DraraRiaResx.label_trx_ID, "FT8717364891WT673");
            data.Add(DraraRiaResx.bill_payment_consumner_number_confirm_screen, this._vm.WalletID);
            data.Add(DraraRiaResx.label_name_colon, this._vm.WalletBeneficiaryName);
            data.Add(DraraRiaResx.label_invoiceid_colon, this._vm.InvoiceID);
            data.Add(DraraRiaResx.label_type, this._vm.WalletProvider);
            if ("USD".Equals(this._vm.Currency))
            {
                // The rate row is added only for USD and uses the current culture's N2 format, so
                // 4100.5 shows as "4,100.50" under an English culture.
                data.Add(DraraRiaResx.label_rate, "$1 = ៛" + this._vm.ExchangeRate.ToString("N2"));
            }

            data.Add(DraraRiaResx.label_Purpose_of_transfer, this._vm.Notes);

            if (_vm.IsTransferFeeVisible)
            {
                data.Add(DraraRiaResx.label_payment_fee, this._vm.TransferFee);
            }
            IsStarIconVisible = true;
            // The star icon is hidden when the biller's category from billerDB["1578"] appears in
            // the configured list.
            if (billerCategoriesNotRequireTemplate != null && billerCategoriesNotRequireTemplate.Any(x => x.Equals(Convert.ToString(billerDB["1578"]))) == true)
            {
                IsStarIconVisible = false;
            }

            // The screen is captured before navigating and passed to the popup under key "78".
            var image = await AppUtility.AppImpl?.CaptureScreenAsync(true);

            Dictionary<string, object> bundle = new()
            {
            {"67",data},
            {"48",this._vm.MerchantName},
            {"71",Convert.ToDateTime(AppUtility.CurrentDate).ToString("MMM dd, yyyy HH:mm:ss")},
            {"72",this._vm.Amount},
            {"73","Completed"},
            {"74",this._vm.TagImage},
            {"34",null},
            {"77", (Color)AppUtility.MergedDictionaries["Colors"]["black-with-opacity"]},
            {"78",image},
            {"79",true},
            {"81",IsStarIconVisible },
            {"83",true },
            {"33","BILL_PAYMENT" },
            {"102", (Color)AppUtility.MergedDictionaries["Colors"]["black"] }
            };

            // Navigation is started without being awaited.
            AppUtility.DrarariaUtilityImpl?.NavigateToAsync("DraraRiaModalPopup", bundle);
        }

        if (!string.IsNullOrEmpty(_pc.DifferentPaymentScreenFields) && _pc.DifferentPaymentScreenFields == "ScreenType4")
        {
            data.Add(DraraRiaResx.label_from_acc, this._vm.SourceAccountNumber);
            data.Add(DraraRiaResx.label_trx_ID, "FT8717364891WT673");
            data.Add(DraraRiaResx.bill_payment_card_number_confirm_screen, this._vm.WalletID);
            data.Add(DraraRiaResx.label_name_colon, this._vm.WalletBeneficiaryName);
            if ("USD".Equals(this._vm.Currency))
            {
                data.Add(DraraRiaResx.label_rate, "$1 = ៛" + this._vm.ExchangeRate.ToString("N2"));
            }

            data.Add(DraraRiaResx.label_note_colon, this._vm.Notes);

            if (_vm.IsTransferFeeVisible)
            {
                data.Add(DraraRiaResx.label_payment_fee, this._vm.TransferFee);
            }
            IsStarIconVisible = true;
            if (billerCategoriesNotRequireTemplate != null && billerCategoriesNotRequireTemplate.Any(x => x.Equals(Convert.ToString(billerDB["1578"]))) == true)
            {
                IsStarIconVisible = false;
            }

            var image = await AppUtility.AppImpl?.CaptureScreenAsync(true);

            Dictionary<string, object> bundle = new()
            {
            {"67",data},
            {"48","Credit Card Payment"},
            {"71",DateTime.Now.ToString("MMM d, yyyy HH:mm:ss", CultureInfo.InvariantCulture)},
            {"72",this._vm.Amount},
            {"73","Completed"},
            {"74","credit_card_icon"},
            {"77", (Color)AppUtility.MergedDictionaries["Colors"]["black-with-opacity"]},
            {"78",image},
            {"79",true},
            {"81",IsStarIconVisible },
            {"83",true },
            {"33","BILL_PAYMENT" },
            {"102", (Color)AppUtility.MergedDictionaries["Colors"]["black"] }
            };

            AppUtility.DrarariaUtilityImpl?.NavigateToAsync("DraraRiaModalPopup", bundle);
        }
    }

    /// <summary>
    /// The PIN page calls back into the four-argument PerformPinAuthorisation with the entered PIN,
    /// and the returned page is kept in _page so later errors are shown on it.
    /// </summary>
    private void NavigateToPin()
    {
        _page = AppUtility.DrarariaUtilityImpl?.PushOpenPinVerification(PerformPinAuthorisation,
            1, "", otpId);
    }

    /// <summary>
    /// gets the authentication type
    /// </summary>
    private void GetAuthorisationMechanism()
    {
        // The step is sent as "2522" in the "22" form;
        // NativeMBMaintainInstructionCreateBillPaymentResult changes it to "2" once the
        // authorisation options have arrived.
        _vm.CreateStep = "1";
        AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);
        PerformCreation(null, null, null);
    }

    /// <summary>
    /// Do any post navigation task
    /// </summary>
    private void AuthorisationMechanismPopup_OnPopupDisappeared()
    {
        _vm.IsInputTransparent = false;
    }

    /// <summary>
    /// pin authentication
    /// </summary>
    /// <param name="pinCode"></param>
    private void PerformPinAuthorisation(string pinCode, string authenticationType, Action onError, String OTPId = "")
    {
        // Called by the PIN page. A non-empty OTPId replaces the stored one, and onError is kept
        // on the view model so a failed creation can notify the PIN page.
        AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);
        if (!String.IsNullOrEmpty(OTPId))
        {
            this.otpId = OTPId;
        }
        _vm.OnError = onError;
        PerformCreation(pinCode, authenticationType, onError);
    }

    /// <summary>
    /// Handler for the control's PIN event: it records the chosen mechanism, which PerformCreation
    /// sends as "1233", and opens the PIN page.
    /// </summary>
    private void PerformPinAuthorisation(string authorizationMechanism)
    {
        _vm.SelectedAuthenticationType = !string.IsNullOrWhiteSpace(authorizationMechanism) ? authorizationMechanism : string.Empty;
        NavigateToPin();
    }


    /// <summary>
    /// Performs authentication for create instruction service
    /// </summary>
    /// <param name="pinCode"></param>
    /// <param name="authenticationType"></param>
    /// <param name="onError"></param>
    public async void PerformCreation(string pinCode, string authenticationType, Action onError)
    {
        // The new collection is discarded at once, so every change below modifies the shared
        // requestList built by Button_Clicked; the second-step call therefore sees the same forms
        // as the first.
        ObservableCollection<Dictionary<string, string>> requestList = new ObservableCollection<Dictionary<string, string>>();
        requestList = this.requestList;
        // Drops the "78" form from an earlier call, so each request carries one credential form
        // holding the current PIN and OTP id.
        if (requestList.Any(x => x["1017"].Equals("78")))
        {
            requestList.Remove(requestList.FirstOrDefault(x => x["1017"].Equals("78")));
        }
        // All three stored biometric hash keys are always included; pinCode is null on step one
        // and on the biometric path.
        BFDictionary<string, string> dict01 = new BFDictionary<string, string>{
            {"1017","78"},
            {"1496",AppUtility.UserFingerprintHashKey},
            {"1654",AppUtility.UserFaceIdHashKey},
            {"1653", AppUtility.UserBiometricHashKey},
            {"1233",_vm.SelectedAuthenticationType},
            {"1626",pinCode},
            {"1232",otpId},
            {"1084",pinCode},
            {"1625",string.Empty}
        };
        requestList.Add(dict01);
        // First throws if no "22" form exists, which cannot happen after Button_Clicked. The form
        // is removed and re-added, so it moves to the end of the list.
        Dictionary<string, string> formDict04 = requestList.First(x => x["1017"].Equals("22"));
        requestList.Remove(formDict04);
        formDict04.Remove("1626");
        formDict04["1626"] = pinCode;
        formDict04["1232"] = otpId;
        formDict04["1084"] = pinCode;
        formDict04["1625"] = string.Empty;
        formDict04["2522"] = _vm.CreateStep;
        // Blocks on the database task with Result to read the merchant id property.
        formDict04["2146"] = AppUtility.GetDatabaseAsync().Result.CheckAndRetrieveAppProperty("BILL_PAYMENT_MERCHANT_IDS");
        requestList.Add(formDict04);
        // The "166" form takes its "1171" value from the "22" form's "1036", which Button_Clicked
        // copied from paymentMap["1036"].
        BFDictionary<string, string> requestForm03 = new BFDictionary<string, string>{
            {"1017","166"},
            {"1253","PAYMENT"},
            {"1171",formDict04["1036"]},
            {"1216",(emaResponseDB !=null && !string.IsNullOrEmpty(emaResponseDB["1043"]) ? (emaResponseDB["1043"]): _vm.PaymentMap["1216"])}, //Currency
            {"1070",_vm.PaymentMap["1070"]},
            {"1061",string.Empty},
            {"1309","N"},
            {"1126",_vm.MerchantId}
        };
        requestList.Add(requestForm03);
        // The recurring form must carry "1017" = "1639", or First throws; its PIN is replaced in
        // the same way as the "22" form's.
        if (recurringPaymentDB != null && recurringPaymentDB.Count > 0)
        {
            Dictionary<string, string> formDict05 = requestList.First(x => x["1017"].Equals("1639"));
            requestList.Remove(formDict05);
            formDict05.Remove("1626");
            formDict05["1626"] = pinCode;
            requestList.Add(formDict05);
        }
        var parsedResponse = await AppUtility.WebServiceManager.NativeMBMaintainInstructionCreateBillPaymentAsync(requestList);
        NativeMBMaintainInstructionCreateBillPaymentResult(parsedResponse);
    }


    /// <summary>
    /// Handles the bill payment creation result
    /// </summary>
    /// <param name="rsList"></param>
    public void NativeMBMaintainInstructionCreateBillPaymentResult(IList<BFDictionary<String, String>> rsList)
    {
        IList<BFDictionary<String, String>> parsedResponse = rsList;
        AppUtility.DrarariaUtilityImpl?.HideLoader();
        // CheckForException reports errors on the PIN page when one is open, else on this page; a
        // true result continues with the response.
        if (Utility.CheckForException(parsedResponse, _page != null ? _page : this))
        {
            // A "78" form in the response means the service is asking for authorisation rather
            // than confirming creation, so the authorisation UI is shown and later calls move to
            // step two.
            if (parsedResponse.Any(x => x["1017"].Equals("78")))
            {
                ProcessCreateAuthResult(parsedResponse);
                _vm.CreateStep = "2";
                return;
            }

            // The cache update runs on the thread pool and is not awaited, so navigation does not
            // wait for it.
            Task.Factory.StartNew(() => Utility.UpdateCustomerRelatedLocalCacheForService(parsedResponse, "PAYMENT"));

            // The popup is built on the main thread because it captures the screen and navigates.
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                await NavigateToTransfer(parsedResponse);
            });
        }
        else
        {
            // onError is only set after a PIN path has run; on the first step it is null. Confirm
            // is enabled again so the user can retry.
            _vm.IsInputTransparent = false;
            _vm.OnError?.Invoke();
        }
    }

    /// <summary>
    /// navigate to the page
    /// </summary>
    /// <param name="result"></param>
    private async Task NavigateToTransfer(IList<BFDictionary<String, String>> result)
    {
        // Blocks on the database task to read the cached consumer number and name.
        var dbUtils = AppUtility.GetDatabaseAsync().Result;
        if (result.Any(x => x["1017"].Equals("22")))
        {
            // The result popup is built from the returned "22" form, with the biller's "1578",
            // "1126" and "1579" values added to it.
            var whDataBundle = result.Where(x => x["1017"].Equals("22")).First();
            whDataBundle.Add("1578", ((billerDB != null) && (billerDB.ContainsKey("1578")) ? Convert.ToString(billerDB["1578"]) : string.Empty));
            whDataBundle.Add("1126", (billerDB.ContainsKey("1126") ? Convert.ToString(billerDB["1126"]) : string.Empty));
            whDataBundle.Add("1579", ((billerDB != null) && (billerDB.ContainsKey("1579")) ? Convert.ToString(billerDB["1579"]) : string.Empty));
            BFDictionary<string, string> data = new BFDictionary<string, string>
            {
                [DraraRiaResx.label_from_acc] = AppUtility.FormatAccountNumberForDisplay(whDataBundle["1078"]),
                [DraraRiaResx.label_trx_ID] = !string.IsNullOrWhiteSpace(whDataBundle["1060"])?whDataBundle["1060"]:whDataBundle["1439"],
                [consumerLabelCaption] = dbUtils.CheckAndRetrieveAppProperty("Bill_CNum").Trim(),
                [DraraRiaResx.label_bill_consumer_name] = dbUtils.CheckAndRetrieveAppProperty("Bill_CName"),
                [DraraRiaResx.label_type] = AppUtility.GetInstructionTypeText(whDataBundle["1444"],(recurringPaymentDB != null && recurringPaymentDB.Count > 0)),
            };

            if (recurringPaymentDB != null && recurringPaymentDB.Count > 0)
            {
                // Recurring payments show purpose "1067", other payments "1912"; an empty value is
                // replaced by a single space so the row gets a non-empty value.
                data[DraraRiaResx.billPayment_create_template_lblPurposeofpayment] = whDataBundle["1067"] == "" ? " " : whDataBundle["1067"];
            }
            else
            {
                data[DraraRiaResx.billPayment_create_template_lblPurposeofpayment] = whDataBundle["1912"] == "" ? " " : whDataBundle["1912"];
            }
            if (_vm.isShowRate)
            {
                // The exchange rate is turned into a string with the invariant culture, so the
                // converter always receives a dot as the decimal separator.
                data[DraraRiaResx.label_rate] = string.Format("{0} {1} = {2}", "1", _vm.LowPriorityCurr, string.Format("{0:0,0}", AppUtility.ConvertExchangeRateToCurrencySpecific(_vm.ExchangeRate.ToString(CultureInfo.InvariantCulture), _vm.HighPriorityCurr)));
            }

            if (_vm.IsTransferFeeVisible)
            {
                data[DraraRiaResx.label_payment_fee] = this._vm.TransferFee;
            }

            // The reason row is added whenever the key holds a non-null value, with a
            // whitespace-only reason shown as empty.
            if (whDataBundle["1062"] != null)
            {
                data.Add(DraraRiaResx.label_reason, !string.IsNullOrWhiteSpace(whDataBundle["1062"]) ? whDataBundle["1062"] : string.Empty);
            }

            bool IsStarIconVisible = true;
            if (billerCategoriesNotRequireTemplate != null && billerCategoriesNotRequireTemplate.Any(x => x.Equals(Convert.ToString(billerDB["1578"]))) == true)
            {
                IsStarIconVisible = false;
            }

            // Schedule rows are added only when the recurring dictionary has type "Recurring"; the
            // end date also needs key "1934" and a PaymentMap["1337"] other than "0".
            if ((recurringPaymentDB != null) && (recurringPaymentDB.Count > 0) && (recurringPaymentDB["1063"].Equals("Recurring")))
            {
                data[DraraRiaResx.batchBillpayment_whenToPay] = DraraRiaResx.batchBillpayment_payLater;
                data[DraraRiaResx.label_frequency] = recurringPaymentDB["1328"];
                data[DraraRiaResx.label_start_dt] = Convert.ToDateTime(recurringPaymentDB["2382"]).ToString("dd MMM yyyy", DraraRiaResx.Culture);
                if (recurringPaymentDB.ContainsKey("1934") && !"0".Equals(_vm.PaymentMap["1337"]))
                {
                    data[DraraRiaResx.label_end_date] = Convert.ToDateTime(recurringPaymentDB["1934"]).ToString("dd MMM yyyy", DraraRiaResx.Culture);
                }
            }

            // Starts a balance refresh without awaiting it.
            Task.Factory.StartNew(async () => AppUtility.WebServiceManager.NativeMBGetAccountWithBalanceAsync());

            var image = await AppUtility.AppImpl?.CaptureScreenAsync(true);

            Dictionary<string, object> bundle = new()
          {
          {"67",data},
          {"48",billerDB["1125"]},
          {"71",AppUtility.ConvertDateFromOneFormatIntoOther(whDataBundle["1726"], "yyyy-MM-dd","dd MMM yyyy")},
          {"72",AppUtility.ConvertAmountToCurrencySpecific(whDataBundle["1171"], whDataBundle["1216"], false, true, false)},          
          {"73", (whDataBundle["1473"] =="Authorised" || whDataBundle["1473"].Equals("Processed")) ? DraraRiaResx.label_completed : whDataBundle["1473"].Equals("Waiting For Checker") ? DraraRiaResx.cb_inst_status_waitingforReviewer: whDataBundle["1473"]},
          {"74","transfer_icon"},
          {"34",whDataBundle},
          {"33", "PAYMENT"},
          {"77", (Color)AppUtility.MergedDictionaries["Colors"]["black-with-opacity"] },
          {"78",image},
          {"79",true},
          {"80",whDataBundle["1473"].Equals("Processed")},
          {"81",IsStarIconVisible },
          {"82",(recurringPaymentDB != null && recurringPaymentDB.Count > 0)== false},
          {"117",GetMerchantImageContent(Convert.ToString(billerDB["2005"]))},
          {"83",true},
          {"84", false }
          };

            AppUtility.DrarariaUtilityImpl?.NavigateToAsync("DraraRiaModalPopup", bundle);

        }
        else
        {
            // Without a "22" form no popup opens; only the loader is hidden.
            AppUtility.DrarariaUtilityImpl?.HideLoader();
        }
    }

    /// <summary>
    /// Returns null for a null or empty source. A string that is not valid Base64 makes
    /// FromBase64String throw FormatException.
    /// </summary>
    private ImageSource GetMerchantImageContent(String merchantImageSource)
    {
        ImageSource merchantImage = null;
        if (!string.IsNullOrEmpty(merchantImageSource))
        {
            byte[] imageAsBytes = Convert.FromBase64String(merchantImageSource);
            if (imageAsBytes != null)
            {
                // The stream factory creates a new MemoryStream over the same bytes each time it
                // runs, so the image can be read more than once.
                merchantImage = ImageSource.FromStream(() => new MemoryStream(imageAsBytes));
            }
        }
        return merchantImage;
    }

    /// <summary>
    ///  when pressing outer page
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OuterTapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        // Closes the authorisation panel, re-enables input and leaves the page.
        authorisationMechanism.IsVisible = false;
        _vm.IsInputTransparent = false;
        MainThread.BeginInvokeOnMainThread(async () =>
            await Navigation.PopAsync());
    }

    /// <summary>
    /// The parameters are ignored; the result popup is built from view model values alone.
    /// </summary>
    private async void PerformNavigation(string pinCode, string authenticationType, Action onError)
    {
        await NavigateToTransfer();
    }

    /// <summary>
    /// displays different view
    /// </summary>
    /// <param name="authorizationMechanism"></param>
    private async void PerformFingerpringAuthorization(string authorizationMechanism)
    {
        string biometricHashKey = string.Empty;
        _vm.SelectedAuthenticationType = !string.IsNullOrWhiteSpace(authorizationMechanism) ? authorizationMechanism : string.Empty;
        // "1651", "1332" and "1652" select the face, fingerprint and biometric hash key; any other
        // value leaves the key empty.
        switch (authorizationMechanism)
        {
            case "1651":
                biometricHashKey = AppUtility.UserFaceIdHashKey;
                break;
            case "1332":
                biometricHashKey = AppUtility.UserFingerprintHashKey;
                break;
            case "1652":
                biometricHashKey = AppUtility.UserBiometricHashKey;
                break;
        }
        // On success the panel closes and creation is resent with no PIN; the hash keys in the
        // "78" form carry the biometric credential.
        if (await _vm.PerformFingerprintAuthentication(authorizationMechanism, biometricHashKey))
        {
            authorisationMechanism.IsVisible = false;
            AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);
            PerformCreation(null, null, null);
        }
    }

    private void PerformPinAuthorisation()
    {
    }

    private void PerformDigiPassAuthorisation(string authorizationMechanism)
    {
        _vm.SelectedAuthenticationType = !string.IsNullOrWhiteSpace(authorizationMechanism) ? authorizationMechanism : string.Empty;
        NavigateToPin();
    }

    /// <summary>
    /// OTP authorisation first requests an OTP, and NativeMBGenerateOTPResult then opens the PIN
    /// page for entering it.
    /// </summary>
    private void PerformOTPAuthorisation(string authorizationMechanism)
    {
        _vm.SelectedAuthenticationType = !string.IsNullOrWhiteSpace(authorizationMechanism) ? authorizationMechanism : string.Empty;
        GenerateOTP();
    }

    private async void GenerateOTP()
    {
        AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);
        // A separate local list keeps this OTP request apart from the payment forms held in the
        // requestList field.
        ObservableCollection<Dictionary<string, string>> requestList = new ObservableCollection<Dictionary<string, string>>();

        BFDictionary<string, string> requestForm = new BFDictionary<string, string>{
            {"1017","62"},
            {"1253","PAYMENT"}
        };
        requestList.Add(requestForm);
        var parsedResponse = await AppUtility.WebServiceManager.NativeMBGenerateOTPAsync(requestList);
        NativeMBGenerateOTPResult(parsedResponse);
    }

    public void NativeMBGenerateOTPResult(IList<BFDictionary<String, String>> rsList)
    {
        IList<BFDictionary<String, String>> parsedResponse = rsList;
        AppUtility.DrarariaUtilityImpl?.HideLoader();
        if (Utility.CheckForException(parsedResponse, this))
        {
            // The OTP id comes from the response's "166" form; if that form is absent, the
            // previous otpId is kept and the PIN page still opens.
            if (parsedResponse.Any(x => x["1017"].Equals("166")))
            {
                otpId = parsedResponse.FirstOrDefault(x => x["1017"].Equals("166"))["1232"];
            }
            NavigateToPin();
        }
    }
    /// <summary>
    /// when pressing outer page
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        // Unlike OuterTapGestureRecognizer_Tapped, this leaves IsInputTransparent unchanged.
        MainThread.BeginInvokeOnMainThread(async () =>
            await Navigation.PopAsync());
    }


    private void ChangeStatusBarColor()
    {
    }
    /// <summary>
    /// Displays view depending upon the authorization mechanims available like otp or password or none
    /// </summary>
    private void ProcessCreateAuthResult(IList<BFDictionary<String, String>> parsedResponse)
    {
        if (parsedResponse.Any(x => x["1017"].Equals("78")))
        {
            var authDB = parsedResponse.First(x => x["1017"].Equals("78"));
            // Mechanisms arrive as a semicolon-separated list, e.g. "PIN;FP" gives ["PIN","FP"]; a
            // list holding only "OTP" skips the control and starts OTP generation directly.
            string[] mechanisim = authDB["1237"].Split(';');
            if (mechanisim.Count() == 1 && mechanisim[0].Equals("OTP"))
            {
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    PerformOTPAuthorisation("1230");
                });
            }
            else
            {
                // A mechanism already chosen on the view model is kept. Otherwise fingerprint
                // ("1332") is chosen when "FP" is offered and a fingerprint hash is stored for
                // this logon key, and PIN ("1827") when "PIN" is offered.
                var currentAuthMech = _vm.CurrentAuthorisationMechanism;
                var dbUtils = (AppUtility.GetDatabaseAsync()).Result;

                if (string.IsNullOrWhiteSpace(currentAuthMech) && mechanisim.Contains("FP") && !string.IsNullOrEmpty(dbUtils.CheckAndRetrieveAppProperty("FINGERPRINT_HASH_" + AppUtility.LogonKey.ToLower())))
                {
                    currentAuthMech = "1332";
                }
                else if (string.IsNullOrWhiteSpace(currentAuthMech) && mechanisim.Contains("PIN"))
                {
                    currentAuthMech = "1827";
                }
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    AppUtility.DrarariaUtilityImpl?.HideLoader();
                    // The screen capture becomes the control's blurred background, and the "78"
                    // form is handed to it as AuthorisationBundle.
                    var image = await AppUtility.AppImpl?.CaptureScreenAsync(true);
                    authorisationMechanism.BGColor = (Color)AppUtility.MergedDictionaries["Colors"]["black-with-opacity"];
                    authorisationMechanism.ImgBAr = image;
                    authorisationMechanism.BlurImage = true;
                    authorisationMechanism.CurrentAuthorisationMechanism = currentAuthMech;
                    // The handler is attached on each call, so repeated authorisation prompts add
                    // it again.
                    authorisationMechanism.StatusBarColor += ChangeStatusBarColor;
                    authorisationMechanism.AuthorisationBundle = authDB;

                    //if authentication type contains only Pin Authentication, then directly perform Pin Authentication without showing list of authentication types
                    if (!authorisationMechanism.IsOtpAvailable && !authorisationMechanism.IsBiometricAvailable && !authorisationMechanism.IsDigipassAvailable &&
                        "1827".Equals(currentAuthMech))
                    {
                        PerformPinAuthorisation("1827");
                        return;
                    }
                    // Shows the control so the user picks a mechanism; its events then lead to the
                    // handlers attached in InitializeUIElement.
                    authorisationMechanism.IsVisible = true;
                    AppUtility.DrarariaUtilityImpl?.HideLoader();
                });
            }

        }
        else
        {

            // With no "78" form there is nothing to authorise, so input is re-enabled.
            _vm.IsInputTransparent = false;
        }
    }
}
