using System.Collections.ObjectModel;
using LorvaVel.Corporate.ViewModel.Transfer.BakongTransfer;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;

namespace LorvaVel.Corporate.Views.Transfer.BakongTransfer;

/// <summary>
/// The destination step of a Bakong transfer, absent from the tree: the transfer menu and
/// PushOpenBakongTransfer open it with the transfer screen's answer ("2", asked with the
/// participant banks, 2293) and a template or favourite ("23", "20"); the bank tapped goes on,
/// with the rest, to the BakongTransfer form (PushOpenBakongFromFavourite, "27").
/// </summary>
public partial class BakongTransferDestination : ContentPage, IQueryAttributable
{
    private readonly VMBakongTransferBank _vm;

    public BakongTransferDestination(VMBakongTransferBank vm)
    {
        InitializeComponent();
        _vm = vm;
        _vm.ContentPage = this;
        BindingContext = _vm;
    }

    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        if (_vm.IsLoadedFirstTime || query == null)
        {
            return;
        }
        _vm.ParsedResponse = query.TryGetValue("2", out var parsed) ? parsed as IList<BFDictionary<string, string>> : null;
        _vm.TemplatesName = query.TryGetValue("23", out var name) ? name as string ?? string.Empty : string.Empty;
        _vm.FavList = query.TryGetValue("20", out var fav) ? fav as IList<FavoriteListModel> : null;
        _vm.HeaderText = DraraRiaResx.label_bakong_transfer;
        _vm.DestBankItemsSource = new ObservableCollection<PopupDropDownModel>((_vm.ParsedResponse ?? new List<BFDictionary<string, string>>())
            .Where(x => "94".Equals(x.GetValueOrDefault("1017")))
            .Select(x => new PopupDropDownModel(x["1316"], x["1634"]) { SwiftBic = x.GetValueOrDefault("1315") }));
        _vm.IsLoadedFirstTime = true;
    }

    /// <summary>A bank tapped: the form opens for a transfer to it.</summary>
    private void Bank_Tapped(object sender, EventArgs e)
    {
        if ((sender as BindableObject)?.BindingContext is not PopupDropDownModel bank)
        {
            return;
        }
        _vm.DestList = new DomesticPaymentDestModel { BankName = bank.OptionText, BankCode = bank.OptionValue, SwiftBic = bank.SwiftBic };
        AppUtility.BankflexUtilityImpl?.PushOpenBakongFromFavourite(_vm.ParsedResponse, _vm.TemplatesName, _vm.FavList, _vm.DestList, _vm.FavType);
    }
}
