/*
 * Code-behind for a page that lists promotional banners read from the local SQLite store. The
 * injected view model is the binding context and holds the banner collection, banner height and a
 * first-load flag. On the first query application, before OnNavigatedTo sets that flag, stored
 * banner records are turned into BannerModel items. If no records exist, an alert is shown and its
 * callback pops the page. Tapping a list row or a banner frame passes the chosen BannerModel to
 * PromotionDetails under the key "122".
 */
using LorvaVel.Corporate.ViewModel;
using LorvaVel.Corporate.ViewModel.Promotions;
using CommunityToolkit.Maui.Core;
using System.Collections.ObjectModel;
using LorvaVel.Corporate;
using LorvaVel.Corporate.Common;
using LorvaVel.Shared;
using LorvaVel.Shared.Data;
using LorvaVel.Shared.Models;
using System.Data.Common;
using LorvaVel.Shared.Resources;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Devices;
using CommunityToolkit.Maui.Behaviors;
using System.Collections.Generic;
namespace LorvaVel.Corporate.Views.Promotions;


[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class Promotion : ContentPage, IQueryAttributable
{
	#region Private members

	/// <summary>
	/// Injected view model: it also receives this page's reference, and its IsLoadedFirstTime flag
	/// decides whether banners get built.
	/// </summary>
	VmPromotion vm;
	IList<BFDictionary<string, string>> pb = new List<BFDictionary<string, string>>();
	IList<BFDictionary<string, string>> pbd = new List<BFDictionary<string, string>>();
    private ObservableCollection<BannerModel> promotionalBannerCollection = new ObservableCollection<BannerModel>();
	private DateTime dtCurrentDate;
	/// <summary>
	/// Replaced only when the query carries key "2" holding this list type; otherwise it stays the
	/// empty collection.
	/// </summary>
	IList<BFDictionary<string, string>> parsedResponse = new ObservableCollection<BFDictionary<string, string>>();
    #endregion

    #region Construtor
    public Promotion(VmPromotion _vm)
	{
		InitializeComponent();
		vm = _vm;
		vm.RemoveSafeAreaInset(this);
		vm.ContentPage = this;
		BindingContext = vm;
	}
	#endregion

	#region public mehtod
	/// <summary>
	/// Banners are built only while IsLoadedFirstTime is false, which OnNavigatedTo changes, but
	/// the status bar colour is reset on every call.
	/// </summary>
	public void ApplyQueryAttributes(IDictionary<string, object> query)
	{
		if (!vm.IsLoadedFirstTime)
		{
			if (null != query && query.ContainsKey("2") && query["2"] is IList<BFDictionary<string, string>>)
			{
				parsedResponse = query["2"] as IList<BFDictionary<string, string>>;
			}
			InitializeUIElement();
		}
        RestoreOriginalStatusBarColor();
    }

	/// <summary>
	/// Setting the flag here keeps later query applications from rebuilding the banners, and the
	/// loader is hidden only on this first visit.
	/// </summary>
	protected override void OnNavigatedTo(NavigatedToEventArgs args)
	{
		base.OnNavigatedTo(args);

		if (!vm.IsLoadedFirstTime)
		{
			vm.IsLoadedFirstTime = true;
			AppUtility.DrarariaUtilityImpl.HideLoader();
		}
  }
    #endregion
    #region private methods

	private void RestoreOriginalStatusBarColor()
	{
		try
		{
			// Any failure is swallowed, such as a missing "Colors" dictionary, a missing
			// "lipstick" key or a failed cast, and the status bar keeps its current colour.
			statusBar.StatusBarColor = (Color)AppUtility.MergedDictionaries["Colors"]["lipstick"];
		}
		catch
		{
		}
	}
	/// <summary>
	/// To initalize the UI elemets
	/// </summary>
	public void InitializeUIElement()
	{
		ShowPromotionalBanners();
	}
	/// <summary>
	/// To display promotional banners from database
	/// </summary>
    private void ShowPromotionalBanners()
    {
		AppUtility.DrarariaUtilityImpl?.HideLoader();
        var holderList = GetAllPromotionalBannersFromLocalDb();

		
		// A null or empty result shows the not-available alert instead of an empty list.
		if (holderList is not null && holderList.Count > 0)
        {
            CreateCollectionOfBannersFromLocalDb(holderList);
        }
        else
        {
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                await AppUtility.DrarariaUtilityImpl.ShowDrarariaAlert(AppInfo.Name, DraraRiaResx.label_promotional_not_available_at_the_moment, DraraRiaResx.btnCapitalOK, new Request(), NoPromotionsAlertCallback, true, true, null);
            });
        }
    }

	/// <summary>
	/// The Request argument is ignored; dismissing the alert just pops this page off the navigation
	/// stack.
	/// </summary>
	private void NoPromotionsAlertCallback(Request r)
	{
        MainThread.BeginInvokeOnMainThread(async () =>
        {
           await Navigation.PopAsync();

        });
    }
    /// <summary>
    /// To retrive the banners from sqlite
    /// </summary>
    /// <returns></returns>
    private IList<PromotionalBanner> GetAllPromotionalBannersFromLocalDb()
	{
        IList<PromotionalBanner> holderList = null;
        // Waits synchronously on the database task, so the caller blocks until the store is open.
        var result = AppUtility.GetDatabaseAsync("GetAllPromotionalBannersFromLocalDb").Result;
        holderList = result.GetAllPromotionalBanners(); 
        return holderList;
	}
    /// <summary>
    /// To create a collection of banners from local database
    /// </summary>
    /// <param name="pbList">Banner list from local database</param>
    private void CreateCollectionOfBannersFromLocalDb(IList<PromotionalBanner> pbList)
    {

        foreach (var pb in pbList)
        {
            var effectiveFromDate = pb.EffectiveFrom;
            var expiredOnDate = pb.ExpiredOn;
            {
                // Convert.FromBase64String throws on null or invalid Base64, and nothing here
                // catches it, so the loop stops and earlier banners stay added.
                var bytes = Convert.FromBase64String(pb.ImageSourceString);
                BannerModel objBanner = new();
				if (bytes != null)
				{
					// The factory wraps the same byte array in a new MemoryStream on each call, so
					// the image can be loaded more than once.
					objBanner.imageSource = ImageSource.FromStream(() =>
					{
						return new MemoryStream(bytes);
					});
				}
                objBanner.FrameID = pb.FrameID;
                objBanner.ID = pb.ID;
                objBanner.BannerName = pb.BannerName;
                objBanner.ExpiredOn = expiredOnDate;
                objBanner.EffectiveFrom = effectiveFromDate;
                // Null text fields become empty strings so bindings never receive null.
                objBanner.BannerDetailImage = !string.IsNullOrEmpty(pb.BannerDetailImage) ? pb.BannerDetailImage : string.Empty;
                objBanner.BannerDetailsButtonText = !string.IsNullOrEmpty(pb.BannerDetailsButtonText) ? pb.BannerDetailsButtonText : string.Empty;
                objBanner.BannerDetailsButtonUrl = !string.IsNullOrEmpty(pb.BannerDetailsButtonUrl) ? pb.BannerDetailsButtonUrl : string.Empty;
                objBanner.BannerDetailsHeaderText = !string.IsNullOrEmpty(pb.BannerDetailsHeaderText) ? pb.BannerDetailsHeaderText : string.Empty;
                if (objBanner.BannerName.Length > 25)
                {
                    // The style is fetched by the resource key stored in the record; `as Style`
                    // yields null if that resource is not a Style.
                    objBanner.BannerDetailsHeaderTextStyle = Application.Current.Resources[pb.BannerDetailsHeaderTextStyle] as Style;
                }
                else
                {
                    objBanner.BannerDetailsHeaderTextStyle = Application.Current.Resources[pb.BannerDetailsHeaderTextStyle] as Style;
                }
                objBanner.BannerDetailsText = !string.IsNullOrEmpty(pb.BannerDetailsText) ? pb.BannerDetailsText : string.Empty;
                // Order mirrors the record ID as an int; for example, ID 7 gives order 7.
                objBanner.order = Convert.ToInt32(pb.ID);
                // Items are appended to the view model's collection without clearing it first.
                vm.ItemCollectionOfPromotions.Add(objBanner);
            }
        }
        // The field now refers to the same collection instance as the view model.
        promotionalBannerCollection = vm.ItemCollectionOfPromotions;

        SetBannerHeight();
    }
    #endregion

    #region protected methods

    protected override void OnAppearing()
	{
		base.OnAppearing();
	}
	#endregion

	#region private methods
	private void SetBannerHeight()
	{
		// Each banner takes 250 units, so three banners give a height of 750.
		vm.BannerHeight = vm.ItemCollectionOfPromotions.Count() * 250;
        vm.PromotionalBannerToDownload = AppUtility.PromotionalBannerToDownload;
    }

	/// <summary>
	/// The debouncer is keyed by the ListView's Id; when ShouldBounce returns false, the selection
	/// is cleared and nothing opens.
	/// </summary>
	private async void promotionCollectin_SelectionChanged(object sender, SelectedItemChangedEventArgs e)
    {
        if (!EventDebouncer.ShouldBounce(((ListView)sender).Id.ToString()))
        {
            promotionCollectin.SelectedItem = null;
            return;
        }
		// `as` gives null when the selected item is not a BannerModel.
		var banner = e.SelectedItem as BannerModel;
		
		Dictionary<string, object> parameters = new Dictionary<string, object>
		{
			["122"] = banner
		};
        AppUtility.DrarariaUtilityImpl?.NavigateToAsync("PromotionDetails", parameters);
		// Clearing the selection lets the same row be tapped again.
		promotionCollectin.SelectedItem = null;
	}

	private async void TapGestureRecognizer_Tapped(object sender, EventArgs e)
	{
        if (!EventDebouncer.ShouldBounce(((Frame)sender).Id.ToString()))
        {
            promotionCollectin.SelectedItem = null;
            return;
        }
		if(sender is Frame f)
		{
			BannerModel banner = new();
			 // Matches the frame's ClassId against FrameID; SingleOrDefault returns null when no
			 // banner matches and throws if more than one does.
			 banner = vm.ItemCollectionOfPromotions.Where(x => x.FrameID.Equals(f.ClassId)).SingleOrDefault();
			Dictionary<string, object> parameters = new Dictionary<string, object>
			{
				["122"] = banner
			};
            AppUtility.DrarariaUtilityImpl?.NavigateToAsync("PromotionDetails", parameters);
			promotionCollectin.SelectedItem = null;
		}
    }
    #endregion
}
