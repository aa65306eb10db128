using System.Collections.ObjectModel;
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.ViewModel.Transfer.ReceiveMoneyWesternUnion;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;

namespace LorvaVel.Corporate.Views.Transfer.ReceiveMoneyWesternUnion;

/// <summary>
/// The members of the Western Union receive page that its pieces and the amount renderer use and the
/// tree lacks: the view model and what TransferList and PushOpenWUReceiveTransfer hand the page ("2" the
/// transfer screen answer, "5" the template name, "20" the favourites, "21" their type); the amount's
/// price (Amount_textChanged, GetCommissionAndEquivalentAmount: GetWesternUnionCommissionAndExchangeRate)
/// and Next to ReceiveMoneyWesternUnionReview.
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
        if (vm.IsLoadedFirstTime)
            return;
        if (query.TryGetValue("2", out var parsed) && parsed is IList<BFDictionary<string, string>> response)
            vm.ParsedResponse = response;
        if (query.TryGetValue("5", out var template) && template is string name)
            vm.TemplateName = name;
        if (query.TryGetValue("20", out var favourites) && favourites is IList<FavoriteListModel> list)
            vm.FavList = list;
        if (query.TryGetValue("21", out var type) && type is string favType)
            vm.FavType = favType;
        var rows = vm.ParsedResponse ?? new List<BFDictionary<string, string>>();
        vm.HeaderText = DraraRiaResx.label_ReceiveMoneyWesternUnion;
        vm.AllAccountList = rows.Where(x => "44".Equals(x.GetValueOrDefault("1017"))).ToList();
        vm.AccountItemsSource = AppUtility.CreateDataSourceForFromAccountDropDown(AppUtility.CreateFromAccountDropDownModel(rows), BankFlexResx.label_main_small_case, BankFlexResx.label_account_small_case);
        vm.ExpectedCurrencyItemsSource = new ObservableCollection<PopupDropDownModel>(rows.Where(x => "93".Equals(x.GetValueOrDefault("1017")))
            .Select(x => new PopupDropDownModel(x["1043"], x["1043"]) { MaidenName = x["1043"] }));
        vm.IsLoadedFirstTime = true;
        AppUtility.DrarariaUtilityImpl?.HideLoader();
    }

    /// <summary>The amount changed: the price the bank quoted for the one before no longer holds.</summary>
    public void Amount_textChanged(object sender, EventArgs e)
    {
        vm.CommissionAndExchangeRateBundle = new BFDictionary<string, string>();
        vm.TransferFeeAmount = string.Empty;
        vm.EquivalentAmountForReceiver = string.Empty;
    }

    /// <summary>
    /// The bank's price of the payout (GetWesternUnionCommissionAndExchangeRate) for the account and the
    /// amount expected: its fee and what the account is credited, at the rate when the currencies differ.
    /// </summary>
    public async void GetCommissionAndEquivalentAmount()
    {
        var account = vm.ReceivingToItemSelected;
        var amount = Utility.ConvertToCultureInvariantAmount(vm.Amount.Value);
        if (string.IsNullOrEmpty(account?.AccountNumber) || string.IsNullOrEmpty(vm.ExpectedCurrencyCode) || AppUtility.ValidateAmount(amount))
        {
            AppUtility.DrarariaUtilityImpl?.HideLoader();
            return;
        }
        var response = await AppUtility.WebServiceManager.NativeMBGetWesternUnionCommissionAndExchangeRateAsync(new ObservableCollection<Dictionary<string, string>>
        {
            new() { { "1017", "62" }, { "1253", "RECEIVE_MONEY_FROM_WESTERN_UNION" }, { "1078", account.AccountNumber }, { "1036", amount }, { "1216", vm.ExpectedCurrencyCode }, { "1077", account.Currency } }
        });
        AppUtility.DrarariaUtilityImpl?.HideLoader();
        if (!Utility.CheckForException(response, this))
        {
            return;
        }
        var price = response.First(x => "102".Equals(x["1017"]));
        vm.CommissionAndExchangeRateBundle = price;
        vm.IsCrossCurrency = "True".Equals(price["1760"]);
        vm.ExchangeRate = price["1071"];
        vm.HighPriorityCurrency = price["1561"];
        vm.LowPriorityCurrency = price["1562"];
        vm.TransferFeeAmount = DraraRiaResx.label_transfer_fee + " " + AppUtility.ConvertAmountToCurrencySpecific(price["1756"], price["1085"]);
        vm.EquivalentAmountForReceiver = AppUtility.ConvertAmountToCurrencySpecific(price["1132"], price["1085"]);
    }

    /// <summary>
    /// Next: the account, the MTCN, the sender's first and last name and a priced amount; the review
    /// opens with the payout to confirm ("63").
    /// </summary>
    private async void Next_Clicked(object sender, EventArgs e)
    {
        vm.MTCN.IsNotValid = string.IsNullOrWhiteSpace(vm.MTCN.Value);
        vm.SenderFirstName.IsNotValid = string.IsNullOrWhiteSpace(vm.SenderFirstName.Value);
        vm.SenderLastName.IsNotValid = string.IsNullOrWhiteSpace(vm.SenderLastName.Value);
        var price = vm.CommissionAndExchangeRateBundle;
        if (vm.MTCN.IsNotValid || vm.SenderFirstName.IsNotValid || vm.SenderLastName.IsNotValid || !price.ContainsKey("1132"))
        {
            await AppUtility.DrarariaUtilityImpl?.ShowDrarariaAlert("Information", "Please selected required values!", "Ok", null, null, true, true);
            return;
        }
        var senderName = $"{vm.SenderFirstName.Value.Trim()} {vm.SenderLastName.Value.Trim()}";
        var map = new BFDictionary<string, string>
        {
            ["1078"] = vm.ReceivingToItemSelected.AccountNumber, ["1058"] = vm.ReceivingToItemSelected.AccountNumber, ["2230"] = vm.MTCN.Value.Trim(),
            ["1051"] = senderName, ["1036"] = price["1036"], ["1216"] = price["1216"], ["1077"] = price["1086"], ["1070"] = AppUtility.CurrentDate,
            ["1035"] = AppUtility.CurrentDate, ["1063"] = "Immediate",
        };
        var review = new ReviewDataModel
        {
            PaymentMap = map, CommitValues = price, ReceiverName = senderName, Currency = price["1216"], DestinationAccountNumber = vm.ReceivingTo.Value,
            DisplayAmount = AppUtility.ConvertAmountToCurrencySpecific(price["1036"], price["1216"]), EquivalentAmount = vm.EquivalentAmountForReceiver,
        };
        AppUtility.DrarariaUtilityImpl?.NavigateToAsync("ReceiveMoneyWesternUnionReview", new Dictionary<string, object> { { "63", review } });
    }
}
