/*
 * Confirms a Western Union send that SendMoneyWesternUnion has priced, then shows the bank's
 * result. ApplyQueryAttributes copies the review model handed on under "63" into the view model
 * for display. Confirm_Clicked opens the PIN pad, and its callback PerformPinAuthorisation sends
 * the stored PaymentMap with the PIN. On success it opens WesternUnionCompletionPopup, which
 * carries the MTCN the bank issued.
 */
using System.Collections.ObjectModel;
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.ViewModel.Transfer.SendMoneyWesternUnion;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;

namespace LorvaVel.Corporate.Views.Transfer.SendMoneyWesternUnion;

/// <summary>
/// The review of a Western Union send, absent from the tree: shows what SendMoneyWesternUnion hands
/// on ("63"), confirms with the PIN and has the bank create the send
/// (PerformWUSendPaymentForValidateAndCreate); the completion pop-up shows the MTCN it issued.
/// </summary>
public partial class SendMoneyWesternUnionReview : ContentPage, IQueryAttributable
{
    /// <summary>
    /// The PIN page the pad opened, so that bank errors appear over it rather than over this page.
    /// </summary>
    private ContentPage _pinPage;
    private readonly SendMoneyWesternUnionReviewViewModel _vm;

    public SendMoneyWesternUnionReview(SendMoneyWesternUnionReviewViewModel vm)
    {
        InitializeComponent();
        _vm = vm;
        _vm.ContentPage = this;
        BindingContext = _vm;
    }

    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        // A query without a ReviewDataModel under "63" leaves the view model as it was.
        if (!query.TryGetValue("63", out var value) || value is not ReviewDataModel review)
        {
            return;
        }
        _vm.PaymentMap = review.PaymentMap;
        // The priced row (102) from the send form is kept as the commission bundle.
        _vm.CommissionAndExchangeRateBundle = review.CommitValues;
        _vm.AccountName = review.SourceAccountNumber;
        _vm.ReceiverName = review.ReceiverName;
        _vm.DestinationCountry = review.RecipientLocation;
        // Both amount fields show the principal, formatted in the transfer currency.
        _vm.PrincipalAmountToDisplay = review.DisplayAmount;
        _vm.TransferAmount = review.DisplayAmount;
        _vm.FeeAmountToDisplay = review.Fee;
        _vm.IsTransferFeeVisible = review.IsTransferFeeVisible;
        // The review model's Amount holds the formatted total the account is debited.
        _vm.TotalAmountToDisplay = review.Amount;
        _vm.ReceiverWillReceive = review.EquivalentAmount;
        _vm.TransferCurrency = review.TransferCurrency;
    }

    private void Confirm_Clicked(object sender, EventArgs e)
    {
        _pinPage = AppUtility.BankflexUtilityImpl?.PushOpenPinVerification(PerformPinAuthorisation, (byte)1);
    }

    /// <summary>The PIN typed: the send goes to the bank with it; a refusal goes back to the pad.</summary>
    private async void PerformPinAuthorisation(string pinCode, string authenticationType, Action onError)
    {
        AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
        // The request is the payment map with the operation keys and the PIN (1626) added.
        var request = new BFDictionary<string, string>(_vm.PaymentMap) { ["1017"] = "62", ["1253"] = "SEND_MONEY_TO_WESTERN_UNION", ["1626"] = pinCode, ["1625"] = string.Empty };
        var response = await AppUtility.WebServiceManager.NativeMBPerformWUSendPaymentForValidateAndCreateAsync(new ObservableCollection<Dictionary<string, string>> { request });
        AppUtility.BankflexUtilityImpl?.HideLoader();
        // On failure, onError returns control to the PIN pad so the user can retry.
        if (!Utility.CheckForException(response, _pinPage ?? this))
        {
            onError?.Invoke();
            return;
        }
        var done = response.First(x => "50".Equals(x["1017"]));
        // Both "Processed" and "InProcess" count as success. Any other status shows rejected, with
        // 1062 as the footer.
        var isProcessed = "Processed".Equals(done["1473"]) || "InProcess".Equals(done["1473"]);
        AppUtility.BankflexUtilityImpl?.NavigateToAsync("WesternUnionCompletionPopup", new Dictionary<string, object>
        {
            { $"{(int)PAGE_PARAMS.STATUS}", isProcessed ? done["2230"] : string.Empty },
            { $"{(int)PAGE_PARAMS.IsMTCNVisible}", isProcessed },
            { $"{(int)PAGE_PARAMS.TransactionMessage}", isProcessed ? BankFlexResx.label_success : BankFlexResx.label_rejected },
            { $"{(int)PAGE_PARAMS.TransactionMessageFooter}", isProcessed ? DraraRiaResx.label_thank_you_for_using_western_union : done["1062"] },
            { $"{(int)PAGE_PARAMS.TransferStatusIcon}", isProcessed ? "\uF26E" : "\uF00B" },
            { $"{(int)PAGE_PARAMS.BFD}", done },
        });
    }
}
