/*
 * Confirms a Western Union payout that the receive form has already priced, then reports the
 * bank's outcome. ApplyQueryAttributes copies the review model handed on under "63" into the view
 * model. Confirm_Clicked opens the PIN pad with PerformPinAuthorisation as its callback. That
 * callback builds the request from the stored PaymentMap and opens WesternUnionCompletionPopup
 * with the result. The payment map must therefore arrive through the query before Confirm is
 * tapped.
 */
using System.Collections.ObjectModel;
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.ViewModel.Transfer.ReceiveMoneyWesternUnion;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;

namespace LorvaVel.Corporate.Views.Transfer.ReceiveMoneyWesternUnion;

/// <summary>
/// The review of a Western Union payout, absent from the tree: shows what ReceiveMoneyWesternUnion
/// hands on ("63"), confirms with the PIN and has the bank create the payout
/// (PerformWUReceivePaymentForValidateAndCreate); the completion pop-up says what the bank did.
/// </summary>
public partial class ReceiveMoneyWesternUnionReview : ContentPage, IQueryAttributable
{
    /// <summary>
    /// The PIN page the pad opened, kept so that a bank error can be shown over it rather than over
    /// this page.
    /// </summary>
    private ContentPage _pinPage;
    private readonly ReceiveMoneyWesternUnionReviewViewModel _vm;

    public ReceiveMoneyWesternUnionReview(ReceiveMoneyWesternUnionReviewViewModel vm)
    {
        InitializeComponent();
        _vm = vm;
        _vm.ContentPage = this;
        BindingContext = _vm;
    }

    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        // If "63" is missing or is not a ReviewDataModel, the view model keeps whatever values it
        // already had.
        if (!query.TryGetValue("63", out var value) || value is not ReviewDataModel review)
        {
            return;
        }
        _vm.PaymentMap = review.PaymentMap;
        // CommitValues is the form's priced row (the one whose 1017 is 102). It is stored here as
        // the parsed response.
        _vm.ParsedResponse = review.CommitValues;
        _vm.SenderName = review.ReceiverName;
        _vm.ExpectedAmount = review.DisplayAmount;
        _vm.ExpectedCurrency = review.Currency;
    }

    private void Confirm_Clicked(object sender, EventArgs e)
    {
        _pinPage = AppUtility.BankflexUtilityImpl?.PushOpenPinVerification(PerformPinAuthorisation, (byte)1);
    }

    /// <summary>The PIN typed: the payout goes to the bank with it; a refusal goes back to the pad.</summary>
    private async void PerformPinAuthorisation(string pinCode, string authenticationType, Action onError)
    {
        AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
        // The request is the payment map with the operation keys and the typed PIN (1626) added.
        var request = new BFDictionary<string, string>(_vm.PaymentMap) { ["1017"] = "62", ["1253"] = "RECEIVE_MONEY_FROM_WESTERN_UNION", ["1626"] = pinCode, ["1625"] = string.Empty };
        var response = await AppUtility.WebServiceManager.NativeMBPerformWUReceivePaymentForValidateAndCreateAsync(new ObservableCollection<Dictionary<string, string>> { request });
        AppUtility.BankflexUtilityImpl?.HideLoader();
        // On failure, onError hands control back to the PIN pad so the user can try again, and no
        // pop-up opens.
        if (!Utility.CheckForException(response, _pinPage ?? this))
        {
            onError?.Invoke();
            return;
        }
        // The outcome is the first answer row whose 1017 is 50.
        var done = response.First(x => "50".Equals(x["1017"]));
        // Both "Processed" and "InProcess" count as success. For example, "InProcess" shows the
        // success label, the thank-you footer and the MTCN, while any other status shows rejected
        // with 1062 as the footer.
        var isProcessed = "Processed".Equals(done["1473"]) || "InProcess".Equals(done["1473"]);
        AppUtility.BankflexUtilityImpl?.NavigateToAsync("WesternUnionCompletionPopup", new Dictionary<string, object>
        {
            { $"{(int)PAGE_PARAMS.STATUS}", done["2230"] },
            { $"{(int)PAGE_PARAMS.IsMTCNVisible}", isProcessed },
            { $"{(int)PAGE_PARAMS.TransactionMessage}", isProcessed ? BankFlexResx.label_success : BankFlexResx.label_rejected },
            { $"{(int)PAGE_PARAMS.TransactionMessageFooter}", isProcessed ? DraraRiaResx.label_thank_you_for_using_western_union : done["1062"] },
            { $"{(int)PAGE_PARAMS.TransferStatusIcon}", isProcessed ? "\uF26E" : "\uF00B" },
            { $"{(int)PAGE_PARAMS.BFD}", done },
        });
    }
}
