/*
 * Backs a MAUI page that binds to an injected view model and hands that view model a reference to
 * the page. Each time query attributes arrive on navigation, it runs one-time setup and then
 * resets the status bar colour. Tap handlers navigate to named routes through AppUtility.
 */
using LorvaVel.Corporate.ViewModel;
using LorvaVel.Corporate.ViewModel.securityTips;
using LorvaVel.Shared;
using CommunityToolkit.Maui.Behaviors;

namespace LorvaVel.Corporate.SecurityTips;

public partial class SecurityTipsList : ContentPage, IQueryAttributable
{
    SecurityTipsListViewModel vm;
    public SecurityTipsList(SecurityTipsListViewModel _vm)
    {
        InitializeComponent();
        vm = _vm;
        vm.RemoveSafeAreaInset(this);
        vm.ContentPage = this;
        BindingContext = vm;
    }

    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        // The flag lives on the view model, so setup runs once per view model instance rather than
        // on every navigation.
        if (!vm.IsLoadedFirstTime)
        {
            InitializeUIElement();
            vm.IsLoadedFirstTime = true;
        }

        RestoreOriginalStatusBarColor();
    }

    void RestoreOriginalStatusBarColor()
    {
        try
        {
            // A missing dictionary key or a failed cast is swallowed, so the status bar keeps
            // whatever colour it already had.
            statusBar.StatusBarColor = (Color)AppUtility.MergedDictionaries["Colors"]["lipstick"];
        }
        catch { }
    }

    public void InitializeUIElement()
    {

    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
    }

    private void TapGestureRecognizer_TappedAsync(object sender, EventArgs e)
    {
        // If BankflexUtilityImpl is null, nothing happens. The returned task is not awaited, so
        // navigation errors are not seen here.
        AppUtility.BankflexUtilityImpl?.NavigateToAsync("PasswordPIN");
    }

    private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        AppUtility.BankflexUtilityImpl?.NavigateToAsync("DevicePhone");
    }

    private void TapGestureRecognizer_Tapped_1(object sender, EventArgs e)
    {
        AppUtility.BankflexUtilityImpl?.NavigateToAsync("LogOff");
    }
}
