using System.Collections.ObjectModel;
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.ViewModel.Home;
using LorvaVel.Shared;
using LorvaVel.Shared.Resources;

namespace LorvaVel.Corporate.Views.Home;

/// <summary>
/// What HomeGuest's pieces call and none of them holds: its view model, the banner lists the
/// promotions are built from, the query (key "2": the bank's promotional banners, or none), and
/// the loan tile's request.
/// </summary>
public partial class HomeGuest
{
    private readonly HomeGuestViewModel vm = new HomeGuestViewModel();
    private DateTime dtCurrentDate;
    // The banners (1017 = 138) and their details (1017 = 137), as Home reads them.
    private IList<BFDictionary<string, string>> pb = new List<BFDictionary<string, string>>();
    private IList<BFDictionary<string, string>> pbd = new List<BFDictionary<string, string>>();

    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        if (vm.IsLoadedFirstTime)
        {
            return;
        }
        vm.IsLoadedFirstTime = true;
        vm.ContentPage = this;
        BindingContext = vm;
        vm.ParsedResponse = query != null && query.TryGetValue("2", out var response) ? response as IList<BFDictionary<string, string>> : null;
        if (vm.ParsedResponse != null)
        {
            pb = vm.ParsedResponse.Where(x => "138".Equals(x.GetValueOrDefault("1017"))).ToList();
            pbd = vm.ParsedResponse.Where(x => "137".Equals(x.GetValueOrDefault("1017"))).ToList();
        }
        CreateCollectionOfBanners();
    }

    private async void GetLoanDetails()
    {
        AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
        var request = new ObservableCollection<Dictionary<string, string>>
        {
            new Dictionary<string, string> { { "1017", "62" }, { "1728", false.ToString() } }
        };
        var response = await AppUtility.WebServiceManager.NativeMBGetLoanApplicationDetailsAsync(request);
        AppUtility.BankflexUtilityImpl?.HideLoader();
        if (Utility.CheckForException(response, this))
        {
            AppUtility.BankflexUtilityImpl?.PushOpenLoanForm02(true, response);
        }
    }
}
