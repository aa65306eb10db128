/*
 * Shows a list of wallet merchants taken from a server response passed in by navigation, and sends
 * a tapped merchant's details on to the "WalletNumber" page. While vm.IsLoadedFirstTime is false,
 * ApplyQueryAttributes reads the response and a cache flag from the query. IntiliazeUi then sorts
 * response records by their "1017" field into biller, category, daily-limit and service-limit data
 * and builds the localized list. OnNavigatedTo sets IsLoadedFirstTime, so later queries only reset
 * the status bar colour. A row tap packs the merchant fields, the stored limit data and the cache
 * flag into navigation parameters.
 */
using System.CodeDom.Compiler;
using LorvaVel.Corporate.Common;
using LorvaVel.Shared;
using LorvaVel.Shared.Constants;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.ViewModel;
using LorvaVel.Corporate.ViewModel.eWallet;
using Microsoft.Maui.Controls;
using System.Runtime.CompilerServices;
using CommunityToolkit.Maui.Alerts;
using Microsoft.Maui.Controls.Shapes;
using BData = System.Collections.Generic.IList<LorvaVel.Shared.BFDictionary<string, string>>;

namespace LorvaVel.Corporate.Views.eWallet;

public partial class Wallet : ContentPage, IQueryAttributable
{
	#region Global Declarations
	internal bool _isInitialised = false;
	internal MWalletViewModel vm;
	IList<BFDictionary<string, string>> serviceLimitDB;
	BFDictionary<string, string> dailyLimitDB;
	IList<BFDictionary<string, string>> billerDB;
	IList<BFDictionary<string, string>> billerFieldDB;
	IList<BFDictionary<string, string>> billerValidationDB;
	BFDictionary<string, string> billerCategoryDB;
	public bool IsFromCache { get; set; } = false;
	public IList<BFDictionary<string, string>> CachedAccountAndLimits { get; set; } = new List<BFDictionary<string, string>>();
	#endregion

	#region Initializations

	string WalletProviderName = string.Empty;

	/// <summary>
	/// Shares the injected view model as binding context and registers this page on it as its
	/// ContentPage.
	/// </summary>
	public Wallet(MWalletViewModel _vm)
	{
		InitializeComponent();
		vm = _vm;
		vm.RemoveSafeAreaInset(this);
		vm.ContentPage = this;
		BindingContext = vm;
	}

	/// <summary>
	/// Reads key "2" as the response list and key "51" as the cache flag. A value of any other type
	/// is ignored and leaves the view model unchanged.
	/// </summary>
	public void ApplyQueryAttributes(IDictionary<string, object> query)
	{
		if (!vm.IsLoadedFirstTime)
		{
			if(query != null)
			{
				if (query.ContainsKey("2") && query["2"] is BData)
				{
					vm.ParsedResponse = query["2"] as BData;
				}

				if(query.ContainsKey("51") && query["51"] is bool)
				{
					vm.IsFromCache = Convert.ToBoolean(query["51"]);
				}
			}
			
			InitializeUIElement();
		}
		
		// Runs on every call, including after the first load.
		RestoreOriginalStatusBarColor();
	}
	
	protected override void OnNavigatedTo(NavigatedToEventArgs args)
	{
		base.OnNavigatedTo(args);
		if (!vm.IsLoadedFirstTime)
		{
			vm.IsLoadedFirstTime = true;
            AppUtility.DrarariaUtilityImpl.HideLoader();
        }
	}

	private void RestoreOriginalStatusBarColor()
	{
		try
		{
			// Any failure, such as a missing dictionary, a missing key or a failed cast, is
			// swallowed and leaves the colour as it was.
			statusBar.StatusBarColor = (Color)AppUtility.MergedDictionaries["Colors"]["lipstick"];
		}
		catch { }
	}

	private void InitializeUIElement()
	{
        AppUtility.DrarariaUtilityImpl?.HideLoader();
        IntiliazeUi();
	}

	private void IntiliazeUi()
	{
		// Gives a footer height of 100 on iOS and 150 on every other platform.
		vm.FooterHeight = AppUtility.CurrentDevicePlatform.Equals("iOS") ? 100 : 150;

        // Blocks until the database is ready. The favourite icon shows only when the "To EWallet"
        // app property is null or empty.
        if (string.IsNullOrEmpty(AppUtility.GetDatabaseAsync().Result.CheckAndRetrieveAppProperty("To EWallet")))
        {
            vm.IsFavouriteIconVisible = true;
        }
        else
        {
            vm.IsFavouriteIconVisible = false;
        }

        // Copied before the next two calls because ExtractAccountsAndLimitsFromCache tests this
        // property.
        IsFromCache = vm.IsFromCache;
        PopulateList(vm.ParsedResponse);
        ExtractAccountsAndLimitsFromCache(vm.ParsedResponse);
	}

	private void ExtractAccountsAndLimitsFromCache(IList<BFDictionary<string, string>> parsedResponse)
	{
		if (IsFromCache)
		{
			// Keeps every record whose "1017" value is not 122, 124, 125 or 126. For example,
			// records tagged "6" or "84" stay. When not from cache, the empty list from
			// initialisation is passed on.
			CachedAccountAndLimits = parsedResponse
			.Where(x => !("122".Equals(x["1017"])
				|| "124".Equals(x["1017"])
				|| "125".Equals(x["1017"])
				|| "126".Equals(x["1017"])
				))
			.ToList();
		}
	}

	private void ProcessBackNavigation()
	{
		Navigation.PopAsync();
	}

	protected override void OnAppearing()
	{
		base.OnAppearing();
		if (!_isInitialised)
			_isInitialised = true;
        AppUtility.DrarariaUtilityImpl?.HideLoader();
    }
	#endregion

	#region Populate Category List       

	private void PopulateList(IList<BFDictionary<string, string>> parsedResponse = null)
	{
		// A null response leaves the list and all lookup fields untouched.
		if (parsedResponse != null)
		{
			// Each group is assigned only when present, so a missing group keeps its earlier
			// value, which is null on first load. For "122" and "6" only the first match is kept.
			if (parsedResponse.Any(x => x["1017"].Equals("124")))
				billerDB = parsedResponse.Where(x => x["1017"].Equals("124")).ToList();

			if (parsedResponse.Any(x => x["1017"].Equals("122")))
				billerCategoryDB = parsedResponse.First(x => x["1017"].Equals("122"));

			if (parsedResponse.Any(x => x["1017"].Equals("6")))
				dailyLimitDB = parsedResponse.First(x => x["1017"].Equals("6"));

			if (parsedResponse.Any(x => x["1017"].Equals("84")))
				serviceLimitDB = parsedResponse.Where(x => x["1017"].Equals("84")).ToList();

			vm.WalletList = parsedResponse;
            PopulateWalletList();
			BindingContext = vm;
		}
	}

	private void PopulateWalletList()
	{
		var walletItems = new List<WalletListModal>();
		var cultureCode = AppUtility.DEVICE_CULTURE.TwoLetterISOLanguageName;
		// Builds one list item per record whose "1017" is "124".
		if (vm.WalletList.Any(x => x["1017"].Equals("124")))
		{
            foreach (var itm in vm.WalletList.Where(x => x["1017"].Equals("124")).ToList())
            {
				var item = new WalletListModal
				{
					MerchantId = Convert.ToInt32(itm["1126"]),
					MerchantName = Convert.ToString(itm["1125"]),
					MerchantCategory = Convert.ToString(itm["1578"]),
					MerchantCode = Convert.ToString(itm["1579"]),
					MerchantPrefix = Convert.ToString(itm["1877"]),
					ValidationType = Convert.ToString(itm["1881"]),
					MerchantImage = Utility.GetMerchantImageContent(Convert.ToString(itm["2005"])),
					IsInvoiceWithAmountCurrency = (!string.IsNullOrEmpty(itm["1881"]) && Convert.ToByte(itm["1881"]) == 5)
					? true : false,
					Status = Convert.ToString(itm["1105"])
				};

				// Khmer and Chinese use their own name and field columns, and any other culture
				// uses the English ones. An empty localized value then falls back to the English
				// column below.
				switch (cultureCode)
				{
					case "en":
						item.MerchantNameDisplay = itm["1125"];
						item.MerchantFieldName = itm["2059"];
						break;
					case "km":
						item.MerchantNameDisplay = itm["2046"];
						item.MerchantFieldName = itm["2060"];
						break;
					case "zh":
						item.MerchantNameDisplay = itm["2047"];
						item.MerchantFieldName = itm["2061"];
						break;
					default:
						item.MerchantNameDisplay = itm["1125"];
						item.MerchantFieldName = itm["2059"];
						break;
				}
				// check if item.MerchantNameDisplay is empty
				if (string.IsNullOrEmpty(item.MerchantNameDisplay))
				{
					item.MerchantNameDisplay = itm["1125"];
				}

				// check if item.MerchantFieldName is empty
				if (string.IsNullOrEmpty(item.MerchantFieldName))
				{
					item.MerchantFieldName = itm["2059"];
				}

				walletItems.Add(item);
			};
		}
        // Assigned even when no "124" records exist, which clears the list to empty.
        vm.WalletListDataSource = walletItems;
	}
	#endregion

	void OnItemTapped(object sender, EventArgs e)
	{
		// Goes on only when EventDebouncer.ShouldBounce returns true for this grid's Id, so the
		// check is kept per row.
		if (!EventDebouncer.ShouldBounce(((Grid)sender).Id.ToString()))
		{
			return;
		}

		if (sender is Grid)
		{
			// The tapped merchant is read from the binding context of the grid's first column
			// definition.
			WalletListModal selectedBiller = ((Grid)sender).ColumnDefinitions[0].BindingContext as WalletListModal;
			ExecuteBillerTap(selectedBiller);
		}

	}

	private void ExecuteBillerTap(WalletListModal selectedBiller)
	{
		var param = new BFDictionary<string, string>
		{
			["WalletProvider"] = selectedBiller.MerchantName,
			["PrefixData"] = selectedBiller.MerchantPrefix,
			["WalletBeneficiaryName"] = selectedBiller.BanificiaryName,
			["MerchantCategory"] = selectedBiller.MerchantCategory,
			["MerchantCode"] = selectedBiller.MerchantCode,
			["MerchantId"] = selectedBiller.MerchantId.ToString(),
			["MerchantNameDisplay"] = selectedBiller.MerchantNameDisplay,
			["MerchantFieldName"] = selectedBiller.MerchantFieldName,
			["MerchantName"] = selectedBiller.MerchantName,
			["MerchantPrefix"] = selectedBiller.MerchantPrefix,
			["ValidationType"] = selectedBiller.ValidationType
		};


		// The receiving page reads these numeric keys. Key "51" carries the cache flag, as it does
		// on the way into this page. The service and daily limits may be null if the response had
		// no "84" or "6" records.
		var param1 = new Dictionary<string, object>()
		{
			{ "110", param},
			{ "111", selectedBiller.IsInvoiceWithAmountCurrency },
			{ "112", selectedBiller.MerchantImage },
			{ "113", serviceLimitDB },
			{ "51", IsFromCache},
			{ "114", dailyLimitDB},
			{ "115", CachedAccountAndLimits}
		};
		
		AppUtility.DrarariaUtilityImpl.NavigateToAsync("WalletNumber", param1);
	}
}
