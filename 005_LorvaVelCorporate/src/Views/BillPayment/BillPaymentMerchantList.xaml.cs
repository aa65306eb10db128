/*
 * Shows the list of bill-payment merchants and prepares, for each one, the field and validation
 * data that the merchant-detail page needs. Shell passes a list of response rows and a few options
 * through ApplyQueryAttributes, which then calls InitializeUIElement once. InitializeUIElement
 * sorts the rows into typed groups by their "1017" value, builds the per-merchant field and
 * validation models, and fills the view model's list through PopulateList. When a merchant is
 * tapped, or picked automatically, ExecuteBillerTap checks the service limits and navigates to
 * "BillPaymentMerchantInfo". It passes the groups filtered to that merchant.
 */
using LorvaVel.Corporate.ViewModel;
using LorvaVel.Corporate.ViewModel.BillPayment;
using LorvaVel.Corporate.Models;
using LorvaVel.Shared;
using LorvaVel.Shared.Resources;
using LorvaVel.Shared.Models;
using static LorvaVel.Shared.AppUtility;
using LorvaVel.Corporate.Common;

namespace LorvaVel.Corporate.Views.BillPayment;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class BillPaymentMerchantList : ContentPage, IQueryAttributable
{
    /// <summary>
    /// Injected view model; the constructor also gives it this page as ContentPage, and the page
    /// writes header text, biller rows and the merchant data source into it.
    /// </summary>
    private BillPaymentMerchantListViewModel vm;
    internal bool _isInitialised;

    /// <summary>
    /// Category ids from the configuration row; a list holding a single merchant whose category is
    /// in this array skips the list and opens that merchant directly.
    /// </summary>
    public string[] categoriesWithDirectInvoiceNumber;

    #region Parsed responses
    /// <summary>
    /// Row groups cut out of parsedResponse by InitializeUIElement; ExecuteBillerTap passes them
    /// on, and any group with no matching rows stays null.
    /// </summary>
    private IList<BFDictionary<string, string>>? applicableAccountDB;
    private IList<BFDictionary<string, string>>? billerDB;
    private IList<BFDictionary<string, string>>? billerFieldDB;
    private IList<BFDictionary<string, string>>? billerValidationDB;
    private IList<BFDictionary<string, string>>? serviceLimitDB;
    private IList<BFDictionary<string, string>>? equivalentUSDDB;
    private IList<BFDictionary<string, string>>? dailyLimitDB;
    private IList<BFDictionary<string, string>>? userServiceLimitDB;
    private BFDictionary<string, string>? configurationDB;
    private BFDictionary<string, string>? priviledgeDB;
    private BFDictionary<string, string>? billerCategoryDB;
    private IList<FavoriteListModel> favList;
    private IEnumerable<BFDictionary<string, string>> ParseFrequency;
    private IEnumerable<BFDictionary<string, string>> ParseRecurringDate;
    #endregion
    /// <summary>
    /// Merchant passed in under key "48"; when present, its category name replaces the computed
    /// header text.
    /// </summary>
    private BillPaymentListModel? selectedMerchant;

    private IDictionary<int, IList<string>> merchantDic = new Dictionary<int, IList<string>>();
    /// <summary>
    /// Amount rules for every merchant, built once from the "126" rows; ExecuteBillerTap picks out
    /// the selected merchant's entries by MerchantId.
    /// </summary>
    private IList<BillPaymentMerchantFieldValidationListModel> billPaymentMerchantFieldValidationList
        = new List<BillPaymentMerchantFieldValidationListModel>();
    /// <summary>
    /// One entry per input field of every merchant, appended to and never cleared; the first-load
    /// guard in ApplyQueryAttributes keeps it to one build.
    /// </summary>
    private IList<BillPaymentMerchantFieldListModel> billPaymentMerchantFieldList
        = new List<BillPaymentMerchantFieldListModel>();

    /// <summary>
    /// Full response received under key "2"; InitializeUIElement reads it without a null check, so
    /// the navigating page must supply it.
    /// </summary>
    private List<BFDictionary<string, string>>? parsedResponse;
    /// <summary>
    /// Template name from key "23"; it selects the header text and is forwarded unchanged to the
    /// next page.
    /// </summary>
    private string TemplateName = string.Empty;

    /// <summary>
    /// InitializeComponent runs before BindingContext is set, so the XAML elements exist when
    /// bindings first resolve.
    /// </summary>
    public BillPaymentMerchantList(BillPaymentMerchantListViewModel _vm)
    {
        InitializeComponent();
        vm = _vm;
        vm.RemoveSafeAreaInset(this);
        vm.ContentPage = this;
        this.BindingContext = vm;
    }

    /// <summary>
    /// Shell may call this more than once, but query values are read and the UI is built only while
    /// IsLoadedFirstTime is false. OnNavigatedTo sets that flag, so later calls only reset the
    /// status bar colour.
    /// </summary>
    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        if (!vm.IsLoadedFirstTime)
        {
            if (query != null)
            {
                // Each value is taken only when its key exists and the runtime type matches;
                // otherwise the field keeps its earlier value.
                if (query.ContainsKey("2") && query["2"] is List<BFDictionary<string, string>>)
                {
                    parsedResponse = query["2"] as List<BFDictionary<string, string>>;
                }
                if (query.ContainsKey("23") && query["23"] is string)
                {
                    TemplateName = (string)query["23"];
                }
                if (query.ContainsKey("20") && query["20"] is IList<FavoriteListModel>)
                {
                    favList = query["20"] as IList<FavoriteListModel>;
                }
                if (query.ContainsKey("48") && query["48"] is BillPaymentListModel)
                {
                    selectedMerchant = (BillPaymentListModel)query["48"];
                }
            }

            // Runs even when query is null, so every list and lookup above relies on
            // parsedResponse having been set.
            InitializeUIElement();
        }

        // Runs on every call, including calls after the first load.
        RestoreOriginalStatusBarColor();
    }

    /// <summary>
    /// Marks the first load as finished, so later query attributes no longer rebuild the list. It
    /// also hides the loader shown by the page that navigated here.
    /// </summary>
    protected override void OnNavigatedTo(NavigatedToEventArgs args)
    {
        base.OnNavigatedTo(args);

        if (!vm.IsLoadedFirstTime)
        {
            vm.IsLoadedFirstTime = true;
            DrarariaUtilityImpl.HideLoader();
        }
    }

    private void RestoreOriginalStatusBarColor()
    {
        try
        {
            // Any failure, such as a missing "Colors" dictionary or "lipstick" key, is swallowed,
            // and the status bar keeps its current colour.
            statusBar.StatusBarColor = (Color)AppUtility.MergedDictionaries["Colors"]["lipstick"]!;
        }
        catch { }
    }
    /// <summary>
    /// Turns parsedResponse into the page state. The rows are grouped by their "1017" value. Field
    /// models are built for each biller and its "125" rows, and validation models for each biller
    /// and its "126" rows. Then the list is populated, the search hook is attached, and the page
    /// may auto-open a single merchant.
    /// </summary>
    public void InitializeUIElement()
    {
        // A blank template name or the create-from-template label both give the plain
        // bill-payments header; any other template name gives the template-payments header.
        vm.HeaderText = (string.IsNullOrWhiteSpace(TemplateName)) ? DraraRiaResx.label_bill_payments : (TemplateName == DraraRiaResx.label_Create_From_Template) ? DraraRiaResx.label_bill_payments : DraraRiaResx.header_name_template_Payments;

        // Groups expected once are taken with First as a single row; the others keep every
        // matching row as a list.
        if (parsedResponse.Any(x => x["1017"] == "42"))
            priviledgeDB = parsedResponse.First(x => x["1017"] == "42");

        if (parsedResponse.Any(x => x["1017"] == "44"))
            applicableAccountDB = parsedResponse.Where(x => x["1017"] == "44").ToList();

        if (parsedResponse.Any(x => x["1017"] == "142"))
            equivalentUSDDB = parsedResponse.Where(x => "142".Equals(x["1017"])).ToList();

        if (parsedResponse.Any(x => x["1017"] == "52"))
        {
            configurationDB = parsedResponse.First(x => x["1017"] == "52");
            if (configurationDB.ContainsKey("CATEGORIES_WITH_DIRECT_INVOICE_NUMBER"))
            {
                // Example: a value of "3,,7" becomes ["3","7"], because empty entries are removed.
                categoriesWithDirectInvoiceNumber
                        = configurationDB["CATEGORIES_WITH_DIRECT_INVOICE_NUMBER"].Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            }
        }

        if (parsedResponse.Any(x => x["1017"] == "124"))
            billerDB = parsedResponse.Where(x => x["1017"] == "124").ToList();

        if (parsedResponse.Any(x => x["1017"] == "122"))
            billerCategoryDB = parsedResponse.First(x => x["1017"] == "122");

        if (parsedResponse.Any(x => x["1017"] == "1307"))
            ParseFrequency = parsedResponse.Where(x => x["1017"] == "1307").ToList();

        if (parsedResponse.Any(x => x["1017"] == "1639"))
            ParseRecurringDate = parsedResponse.Where(x => x["1017"] == "1639").ToList();

        if (parsedResponse.Any(x => x["1017"] == "125"))
        {
            // Field rows are matched to billers by their "1126" value, so field models exist only
            // when biller rows were already found.
            billerFieldDB = parsedResponse.Where(x => x["1017"] == "125").ToList();
            if (billerDB != null)
            {
                // Read once per build; it picks which caption column is used for every field.
                var _langCode = DEVICE_CULTURE.TwoLetterISOLanguageName;
                foreach (var db in billerDB)
                {

                    // The biller's "1578" value starts the resource keys for placeholder text and
                    // required messages, e.g. "5_AccountNo_PlaceholderText" for id 5 and field
                    // name "AccountNo".
                    string merchantId = db["1578"];
                    if (billerFieldDB.Any(x => x["1126"].Equals(db["1126"])))
                    {

                        // Only this biller's fields, in the order given by their "1142" sequence
                        // value.
                        foreach (var field in
                        billerFieldDB.Where(x => x["1126"].Equals(db["1126"])).ToList().OrderBy(x => x["1142"]))
                        {
                            var BillPaymentMerchantFieldListModel = new BillPaymentMerchantFieldListModel();

                            BillPaymentMerchantFieldListModel.FieldName = field["1141"];
                            BillPaymentMerchantFieldListModel.NameAttribute = field["1141"];
                            BillPaymentMerchantFieldListModel.IsInvoiceField = field["1885"];
                            string fieldCaption = string.Empty;

                            // The caption column is chosen by the two-letter language code;
                            // unknown languages fall through with an empty caption.
                            if (_langCode.Equals("en"))
                            {
                                fieldCaption = db["2059"];
                            }
                            else if (_langCode.Equals("km"))
                            {
                                fieldCaption = db["2060"];
                            }
                            else if (_langCode.Equals("zh"))
                            {
                                fieldCaption = db["2061"];
                            }
                            else if (_langCode.Equals("fr"))
                            {
                                fieldCaption = db["2528"];
                            }
                            else if (_langCode.Equals("lo"))
                            {
                                fieldCaption = db["2557"];
                            }
                            // An empty caption, whether from an unknown language or an empty
                            // column, falls back to the "2059" column.
                            fieldCaption = string.IsNullOrEmpty(fieldCaption) ? db["2059"] : fieldCaption;


                            BillPaymentMerchantFieldListModel.FieldCaption = fieldCaption;
                            // A merchant-specific resource wins; otherwise the generic resource
                            // named after the field is used.
                            BillPaymentMerchantFieldListModel.PlaceholderText
                                = !string.IsNullOrEmpty(AppUtility.GetResource(Convert.ToString(merchantId) + "_" + field["1141"] + "_PlaceholderText")) ?
                                AppUtility.GetResource(Convert.ToString(merchantId) + "_" + field["1141"] + "_PlaceholderText") : AppUtility.GetResource(field["1141"] ?? "");

                            BillPaymentMerchantFieldListModel.IsRequired = true;
                            // If there is no merchant-specific message, the biller's own "1141"
                            // value becomes the required-field message.
                            BillPaymentMerchantFieldListModel.RequiredFieldMsg
                                = !string.IsNullOrEmpty(AppUtility.GetResource(Convert.ToString(merchantId) + "_" + field["1141"] + "_RequiredMsg")) ?
                                AppUtility.GetResource(Convert.ToString(merchantId) + "_" + field["1141"] + "_RequiredMsg") : db["1141"];

                            // The message depends on which of "1849" and "1878" are set: both give
                            // a range, only "1849" gives a minimum, only "1878" gives a maximum,
                            // and neither gives an empty string.
                            if (!string.IsNullOrEmpty(db["1849"]) && !string.IsNullOrEmpty(db["1878"]))
                            {
                                // The currency is appended when the biller's id appears in the
                                // configuration's "amount.format.in.biller.merchant" value or the
                                // biller has a "1216" currency. Example: 10, 500 and "USD" give
                                // "10 USD" and "500 USD".
                                if ((configurationDB != null && configurationDB["amount.format.in.biller.merchant"].Contains(db["1126"]))
                                        || !string.IsNullOrEmpty(db["1216"]))
                                {
                                    BillPaymentMerchantFieldListModel.amountRangeValidationMsg
                                                = string.Format(AppUtility.GetResource("billpayment_amount_in_range_validation"),
                                                        (db["1849"].ToString() + " " + db["1216"]),
                                                        (db["1878"].ToString() + " " + db["1216"]));
                                }
                                else
                                {
                                    BillPaymentMerchantFieldListModel.amountRangeValidationMsg
                                            = string.Format(AppUtility.GetResource("billpayment_amount_in_range_validation"),
                                                    db["1849"], db["1878"]);
                                }
                            }
                            else if (!string.IsNullOrEmpty(db["1849"]) && string.IsNullOrEmpty(db["1878"]))
                            {
                                BillPaymentMerchantFieldListModel.amountRangeValidationMsg
                                                = string.Format(AppUtility.GetResource("billpayment_amount_minlimit_validation"), db["1849"]);
                            }
                            else if (string.IsNullOrEmpty(db["1849"]) && !string.IsNullOrEmpty(db["1878"]))
                            {
                                BillPaymentMerchantFieldListModel.amountRangeValidationMsg
                                        = string.Format(AppUtility.GetResource("billpayment_amount_maxlimit_validation"), db["1878"]);
                            }
                            else
                            {
                                BillPaymentMerchantFieldListModel.amountRangeValidationMsg
                                        = string.Empty;
                            }
                            // The raw "1794" string is kept as well as its parsed list, and an
                            // empty value becomes string.Empty.
                            BillPaymentMerchantFieldListModel.ispredefinedAmount = !string.IsNullOrEmpty(Convert.ToString(db["1794"])) ? Convert.ToString(db["1794"]) : string.Empty;
                            IEnumerable<string> predefinedAmountList = new List<string>();
                            if (!string.IsNullOrEmpty(Convert.ToString(db["1794"])))
                            {
                                // Example: " 10, 20,,50" becomes "10", "20", "50"; items are
                                // trimmed and empties dropped.
                                predefinedAmountList = db["1794"].Split(',').Select(amt => amt.Trim()).Where(amt => !string.IsNullOrEmpty(amt));
                            }
                            BillPaymentMerchantFieldListModel.predefinedAmountList = predefinedAmountList;
                            BillPaymentMerchantFieldListModel.IsAmountField = true;
                            // The "1882" value sets the input-type flags: 1 means numeric, 3 means
                            // numeric with prefix, 4 means alphanumeric and 0 means none.
                            // Convert.ToByte throws if the value is outside 0–255 or is not a
                            // number.
                            BillPaymentMerchantFieldListModel.IsNumericField
                                = ((3 == Convert.ToByte(field["1882"])) ||
                                    (1 == Convert.ToByte(field["1882"]))) ? true : false;
                            BillPaymentMerchantFieldListModel.IsAlphanumeric
                                = (4 == Convert.ToByte(field["1882"])) ? true : false;
                            BillPaymentMerchantFieldListModel.IsNumericWithPrefixField
                                = (3 == Convert.ToByte(field["1882"])) ? true : false;
                            BillPaymentMerchantFieldListModel.IsNoneField = Convert.ToByte(field["1882"]) == 0 ? true : false;
                            // MerchantId comes from the field row, the same "1126" value that
                            // ExecuteBillerTap filters on.
                            BillPaymentMerchantFieldListModel.MerchantId = Convert.ToInt32(field["1126"]);
                            BillPaymentMerchantFieldListModel.MerchantCode = db["1579"];
                            BillPaymentMerchantFieldListModel.MerchantAccountNumber = db["1580"];
                            BillPaymentMerchantFieldListModel.MerchantPrefix = string.IsNullOrEmpty(db["1877"]) ? "" : db["1877"];
                            BillPaymentMerchantFieldListModel.TransactionCurrency = db["1216"];
                            BillPaymentMerchantFieldListModel.FieldSequence = field["1142"];
                            BillPaymentMerchantFieldListModel.InputPrefixList = new List<BillPaymentMerchantFieldInputPrefixListModel>();
                            BillPaymentMerchantFieldListModel.Useramtallowed = string.IsNullOrEmpty(db["1880"]) ? "" : db["1880"];
                            BillPaymentMerchantFieldListModel.InvoiceValidation = string.IsNullOrEmpty(db["1881"]) ? "" : db["1881"];

                            // "1876" holds comma-separated input prefixes and "1806"
                            // comma-separated lengths; together they build InputPrefixList below.
                            string[] inputPrefixList = null; ;
                            if (!string.IsNullOrEmpty(db["1876"]))
                            {
                                inputPrefixList = db["1876"].Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                            }

                            string[] maxLengthList = null;
                            if (!string.IsNullOrEmpty(db["1806"]))
                            {
                                maxLengthList = db["1806"].Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                            }
                            BillPaymentMerchantFieldListModel.PrefixLengthArray = maxLengthList;
                            if (inputPrefixList != null && maxLengthList != null)
                            {

                                // With several lengths, each prefix takes the length at its own
                                // index, or "" if there are too few. Example: prefixes "012,015"
                                // with lengths "9,10" give 012→9 and 015→10. A single length
                                // applies to every prefix, e.g. "9" gives 012→9 and 015→9.
                                for (int i = 0; i < inputPrefixList.Length; i++)
                                {
                                    BillPaymentMerchantFieldInputPrefixListModel billPaymentMerchantFieldInputPrefixListModel = new BillPaymentMerchantFieldInputPrefixListModel();
                                    billPaymentMerchantFieldInputPrefixListModel.Prefix = inputPrefixList[i];
                                    if (maxLengthList.Length > 1)
                                    {
                                        billPaymentMerchantFieldInputPrefixListModel.MaxLength = maxLengthList != null && maxLengthList.Length >= i + 1 ? maxLengthList[i] : "";
                                    }
                                    else
                                    {
                                        billPaymentMerchantFieldInputPrefixListModel.MaxLength = maxLengthList[0];
                                    }
                                    BillPaymentMerchantFieldListModel.InputPrefixList.Add(billPaymentMerchantFieldInputPrefixListModel);
                                }
                            }
                            else
                            {
                                // Without both lists, one entry with an empty prefix is added, so
                                // InputPrefixList never ends up empty.
                                BillPaymentMerchantFieldInputPrefixListModel billPaymentMerchantFieldInputPrefixListModel = new BillPaymentMerchantFieldInputPrefixListModel();
                                billPaymentMerchantFieldInputPrefixListModel.Prefix = "";
                                // The last length becomes MaxLength and the first becomes
                                // MinLength. Example: "8,10" gives min "8" and max "10"; a single
                                // "9" gives "9" for both, and no lengths give "" for both.
                                int MaxLength = maxLengthList != null && maxLengthList.Length > 0 ? maxLengthList.Length - 1 : 0;

                                billPaymentMerchantFieldInputPrefixListModel.MaxLength = maxLengthList != null && maxLengthList.Length > 0 ? maxLengthList[MaxLength] : "";
                                billPaymentMerchantFieldInputPrefixListModel.MinLength = maxLengthList != null && maxLengthList.Length > 0 ? maxLengthList[0] : "";
                                BillPaymentMerchantFieldListModel.InputPrefixList.Add(billPaymentMerchantFieldInputPrefixListModel);
                            }
                            billPaymentMerchantFieldList.Add(BillPaymentMerchantFieldListModel);
                        }
                    }
                }
            }
        }


        if (parsedResponse.Any(x => x["1017"] == "126"))
        {
            // Validation rows are matched to billers by "1126", so rows whose biller is not in
            // billerDB are skipped.
            billerValidationDB = parsedResponse.Where(x => x["1017"] == "126").ToList();
            if (billerDB != null)
            {
                foreach (var db in billerDB)
                {
                    if (billerValidationDB.Any(x => x["1126"].Equals(db["1126"])))
                    {
                        foreach (var billerValidation in
                        billerValidationDB.Where(x => x["1126"].Equals(db["1126"])).ToList().OrderBy(x => x["1126"]))
                        {
                            var BillPaymentMerchantFieldValidationListModel = new BillPaymentMerchantFieldValidationListModel();

                            BillPaymentMerchantFieldValidationListModel.MerchantId = Convert.ToInt32(billerValidation["1126"]);
                            BillPaymentMerchantFieldValidationListModel.MinAmount = (billerValidation["1849"]);
                            BillPaymentMerchantFieldValidationListModel.MaxAmount = (billerValidation["1878"]);
                            BillPaymentMerchantFieldValidationListModel.Currency = (billerValidation["1043"]);
                            // Every validation message carries the row's "1043" currency, e.g. "10
                            // KHR" to "500 KHR", whatever the biller-level format setting says.
                            BillPaymentMerchantFieldValidationListModel.amountRangeValidationMsgCurr
                                = string.Format(AppUtility.GetResource("billpayment_amount_in_range_validation"),
                                (billerValidation["1849"] + " " + billerValidation["1043"]),
                                (billerValidation["1878"] + " " + billerValidation["1043"]));
                            billPaymentMerchantFieldValidationList.Add(BillPaymentMerchantFieldValidationListModel);

                        }
                    }
                }
            }
        }

        if (parsedResponse.Any(x => x["1017"] == "6"))
        {
            dailyLimitDB = parsedResponse.Where(x => x["1017"] == "6").ToList();
        }
        if (parsedResponse.Any(x => x["1017"] == "84"))
        {
            serviceLimitDB = parsedResponse.Where(x => x["1017"] == "84").ToList();
        }

        // PopulateList reads the biller rows from the view model, so this must be set first.
        vm.BillerList = parsedResponse;
        PopulateList();
        if (selectedMerchant != null)
        {
            vm.HeaderText = selectedMerchant.MerchantCategoryName;
        }

        // Attached only on the first build, since the first-load guard keeps this method from
        // running again.
        searchBar.textChanged += SearchBar_textChanged;
        // Auto-opens the only merchant when its category id, as a string, is in the configured
        // list. Example: list ["3","7"] and category 7 leads straight to ExecuteBillerTap, with no
        // tap and no loader.
        if (vm.BillPaymentMerchantListDataSource.Count == 1 && categoriesWithDirectInvoiceNumber != null && categoriesWithDirectInvoiceNumber.Contains(Convert.ToString(vm.BillPaymentMerchantListDataSource[0].MerchantCatagoryId)))
        {
            ExecuteBillerTap(vm.BillPaymentMerchantListDataSource[0]);
        }

    }

    /// <summary>
    /// Filters case-insensitively by upper-casing both sides. It replaces ItemsSource directly, so
    /// vm.BillPaymentMerchantListDataSource stays the full unfiltered list for later searches.
    /// </summary>
    private void SearchBar_textChanged(object? sender, EventArgs e)
    {
        var searchbar = (SearchBar)sender;

        MainThread.BeginInvokeOnMainThread(() =>
        {
            if (vm.BillPaymentMerchantListDataSource.Count > 0)
            {
                MerchantList.ItemsSource = vm.BillPaymentMerchantListDataSource.Where(x => x.MerchantName.ToUpper().Contains(searchbar.Text.ToUpper()));
            }
        });
    }
    /// <summary>
    /// _isInitialised only records that the page has appeared once; the loader is hidden on every
    /// appearance.
    /// </summary>
    protected override void OnAppearing()
    {
        base.OnAppearing();
        if (!_isInitialised)
        {
            _isInitialised = true;
        }
        DrarariaUtilityImpl?.HideLoader();
    }


    private void MerchantList_Scrolled(object sender, ItemsViewScrolledEventArgs e)
    {

    }

    /// <summary>
    /// Each scroll event brings the first item back into view without animation.
    /// </summary>
    private void MerchantList_Scrolled(object? sender, ScrolledEventArgs e)
    {
        MerchantList.ScrollTo(0, -1, ScrollToPosition.MakeVisible, false);
    }

    /// <summary>
    /// Builds the display models from the "124" rows in vm.BillerList and publishes them.
    /// ServiceProviderNotFound is true exactly when no merchant was produced.
    /// </summary>
    private void PopulateList()
    {
        var merchantList = new List<BillPaymentMerchantListModel>();

        var _langCode = DEVICE_CULTURE.TwoLetterISOLanguageName;

        if (vm.BillerList.Any(x => x["1017"].Equals("124")))
        {
            var _getBillerList = vm.BillerList.Where(x => x["1017"].Equals("124")).ToList();
            string merchantName = string.Empty;

            foreach (var bill in _getBillerList)
            {
                // Get language specific name but fallback to english name if not available
                merchantName = _langCode.Equals("en") ? Convert.ToString(bill["1125"]) :
                    _langCode.Equals("km") ? Convert.ToString(bill["2046"]) :
                    _langCode.Equals("zh") ? Convert.ToString(bill["2047"]) :
                    _langCode.Equals("fr") ? Convert.ToString(bill["2530"]) : Convert.ToString(bill["1125"]);

                // MerchantCatagoryId comes from "1578", the same value InitializeUIElement uses as
                // the resource-key prefix; the auto-open check compares it with the configured
                // categories.
                merchantList.Add(new BillPaymentMerchantListModel()
                {
                    MerchantId = Convert.ToInt32(bill["1126"]),
                    MerchantCatagoryId = Convert.ToInt32(bill["1578"]),
                    MerchantName = string.IsNullOrEmpty(merchantName) ?
                            Convert.ToString(bill["1125"]) : merchantName,
                    MerchantImage = GetMerchantImageContent(Convert.ToString(bill["2005"])),
                    Status = Convert.ToString(bill["1105"]),
                });
            }
        }
        vm.BillPaymentMerchantListDataSource = merchantList;

        if (merchantList.Count > 0)
        {
            vm.ServiceProviderNotFound = false;
        }
        else
        {
            vm.ServiceProviderNotFound = true;
        }
    }

    /// <summary>
    /// Decodes a base64 merchant logo; an empty string gives null, so the item shows no image.
    /// </summary>
    private ImageSource GetMerchantImageContent(string merchantImageSource)
    {
        ImageSource? adImageSource = null;

        if (!string.IsNullOrEmpty(merchantImageSource))
        {

            byte[] imageAsBytes = Convert.FromBase64String(merchantImageSource);
            if (imageAsBytes != null)
            {
                // The factory builds a new MemoryStream over the same bytes each time it is
                // called, so the image can be loaded again.
                adImageSource = ImageSource.FromStream(() => new MemoryStream(imageAsBytes));
            }
        }

        return adImageSource;
    }

    /// <summary>
    /// The debouncer is keyed on the tapped Grid's Id; if ShouldBounce returns false, the tap is
    /// dropped.
    /// </summary>
    private void OnItemTapped(object sender, EventArgs e)
    {
        if (!EventDebouncer.ShouldBounce((sender as Grid)!.Id.ToString()))
        {
            return;
        }

        if (sender is Grid)
        {
            // The merchant model is read from the first column definition's binding context, which
            // it gets from the tapped row.
            var billerInfo = ((Grid)sender).ColumnDefinitions[0].BindingContext as BillPaymentMerchantListModel;

            // The loader is shown here; ExecuteBillerTap hides it on every path that does not
            // navigate.
            DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);
            ExecuteBillerTap(billerInfo);
        }
    }

    /// <summary>
    /// Saves the chosen merchant id, collects the groups for that merchant, then on the main thread
    /// navigates or shows a no-limit alert. A null biller only hides the loader.
    /// </summary>
    private void ExecuteBillerTap(BillPaymentMerchantListModel? selectedBiller)
    {
        vm.SelectedBiller = selectedBiller;

        if (vm.SelectedBiller != null)
        {
            // Saves the merchant id as app property "1126", blocking until the database handle is
            // available.
            AppUtility.GetDatabaseAsync().Result.CheckAndCreateOrUpdateAppProperty("1126", vm.SelectedBiller.MerchantId.ToString());

            var merchantId = vm.SelectedBiller.MerchantId;
            var paymentBundles = new Dictionary<string, object>();

            // Only the selected merchant's field and validation entries are sent, compared on the
            // integer MerchantId.
            if (billPaymentMerchantFieldValidationList != null)
            {
                paymentBundles.Add("billPaymentMerchantFieldValidationList", billPaymentMerchantFieldValidationList.Where(x => x.MerchantId.Equals(merchantId)).ToList());
            }

            if (billPaymentMerchantFieldList != null)
            {
                paymentBundles.Add("billPaymentMerchantFieldList", billPaymentMerchantFieldList.Where(x => x.MerchantId.Equals(merchantId)).ToList());
            }

            if (billerDB != null)
            {
                // Sends the single biller row whose "1126" value matches the merchant id as text.
                paymentBundles.Add("billerDB", billerDB.First(x => x["1126"].Equals(merchantId.ToString())));
            }

            // The remaining groups are added even when null, so the next page sees every key and
            // must handle null values.
            paymentBundles.Add("billerCategoryDB", billerCategoryDB);
            paymentBundles.Add("configurationDB", configurationDB);
            paymentBundles.Add("applicableAccountDB", applicableAccountDB);
            paymentBundles.Add("equivalentUSDDB", equivalentUSDDB);
            paymentBundles.Add("priviledgeDB", priviledgeDB);
            paymentBundles.Add("parseFrequency", ParseFrequency);
            paymentBundles.Add("parseRecurringDate", ParseRecurringDate);
            paymentBundles.Add("serviceLimitDB", serviceLimitDB);
            paymentBundles.Add("dailyLimitDB", dailyLimitDB); ;

            MainThread.BeginInvokeOnMainThread(async () =>
            {
                // With no service-limit rows at all, no merchant can proceed; the loader is hidden
                // first so the alert is not hidden behind it.
                if (serviceLimitDB == null)
                {
                    DrarariaUtilityImpl?.HideLoader();

                    await DrarariaUtilityImpl?.ShowDrarariaAlert(
                           DraraRiaResx.label_information,
                           DraraRiaResx.NO_SERVICE_DAILY_LIMIT_DEFINED,
                           DraraRiaResx.btnOk, null, null, true, true);
                }
                else
                {
                    // Proceeds only when some "84" row's "1253" value names this merchant. The
                    // text after the first '-' is trimmed and compared, e.g. "BILL - 1234" matches
                    // 1234. A value with no '-' is compared whole, because IndexOf gives -1 and
                    // the substring starts at 0.
                    var canProceed = false;
                    foreach (var db in serviceLimitDB)
                    {
                        var sub = db["1253"];
                        if (sub.Substring(sub.IndexOf('-') + 1).Trim().Equals(merchantId.ToString()))
                        {
                            canProceed = true;
                            break;
                        }
                        else
                        {
                            canProceed = false;
                        }
                    }

                    if (!canProceed)
                    {
                        DrarariaUtilityImpl?.HideLoader();

                        await DrarariaUtilityImpl?.ShowDrarariaAlert(
                           DraraRiaResx.label_information,
                           DraraRiaResx.NO_SERVICE_DAILY_LIMIT_DEFINED,
                           DraraRiaResx.btnOk, null, null, true, true);
                    }
                    else
                    {
                        // Key "50" carries the bundle, while the template name and favourites are
                        // passed on under the same keys this page received them.
                        var navigationParameter = new Dictionary<string, object>
                        {
                            { "50" , paymentBundles },
                            { "23" , TemplateName },
                            { "20" , favList }
                        };
                        DrarariaUtilityImpl?.NavigateToAsync("BillPaymentMerchantInfo", navigationParameter);
                    }
                }
            });
        }
        else
        {
            DrarariaUtilityImpl?.HideLoader();
        }
    }
}
