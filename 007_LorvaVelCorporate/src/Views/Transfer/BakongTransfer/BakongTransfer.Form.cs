/*
 * Fills the Bakong transfer form's account list and header, has the bank price the typed amount,
 * and packages the priced payment for the review page. GetCommissionAndEquivalentAmount keeps the
 * bank's row 102 in paymentMap and sets feeIndicator. Continue_Clicked depends on both. It refuses
 * to go on while a pricing call is still outstanding (isCommissionBeingRetrieved), or when the
 * amount priced under key 1755 differs from the amount on the form. Pricing must therefore finish
 * for the current amount before Continue builds the map, the confirmation summary and the
 * ReviewDataModel it passes on under "62" and "63".
 */
using System.Collections.ObjectModel;
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.Models;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;

namespace LorvaVel.Corporate.Views.Transfer.BakongTransfer;

/// <summary>
/// What BakongTransfer.xaml.cs and the amount renderer call and the tree lacked: the form filled
/// from the query, the bank's price of the amount (GetCommissionAndEquivalentAmount) and
/// Continue to BakongTransferReview with the payment.
/// </summary>
public partial class BakongTransfer
{
    /// <summary>Once the query is kept: the accounts to pay from, the header; the loader the transfer menu showed goes.</summary>
    private void InitializeUIElement()
    {
        _vm.HeaderText = DraraRiaResx.label_bakong_transfer;
        // The account drop-down is built from _vm.ParsedResponse, so the query must have set it
        // before this runs.
        _vm.AccountItemsSource = AppUtility.CreateDataSourceForFromAccountDropDown(AppUtility.CreateFromAccountDropDownModel(_vm.ParsedResponse), BankFlexResx.label_main_small_case, BankFlexResx.label_account_small_case);
        AppUtility.DrarariaUtilityImpl?.HideLoader();
    }

    /// <summary>The bank's price (102) of the amount from the account chosen: its fee and, across currencies, the rate.</summary>
    public async void GetCommissionAndEquivalentAmount()
    {
        var account = _vm.TransferFromItemSelected;
        var amount = Utility.ConvertToCultureInvariantAmount(_vm.Amount.Value);
        // With no account, or an amount that ValidateAmount flags, nothing is priced, but the
        // loader is still hidden so it does not stay on screen.
        if (account == null || AppUtility.ValidateAmount(amount))
        {
            AppUtility.DrarariaUtilityImpl?.HideLoader();
            return;
        }
        // While this flag is set, Continue_Clicked refuses to go on. It is cleared once the answer
        // arrives, whether or not that answer is an error.
        isCommissionBeingRetrieved = true;
        // The source account's currency fills each of the three currency fields of the request.
        var response = await AppUtility.WebServiceManager.NativeMBGetCommissionAndEquivalentAmountAsync(new ObservableCollection<Dictionary<string, string>>
        {
            new() { { "1017", "62" }, { "1253", "BAKONG_TRANSFER" }, { "1036", amount }, { "1731", account.Currency }, { "1078", account.AccountNumber }, { "1754", account.Currency }, { "2309", account.Currency } }
        });
        isCommissionBeingRetrieved = false;
        AppUtility.DrarariaUtilityImpl?.HideLoader();
        // When the answer is an error, CheckForException reports it on this page and paymentMap
        // keeps any earlier price. The 1755 comparison in Continue_Clicked then catches the
        // mismatch.
        if (!Utility.CheckForException(response, this))
        {
            return;
        }
        paymentMap = response.First(x => "102".Equals(x["1017"]));
        // The fee line shows only when ValidateAmount does not flag the fee. This is the same test
        // that stops the amount from being priced above.
        feeIndicator = !AppUtility.ValidateAmount(paymentMap["1756"]);
        _vm.TransferFee = DraraRiaResx.label_transfer_fee + " " + AppUtility.ConvertAmountToCurrencySpecific(paymentMap["1756"], account.Currency);
        _vm.TransferFeeVisible = feeIndicator;
    }

    /// <summary>
    /// Continue: the account, the receiver's account and name and a priced amount (the one on the
    /// form); the review opens with the payment ("62", "63").
    /// </summary>
    private async void Continue_Clicked(object sender, EventArgs e)
    {
        // Both receiver fields are marked before the combined check, so each empty field shows its
        // error even when another condition fails.
        _vm.ReceiverAccount.IsNotValid = string.IsNullOrWhiteSpace(_vm.ReceiverAccount.Value);
        _vm.ReceiverName.IsNotValid = string.IsNullOrWhiteSpace(_vm.ReceiverName.Value);
        var account = _vm.TransferFromItemSelected;
        var amount = Utility.ConvertToCultureInvariantAmount(_vm.Amount.Value);
        // The amounts are compared as doubles, so a price of "100.00" matches a typed "100". If
        // the user types "150" after 100 was priced, Continue is refused until pricing runs again.
        if (account == null || _vm.DestList == null || _vm.ReceiverAccount.IsNotValid || _vm.ReceiverName.IsNotValid || isCommissionBeingRetrieved
            || paymentMap == null || AppUtility.ValidateAmount(amount) || AppUtility.StringToDouble(paymentMap["1755"]) != AppUtility.StringToDouble(amount))
        {
            await AppUtility.DrarariaUtilityImpl?.ShowDrarariaAlert("Information", "Please selected required values!", "Ok", null, null, true, true);
            return;
        }
        var price = paymentMap;
        // The map repeats the receiver name, the amount and the account currency under two keys
        // each. Its rate fields (1071, 1554) come from the price row, the dates are today's, and
        // the transfer is marked immediate.
        var map = new BFDictionary<string, string>
        {
            ["102"] = string.Empty, ["1078"] = account.AccountNumber, ["1754"] = account.Currency, ["1058"] = _vm.ReceiverAccount.Value.Trim(),
            ["1051"] = _vm.ReceiverName.Value.Trim(), ["2294"] = _vm.ReceiverName.Value.Trim(), ["1634"] = _vm.DestList.BankCode, ["1055"] = _vm.DestList.BankName,
            ["1460"] = _vm.DestList.SwiftBic ?? string.Empty, ["1036"] = amount, ["1515"] = amount, ["1077"] = account.Currency, ["1216"] = account.Currency,
            ["1067"] = _vm.Notes.Value?.Trim() ?? string.Empty, ["1071"] = price["1071"], ["1554"] = price["1554"], ["1035"] = AppUtility.CurrentDate,
            ["1070"] = AppUtility.CurrentDate, ["1063"] = "Immediate",
        };
        // The same formatted amount heads the confirmation and fills the review model's Amount.
        var displayAmount = AppUtility.ConvertAmountToCurrencySpecific(amount, account.Currency);
        var confirmation = new VMPaymentConfirmation { PaymentMap = map };
        confirmation.TopSection.Add(new Detail { Value = _vm.HeaderText, Style = "ConfirmationTitle" });
        confirmation.TopSection.Add(new Detail { Value = displayAmount, Style = "ConfirmationAmount" });
        confirmation.BottomSection.Add(new Detail { Value = map["1051"], Style = "Item1" });
        confirmation.BottomSection.Add(new Detail { Value = map["1058"] + " | " + map["1055"], Style = "Item2" });
        // The fee line follows the same rule as the form, so it appears only when the form shows a
        // fee.
        if (feeIndicator)
        {
            confirmation.BottomSection.Add(new Detail { Value = _vm.TransferFee, Style = "Item3" });
        }
        // IsShowRate is true only when the price row's key 1760 is exactly "True".
        var review = new ReviewDataModel
        {
            ExchangeRate = price["1071"], PaymentMap = map, Currency = account.Currency, ToAccountNumber = map["1058"], SourceAccountNumber = _vm.TransferFrom.Value,
            DestinationAccountNumber = map["1058"], Receiver = map["1058"], DestinationAccountName = map["1051"], Notes = map["1067"], Amount = displayAmount,
            IsShowRate = "True".Equals(price["1760"]), Fee = price["1756"], IsFeeVisible = feeIndicator, IsFromFavorite = _vm.IsFromFavorite,
            HighPriorityCurr = price["1561"], LowPriorityCurr = price["1562"],
        };
        // The confirmation goes under "62" and the review model under "63".
        AppUtility.DrarariaUtilityImpl?.NavigateToAsync("BakongTransferReview", new Dictionary<string, object> { { "62", confirmation }, { "63", review } });
    }
}
