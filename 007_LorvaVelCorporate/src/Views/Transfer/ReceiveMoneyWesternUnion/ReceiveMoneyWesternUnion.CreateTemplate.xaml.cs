/*
 * Handles the create-template button by showing an alert tagged TEMPLATE_CREATE, passing the view
 * model's RetreiveTemplate method to it as a delegate.
 */
using System;
using static LorvaVel.Shared.AppUtility;
using LorvaVel.Corporate.ViewModel.Transfer.ReceiveMoneyWesternUnion;
using LorvaVel.Shared.Resources;

namespace LorvaVel.Corporate.Views.Transfer.ReceiveMoneyWesternUnion;

public partial class ReceiveMoneyWesternUnion : ContentPage, IQueryAttributable
{
    private async void CreateTemplateClicked(object sender, EventArgs e)
    {
        // The title comes from the channel-specific resource lookup; the message and button text
        // come from BankFlexResx.
        await BankflexUtilityImpl?.ShowBankflexAlert(GetResouceValueForChannel("bankflex"),
                       BankFlexResx.template_Created_information,
                       BankFlexResx.btnYes,
                       null,
                       vm.RetreiveTemplate, true, true,
                       null, "TEMPLATE_CREATE");
    }
}
