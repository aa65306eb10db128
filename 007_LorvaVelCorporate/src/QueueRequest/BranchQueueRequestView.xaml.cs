/*
 * Shows one queue request on a page, taken from a list of string dictionaries passed in under
 * navigation query key "2". ApplyQueryAttributes stores that list on the view model and fills the
 * display properties only while IsLoadedFirstTime is false, a flag that OnNavigatedTo sets. After
 * that, later query applications skip repopulating. Each time query attributes arrive, the status
 * bar color is reset and the loader is hidden.
 */
using System.Collections.Generic;
using LorvaVel.Corporate.ViewModel.QueueRequest;
using LorvaVel.Corporate.ViewModel;
using LorvaVel.Shared;
using LorvaVel.Shared.Resources;
using System.Linq;
using CommunityToolkit.Maui.Behaviors;
namespace LorvaVel.Corporate.QueueRequest;

public partial class BranchQueueRequestView : ContentPage, IQueryAttributable
{
    private BranchQueueRequestViewViewModel vm = null;
    public BranchQueueRequestView(BranchQueueRequestViewViewModel _vm)
    {
        InitializeComponent();
        vm = _vm;
        vm.RemoveSafeAreaInset(this);
        vm.ContentPage = this;
        BindingContext = vm;
    }
    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        if (!vm.IsLoadedFirstTime)
        {
            // Only a list of the expected type is stored; otherwise serviceResponse keeps its
            // earlier value and population still runs on it.
            if (query != null && query.ContainsKey("2") && query["2"] is IList<BFDictionary<string, string>>)
            {
                vm.serviceResponse = query["2"] as IList<BFDictionary<string, string>>;
            }
            InitializeUIElement();
        }
        RestoreOriginalStatusBarColor();
        AppUtility.DrarariaUtilityImpl?.HideLoader();
    }
    protected override void OnNavigatedTo(NavigatedToEventArgs args)
    {
        base.OnNavigatedTo(args);
        if (!vm.IsLoadedFirstTime)
        {
            vm.IsLoadedFirstTime = true;
            AppUtility.DrarariaUtilityImpl.HideLoader();
        }
    }
    private void RestoreOriginalStatusBarColor()
    {
        try
        {
            // Any failure reading the color resource is swallowed, which leaves the current bar
            // color.
            statusBar.StatusBarColor = (Color)AppUtility.MergedDictionaries["Colors"]["white"];
        }
        catch (Exception) { }
    }
    public void InitializeUIElement()
    {
        PopulateData(vm.serviceResponse);
        BindingContext = vm;
    }
    public void PopulateData(IList<BFDictionary<string, string>> response)
    {

        // Only the first entry whose "1017" value equals "22" is used; if none matches, every
        // view-model field stays unchanged.
        if (response.Any(x => x["1017"].Equals("22")))
        {
            var detail = response.First(x => x["1017"].Equals("22"));
            if (detail is not null)
            {
                vm.Service = detail["1253"];
                vm.Amount = detail["1036"];
                vm.Currency = detail["1043"];
                vm.QueueDate = detail["2105"];
                vm.QueueTime = detail["2106"];
                vm.RequestDate = detail["1442"];
                // Notes come from localized resources, not from the response.
                vm.Notes = DraraRiaResx.queuerequest_note;
                vm.QueueNumber = detail["2107"];
                vm.BranchName = detail["1680"];
            }
        }
    }
}
