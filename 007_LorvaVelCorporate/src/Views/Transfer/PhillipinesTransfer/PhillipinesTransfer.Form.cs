using System.Collections.ObjectModel;
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.ViewModel.Transfer.PhillipinesTransfer;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;

namespace LorvaVel.Corporate.Views.Transfer.PhillipinesTransfer;

/// <summary>
/// The constructor and query of the Philippines transfer form. Their only copies are in
/// PhillipinesTransfer.OtherAppConstructor.xaml.cs (another app's code, out of the build: its Authorize page,
/// AccountPickerParams and ModalHostControl are in no file of the tree); written anew from the
/// routes that open the page (TransferList "2"; PushOpenPhillipinesTransfer "2", "19", "20", "21").
/// With them, what the amount renderer calls on the page and no piece holds (Amount_textChanged,
/// GetCommissionAndEquivalentAmount: the bank's fee for the remittance) and the step to
/// PhillipinesTransferReview.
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
        vm.HeaderText = DraraRiaResx.label_PhillipinesTransfer;
        var rows = vm.ParsedResponse ?? new List<BFDictionary<string, string>>();
        vm.AllAccountList = rows.Where(x => "44".Equals(x.GetValueOrDefault("1017"))).ToList();
        vm.AccountItemsSource = AppUtility.CreateDataSourceForFromAccountDropDown(AppUtility.CreateFromAccountDropDownModel(rows), BankFlexResx.label_main_small_case, BankFlexResx.label_account_small_case);
        vm.IsLoadedFirstTime = true;
        AppUtility.DrarariaUtilityImpl?.HideLoader();
    }

    /// <summary>The amount changed: the price the bank quoted for the one before no longer holds.</summary>
    public void Amount_textChanged(object sender, EventArgs e)
    {
        vm.IsCommissionAndExchnageRateToShow = false;
        vm.CommissionAndExchangeRateBundle = new BFDictionary<string, string>();
    }

    /// <summary>
    /// The bank's price of the remittance for the account and amount on the form
    /// (RetrieveFeeForPhilippinesTransfer): its fee, what the receiver gets and the total debited.
    /// </summary>
    public async void GetCommissionAndEquivalentAmount()
    {
        var account = vm.TransferFromItemSelected;
        var amount = Utility.ConvertToCultureInvariantAmount(vm.Amount.Value);
        if (string.IsNullOrEmpty(account?.AccountNumber) || AppUtility.ValidateAmount(amount))
        {
            AppUtility.DrarariaUtilityImpl?.HideLoader();
            return;
        }
        var request = new ObservableCollection<Dictionary<string, string>>
        {
            new() { { "1017", "62" }, { "1253", "PHILLIPINES_TRANSFER" }, { "1078", account.AccountNumber }, { "1036", amount }, { "1216", account.Currency } }
        };
        var response = await AppUtility.WebServiceManager.NativeMBRetrieveFeeForPhilippinesTransferAsync(request);
        AppUtility.DrarariaUtilityImpl?.HideLoader();
        if (!Utility.CheckForException(response, this))
        {
            return;
        }
        var price = response.First(x => "102".Equals(x["1017"]));
        vm.CommissionAndExchangeRateBundle = price;
        vm.TransferFeeAmount = price["1756"];
        vm.FeeAmountToDisplay = DraraRiaResx.label_transfer_fee + " " + AppUtility.ConvertAmountToCurrencySpecific(price["1756"], price["1085"]);
        vm.ReceivingAmount = AppUtility.ConvertAmountToCurrencySpecific(price["1073"], price["1086"]);
        vm.TotalAmountToDisplay = AppUtility.ConvertAmountToCurrencySpecific(price["1132"], price["1085"]);
        vm.IsCommissionAndExchnageRateToShow = true;
    }

    /// <summary>
    /// Next: the beneficiary's first and last name and account, the account to pay from and an
    /// amount the bank has priced; the review opens with the payment ("62", "63").
    /// </summary>
    private async void Next_Clicked(object sender, EventArgs e)
    {
        vm.BeneficiaryFirstName.IsNotValid = string.IsNullOrWhiteSpace(vm.BeneficiaryFirstName.Value);
        vm.BeneficiaryLastName.IsNotValid = string.IsNullOrWhiteSpace(vm.BeneficiaryLastName.Value);
        vm.AccountNumber.IsNotValid = string.IsNullOrWhiteSpace(vm.AccountNumber.Value);
        var price = vm.CommissionAndExchangeRateBundle;
        if (vm.BeneficiaryFirstName.IsNotValid || vm.BeneficiaryLastName.IsNotValid || vm.AccountNumber.IsNotValid || !vm.IsCommissionAndExchnageRateToShow)
        {
            await AppUtility.DrarariaUtilityImpl?.ShowDrarariaAlert("Information", "Please selected required values!", "Ok", null, null, true, true);
            return;
        }
        var account = vm.TransferFromItemSelected;
        var receiver = string.Join(" ", new[] { vm.BeneficiaryFirstName.Value, vm.BeneficiaryMiddleName.Value, vm.BeneficiaryLastName.Value }.Where(x => !string.IsNullOrWhiteSpace(x)).Select(x => x.Trim()));
        var map = new BFDictionary<string, string>
        {
            ["1078"] = account.AccountNumber, ["1754"] = account.Currency, ["1058"] = vm.AccountNumber.Value.Trim(), ["1051"] = receiver,
            ["1036"] = price["1036"], ["1515"] = price["1036"], ["1216"] = price["1216"], ["1077"] = price["1086"], ["1756"] = price["1756"],
            ["1067"] = vm.RemarksNote.Value?.Trim() ?? string.Empty, ["1070"] = AppUtility.CurrentDate, ["1035"] = AppUtility.CurrentDate,
            ["1063"] = "Immediate",
        };
        var displayAmount = AppUtility.ConvertAmountToCurrencySpecific(price["1036"], price["1216"]);
        var confirmation = new VMPaymentConfirmation { PaymentMap = map };
        confirmation.TopSection.Add(new Detail { Value = vm.HeaderText, Style = "ConfirmationTitle" });
        confirmation.TopSection.Add(new Detail { Value = displayAmount, Style = "ConfirmationAmount" });
        confirmation.BottomSection.Add(new Detail { Value = receiver, Style = "Item1" });
        confirmation.BottomSection.Add(new Detail { Value = map["1058"], Style = "Item2" });
        confirmation.BottomSection.Add(new Detail { Value = vm.FeeAmountToDisplay, Style = "Item3" });
        var review = new ReviewDataModel
        {
            ExchangeRate = price["1071"], PaymentMap = map, SourceAccountNumber = vm.TransferFrom.Value, DestinationAccountNumber = map["1058"],
            Note = map["1067"], Amount = price["1036"], DisplayAmount = displayAmount, SourceAccountCurrency = account.Currency, TransferCurrency = price["1216"],
            Fee = price["1756"], IsShowRate = "True".Equals(price["1760"]), IsTransferFeeVisible = !AppUtility.ValidateAmount(price["1756"]),
            IsFeeVisible = !AppUtility.ValidateAmount(price["1756"]),
        };
        AppUtility.DrarariaUtilityImpl?.NavigateToAsync("PhillipinesTransferReview", new Dictionary<string, object> { { "62", confirmation }, { "63", review } });
    }
}
