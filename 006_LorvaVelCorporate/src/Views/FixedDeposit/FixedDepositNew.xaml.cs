/*
 * Shows the fixed deposit products passed in by navigation and starts the flow for opening one. On
 * first load, ApplyQueryAttributes copies the product list (query key "2") and deposit ID (key
 * "140") into the view model, and InitializeUIElement builds the tiles through Populate.
 * OnNavigatedTo then marks the page as loaded so later navigations skip that setup. The tap and
 * selection handlers check that a deposit category of the chosen product has a matching currency
 * record, then open terms and conditions or show an error alert.
 */
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.CustomControl;
using LorvaVel.Corporate.Renderer;
using LorvaVel.Corporate.ViewModel;
using LorvaVel.Corporate.ViewModel.FixedDeposit;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;

namespace LorvaVel.Corporate.Views.FixedDeposit;

public partial class FixedDepositNew : ContentPage, IQueryAttributable
{
    public FixedDepositNewViewModel vm;
    /// <summary>
    /// Blocks re-entry into MakeDeposit_Tapped; it is cleared in OnAppearing or when the currency
    /// check fails.
    /// </summary>
    private bool isMakeDepositTappedBeingInvoked = false;

    public FixedDepositNew(FixedDepositNewViewModel _vm)
    {
        InitializeComponent();
        vm = _vm;
        vm.RemoveSafeAreaInset(this);
        vm.ContentPage = this;
        BindingContext = vm;
    }

    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {

        // IsLoadedFirstTime is set only in OnNavigatedTo, so returning to this page does not
        // re-read the query or rebuild the list.
        if (vm.IsLoadedFirstTime == false)
        {
            if (query != null)
            {
                // The type tests mean a missing or wrongly typed entry leaves the view model's
                // earlier value in place.
                if (query.ContainsKey("2") && query["2"] is IList<BFDictionary<string, string>>)
                {
                    vm.ParsedResponse = query["2"] as IList<BFDictionary<string, string>>;
                }
                if (query.ContainsKey("140") && query["140"] is string)
                {
                    vm.DepositIDVal = query["140"] as string;
                }
            }

            InitializeUIElement();
        }

        // Runs on every query, not only the first, so the status bar colour is reapplied each
        // time.
        RestoreOriginalStatusBarColor();
    }

    protected override void OnNavigatedTo(NavigatedToEventArgs args)
    {
        //put here since ApplyQueryAttribute is being called only before OnNavigated so the real UI Drawing was too fast for this page thus, hide loader earlier than expected
        base.OnNavigatedTo(args);

        // Query attributes are applied before navigation completes, so the first-load flag is set
        // here, after setup has run.
        if (vm.IsLoadedFirstTime == false)
        {
            vm.IsLoadedFirstTime = true;
            AppUtility.BankflexUtilityImpl.HideLoader();
        }
    }

    void RestoreOriginalStatusBarColor()
    {
        try
        {
            // The bare catch swallows any failure, including a missing resource key.
            statusBar.StatusBarColor = (Color)AppUtility.MergedDictionaries["Colors"]["lipstick"];
        }
        catch
        {
            //statusBar not yet initialized
        }
    }

    public void InitializeUIElement()
    {
        // Publishes the ID to the shared Styles dictionary before the list is built.
        AppUtility.MergedDictionaries["Styles"]["fd_product_id"] = vm.DepositIDVal;
        vm.DepositID = vm.DepositIDVal;
        // ProductList must be set before Populate, which reads it.
        vm.ProductList = vm.ParsedResponse;
        Populate();
        AppUtility.BankflexUtilityImpl?.HideLoader();
    }

    private void Populate()
    {
        List<NewFixedDepositList> lst = new List<NewFixedDepositList>();

        // Only records whose "1017" value is "112" become tiles.
        foreach (BFDictionary<string, string> product in vm.ProductList.Where(x => "112".Equals(x["1017"])))
        {
            bool isNewMobile = Convert.ToBoolean(product["1161"]);
            NewFixedDepositList dis = new();
            // An empty value decodes to a zero-length array, which selects the bundled icon
            // instead.
            byte[] imageAsBytes = Convert.FromBase64String(product["2066"]);
            if (imageAsBytes != null && imageAsBytes.Length != 0)
            {
                // The lambda opens a new stream over the same bytes each time the image is loaded.
                dis.FDIcon = ImageSource.FromStream(() => new MemoryStream(imageAsBytes));
            }
            else
            {
                dis.FDIcon = ImageSource.FromFile("accountopeningicon.png");
            }
            dis.GlyphText = IconFont.fixdeposit;
            dis.GlyphColor = "#ef3a36";
            dis.classID = product["1822"];
            dis.HeadlineText = product["1264"];
            dis.subText = product["1791"];
            // A product whose class ID is "6600" is never listed.
            if (!dis.classID.Equals(Convert.ToString(6600)))
                lst.Add(dis);
        }
        // The whole list is assigned at once rather than item by item.
        vm.FDList = lst;
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
        // Lets a deposit tile be tapped again after returning from a pushed page.
        isMakeDepositTappedBeingInvoked = false;
    }

    private async void newFixDepList_ItemTapped(object sender, ItemTappedEventArgs e)
    {
        // The key is the list view's Id; the terms page is pushed, with an empty product
        // dictionary, only when ShouldBounce returns true.
        if (EventDebouncer.ShouldBounce($"{((ListView)sender).Id}"))
        {
            BFDictionary<string, string> product = new();
            AppUtility.BankflexUtilityImpl?.PushOpenTermsAndConditions(this, product);
        }



    }
    private void MakeDeposit_Tapped(object sender, EventArgs e)
    {

        if (isMakeDepositTappedBeingInvoked)
            return;

        // Both guards return before the flag is set, so a locked facility leaves taps enabled.
        if (vm.IsTransactionFacilityLockedIndicator(vm.ProductList))
            return;

        isMakeDepositTappedBeingInvoked = true;

        if (sender is Border lbl)
        {
            BFDictionary<string, string> product = new();
            // "113" records are deposit categories, "44" records are currencies and "112" records
            // are products.
            List<BFDictionary<string, string>> depositProductCategory = vm.ProductList.Where(x => "113".Equals(x["1017"])).ToList();
            List<BFDictionary<string, string>> currencyProductCategory = vm.ProductList.Where(x => "44".Equals(x["1017"])).ToList();
            bool isCurrencyDepositAvailable = false;
            List<BFDictionary<string, string>> depositProductType = vm.ProductList.Where(x => "112".Equals(x["1017"])).ToList();
            // Picks the product whose "1822" value equals the tapped tile's ClassId;
            // SingleOrDefault throws if two products match.
            BFDictionary<string, string> currentProduct = depositProductType.Where(x => x["1822"].Equals(lbl.ClassId)).SingleOrDefault();

            AppUtility.MergedDictionaries["Styles"]["fd_product_id"] = lbl.ClassId;
            vm.DepositID = lbl.ClassId;

            // Narrows the categories to those sharing the product's "1789" value.
            depositProductCategory = depositProductCategory.Where(x => x["1789"].Equals(currentProduct["1789"])).ToList();

            if (currencyProductCategory != null && depositProductCategory != null)
            {
                foreach (BFDictionary<string, string> cur in depositProductCategory)
                {
                    // Each pass overwrites the result, so the break keeps a match; for example, a
                    // category with "1043" of "X" and a currency with "1033" of "X" stops the loop
                    // with true.
                    isCurrencyDepositAvailable = currencyProductCategory.Any(x => x["1033"].Equals(cur["1043"]));
                    if (isCurrencyDepositAvailable)
                        break;
                }
            }
            if (isCurrencyDepositAvailable)
            {
                // When the tapped ID equals the product's "2103" value, terms are fetched for
                // "All" under OPEN_FIXED_DEPOSIT; otherwise for this product under
                // OPEN_DEPOSIT_ACCOUNT. The flag stays set until OnAppearing.
                if (vm.DepositID.Equals(currentProduct["2103"]))
                    AppUtility.ServiceImpl?.GetTermsAndConditionsDetails(this, "All", "OPEN_FIXED_DEPOSIT", "", true, vm.ProductList);
                else
                    AppUtility.ServiceImpl?.GetTermsAndConditionsDetails(this, currentProduct["1822"], "OPEN_DEPOSIT_ACCOUNT", "", true, vm.ProductList);
            }
            else
            {
                // Cleared before the alert so the user can tap again.
                isMakeDepositTappedBeingInvoked = false;
                AppUtility.BankflexUtilityImpl.ShowBankflexAlert(AppUtility.GetResouceValueForChannel("app_name")
                    , BankFlexResx.error_no_Currency_Deposit_Product, BankFlexResx.btnCancel);
            }
        }
    }
    /// <summary>
    /// Repeats the currency check using only the product's "1789" value, then pushes terms with a
    /// null product; it changes neither the flag nor vm.DepositID.
    /// </summary>
    private void FixedDepositColVw_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        if (sender is Frame lbl)
        {
            BFDictionary<string, string> product = new();
            List<BFDictionary<string, string>> depositProductCategory = vm.ProductList.Where(x => "113".Equals(x["1017"])).ToList();
            List<BFDictionary<string, string>> currencyProductCategory = vm.ProductList.Where(x => "44".Equals(x["1017"])).ToList();
            bool isCurrencyDepositAvailable = false;
            List<BFDictionary<string, string>> depositProductType = vm.ProductList.Where(x => "112".Equals(x["1017"])).ToList();
            // If no product matches, idd is null, no category's "1789" equals it, and the alert is
            // shown.
            string idd = depositProductType.Where(x => x["1822"].Equals(lbl.ClassId)).Select(x => x["1789"]).SingleOrDefault();
            AppUtility.MergedDictionaries["Styles"]["fd_product_id"] = lbl.ClassId;
            depositProductCategory = depositProductCategory.Where(x => x["1789"].Equals(idd)).ToList();
            if (currencyProductCategory != null && depositProductCategory != null)
            {
                foreach (BFDictionary<string, string> cur in depositProductCategory)
                {
                    isCurrencyDepositAvailable = currencyProductCategory.Any(x => x["1033"].Equals(cur["1043"]));
                    if (isCurrencyDepositAvailable)
                        break;
                }
            }
            if (isCurrencyDepositAvailable)
                AppUtility.BankflexUtilityImpl?.PushOpenTermsAndConditions(this, null, vm.ProductList);
            else
                AppUtility.BankflexUtilityImpl.ShowBankflexAlert(AppUtility.GetResouceValueForChannel("app_name")
                    , BankFlexResx.error_no_Currency_Deposit_Product, BankFlexResx.btnCancel);
        }
    }
    /// <summary>
    /// Same logic as the overload above, for SelectedItemChangedEventArgs.
    /// </summary>
    private void FixedDepositColVw_SelectionChanged(object sender, SelectedItemChangedEventArgs e)
    {
        if (sender is Frame lbl)
        {
            BFDictionary<string, string> product = new();
            List<BFDictionary<string, string>> depositProductCategory = vm.ProductList.Where(x => "113".Equals(x["1017"])).ToList();
            List<BFDictionary<string, string>> currencyProductCategory = vm.ProductList.Where(x => "44".Equals(x["1017"])).ToList();
            bool isCurrencyDepositAvailable = false;
            List<BFDictionary<string, string>> depositProductType = vm.ProductList.Where(x => "112".Equals(x["1017"])).ToList();
            string idd = depositProductType.Where(x => x["1822"].Equals(lbl.ClassId)).Select(x => x["1789"]).SingleOrDefault();
            AppUtility.MergedDictionaries["Styles"]["fd_product_id"] = lbl.ClassId;
            depositProductCategory = depositProductCategory.Where(x => x["1789"].Equals(idd)).ToList();
            if (currencyProductCategory != null && depositProductCategory != null)
            {
                foreach (BFDictionary<string, string> cur in depositProductCategory)
                {
                    isCurrencyDepositAvailable = currencyProductCategory.Any(x => x["1033"].Equals(cur["1043"]));
                    if (isCurrencyDepositAvailable)
                        break;
                }
            }
            if (isCurrencyDepositAvailable)
                AppUtility.BankflexUtilityImpl?.PushOpenTermsAndConditions(this, null, vm.ProductList);
            else
                AppUtility.BankflexUtilityImpl.ShowBankflexAlert(AppUtility.GetResouceValueForChannel("app_name")
                    , BankFlexResx.error_no_Currency_Deposit_Product, BankFlexResx.btnCancel);
        }
    }
}
