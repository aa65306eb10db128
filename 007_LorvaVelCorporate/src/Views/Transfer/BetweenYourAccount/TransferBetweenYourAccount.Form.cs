using System.Globalization;
using LorvaVel.Corporate.Models;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;

namespace LorvaVel.Corporate.Views.Transfer.BetweenYourAccount;

/// <summary>
/// The members of the own-account transfer form that its other pieces call and the tree lacks,
/// written from their callers and from the same-bank form (TransferToCABAcc/Payment) beside it:
/// filling the drop-downs, the recurring options, the text-change handlers and the move to the
/// review page.
/// </summary>
public partial class TransferBetweenYourAccount
{
    /// <summary>The account row (44, with its balance) of the chosen source account.</summary>
    private BFDictionary<string, string> GetSelectedSourceAccount()
    {
        return vm.AllAccountList.Where(i => i["1031"].Equals(vm.TransferFromItemSelected.AccountNumber)).First();
    }

    private void ProcessBack()
    {
        MainThread.BeginInvokeOnMainThread(async () => await Navigation.PopAsync());
    }

    /// <summary>Both drop-downs list the caller's own accounts; the target list leaves out the source.</summary>
    private void Populate(IList<BFDictionary<string, string>> parsedResponse)
    {
        vm.FromAccountList = AppUtility.CreateFromAccountDropDownModel(parsedResponse);
        vm.ToAccountList = AppUtility.CreateFromAccountDropDownModel(parsedResponse);
        vm.TransferFromItemsSource = AppUtility.CreateDataSourceForFromAccountDropDown(vm.FromAccountList, BankFlexResx.label_main_small_case, BankFlexResx.label_account_small_case);
        vm.TransferToItemsSource = AppUtility.CreateDataSourceForToAccountDropDown(vm.ToAccountList, BankFlexResx.label_main_small_case, BankFlexResx.label_account_small_case);
    }

    private void PopulateRecurring()
    {
        // As in the same-bank form: "MONTHLY=M;WEEKLY=W", entries without a label resource skipped.
        vm.FrequencyItemSource.Clear();
        foreach (var each in AppUtility.RecurringFrequency.Split(';'))
        {
            string[] item = each.Split('=');
            if (item.Length > 1 && AppUtility.FindResource("lbl_TRANSFER_" + item[0]))
                vm.FrequencyItemSource.Add(new PopupDropDownModel(AppUtility.GetResource("lbl_TRANSFER_" + item[0]), item[1]));
        }
    }

    /// <summary>An instruction sent back for editing (row 22) fills the form again.</summary>
    private void PopulateEditInstructionDetail()
    {
        var editRow = EditInstructionData?.FirstOrDefault(x => "22".Equals(x["1017"]));
        if (editRow == null)
        {
            return;
        }
        if (vm.TransferFromItemsSource.Any(x => x.AccountNumber.Equals(editRow["1078"])))
            vm.TransferFromItemSelected = vm.TransferFromItemsSource.First(x => x.AccountNumber.Equals(editRow["1078"]));
        if (vm.TransferToItemsSource.Any(x => x.AccountNumber.Equals(editRow["1058"])))
            vm.TransferToItemSelected = vm.TransferToItemsSource.First(x => x.AccountNumber.Equals(editRow["1058"]));
        vm.DebitAmount.Value = editRow["1171"];
        vm.Narration.Value = editRow["2305"];
        vm.Notes.Value = editRow["1067"];
        vm.InstructionId = editRow["1439"];
        vm.AdhocInstructionId = editRow["1440"];
        vm.InstructionStatus = editRow["1105"];
        GetCommissionAndEquivalentAmount();
    }

    /// <summary>A transfer repeated (query "138": its accounts, amount and note) fills the form again, as the edit and template paths do.</summary>
    private void PopulateForRepeat()
    {
        if (TransBundle == null)
        {
            return;
        }
        var from = vm.TransferFromItemsSource.FirstOrDefault(x => x.AccountNumber.Equals(TransBundle.GetValueOrDefault("1078")));
        if (from != null)
            vm.TransferFromItemSelected = from;
        var to = vm.TransferToItemsSource.FirstOrDefault(x => x.AccountNumber.Equals(TransBundle.GetValueOrDefault("1058")));
        if (to != null)
            vm.TransferToItemSelected = to;
        // As a template fills it: the amount written as the currency shows it, with the entry's reaction to typing held once.
        // TransactionDetails hands the amount as the transaction shows it ("100.00 USD"), the result pop-up as the bank booked it.
        var currency = TransBundle.GetValueOrDefault("1043") ?? from?.Currency ?? string.Empty;
        var amount = (TransBundle.GetValueOrDefault("1036") ?? string.Empty).Trim();
        if (currency.Length > 0)
            amount = amount.Replace(currency, string.Empty).Trim();
        if (txtDebitAmount.FindByName<CustomControl.CustomEntry>("customAmount") is CustomControl.FormattedAmountEntry amountEntry)
            amountEntry.ShouldReactToTextChanges = false;
        vm.DebitAmount.Value = AppUtility.ConvertAmountToCurrencySpecific(amount, currency, false, false, false);
        // TransactionDetails hands the note as NOTE, the result pop-up as 1067.
        vm.Notes.Value = TransBundle.GetValueOrDefault("1067") ?? TransBundle.GetValueOrDefault("NOTE") ?? string.Empty;
        GetCommissionAndEquivalentAmount();
    }

    private void DdlEntry_textChanged(object sender, EventArgs e) => OnTextChange(sender, e);

    private void DdlCurrency_textChanged(object sender, EventArgs e) => OnTextChange(sender, e);

    private void Contract_textChanged(object sender, EventArgs e) => OnTextChange(sender, null);

    private void NoteEntry_textChanged(object sender, EventArgs e)
    {
        vm.ShowNotesMandatoryMsg = string.IsNullOrEmpty(vm.Notes.Value);
        vm.IsButtonEnable = ValidateForm();
    }

    private void DateEntry_textChanged(object sender, EventArgs e) => vm.IsButtonEnable = ValidateForm();

    /// <summary>
    /// A change of account, currency, contract or amount prices the transfer again (fee, rate,
    /// equivalent amount), which re-runs the form's validation.
    /// </summary>
    private void OnTextChange(object sender, EventArgs e)
    {
        if (sender == null)
        {
            vm.IsButtonEnable = ValidateForm();
            return;
        }
        GetCommissionAndEquivalentAmount();
    }

    /// <summary>Builds the payment map and the review model and opens the review page ("62", "63").</summary>
    private void MoveToReviewPage()
    {
        if (!ValidateForm())
        {
            return;
        }
        paymentMap = createPaymentMap();
        var amount = AppUtility.ConvertAmountToCurrencySpecific(vm.DebitAmount.Value, vm.TransactionCurrency);
        var reviewDataModel = new ReviewDataModel
        {
            ExchangeRate = vm.ExchangeRate,
            PaymentMap = paymentMap,
            Currency = vm.TransactionCurrency,
            SourceAccountNumber = vm.TransferFromItemSelected.AccountNumber,
            ToAccountNumber = vm.TransferToItemSelected.AccountNumber,
            Type = paymentMap["1063"],
            Amount = amount + " " + vm.TransactionCurrency,
            DisplayAmount = vm.EquiAmount,
            DisplayRate = vm.isShowRate ? DraraRiaResx.label_rate + " " + vm.DisplayRateConversion : string.Empty,
            Notes = vm.Notes.Value,
            IsShowRate = vm.isShowRate,
            Fee = vm.TransferFeeAmount,
            IsFeeVisible = vm.IsFeeVisible,
            HighPriorityCurr = vm.HighPriorityCurr,
            LowPriorityCurr = vm.LowPriorityCurr,
        };
        // The summary the review shows, as the domestic form's: the amount, the rate when currencies differ, the fee, and the account credited.
        var confirmation = new VMPaymentConfirmation { PaymentMap = paymentMap }.WithTransferSummary(amount, vm.isShowRate ? reviewDataModel.DisplayRate : null,
            vm.IsFeeVisible ? AppUtility.ConvertAmountToCurrencySpecific(vm.TransferFeeAmount, vm.TransferFromItemSelected.Currency) : null,
            paymentMap["1055"], paymentMap["1058"]);
        var parameters = new Dictionary<string, object>
        {
            { "62", confirmation },
            { "63", reviewDataModel },
        };
        AppUtility.BankflexUtilityImpl?.NavigateToAsync("BetweenYourAccountsReview", parameters, nameof(MoveToReviewPage));
    }
}
