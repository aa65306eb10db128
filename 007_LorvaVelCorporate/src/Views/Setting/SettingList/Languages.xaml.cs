/*
 * Settings page that lets the user choose the app's display language from three fixed entries. The
 * constructor binds the injected view model. Until OnNavigatedTo sets the view model's
 * IsLoadedFirstTime flag, query key "1" may supply the parent page and the list is built. Picking
 * an entry sets and stores the culture, applies the locale, shows the loader and asks the view
 * model to go home.
 */
using LorvaVel.Corporate.CustomControl;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.ViewModel.Setting;
using LorvaVel.Shared;
using LorvaVel.Shared.Resources;
using System.Globalization;

namespace LorvaVel.Corporate.Views.Setting.SettingList;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class Languages : ContentPage, IQueryAttributable
{
    private ContentPage _parentPage;
    private string lang;
    private LanguagesViewModel vm;
    string previousLanguageSelected = string.Empty;

    public Languages(LanguagesViewModel _vm)
    {
        InitializeComponent();
        vm = _vm;
        vm.RemoveSafeAreaInset(this);
        // Defaults the view model's page to this one; ApplyQueryAttributes may replace it with a
        // page passed under key "1".
        vm.ContentPage = this;
        BindingContext = vm;
    }

    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        // Later query applications skip rebuilding the list but still reset the status bar color.
        if (!vm.IsLoadedFirstTime)
        {
            if (query != null && query.ContainsKey("1"))
            {
                // A value under "1" that is not a ContentPage is ignored, keeping the default
                // page.
                if (query["1"] is ContentPage)
                {
                    vm.ContentPage = query["1"] as ContentPage;
                }
            }

            InitializeUIElement();
        }
        RestoreOriginalStatusBarColor();
    }

    protected override void OnNavigatedTo(NavigatedToEventArgs args)
    {
        base.OnNavigatedTo(args);
        if (vm.IsLoadedFirstTime == false)
        {
            vm.IsLoadedFirstTime = true;
            AppUtility.BankflexUtilityImpl.HideLoader();
        }
    }

    private void RestoreOriginalStatusBarColor()
    {
        try
        {
            // A missing dictionary or key, or a non-Color value, throws here and is swallowed,
            // leaving the bar color unchanged.
            statusBar.StatusBarColor = (Color)AppUtility.MergedDictionaries["Colors"]["lipstick"];
        }
        catch { }
    }

    public void InitializeUIElement()
    {
        // Kept so RefreshParentPage can check the parent page's type when this page disappears.
        _parentPage = vm.ContentPage;
        PopulateList();
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
    }

    private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
    }

    private void PopulateList()
    {
        // The Khmer and Chinese names are icon-font glyphs drawn with the fonticon style, unlike
        // the English text entry.
        vm.LanguageListDataSource = new List<Language>()
                                 {
                                        new Language(){ Name="English", Locale="en",FontFamily= Application.Current.Resources["SourceSansProBold"] as Style,FontSize="{DynamicResource Size16}"},
                                        new Language(){ Name=IconFont.langkhmer, Locale="km",FontFamily= Application.Current.Resources["fonticon"] as Style,FontSize="{DynamicResource Size50}"},
                                        new Language(){ Name=IconFont.langchinese, Locale="zh",FontFamily= Application.Current.Resources["fonticon"] as Style,FontSize="{DynamicResource Size30}"}
                                 };
        grdLanguages.ItemsSource = vm.LanguageListDataSource;
    }

    private void grdLanguages_ItemSelected(object sender, SelectedItemChangedEventArgs e)
    {
        Language item = (Language)e.SelectedItem;
        lang = item.Name;
        AppUtility.DEVICE_CULTURE = CultureInfo.CreateSpecificCulture(item.Locale);
        // Persists the specific culture's name under APP_UI_CULTURE, blocking on the database
        // task.
        AppUtility.GetDatabaseAsync().Result.CheckAndCreateOrUpdateAppProperty("APP_UI_CULTURE", AppUtility.DEVICE_CULTURE.Name);

        AppUtility.SetLocale(AppUtility.DEVICE_CULTURE);
        AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
        MainThread.BeginInvokeOnMainThread(() =>
        {
            vm.GoToHome();
        });
    }

    protected override void OnDisappearing()
    {
        RefreshParentPage();
        base.OnDisappearing();
    }

    private void RefreshParentPage()
    {
        if (_parentPage is Setting.Settings)
        {
        }
    }
}
