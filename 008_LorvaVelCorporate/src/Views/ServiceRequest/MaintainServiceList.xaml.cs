using LorvaVel.Corporate.ViewModel.ServiceRequest.MaintainRequest;

namespace LorvaVel.Corporate.ServiceRequest;

/// <summary>
/// My requests, opened from the service-request menu by route "MaintainServiceList"; shows the
/// view model's grouped requests.
/// </summary>
public partial class MaintainServiceList : ContentPage
{
    public MaintainServiceList()
    {
        InitializeComponent();
        BindingContext = new MaintainServiceListViewModel();
    }
}
