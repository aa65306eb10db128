using System.Collections.Generic;
using System.Collections.ObjectModel;
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.ViewModel.Account;
using LorvaVel.Shared;
using LorvaVel.Shared.Common;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;
//using LorvaVel.Shared.Views; // namespace not in this program
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Utils = LorvaVel.Corporate.Common.Utility;

#if (DEBUG)
#endif
using AppUtility = LorvaVel.Shared.AppUtility;

namespace LorvaVel.Corporate.Account
{
    public partial class TransactionDetails : ContentPage, IQueryAttributable
    {
        private async void RepeatCABTransfer()
        {
            AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
            ObservableCollection<Dictionary<string, string>> obsrvbleCollectn_DictINtl = new ObservableCollection<Dictionary<string, string>>();
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            dictionary.Add("1017", "62");
            dictionary.Add("1253", "TRANSFER_TO_SAME_BANK");
            obsrvbleCollectn_DictINtl.Add(dictionary);
            NativeMBPrepareTransferCABAccountsScreenResult(await AppUtility.WebServiceManager.NativeMBPrepareTransferScreenAsync(obsrvbleCollectn_DictINtl));
        }
        private void NativeMBPrepareTransferCABAccountsScreenResult(IList<BFDictionary<string, string>> rsList)
        {
            IList<BFDictionary<string, string>> parsedResponse = rsList;
            AppUtility.BankflexUtilityImpl?.HideLoader();
            if (vm.IsTransactionFacilityLockedIndicator(parsedResponse))
            {
                return;
            }
            else if (!vm.HasException(parsedResponse))
            {
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    AppUtility.BankflexUtilityImpl?.RepeatCABTransfer(parsedResponse, transData);
                });
            }
            else
            {
                Utils.CheckForException(parsedResponse, this, "", "", default, null);
            }
        }

        private void TapDomesticAccounts_Tapped()
        {
            RepeatDomesticTransfer();
        }
        private async void RepeatDomesticTransfer()
        {
            AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
            ObservableCollection<Dictionary<string, string>> obsrvbleCollctn_DictINtl = new ObservableCollection<Dictionary<string, string>>();
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            dictionary.Add("1017", "62");
            dictionary.Add("1253", "DOMESTIC_PAYMENT_SINGLE");
            dictionary.Add("2154", "Y");
            obsrvbleCollctn_DictINtl.Add(dictionary);
            NativeMBPrepareTransferDomesticScreenResult(await AppUtility.WebServiceManager.NativeMBPrepareTransferScreenAsync(obsrvbleCollctn_DictINtl));
        }
        private void NativeMBPrepareTransferDomesticScreenResult(IList<BFDictionary<string, string>> rsList)
        {
            IList<BFDictionary<string, string>> parsedResponse = rsList;
            AppUtility.BankflexUtilityImpl?.HideLoader();
            if (vm.IsTransactionFacilityLockedIndicator(parsedResponse))
            {
                return;
            }
            else if (!vm.HasException(parsedResponse))
            {
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    AppUtility.BankflexUtilityImpl?.RepeatDomesticTransfer(parsedResponse, transData);
                });
            }
            else
            {
                Utils.CheckForException(parsedResponse, this, "", "", default, null);
            }
        }
        private void TapBetweenAccounts_Tapped()
        {
            RepeatInterAccountTransfer();
        }
        private async void RepeatInterAccountTransfer()
        {
            AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
            ObservableCollection<Dictionary<string, string>> obsrvbleCollctn_DictINtl = new ObservableCollection<Dictionary<string, string>>();
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            dictionary.Add("1017", "62");
            dictionary.Add("1253", "INTER_ACCOUNT_TRANSFER");
            obsrvbleCollctn_DictINtl.Add(dictionary);
            NativeMBGetInterAccountTransferDetailsResult(await AppUtility.WebServiceManager.NativeMBGetInterAccountTransferDetailsAsync(obsrvbleCollctn_DictINtl));
        }
        public void NativeMBGetInterAccountTransferDetailsResult(IList<BFDictionary<string, string>> rsList)
        {
            IList<BFDictionary<string, string>> parsedResponse = rsList;
            AppUtility.BankflexUtilityImpl?.HideLoader();
            if (vm.IsTransactionFacilityLockedIndicator(parsedResponse))
            {
                return;
            }
            else if (!vm.HasException(parsedResponse))
            {
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    AppUtility.BankflexUtilityImpl?.RepeatinterAccountTransfer(parsedResponse, transData);
                });
            }
            else
            {
                Utils.CheckForException(parsedResponse, this, "", "", default, null);
            }
        }
        private async void TapPhilippinesTransfer_Tapped()
        {
            AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
            ObservableCollection<Dictionary<string, string>> obsrvbleCollectn_DictINtl = new ObservableCollection<Dictionary<string, string>>();
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            dictionary.Add("1017", "62");
            dictionary.Add("1253", "PHILLIPINES_TRANSFER");
            obsrvbleCollectn_DictINtl.Add(dictionary);
            NativeMBPrepareTransferPhilippinesScreenResult(await AppUtility.WebServiceManager.NativeMBPrepareTransferScreenAsync(obsrvbleCollectn_DictINtl));
        }
        public void NativeMBPrepareTransferPhilippinesScreenResult(IList<BFDictionary<string, string>> rsList)
        {
            IList<BFDictionary<string, string>> parsedResponse = rsList;
            AppUtility.BankflexUtilityImpl?.HideLoader();
            if (vm.IsTransactionFacilityLockedIndicator(parsedResponse))
            {
                return;
            }
            else if (Utils.CheckForException(parsedResponse, this, "", "",
              default, null))
            {
                IList<FavoriteListModel> favObj = new List<FavoriteListModel>();
                favObj.Add(new FavoriteListModel { AMOUNT = transDetails.AMOUNT, SourceAccountNumber = transDetails.ACCOUNT_NUMBER, TransferAmount = transDetails.AMOUNT, ReceiverCurrency = transDetails.CURRENCY, TransferCurrency = transDetails.CURRENCY });
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    var databseProvider = AppUtility.GetDatabaseAsync().Result;
                    databseProvider.CheckAndRemoveAppProperty("1058");
                    databseProvider.CheckAndRemoveAppProperty("1459");
                    databseProvider.CheckAndRemoveAppProperty("1804");
                    databseProvider.CheckAndRemoveAppProperty("PROMO_CODE");
                    databseProvider.CheckAndRemoveAppProperty("1038");

                    AppUtility.BankflexUtilityImpl?.PushOpenPhillipinesTransfer(parsedResponse, transBundle: transData);
                });
            }
        }

        private async void GetBillerData()
        {
            AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
            ObservableCollection<Dictionary<string, string>> obsrvbleCollctn_DictINtl = new ObservableCollection<Dictionary<string, string>>();
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            dictionary.Add("1017", "62");
            dictionary.Add("1578", transData["1578"]);
            dictionary.Add("1253", "PAYMENT");
            obsrvbleCollctn_DictINtl.Add(dictionary);
            NativeMBGetBillPaymentAccountAndFieldDetailsResult(await AppUtility.WebServiceManager.NativeMBGetBillPaymentAccountAndFieldDetailsAsync(obsrvbleCollctn_DictINtl));
        }

    }
}
