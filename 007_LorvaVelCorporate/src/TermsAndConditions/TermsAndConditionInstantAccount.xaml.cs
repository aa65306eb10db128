/*
 * Shows a terms-and-conditions page whose text comes from a response list passed in by navigation.
 * Query values keyed "1", "2" and "3" are copied into the shared view model, and the text is then
 * chosen by device language. The view model's IsLoadedFirstTime flag, set on first navigation,
 * stops later query applications from overwriting that state.
 */
using LorvaVel.Corporate.ViewModel.TermsAndConditions;
using LorvaVel.Shared;
using static LorvaVel.Shared.AppUtility;

namespace LorvaVel.Corporate.TermsAndConditions;

public partial class TermsAndConditionInstantAccount : ContentPage, IQueryAttributable
{
    TermsAndConditionsViewModel vm;

    public TermsAndConditionInstantAccount(TermsAndConditionsViewModel _vm)
    {
        InitializeComponent();
        vm = _vm;
        vm.RemoveSafeAreaInset(this);
        vm.ContentPage = this;
        BindingContext = vm;
    }

    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        // Once the page has been shown, later query applications only reset the status bar color.
        if (!vm.IsLoadedFirstTime)
        {
            if (query != null)
            {
                // An entry is copied only when its key exists and holds the expected type;
                // otherwise the field keeps its value.
                if (query.ContainsKey("1") && query["1"] is ContentPage)
                {
                    vm.Page = query["1"] as ContentPage;
                }
                if (query.ContainsKey("3") && query["3"] is string)
                {
                    vm.FromScreen = query["3"] as string;
                }
                if (query.ContainsKey("2") && query["2"] is IList<BFDictionary<string, string>>)
                {
                    vm.ParsedResponse = query["2"] as IList<BFDictionary<string, string>>;
                }
            }

            InitializeUIElement();
        }

        RestoreOriginalStatusBarColor();
    }

    protected override void OnNavigatedTo(NavigatedToEventArgs args)
    {
        base.OnNavigatedTo(args);
        if (!vm.IsLoadedFirstTime)
        {
            vm.IsLoadedFirstTime = true;
            DrarariaUtilityImpl.HideLoader();
        }
    }

    /// <summary>
    /// Any failure reading the color is swallowed, leaving the status bar unchanged.
    /// </summary>
    void RestoreOriginalStatusBarColor()
    {
        try
        {
            statusBar.StatusBarColor = (Color)LorvaVel.Shared.AppUtility.MergedDictionaries["Colors"]["white"];
        }
        catch { }
    }
 
    public void InitializeUIElement() {
        // Reads the row whose "1017" value is "144", taking the English, Khmer or Chinese column.
        // Other languages leave the text untouched, and a missing row sets it to null.
        // ParsedResponse must be set first.
        var language = LorvaVel.Shared.AppUtility.DEVICE_CULTURE.TwoLetterISOLanguageName;
        if (language.Equals("en"))
        {
            DynamicTermsText.Text = vm.ParsedResponse.Where(x => ("144").Equals(x["1017"])).Select(x => x["2051"]).FirstOrDefault();
        }
        else if (language.Equals("km"))
        {
            DynamicTermsText.Text = vm.ParsedResponse.Where(x => ("144").Equals(x["1017"])).Select(x => x["2052"]).FirstOrDefault();
        }
        else if (language.Equals("zh"))
        {
            DynamicTermsText.Text = vm.ParsedResponse.Where(x => ("144").Equals(x["1017"])).Select(x => x["2053"]).FirstOrDefault();
        }
    }
}
