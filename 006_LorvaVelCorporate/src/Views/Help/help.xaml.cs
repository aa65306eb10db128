/*
 * Code-behind for a help page that shows bank contact details, localized working days and hours,
 * and a rotating carousel of promotional banners read from the local database. On the first load,
 * ApplyQueryAttributes takes a help dictionary passed under query key "5" and builds the UI;
 * OnNavigatedTo then sets the view model's IsLoadedFirstTime so later navigations skip that setup.
 * Tapping an FAQ item calls the help web service and navigates to the "FAQ" route with the
 * response. Other items either open a call popup formatted from helpDB["1989"] or launch WhatsApp
 * with helpDB["2001"]. A one-second timer, started in OnAppearing and stopped in OnDisappearing,
 * moves the carousel to the next banner not yet shown.
 */
using System;
using System.Buffers.Text;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Timers;
using LorvaVel.Corporate.Common;
using LorvaVel.Shared;
using LorvaVel.Shared.Data;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;
using LorvaVel.Corporate.ViewModel.Help;
using Microsoft.Maui.Controls.Internals;

using LorvaVel.Corporate.Common;
using CommunityToolkit.Maui.Core.Extensions; using CommunityToolkit.Maui.Converters;
using LorvaVel.Corporate.Views.UserControls;
using System.Web;
using LorvaVel.Shared.Resources;
using System.Linq;
using System.IO;

using Microsoft.Maui;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;
using LorvaVel.Corporate.ViewModel;
using System.Reflection.Metadata;

namespace LorvaVel.Corporate.Views.Help;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class Help : ContentPage, IQueryAttributable
{
    /// <summary>
    /// Created once by StartTimer on the first appearance, then stopped and restarted as the page
    /// hides and shows again.
    /// </summary>
    internal System.Timers.Timer timer = null;
    VMHelp vm;
    /// <summary>
    /// Replaced in ApplyQueryAttributes by the query value under key "5" when that value is a
    /// BFDictionary; the call and chat handlers read it.
    /// </summary>
    LorvaVel.Shared.BFDictionary<string, string> helpDB = new LorvaVel.Shared.BFDictionary<string, string>();
    /// <summary>
    /// NativeMBGetHelpFAQResult reads this field, not its own parameter, to decide whether to
    /// navigate, so it must be set before GetHelpData runs.
    /// </summary>
    string mode = string.Empty;
    string callfrom = string.Empty;
    /// <summary>
    /// Countdown in timer ticks. Starting at 10, it reaches 0 after ten ticks, and the eleventh
    /// tick resets it and advances the carousel, so the banner changes every 11 seconds.
    /// </summary>
    private int _timerRefreshTime = 10; // Total seconds set to 10
    private IList<string> Banners = new List<string>() { "cabAdOne.png", "cabAdTwo", "cabAdThree" };
    private IList<HomeBannerAds> banners = new List<HomeBannerAds>();
    /// <summary>
    /// Starts empty. CreateCollectionOfBannersFromLocalDb points it at
    /// vm.ItemCollectionOfPromotions, so the timer rotates the same items the carousel binds to.
    /// </summary>
    private ObservableCollection<BannerModel> promotionalBannerCollection = new();
    /// <summary>
    /// Hands the page to the view model through ContentPage before binding, so the view model can
    /// reach the page.
    /// </summary>
    public Help(VMHelp _vm)
    {
        InitializeComponent();
        vm = _vm;
        vm.RemoveSafeAreaInset(this);
        vm.ContentPage = this;
        this.BindingContext = vm;
    }
    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        // IsLoadedFirstTime is set only in OnNavigatedTo, so this block runs before the first
        // navigation completes. Later visits keep the first helpDB and do not subscribe the popup
        // handlers or load banners again.
        if (!vm.IsLoadedFirstTime)
        {
            if (query != null && query.ContainsKey("5") && query["5"] is BFDictionary<string, string>)
            {
                helpDB = query["5"] as BFDictionary<string, string>;
            }
            InitializeUIElement();
        }
        // Runs on every query application, not only the first, so the status bar colour is
        // reapplied each time the page is reached.
        RestoreOriginalStatusBarColor();
    }
    protected override void OnNavigatedTo(NavigatedToEventArgs args)
    {
        base.OnNavigatedTo(args);
        if (!vm.IsLoadedFirstTime)
        {
            vm.IsLoadedFirstTime = true;
            AppUtility.BankflexUtilityImpl.HideLoader();
        }
    }

    void RestoreOriginalStatusBarColor()
    {
        try
        {
            // A missing "Colors" dictionary, a missing "lipstick" key or a value that is not a
            // Color is swallowed, and the status bar keeps its current colour.
            statusBar.StatusBarColor = (Color)AppUtility.MergedDictionaries["Colors"]["lipstick"];
        }
        catch
        {

        }
    }

    public void InitializeUIElement()
    {
        CallAlert.PopupLeftButtonText = BankFlexResx.btnCancel;
        CallAlert.PopupRightButtonText = BankFlexResx.label_call;
        // The handlers are added with +=, and the first-load guard in ApplyQueryAttributes keeps
        // them from being added twice.
        CallAlert.LeftButtonEvent += LeftButtonClicked;
        CallAlert.RightButtonEvent += RightButtonClicked;

        blurbackground.IsVisible = false;
        foreach (var image in Banners)
        {
           banners.Add(new HomeBannerAds
           {
               BannerImage = ImageSource.FromFile(image),
               BannerShownStatus = false
           });
        }

        string bankWorkingDay = AppUtility.BankWorkingDay;
        string bankWorkingHour = AppUtility.BankWorkingHour;
        // BankWorkingDay holds "language=text" entries separated by semicolons. For example, with
        // "en=Mon to Fri;fr=Lun au Ven" and device language "fr", the view model gets "Lun au
        // Ven". If no entry matches, the view model value is left unchanged.
        foreach (var wd in bankWorkingDay.Split(";"))
        {
            if (wd.Split("=")[0].Equals(AppUtility.DEVICE_CULTURE.TwoLetterISOLanguageName))
            {
                vm.BankWorkingDay = wd.Split("=")[1];
            }
        }

        foreach (var wh in bankWorkingHour.Split(";"))
        {
            if (wh.Split("=")[0].Equals(AppUtility.DEVICE_CULTURE.TwoLetterISOLanguageName))
            {
                vm.BankWorkingHour = wh.Split("=")[1];
            }
        }
        
        vm.BankContactDetailPhone = AppUtility.BankContactDetailPhone;
        vm.BankContactEmail = $"{BankFlexResx.lbl_emailcolon}{AppUtility.BankContactEmail}";

       
        // Cleared before the banners are loaded so that the collection holds only the banners from
        // this load.
        vm.ItemCollectionOfPromotions.Clear();

        ShowPromotionalBanners();
    }
    protected override void OnAppearing()
    {
        base.OnAppearing();
        
		//Start Timer
		StartTimer();
	}
    private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        var listitem = sender as ListItem;
        var curritemID = listitem.Id;

        // The handler continues only when EventDebouncer.ShouldBounce returns true for this item's
        // Id, so taps it rejects are dropped.
        if (!EventDebouncer.ShouldBounce(curritemID.ToString())) return;

        mode = "FAQ";
        MainThread.BeginInvokeOnMainThread(() =>
        {
            GetHelpData(mode);
        });
    }

   

    /// <summary>
    /// Shows the loader, then sends a single-entry request list holding "1017"="62" and
    /// "1284"=mode. It awaits the service and passes the raw response to NativeMBGetHelpFAQResult.
    /// </summary>
    private async void GetHelpData(string mode = "FAQ")
    {
        MainThread.BeginInvokeOnMainThread(() =>
        {
            AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
        });

        ObservableCollection<Dictionary<string, string>> requestPram = new();
        Dictionary<string, string> temp = new();
        temp.Add("1017", "62");
        temp.Add("1284", mode);
        requestPram.Add(temp);

        NativeMBGetHelpFAQResult(await AppUtility.WebServiceManager.NativeMBGetHelpFAQAsync(requestPram));

    }

    /// <summary>
    /// Hides the loader before checking the response, so the loader goes away on failure too. It
    /// navigates to "FAQ" only when Utility.CheckForException returns true and mode is "FAQ",
    /// passing the whole response list under key "2".
    /// </summary>
    public void NativeMBGetHelpFAQResult(IList<BFDictionary<string, string>> rList)
    {
        var parsedResponse = rList;
        MainThread.BeginInvokeOnMainThread(() => {
            AppUtility.BankflexUtilityImpl?.HideLoader();
        });
        
        if (Utility.CheckForException(parsedResponse, this))
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                if (mode == "FAQ")
                {
                    Dictionary<string, object> navParams = new()
                        {
                                { "2", parsedResponse }
                        };

                    AppUtility.BankflexUtilityImpl.NavigateToAsync("FAQ", navParams);
                }
            });
        }

    }

    private void NotImplementedTapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        var listitem = sender as ListItem;
        var curritemID = listitem.Id;

        if (!EventDebouncer.ShouldBounce(curritemID.ToString())) return;
        
        // Picks a random colour from Utility.colors, excluding the item's current background.
        // Next's upper bound is exclusive: with 5 colours and one excluded, the filtered array has
        // 4 entries and the index falls in 0 to 2.
        Utility.rnd = Utility.rnd ?? new Random();
        Utility.actualColor = listitem.BackgroundColor;
        Utility.randomColor = Utility.colors.Where(c => c != Utility.actualColor)
        .ToArray()[Utility.rnd.Next(0, Utility.colors.Length - 2)];
        string classId = listitem.ClassId;
        // ClassId chooses the action; any value other than "Help247" or "HelpChat" does nothing
        // beyond the colour pick above.
        switch (classId)
        {
            case "Help247":
                CallHelp247();
                break;

            case "HelpChat":
                Utility.LaunchWhatsapp(helpDB["2001"]);
                break;

            default:
                break;
        }
    }

    private async Task CallHelp247()
    {
        MainThread.BeginInvokeOnMainThread(async () =>
        {
            try
            {
                // Groups the number as 4, 2, 3 and 3 characters, so "123456789012" becomes "1234
                // 56 789 012". A value shorter than 12 characters makes Substring throw, and the
                // catch shows the raw value instead.
                CallAlert.PopupHeaderText = Convert.ToString(helpDB["1989"]).Substring(0, 4) + " " + Convert.ToString(helpDB["1989"]).Substring(4, 2) + " " + Convert.ToString(helpDB["1989"]).Substring(6, 3) + " " + Convert.ToString(helpDB["1989"]).Substring(9, 3);
            }
            catch
            {
                CallAlert.PopupHeaderText = helpDB["1989"];
            }
            // The screenshot bytes become the popup's background, and BlurImage blurs them behind
            // the alert.
            byte[] bytes = await AppUtility.AppImpl?.CaptureScreenAsync(true);
            CallAlert.BGColor = (Color)AppUtility.MergedDictionaries["Colors"]["black-with-opacity"];
            CallAlert.ImgBAr = bytes;
            CallAlert.BlurImage = true;
            CallAlert.IsVisible = true;
        });
    }

    /// <summary>
    /// Cancel hides the popup and resets the navigation colours. Of the two outline assignments the
    /// later one wins, so the outline ends as "#7f7f7f".
    /// </summary>
    private void LeftButtonClicked(Object sender, EventArgs e)
    {
        CallAlert.IsVisible = false;
        vm.NavigationBackgroundColor = "#0A3B7D";
        vm.NavigationCircleBackgroundColor = "white";
        vm.NavigationCircleOutlineColor = "white";
        vm.NavigationCircleOutlineColor = "#7f7f7f";
    }

    /// <summary>
    /// Hides the popup and sets the same navigation colours as the cancel path, except for a white
    /// navigation background.
    /// </summary>
    private async void RightButtonClicked(Object sender, EventArgs e)
    {
        CallAlert.IsVisible = false;
        vm.NavigationBackgroundColor = "white";
        vm.NavigationCircleBackgroundColor = "white";
        vm.NavigationCircleOutlineColor = "white";
        vm.NavigationCircleOutlineColor = "#7f7f7f";
    }
   
    private async void blurbackground_Tapped(object sender, EventArgs e)
    {
        var sl = sender as StackLayout;
        var slID = sl.Id;

        if (!EventDebouncer.ShouldBounce(slID.ToString())) return;
        // Debounced by the layout's Id like the list taps; each accepted tap flips the popup
        // between shown and hidden.
        CallAlert.IsVisible = !CallAlert.IsVisible;
        vm.NavigationBackgroundColor = "white";
        vm.NavigationCircleBackgroundColor = "white";
        vm.NavigationCircleOutlineColor = "white";
        vm.NavigationCircleOutlineColor = "#7f7f7f";
    }

    private void ShowPromotionalBanners()
    {
        var pbList = GetAllPromotionalBannersFromLocalDb();
        // An empty or null list leaves vm.ItemCollectionOfPromotions cleared and
        // promotionalBannerCollection unchanged.
        if (pbList != null && pbList.Any())
        {
            CreateCollectionOfBannersFromLocalDb(pbList);
        }
    }

    private IList<PromotionalBanner> GetAllPromotionalBannersFromLocalDb()
    {
        // Result blocks the calling thread until the database task finishes.
        return AppUtility.GetDatabaseAsync().Result.GetAllPromotionalBanners();
    }

    private void StartTimer()
    {
        if (timer == null)
        {
            // Setting Enabled to true already starts the timer, and the later Start call keeps it
            // running. Elapsed is raised off the UI thread, which is why Timer_Elapsed dispatches
            // to the main thread.
            timer = new System.Timers.Timer();
            timer.Interval = 1000;
            timer.Enabled = true;
            timer.Elapsed += Timer_Elapsed;
            timer.Start();
        }
        else if (!timer.Enabled)
        {
            // On later appearances the existing timer is restarted rather than a new one created,
            // so Elapsed keeps a single subscription.
            timer.Start();
        }
    }
    private void Timer_Elapsed(Object sender, ElapsedEventArgs e)
    {
        // All countdown and carousel changes run on the main thread, because the timer raises
        // Elapsed elsewhere and AdCarousel is a UI element.
        MainThread.BeginInvokeOnMainThread(() =>
        {
            if (_timerRefreshTime > 0)
            {
                _timerRefreshTime--;
            }
            else
            {
                _timerRefreshTime = 10;
                // Once every banner in promotionalBannerCollection has BannerShownStatus true, all
                // are reset to false so the cycle starts over; with an empty list Any returns false
                // and the reset loop does nothing.
                if (promotionalBannerCollection.Any(x => !x.BannerShownStatus)is false)
                {
                    foreach (var bann in promotionalBannerCollection)
                    {
                        bann.BannerShownStatus = false;
                    }
                }
                // Moves the carousel to the first promotional banner not yet shown and marks it,
                // so each tick shows the next one. When every promotional banner is marked,
                // the reset above clears them on the next move, so the rotation starts again.
                foreach (var pban in promotionalBannerCollection)
                {
                    if (pban.BannerShownStatus is false)
                    {
                        // ScrollTo animates to the banner's index, and Position is set to the same
                        // index so the carousel's current item matches.
                        AdCarousel.ScrollTo(promotionalBannerCollection.IndexOf(pban));
                        AdCarousel.Position = promotionalBannerCollection.IndexOf(pban);
                        pban.BannerShownStatus = true;
                        break;
                    }
                }
            }
        });
    }

    protected override void OnDisappearing()
    {
        base.OnDisappearing();
        
        // Stop the Timer
        StopTimer();
    }

    private void StopTimer()
    {
        if (timer.Enabled)
        {
            timer.Stop();
        }
    }

    /// <summary>
    /// Only banners with a non-empty ImageSourceString are kept. Convert.FromBase64String throws on
    /// text that is not valid base64. The stream factory opens a new MemoryStream over the same
    /// bytes each time the image is loaded.
    /// </summary>
    private void CreateCollectionOfBannersFromLocalDb(IList<PromotionalBanner> pbList)
    {
        foreach (var prom in pbList.Where(x => !string.IsNullOrEmpty(x.ImageSourceString)).ToList())
        {
            var effectiveFrom = prom.EffectiveFrom;
            var expiryOn = prom.ExpiredOn;

            ImageSource? img = null;
            if (!string.IsNullOrEmpty(prom.ImageSourceString))
            {
                var imageAsBytes = Convert.FromBase64String(prom.ImageSourceString);
                if (imageAsBytes != null)
                {
                    img = ImageSource.FromStream(() => new MemoryStream(imageAsBytes));
                }
            }

            BannerModel pbModel = new BannerModel();
            pbModel.imageSource = img;
            pbModel.FrameID = prom.FrameID;
            pbModel.ID = prom.ID;
            pbModel.BannerName = prom.BannerName;
            pbModel.ExpiredOn = expiryOn;
            pbModel.EffectiveFrom = effectiveFrom;
            pbModel.BannerDetailImage = !string.IsNullOrEmpty(prom.ImageSourceString) ? prom.ImageSourceString : string.Empty;
            pbModel.BannerDetailsButtonText = !string.IsNullOrEmpty(prom.BannerDetailsButtonText) ? prom.BannerDetailsButtonText : string.Empty;
            pbModel.BannerDetailsButtonUrl = !string.IsNullOrEmpty(prom.BannerDetailsButtonUrl) ? prom.BannerDetailsButtonUrl : string.Empty;
            pbModel.BannerDetailsHeaderText = !string.IsNullOrEmpty(prom.BannerDetailsHeaderText) ? prom.BannerDetailsHeaderText : string.Empty;
            pbModel.BannerDetailsHeaderTextStyle = pbModel.BannerName.Length > 25 ? Application.Current.Resources[prom.BannerDetailsHeaderTextStyle] as Style
                                                                     : Application.Current.Resources[prom.BannerDetailsHeaderTextStyle] as Style;
            pbModel.BannerDetailsText = !string.IsNullOrEmpty(prom.BannerDetailsText) ? prom.BannerDetailsText : string.Empty;
            // Convert.ToInt32 throws if ID is not numeric text.
            pbModel.order = Convert.ToInt32(prom.ID);
            vm.ItemCollectionOfPromotions.Add(pbModel);
        }

        promotionalBannerCollection = vm.ItemCollectionOfPromotions;
        SetBannerHeight();

    }

    private void SetBannerHeight()
    {
        // Sizes the banner area at 250 units per banner; three banners give a height of 750.
        vm.BannerHeight = vm.ItemCollectionOfPromotions.Count() * 250;
        vm.PromotionalBannerToDownload = AppUtility.PromotionalBannerToDownload;
  
    }
}
