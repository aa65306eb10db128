#nullable disable
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Devices;
using Plugin.Maui.Biometric;
using System;
using System.Collections.Generic;
using LorvaVel.Shared;
using LorvaVel.Corporate.ViewModel;
using LorvaVel.Shared.Resources;
using LorvaVel.Shared.Models;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Maps;

using LorvaVel.Corporate.ViewModel.FixedDeposit;


#if IOS

using Foundation;

using UIKit;
using Microsoft.Maui.Controls.PlatformConfiguration;
#endif
namespace LorvaVel.Corporate.DepositAccount;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class DepositList : ContentPage, IQueryAttributable
{
    LorvaVel.Corporate.ViewModel.FixedDeposit.DepositListViewModel vm;

    public DepositList(DepositListViewModel _vm)
    {
        InitializeComponent();
        vm = _vm;
        vm.RemoveSafeAreaInset(this);
        vm.ContentPage = this;
        this.BindingContext = vm;

       
    }





    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {

        RestoreOriginalStatusBarColor();
        InitializeUIElement();

    }
    protected override void OnNavigatedTo(NavigatedToEventArgs args)
    {


        base.OnNavigatedTo(args);


        if (!vm.IsLoadedFirstTime)
        {

            vm.IsLoadedFirstTime = true;
            AppUtility.BankflexUtilityImpl.HideLoader();

        }

    }

    private void RestoreOriginalStatusBarColor()
    {
        try
        {
            statusBar.StatusBarColor = (Color)AppUtility.MergedDictionaries["Colors"]["lipstick"];
        }
        catch
        {
        }
    }



    public void InitializeUIElement()
    {




    }




    private async void FixedTapGestureRecognizer_Tapped(object sender, EventArgs e)
    {

        MainThread.BeginInvokeOnMainThread(async () =>
        {
            await AppUtility.ServiceImpl?.GetAllFixedDepositProductType();



        });




    }


    private void SavingTapTransferMenu_Tapped(object sender, EventArgs e)
    {

        MainThread.BeginInvokeOnMainThread(async () =>
        {


            var objectDB = AppUtility.GetDatabaseAsync().Result;
            objectDB.CheckAndCreateOrUpdateAppProperty("APP_HOME_PAGE", "app_page_6");


            AppUtility.BankflexUtilityImpl?.PushOpenFixedDeposit();

        });




    }



    protected override void OnAppearing()
    {

        base.OnAppearing();
    }




}
