using LorvaVel.Corporate.ViewModel.ServiceRequest;
using LorvaVel.Shared;

namespace LorvaVel.Corporate.Views.ServiceRequest;

/// <summary>
/// The service-request menu, opened from More by route "ServiceRequest": each entry opens its
/// screen by the route AppShell registers for it.
/// </summary>
public partial class ServiceRequest : ContentPage
{
    public ServiceRequest()
    {
        InitializeComponent();
        BindingContext = new ServiceRequestViewModel();
    }

    private void ChequeBookRequest_Clicked(object sender, EventArgs e)
    {
        AppUtility.BankflexUtilityImpl?.NavigateToAsync("ChequeBookRequest");
    }

    private void MyRequests_Clicked(object sender, EventArgs e)
    {
        AppUtility.BankflexUtilityImpl?.NavigateToAsync("MaintainServiceList");
    }
}
