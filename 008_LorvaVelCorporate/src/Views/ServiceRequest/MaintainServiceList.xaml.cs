/*
 * Builds the page bound to its view model and reloads the requests on every appearance. The load
 * shows the loader, asks the back end, keeps the service-request rows and groups them by status
 * before handing both forms to the view model. Returning to the page fetches again.
 */
using System.Collections.ObjectModel;
using Com.DraraRia.Common.Utils;
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.ViewModel.ServiceRequest.MaintainRequest;
using LorvaVel.Shared;
using LorvaVel.Shared.Resources;

namespace LorvaVel.Corporate.ServiceRequest;

/// <summary>
/// My requests, opened from the service-request menu by route "MaintainServiceList"; shows the
/// view model's grouped requests, which the bank's answer fills as the page appears.
/// </summary>
public partial class MaintainServiceList : ContentPage
{
    private readonly MaintainServiceListViewModel vm;

    public MaintainServiceList()
    {
        InitializeComponent();
        BindingContext = vm = new MaintainServiceListViewModel();
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
        // The load is async void and is not awaited, so the page shows at once and the list fills
        // when the answer arrives.
        RetrieveServiceRequests();
    }

    /// <summary>The company's service requests (id 1439, type 1444, made 1442, status 1105, what was asked 2377), grouped by their status.</summary>
    private async void RetrieveServiceRequests()
    {
        AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
        var request = new Dictionary<string, string> { { "1017", "62" } };
        var response = await AppUtility.WebServiceManager.NativeMBGetAllServiceRequestDetailsAsync(new ObservableCollection<Dictionary<string, string>> { request });
        AppUtility.BankflexUtilityImpl?.HideLoader();
        // On a failed check nothing is assigned, so the view model keeps the previous load's
        // lists.
        if (!Utility.CheckForException(response, this))
        {
            return;
        }
        vm.serviceResponse = response;
        vm.AllServiceList = response.Where(x => DataBundleNameKeys.SERVICE_REQUEST_DATA_BUNDLE.Equals(x["1017"])).ToList();
        // Groups keep the order in which each status first appears. OrderID is the group's index:
        // statuses PENDING, APPROVED, PENDING give PENDING "0" with two requests and APPROVED "1".
        var groups = vm.AllServiceList.GroupBy(x => x["1105"]).Select((requests, i) =>
        {
            var group = new MaintainServiceListDetail { Heading = requests.Key, HeadingId = requests.Key, OrderID = i.ToString() };
            group.AddRange(requests.Select(x => new MaintainServiceListSummaryModel
            {
                ServiceId = x["1439"], ServiceType = AppUtility.GetResource(x["1444"]) ?? x["1444"], ServiceDetail = x["2377"], ServiceDate = x["1442"],
            }));
            return group;
        }).ToList();
        // Both properties get the same group objects, and the collection is new on each load.
        vm.GroupListObjects = new ObservableCollection<MaintainServiceListDetail>(groups);
        vm.Groupedlist = groups;
    }
}
