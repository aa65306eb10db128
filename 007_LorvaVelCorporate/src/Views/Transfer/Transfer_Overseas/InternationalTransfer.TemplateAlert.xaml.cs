/*
 * Shows an alert that a transfer template was created, with a channel-specific title and the view
 * model's RetreiveTemplate passed to the alert as a callback.
 */
using LorvaVel.Corporate.ViewModel.Transfer.TransferOversea;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;
using CommunityToolkit.Maui.Behaviors;

namespace LorvaVel.Corporate.Views.Transfer.Transfer_Overseas
{
    public partial class InternationalTransfer : ContentPage, IQueryAttributable
    {
        /// <summary>
        /// Because this is async void, callers cannot await it, so their code keeps running before
        /// the user answers the alert.
        /// </summary>
        private async void retreiveTemplateAlert()
        {
            // If DrarariaUtilityImpl is null, the alert is skipped.
            if (AppUtility.DrarariaUtilityImpl == null)
                return;
            await AppUtility.DrarariaUtilityImpl?.ShowDrarariaAlert(
                AppUtility.GetResouceValueForChannel("drararia"),
                DraraRiaResx.template_Created_information,
                DraraRiaResx.btnYes,
                null,
                vm.RetreiveTemplate,
                true,
                true,
                null,
                "TEMPLATE_CREATE");
        }
    }
}
