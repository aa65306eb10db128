using System.Collections.ObjectModel;
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.ViewModel.Transfer.TransferOversea;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;

namespace LorvaVel.Corporate.Views.Transfer.Transfer_Overseas;

/// <summary>
/// The international transfer form (its own pieces are another app's design and stay out), written from
/// its callers and from the same-bank form (TransferToCABAcc/Payment): TransferList, LeftDrawer and
/// PushOpenOverseasPaymentBeneficiary hand it the transfer screen's answer ("2") and the commercial
/// rates ("158"), and MaintainAuthorization an instruction sent back for editing ("199"); Next builds the
/// payment InternationalTransferReview sends to PerformOverseasPaymentForCreate.
/// </summary>
public partial class InternationalTransfer : ContentPage, IQueryAttributable
{
    private readonly InternationalTransferViewModel vm;

    public InternationalTransfer(InternationalTransferViewModel vm)
    {
        InitializeComponent();
        this.vm = vm;
        vm.ContentPage = this;
        BindingContext = vm;
    }

    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        if (vm.IsLoadedFirstTime || query == null)
            return;
        if (query.TryGetValue("158", out var rates) && rates is IList<BFDictionary<string, string>> commercialRates)
            vm.CommertialExchangeRates = commercialRates;
        if (query.TryGetValue("2", out var parsed) && parsed is IList<BFDictionary<string, string>> response)
        {
            vm.ParsedResponse = response;
            Populate(response);
        }
        if (query.TryGetValue("199", out var edit) && edit is IList<BFDictionary<string, string>> editInstruction)
        {
            vm.EditInstructionData = editInstruction;
            PopulateEditInstructionDetail();
        }
        vm.IsLoadedFirstTime = true;
        AppUtility.DrarariaUtilityImpl?.HideLoader();
    }

    /// <summary>The accounts (44), the overseas beneficiaries (47/38), the currencies (93) and the charge payers.</summary>
    private void Populate(IList<BFDictionary<string, string>> response)
    {
        vm.AllAccountList = response.Where(x => "44".Equals(x["1017"])).ToList();
        vm.EquivalentDataBundle = response.Where(x => "142".Equals(x["1017"])).ToList();
        vm.AllBeneficiaryList = response.Where(x => ("47".Equals(x["1017"]) || "38".Equals(x["1017"])) && "ACTIVE".Equals(x.GetValueOrDefault("1105"))).ToList();
        vm.OriginalTransferCurrencyList = response.Where(x => "93".Equals(x["1017"])).Select(x => new PopupDropDownModel(x["1043"], x["1043"])).ToList();
        vm.PaymentCurrencyItemsSource = new ObservableCollection<PopupDropDownModel>(vm.OriginalTransferCurrencyList);
        vm.AccountItemsSource = AppUtility.CreateDataSourceForFromAccountDropDown(AppUtility.CreateFromAccountDropDownModel(response),
            BankFlexResx.label_main_small_case, BankFlexResx.label_account_small_case);
        vm.BeneficiaryItemsSource = new ObservableCollection<PopupDropDownModel>(vm.AllBeneficiaryList.Select(b =>
            new PopupDropDownModel($"{b["1051"]} - {b["1055"]} - {b["1058"]}", b["1058"]) { Currency = b["1043"] }));
        vm.WhoShallPayItemsSource = new ObservableCollection<PopupDropDownModel>(new[] { "OUR", "BEN", "SHA" }
            .Select(code => new PopupDropDownModel(AppUtility.GetResource("COMMISSION_TYPE_" + code), code)));
    }

    /// <summary>An instruction sent back for editing (its row 22) fills the form again: its choices picked, amount and purpose, then priced.</summary>
    private void PopulateEditInstructionDetail()
    {
        var row = vm.EditInstructionData.FirstOrDefault(x => "22".Equals(x["1017"]));
        if (row == null)
            return;
        ddlTransferFrom.SelectedItem = vm.AccountItemsSource.FirstOrDefault(a => a.AccountNumber == row["1078"]);
        ddlBeneficiary.SelectedItem = vm.BeneficiaryItemsSource.FirstOrDefault(b => b.OptionValue == row["1058"]);
        ddlCurrency.SelectedItem = vm.PaymentCurrencyItemsSource.FirstOrDefault(c => c.OptionValue == row["1216"]);
        ddlWhoShallPay.SelectedItem = vm.WhoShallPayItemsSource.FirstOrDefault(w => w.OptionValue == row.GetValueOrDefault("1555"));
        vm.Amount.Value = row["1171"];
        vm.Notes.Value = row["1067"];
        GetCommissionAndEquivalentAmount();
    }

    /// <summary>A choice picked from a drop-down goes to the view model, whose setters do the rest.</summary>
    private void Choice_Changed(object sender, EventArgs e)
    {
        if (sender is not Picker { SelectedItem: PopupDropDownModel item } picker)
            return;
        if (picker == ddlTransferFrom) vm.TransferFromItemSelected = item;
        else if (picker == ddlBeneficiary) vm.BeneficiaryItemSelected = item;
        else if (picker == ddlCurrency) vm.PaymentCurrencyItemSelected = item;
        else if (picker == ddlWhoShallPay) vm.WhoShallPayItemSelected = item;
    }

    /// <summary>
    /// The amount typed (the amount renderer calls this once it loses focus): the bank prices it from the
    /// chosen account in the payment currency, and the fee and the rate are shown.
    /// </summary>
    public async void GetCommissionAndEquivalentAmount()
    {
        var account = vm.TransferFromItemSelected;
        var currency = vm.PaymentCurrencyItemSelected?.OptionValue;
        if (string.IsNullOrEmpty(account?.AccountNumber) || string.IsNullOrEmpty(currency) || AppUtility.ValidateAmount(vm.Amount.Value))
            return;
        var quote = await AppUtility.WebServiceManager.NativeMBGetCommissionAndEquivalentAmountAsync(new ObservableCollection<Dictionary<string, string>>
        {
            new() { { "1017", "62" }, { "1253", "INTERNATIONAL_PAYMENTS" }, { "1036", Utility.ConvertToCultureInvariantAmount(vm.Amount.Value) }, { "1731", currency },
                { "1078", account.AccountNumber }, { "1754", account.Currency }, { "2309", currency } }
        });
        if (!Utility.CheckForException(quote, this))
            return;
        var priced = quote.First(x => "102".Equals(x["1017"]));
        vm.TransferFeeAmount = priced["1756"];
        vm.TransferFee = AppUtility.ConvertAmountToCurrencySpecific(priced["1756"], account.Currency);
        vm.TransferFeeVisible = !AppUtility.ValidateAmount(priced["1756"]);
        vm.ExchangeRate = priced["1071"];
        vm.HighPriorityCurr = priced["1561"];
        vm.LowPriorityCurr = priced["1562"];
        vm.isShowRate = "True".Equals(priced["1760"]);
        vm.DisplayRateConversion = $"{AppUtility.ConvertAmountToCurrencySpecific("1", vm.LowPriorityCurr)} = {vm.ExchangeRate} {vm.HighPriorityCurr}";
        vm.HashData = priced["1554"];
    }

    /// <summary>Each required choice and entry marked when missing; true when all are there.</summary>
    private bool ValidateForm()
    {
        vm.TransferFrom.IsNotValid = string.IsNullOrEmpty(vm.TransferFromItemSelected?.AccountNumber);
        vm.Beneficiary.IsNotValid = string.IsNullOrEmpty(vm.BeneficiaryItemSelected?.OptionValue);
        vm.PaymentCurrency.IsNotValid = string.IsNullOrEmpty(vm.PaymentCurrencyItemSelected?.OptionValue);
        vm.Amount.IsNotValid = AppUtility.ValidateAmount(vm.Amount.Value);
        vm.WhoShallPay.IsNotValid = string.IsNullOrEmpty(vm.WhoShallPayItemSelected?.OptionValue);
        vm.Notes.IsNotValid = string.IsNullOrWhiteSpace(vm.Notes.Value);
        return !(vm.TransferFrom.IsNotValid || vm.Beneficiary.IsNotValid || vm.PaymentCurrency.IsNotValid
            || vm.Amount.IsNotValid || vm.WhoShallPay.IsNotValid || vm.Notes.IsNotValid);
    }

    /// <summary>
    /// The overseas payment as the review sends it: source account (1078, and 102 which the review reads
    /// as the sender's), the beneficiary's account, name, bank and BIC (1058, 1051, 1055, 1054), amount and
    /// currency, who pays the charges (1555, 2558), the purpose, and immediate execution.
    /// </summary>
    private BFDictionary<string, string> CreatePaymentMap()
    {
        var source = vm.AllAccountList.First(i => i["1031"].Equals(vm.TransferFromItemSelected.AccountNumber));
        var beneficiary = vm.AllBeneficiaryList.First(x => x["1058"].Equals(vm.BeneficiaryItemSelected.OptionValue));
        return new BFDictionary<string, string>
        {
            { "1017", "62" },
            { "DEBIT_ACCOUNT_TO_DISPLAY", source["1031"] }, { "1078", source["1031"] }, { "102", source["1031"] }, { "1064", source["1033"] },
            { "1058", beneficiary["1058"] }, { "CREDIT_ACCOUNT_TO_DISPLAY", beneficiary["1058"] }, { "1051", beneficiary["1051"] },
            { "1050", beneficiary.GetValueOrDefault("1050") ?? string.Empty }, { "1077", beneficiary["1043"] },
            { "1055", beneficiary.GetValueOrDefault("1055") ?? string.Empty }, { "1054", beneficiary.GetValueOrDefault("1054") ?? string.Empty },
            { "1360", beneficiary.GetValueOrDefault("1360") ?? string.Empty }, { "1386", beneficiary.GetValueOrDefault("1386") ?? string.Empty },
            { "1036", vm.Amount.Value.Trim() }, { "1515", Utility.ConvertToCultureInvariantAmount(vm.Amount.Value) },
            { "1216", vm.PaymentCurrencyItemSelected.OptionValue },
            { "1555", vm.WhoShallPayItemSelected.OptionValue }, { "2558", vm.WhoShallPayItemSelected.OptionValue },
            { "1067", vm.Notes.Value.Trim() }, { "1566", vm.IsDebitAdviseChecked.ToString() },
            { "1035", AppUtility.CurrentDate }, { "1070", AppUtility.CurrentDate }, { "1063", "Immediate" }, { "1304", "Immediate" }, { "1309", "false" },
            // An instruction sent back and edited here is submitted again under its id.
            { "1439", vm.EditInstructionData?.FirstOrDefault(x => "22".Equals(x["1017"]))?["1439"] ?? string.Empty },
        };
    }

    /// <summary>Next: when the form holds, the review opens with the payment ("62", "63").</summary>
    private void OnNextButtonClicked(object sender, EventArgs e)
    {
        if (!ValidateForm())
            return;
        var paymentMap = CreatePaymentMap();
        var amount = AppUtility.ConvertAmountToCurrencySpecific(vm.Amount.Value, paymentMap["1216"]);
        var reviewDataModel = new ReviewDataModel
        {
            PaymentMap = paymentMap,
            Currency = paymentMap["1216"],
            SourceAccountNumber = vm.TransferFrom.Value,
            DestinationAccountNumber = paymentMap["1058"],
            ReceiverName = paymentMap["1051"],
            Amount = amount,
            DisplayAmount = amount,
            Notes = paymentMap["1067"],
            IsShowRate = vm.isShowRate,
            Fee = vm.TransferFee,
            IsFeeVisible = vm.TransferFeeVisible,
            HighPriorityCurr = vm.HighPriorityCurr,
            LowPriorityCurr = vm.LowPriorityCurr,
            UploadedFileList = new List<BFDictionary<string, string>>(),
        };
        // The summary the review shows: the amount, the rate when currencies differ, the fee, the beneficiary and the bank.
        var confirmation = new VMPaymentConfirmation { PaymentMap = paymentMap };
        confirmation.TopSection.Add(new Detail { Value = DraraRiaResx.label_you_are_about_to_tfr, Style = "ConfirmationTitle" });
        confirmation.TopSection.Add(new Detail { Value = amount, Style = "ConfirmationAmount" });
        if (vm.isShowRate)
            confirmation.TopSection.Add(new Detail { Value = $"{DraraRiaResx.label_rate} {vm.DisplayRateConversion}", Style = "DisplayRate" });
        if (vm.TransferFeeVisible)
            confirmation.TopSection.Add(new Detail { Value = $"{DraraRiaResx.label_transfer_fee} {vm.TransferFee}", Style = "Item3" });
        confirmation.BottomSection.Add(new Detail { Value = paymentMap["1051"], Style = "Item1" });
        confirmation.BottomSection.Add(new Detail { Value = paymentMap["1058"], Style = "Item2" });
        confirmation.BottomSection.Add(new Detail { Value = $"{paymentMap["1055"]} {paymentMap["1054"]}".Trim(), Style = "Item3" });
        var parameters = new Dictionary<string, object> { { "62", confirmation }, { "63", reviewDataModel } };
        AppUtility.DrarariaUtilityImpl?.NavigateToAsync("InternationalTransferReview", parameters, nameof(OnNextButtonClicked));
    }
}
