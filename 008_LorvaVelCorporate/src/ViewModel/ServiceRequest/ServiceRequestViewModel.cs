/*
 * Sets the service request menu screen's header text and navigation colour, and marks it as a main
 * menu screen.
 */
using LorvaVel.Corporate.Models;
using LorvaVel.Shared;
using LorvaVel.Shared.Resources;
using Microsoft.Maui.Controls.Shapes;
namespace LorvaVel.Corporate.ViewModel.ServiceRequest
{
    public class ServiceRequestViewModel : ViewModelBase
    {
        public ServiceRequestViewModel()
        {
            HeaderText = DraraRiaResx.label_service_request;
            NavigationBackgroundColor = "#0a3b7d";
            IsMainMenuScreen = true;
        }
    }
}
