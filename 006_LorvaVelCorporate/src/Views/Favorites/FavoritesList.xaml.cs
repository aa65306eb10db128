/*
 * Shows a searchable list of saved favourites or templates, set up from navigation query values.
 * ApplyQueryAttributes copies typed query entries into the page and its view model, then calls
 * InitializeUIElement. It does this only until OnNavigatedTo sets the view model's first-load
 * flag, so later navigations skip setup. InitializeUIElement chooses header text, source flags and
 * layout sizes, subscribes search and menu events, and fills the list. OnAppearing clears the
 * cached biller, limit and field data each time the page shows. Typing in the search bar filters
 * the view model's data source by name.
 */
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.ViewModel;
using LorvaVel.Corporate.ViewModel.Favourite;
using LorvaVel.Corporate.ViewModel.Transfer;
using LorvaVel.Shared;
using static LorvaVel.Shared.AppUtility;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;
using Microsoft.Maui.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Maui.ApplicationModel;

namespace LorvaVel.Corporate.Views.Favorites;
[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class FavoritesList : ContentPage, IQueryAttributable
{
    /// <summary>
    /// Gets or sets structure of parsed response.
    /// </summary>
    public IList<BFDictionary<string, string>> _ParsedResponse { get; private set; }

    /// <summary>
    /// Set to "PAYMENT" in InitializeUIElement and passed to PopulateList; this is separate from
    /// vm.Mode, which comes from query key "16".
    /// </summary>
    private string Mode = string.Empty;

    /// <summary>
    /// List of model bill payment merchant field validation.
    /// </summary>
    private IList<BillPaymentMerchantFieldValidationListModel> billPaymentMerchantFieldValidationList = new List<BillPaymentMerchantFieldValidationListModel>();

    /// <summary>
    /// List of model bill payment merchant field.
    /// </summary>
    private IList<BillPaymentMerchantFieldListModel> billPaymentMerchantFieldList = new List<BillPaymentMerchantFieldListModel>();

    /// <summary>
    /// The EWalletID.
    /// </summary>
    public PropertyBase EWalletID { get; set; } = new PropertyBase();

    /// <summary>
    /// The MerchantCategoryId.
    /// </summary>
    private string MerchantCategoryId = string.Empty;

    /// <summary>
    /// Injected view model that also serves as the binding context; it holds the first-load flag,
    /// the source page, the header text and the visibility flags.
    /// </summary>
    private LorvaVel.Corporate.ViewModel.Favourite.FavoritesListViewModel vm;

    /// <summary>
    /// OnAppearing sets most of these lookups back to null on every appearance, so data from an
    /// earlier visit does not carry over.
    /// </summary>
    private IList<BFDictionary<string, string>> applicableAccountDB;
    private IList<BFDictionary<string, string>> billerDB;
    private IList<BFDictionary<string, string>> billerFieldDB;
    private IList<BFDictionary<string, string>> billerValidationDB;
    private IList<BFDictionary<string, string>> serviceLimitDB;
    private IList<BFDictionary<string, string>> dailyLimitDB;
    /// <summary>
    /// Points to the same list instance as _ParsedResponse after InitializeUIElement runs.
    /// </summary>
    private IList<BFDictionary<string, string>> responseDB;
    private BFDictionary<string, string> configurationDB;
    private BFDictionary<string, string> walletbillerDB;
    private BFDictionary<string, string> priviledgeDB;
    private BFDictionary<string, string> TransBundle;
    private BFDictionary<string, string> billerCategoryDB;
    private IList<BFDictionary<string, string>> ewalletResponse;

    /// <summary>
    /// Reset to empty each time the page appears.
    /// </summary>
    private string TemplateName = string.Empty;
    private int MerchantId;

    /// <summary>
    /// Is template tapped state.
    /// </summary>
    private bool IsTemplateTapped = false;

    public FavoritesList(LorvaVel.Corporate.ViewModel.Favourite.FavoritesListViewModel _vm)
    {
        this.InitializeComponent();
        vm = _vm;
        // The view model gets a back-reference to this page before it becomes the binding context.
        vm.RemoveSafeAreaInset(this);
        vm.ContentPage = this;
        BindingContext = vm;
    }
    /// <summary>
    /// Set from query key "17"; when true, back navigation goes home instead of popping the page.
    /// </summary>
    private bool frompaymnet = false;
    private bool stats = false;

    /// <summary>
    /// This method is used to process parameters.
    /// </summary>
    /// <param name="query">Take dictionary value as input parameted.</param>
    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        // Once OnNavigatedTo has set IsLoadedFirstTime, repeated query applications skip setup, so
        // events are not subscribed twice; the status bar colour is still restored.
        if (!this.vm.IsLoadedFirstTime)
        {
            if (query != null)
            {

                // A value is taken only when its key exists and its runtime type matches. For
                // example, key "17" holding the string "true" fails the bool test, so the field
                // keeps its previous value.
                if (query.ContainsKey("2") && query["2"] is IList<BFDictionary<string, string>>)
                {
                    this._ParsedResponse = query["2"] as IList<BFDictionary<string, string>>;
                }
                if (query.ContainsKey("35") && query["35"] is string) this.vm.fromPage = (query["35"] as string);
                if (query.ContainsKey("21") && query["21"] is string) this.vm.FavType = (query["21"] as string);
                if (query.ContainsKey("17") && query["17"] is bool) this.frompaymnet = Convert.ToBoolean(query["17"]);
                if (query.ContainsKey("18") && query["18"] is bool) this.vm.stats = Convert.ToBoolean(query["18"]);
                if (query.ContainsKey("36") && query["36"] is bool) this.vm.fromOversea = Convert.ToBoolean(query["36"]);
                if (query.ContainsKey("16") && query["16"] is string) this.vm.Mode = (query["16"] as string);
            }
            // Also runs when query is null; _ParsedResponse then stays unset and is passed on
            // as-is.
            this.InitializeUIElement();
        }
        this.RestoreOriginalStatusBarColor();
    }

    protected override void OnNavigatedTo(NavigatedToEventArgs args)
    {
        base.OnNavigatedTo(args);
        // Only the first navigation sets the flag and hides the loader.
        if (!this.vm.IsLoadedFirstTime)
        {
            this.vm.IsLoadedFirstTime = true;
            AppUtility.BankflexUtilityImpl.HideLoader();
        }
    }

    private void RestoreOriginalStatusBarColor()
    {
        try
        {
            // The colour comes from the merged "Colors" dictionary; any lookup or cast failure is
            // swallowed, which leaves the status bar unchanged.
            statusBar.StatusBarColor = (Color)AppUtility.MergedDictionaries["Colors"]["lipstick"];
        }
        catch
        {
            // ignored
        }
    }

    /// <summary>
    /// This method is used to Initialize element of UI.
    /// </summary>
    public void InitializeUIElement()
    {
        this.responseDB = _ParsedResponse;
        // Each list row is built through CreateFavoriteItemCell.
        this.FavoriteList.ItemTemplate = new DataTemplate(CreateFavoriteItemCell);

        // Highlights the payment tab, clears the transfer tab, and fixes the mode to PAYMENT
        // whatever the query held.
        this.bttnTransfer.TextColor = (Color)Colors.Black;
        this.frameTransfer.Stroke = (Color)Colors.Transparent;
        this.bttnPayment.TextColor = (Color)AppUtility.MergedDictionaries["Colors"]["blurple"];
        this.framePayment.Stroke = (Color)AppUtility.MergedDictionaries["Colors"]["blurple"];
        this.Mode = "PAYMENT";
        // The default header applies only when fromPage is empty. A known source value overrides
        // it below; any other non-empty value leaves the header as it was.
        if (string.IsNullOrEmpty(this.vm.fromPage)) this.vm.HeaderText = BankFlexResx.label_Payment_Templates;
        this.vm.NavigationBackgroundColor = "#0a3b7d";
        if (this.vm.fromPage == "fromDomestic") this.vm.HeaderText = BankFlexResx.label_favorites_domestic;
        if (this.vm.fromPage == "fromOverseas") this.vm.HeaderText = BankFlexResx.label_favorites_overseas;
        if (this.vm.fromPage == "FromSameBank") this.vm.HeaderText = AppUtility.GetResouceValueForChannel("label_favorites_dalnevan");
        if (this.vm.fromPage == "fromRenameTemplate") this.vm.HeaderText = BankFlexResx.label_rename_template;
        // The add-new button is visible only while the menu overlay is hidden.
        this.vm.IsAddNewButtonVisible = !Menuoption.IsVisible;
        this.blurbackground.IsVisible = false;
        // iOS gets a taller row and footer (800 and 150) than other platforms (700 and 100).
        if (AppUtility.CurrentDevicePlatform.Equals("iOS"))
        {
            this.vm.RowDefinition = 800;
            this.vm.FooterHeight = 150;
        }
        else
        {
            this.vm.RowDefinition = 700;
            this.vm.FooterHeight = 100;
        }
        // Initial value only: the fallback branch forces it to true, and the frompaymnet branch
        // forces it to false.
        this.vm.IsNotFromOverSeas = !(this.vm.fromOversea);
        // Only the matching flag is set true. The fallback clears the CAB, domestic, e-wallet and
        // overseas flags.
        if (this.vm.fromPage == "FromSameBank")
        {
            this.vm.IsFromCAB = true;
        }
        else if (this.vm.fromPage == "fromDomestic")
        {
            this.vm.IsFromDomestic = true;
        }
        else if (this.vm.fromPage == "fromOverseas")
        {
            this.vm.IsFromOverSeas = true;
        }
        else if (this.vm.fromPage == "fromEWallet")
        {
            this.vm.IsFromEWallet = true;
        }
        else if (this.vm.fromPage == "TOPUP_OTHER_NUMBER")
        {
            this.vm.IsFromTopUp = true;
        }
        else
        {
            vm.IsFromDomestic = this.vm.IsFromCAB = this.vm.IsFromEWallet = false;
            vm.IsFromOverSeas = false;
            this.vm.IsNotFromOverSeas = true;
        }



        // Reached only through the first-load path of ApplyQueryAttributes, so there the handler
        // is attached once.
        searchBar.textChanged += SearchBar_textChanged;

        // The list is filled with the fixed mode, the parsed response and the stats flag taken
        // from query key "18".
        this.PopulateList(this.Mode, _ParsedResponse, this.vm.stats);

        // Connects the menu's delete, transfer and rename events to this page's handlers.
        Menuoption.DelTemplate += DeleteTemplate;
        Menuoption.TransFrmTemplate += TransferFromTemplate;
        Menuoption.RenmTemplate += RenameTemplate;


        // Opened from a payment: back goes home and the not-from-overseas flag is cleared.
        if (frompaymnet)
        {
            vm.NavigationAction = vm.GoToHome;
            if (frompaymnet)
            {
                vm.IsNotFromOverSeas = false;
            }
        }
        else
        {
            vm.NavigationAction = ProcessBackNavigation;
        }

        // Hides the menu through a main-thread dispatch queued after the rest of the setup has
        // run.
        MainThread.BeginInvokeOnMainThread(() =>
       {
           Menuoption.IsVisible = false;
       });
    }

    /// <summary>
    /// This method is used to process back navigation.
    /// </summary>
    private void ProcessBackNavigation()
    {
        // The pop is started without being awaited.
        Navigation.PopAsync();
    }

    /// <summary>
    /// On appearing.
    /// </summary>
    protected override void OnAppearing()
    {
        base.OnAppearing();

        this.applicableAccountDB = null;
        this.billerDB = null;
        this.billerFieldDB = null;
        this.billerValidationDB = null;
        this.serviceLimitDB = null;
        this.dailyLimitDB = null;
        this.configurationDB = null;
        this.priviledgeDB = null;
        // Fresh lists replace the merchant field data, so items from an earlier visit are dropped.
        this.billPaymentMerchantFieldValidationList = new List<BillPaymentMerchantFieldValidationListModel>();
        this.billPaymentMerchantFieldList = new List<BillPaymentMerchantFieldListModel>();
        this.TemplateName = string.Empty;
        // Keeps the add-new button in line with the menu visibility each time the page returns.
        this.vm.IsAddNewButtonVisible = !Menuoption.IsVisible;
        this.blurbackground.IsVisible = false;
    }

    /// <summary>
    /// On disppear.
    /// </summary>
    protected override void OnDisappearing()
    {
        base.OnDisappearing();
        this.blurbackground.IsVisible = false;
    }
    /// <summary>
    /// Runs on each text change; the filtering itself is queued on the main thread.
    /// </summary>
    private void SearchBar_textChanged(object sender, EventArgs e)
    {
        SearchBar searchbar = (SearchBar)sender;

        MainThread.BeginInvokeOnMainThread(() => {
            // When the data source is empty, the list is left untouched.
            if (vm.FavoriteListDataSource.Count > 0)
            {
                // Clearing the source first makes the control take the new sequence as a fresh
                // source.
                this.FavoriteList.ItemsSource = null;
                if (!string.IsNullOrEmpty(searchbar.Text))
                {

                    // Both sides are uppercased, so the match ignores case: "rent" matches "Office
                    // Rent". Where is lazy, so the filter reads the current data source each time
                    // the list enumerates it.
                    FavoriteList.ItemsSource = vm.FavoriteListDataSource.Where(x => x.Name.ToUpper().Contains(searchbar.Text.ToUpper()));
                }
                else
                {
                    // Empty search text restores the full unfiltered source.
                    FavoriteList.ItemsSource = vm.FavoriteListDataSource;
                }
            }
        });

    }


    /// <summary>
    /// A public, mutable array of four biller category codes.
    /// </summary>
    public string[] billerCategoriesNotRequireTemplate = { "24", "28", "29", "FAX" };


}
