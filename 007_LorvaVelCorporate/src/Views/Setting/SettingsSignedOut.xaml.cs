/*
 * Code-behind for a signed-out settings page that shares one SettingViewModel as its binding
 * context and keeps the page reference on it. Navigation query attributes start the UI setup: the
 * status bar color is reset, the version and app name are set, and the language list is built from
 * a comma-separated string of "locale-name" pairs with the stored culture preselected. The loader
 * is hidden only on the first navigation, guarded by a flag on the view model. Taps either close
 * the language popup or, after a debounce check, open the setup guide.
 */
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.ViewModel.Setting;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared;
using LorvaVel.Shared.Data;
using LorvaVel.Shared.Models;
using CommunityToolkit.Maui.Behaviors;
using CommunityToolkit.Maui.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;

namespace LorvaVel.Corporate.Views.Setting;

public partial class SettingsSignedOut : ContentPage, IQueryAttributable
{
    SettingViewModel vm;
    public SettingsSignedOut(SettingViewModel _vm)
	{
		InitializeComponent();
        vm = _vm;
        vm.RemoveSafeAreaInset(this);
        // The view model holds this page so that its own code can reach it.
        vm.ContentPage = this;
        BindingContext = vm;
    }
    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        RestoreOriginalStatusBarColor();
        InitializeUIElement();

    }

    protected override void OnNavigatedTo(NavigatedToEventArgs args)
    {
        base.OnNavigatedTo(args);
        // The flag lives on the shared view model, so later navigations to this page leave the
        // loader alone.
        if (!vm.IsLoadedFirstTime)
        {
            vm.IsLoadedFirstTime = true;
			AppUtility.DrarariaUtilityImpl.HideLoader(); 
        }
    }

    private void RestoreOriginalStatusBarColor()
    {
        try
        {
            // If the lookup or the cast fails, the error is swallowed and the status bar keeps its
            // current color.
            statusBar.StatusBarColor = (Color)AppUtility.MergedDictionaries!["Colors"]!["lipstick"];
        }
        catch (Exception)
        {
        }
    }

    public void InitializeUIElement()
    {
        vm.Version = AppUtility.AppVersion;
        PopulateLanguage();
        LanguagePopUp.SelectedItemChange += Language_Changed;
        appName.Text = AppUtility.GetResouceValueForChannel("label_app_name");
        BindingContext = vm;
    }

    void Language_Changed()
    {
        if (!string.IsNullOrEmpty(vm.LanguagesItemSelected.ToString()))
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
            });
        }
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
    }
    private void PopulateLanguage()
    {
        // Result blocks the calling thread until the database task completes.
        LorvaVelDatabase _database = AppUtility.GetDatabaseAsync().Result;

        string value = _database.CheckAndRetrieveAppProperty("APP_UI_CULTURE");
        if (string.IsNullOrEmpty(value))
        {
            value = "English (United States)";
            vm.Language = "English";
        }

        // This is queued on the main thread, so the lists and the selection change only after
        // PopulateLanguage has returned.
        MainThread.BeginInvokeOnMainThread(() =>
        {
            vm.LanguagesList.Clear();
            vm.LanguagesItemsSource.Clear();
            if (!string.IsNullOrEmpty(AppUtility.AppLanguages))
            {
                string[] splitted = AppUtility.AppLanguages.Split(',');
                if (splitted.Length > 0)
                {
                    foreach (string item in splitted)
                    {
                        // Each pair is split on every hyphen, giving index 0 as the locale and
                        // index 1 as the name; for example "de-Deutsch" gives Locale "de" and Name
                        // "Deutsch". Entries without a hyphen are skipped.
                        string[] splittedLan = item.Split("-");
                        if (splittedLan.Length > 1)
                        {
                            // This is a case-sensitive substring test against the stored culture,
                            // so a later entry that also matches overwrites the Language and
                            // Locale set by an earlier one.
                            if (!string.IsNullOrEmpty(value) && value.Contains(splittedLan[0]))
                            {
                                vm.Language = splittedLan[1];
                                vm.Locale = splittedLan[0];
                            }
                            //For ViewModel property
                            vm.LanguagesList.Add(new Language { Locale = splittedLan[0], Name = splittedLan[1] });
                            //For  popupmodel property.
                            vm.LanguagesItemsSource.Add(new PopupDropDownModel(splittedLan[1], splittedLan[0]));
                        }
                    }
                }
            }
            else
            {
                vm.LanguagesList.Add(new Language { Name = "English", Locale = "en" });
                vm.LanguagesItemsSource.Add(new PopupDropDownModel("English", "en"));
            }
            // Picks the first popup option whose value equals vm.Locale, or null when no option
            // matches.
            vm.LanguagesItemSelected = vm.LanguagesItemsSource.Where(x => x.OptionValue == vm.Locale)?.FirstOrDefault()!;

        });
    }
    private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        LanguagePopUp.IsVisible = false;
    }
    void ActivateTapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        // The debounce key is the tapped layout's Id, and the cast throws if the sender is not a
        // StackLayout.
        if (!EventDebouncer.ShouldBounce(((StackLayout)sender).Id.ToString()))
            return;
		AppUtility.DrarariaUtilityImpl?.PushOpenSetupGuide();
    }
}
