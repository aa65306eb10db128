/*
 * Hosts the language-selection page. The injected view model gets the page and becomes its binding
 * source. Each navigation here runs first-visit setup once, then resets the status bar color.
 */
using System.Collections.Generic;
using LorvaVel.Corporate.ViewModel.Setting;
using LorvaVel.Shared;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using CommunityToolkit.Maui;


namespace LorvaVel.Corporate.Welcome;

public partial class SelectLanguage : ContentPage, IQueryAttributable
{
    #region Fields
    SelectLanguageViewModel vm;
    #endregion


    #region Constructors 
    public SelectLanguage(SelectLanguageViewModel _vm)
    {
        InitializeComponent();
        vm = _vm;
        vm.RemoveSafeAreaInset(this);
        vm.ContentPage = this;
        BindingContext = vm;
    }
    #endregion

    #region Methods
    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        // The flag is kept on the view model, not on the page.
        if (!vm.IsLoadedFirstTime)
        {
            InitializeUIElement();
            vm.IsLoadedFirstTime = true;
        }

        RestoreOriginalStatusBarColor();
    }

    private void RestoreOriginalStatusBarColor()
    {
        try
        {
            // A missing key or a non-Color value throws, and the exception is swallowed, so the
            // bar keeps its current color.
            statusBar.StatusBarColor = (Color)AppUtility.
                MergedDictionaries["Colors"]["lipstick"];
        }
        catch
        {
            // ignored
        }
    }

    public void InitializeUIElement()
    {

    }

    #endregion
}
