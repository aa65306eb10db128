/*
 * Shows a bill payment form built from a bundle of biller, configuration, account, limit and
 * schedule data that arrives through Shell query parameters. ApplyQueryAttributes unpacks the
 * query and runs InitializeUIElement only while the view model's IsLoadedFirstTime flag is unset.
 * OnNavigatedTo then sets that flag and hides the loader. InitializeUIElement copies bundle
 * entries into fields, stores biller keys as app properties, sets the header, fills the form,
 * picks template or payment mode, and attaches input behaviors and change handlers. Amount and
 * currency changes can lead to invoice-detail or commission lookups, and text changes go through
 * ChangeEvent.
 */
using LorvaVel.Corporate.Behaviors;
using LorvaVel.Corporate.CustomControl;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.ViewModel;
using LorvaVel.Corporate.ViewModel.BillPayment;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared;
using static LorvaVel.Shared.AppUtility;
using LorvaVel.Shared.Constants;
using LorvaVel.Shared.Data;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;
using CommunityToolkit.Maui.Alerts;
using CommunityToolkit.Maui.Markup;
using CommunityToolkit.Mvvm.ComponentModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;

namespace LorvaVel.Corporate.Views.BillPayment;

public partial class BillPaymentMerchantInfo : ContentPage, IQueryAttributable
{
    /// <summary>
    /// Set to true on the first OnAppearing and left true afterwards.
    /// </summary>
    internal bool _isInitialised; //Class Variable
    /// <summary>
    /// Replaced by the bundle's list when it has an "applicableAccountDB" entry; otherwise the
    /// empty default keeps the field non-null.
    /// </summary>
    private IList<BFDictionary<string, string>> applicableAccountDB = new List<BFDictionary<string, string>>();
    /// <summary>
    /// Holds the query's "50" value; the empty default lets the ContainsKey lookups in
    /// InitializeUIElement run when the query has no bundle.
    /// </summary>
    private Dictionary<string, object> paymentBundles = new Dictionary<string, object>();
    internal BillPaymentMerchantInfoViewModel vm;
    private string TagImage = string.Empty;
    /// <summary>
    /// Comes from query key "23" and is later cut after its first comma, e.g. "x,Rent" becomes
    /// "Rent"; with no comma IndexOf gives -1, so Substring(0) leaves it unchanged.
    /// </summary>
    private string TemplateName = string.Empty;
    private string template = string.Empty;
    private string favType = string.Empty;
    private string baseCurrency = string.Empty;
    private string AdhocInstructionId = string.Empty;
    private string InstructionId = string.Empty;
    private string InstructionStatus = string.Empty;
    private string scanType = "";
    private string UserAmtAllowed = string.Empty;
    /// <summary>
    /// Captured once, when the page is constructed.
    /// </summary>
    private string decimalSeparator = AppUtility.DeviceDecimalSeparator;
    private IEnumerable<BFDictionary<string, string>> parseFrequency;
    private IEnumerable<BFDictionary<string, string>> parseRecurringDate;
    private IList<BillPaymentMerchantFieldValidationListModel> billPaymentMerchantFieldValidationList;
    private IList<BillPaymentMerchantFieldListModel> billPaymentMerchantFieldList;
    private BFDictionary<string, string> billerDB;
    private BFDictionary<string, string> configurationDB;
    private BFDictionary<string, string> billerCategoryDB;
    /// <summary>
    /// Read from configuration key "2494"; 0 means PopulateRecurringDates sets no maximum recurring
    /// date.
    /// </summary>
    private int maxDays;
    private IList<BFDictionary<string, string>> serviceLimitDB;
    private IList<BFDictionary<string, string>> dailyLimitDB;
    private IList<BillPaymentFPScheduleModel> FPScheduleDB;
    private BFDictionary<string, string> emaResponseDB;
    private BFDictionary<string, string> priviledgeDB;
    private ObservableCollection<Dictionary<string, string>> requestList;
    private BFDictionary<string, string> commisionExchangeRateDB;
    private BFDictionary<string, string> paymentMap;
    private IList<FavoriteListModel> favlist;
    private BFDictionary<string, string> recurringPayment;
    private BillPaymentListModel _TempBillPaymentListModel = new BillPaymentListModel();
    private IList<string> _TempMerchantFieldsInfo = new List<string>();
    private bool expandFirstTime = true;
    private BFDictionary<string, string> RepeatInstructionDB;
    private bool calledforRepeat = false;
    private bool feeIndicator = false;
    private bool isCommissionCalled = false;
    private bool btnCreateMerchantInfoClicked = false;
    private bool isInvoiceServiceCalled = false;
    internal bool isCommissionBeingRetrieved = false;
    private bool isInvoiceBeingRetrieved = false;
    private bool IsCreditCard = false;
    private string invalidInvoiceMessage = "";
    /// <summary>
    /// Comma-split configuration value; stays null when the configuration lacks the key.
    /// </summary>
    public string[] categoriesWithDirectInvoiceNumber;
    public string[] billerCategoriesNotRequireTemplate;
    private bool uncheckstate = false;
    private bool checkstate = false;
    private bool isInvoiceValid = false;
    private bool isFirstTime;
    private bool isInvoicePrefixCalled = false;
    /// <summary>
    /// The view model is injected, and the page hands itself to it through ContentPage before
    /// becoming its binding context.
    /// </summary>
    public BillPaymentMerchantInfo(BillPaymentMerchantInfoViewModel _vm)
    {
        InitializeComponent();
        vm = _vm;

        vm.RemoveSafeAreaInset(this);
        vm.ContentPage = this;

        BindingContext = vm;
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
        if (!_isInitialised)
        {
            _isInitialised = true;
        }
        // Cleared on every appearance so the page takes touches again after anything that made it
        // input-transparent.
        vm.IsInputTransparent = false;
        ValidateForm();

        // Resize lets the Android keyboard shrink the window while this page is shown;
        // OnDisappearing switches back to Pan for other pages. Both settings are Android
        // platform-specific.
        Microsoft.Maui.Controls.PlatformConfiguration.AndroidSpecific.Application.UseWindowSoftInputModeAdjust(
        Microsoft.Maui.Controls.Application.Current.On<Microsoft.Maui.Controls.PlatformConfiguration.Android>(),
        Microsoft.Maui.Controls.PlatformConfiguration.AndroidSpecific.WindowSoftInputModeAdjust.Resize);
    }


    protected override void OnDisappearing()
    {
        base.OnDisappearing();
        // Reset when leaving so the create action can run again when the user returns.
        btnCreateMerchantInfoClicked = false;
        Microsoft.Maui.Controls.PlatformConfiguration.AndroidSpecific.Application.UseWindowSoftInputModeAdjust(
        Microsoft.Maui.Controls.Application.Current.On<Microsoft.Maui.Controls.PlatformConfiguration.Android>(),
        Microsoft.Maui.Controls.PlatformConfiguration.AndroidSpecific.WindowSoftInputModeAdjust.Pan);
    }
    /// <summary>
    /// Setup runs only before OnNavigatedTo sets IsLoadedFirstTime, so a later query delivery only
    /// restores the status bar colour and leaves the form as it is.
    /// </summary>
    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        if (!vm.IsLoadedFirstTime)
        {
            if (query != null)
            {
                // Values with an unexpected type are ignored and the field keeps its default.
                if (query.ContainsKey("50") && query["50"] is Dictionary<string, object>)
                {
                    paymentBundles = query["50"] as Dictionary<string, object>;
                }
                if (query.ContainsKey("23") && query["23"] is string)
                {
                    // Both fields get the same text; InitializeUIElement copies TemplateName into
                    // template again before trimming TemplateName.
                    TemplateName = query["23"] as string;
                    template = query["23"] as string;
                }

                if (query.ContainsKey("20") && query["20"] is IList<FavoriteListModel>)
                {
                    favlist = query["20"] as IList<FavoriteListModel>;
                }
                if (query.ContainsKey("21") && query["21"] is string)
                {
                    favType = query["21"] as string;
                }
                if (query.ContainsKey("34") && query["34"] is BFDictionary<string, string>)
                {
                    RepeatInstructionDB = query["34"] as BFDictionary<string, string>;
                }
            }
            // Runs even when the query is null, in which case every bundle lookup finds nothing
            // and the fields keep their defaults.
            InitializeUIElement();

        }

        RestoreOriginalStatusBarColor();
    }

    protected override void OnNavigatedTo(NavigatedToEventArgs args)
    {
        base.OnNavigatedTo(args);
        // Guards the flag change and the loader hide so they happen once.
        if (!vm.IsLoadedFirstTime)
        {
            vm.IsLoadedFirstTime = true;
            BankflexUtilityImpl.HideLoader();
        }

    }


    /// <summary>
    /// Any failure, such as a missing "Colors" dictionary, a missing key or a value that is not a
    /// Color, is caught and the status bar keeps its current colour.
    /// </summary>
    private void RestoreOriginalStatusBarColor()
    {
        try
        {
            statusBar.StatusBarColor = (Microsoft.Maui.Graphics.Color)MergedDictionaries["Colors"]["lipstick"];
        }
        catch (Exception ex)
        {

        }

    }


    /// <summary>
    /// Reads the bundle before the populate calls, because they depend on the fields it fills.
    /// ApplyQueryAttributes calls this only while IsLoadedFirstTime is false, which keeps the event
    /// handlers below from being attached twice on that path.
    /// </summary>
    public void InitializeUIElement()
    {
        vm.IsButtonEnable = false;

        template = TemplateName;
        RecurringControl.TransferDeferredTapped += RecurringControl_TransferDeferredTapped;
        RecurringControl.TransferNowTapped += RecurringControl_TransferNowTapped;
        RecurringControl.TransferRecurringTapped += RecurringControl_TransferRecurringTapped;
        ddlCurrency.IsVisible = false;


        if (favlist != null)
        {
            vm.IsButtonEnable = false;
        }

        txtConsumerNumberCard.OnEntryFocus += txtConsumerNumberEducation_Focused;
        txtConsumerNumberCard.OnEntryUnFocus += txtConsumerNumberEducation_Unfocused;
        // Bundle keys are the field names through nameof, so renaming one of these fields changes
        // the key that is looked up.
        if (paymentBundles.ContainsKey(nameof(billPaymentMerchantFieldValidationList)))
        {
            billPaymentMerchantFieldValidationList = (IList<BillPaymentMerchantFieldValidationListModel>)paymentBundles[nameof(billPaymentMerchantFieldValidationList)];
        }
        if (paymentBundles.ContainsKey(nameof(billPaymentMerchantFieldList)))
        {
            billPaymentMerchantFieldList = (IList<BillPaymentMerchantFieldListModel>)paymentBundles[nameof(billPaymentMerchantFieldList)];
        }
        if (paymentBundles.ContainsKey(nameof(billerDB)))
        {
            billerDB = (BFDictionary<string, string>)paymentBundles[nameof(billerDB)];
        }
        if (paymentBundles.ContainsKey(nameof(configurationDB)) && paymentBundles[nameof(configurationDB)] != null)
        {
            configurationDB = (BFDictionary<string, string>)paymentBundles[nameof(configurationDB)];

            if (configurationDB.ContainsKey("CATEGORIES_WITH_DIRECT_INVOICE_NUMBER"))
            {
                // Empty pieces are dropped, e.g. "A,,B" gives ["A", "B"].
                categoriesWithDirectInvoiceNumber = configurationDB["CATEGORIES_WITH_DIRECT_INVOICE_NUMBER"].Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            }
            if (configurationDB.ContainsKey("BILLER_CATEGORIES_NOT_REQUIRE_TEMPLATE"))
            {
                billerCategoriesNotRequireTemplate = configurationDB["BILLER_CATEGORIES_NOT_REQUIRE_TEMPLATE"].Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            }
            // A non-numeric value makes Convert.ToInt32 throw; "30" gives 30.
            maxDays = configurationDB.ContainsKey("2494") && !string.IsNullOrEmpty(configurationDB["2494"]) ? Convert.ToInt32(configurationDB["2494"]) : 0;
        }
        if (paymentBundles.ContainsKey(nameof(applicableAccountDB)))
        {
            applicableAccountDB = (IList<BFDictionary<string, string>>)paymentBundles[nameof(applicableAccountDB)];
        }

        if (paymentBundles.ContainsKey("equivalentUSDDB"))
        {
            vm.EquivalentDataBundle = (List<BFDictionary<string, string>>)paymentBundles["equivalentUSDDB"];
        }

        if (paymentBundles.ContainsKey(nameof(priviledgeDB)))
        {
            priviledgeDB = (BFDictionary<string, string>)paymentBundles[nameof(priviledgeDB)];
        }

        if (priviledgeDB != null)
        {
            // Only the exact text "Y" turns the fee indicator on; "y" or "N" leaves it false.
            feeIndicator = priviledgeDB["2024"] != null && Convert.ToString(priviledgeDB["2024"]).Equals("Y") ? true : false;
        }

        if (paymentBundles.ContainsKey(nameof(parseFrequency)))
        {
            parseFrequency = (IList<BFDictionary<string, string>>)paymentBundles[nameof(parseFrequency)];
        }
        if (paymentBundles.ContainsKey(nameof(parseRecurringDate)))
        {
            parseRecurringDate = (IList<BFDictionary<string, string>>)paymentBundles[nameof(parseRecurringDate)];
        }
        // Uses the literal key "FPScheduleDataDB", not the field name.
        if (paymentBundles.ContainsKey("FPScheduleDataDB"))
        {
            FPScheduleDB = (IList<BillPaymentFPScheduleModel>)paymentBundles["FPScheduleDataDB"];
        }
        if (paymentBundles.ContainsKey(nameof(serviceLimitDB)))
        {
            serviceLimitDB = (IList<BFDictionary<string, string>>)paymentBundles[nameof(serviceLimitDB)];
        }
        if (paymentBundles.ContainsKey(nameof(dailyLimitDB)))
        {
            dailyLimitDB = (IList<BFDictionary<string, string>>)paymentBundles[nameof(dailyLimitDB)];
        }

        if (paymentBundles.ContainsKey(nameof(billerCategoryDB)))
        {
            billerCategoryDB = (BFDictionary<string, string>)paymentBundles[nameof(billerCategoryDB)];
        }

        if (billerCategoryDB != null)
        {
            // Convert.ToBoolean accepts "True" or "False" in any case, returns false for null and
            // throws on other text.
            vm.IsRecurringControlVisible = Convert.ToBoolean(billerCategoryDB["1874"]);
        }

        // Result blocks the calling thread until the database is ready.
        var db = AppUtility.GetDatabaseAsync().Result;
        db.CheckAndCreateOrUpdateAppProperty("FROM_BILL_INFO", "FROM_BILL_INFO");
        // billerDB is used without a null check here, so the bundle must supply it.
        db.CheckAndCreateOrUpdateAppProperty("1871", billerDB["1578"]);
        db.CheckAndCreateOrUpdateAppProperty("1126", billerDB["1126"]);

        // For example, a culture of km-KH gives "km".
        var currentApplicationCulture = AppUtility.DEVICE_CULTURE.TwoLetterISOLanguageName; // Extract only the two-letter language code

        // Each supported language reads its own biller name key, e.g. "fr" reads "2530"; any other
        // language, such as "de", falls back to "1125", the same key as English.
        string billerName = currentApplicationCulture.Equals("en") ? Convert.ToString(billerDB["1125"])
            : currentApplicationCulture.Equals("km") ? Convert.ToString(billerDB["2046"])
            : currentApplicationCulture.Equals("zh") ? Convert.ToString(billerDB["2047"])
            : currentApplicationCulture.Equals("fr") ? Convert.ToString(billerDB["2530"])
            : Convert.ToString(billerDB["1125"]);
        // A blank template name or the create-from-template label shows the biller name; any other
        // template name shows the generic template header.
        vm.HeaderText = !string.IsNullOrWhiteSpace(TemplateName) ? (TemplateName == BankFlexResx.label_Create_From_Template) ? billerName : BankFlexResx.header_name_template_Payments : billerName;


        vm.NavigationAction = ProcessBackPress;

        PopulateApplicableAccount();
        Populate();
        PopulateOtherField();
        // Must follow the populate calls, which decide whether the consumer number section is
        // visible; a hidden section counts as a valid invoice from the start.
        isInvoiceValid = !slConsumerNumberCard.IsVisible;

        AssignEvents();

        if (RepeatInstructionDB != null)
        {
            PopulateRepeat();
        }

        MainThread.BeginInvokeOnMainThread(() =>
        {
            // A template name together with favlist picks the mode. No favourites list means a
            // plain template. "Edit" means a favourite being edited. Any other type means a
            // favourite used for payment.
            if (!string.IsNullOrEmpty(TemplateName))
            {
                if (favlist == null)
                {
                    // Without a favourites list the recurring control and favourite icon are
                    // hidden, and an amount field decides between template and payment mode.
                    vm.IsRecurringControlVisible = false;
                    if (vm.IsAmountField)
                    {
                        vm.IsFromTemplate = true;
                        vm.IsFromPayment = false;
                    }
                    else
                    {
                        vm.IsFromTemplate = false;
                        vm.IsFromPayment = true;
                    }
                    TemplateName = TemplateName.Substring(TemplateName.IndexOf(',') + 1);
                    vm.IsFavouriteIconVisible = false;
                }

                else if (favType == "Edit")
                {
                    if (vm.IsAmountField)
                    {
                        vm.IsFromTemplate = true;
                        vm.IsFromPayment = false;
                    }
                    else
                    {
                        vm.IsFromTemplate = false;
                        vm.IsFromPayment = true;
                    }
                    TemplateName = TemplateName.Substring(TemplateName.IndexOf(',') + 1);
                    // TemplateName has already been trimmed at this point, so PopulateFromTemplate
                    // sees the short name.
                    PopulateFromTemplate(favlist);
                }
                else
                {
                    // Using a favourite for payment always selects payment mode, whatever the
                    // amount field is.
                    vm.IsFromTemplate = false;
                    vm.IsFromPayment = true;

                    vm.IsFavouriteIconVisible = false;
                    PopulateFromTemplate(favlist);

                }
            }
            else
            {
                vm.IsFromTemplate = false;
                vm.IsFromPayment = true;

            }

            // Runs after the template branch inside the same block, so schedule values are applied
            // after any template values.
            if (FPScheduleDB != null)
            {
                PopulateFromFPSchedule(FPScheduleDB);
            }
        });



        // Each custom control is searched for its inner entry by name; when it is not found, the
        // behavior is simply not added.
        var pseudoTransfAmount = this.txtDebitAmount.FindByName<CustomEntry>("customAmount");
        if (pseudoTransfAmount != null)
        {
            var behavior = new AmountWithDecimalPlacesBehaviorNew();
            pseudoTransfAmount.Behaviors.Add(behavior);
        }

        var pseudoMessageEditor = this.txtNote.FindByName<CustomEditor>("customText");
        if (pseudoMessageEditor != null)
        {
            pseudoMessageEditor.Behaviors.Add(new EmptyEditorBehavior());
            // Limits the note to alphanumerics plus the configured purpose symbols, on top of the
            // empty-text check.
            pseudoMessageEditor.Behaviors.Add(new AllowedAlphaNumericCharactersAndSpecialSymbolsForEditorBehavior { AllowedSpecialSymbols = AppUtility.AllowedPurposeSpecialSymbols });
        }

        var pseudoDDL = this.ddlCurrency.FindByName<CustomEntry>("customDropdown");
        if (pseudoDDL != null)
        {
            pseudoDDL.Behaviors.Add(new EmptyEntryBehaviorNew());
        }

        var pseduconsumerCard = this.txtConsumerNumberCard.FindByName<CustomEntry>("customText");
        if (pseduconsumerCard != null)
        {
            pseduconsumerCard.Behaviors.Add(new EmptyEntryBehaviorNew());
        }
        // Note unfocus, predefined amount changes and recurring validation all run
        // ChangeEvent("Note").
        txtNote.unfocused += NoteEntry_textChanged;
        ddlCurrency.textChanged += DdlCurrency_textChanged;
        ddlPredefinedAmount.textChanged += NoteEntry_textChanged;
        RecurringControl.ValidationInvoke += NoteEntry_textChanged;

        // Fills the frequency choices before the recurring dates are set.
        PopulateRecurring();
        PopulateRecurringDates();
    }

    /// <summary>
    /// Recurring and deferred payments hide the save-template switch and clear the saved flag and
    /// template name, so saving a template is offered only for a pay-now payment.
    /// </summary>
    private void RecurringControl_TransferRecurringTapped(object sender, EventArgs e)
    {
        switchPanel.IsVisible = false;
        vm.IsSaveTemplate = false;
        vm.TemplateName.Value = string.Empty;
    }

    private void RecurringControl_TransferNowTapped(object sender, EventArgs e)
    {
        switchPanel.IsVisible = true;
    }

    private void RecurringControl_TransferDeferredTapped(object sender, EventArgs e)
    {

        switchPanel.IsVisible = false;
        vm.IsSaveTemplate = false;
        vm.TemplateName.Value = string.Empty;

    }

    private void PopulateRecurringDates()
    {
        // Dates are set only when there is no favourites list.
        if (favlist == null)
        {
            // AppUtility.NextWorkingDate is parsed as yyyyMMdd; if parsing fails, nextWorkingDate
            // keeps the default DateTime value.
            DateTime.TryParseExact(AppUtility.NextWorkingDate, new string[] { "yyyyMMdd", "yyyyMMdd" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime nextWorkingDate);

            // Start and end default to one day after the next working date, while that date itself
            // is the minimum; with maxDays 30 the maximum is that date plus 30 days.
            RecurringControl.StartRecurringDate = nextWorkingDate.AddDays(1);
            RecurringControl.MinimumDateValue = nextWorkingDate;
            RecurringControl.EndRecurringDate = nextWorkingDate.AddDays(1);
            if (maxDays > 0)
            {
                RecurringControl.MaximumDateValue = nextWorkingDate.AddDays(maxDays);
            }
        }
    }

    /// <summary>
    /// AppUtility.RecurringFrequency is read as KEY=VALUE pairs separated by ';'. A pair like "M=1"
    /// adds the text of resource "lbl_TRANSFER_M" with value "1". Pieces without '=' or without a
    /// matching resource are skipped.
    /// </summary>
    private void PopulateRecurring()
    {
        vm.FrequencyItemSource.Clear();
        foreach (string item in AppUtility.RecurringFrequency.Split(';'))
        {
            string[] keyValue = item.Split('=');

            // checking whether key-value pair has value along with key
            if (keyValue.Length > 1 && AppUtility.FindResource("lbl_TRANSFER_" + keyValue[0]))
            {
                vm.FrequencyItemSource.Add(new PopupDropDownModel(AppUtility.GetResource("lbl_TRANSFER_" + keyValue[0]), keyValue[1]));
            }
        }
    }

    /// <summary>
    /// In the postpaid-details phase the consumer name is cleared and invoice details are fetched
    /// again with the amount; every other phase fetches commission and the equivalent amount. The
    /// phase check compares the string form of the enum's number.
    /// </summary>
    public void ExecuteFollowUpAfterAmountChange()
    {
        if (vm.InvoiceValidation == ((int)InvoiceValidationPhase.PostpaidDetailsValidation).ToString())
        {
            vm.ConsumerName = string.Empty;

            GetInvoiceAdditionalDetailsWithAmount();
        }
        else
        {
            GetCommissionAndEquivalentAmount();
        }
    }
    private void DdlCurrency_textChanged(object sender, EventArgs e)
    {

        // InitializeUIElement hides this dropdown, so the handler does nothing until other code
        // shows it.
        if (ddlCurrency.IsVisible)
        {
            // An empty or unmapped currency code gives an empty symbol, which also turns
            // CurrencySymbolToShow off.
            vm.SourceAccountCurrency = !string.IsNullOrEmpty(vm.ConsumerCurrency.Value) ? vm.CurrencySymbolMap.ContainsKey(vm.ConsumerCurrency.Value) ? vm.CurrencySymbolMap[vm.ConsumerCurrency.Value] : string.Empty : string.Empty;
            vm.CurrencySymbolToShow = vm.SourceAccountCurrency.Length > 0;
            // Sets the app-wide decimal places for the chosen currency, which other amount inputs
            // can read.
            AppUtility.DecimalPlacesRequired = AppUtility.decimalPlacesRequiredFn(vm.ConsumerCurrency.Value);
            vm.SelectedDebitCurrency = vm.ConsumerCurrency.Value;

            vm.PredefinedAmountCurrency = !string.IsNullOrEmpty(vm.ConsumerCurrency.Value) ? vm.CurrencySymbolMap.ContainsKey(vm.ConsumerCurrency.Value) ? vm.CurrencySymbolMap[vm.ConsumerCurrency.Value] : string.Empty : string.Empty;
            // A currency change fetches invoice details again only in the postpaid phase and only
            // when both a consumer number and an amount are present.
            if (vm.InvoiceValidation == ((int)InvoiceValidationPhase.PostpaidDetailsValidation).ToString() && !string.IsNullOrEmpty(vm.ConsumerNumber.Value) && !string.IsNullOrEmpty(vm.DebitAmount.Value))
            {

                GetInvoiceAdditionalDetailsWithAmount();
            }
        }
    }

    private void NoteEntry_textChanged(object sender, EventArgs e)
    {
        // Runs ChangeEvent with "Note" for every event wired to this handler.
        ChangeEvent("Note");
    }

    /// <summary>
    /// Runs ChangeEvent with an empty name.
    /// </summary>
    void Entry_textChanged(object sender, EventArgs e)
    {
        ChangeEvent("");
    }

}
