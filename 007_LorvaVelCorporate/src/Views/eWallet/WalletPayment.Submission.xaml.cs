using LorvaVel.Corporate.Common;
using System.Runtime.Loader;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.ViewModel.eWallet;
using LorvaVel.Shared;
using LorvaVel.Shared;
using LorvaVel.Shared.Data;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;
using CommunityToolkit.Maui.Extensions;
using CommunityToolkit.Maui.Views;
using Microsoft.Maui.Controls.Shapes;

namespace LorvaVel.Corporate.Views.eWallet;

public partial class WalletPayment : ContentPage, IQueryAttributable
{
#if WALLETPAYMENT_REPEATS // declared in WalletPayment.xaml.cs
    VMWalletPayment _vm;
#endif


    async void AccountItemsSource_Success()
    {
        // Keeps only accounts whose number appears in AccntNumberFrom.Value; this is a substring
        // test on that value, so a number that is part of a longer listed number also passes. If
        // nothing matches, the full list and current selection stay unchanged.
        List<DropDownAccountModel> accList = _vm.AccountItemsSource.OfType<DropDownAccountModel>().Where(x => _vm.AccntNumberFrom.Value.Contains(x.AccountNumber)).ToList();
        if (accList.Count > 0)
        {

            // The source list is replaced by the filtered accounts, and the first one is
            // preselected so the page never shows a source account outside the allowed set.
            _vm.AccountItemsSource = new System.Collections.ObjectModel.ObservableCollection<PopupDropDownModel>(accList);
            _vm.TransferFromItemSelected = _vm.AccountItemsSource[0];
      


        }
    }

    async void FnSubmitData(string DispAmt, VMPaymentConfirmation detail)
    {
        // The screen is captured before navigation, while this page is still showing; the bytes
        // are kept on the view model so the review screenshot stream can be recreated from them.
        byte[] dimgBAr = await AppUtility.AppImpl.CaptureScreenAsync(true);
        _vm.dimgBAr = dimgBAr;
        // With a rate shown, the caller's DispAmt is displayed; otherwise the source currency is
        // joined to the amount with no space, e.g. "USD" and "150" give "USD150".
        BFDictionary<string, string> paymentMap = new BFDictionary<string, string>
            {{ "Beneficiary", _vm.WalletBeneficiaryName}
            , { Utility.GetResource("eWalletID"), _vm.WalletID.Value }
            , { Utility.GetResource("eWalletProvider"), _vm.HeaderText }
            , { Utility.GetResource("txtNotes"), _vm.Notes.Value }
            , { Utility.GetResource("transferAmount"),  _vm.isShowRate ? DispAmt : _vm.SourceAccountCurrency + _vm.Amount.Value}
            };

         // The drop-down holds PopupDropDownModel options: the account is found by its number.
         DropDownAccountModel selectedFromAccount = _vm.FromAccountList?.FirstOrDefault(a => a.AccountNumber == _vm.TransferFromItemSelected?.AccountNumber);
 

         

        ReviewDataModel reviewDataModel = new ReviewDataModel()
        {
            ExchangeRate = AppUtility.StringToDouble(_vm.ExchangeRate).ToString(),
            PaymentMap = CreatePaymentMap(), // WalletReview sends this map (1036, 1216, 1070, 1515...) to the bank; paymentMap above is display text
            TransferFee =_vm.TransferFee,
            Fee =_vm.Fees.ToString(),
            IsFeeVisible= _vm.TransferFeeVisible,
            Currency = _vm.PaymentCurrency.Value,
            SourceAccountNumber = selectedFromAccount?.AccountNumber,
            WalletBeneficiaryName = _vm.WalletBeneficiaryName,
            WalletID = _vm.WalletID.Value,
            WalletProvider =_vm.HeaderText,
            Notes= _vm.Notes.Value,
            Amount= _vm.Amount.Value + " " + _vm.PaymentCurrency.Value,
            DisplayAmount= _vm.isShowRate ? DispAmt : _vm.SourceAccountCurrency + _vm.Amount.Value,
            IsShowRate= _vm.isShowRate,
            HighPriorityCurr = _vm.HighPriorityCurr,
            LowPriorityCurr = _vm.LowPriorityCurr,
            ScreenShot = ImageSource.FromStream(() => new MemoryStream(_vm.dimgBAr)),
            IsInvoiceWithAmountCurrency = _vm.IsInvoiceWithAmountCurrency,
            MerchantID = _vm.MerchantId,
            MerchantCode = _vm.MerchantCode,
            MerchantCategory = _vm.MerchantCategory,
            MerchantName = _vm.MerchantName,
            MerchantNameDisplay = _vm.MerchantNameDisplay,
            MerchantFieldName = _vm.MerchantFieldName,
            MerchantPrefix = _vm.MerchantPrefix,
            MerchantImage = _vm.MerchantImage
        };
        // Keys "62" and "63" carry the confirmation detail and the review model to WalletReview.
        var transferInitDetails = new Dictionary<string, object> { { "62", detail }, { "63", reviewDataModel } };
        AppUtility.DrarariaUtilityImpl.NavigateToAsync("WalletReview", transferInitDetails, nameof(ExecuteCodeAfterLimitCheck),876);
    }



    async void ShowCreatedMessage()
    {
        await AppUtility.DrarariaUtilityImpl?.ShowDrarariaAlert(
            AppUtility.GetResouceValueForChannel("drararia"),
            DraraRiaResx.template_Created_information,
            DraraRiaResx.btnYes,
            null,
            _vm.RetreiveTemplate,
            true,
            true,
            null,
            "TEMPLATE_CREATE");

    }
}
