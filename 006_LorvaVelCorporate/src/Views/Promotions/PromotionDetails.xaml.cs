/*
 * Shows the details of one promotion banner. A BannerModel passed in the navigation query fills
 * the view model's image, header and detail text, the button caption, and the address the button
 * opens. The query is read and the UI built only until OnNavigatedTo marks the view model as
 * loaded and hides the loader, so later navigations only reset the status bar colour. On iOS,
 * iPhone 11 models get the header split into H3 labels of about 28 characters, and the detail text
 * is split into labels of 24 or 25 lines. Tapping the button opens the stored address in the
 * system browser after a debounce check.
 */
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.ViewModel.Promotions;
using LorvaVel.Shared;
using static LorvaVel.Shared.AppUtility;
using LorvaVel.Shared.Models;
using Microsoft.Maui.ApplicationModel;
using CommunityToolkit.Maui.Behaviors;
using System.Text;
using Microsoft.Maui.Controls.Internals;

namespace LorvaVel.Corporate.Views.Promotions;

public partial class PromotionDetails : ContentPage, IQueryAttributable
{
    VMPromotionDetails vm;

    #region Properties        

    /// <summary>
    /// Starts as an empty BannerModel, so InitializeUIElement still runs when the query carries no
    /// banner of that type.
    /// </summary>
    BannerModel bM = new BannerModel();

    /// <summary>
    /// Holds the banner's button address, copied in InitializeUIElement and read only when the
    /// button is tapped.
    /// </summary>
    string webUrl = string.Empty;
    #endregion


    #region Constructor
    public PromotionDetails(VMPromotionDetails _vm)
    {
        InitializeComponent();
        vm = _vm;
        vm.RemoveSafeAreaInset(this);

        // Gives the view model a reference to this page, in addition to being its binding context.
        vm.ContentPage = this;

        this.BindingContext = vm;        
    }
    #endregion

    #region Overrides    
    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {

        // Runs only until the first OnNavigatedTo sets IsLoadedFirstTime, because
        // InitializeUIElement appends labels to the page's layouts and a second run would add them
        // again.
        if (!vm.IsLoadedFirstTime)
        {
            if (query != null &&
            query.ContainsKey("122"))
            {
                if (query["122"] is BannerModel)
                {
                    bM = query["122"] as BannerModel;
                }
            }


            InitializeUIElement();
        }

        // Runs on every query, including later returns to the page, so the status bar colour is
        // set each time.
        RestoreOriginalStatusBarColor();
    }
    protected override void OnNavigatedTo(NavigatedToEventArgs args)
    {
        base.OnNavigatedTo(args);
        if (!vm.IsLoadedFirstTime)
        {
            vm.IsLoadedFirstTime = true;
            BankflexUtilityImpl.HideLoader();
        }
    }
    private void RestoreOriginalStatusBarColor()
    {
        try
        {
            // A missing Colors dictionary or lipstick key, or a value that is not a Color, is
            // caught here and the colour is left as it was.
            statusBar.StatusBarColor = (Color)AppUtility.MergedDictionaries["Colors"]["lipstick"];
        }
        catch
        {

        }
    }

    #endregion

    #region Methods

    public void InitializeUIElement()
    {
        if (bM != null)
        {
            //To fix the heading and button being cut off on 11/pro/max devices
            if (AppUtility.CurrentDevicePlatform.Equals("iOS"))
            {
                // The iPhone mapping is searched first and the iPad mapping only if that finds
                // nothing. Both match PhoneModelName against the keys without regard to case, and
                // the mapped value is the name tested below.
                KeyValuePair<string, string>? deviceModel = null;
                if (AppUtility.iPhoneDeviceNameMappingDictionary != null)
                    if (AppUtility.iPhoneDeviceNameMappingDictionary.Any(x => Convert.ToString(AppUtility.PhoneModelName).ToUpper().Equals(x.Key.ToUpper())))
                        deviceModel = AppUtility.iPhoneDeviceNameMappingDictionary.First(x => Convert.ToString(AppUtility.PhoneModelName).ToUpper().Equals(x.Key.ToUpper()));
                if (deviceModel is null && AppUtility.iPadDeviceNameMappingDictionary != null)
                    if (AppUtility.iPadDeviceNameMappingDictionary.Any(x => Convert.ToString(AppUtility.PhoneModelName).ToUpper().Equals(x.Key.ToUpper())))
                        deviceModel = AppUtility.iPadDeviceNameMappingDictionary.First(x => Convert.ToString(AppUtility.PhoneModelName).ToUpper().Equals(x.Key.ToUpper()));

                if (deviceModel is not null)
                {
                    // Any mapped name containing "iPhone 11" already passes the first test, so
                    // "iPhone 11 Pro Max" matches there as well.
                    if (deviceModel.Value.Value.IndexOf("iPhone 11") != -1 || deviceModel.Value.Value.IndexOf("11 Pro") != -1 || deviceModel.Value.Value.IndexOf("11 Pro Max") != -1)
                    {
                        // iPhone 11/Pro/Pro Max is used here

                        vm.iPhone11Model = true;

                        var bannerDetailsHeaderArr = bM.BannerDetailsHeaderText.Split();
                        if (bannerDetailsHeaderArr.Length > 0)
                        {
                            var sb = new StringBuilder();
                            foreach (var item in bannerDetailsHeaderArr)
                            {
                                // The buffer length includes the trailing space after each word.
                                // For example, a buffer of 22 characters plus a 6-letter word
                                // gives 28, so the word joins the line, while a 7-letter word
                                // starts a new label.
                                if (sb.ToString().Length + item.Length <= 28)
                                {
                                    sb.Append($"{item} ");
                                }
                                else
                                {
                                    var lblHeaderText = CreateHeaderTextLabel();
                                    lblHeaderText.Text = sb.ToString();
                                    this.slDetailHeaderText.Children.Add(lblHeaderText);
                                    sb = new StringBuilder();
                                    sb.Append($"{item} ");
                                }
                            }
                            // The words left in the buffer after the loop become the last header
                            // label.
                            if (sb.Length > 0)
                            {
                                var lblHeaderText = CreateHeaderTextLabel();
                                lblHeaderText.Text = sb.ToString();
                                this.slDetailHeaderText.Children.Add(lblHeaderText);
                            }
                        }
                    }
                }
            }

            vm.BannerImageSource = bM.imageSource;
            vm.BannerHeaderText = bM.BannerDetailsHeaderText;
            vm.BannerDetailText = bM.BannerDetailsText;
            webUrl = bM.BannerDetailsButtonUrl;
            btnPromo.Text = bM.BannerDetailsButtonText;

            //To fix the padding in between paragraph in detail
            if (AppUtility.CurrentDevicePlatform.Equals("iOS"))
            {
                string[] descArr = vm.BannerDetailText.Split("\n");
                StringBuilder sb = new StringBuilder();

                for (int i = 0; i < descArr.Length; i++)
                {
                    // No newline is added before the first line of a new label, that is at i = 25,
                    // 49 and so on.
                    if (i > 0 && !(i > 1 && (i - 1) % 24 == 0))
                        sb.Append("\n");
                    sb.Append($"{descArr[i]}");
                    if (i > 0 && (i % 24) == 0)
                    {
                        var lblDetailText = CreateLabel();
                        lblDetailText.Text = $"{sb.ToString()}\n";
                        this.slDetailText.Children.Add(lblDetailText);
                        sb = new StringBuilder();
                    }
                }
                // Whatever lines remain after the last full chunk form the final label.
                if (sb.Length > 0) 
                {
                    var lblDetailText = CreateLabel();
                    lblDetailText.Text = $"{sb.ToString()}";
                    this.slDetailText.Children.Add(lblDetailText);
                }
                
            }

        }
    }

    /// <summary>
    /// Detail text labels use the B1 body style with 1.5 line height and greyishBrown text.
    /// </summary>
    Label CreateLabel()
    {
        var lbl = new Label();
        lbl.Style = Application.Current?.Resources["CBA/Body/B1"] as Style;
        lbl.LineHeight = 1.5;
        lbl.TextColor = (Color)AppUtility.MergedDictionaries["Colors"]["greyishBrown"];
        return lbl;
    }

    Label CreateHeaderTextLabel()
    {
        var lbl = new Label();
        lbl.Style = Application.Current?.Resources["CBA/Heading/H3"] as Style;
        return lbl;
    }
    protected override void OnAppearing()
    {
        base.OnAppearing();
    }
    #endregion

    #region Events
    void btnPromo_Clicked(System.Object sender, System.EventArgs e)
    {
        // The handler goes on only when ShouldBounce returns true for this button's Id.
        if (!EventDebouncer.ShouldBounce(((Button)sender).Id.ToString())) return;

        MainThread.BeginInvokeOnMainThread(async () =>
        {
            // A malformed address is skipped before the browser is asked to open it.
            if (!System.Uri.TryCreate(webUrl, UriKind.Absolute, out System.Uri uri)) return;
            // The stored string is passed to the browser, not the parsed Uri.
            await Browser.OpenAsync(webUrl, BrowserLaunchMode.SystemPreferred);
        });
    }
    #endregion    
}
