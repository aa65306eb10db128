using LorvaVel.Corporate.ViewModel.Transfer.PhillipinesTransfer;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;

namespace LorvaVel.Corporate.Views.Transfer.PhillipinesTransfer;

/// <summary>
/// The constructor and query of the Philippines transfer form. Their only copies are in
/// PhillipinesTransfer.3.xaml.cs (another app's code, out of the build: its Authorize page,
/// AccountPickerParams and ModalHostControl are in no file of the tree); written anew from the
/// routes that open the page (TransferList "2"; PushOpenPhillipinesTransfer "2", "19", "20", "21").
/// </summary>
public partial class PhillipinesTransfer
{
    private readonly PhillipinesTransferViewModel vm;

    public PhillipinesTransfer(PhillipinesTransferViewModel _vm)
    {
        InitializeComponent();
        vm = _vm;
        vm.ContentPage = this;
        BindingContext = vm;
        ApplyBeneficiaryFieldBindings();
    }

    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        if (vm.IsLoadedFirstTime || query == null)
        {
            return;
        }
        vm.ParsedResponse = query.TryGetValue("2", out var parsed) ? parsed as IList<BFDictionary<string, string>> : null;
        vm.TranBundle = query.TryGetValue("19", out var bundle) ? bundle as BFDictionary<string, string> : null;
        vm.favList = query.TryGetValue("20", out var fav) ? fav as IList<FavoriteListModel> : null;
        vm.FavType = query.TryGetValue("21", out var type) ? type as string : null;
        vm.IsLoadedFirstTime = true;
        AppUtility.DrarariaUtilityImpl?.HideLoader();
    }
}
