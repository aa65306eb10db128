/*
 * Security-tips page for passwords and PINs, bound to PasswordPINViewModel; each query that
 * arrives sets the first-load flag and recolours the status bar.
 */
using System.Collections.Generic;
using LorvaVel.Corporate.ViewModel.SecurityTips;

namespace LorvaVel.Corporate.SecurityTips;

/// <summary>The security tips on passwords and PINs, opened from SecurityTipsList by route "PasswordPIN".</summary>
[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class PasswordPIN : ContentPage, IQueryAttributable
{
    private PasswordPINViewModel vm;

    public PasswordPIN(PasswordPINViewModel _vm)
    {
        InitializeComponent();

        vm = _vm;
        vm.RemoveSafeAreaInset(this);
        vm.ContentPage = this;
        base.BindingContext = vm;
    }

    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        // Set on every call, whatever the query holds.
        vm.IsLoadedFirstTime = true;
        try
        {
            // A missing colour entry throws and is ignored, leaving the bar as it was.
            statusBar.StatusBarColor = (Color)LorvaVel.Shared.AppUtility.MergedDictionaries["Colors"]["lipstick"];
        }
        catch { }
    }
}
