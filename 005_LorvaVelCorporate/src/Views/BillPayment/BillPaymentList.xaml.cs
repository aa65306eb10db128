/*
 * Shows the bill payment categories as a grid and routes a tapped category to the next bill
 * payment screen. The data arrives as one flat list of string dictionaries, each tagged by its
 * QueryConstants.TRANSACTION value. PopulateList turns the category rows into ordered, localized
 * BillPaymentListModel items. OnItemTapped either opens the future payment schedule page or calls
 * GetBillerData, whose result goes to the merchant list page. Categories named in
 * categoriesWithDirectInvoiceNumber go through ExecuteForCredit instead, which builds field and
 * validation models and hands the first biller to ExecuteBillerTap for navigation.
 * isBillPaymentCategoryTapped blocks a second tap until a path clears it, and OnAppearing clears
 * the per-selection fields.
 */
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.UserControls;
using LorvaVel.Corporate.ViewModel.BillPayment;

using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;
using CommunityToolkit.Maui.Behaviors;
using Microcharts;
using Microsoft.Maui.Controls.Shapes;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Color = Microsoft.Maui.Graphics.Color;

namespace LorvaVel.Corporate.Views.BillPayment;

public partial class BillPaymentList : ContentPage, IQueryAttributable
{
    /// <summary>
    /// Set to true on the first OnAppearing and never set back to false in this class.
    /// </summary>
    internal bool _isInitialised = false;

    /// <summary>
    /// Shared with the page through binding. It holds the category list, the selected category and
    /// biller, and the first-load flag.
    /// </summary>
    private BillPaymentListViewModel vm;

    /// <summary>
    /// The loops in ExecuteForCredit declare locals with this same name, so inside them merchantDic
    /// means the current merchant row and not this field.
    /// </summary>
    private IDictionary<int, IList<string>> merchantDic = new Dictionary<int, IList<string>>();

    /// <summary>
    /// Both lists collect models for every biller in ExecuteForCredit. ExecuteBillerTap later
    /// filters them by merchant id, and OnAppearing replaces them with empty lists so a new
    /// selection starts clean.
    /// </summary>
    private IList<BillPaymentMerchantFieldValidationListModel> billPaymentMerchantFieldValidationList = new List<BillPaymentMerchantFieldValidationListModel>();
    private IList<BillPaymentMerchantFieldListModel> billPaymentMerchantFieldList = new List<BillPaymentMerchantFieldListModel>();

    /// <summary>
    /// Category ids as strings, read from the banking-service row. It stays null until PopulateList
    /// finds such a row. A selected category in this list skips the merchant list page and goes
    /// straight through ExecuteForCredit.
    /// </summary>
    public string[] categoriesWithDirectInvoiceNumber;

    /// <summary>
    /// Set by ExecuteForCredit and passed on as PARAMETER23 when ExecuteBillerTap navigates.
    /// </summary>
    string TemplateName = string.Empty;

    /// <summary>
    /// Re-entry guard for category taps. It is set at the start of OnItemTapped and cleared on each
    /// path that finishes or drops the tap.
    /// </summary>
    private bool isBillPaymentCategoryTapped = false;
    /// <summary>
    /// The full list received as PARAMETER2, which becomes vm.BillerCategoryList. The result
    /// handlers declare locals with the same name, so they do not touch this field.
    /// </summary>
    IList<BFDictionary<string, string>> parsedResponse;
    /// <summary>
    /// The fields from here to ParseRecurringDate hold the per-transaction slices that
    /// ExecuteForCredit extracts and ExecuteBillerTap forwards. OnAppearing clears all of them
    /// except equivalentUSDDB and billerCategoryDB.
    /// </summary>
    IList<BFDictionary<string, string>> applicableAccountDB;
    IList<BFDictionary<string, string>> billerDB;
    IList<BFDictionary<string, string>> billerFieldDB;
    IList<BFDictionary<string, string>> billerValidationDB;
    IList<BFDictionary<string, string>> serviceLimitDB;
    IList<BFDictionary<string, string>> dailyLimitDB;
    IList<BFDictionary<string, string>> equivalentUSDDB;
    BFDictionary<string, string> configurationDB;
    BFDictionary<string, string> priviledgeDB;
    BFDictionary<string, string> billerCategoryDB;
    IList<FavoriteListModel> favList;
    IEnumerable<BFDictionary<string, string>> ParseFrequency = null;
    IEnumerable<BFDictionary<string, string>> ParseRecurringDate = null;

    /// <summary>
    /// The view model is injected. The page registers itself as vm.ContentPage before it becomes
    /// the binding context, so the view model can reach the page.
    /// </summary>
    public BillPaymentList(BillPaymentListViewModel _vm)
	{
        InitializeComponent();
        vm = _vm;

        vm.RemoveSafeAreaInset(this);

        vm.ContentPage = this;
        BindingContext = vm;
    }

    /// <summary>
    /// Receives the navigation parameters and initializes the page on its first load
    /// </summary>
    /// <param name="query"></param>
    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        // IsLoadedFirstTime only becomes true in OnNavigatedTo. Until then the query is read and
        // the grid is rebuilt; later calls leave the list as it is.
        if (!vm.IsLoadedFirstTime)
        {
            if (query != null)
            {
                //parameter 2 Is for Biller data
                if (query.ContainsKey("" + AppConstants.PARAMETER2) && query["" + AppConstants.PARAMETER2] is IList<BFDictionary<string, string>>)
                    parsedResponse = query["" + AppConstants.PARAMETER2] as IList<BFDictionary<string, string>>;
            }

            InitializeUIElement();
        }

        // Runs on every call, including when the user returns to this page.
        RestoreOriginalStatusBarColor();
    }

    /// <summary>
    /// Called when the Page has been rendered on the screen.
    /// </summary>
    /// <param name="args"></param>
    protected override void OnNavigatedTo(NavigatedToEventArgs args)
    {
        base.OnNavigatedTo(args);

        // Flips the first-load flag here so that the loader is hidden only once and
        // ApplyQueryAttributes stops rebuilding the list.
        if (vm.IsLoadedFirstTime == false)
        {
            vm.IsLoadedFirstTime = true;
            AppUtility.DrarariaUtilityImpl.HideLoader();
        }
    }

    private void RestoreOriginalStatusBarColor()
    {
        // Reads the "lipstick" color from the merged "Colors" dictionary. A missing key or a
        // failed cast is caught and the status bar keeps its current color.
        try
        {
            statusBar.StatusBarColor = (Color)AppUtility.MergedDictionaries["Colors"]["lipstick"];
        }
        catch (Exception ex)
        {
        }
    }

    /// <summary>
    /// Initialize the Bindable list data.
    /// </summary>
    public void InitializeUIElement()
    {
        // The list must be assigned before PopulateList runs, because PopulateList reads only
        // vm.BillerCategoryList.
        vm.BillerCategoryList = parsedResponse;

        // The header's back action pops this page off the navigation stack.
        vm.NavigationAction = ProcessBackNavigation;

        //Populates menu items into the grid
        PopulateList();
    }

    /// <summary>
    /// This method is called when the back navigation is clicked through the Header
    /// </summary>
    private void ProcessBackNavigation()
    {
        Navigation.PopAsync();
    }

    /// <summary>
    /// Decodes a Base64 image into bytes and wraps them in a stream factory. Each time the factory
    /// runs it makes a new MemoryStream, so the image can be loaded again. Returns null for a null
    /// or empty string, and Convert.FromBase64String throws FormatException on text that is not
    /// valid Base64.
    /// </summary>
    private ImageSource GetMerchantImageContent(string merchantImageSource)
    {
        ImageSource imageSource = null;

        if (!string.IsNullOrEmpty(merchantImageSource))
        {
            // Convert the Base64 string to a byte array
            // Convert the byte array to an Stream
            byte[] imageAsBytes = Convert.FromBase64String(merchantImageSource);
            if (imageAsBytes != null)
            {
                imageSource = ImageSource.FromStream(() => new MemoryStream(imageAsBytes));
            }
        }

        return imageSource;
    }

    /// <summary>
    /// Populates menu items into the grid
    /// </summary>
    void PopulateList()
    {
        var categoryList = new List<BillPaymentListModel>();

        IList<string> billCategoryOrderAr = new List<string>();
        // The banking-service row holds two comma lists: the category ids to show, in display
        // order, and the ids that use direct invoice entry. For example, "3,1,5" becomes
        // ["3","1","5"]; empty entries are dropped.
        if (vm.BillerCategoryList.Any(x => x[QueryConstants.TRANSACTION] == QueryConstants.BANKING_SERVICE))
        {
            billCategoryOrderAr = vm.BillerCategoryList.First(x => x[QueryConstants.TRANSACTION] == QueryConstants.BANKING_SERVICE)["bill.payment.category.to.display"].Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries).ToList();
            categoriesWithDirectInvoiceNumber = vm.BillerCategoryList.First(x => x[QueryConstants.TRANSACTION] == QueryConstants.BANKING_SERVICE)["CATEGORIES_WITH_DIRECT_INVOICE_NUMBER"].Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries).ToArray();
        }

        // Without a banking-service row the order list is empty and no category passes the
        // Contains filter, so the grid stays empty.
        if (vm.BillerCategoryList.Any(x => x[QueryConstants.TRANSACTION] == QueryConstants.BILL_PAYMENT_MERCHANT_CATEGORY))
        {
            List<BFDictionary<string, string>> categoryDBData = vm.BillerCategoryList.Where(x => x[QueryConstants.TRANSACTION].Equals(QueryConstants.BILL_PAYMENT_MERCHANT_CATEGORY)).ToList();
            List<BFDictionary<string, string>> sortedCategoryList = new List<BFDictionary<string, string>>();

            // Sorts by position in the order list, then keeps only listed ids. Example: with order
            // "3,1" and categories 1, 2 and 3, IndexOf gives 1→1, 2→-1, 3→0, so the sort is 2, 3,
            // 1; the filter drops 2 and leaves 3, 1.
            foreach (var category in categoryDBData.OrderBy(x => billCategoryOrderAr.IndexOf(x[QueryConstants.MERCHANT_CATEGORY_ID])))
            {
                if (billCategoryOrderAr.Contains(Convert.ToString(category[QueryConstants.MERCHANT_CATEGORY_ID])))
                {
                    sortedCategoryList.Add(category);
                }
            }

            var selectedLocale = AppUtility.DEVICE_CULTURE.TwoLetterISOLanguageName;
            var categoryName = string.Empty;
            foreach (var category in sortedCategoryList)
            {
                // Picks the name column by the device's two-letter language code. Any other
                // language uses the English name, and a blank localized name falls back to English
                // in the initializer below.
                categoryName = (selectedLocale.Equals(StringConstants.STRING_ENGLISH)) ? Convert.ToString(category[QueryConstants.MERCHANT_CATEGORY_NAME_EN]) : (selectedLocale.Equals(StringConstants.STRING_KHMER)) ? Convert.ToString(category[QueryConstants.MERCHANT_CATEGORY_NAME_KH]) : (selectedLocale.Equals(StringConstants.STRING_CHINESE)) ? Convert.ToString(category[QueryConstants.MERCHANT_CATEGORY_NAME_CH]) : (selectedLocale.Equals(StringConstants.STRING_FRENCH)) ? Convert.ToString(category[QueryConstants.MERCHANT_CATEGORY_NAME_FR]) : Convert.ToString(category[QueryConstants.MERCHANT_CATEGORY_NAME_EN]);
                // MerchantImage uses the Base64 image when present and the bundled
                // banklogo_blank.png otherwise.
                categoryList.Add(new BillPaymentListModel
                {
                    MerchantCategoryId = Convert.ToInt32(category[QueryConstants.MERCHANT_CATEGORY_ID]),
                    MerchantCategoryName = string.IsNullOrEmpty(categoryName) ? Convert.ToString(category[QueryConstants.MERCHANT_CATEGORY_NAME_EN]) : categoryName,
                    Status = Convert.ToString(category[QueryConstants.STATUS]),
                    GroupPayment = Convert.ToString(category[QueryConstants.GROUP_PAYMENT]),
                    MerchantImage = !string.IsNullOrEmpty(category[QueryConstants.MERCHANT_IMAGE]) ? GetMerchantImageContent(Convert.ToString(category[QueryConstants.MERCHANT_IMAGE])) : ImageSource.FromFile("banklogo_blank.png"),
                    SchedulePayment = Convert.ToString(category[QueryConstants.FUTURE_PAYMENT_SCHEDULE])
                });
            }
        }

        // Assigned even when the list is empty, which clears the grid.
        vm.BillPaymentListDataSource = categoryList;
    }

    /// <summary>
    /// Clears the state gathered for the last selection, so a biller chosen before cannot leak into
    /// the next tap. ExecuteBillerTap checks serviceLimitDB, so this reset also means that check
    /// uses only data from the current run.
    /// </summary>
    protected override void OnAppearing()
	{
        base.OnAppearing();

        applicableAccountDB = null;
        billerDB = null;
        billerFieldDB = null;
        billerValidationDB = null;
        serviceLimitDB = null;
        dailyLimitDB = null;
        configurationDB = null;
        priviledgeDB = null;
        billPaymentMerchantFieldValidationList = new List<BillPaymentMerchantFieldValidationListModel>();
        billPaymentMerchantFieldList = new List<BillPaymentMerchantFieldListModel>();
        favList = null;
        TemplateName = string.Empty;
        ParseFrequency = null;
        ParseRecurringDate = null;

        vm.HeaderText = DraraRiaResx.label_bill_payments;

        if (!_isInitialised)
        {
            _isInitialised = true;
        }
    }

    /// <summary>
    /// The flag drops taps while one is in progress. The debouncer is keyed by the tapped grid's
    /// Id; when ShouldBounce returns false, the tap is dropped and the flag is cleared.
    /// </summary>
    void OnItemTapped(object sender, EventArgs e)
    {
        if (this.isBillPaymentCategoryTapped)
            return;

        isBillPaymentCategoryTapped = true;

        if (!EventDebouncer.ShouldBounce(((Grid)sender).Id.ToString()))
        {
            isBillPaymentCategoryTapped = false;
            return;
        }
        if (sender is Grid)
        {
            // The category model is read from the binding context of the grid's first column
            // definition, not from the grid's own binding context.
            vm.SelectedCategory = ((sender as Grid).ColumnDefinitions[0].BindingContext as BillPaymentListModel);
        }

        // The category id is stored as an app property before the code branches on category type.
        AppUtility.GetDatabaseAsync().Result.CheckAndCreateOrUpdateAppProperty(BFConstant.MERCHANT_CATEGORY_ID, vm.SelectedCategory.MerchantCategoryId.ToString());

        if (vm.SelectedCategory != null)
        {
            // Of the none-biller categories, only the FUTURE_PAYMENT_SCHEDULE id is handled here.
            // It passes this page instance to the schedule page under PARAMETER152.
            if (vm.SelectedCategory.IsNoneBiller)
            {
                if (vm.SelectedCategory.NoneBillerCategoryId == "FUTURE_PAYMENT_SCHEDULE")
                {
                    isBillPaymentCategoryTapped = false;
                    Dictionary<string, object> paymentBundles = new Dictionary<string, object>();
                    paymentBundles.Add("" + AppConstants.PARAMETER152, this);
                    AppUtility.DrarariaUtilityImpl?.NavigateToAsync("BillPaymentFPSchedule", paymentBundles);
                }
            }
            else
            {
                // Regular categories ask the server for biller data. The tap flag is cleared in
                // NativeMBGetBillPaymentAccountAndFieldDetailsResult.
                GetBillerData();
            }
        }
        else
        {
            isBillPaymentCategoryTapped = false;
        }
    }

    /// <summary>
    /// Builds the category's data from vm.BillerCategoryList and the local cache, then branches on
    /// the main thread in the same way as NativeMBGetBillPaymentAccountAndFieldDetailsResult.
    /// </summary>
    private void PushOpenNextScreen()
    {
        IList<BFDictionary<string, string>> selectedBundles = ConstructResponseForSelectedMerchantCategory(vm.SelectedCategory.MerchantCategoryId);
        {
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                isBillPaymentCategoryTapped = false;

                if (categoriesWithDirectInvoiceNumber != null && categoriesWithDirectInvoiceNumber.Contains(Convert.ToString(vm.SelectedCategory.MerchantCategoryId)))
                {
                    ExecuteForCredit(selectedBundles, null, null, vm.SelectedCategory);
                }
                else
                {
                    Dictionary<string, object> paymentBundles = new Dictionary<string, object>();
                    paymentBundles.Add("" + AppConstants.PARAMETER2, selectedBundles);
                    paymentBundles.Add("" + AppConstants.PARAMETER48, vm.SelectedCategory);
                    AppUtility.DrarariaUtilityImpl?.NavigateToAsync("BillPaymentMerchantList", paymentBundles);
                }

            });
        }
    }

    /// <summary>
    /// Builds one list shaped like a server response by concatenating in a fixed order: category
    /// row, merchants, merchant fields, validations, the category row again, configuration,
    /// accounts with balances, privilege, service limit ("84"), daily limit ("6"), equivalent USD
    /// and frequency rows. ExecuteForCredit takes the first matching row or all matching rows per
    /// type, so this order decides which row wins.
    /// </summary>
    private IList<BFDictionary<string, string>> ConstructResponseForSelectedMerchantCategory(int merchantCategoryId)
    {
        //3 is for Merchant Category
        IList<BFDictionary<string, string>> filterdDataOldList = new List<BFDictionary<string, string>>();
        IList<string> billerDisplayOrder = new List<string>();
        if (vm.BillerCategoryList.Any(x => x[QueryConstants.TRANSACTION].Equals(QueryConstants.BILL_PAYMENT_MERCHANT_CATEGORY)))
        {
            // First throws InvalidOperationException when category rows exist but none has this
            // id.
            var categoryFilteredData = vm.BillerCategoryList.First(x => x[QueryConstants.TRANSACTION].Equals(QueryConstants.BILL_PAYMENT_MERCHANT_CATEGORY) 
            && x[QueryConstants.MERCHANT_CATEGORY_ID].Equals(merchantCategoryId.ToString()));
            if (categoryFilteredData.ContainsKey(QueryConstants.FUTURE_BILLER_LIST) && !string.IsNullOrWhiteSpace(categoryFilteredData[QueryConstants.FUTURE_BILLER_LIST]))
            {
                // FUTURE_BILLER_LIST gives merchant codes in display order.
                billerDisplayOrder = categoryFilteredData[QueryConstants.FUTURE_BILLER_LIST].Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries).ToList();
            }

            filterdDataOldList.Add(categoryFilteredData);
        }

        //1 is for Merchant
        IList<BFDictionary<string, string>> merchantList = vm.BillerCategoryList.Where(x => x[QueryConstants.TRANSACTION].Equals(QueryConstants.MERCHANT_LIST) && x["1578"].Equals(merchantCategoryId.ToString())).ToList();

        //Check if the category has biller display order parameter, if yes sort the data
        //if no just add the data normally
        if (billerDisplayOrder.Count > 0)
        {
            //210623 - Added for display order functionality
            List<BFDictionary<string, string>> filterMerchantList = merchantList.Where(x => billerDisplayOrder.Contains(x[QueryConstants.MERCHANT_CODE])).OrderBy(x => billerDisplayOrder.IndexOf(x[QueryConstants.MERCHANT_CODE])).ToList();

            // Listed merchants come first in list order, then unlisted ones in their original
            // order. Example: with order "B,A" and merchants A, B, C, the result is B, A, C.
            IList<BFDictionary<string, string>> otherMerchantList = merchantList.Where(x => !billerDisplayOrder.Contains(x[QueryConstants.MERCHANT_CODE])).ToList();
            filterMerchantList = filterMerchantList.Concat(otherMerchantList).ToList();
            filterdDataOldList = filterdDataOldList.Concat(filterMerchantList).ToList();
        }
        else
        {
            filterdDataOldList = filterdDataOldList.Concat(merchantList).ToList();
        }

        //30-05-2022 Adding merchant Ids to list to filter out the data on biller linked field level and biller linked validation
        IList<string> merchantIdList = merchantList.Select(x => x[QueryConstants.MERCHANT_ID]).ToList();

        //2 is for Merchant linked fields
        IList<BFDictionary<string, string>> merchantLinkedList = vm.BillerCategoryList.Where(x => x[QueryConstants.TRANSACTION].Equals(QueryConstants.BILLER_FIELD) && merchantIdList.Contains(x[QueryConstants.MERCHANT_ID])).ToList();
        filterdDataOldList = filterdDataOldList.Concat(merchantLinkedList).ToList();

        //4 is for Merchant Validation
        IList<BFDictionary<string, string>> billerValidation = vm.BillerCategoryList.Where(x => x[QueryConstants.TRANSACTION] == QueryConstants.MERCHANT_VALIDATION_DETAILS && merchantIdList.Contains(x[QueryConstants.MERCHANT_ID])).ToList();
        filterdDataOldList = filterdDataOldList.Concat(billerValidation).ToList();

        //3 is for companies and to be added for category and direct invoice filter
        if (vm.BillerCategoryList.Any(x => x[QueryConstants.TRANSACTION].Equals(QueryConstants.BILL_PAYMENT_MERCHANT_CATEGORY)))
        {
            var categoryFilteredData = vm.BillerCategoryList.First(x => x[QueryConstants.TRANSACTION].Equals(QueryConstants.BILL_PAYMENT_MERCHANT_CATEGORY) && x[QueryConstants.MERCHANT_CATEGORY_ID].Equals(merchantCategoryId.ToString()));

            filterdDataOldList.Add(categoryFilteredData);
        }

        //6 is for Configuration
        var cachedDataList = Utility.GetDeviceServiceResponseFromLocalDatabase(BFConstant.CUSTOMER_RELATED_CACHED_DATA, true);
        // The cached rows come from the local store under CUSTOMER_RELATED_CACHED_DATA, the same
        // key that NativeMBGetBillPaymentCustomerDataResult writes.
        IList<BFDictionary<string, string>> filteredConfigurationList = cachedDataList.Where(x => x[QueryConstants.TRANSACTION].Equals(QueryConstants.CONFIGURATION_LIST)).ToList();
        filterdDataOldList = filterdDataOldList.Concat(filteredConfigurationList).ToList();

        //7 is for Biller Account List with the account balances
        IList<BFDictionary<string, string>> filteredAccountList = new List<BFDictionary<string, string>>();
        if (cachedDataList.Any(x => QueryConstants.ACCOUNT_LIST.Equals(x[QueryConstants.TRANSACTION])))
        {
            // When no balances are loaded yet, a balance request is started without awaiting it.
            // In that case the loop below adds no account, because each one needs a match in
            // AccountBalanceResponseList.
            if (AppUtility.AccountBalanceResponseList == null)
            {
                Task.Factory.StartNew(() => AppUtility.WebServiceManager.NativeMBGetAccountWithBalanceAsync(null, null, null, null));
            }

            // Only account rows whose "2159" value equals AppConstants.PAYMENT are considered.
            foreach (var account in cachedDataList.Where(x => QueryConstants.ACCOUNT_LIST.Equals(x[QueryConstants.TRANSACTION]) && AppConstants.PAYMENT.Equals(x["2159"])))
            {
                // A balance row matches a cached account when its "1031", "1039" and "1033" values
                // all match.
                Func<BFDictionary<string, string>, bool> isSameAccount = x => QueryConstants.ACCOUNT_LIST.Equals(x[QueryConstants.TRANSACTION]) && account["1031"].Equals(x["1031"]) && account["1039"].Equals(x["1039"]) && account["1033"].Equals(x["1033"]);

                if (AppUtility.AccountBalanceResponseList != null && AppUtility.AccountBalanceResponseList.Any(isSameAccount))
                {
                    // Works on a copy of the cached row and overwrites "1584" with the fetched
                    // balance. Accounts with a balance above zero are always kept; a balance such
                    // as "0.00" is kept only when IncludeZeroBalanceAccount is set.
                    BFDictionary<string, string> accountWithBalance = new BFDictionary<string, string>(account);
                    string balance = AppUtility.AccountBalanceResponseList.First(isSameAccount)["1584"];
                    accountWithBalance["1584"] = balance;

                    if (AppUtility.TryCastToDecimal(balance) > 0)
                        filteredAccountList.Add(accountWithBalance);
                    else if (AppUtility.IncludeZeroBalanceAccount)
                        filteredAccountList.Add(accountWithBalance);
                }
            }
        }
        filterdDataOldList = filterdDataOldList.Concat(filteredAccountList).ToList();

        //8 is for Priviledge List
        var filteredPriviledgeList = cachedDataList.Where(x => x[QueryConstants.TRANSACTION].Equals(QueryConstants.PRIVILEDGE_LIST) && AppConstants.PAYMENT.Equals(x["2159"])).ToList();
        filterdDataOldList = filterdDataOldList.Concat(filteredPriviledgeList).ToList();

        //9 is for Service Limit List
        var filteredServiceLimitList = cachedDataList.Where(x => x[QueryConstants.TRANSACTION].Equals("84") && AppConstants.PAYMENT.Equals(x["2159"])).ToList();
        filterdDataOldList = filterdDataOldList.Concat(filteredServiceLimitList).ToList();

        //10 is for Daily Limit List
        var filteredDailyLimitList = cachedDataList.Where(x => x[QueryConstants.TRANSACTION].Equals("6") && AppConstants.PAYMENT.Equals(x["2159"])).ToList();
        filterdDataOldList = filterdDataOldList.Concat(filteredDailyLimitList).ToList();

        //11 is for Equivalent USD list
        if (cachedDataList.Any(x => QueryConstants.EQUIVALEN_USD.Equals(x[QueryConstants.TRANSACTION]) && AppConstants.PAYMENT.Equals(x["2159"])))
        {
            var filteredEquivalentUSDList = cachedDataList.Where(x => QueryConstants.EQUIVALEN_USD.Equals(x[QueryConstants.TRANSACTION]) && AppConstants.PAYMENT.Equals(x["2159"])).ToList();
            filterdDataOldList = filterdDataOldList.Concat(filteredEquivalentUSDList).ToList();
        }

        //12 is for Frequency list
        if (cachedDataList.Any(x => QueryConstants.FREQUENCY_LIST.Equals(x[QueryConstants.TRANSACTION])))
        {
            var filteredFrequencyList = cachedDataList.Where(x => QueryConstants.FREQUENCY_LIST.Equals(x[QueryConstants.TRANSACTION])).ToList();
            filterdDataOldList = filterdDataOldList.Concat(filteredFrequencyList).ToList();
        }

        return filterdDataOldList;
    }

	/// <summary>
	/// Requests setting "62" for every merchant in the GET_BILLER_LIST rows, joined with commas
	/// (ids 10 and 11 give "10,11"). Nothing is sent when there are no such rows.
	/// </summary>
	private async void GetCustomerDataForBillPayment()
    {
        //setting 124 is for pulling biller list
        IList<BFDictionary<string, string>> merchantLinkedList = vm.BillerCategoryList.Where(x => x[QueryConstants.TRANSACTION].Equals(QueryConstants.GET_BILLER_LIST)).ToList();

        if (merchantLinkedList != null && merchantLinkedList.Count > 0)
        {
            //30-05-2022 Adding merchant Ids to list to filter out the data on biller linked field level and biller linked validation
            IList<string> merchantIdList = merchantLinkedList.Select(x => x[QueryConstants.MERCHANT_ID]).ToList();

            ObservableCollection<Dictionary<string, string>> request = new ObservableCollection<Dictionary<string, string>>();

            Dictionary<string, string> innerData = new Dictionary<string, string>();
            innerData.Add(QueryConstants.SETTING_KEY, "62");

            //30-05-2022 to extract data on biller merchant and linked field level
            innerData.Add(QueryConstants.MERCHANT_ID_LIST, string.Join(",", merchantIdList));

            innerData.Add("1253", AppConstants.PAYMENT);
            innerData.Add(QueryConstants.APPEND_LIST, bool.FalseString);
            // Sends the current loaded flag, which NativeMBGetBillPaymentCustomerDataResult sets
            // to true after a successful store.
            innerData.Add(QueryConstants.IgnoreCustomerDataLoaded, AppUtility.IsCustomerDataLoadedInLocalDB.ToString());

            request.Add(innerData);

            IList<BFDictionary<string, string>> rsList = await AppUtility.WebServiceManager.NativeMBGetBillPaymentAccountAndFieldDetailsAsync(request);
            NativeMBGetBillPaymentCustomerDataResult(rsList);
        }
    }

    /// <summary>
    /// Hides the loader and continues only when CheckForException returns true. The response must
    /// be stored in the cache before PushOpenNextScreen runs, because
    /// ConstructResponseForSelectedMerchantCategory reads from that cache.
    /// </summary>
    public void NativeMBGetBillPaymentCustomerDataResult(IList<BFDictionary<string, string>> rsList)
    {
        var parsedResponse = rsList;

        AppUtility.DrarariaUtilityImpl?.HideLoader();

        if (Utility.CheckForException(parsedResponse, this))
        {
            // A locked transaction facility ends here without opening the next screen.
            if (vm.IsTransactionFacilityLockedIndicator(parsedResponse))
            {
                return;
            }

            Utility.StoreDeviceServiceResponseInAppCache(parsedResponse, BFConstant.CUSTOMER_RELATED_CACHED_DATA);
            AppUtility.IsCustomerDataLoadedInLocalDB = true;

            PushOpenNextScreen();
        }
        else
        {
            isBillPaymentCategoryTapped = false;
        }
    }

    /// <summary>
    /// Shows the loader, then requests setting "62" for the selected category, sending its id under
    /// "1578" and PAYMENT under "1253".
    /// </summary>
    private async void GetBillerData()
    {
        AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);

        ObservableCollection<Dictionary<string, string>> request = new ObservableCollection<Dictionary<string, string>>();

        Dictionary<string, string> innerData = new Dictionary<string, string>();
        innerData.Add(QueryConstants.SETTING_KEY, "62");
        innerData.Add("1578", Convert.ToString(vm.SelectedCategory.MerchantCategoryId));
        innerData.Add("1253", AppConstants.PAYMENT);

        request.Add(innerData);

        IList<BFDictionary<string, string>> rsList = await AppUtility.WebServiceManager.NativeMBGetBillPaymentAccountAndFieldDetailsAsync(request);
        NativeMBGetBillPaymentAccountAndFieldDetailsResult(rsList);
    }

    /// <summary>
    /// When CheckForException passes, the next step runs on the main thread. Direct invoice
    /// categories go through ExecuteForCredit with this response; others open
    /// BillPaymentMerchantList with the response as PARAMETER2 and the category as PARAMETER48. A
    /// failed check only clears the tap flag.
    /// </summary>
    public void NativeMBGetBillPaymentAccountAndFieldDetailsResult(IList<BFDictionary<string, string>> rsList)
    {
        var parsedResponse = rsList;

        if (Utility.CheckForException(parsedResponse, this))
        {
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                isBillPaymentCategoryTapped = false;
                if (categoriesWithDirectInvoiceNumber != null && categoriesWithDirectInvoiceNumber.Contains(Convert.ToString(vm.SelectedCategory.MerchantCategoryId)))
                {
                    ExecuteForCredit(parsedResponse, null, null, vm.SelectedCategory);
                }
                else
                {
                    Dictionary<string, object> paymentBundles = new Dictionary<string, object>();
                    paymentBundles.Add("" + AppConstants.PARAMETER2, parsedResponse);
                    paymentBundles.Add("" + AppConstants.PARAMETER48, vm.SelectedCategory);
                    AppUtility.DrarariaUtilityImpl?.NavigateToAsync("BillPaymentMerchantList", paymentBundles);
                }
            });
        }
        else
        {
            isBillPaymentCategoryTapped = false;
        }
    }

    /// <summary>
    /// Every scroll event scrolls back to item 0 with no animation, which keeps the first item in
    /// view.
    /// </summary>
    private void grdBillPaymentList_Scrolled(object sender, ScrolledEventArgs e)
    {
        grdBillPaymentList.ScrollTo(0, -1, ScrollToPosition.MakeVisible, false);
    }

    #region Bill Payment

    /// <summary>
    /// Saves the template name and favourites, then copies each transaction type from the response
    /// into its field. Privilege, configuration and category take the first matching row; the
    /// others take every matching row. A type missing from the response leaves its field unchanged.
    /// The method ends by building the biller list and opening the first biller, so it expects at
    /// least one GET_BILLER_LIST row.
    /// </summary>
    public void ExecuteForCredit(IList<BFDictionary<string, string>> parsedResponse, string templateName = null, IList<FavoriteListModel> favList = null, BillPaymentListModel selectedMerchant = null)
    {
        this.favList = favList;
        TemplateName = templateName;

        if (parsedResponse.Any(x => x[QueryConstants.TRANSACTION].Equals(QueryConstants.PRIVILEDGE_LIST)))
        {
            priviledgeDB = parsedResponse.First(x => x[QueryConstants.TRANSACTION].Equals(QueryConstants.PRIVILEDGE_LIST));
        }

        if (parsedResponse.Any(x => x[QueryConstants.TRANSACTION].Equals(QueryConstants.ACCOUNT_LIST)))
        {
            applicableAccountDB = parsedResponse.Where(x => x[QueryConstants.TRANSACTION].Equals(QueryConstants.ACCOUNT_LIST)).ToList();
        }

        if (parsedResponse.Any(x => x[QueryConstants.TRANSACTION].Equals(QueryConstants.CONFIGURATION_LIST)))
        {
            configurationDB = parsedResponse.First(x => x[QueryConstants.TRANSACTION].Equals(QueryConstants.CONFIGURATION_LIST)); ;
        }

        if (parsedResponse.Any(x => x[QueryConstants.TRANSACTION].Equals(QueryConstants.BILL_PAYMENT_MERCHANT_CATEGORY)))
        {
            billerCategoryDB = parsedResponse.First(x => x[QueryConstants.TRANSACTION].Equals(QueryConstants.BILL_PAYMENT_MERCHANT_CATEGORY));
        }

        if (parsedResponse.Any(x => x[QueryConstants.TRANSACTION].Equals(QueryConstants.MERCHANT_LIST)))
        {
            billerDB = parsedResponse.Where(x => x[QueryConstants.TRANSACTION].Equals(QueryConstants.MERCHANT_LIST)).ToList();
        }

        if (parsedResponse.Any(x => x[QueryConstants.TRANSACTION].Equals(QueryConstants.FREQUENCY_LIST)))
        {
            ParseFrequency = parsedResponse.Where(x => x[QueryConstants.TRANSACTION].Equals(QueryConstants.FREQUENCY_LIST)).ToList();
        }

        if (parsedResponse.Any(x => x[QueryConstants.TRANSACTION].Equals(QueryConstants.RECURRING_DATE)))
        {
            ParseRecurringDate = parsedResponse.Where(x => x[QueryConstants.TRANSACTION].Equals(QueryConstants.RECURRING_DATE)).ToList();
        }

        if (parsedResponse.Any(x => x[QueryConstants.TRANSACTION].Equals(QueryConstants.EQUIVALEN_USD)))
        {
            equivalentUSDDB = parsedResponse.Where(x => x[QueryConstants.TRANSACTION].Equals(QueryConstants.EQUIVALEN_USD)).ToList();
        }

        if (parsedResponse.Any(x => x[QueryConstants.TRANSACTION].Equals(QueryConstants.BILLER_FIELD)))
        {
            billerFieldDB = parsedResponse.Where(x => x[QueryConstants.TRANSACTION].Equals(QueryConstants.BILLER_FIELD)).ToList();

            // Expects billerDB to be filled whenever field rows are present, since each biller's
            // fields are found through its MERCHANT_ID.
            foreach (var merchantDic in billerDB)
            {
                string shortLanguageCode = AppUtility.DEVICE_CULTURE.TwoLetterISOLanguageName;
                // The merchant row's "1578" value is used below as the prefix of resource keys.
                string paymentType = merchantDic["1578"];

                if (billerFieldDB.Any(x => x[QueryConstants.MERCHANT_ID].Equals(merchantDic[QueryConstants.MERCHANT_ID])))
                {
                    foreach (var eachBillPaymentMap in billerFieldDB.Where(x => x[QueryConstants.MERCHANT_ID].Equals(merchantDic[QueryConstants.MERCHANT_ID])).OrderBy(x => x[QueryConstants.MERCHANT_FIELD_SEQUENCE]))
                    {
                        BillPaymentMerchantFieldListModel item = new BillPaymentMerchantFieldListModel();
                        item.FieldName = eachBillPaymentMap[QueryConstants.FIELD_NAME];
                        item.NameAttribute = eachBillPaymentMap[QueryConstants.FIELD_NAME];
                        item.IsInvoiceField = eachBillPaymentMap[QueryConstants.INVOICE_FIELD];

                        string fieldCaption = string.Empty;

                        // The caption comes from the merchant row, not the field row. Lao is
                        // handled here but not for category names, and a blank caption falls back
                        // to English on the line after the chain.
                        if (shortLanguageCode.Equals(StringConstants.STRING_ENGLISH))
                        {
                            fieldCaption = merchantDic[QueryConstants.MERCHANT_FIELD_LABEL_EN];
                        }
                        else if (shortLanguageCode.Equals(StringConstants.STRING_KHMER))
                        {
                            fieldCaption = merchantDic[QueryConstants.MERCHANT_FIELD_LABEL_KH];
                        }
                        else if (shortLanguageCode.Equals(StringConstants.STRING_CHINESE))
                        {
                            fieldCaption = merchantDic[QueryConstants.MERCHANT_FIELD_LABEL_CN];
                        }
                        else if (shortLanguageCode.Equals(StringConstants.STRING_FRENCH))
                        {
                            fieldCaption = merchantDic[QueryConstants.MERCHANT_FIELD_LABEL_FR];
                        }
                        else if (shortLanguageCode.Equals(StringConstants.STRING_LAOS))
                        {
                            fieldCaption = merchantDic[QueryConstants.MERCHANT_FIELD_LABEL_LAO];
                        }

                        fieldCaption = string.IsNullOrEmpty(fieldCaption) ? merchantDic[QueryConstants.MERCHANT_FIELD_LABEL_EN] : fieldCaption;

                        item.FieldCaption = fieldCaption;
                        item.ColumnName = "Credit Card";

                        // Looks up "<1578 value>_<field name>_PlaceholderText" first; for example
                        // "7" and "ACC" give "7_ACC_PlaceholderText". When that resource is empty,
                        // it uses the resource named by the field name alone.
                        item.PlaceholderText = !string.IsNullOrEmpty(AppUtility.GetResource(Convert.ToString(paymentType) + "_" + eachBillPaymentMap[QueryConstants.FIELD_NAME] + "_PlaceholderText")) ? AppUtility.GetResource(Convert.ToString(paymentType) + "_" + eachBillPaymentMap[QueryConstants.FIELD_NAME] + "_PlaceholderText"): AppUtility.GetResource(eachBillPaymentMap[QueryConstants.FIELD_NAME]?? "");
                        item.IsRequired = true;
                        // Required message: it tries the "_RequiredMsg" resource first and falls
                        // back to the merchant row's FIELD_NAME value.
                        item.RequiredFieldMsg = !string.IsNullOrEmpty(AppUtility.GetResource(Convert.ToString(paymentType) + "_" + eachBillPaymentMap[QueryConstants.FIELD_NAME] + "_RequiredMsg")) ? AppUtility.GetResource(Convert.ToString(paymentType) + "_" + eachBillPaymentMap[QueryConstants.FIELD_NAME] + "_RequiredMsg") : merchantDic[QueryConstants.FIELD_NAME];

                        //biller amount range validation message
                        if (!string.IsNullOrEmpty(merchantDic[QueryConstants.MERCHANT_MIN_AMOUNT]) && !string.IsNullOrEmpty(merchantDic[QueryConstants.MERCHANT_MAX_AMOUNT]))
                        {
                            if (configurationDB["amount.format.in.biller.merchant"].Contains(merchantDic[QueryConstants.MERCHANT_ID]) || (!string.IsNullOrEmpty(merchantDic[QueryConstants.TRANSACTION_CURRENCY])))
                            {
                                item.amountRangeValidationMsg = string.Format(AppUtility.GetResource("billpayment_amount_in_range_validation"), (merchantDic[QueryConstants.MERCHANT_MIN_AMOUNT] + " " + merchantDic[QueryConstants.TRANSACTION_CURRENCY]), (merchantDic[QueryConstants.MERCHANT_MAX_AMOUNT] + " " + merchantDic[QueryConstants.TRANSACTION_CURRENCY]));
                            }
                            else
                            {
                                item.amountRangeValidationMsg = string.Format(AppUtility.GetResource("billpayment_amount_in_range_validation"), merchantDic[QueryConstants.MERCHANT_MIN_AMOUNT], merchantDic[QueryConstants.MERCHANT_MAX_AMOUNT]);
                            }
                        }
                        else if (!string.IsNullOrEmpty(merchantDic[QueryConstants.MERCHANT_MIN_AMOUNT]) && string.IsNullOrEmpty(merchantDic[QueryConstants.MERCHANT_MAX_AMOUNT]))
                        {
                            item.amountRangeValidationMsg = string.Format(AppUtility.GetResource("billpayment_amount_minlimit_validation"), merchantDic[QueryConstants.MERCHANT_MIN_AMOUNT]);
                        }
                        else if (string.IsNullOrEmpty(merchantDic[QueryConstants.MERCHANT_MIN_AMOUNT]) && !string.IsNullOrEmpty(merchantDic[QueryConstants.MERCHANT_MAX_AMOUNT]))
                        {
                            item.amountRangeValidationMsg = string.Format(AppUtility.GetResource("billpayment_amount_maxlimit_validation"), merchantDic[QueryConstants.MERCHANT_MAX_AMOUNT]);
                        }
                        else
                        {
                            item.amountRangeValidationMsg = string.Empty;
                        }

                        item.ispredefinedAmount = !string.IsNullOrEmpty(Convert.ToString(merchantDic[QueryConstants.PREDEFINED_AMOUNTS])) ? Convert.ToString(merchantDic[QueryConstants.PREDEFINED_AMOUNTS]) : string.Empty;
                        IEnumerable<string> amountList = new List<string>();
                        // Splits on commas, trims, and drops blanks: " 10, ,20" gives "10" and
                        // "20". The query is not materialized, so it runs again each time it is
                        // enumerated.
                        if (!string.IsNullOrEmpty(Convert.ToString(merchantDic[QueryConstants.PREDEFINED_AMOUNTS])))
                            amountList = merchantDic[QueryConstants.PREDEFINED_AMOUNTS].Split(',').Select((amt) => { return amt.Trim(); }).Where((amt) => !string.IsNullOrEmpty(amt));

                        item.predefinedAmountList = amountList;

                        // Field type codes: 2 is amount, 1 and 3 are numeric, 3 also takes a
                        // prefix, 4 is alphanumeric, and 0 is none. Convert.ToByte turns a null
                        // value into 0, which counts as none, and throws for text outside 0–255.
                        item.IsAmountField = (2 == Convert.ToByte(eachBillPaymentMap[QueryConstants.FIELD_TYPE]));
                        item.IsNumericField = (3 == Convert.ToByte(eachBillPaymentMap[QueryConstants.FIELD_TYPE]) || 1 == Convert.ToByte(eachBillPaymentMap[QueryConstants.FIELD_TYPE]));
                        item.IsAlphanumeric = (4 == Convert.ToByte(eachBillPaymentMap[QueryConstants.FIELD_TYPE]));
                        item.IsNumericWithPrefixField = (3 == Convert.ToByte(eachBillPaymentMap[QueryConstants.FIELD_TYPE]));
                        item.IsNoneField = Convert.ToByte(eachBillPaymentMap[QueryConstants.FIELD_TYPE]) == 0;


                        //2022.05.27 setting merchant list and merchant locale data
                        item.MerchantId = Convert.ToInt32(eachBillPaymentMap[QueryConstants.MERCHANT_ID]);
                        item.MerchantCode = merchantDic[QueryConstants.MERCHANT_CODE];
                        item.MerchantAccountNumber = merchantDic[QueryConstants.MERCHANT_ACCOUNT_ID];
                        item.MerchantPrefix = string.IsNullOrEmpty(merchantDic[QueryConstants.MERCHANT_PREFIX]) ? "" : merchantDic[QueryConstants.MERCHANT_PREFIX];
                        item.TransactionCurrency = merchantDic[QueryConstants.TRANSACTION_CURRENCY];


                        item.FieldSequence = eachBillPaymentMap[QueryConstants.MERCHANT_FIELD_SEQUENCE];
                        item.InputPrefixList = new List<BillPaymentMerchantFieldInputPrefixListModel>();
                        item.Useramtallowed = string.IsNullOrEmpty(merchantDic[QueryConstants.USER_AMOUNT_ALLOWED]) ? "" : merchantDic[QueryConstants.USER_AMOUNT_ALLOWED];

                        string[] prefixList = null;
                        if (!string.IsNullOrEmpty(merchantDic[QueryConstants.MERCHANT_PREFIX2]))
                        {
                            prefixList = merchantDic[QueryConstants.MERCHANT_PREFIX2].Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                        }

                        string[] prefixMaxLength = null;
                        if (!string.IsNullOrEmpty(merchantDic[QueryConstants.MERCHANT_PREFIX2_MAX_LENGTH]))
                        {
                            prefixMaxLength = merchantDic[QueryConstants.MERCHANT_PREFIX2_MAX_LENGTH].Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                        }

                        // Prefixes are paired with max lengths by index, and missing lengths
                        // become "". Example: prefixes "012,015" with lengths "9" give 012→"9" and
                        // 015→"".
                        if (prefixList != null)
                        {
                            for (int k = 0; k < prefixList.Length; k++)
                            {
                                BillPaymentMerchantFieldInputPrefixListModel billPaymentMerchantFieldInputPrefixList = new BillPaymentMerchantFieldInputPrefixListModel();
                                billPaymentMerchantFieldInputPrefixList.Prefix = prefixList[k];
                                billPaymentMerchantFieldInputPrefixList.MaxLength = (prefixMaxLength != null && prefixMaxLength.Length >= k + 1) ? prefixMaxLength[k] : "";
                                item.InputPrefixList.Add(billPaymentMerchantFieldInputPrefixList);
                            }
                        }
                        else
                        {
                            // Without prefixes, one empty-prefix entry takes its max from the last
                            // length and its min from the first. "8,10" gives min "8" and max
                            // "10"; "9" gives "9" for both.
                            BillPaymentMerchantFieldInputPrefixListModel billPaymentMerchantFieldInputPrefixList = new BillPaymentMerchantFieldInputPrefixListModel();
                            billPaymentMerchantFieldInputPrefixList.Prefix = "";
                            int maxId = ((prefixMaxLength != null && prefixMaxLength.Length > 0) ? prefixMaxLength.Length - 1 : 0);
                            billPaymentMerchantFieldInputPrefixList.MaxLength = (prefixMaxLength != null && prefixMaxLength.Length > 0) ? prefixMaxLength[maxId] : "";
                            billPaymentMerchantFieldInputPrefixList.MinLength = (prefixMaxLength != null && prefixMaxLength.Length > 0) ? prefixMaxLength[0] : "";
                            item.InputPrefixList.Add(billPaymentMerchantFieldInputPrefixList);
                        }
                        billPaymentMerchantFieldList.Add(item);
                    }
                }
            }
        }

        //5 is for Biller Validation
        if (parsedResponse.Any(x => x[QueryConstants.TRANSACTION].Equals(QueryConstants.MERCHANT_VALIDATION_DETAILS)))
        {
            // One validation model is built per matching row. Currency comes from "1043" and is
            // appended to both limits in the range message.
            billerValidationDB = parsedResponse.Where(x => x[QueryConstants.TRANSACTION].Equals(QueryConstants.MERCHANT_VALIDATION_DETAILS)).ToList();

            foreach (var merchantDic in billerDB)
            {
                if (billerValidationDB.Any(x => x[QueryConstants.MERCHANT_ID].Equals(merchantDic[QueryConstants.MERCHANT_ID])))
                {
                    foreach (var merChantValidation in billerValidationDB.Where(x => x[QueryConstants.MERCHANT_ID].Equals(merchantDic[QueryConstants.MERCHANT_ID])).OrderBy(x => x[QueryConstants.MERCHANT_ID]))
                    {
                        BillPaymentMerchantFieldValidationListModel item = new BillPaymentMerchantFieldValidationListModel();
                        item.MerchantId = Convert.ToInt32(merChantValidation[QueryConstants.MERCHANT_ID]);
                        item.MinAmount = merChantValidation[QueryConstants.MERCHANT_MIN_AMOUNT];
                        item.MaxAmount = merChantValidation[QueryConstants.MERCHANT_MAX_AMOUNT];
                        item.Currency = merChantValidation["1043"];

                        //biller amount range validation message
                        item.amountRangeValidationMsgCurr = string.Format(AppUtility.GetResource("billpayment_amount_in_range_validation"), (merChantValidation[QueryConstants.MERCHANT_MIN_AMOUNT] + " " + merChantValidation["1043"]), (merChantValidation[QueryConstants.MERCHANT_MAX_AMOUNT] + " " + merChantValidation["1043"]));
                        billPaymentMerchantFieldValidationList.Add(item);
                    }
                }
            }
        }

        //6 is for Biller Service Limit
        if (parsedResponse.Any(x => x[QueryConstants.TRANSACTION].Equals("84")))
        {
            // Rows "84" and "6" are the service and daily limit lists. ExecuteBillerTap refuses to
            // navigate when no "84" rows were found in this run or earlier.
            serviceLimitDB = parsedResponse.Where(x => x[QueryConstants.TRANSACTION].Equals("84")).ToList();
        }

        //8 is for Biller Daily Limit
        if (parsedResponse.Any(x => x[QueryConstants.TRANSACTION].Equals("6")))
        {
            dailyLimitDB = parsedResponse.Where(x => x[QueryConstants.TRANSACTION].Equals("6")).ToList();
        }

        // BillerList must be set before PopulateBillerList, which reads it; the first biller is
        // then opened with no tap.
        vm.BillerList = parsedResponse;

        PopulateBillerList();

        ExecuteBillerTap(vm.BillPaymentMerchantListDataSource[0]);
    }

    /// <summary>
    /// Populate the Biller list to view
    /// </summary>
    void PopulateBillerList()
    {
        // Builds biller models from the GET_BILLER_LIST rows. An empty image yields a null
        // ImageSource here, since there is no blank-logo fallback.
        var category = new List<BillPaymentMerchantListModel>();

        if (vm.BillerList.Any(x => x[QueryConstants.TRANSACTION].Equals(QueryConstants.GET_BILLER_LIST)))
        {
            foreach (var eachBillPaymentMap in vm.BillerList.Where(x => x[QueryConstants.TRANSACTION].Equals(QueryConstants.GET_BILLER_LIST)).ToList())
            {
                category.Add(new BillPaymentMerchantListModel
                {
                    MerchantId = Convert.ToInt32(eachBillPaymentMap[QueryConstants.MERCHANT_ID]),
                    MerchantName = Convert.ToString(eachBillPaymentMap[QueryConstants.MERCHANT_NAME]),
                    MerchantImage = GetMerchantImageContent(Convert.ToString(eachBillPaymentMap[QueryConstants.MERCHANT_IMAGE])),
                    Status = Convert.ToString(eachBillPaymentMap[QueryConstants.STATUS]),

                });
            }
        }

        vm.BillPaymentMerchantListDataSource = category;
    }

    /// <summary>
    /// Stores the merchant id as an app property, then bundles the field and validation lists
    /// filtered to this merchant and that merchant's billerDB row. First throws
    /// InvalidOperationException when billerDB has no row for the id. A null biller only hides the
    /// loader.
    /// </summary>
    private void ExecuteBillerTap(BillPaymentMerchantListModel selectedBiller)
    {
        vm.SelectedBiller = selectedBiller;

        if (vm.SelectedBiller != null)
        {
            AppUtility.GetDatabaseAsync().Result.CheckAndCreateOrUpdateAppProperty(BFConstant.MERCHANT_ID, vm.SelectedBiller.MerchantId.ToString());

            int merchantId = vm.SelectedBiller.MerchantId;
            Dictionary<string, object> paymentBundles = new Dictionary<string, object>();

            if (billPaymentMerchantFieldValidationList != null)
                paymentBundles.Add("billPaymentMerchantFieldValidationList", billPaymentMerchantFieldValidationList.Where(x => x.MerchantId.Equals(merchantId)).ToList());

            if (billPaymentMerchantFieldList != null)
                paymentBundles.Add("billPaymentMerchantFieldList", billPaymentMerchantFieldList.Where(x => x.MerchantId.Equals(merchantId)).ToList());

            if (billerDB != null)
                paymentBundles.Add("billerDB", billerDB.First(x => x[QueryConstants.MERCHANT_ID].Equals(merchantId.ToString())));

            paymentBundles.Add("billerCategoryDB", billerCategoryDB);
            paymentBundles.Add("configurationDB", configurationDB);
            paymentBundles.Add("applicableAccountDB", applicableAccountDB);
            paymentBundles.Add("priviledgeDB", priviledgeDB);
            paymentBundles.Add("parseFrequency", ParseFrequency);
            paymentBundles.Add("parseRecurringDate", ParseRecurringDate);
            paymentBundles.Add("serviceLimitDB", serviceLimitDB);
            paymentBundles.Add("dailyLimitDB", dailyLimitDB);
            paymentBundles.Add("equivalentUSDDB", equivalentUSDDB);
            // Runs on the main thread. Without service limit rows it hides the loader and shows an
            // information alert without navigating. Otherwise it wraps the bundle as PARAMETER50,
            // with the template as PARAMETER23 and favourites as PARAMETER20, and opens
            // BillPaymentMerchantInfo.
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                if (serviceLimitDB == null)
                {
                    LorvaVel.Shared.AppUtility.DrarariaUtilityImpl.HideLoader();
                    await LorvaVel.Shared.AppUtility.DrarariaUtilityImpl?.ShowDrarariaAlert(DraraRiaResx.label_information, DraraRiaResx.NO_SERVICE_DAILY_LIMIT_DEFINED, DraraRiaResx.btnOk);
                }
                else
                {
                    Dictionary<string, object> paymentBundlesTwo = new Dictionary<string, object>();

                    paymentBundlesTwo.Add("" + AppConstants.PARAMETER50, paymentBundles);
                    paymentBundlesTwo.Add("" + AppConstants.PARAMETER23, TemplateName);
                    paymentBundlesTwo.Add("" + AppConstants.PARAMETER20, favList);

                    LorvaVel.Shared.AppUtility.DrarariaUtilityImpl?.NavigateToAsync("BillPaymentMerchantInfo", paymentBundlesTwo);
                }
            });
        }
        else
            LorvaVel.Shared.AppUtility.DrarariaUtilityImpl.HideLoader();
    }

    #endregion

}
