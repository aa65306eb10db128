/*
 * Collects a Western Union send: the account, the receiver's first and last name, the destination
 * country and an amount. ApplyQueryAttributes fills the account and country drop-downs once, from
 * the transfer screen's answer. Next_Clicked checks the form, has the bank price the send, stores
 * the formatted fee, total and payout on the view model, and builds the payment map. It then opens
 * SendMoneyWesternUnionReview. Because pricing runs inside Next, every review it opens carries a
 * quote for the values on the form at that moment.
 */
using System.Collections.ObjectModel;
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.ViewModel.Transfer.SendMoneyWesternUnion;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;

namespace LorvaVel.Corporate.Views.Transfer.SendMoneyWesternUnion;

/// <summary>
/// The Western Union send form, absent from the tree: PushOpenWUSendTransfer opens it with the
/// transfer screen's answer ("2"), a template name ("5") and favourites ("20", "21"). Next prices
/// the send (GetWesternUnionCommissionAndExchangeRate) and opens SendMoneyWesternUnionReview.
/// </summary>
public partial class SendMoneyWesternUnion : ContentPage, IQueryAttributable
{
    private readonly SendMoneyWesternUnionViewModel _vm;
    /// <summary>
    /// Starts empty so the row filters below still work when "2" is absent. It keeps its value when
    /// the query brings no usable list.
    /// </summary>
    private IList<BFDictionary<string, string>> _parsedResponse = new List<BFDictionary<string, string>>();

    public SendMoneyWesternUnion(SendMoneyWesternUnionViewModel vm)
    {
        InitializeComponent();
        _vm = vm;
        _vm.ContentPage = this;
        BindingContext = _vm;
    }

    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        // IsLoadedFirstTime stops a later query, such as one on returning to the page, from
        // rebuilding the lists and clearing what was chosen.
        if (_vm.IsLoadedFirstTime || query == null)
        {
            return;
        }
        _parsedResponse = query.TryGetValue("2", out var parsed) && parsed is IList<BFDictionary<string, string>> rows ? rows : _parsedResponse;
        // IsFromTemplate is true only for a non-empty string under "5". IsFromFavorite is true
        // whenever "20" holds any non-null value.
        _vm.IsFromTemplate = query.TryGetValue("5", out var template) && !string.IsNullOrEmpty(template as string);
        _vm.IsFromFavorite = query.TryGetValue("20", out var favourites) && favourites != null;
        _vm.HeaderText = DraraRiaResx.label_SendMoneyToWesternUnion;
        // Rows whose 1017 is 44 are the accounts the user can pay from.
        _vm.AllAccountList = _parsedResponse.Where(x => "44".Equals(x.GetValueOrDefault("1017"))).ToList();
        _vm.AccountItemsSource = AppUtility.CreateDataSourceForFromAccountDropDown(AppUtility.CreateFromAccountDropDownModel(_parsedResponse), BankFlexResx.label_main_small_case, BankFlexResx.label_account_small_case);
        // Rows whose 1017 is 96 become countries. Each is labelled from 1735, with 1734 as its
        // option value, the same key the pricing request sends the chosen country under.
        _vm.DestinationCountryItemsSource = new ObservableCollection<PopupDropDownModel>(_parsedResponse.Where(x => "96".Equals(x.GetValueOrDefault("1017")))
            .Select(x => new PopupDropDownModel(x["1735"], x["1734"]) { MaidenName = x["1735"] }));
        _vm.IsLoadedFirstTime = true;
        AppUtility.DrarariaUtilityImpl?.HideLoader();
    }

    /// <summary>
    /// Next: the account, the receiver's first and last name, the country and an amount; the bank
    /// prices the send (its fee, what the receiver gets, the total) and the review opens with it ("63").
    /// </summary>
    private async void Next_Clicked(object sender, EventArgs e)
    {
        // Both name flags are set before the combined check, so each empty field shows its error
        // even when another check also fails.
        _vm.ReceiverFirstName.IsNotValid = string.IsNullOrWhiteSpace(_vm.ReceiverFirstName.Value);
        _vm.ReceiverLastName.IsNotValid = string.IsNullOrWhiteSpace(_vm.ReceiverLastName.Value);
        var account = _vm.TransferFromItemSelected;
        var amount = Utility.ConvertToCultureInvariantAmount(_vm.Amount.Value);
        // A true result from ValidateAmount on the invariant amount blocks the send, just as a
        // missing account or country does.
        if (string.IsNullOrEmpty(account?.AccountNumber) || string.IsNullOrEmpty(_vm.DestinationCountryCode) || _vm.ReceiverFirstName.IsNotValid
            || _vm.ReceiverLastName.IsNotValid || AppUtility.ValidateAmount(amount))
        {
            await AppUtility.DrarariaUtilityImpl?.ShowDrarariaAlert("Information", "Please selected required values!", "Ok", null, null, true, true);
            return;
        }
        AppUtility.DrarariaUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
        var response = await AppUtility.WebServiceManager.NativeMBGetWesternUnionCommissionAndExchangeRateAsync(new ObservableCollection<Dictionary<string, string>>
        {
            new() { { "1017", "62" }, { "1253", "SEND_MONEY_TO_WESTERN_UNION" }, { "1078", account.AccountNumber }, { "1036", amount }, { "1216", account.Currency }, { "1734", _vm.DestinationCountryCode } }
        });
        // The loader is hidden before the exception check, so it clears on both success and
        // failure.
        AppUtility.DrarariaUtilityImpl?.HideLoader();
        if (!Utility.CheckForException(response, this))
        {
            // On failure the view model keeps its previous pricing values and no review opens.
            return;
        }
        var price = response.First(x => "102".Equals(x["1017"]));
        _vm.CommissionAndExchangeRateBundle = price;
        // The raw fee is kept for the map. The fee and the total are formatted in the 1085
        // currency, the principal in 1216 and the payout in 1086.
        _vm.TransferFeeAmount = price["1756"];
        _vm.PrincipalAmountToDisplay = AppUtility.ConvertAmountToCurrencySpecific(price["1036"], price["1216"]);
        _vm.FeeAmountToDisplay = DraraRiaResx.label_transfer_fee + " " + AppUtility.ConvertAmountToCurrencySpecific(price["1756"], price["1085"]);
        _vm.TotalAmountToDisplay = AppUtility.ConvertAmountToCurrencySpecific(price["1132"], price["1085"]);
        _vm.PayoutAmount = price["1073"];
        _vm.PayoutAmountToDisplay = AppUtility.ConvertAmountToCurrencySpecific(price["1073"], price["1086"]);
        _vm.IsCommissionAndExchnageRateToShow = true;
        // The receiver name is the trimmed first and last names joined by one space: " Ana " and
        // "Cruz" give "Ana Cruz".
        var receiver = $"{_vm.ReceiverFirstName.Value.Trim()} {_vm.ReceiverLastName.Value.Trim()}";
        // 1036 and 1515 both take the priced 1036, 1070 and 1035 both take today's date, and 1077
        // takes the payout currency 1086.
        var map = new BFDictionary<string, string>
        {
            ["1078"] = account.AccountNumber, ["1754"] = account.Currency, ["1051"] = receiver, ["1734"] = _vm.DestinationCountryCode,
            ["1036"] = price["1036"], ["1515"] = price["1036"], ["1216"] = price["1216"], ["1077"] = price["1086"], ["1756"] = price["1756"],
            ["1070"] = AppUtility.CurrentDate, ["1035"] = AppUtility.CurrentDate, ["1063"] = "Immediate",
        };
        // Amount carries the formatted total, not the principal. TransferCurrency is the payout
        // currency, and fee visibility comes from the raw fee.
        var review = new ReviewDataModel
        {
            PaymentMap = map, CommitValues = price, SourceAccountNumber = _vm.TransferFrom.Value, ReceiverName = receiver, RecipientLocation = _vm.DestinationCountry.Value,
            DisplayAmount = _vm.PrincipalAmountToDisplay, Fee = _vm.FeeAmountToDisplay, IsTransferFeeVisible = !AppUtility.ValidateAmount(price["1756"]),
            EquivalentAmount = _vm.PayoutAmountToDisplay, Amount = _vm.TotalAmountToDisplay, TransferCurrency = price["1086"],
        };
        // "63" is the key SendMoneyWesternUnionReview reads its model from.
        AppUtility.DrarariaUtilityImpl?.NavigateToAsync("SendMoneyWesternUnionReview", new Dictionary<string, object> { { "63", review } });
    }
}
