/*
 * Raises a shared alert from the domestic bank transfer page, built from localized resource text
 * and handed the view model's RetreiveTemplate.
 */
using LorvaVel.Corporate.ViewModel.Transfer.TransferDomestic;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;
using CommunityToolkit.Maui.Core.Extensions;
using System;
using static Microsoft.Maui.ApplicationModel.Permissions;

namespace LorvaVel.Corporate.Views.Transfer.TransferDomesticBank;

public partial class TransferDomesticBank : ContentPage, IQueryAttributable
{
    

     /// <summary>
     /// Being async void, callers cannot await it; control returns to them at the first await.
     /// </summary>
     async void Saveasblock()
    {
       
        // Title resolves per channel; message and Yes label come from BankFlexResx, with
        // "TEMPLATE_CREATE" as the final argument.
        await AppUtility.BankflexUtilityImpl?.ShowBankflexAlert(AppUtility.GetResouceValueForChannel("bankflex"), BankFlexResx.template_Created_information, BankFlexResx.btnYes, null, _vm.RetreiveTemplate, true, true, null, "TEMPLATE_CREATE");

    }
}
