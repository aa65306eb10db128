/*
 * Builds the data for the transfer review screen from the payment form and navigates to it. After
 * the payment map is rebuilt, queued main-thread work may show a template-created alert, captures
 * the screen, and assembles a review model from view-model state and the map. That work then
 * navigates with both the confirmation detail and the review model.
 */
using static LorvaVel.Shared.AppUtility;
using LorvaVel.Shared;
using LorvaVel.Shared.Resources;
using LorvaVel.Shared.Models;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.ViewModel;
using CommunityToolkit.Maui.Core;


namespace LorvaVel.Corporate.Views.Transfer.TransferToCABAcc;

public partial class Payment : ContentPage, IQueryAttributable
{
    private void MoveToReviewPage()
    {
        // Rebuilt first so the summary, review model and navigation below all read the current
        // form values.
        paymentMap = CreatePaymentMap();
        if(vm.CheckBoxTaskNo == true)
        {
            // Queued rather than awaited, so the method carries straight on; the alert's callback
            // is vm.RetreiveTemplate.
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                await DrarariaUtilityImpl?.ShowDrarariaAlert(AppUtility.GetResouceValueForChannel("drararia"), DraraRiaResx.template_Created_information, DraraRiaResx.btnYes,
                    null, vm.RetreiveTemplate, true, true, null, "TEMPLATE_CREATE");
            });
        }
        MainThread.BeginInvokeOnMainThread(async () =>
        {
            vm.dimgBAr = await AppUtility.AppImpl?.CaptureScreenAsync(true);
        });
        VMPaymentConfirmation detail = new VMPaymentConfirmation();
        vm.UpdateChargeDetailFromMap(detail.PaymentMap);
        vm.UpdateMandatoryBooleans(detail.PaymentMap);
        // The summary the review shows, as the domestic form's: the amount, the rate when currencies differ, the fee, and the receiver.
        detail.WithTransferSummary(AppUtility.ConvertAmountToCurrencySpecific(paymentMap["1515"], paymentMap["1216"]),
            vm.isShowRate ? DraraRiaResx.label_rate + " " + vm.DisplayRateConversion : null,
            vm.IsFeeVisible ? AppUtility.ConvertAmountToCurrencySpecific(vm.TransferFee, vm.TransferFromItemSelected?.Currency) : null,
            paymentMap["1051"], paymentMap["1058"]);
        // Replaces any earlier map, so only these three checkbox models are tracked from here on.
        vm.CheckBoxMap = new Dictionary<string, VMCheckBoxModel>() { { "1054_1", _isRegisterAlert }, { "1061_1", _isRegisterAlertTwo }, { "1982_1", _isRegisterLargeTxn} };

        MainThread.BeginInvokeOnMainThread(async () =>
        {
            // Captured again inside this block so vm.dimgBAr is set before ScreenShot's stream
            // factory reads it.
            vm.dimgBAr = await AppUtility.AppImpl?.CaptureScreenAsync(true);

            // Amount is rounded to two decimals and suffixed with the payment currency, e.g.
            // 1250.456 with EUR gives "1250.46 EUR".
            ReviewDataModel reviewDataModel = new ReviewDataModel
            {
                ExchangeRate = vm.ExchangeRate,
                SourceAccountNumber = vm.TransferFromItemSelected?.AccountNumber,
                DestinationAccountNumber = paymentMap["1058"],
                Note = vm.Notes.Value,
                Amount = Math.Round(AppUtility.TryCastToDecimal(vm.Amount.Value), 2) + " " + vm.PaymentCurrency.Value,
                ReceiverName = paymentMap["1051"],
                SourceAccountCurrency = vm.TransferFromItemSelected?.Currency,
                TransferCurrency = paymentMap["1216"],
                IsShowRate = vm.isShowRate,
                DisplayAmount = vm.EquiAmount,
                DisplayRate = vm.isShowRate ? DraraRiaResx.label_rate + " " + vm.DisplayRateConversion : "",
                IsTransferFeeVisible = vm.IsFeeVisible || vm.isShowRate,
                IsFeeVisible = vm.IsFeeVisible,
                PaymentMap = paymentMap,
                IsFromFavorite = vm.isFromFavorite,
                HighPriorityCurr = vm.HighPriorityCurr,
                LowPriorityCurr = vm.LowPriorityCurr,
                ScreenShot = ImageSource.FromStream(() => new MemoryStream(vm.dimgBAr)),
                UploadedFileList = GetFileDataBundle(),
            };

            var equiAmount = vm.EquiAmount.Trim();
            string? equiAmountReceiver = vm.EquiAmountReceiver;

            // Only when a receiver equivalent exists is the DisplayAmount set above replaced.
            if (!string.IsNullOrEmpty(equiAmountReceiver))
            {
                //remove the displayed currency from the vm
                if (equiAmountReceiver.IndexOf(" ") > -1)
                {
                    // Drops the last four characters, taken as a space plus a three-letter code,
                    // e.g. "1,250.00 EUR" becomes "1,250.00", then formats it for the currency in
                    // the "1077" entry; Substring needs at least four characters.
                    reviewDataModel.DisplayAmount = equiAmountReceiver?.Substring(0, equiAmountReceiver.Length - 4).ConvertAmountToCurrencySpecific(paymentMap["1077"]);
                }
                else
                {
                    // Reached when the receiver value has no space, so the trimmed EquiAmount is
                    // cut the same way instead.
                    reviewDataModel.DisplayAmount = equiAmount?.Substring(0, equiAmount.Length - 4).ConvertAmountToCurrencySpecific(paymentMap["1077"]);
                }
            }
            // The review page gets the confirmation detail under "62" and the review model under
            // "63".
            Dictionary<string, object> lItemDetail = new()
                {
                    {"62", detail},
                    {"63", reviewDataModel }
                };
            DrarariaUtilityImpl.NavigateToAsync("Review", lItemDetail, "moveToReviewScreen", 1066);
        });
    }
}
