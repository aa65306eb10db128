/*
 * Code-behind for a home page that receives its HomeViewModel by constructor, binds it, and turns
 * taps on the page's elements into navigation calls through AppUtility.DrarariaUtilityImpl. Each
 * time query attributes arrive, one-time UI setup runs only while the view model's
 * IsLoadedFirstTime flag is false, and then the status bar color is reset. Most tap handlers
 * continue only when EventDebouncer.ShouldBounce returns true for the tapped element's Id. Because
 * every navigation call is null-conditional, nothing happens while DrarariaUtilityImpl is unset.
 */
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.ViewModel;
using LorvaVel.Corporate.ViewModel.BillPayment;
using LorvaVel.Corporate.ViewModel.Home;
using LorvaVel.Corporate.ViewModel.More;
using LorvaVel.Corporate.ViewModel.Notifications;
using CommunityToolkit.Maui.Behaviors;
using CommunityToolkit.Maui.Converters;
using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Numerics;
using System.ComponentModel.Design;
using System.Runtime.CompilerServices;
using LorvaVel.Shared;
using Microsoft.Maui.Controls.Shapes;

namespace LorvaVel.Corporate.Views.Home;

public partial class HomeNew : ContentPage, IQueryAttributable
{

    HomeViewModel vm;

    public HomeNew(HomeViewModel _vm)
	{

        InitializeComponent();

        vm = _vm;

        vm.RemoveSafeAreaInset(this);
        
        // Gives the view model a reference back to this page, so it must be set before the view
        // model needs the page.
        vm.ContentPage = this;

        BindingContext = vm;
    }

    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        // The flag lives on the view model, so setup runs once per view model instance rather than
        // once per call.
        if (!vm.IsLoadedFirstTime)
        {
            InitializeUIElement();

            vm.IsLoadedFirstTime = true;
        }

        // Runs on every call, not only the first, so the status bar is reset each time attributes
        // are applied.
        RestoreOriginalStatusBarColor();
    }

    private void RestoreOriginalStatusBarColor()
    {
        try
        {
            // Looks up "white" in the "Colors" merged dictionary; any failure, such as a missing
            // key or a non-Color value, is swallowed and leaves the bar color unchanged.
            statusBar.StatusBarColor = (Color)AppUtility.MergedDictionaries["Colors"]["white"];
        }
        catch
        {
        }
    }

    public void InitializeUIElement()
    {

    }

    /// <summary>
    /// Returning true marks the back press as handled, so the hardware back button does not pop
    /// this page.
    /// </summary>
    protected override bool OnBackButtonPressed()
    {
        return true;
    }

    #region Listeners



    private void TransferTapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        // The cast requires the sender to be a Frame; any other element type throws
        // InvalidCastException before navigation.
        if(!EventDebouncer.ShouldBounce(((Frame)sender).Id.ToString())) 
            return;

        AppUtility.DrarariaUtilityImpl?.PushOpenTransferList();
    }

    private void CardsTapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        if (!EventDebouncer.ShouldBounce(((Frame)sender).Id.ToString()))
            return;

        AppUtility.DrarariaUtilityImpl?.PushOpenPhysicalCard();
    }

    private void BillPaymentTapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        if (!EventDebouncer.ShouldBounce(((Frame)sender).Id.ToString()))
            return;

        AppUtility.DrarariaUtilityImpl?.PushOpenBillPaymentList();
    }

    private void FixedDepositTapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        if (!EventDebouncer.ShouldBounce(((Frame)sender).Id.ToString()))
            return;

        IDictionary<string, object> Param = new Dictionary<string, object>{};

        AppUtility.DrarariaUtilityImpl?.NavigateToAsync("FixedDeposit", Param);
    }

    private void FavoritesListTapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        if (!EventDebouncer.ShouldBounce(((Frame)sender).Id.ToString()))
            return;

        // The favorites list receives exactly one parameter, key "16" with value "TRANSFER".
        IDictionary<string, object> Param = new Dictionary<string, object> { { "16", "TRANSFER" } };

        AppUtility.DrarariaUtilityImpl?.NavigateToAsync("FavoritesList", Param);
    }

    private void TopUpListTapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        AppUtility.DrarariaUtilityImpl?.PushOpenTopUpList();
    }

    private void AccountSummaryTapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        if (!EventDebouncer.ShouldBounce(((Frame)sender).Id.ToString()))
            return;

        AppUtility.DrarariaUtilityImpl?.PushOpenAccountSummary(null);
    }



    private void NotificationsTapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        if (!EventDebouncer.ShouldBounce(((Frame)sender).Id.ToString()))
            return;


        IDictionary<string, object> Param = new Dictionary<string, object> { };

        AppUtility.DrarariaUtilityImpl?.NavigateToAsync("Notifications", Param);
    }

    private void MoreTapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        if (!EventDebouncer.ShouldBounce(((Frame)sender).Id.ToString()))
            return;

        AppUtility.DrarariaUtilityImpl?.PushOpenMore(null);
    }

    private void Promo1TapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        // This handler casts the sender to Image instead of Frame, so it must be attached to an
        // Image.
        if (!EventDebouncer.ShouldBounce(((Image)sender).Id.ToString()))
            return;

        IDictionary<string, object> Param = new Dictionary<string, object> { };

        AppUtility.DrarariaUtilityImpl?.NavigateToAsync("PromotionDetails", Param);
    }
    #endregion

}
