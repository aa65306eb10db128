/*
 * Hosts the setup screen where the user picks how to start activation (by account, by card, guest
 * mode or a browser link) and opens whichever flow they choose. When navigation delivers query
 * attributes, the page resets the status bar colour and reads the stored RESET_PIN property. That
 * property chooses the button label and where the account and card buttons lead. The
 * IS_STARTING_ACTIVATION property is written as "0" each time the page is decorated, and as "1"
 * once an activation button passes the SIM check. Every button handler first asks EventDebouncer
 * whether to continue.
 */
using CommunityToolkit.Maui.Core;
using CommunityToolkit.Maui.Views;
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.ViewModel.Welcome;
using LorvaVel.Shared;
using LorvaVel.Shared.Resources;
using LorvaVel.Shared.Constants;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Microsoft.Extensions.Primitives;
using CommunityToolkit.Maui.Extensions;
using Microsoft.Maui.Platform;
using Microsoft.Maui.Graphics;
using LorvaVel.Corporate.UserControls;
using static System.Net.Mime.MediaTypeNames;
using CommunityToolkit.Maui.Behaviors;


namespace LorvaVel.Corporate.Views.Welcome;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class SetupGuide : ContentPage, IQueryAttributable
{
    internal bool _isInitialised;
    /// <summary>
    /// Set from RESET_PIN in LetsDecorate. When true, the account and card buttons open the reset
    /// flows instead of requesting terms and conditions.
    /// </summary>
    internal bool _isresetPin;

    private SetupGuideViewModel vm;

    /// <summary>
    /// The view model receives this page as ContentPage and also becomes its binding context.
    /// </summary>
    public SetupGuide(SetupGuideViewModel _vm)
    {
        InitializeComponent();
        vm = _vm;
        vm.RemoveSafeAreaInset(this);
        vm.ContentPage = this;
        this.BindingContext = vm;
    }

    /// <summary>
    /// The query values are never read. This call only serves as the point where the status bar and
    /// reset-pin state are refreshed.
    /// </summary>
    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        RestoreOriginalStatusBarColor();
        InitializeUIElement();
    }
    protected override void OnNavigatedTo(NavigatedToEventArgs args)
    {
        base.OnNavigatedTo(args);
        // The view model flag ensures the loader is hidden only on the first navigation that this
        // view model instance sees.
        if (!vm.IsLoadedFirstTime)
        {
            vm.IsLoadedFirstTime = true;
            AppUtility.BankflexUtilityImpl.HideLoader();
        }
    }
    private void RestoreOriginalStatusBarColor()
    {
        try
        {
            // A missing "Colors" dictionary, a missing "lipstick" key or a failed cast is
            // swallowed, and the current colour is kept.
            statusBar.StatusBarColor = (Color)AppUtility.MergedDictionaries["Colors"]["lipstick"];
        }
        catch { }
    }
    public void InitializeUIElement()
    {
        LetsDecorate();
    }
    protected async override void OnAppearing()
    {
        base.OnAppearing();
        if (_isInitialised == false) { _isInitialised = true; }
        // Runs on every appearance, not only the first.
        Utility.PerformSecurityCheck(this);
        AppUtility.BankflexUtilityImpl?.HideLoader();
    }
    private void Webs_Navigated(object sender, WebNavigatedEventArgs e)
    {
        AppUtility.BankflexUtilityImpl?.HideLoader();
    }
    private void Webs_Navigating(object sender, WebNavigatingEventArgs e)
    {
        AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
    }
    private void LetsDecorate()
    {
        // Blocks until the database task completes.
        var db = AppUtility.GetDatabaseAsync().Result;
        string resetpin = db.CheckAndRetrieveAppProperty("RESET_PIN");
        // A stored "True" gives true, and an absent or empty value gives false. A value such as
        // "1" makes Convert.ToBoolean throw a FormatException.
        _isresetPin = !string.IsNullOrEmpty(resetpin) ? Convert.ToBoolean(resetpin) : false;

        if (!string.IsNullOrEmpty(resetpin) && Convert.ToBoolean(resetpin))
        {
            btnByAccount.Text = BankFlexResx.label_reset_pin_by_account_CID;
        }

        // true.Equals returns true only for a boxed bool true, so null or a string "true" leaves
        // the buttons disabled.
        vm.IsButtonEnable = true.Equals(AppUtility.IsActivateByCard);

        // Clears the activation-started marker. The account and card buttons set it back to "1".
        db.CheckAndCreateOrUpdateAppProperty("IS_STARTING_ACTIVATION", "0");
    }
    /// <summary>
    /// Returning true consumes the hardware back press, so the user cannot leave this screen that
    /// way.
    /// </summary>
    protected override bool OnBackButtonPressed()
    {
        // Return true to disable the back button, false to allow it
        return true;
    }

    private async void Button_Clicked(object sender, EventArgs e)
    {
        // When the debouncer returns false for this button's Id, the click is ignored.
        if (!EventDebouncer.ShouldBounce(((Button)sender).Id.ToString()))
        {
            return;
        }

        // Nothing happens unless the SIM check passes. This handler passes the page to the check,
        // while the card handler passes null.
        if (await Utility.IsSIMInstalled(this))
        {
            // The marker is written before navigating, so the next flow starts with it set to "1".
            AppUtility.GetDatabaseAsync().Result.CheckAndCreateOrUpdateAppProperty("IS_STARTING_ACTIVATION", "1");

            if (_isresetPin)
            {
                AppUtility.BankflexUtilityImpl?.PushOpenByAccountCID();
            }
            else
            {
                // If the top of the navigation stack is not a ContentPage, the cast yields null
                // for the page argument.
                AppUtility.ServiceImpl?.GetTermsAndConditionsDetails(Utility.GetPageForNavigationStack() as ContentPage, "All", "SUBSCRIBE_USER",
               "ByAccount", true, null);
            }

        }
    }

    private async void btnByCard_Clicked(object sender, EventArgs e)
    {
        if (!EventDebouncer.ShouldBounce(((Button)sender).Id.ToString()))
        {
            return;
        }

        // Same sequence as the account button, with card-specific targets and no page passed to
        // the SIM check.
        if (await Utility.IsSIMInstalled(null))
        {
            AppUtility.GetDatabaseAsync().Result.CheckAndCreateOrUpdateAppProperty("IS_STARTING_ACTIVATION", "1");

            if (_isresetPin)
            {
                AppUtility.BankflexUtilityImpl?.PushOpenByCard();
            }
            else
            {
                AppUtility.ServiceImpl?.GetTermsAndConditionsDetails(Utility.GetPageForNavigationStack() as ContentPage, "All", "SUBSCRIBE_USER",
               "ByCard", true, null);
            }
        }
    }

    private void btnGuestMode_Clicked(object sender, EventArgs e)
    {
        if (!EventDebouncer.ShouldBounce(((Button)sender).Id.ToString()))
        {
            return;
        }

        // Guest mode skips the SIM check and passes no banner data.
        AppUtility.BankflexUtilityImpl?.PushOpenHomeGuest(null);

    }

    private async void GetPromotionalBannerDetails()
    {
        AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
        ObservableCollection<Dictionary<string, string>> dict = new ObservableCollection<Dictionary<string, string>>();
        Dictionary<string, string> subDict = new Dictionary<string, string>();
        subDict.Add("1017", "62");
        subDict.Add("1284", "HELPLINE");
        dict.Add(subDict);

        var rlist = await AppUtility.WebServiceManager.NativMBRetrievePromotionalBannersAsync(dict);
        NativMBRetrievePromotionalBannersResult(rlist);
    }

    /// <summary>
    /// Hides the loader first. Guest home opens only when CheckForException accepts the response.
    /// </summary>
    public void NativMBRetrievePromotionalBannersResult(IList<BFDictionary<string, string>> rlist)
    {
        IList<BFDictionary<string, string>> response = rlist;
        AppUtility.BankflexUtilityImpl?.HideLoader();
        if (Utility.CheckForException(response, this))
        {
            AppUtility.BankflexUtilityImpl?.PushOpenHomeGuest(response);
        }
    }

    private async Task btnBrowse_Clicked(object sender, EventArgs e)
    {
        if (!EventDebouncer.ShouldBounce(((Button)sender).Id.ToString()))
        {
            return;
        }
        await Browser.OpenAsync(vm.WebURL, BrowserLaunchMode.SystemPreferred);
    }

    private async void btnBrowse_Clicked_1(object sender, EventArgs e)
    {
        if (!EventDebouncer.ShouldBounce(((Button)sender).Id.ToString()))
        {
            return;
        }
        // The SIM check gates the microsite request, and the loader shows until the completion
        // handler hides it.
        if (await Utility.IsSIMInstalled(null))
        {
            AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
            ObservableCollection<Dictionary<string, string>> dict = new ObservableCollection<Dictionary<string, string>>();
            Dictionary<string, string> subDict = new Dictionary<string, string>();
            subDict.Add("1017", "62");
            subDict.Add("1728", "TRUE");
            subDict.Add("1076", string.Empty);
            subDict.Add("1414", "01");
            subDict.Add("1900", "01");
            subDict.Add("1901", string.Empty);
            subDict.Add("1902", string.Empty);
            dict.Add(subDict);

            var rlist = await AppUtility.WebServiceManager.NativeMBGetMicroSiteURLAsync(dict);
            NativeMBGetMicroSiteURLCompleted(rlist);
        }
    }

    public void NativeMBGetMicroSiteURLCompleted(IList<BFDictionary<string, string>> rlist)
    {
        IList<BFDictionary<string, string>> response = rlist;
        AppUtility.BankflexUtilityImpl?.HideLoader();
        if (Utility.CheckForException(response, this))
        {
            // Only a response row whose "1017" value is "127" supplies a URL. Without one, nothing
            // opens.
            if (response.Any(x => "127".Equals(x["1017"])))
            {
                // If several rows match, the first one wins. Its "1904" value is stored on the
                // view model.
                BFDictionary<string, string> dict = response.Where(x => x["1017"].Equals("127")).FirstOrDefault();
                vm.WebURL = dict["1904"];

                // The browser is launched on the main thread because the result may arrive on
                // another thread.
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    await Browser.OpenAsync(new Uri(vm.WebURL), new BrowserLaunchOptions()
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

    private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        // Convert.ToBoolean turns a null flag into false, so the tap is ignored until the flag is
        // set.
        if (!Convert.ToBoolean(AppUtility.IsOpenInstantAccountSupported))
        {
            return;
        }
        // Unlike the activation buttons, this passes the page itself rather than the top of the
        // navigation stack.
        AppUtility.ServiceImpl?.GetTermsAndConditionsDetails(this, "TC_MAIN", "OPEN_INSTANT_ACCOUNT",
            "OpenInstantAccount", true, null);
    }

    private void btnLinkScreen_Clicked(object sender, EventArgs e)
    {
        if (!EventDebouncer.ShouldBounce(((Button)sender).Id.ToString()))
        {
            return;
        }
    }
}
