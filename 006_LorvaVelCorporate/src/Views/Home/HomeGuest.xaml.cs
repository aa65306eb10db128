/*
 * Guest home page code-behind that turns taps on menu tiles, promotion banners and help items into
 * service requests or navigation. Nearly every handler first asks EventDebouncer whether the
 * tapped element's Id may act, and returns early if not. Service methods show the loader, await a
 * WebServiceManager call and pass the returned rows straight to a matching result method. The
 * result method checks the rows and then navigates or opens a screen through BankflexUtilityImpl.
 * Banner building fills vm.ItemCollectionOfPromotions from the pb and pbd rows, and the selection
 * handlers read from that collection and reset promotionCollectin.SelectedItem afterwards.
 */
using LorvaVel.Corporate.Common;
using static LorvaVel.Corporate.Common.Utility;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.ViewModel.Home;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;
using System.Collections.ObjectModel;
using LorvaVel.Shared.Controls;
using System.Globalization;
using Plugin.Maui.Biometric;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace LorvaVel.Corporate.Views.Home;

public partial class HomeGuest : ContentPage, IQueryAttributable
{
	#region TapGestureRecognizerEvents
    private async void PromotionTapGestureRecognizer_Tapped(object? sender, EventArgs e)
    {
        // The tap goes ahead only when ShouldBounce returns true for this Frame's Id. The direct
        // cast throws InvalidCastException if the sender is not a Frame.
        if (!EventDebouncer.ShouldBounce(((Frame)sender).Id.ToString()))
            return;
        AppUtility.BankflexUtilityImpl?.NavigateToAsync("Promotion");
    }

    private void ActivateTapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        if (!EventDebouncer.ShouldBounce(((Frame)sender).Id.ToString()))
            return;
        AppUtility.BankflexUtilityImpl?.PushOpenSetupGuide();
    }

    private void HelpTapGestureRecognizer_Tapped(object? sender, EventArgs e)
    {
        if (!EventDebouncer.ShouldBounce(((Frame)sender).Id.ToString()))
            return;
        // Goes through the same helpline request as the FHelp and GHELP tiles, so all three reach
        // the Help page by one path.
        GetHelplineNumber();
    }

    private void Promo1TapGestureRecognizer_Tapped(object? sender, EventArgs e)
    {
        // Unlike the other tap handlers, this one casts the sender to Image, so it must be
        // attached to an Image element.
        if (!EventDebouncer.ShouldBounce(((Image)sender).Id.ToString()))
            return;
        AppUtility.BankflexUtilityImpl?.NavigateToAsync("PromotionDetails");
    }

    #endregion

    #region  "-- Service Call Methods --"

    /// <summary>
    /// Being async void, callers cannot await this method. It ends in
    /// NativeMBGetHelplineNumbersResult, which hides the loader shown here.
    /// </summary>
    public async void GetHelplineNumber()
    {
        AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
        // A single request row in which key 1017 is set to "62" and key 1284 is set to "HELPLINE".
        ObservableCollection<Dictionary<string, string>> requestParams = new ObservableCollection<Dictionary<string, string>>() {
                new Dictionary<string, string>
                {
                    {"1017", "62"},
                    {"1284", "HELPLINE"}
                }
            };

        NativeMBGetHelplineNumbersResult(await AppUtility.WebServiceManager.NativeMBGetHelplineNumbersAsync(requestParams));
    }

    public async void NativeMBGetHelplineNumbersResult(IList<BFDictionary<string, string>> rList)
    {
        IList<BFDictionary<string, string>> parsedResponse = rList;

        // The loader is hidden before the result is checked, so it also goes away when
        // CheckForException reports an error.
        AppUtility.BankflexUtilityImpl?.HideLoader();

        // The method continues only when CheckForException returns true for these rows. The page
        // is passed in as well.
        if (Utility.CheckForException(parsedResponse, this))
        {
            BFDictionary<string, string> HelpLineDataBundle = new BFDictionary<string, string>();
            if (parsedResponse.Any(x => x["1017"].Equals("136")))
            {
                // If several rows have key 1017 equal to "136", only the first one is forwarded to
                // the Help page.
                HelpLineDataBundle = parsedResponse.Where(x => x["1017"].Equals("136")).First();

                // The help page reads the selected row under key "5".
                Dictionary<string, object> helpBundle = new Dictionary<string, object>(){
                    { "5", HelpLineDataBundle }
                };
                AppUtility.BankflexUtilityImpl?.NavigateToAsync("Help", helpBundle);
            }
        }
    }

    #endregion


    private async void MoreIconTapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        var frame = sender as Frame;
        // Uses `as` instead of a cast, so a sender that is not a Frame makes frame null, and the
        // Id access then throws NullReferenceException.
        if (!EventDebouncer.ShouldBounce(frame.Id.ToString()))
            return;

        // The frame's ClassId names the tile, and vm decides whether that tile may act at all.
        if (vm.IsMenuFunctional(frame.ClassId))
        {
            rnd = new Random();
            actualColor = frame.BackgroundColor;
            // Picks a color other than the frame's current one. The upper bound of Next is
            // exclusive. For example, with five colors, one of which is the current one, the
            // filtered array has four entries and the index is drawn from 0 to 2.
            randomColor = (from c in colors where c != actualColor select c).ToArray()[rnd.Next(0, colors.Length - 2)];
            var tempStyle = frame.Style;

            frame.Style = tempStyle;
            ContentPage contentPage = null;
            // Each recognized ClassId starts a service flow. Any other ClassId does nothing.
            switch (frame.ClassId)
            {
                case "FExchangeRate":
                    GetExchangeRate();
                    break;
                case "FFixedDeposit":
                    GetFixedDepositRate();
                    break;

                case "FPromo":
                    GetPromotionalBannerDetails();
                    break;

                case "FLoan":
                    GetLoanDetails();
                    break;

                case "FHelp":
                    GetHelplineNumber();
                    break;
            }

            if (contentPage != null)
                _ = vm.NavigateTo(contentPage);
        }
    }

    private void GetPromotionalBannerDetails()
    {
        // The bank's banners, kept in the local database, then the promotions list.
        AppUtility.ServiceImpl?.GetPromotionalBannerDetails();
    }

    private void NotImplementedTapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        var frame = sender as Frame;
        if (!EventDebouncer.ShouldBounce(frame.Id.ToString()))
            return;

        // Among the frames wired to this handler, only the one with ClassId "FCalc" reacts, by
        // showing the not-implemented alert when vm allows alerts.
        if (frame.ClassId == "FCalc")
        {
            //it's not implemented yet
            if (vm.AlertsAllowed())
                MainThread.BeginInvokeOnMainThread(async () =>
                    await AppUtility.BankflexUtilityImpl.ShowBankflexAlert(AppInfo.Name, BankFlexResx.functionality_not_implemented, BankFlexResx.btnCapitalOK, null, null, isLightDismissEnabled: true));
        }
    }

    private async void TapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        if (!EventDebouncer.ShouldBounce(((Image)sender).Id.ToString()))
            return;

        AppUtility.BankflexUtilityImpl?.PushOpenGuestSetting();
    }

    #region  "-- Service Call Methods --"
    private async void GetExchangeRate()
    {
        AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
        // The exchange-rate request sends an empty parameter list.
        ObservableCollection<Dictionary<string, string>> requestParams = new ObservableCollection<Dictionary<string, string>>() {
                };

        NativeMBGetExchangeRateResult(await AppUtility.WebServiceManager.NativeMBGetExchangeRateAsync(requestParams));
    }

    public void NativeMBGetExchangeRateResult(IList<BFDictionary<string, string>> rList)
    {
        IList<BFDictionary<string, string>> parsedResponse = rList;

        // When CheckForException returns true, the rate screen is pushed on the main thread with
        // the full response list.
        if (Utility.CheckForException(parsedResponse, this))
        {
            MainThread.BeginInvokeOnMainThread(async () =>
                AppUtility.BankflexUtilityImpl?.PushOpenExchangeRate(parsedResponse));
        }
    }

    private async void GetFixedDepositRate()
    {
        AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
        ObservableCollection<Dictionary<string, string>> requestParams = new ObservableCollection<Dictionary<string, string>>() {
                };

        NativeMBGetFixedDepositRateResult(await AppUtility.WebServiceManager.NativeMBGetFixedDepositRateAsync(requestParams));
    }

    public void NativeMBGetFixedDepositRateResult(IList<BFDictionary<string, string>> rList)
    {

        IList<BFDictionary<string, string>> parsedResponse = rList;

        // This handler does not call CheckForException. It branches only on the row count: any
        // rows open the rate screen, and an empty list shows the rates_not_available alert
        // instead.
        if (parsedResponse.Count > 0)
        {
            MainThread.BeginInvokeOnMainThread(async () =>
                AppUtility.BankflexUtilityImpl?.PushOpenFixedDepositInterestRate(parsedResponse));
        }
        else
        {
            MainThread.BeginInvokeOnMainThread(async () =>
                    await AppUtility.BankflexUtilityImpl.ShowBankflexAlert(AppInfo.Name, BankFlexResx.rates_not_available, BankFlexResx.btnCapitalOK, null, null, isLightDismissEnabled: true));
        }
    }

    #endregion

    private void Notification_Tapped(object sender, EventArgs e)
    {
        // Shows the same not-implemented alert as the calculator tiles, and only when vm allows
        // alerts.
        if (vm.AlertsAllowed())
            MainThread.BeginInvokeOnMainThread(async () =>
                await AppUtility.BankflexUtilityImpl.ShowBankflexAlert(AppInfo.Name, BankFlexResx.functionality_not_implemented, BankFlexResx.btnCapitalOK, null, null, isLightDismissEnabled: true));
    }

    #region "-- Promotions --"

    /// <summary>
    /// Joins each banner row in pb with its detail row in pbd through key 1148 and adds one
    /// BannerModel per banner to vm.ItemCollectionOfPromotions, in pb order.
    /// </summary>
    private void CreateCollectionOfBanners()
    {
        // TryParseExact expects a date like "20240131". If parsing fails, dtCurrentDate is set to
        // DateTime.MinValue and no exception is thrown.
        DateTime.TryParseExact(AppUtility.CurrentDate, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out dtCurrentDate);

        foreach (var pbItem in pb)
        {
            // The stored values are read as tick counts. For example, "0" becomes
            // DateTime.MinValue, and a value that is not numeric makes Convert.ToInt64 throw
            // FormatException.
            var effectiveForm = new DateTime(Convert.ToInt64(pbItem["1643"]));
            var expiredOn = new DateTime(Convert.ToInt64(pbItem["1131"]));

            BFDictionary<string, string> pbdItem = new BFDictionary<string, string>();
            // Details are matched to a banner by exact id, so an id of "1" does not match "12".
            // SingleOrDefault then throws if more than one detail row matches.
            if (pbd.Any(x => x["1148"].Equals(pbItem["1148"])))
            {
                pbdItem = pbd.Where(x => x["1148"].Equals(pbItem["1148"])).SingleOrDefault();
            }

            if (pbdItem != null)
            {
                // FromBase64String throws FormatException on text that is not Base64.
                byte[] imageAsBytes = Convert.FromBase64String(pbdItem["BANNER_IMAGE"]);
                var bannerModel = new BannerModel();
                if (imageAsBytes != null)
                {
                    // The factory creates a new MemoryStream over the same bytes each time the
                    // image source asks for a stream, so the image can be loaded more than once.
                    bannerModel.imageSource = ImageSource.FromStream(() => new MemoryStream(imageAsBytes));
                }

                bannerModel.FrameID = pbItem["1148"];
                bannerModel.ID = pbItem["1148"];
                bannerModel.BannerName = pbItem["1149"];
                bannerModel.ExpiredOn = expiredOn;
                bannerModel.EffectiveFrom = effectiveForm;
                bannerModel.BannerDetailImage = !string.IsNullOrEmpty(pbdItem["BANNER_DETAILS_IMAGE"]) ? pbdItem["BANNER_DETAILS_IMAGE"] : string.Empty;
                bannerModel.BannerDetailsButtonText = !string.IsNullOrEmpty(pbdItem["BANNER_DETAILS_BUTTON_TEXT"]) ? pbdItem["BANNER_DETAILS_BUTTON_TEXT"] : string.Empty;
                bannerModel.BannerDetailsButtonUrl = !string.IsNullOrEmpty(pbdItem["BANNER_DETAILS_BUTTON_URL"]) ? pbdItem["BANNER_DETAILS_BUTTON_URL"] : string.Empty;
                bannerModel.BannerDetailsHeaderText = !string.IsNullOrEmpty(pbdItem["BANNER_DETAILS_HEADER_TEXT"]) ? pbdItem["BANNER_DETAILS_HEADER_TEXT"] : string.Empty;
                // Names longer than 25 characters get the separate header style. For example, a
                // 30-character name uses promotional_header_style_25, and a 25-character name uses
                // promotional_header_style.
                if (bannerModel.BannerName.Length > 25)
                {
                    bannerModel.BannerDetailsHeaderTextStyle = AppUtility.MergedDictionaries["Styles"]["promotional_header_style_25"] as Style;
                }
                else
                {
                    bannerModel.BannerDetailsHeaderTextStyle = AppUtility.MergedDictionaries["Styles"]["promotional_header_style"] as Style;
                }

                bannerModel.BannerDetailsText = !string.IsNullOrEmpty(pbdItem["BANNER_DETAILS_TEXT"]) ? pbdItem["BANNER_DETAILS_TEXT"] : string.Empty;
                // The banner id is also used as its numeric order. For example, id "12" gives
                // order 12, and an id that is not numeric throws FormatException.
                bannerModel.order = Convert.ToInt32(pbItem["1148"]);

                vm.ItemCollectionOfPromotions.Add(bannerModel);
            }
        }

        // Each banner adds 210 to the height, so three banners give a BannerHeight of 630.
        vm.BannerHeight = vm.ItemCollectionOfPromotions.Count() * 210;
        vm.PromotionalBannerToDownload = AppUtility.PromotionalBannerToDownload;

        AppUtility.BankflexUtilityImpl?.HideLoader();
    }

    private async void promotionCollectin_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        if (!EventDebouncer.ShouldBounce(((CollectionView)sender).Id.ToString()))
        {
            // Clearing the selection lets the same banner be chosen again later, because
            // SelectionChanged fires only when the selection changes.
            promotionCollectin.SelectedItem = null;
            return;
        }

        // Only the first selected item is used. If it is not a BannerModel, a null banner is sent
        // under key "122".
        var banner = e.CurrentSelection?.FirstOrDefault() as BannerModel;
        var navigationParams = new Dictionary<string, object>() {
            {"122", banner}
        };

        AppUtility.BankflexUtilityImpl?.NavigateToAsync("PromotionDetails", navigationParams);
        promotionCollectin.SelectedItem = null;
    }

    private async void promotionCollectin_ItemSelected(object sender, SelectedItemChangedEventArgs e)
    {
        // This variant handles the ListView ItemSelected event, but it resets the same
        // promotionCollectin selection as the CollectionView handler above.
        if (!EventDebouncer.ShouldBounce(((ListView)sender).Id.ToString()))
        {
            promotionCollectin.SelectedItem = null;
            return;
        }

        var banner = e.SelectedItem as BannerModel;
        var navigationParams = new Dictionary<string, object>() {
            {"122", banner}
        };
        AppUtility.BankflexUtilityImpl?.NavigateToAsync("PromotionDetails", navigationParams);
        promotionCollectin.SelectedItem = null;
    }

    #endregion

    private void menuCollection_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        if (!EventDebouncer.ShouldBounce(((CollectionView)sender).Id.ToString()))
        {
            // On a bounced tap the menu selection is reset through the view model instead of the
            // control.
            vm.ItemCollectionOfMenuSelected = null;
            return;
        }

        var item = e.CurrentSelection?.FirstOrDefault() as BoxImageModel;

        // Items with a null, empty or whitespace FrameID are ignored.
        if (item != null && !string.IsNullOrWhiteSpace(item.FrameID))
        {
            // These G-prefixed ids lead to the same service flows as the F-prefixed ClassIds in
            // MoreIconTapGestureRecognizer_Tapped.
            switch (item.FrameID)
            {
                case "GPROMO":
                    GetPromotionalBannerDetails();
                    break;
                case "GCALCULATOR":
                    if (vm.AlertsAllowed())
                        MainThread.BeginInvokeOnMainThread(async () =>
                            await AppUtility.BankflexUtilityImpl.ShowBankflexAlert(AppInfo.Name, BankFlexResx.functionality_not_implemented, BankFlexResx.btnCapitalOK, null, null, isLightDismissEnabled: true));
                    break;
                case "GLOAN":
                    GetLoanDetails();
                    break;
                case "GHELP":
                    GetHelplineNumber();
                    break;
                case "GFIXEDDEPOSIT":
                    GetFixedDepositRate();
                    break;
                case "GEXCHANGERATE":
                    GetExchangeRate();
                    break;
            }
        }
    }

    private async void OpenInstantAccount()
    {
        AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
        // A fixed request: key 1017 is "62", key 1728 is "TRUE", keys 1414 and 1900 are "01", and
        // keys 1076, 1901 and 1902 are empty.
        ObservableCollection<Dictionary<string, string>> requestParams = new ObservableCollection<Dictionary<string, string>>() {
                  new Dictionary<string, string>
                {
                    {"1017","62"},
                    {"1728","TRUE"},
                    {"1076",""},
                    {"1414","01"},
                    {"1900","01"},
                    {"1901",""},
                    {"1902",""}
                }
            };

        NativeMBGetMicroSiteURLCompleted(await AppUtility.WebServiceManager.NativeMBGetMicroSiteURLAsync(requestParams));
    }

    public void NativeMBGetMicroSiteURLCompleted(IList<BFDictionary<string, string>> rList)
    {
        IList<BFDictionary<string, string>> parsedResponse = rList;
        AppUtility.BankflexUtilityImpl?.HideLoader();
        if (Utility.CheckForException(parsedResponse, this))
        {
            // Continues only if some row has key 1017 equal to "127". The first such row supplies
            // the URL under key 1904.
            if (parsedResponse.Any(x => "127".Equals(x["1017"])))
            {
                BFDictionary<string, string> msdb = parsedResponse.Where(x => x["1017"].Equals("127")).FirstOrDefault();
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    // new Uri throws if that value is not an absolute URI. The system-preferred
                    // browser opens with its title hidden and transparent toolbar and control
                    // colors.
                    await Microsoft.Maui.ApplicationModel.Browser.Default.OpenAsync(new Uri(msdb["1904"]), new BrowserLaunchOptions
                    {
                        LaunchMode = BrowserLaunchMode.SystemPreferred,
                        TitleMode = BrowserTitleMode.Hide,
                        PreferredToolbarColor = Colors.Transparent,
                        PreferredControlColor = Colors.Transparent
                    });
                });
            }
        }
    }


    private async void TapGestureRecognizer_Tapped_1(object sender, EventArgs e)
    {
        if (!EventDebouncer.ShouldBounce(((Frame)sender).Id.ToString()))
        {
            promotionCollectin.SelectedItem = null;
            return;
        }

        if (sender is Frame frame)
        {
            BannerModel banner = new BannerModel();
            // The frame's ClassId must equal a banner's FrameID. SingleOrDefault yields null when
            // none matches and throws when more than one does.
            banner = vm.ItemCollectionOfPromotions.Where(x => x.FrameID.Equals(frame.ClassId)).SingleOrDefault();

            var navigationParams = new Dictionary<string, object>() {
                {"122", banner}
            };
            AppUtility.BankflexUtilityImpl?.NavigateToAsync("PromotionDetails", navigationParams);
            promotionCollectin.SelectedItem = null;
        }
    }

    private void privilegeCollection_Scrolled(object sender, ItemsViewScrolledEventArgs e)
    {

    }

    private void TapGestureRecognizer_Tapped_2(object sender, EventArgs e)
    {
    }
}
