using LorvaVel.Corporate.ViewModel.Transfer.ReceiveMoneyWesternUnion;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;

namespace LorvaVel.Corporate.Views.Transfer.ReceiveMoneyWesternUnion;

/// <summary>
/// The members of the Western Union receive page that its pieces use and the tree lacks: the view
/// model and what TransferList and PushOpenWUReceiveTransfer hand the page ("2" the transfer screen
/// answer, "5" the template name, "20" the favourites, "21" their type).
/// </summary>
public partial class ReceiveMoneyWesternUnion
{
    private readonly ReceiveMoneyWesternUnionViewModel vm;

    public ReceiveMoneyWesternUnion(ReceiveMoneyWesternUnionViewModel vm)
    {
        InitializeComponent();
        this.vm = vm;
        vm.ContentPage = this;
        BindingContext = vm;
    }

    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        if (query.TryGetValue("2", out var parsed) && parsed is IList<BFDictionary<string, string>> response)
            vm.ParsedResponse = response;
        if (query.TryGetValue("5", out var template) && template is string name)
            vm.TemplateName = name;
        if (query.TryGetValue("20", out var favourites) && favourites is IList<FavoriteListModel> list)
            vm.FavList = list;
        if (query.TryGetValue("21", out var type) && type is string favType)
            vm.FavType = favType;
    }
}
