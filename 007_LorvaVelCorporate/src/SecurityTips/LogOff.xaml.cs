/*
 * Security-tips page bound to its LogOffViewModel; each query that arrives sets the first-load
 * flag and recolours the status bar.
 */
using System.Collections.Generic;
using LorvaVel.Corporate.ViewModel.SecurityTips;

namespace LorvaVel.Corporate.SecurityTips;

/// <summary>The security tips on logging off, opened from SecurityTipsList by route "LogOff".</summary>
[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class LogOff : ContentPage, IQueryAttributable
{
    private LogOffViewModel vm;

    public LogOff(LogOffViewModel _vm)
    {
        InitializeComponent();

        vm = _vm;
        vm.RemoveSafeAreaInset(this);
        vm.ContentPage = this;
        base.BindingContext = vm;
    }

    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        vm.IsLoadedFirstTime = true;
        try
        {
            // A failure reading the colour, such as a missing dictionary or key, is swallowed and
            // the bar keeps its colour.
            statusBar.StatusBarColor = (Color)LorvaVel.Shared.AppUtility.MergedDictionaries["Colors"]["lipstick"];
        }
        catch { }
    }
}
