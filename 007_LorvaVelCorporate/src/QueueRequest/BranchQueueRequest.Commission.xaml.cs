/*
 * Requests a commission and equivalent-amount quote for the entered amount and copies the result
 * into the view model. GetCommissionAndEquivalentAmount builds the request from vm.Amount and
 * vm.Currency and awaits the web service. It then passes the reply to
 * NativeMBGetCommissionAmountIATResult, which fills the fee, exchange-rate and equivalent-amount
 * fields. The isCommissionBeingRetrieved flag, shared by both methods, blocks a second request
 * until the reply is handled.
 */
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.ViewModel;
using LorvaVel.Corporate.ViewModel.QueueRequest;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;
using Microsoft.Maui.Controls;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace LorvaVel.Corporate.QueueRequest;

public partial class BranchQueueRequest : ContentPage, IQueryAttributable
{
    public async void GetCommissionAndEquivalentAmount()
    {

        if (isAmountBeingEdited)
        {
            isAmountBeingEdited = false;
        }

        // A quote is already in flight, so this call returns and adds no second request or loader.
        if (isCommissionBeingRetrieved) return;

        // Without feeIndicator no quote is fetched and only the form's button state is refreshed.
        if (feeIndicator)
        {
            // The fee is reset before any reply, so an empty amount leaves it at zero.
            vm.TransferFee = "0";
            if (string.IsNullOrEmpty(vm.Amount.Value))
            {
                AppUtility.BankflexUtilityImpl?.HideLoader("Bank-SeldaVel.ViewsQZ/QueueRequest/BranchQueueRequest.xaml.cs", "GetCommissionAndEquivalentAmount", 339);
            }
            else if (!string.IsNullOrEmpty(vm.Amount.Value))
            {
                ObservableCollection<Dictionary<string, string>> plist = new ObservableCollection<Dictionary<string, string>>();
                plist.Add(new Dictionary<string, string>
                {
                    {"1253", "BRANCH_QUEUE_REQUEST"},
                    {"1036", vm.Amount.Value.ToString()},
                    {"1731", vm.Currency.Value },
                    {"1017", "62" }
                }); ;
                // The flag is set before the await and cleared only in the result handler.
                isCommissionBeingRetrieved = true;
                AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg, "Bank-SeldaVel.ViewsQZ/QueueRequest/BranchQueueRequest.xaml.cs", "GetCommissionAndEquivalentAmount", 352);
                NativeMBGetCommissionAmountIATResult(await AppUtility.WebServiceManager.NativeMBGetCommissionAndEquivalentAmountAsync(plist));
            }
        }
        else
        {
            vm.IsButtonEnable = ValidateForm();
        }
    }
    public void NativeMBGetCommissionAmountIATResult(IList<BFDictionary<string, string>> rlist)
    {
        isCommissionBeingRetrieved = false;
        var list = rlist;
        try
        {
            if (!vm.HasException(list))
            {
                // Only the first entry whose "1017" value is "102" is read; with none, the fields
                // are left unchanged.
                if (list.Any(x => x["1017"].Equals("102")))
                {
                    var map = list.First(x => x["1017"].Equals("102"));
                    _ = Double.TryParse(map["1071"], out var exchangeRate);
                    vm.ExchangeRate = map["1071"];
                    vm.HighPriorityCurr = map["1561"];
                    vm.LowPriorityCurr = map["1562"];
                    vm.TransferFeeAmount = map["1756"];
                  vm.EquivalentAmount = map["1732"];
                  vm.EquivalentAmountForReceiver =map["2080"];
        // An empty "1732" value is formatted as "0.00" rather than passed on empty.
        vm.EquiAmount = AppUtility.ConvertAmountToCurrencySpecific(
                      String.IsNullOrEmpty(map["1732"]) ? "0.00" : vm.EquivalentAmount,
                      map["1731"]);
                      vm.TransferFee= AppUtility.ConvertAmountToCurrencyWithRoundOff(map["1756"],vm.Currency.Value);
                    // The fee row is hidden only for the exact strings "0" and "0.00".
                    vm.IsFeeVisible = !(vm.TransferFeeAmount.Equals("0") || vm.TransferFeeAmount.Equals("0.00"));

                    if(map["1760"] =="True")
                    {
                      vm.isCrossCurr=true;
                    }
                    else
                    {
                        vm.isCrossCurr=false;
                    }
                    vm.ExchangeCurrency=map["1731"];
                    // The left side is one unit of LowPriorityCurr and the right is the "1071"
                    // rate formatted for HighPriorityCurr.
                    vm.DisplayRateConversion=
                            $"{AppUtility.ConvertAmountToCurrencySpecific("1", vm.LowPriorityCurr)} = {AppUtility.ConvertExchangeRateToCurrencySpecific(map["1071"], vm.HighPriorityCurr)}";
                                      vm.ServiceLimitError = false;
                    // The early return skips the error check, but the finally block still runs.
                    return;
                }

            }
            if (vm.HasException(list))
            {
                Utility.CheckForException(list, this);
            }
        }
        finally
        {
            // The finally block runs on every path, so the button state and the loader are updated
            // even after an error.
            vm.IsButtonEnable = ValidateForm();
            AppUtility.BankflexUtilityImpl?.HideLoader("Bank-SeldaVel.ViewsQZ/QueueRequest/BranchQueueRequest.xaml.cs", "NativeMBGetCommissionAmountIATResult", 418);
        }
    }
}
