/*
 * Displays an enquiry result by copying two entries of a response dictionary into the view model's
 * status and detail properties. The dictionary arrives in the navigation query under key "2".
 * Population happens only while IsLoadedFirstTime is false, and OnNavigatedTo sets that flag and
 * hides the loader, so later query deliveries only reset the status bar colour. Taps either call
 * the account service behind a loader or share a screenshot.
 */
namespace LorvaVel.Corporate.Transfer.WesternUnionTransactionEnquiry;

using LorvaVel.Corporate.ViewModel;
using LorvaVel.Corporate.ViewModel.Transfer.WesternUnionTransactionEnquiry;
using LorvaVel.Shared;
using LorvaVel.Shared.Resources;
using CommunityToolkit.Maui.Behaviors;
using Microsoft.Maui.Graphics;
using System;
using System.Collections.Generic;
using Color = Microsoft.Maui.Graphics.Color;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class Completion : ContentPage, IQueryAttributable
{
    private CompletionViewModel vm;

    public BFDictionary<string, string> ParsedResponse { get; set; }

    public Completion(CompletionViewModel _vm)
    {
        InitializeComponent();
        vm = _vm;
        vm.RemoveSafeAreaInset(this);
        vm.ContentPage = this;
        BindingContext = vm;
    }
    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        if (!vm.IsLoadedFirstTime)
        {
            // The type check skips a missing or differently typed entry, so ParsedResponse keeps
            // its previous value.
            if (query != null && query.ContainsKey("2") && query["2"] is BFDictionary<string, string>)
            {
                ParsedResponse = (BFDictionary<string, string>)query["2"];
            }
            InitializeUIElement();
        }
        // This runs on every query delivery, even after the first load.
        RestoreOriginalStatusBarColor();
    }

    protected override void OnNavigatedTo(NavigatedToEventArgs args)
    {
        base.OnNavigatedTo(args);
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
            // Any failure finding or casting the "lipstick" resource is swallowed, leaving the
            // current colour unchanged.
            statusBar.StatusBarColor = (Color)AppUtility.MergedDictionaries["Colors"]["lipstick"];
        }
        catch { }
    }

    public void InitializeUIElement()
    {
        Microsoft.Maui.Controls.NavigationPage.SetHasNavigationBar(this, false);
        Microsoft.Maui.Controls.NavigationPage.SetHasBackButton(this, false);
        Populate();
    }

    private void Populate()
    {
        vm.TransactionStatus = ParsedResponse["1066"];
        vm.TransactionDetail = ParsedResponse["1985"];
    }


    private void AbsoluteLayoutGrayTapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);
        AppUtility.ServiceImpl?.CallAccountService(null, true);
    }


    private async void ShareTapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        var imageBytes = await AppUtility.AppImpl?.CaptureScreenAsync(false);

        // The captured bytes are Base64-encoded because DownloadAndShareFile takes the image
        // content as a string.
        AppUtility.DownloadAndShareFile("to_share.png", Convert.ToBase64String(imageBytes));
    }
}
