/*
 * Code-behind for a page bound to an injected account view model, with an option menu shown over a
 * blurred background. The option button and the background tap run the same toggle: a brief scale
 * animation, then the menu's visibility flips and the background copies it.
 */
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.ViewModel.Account;

namespace LorvaVel.Corporate.Views.Account;

public partial class AccountBalanceIn : ContentPage
{
    private AccountBalanceInViewModel _vm;
    public AccountBalanceIn(AccountBalanceInViewModel vm)
    {
        InitializeComponent();
        _vm = vm;
        _vm.RemoveSafeAreaInset(this);
        BindingContext = _vm;
    }

    private async void option_Clicked(object sender, EventArgs e)
    {
        // The handler continues only when ShouldBounce returns true for this button's Id, so
        // clicks are filtered per control.
        if (!EventDebouncer.ShouldBounce(((Button)sender).Id.ToString()))
            return;

        await Menuoption.ScaleTo(1, 5, Easing.CubicInOut);
        Menuoption.IsVisible = !Menuoption.IsVisible;
        // The background mirrors the menu, so the two always show and hide together.
        blurbackground.IsVisible = Menuoption.IsVisible;
    }

    private async void blurbackground_Tapped(object sender, EventArgs e)
    {
        // The same debounce check is used here, keyed by the tapped layout's Id.
        if (!EventDebouncer.ShouldBounce(((StackLayout)sender).Id.ToString()))
            return;

        await Menuoption.ScaleTo(1, 5, Easing.CubicInOut);
        Menuoption.IsVisible = !Menuoption.IsVisible;
        blurbackground.IsVisible = Menuoption.IsVisible;
    }
}
