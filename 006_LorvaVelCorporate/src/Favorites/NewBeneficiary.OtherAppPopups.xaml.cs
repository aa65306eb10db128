/*
 * Page handlers that hide the message/error popup and navigate back through Shell, popping one
 * extra page when the beneficiary edit flag, the new-beneficiary flag or FlagFavShowOneTime is
 * set.
 */
using CommunityToolkit.Maui.Views;
using LorvaVel.Shared.Models;
using LorvaVel.Corporate.Bff;
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.Helpers;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.Resources.Strings;
using LorvaVel.Corporate.ViewModel.Favourite;
using LorvaVel.Corporate.ViewPopUps;
using LorvaVel.Corporate.Views;
using LorvaVel.ViewsFP;
using Drararia.Models;
using Microsoft.Maui.Controls;
using System;

namespace LorvaVel.Corporate.Favorites;

public partial class NewBeneficiary : ContentPage, IQueryAttributable
{
	NewBeneficiaryViewModel vm;
    public NewBeneficiary()
	{
		InitializeComponent();
        // Runs after InitializeComponent, so the cast sees the binding context as loaded; a
        // context of another type throws InvalidCastException.
        vm = (NewBeneficiaryViewModel)BindingContext;
    }

    private async void OkToPopup(object sender, EventArgs e)
    {
        // OK and Cancel behave identically: each only hides the popup, leaving view model state
        // untouched.
        await popupLayout.TransitionToState(popupMessage, popupError, PopupLayout.PopupStates.Hidden);
    }
    private async void CancelToPopup(object sender, EventArgs e)
    {
        await popupLayout.TransitionToState(popupMessage, popupError, PopupLayout.PopupStates.Hidden);
    }

    public async void onBack (object sender, EventArgs e)
    {
        if (AppSettings.BeneficiaryDetailsEdit || AppSettings.BeneficiaryDetailsNew || FlagFavShowOneTime)
        {
            // "../.." pops two pages off the Shell navigation stack, whereas the else branch pops
            // one.
            await Shell.Current.GoToAsync("../..");
        }
        else
        {
            await Shell.Current.GoToAsync("..");
        }                        
    }  
}
