using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net.Http.Json;
using System.Text;
using System.Timers;
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.ViewModel.Account;
using LorvaVel.Corporate.Views.Account;
using LorvaVel.Shared;
using LorvaVel.Shared.Contracts;
using LorvaVel.Shared.Data;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;
using CommunityToolkit.Maui.Alerts;
using CommunityToolkit.Maui.Core;
using Microsoft.Maui.Layouts;
using Microsoft.Maui.Storage;
using SkiaSharp;
using AppUtility = LorvaVel.Shared.AppUtility;
using LorvaVel.Corporate.Views.UserControls;

namespace LorvaVel.Corporate.Views.Account;
/// <summary>
/// Page displayed on clicking on account summary
/// </summary>
public partial class AccountSummary : ContentPage, IQueryAttributable, IMessageTransfer
{
    private async void PerformFingerpringAuthorization(string authorizationMechanism)
    {
        string hashKey = string.Empty;
        _isPinSelected = false;
        vm.SelectedAuthenticationType = !string.IsNullOrWhiteSpace(authorizationMechanism) ? authorizationMechanism : string.Empty;

        switch (authorizationMechanism)
        {
            case "1651":
                hashKey = AppUtility.UserFaceIdHashKey;
                break;

            case "1332":
                hashKey = AppUtility.UserFingerprintHashKey;
                break;

            case "1652":
                hashKey = AppUtility.UserBiometricHashKey;
                break;
        }
#if DEV_BUILD
        hashKey = "fingerprintha_shtext";
#endif
        if (await vm.PerformFingerprintAuthentication(authorizationMechanism, hashKey))
        {
            AppUtility.BankflexUtilityImpl?.ShowLoader(Shared.Resources.BankFlexResx.loading_msg);
            RetrieveHiddenAccounts(null, null, null);

        }
    }

    private void PerformDigiPassAuthorisation(string authorizationMechanism)
    {
        vm.SelectedAuthenticationType = !string.IsNullOrWhiteSpace(authorizationMechanism) ? authorizationMechanism : string.Empty;
        NavigateToPin();
    }

    private void OuterTapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        authorisationMechanism.IsVisible = false;
    }

    private void TapGestureRecognizer_Tapped_1(object sender, EventArgs e)
    {
        _page = null;
        if ((sender as Label).ClassId == "3")
        {
            LorvaVelDatabase? database = AppUtility.GetDatabaseAsync().Result;
            if (!string.IsNullOrEmpty(database.CheckAndRetrieveAppProperty("1237")) && Convert.ToBoolean(database.CheckAndRetrieveAppProperty("1237")))
            {
                vm.SelectedAuthenticationType = "1301";
                RetrieveHiddenAccounts(null, null, null);
            }
            else
                GetAuthorisationMechanism();
        }
    }

    private void AccountSummaryFrame_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        if (EventDebouncer.ShouldBounce(((CollectionView)sender).Id.ToString()) == false)
        {
            AccountSummaryFrame.SelectedItem = null;
            return;
        }
        if (sender is CollectionView collectionView)
        {
            vm.AccountSummaryItemSelected = e.CurrentSelection.Cast<object>().FirstOrDefault() as ModelAccountSummary;
            if (vm.AccountSummaryItemSelected != null && vm.AccountSummaryItemSelected.AccountNumber != null)
            {
                OpenAccountDetails(vm.AccountSummaryItemSelected);
            }
        }
    }

    private void CollectionItemSeleted(ModelAccountSummary? selectedItem)
    {
        if (selectedItem != null && selectedItem.AccountNumber != null)
        {
            OpenAccountDetails(selectedItem);
        }
    }

    private async void RetrieveLoanDetails()
    {
        ObservableCollection<Dictionary<string, string>> loanOperationRqst = new ObservableCollection<Dictionary<string, string>>();
        Dictionary<string, string> request = new Dictionary<string, string>();
        request.Add("1017", "62");
        request.Add("1031", vm.AccountNumber);
        loanOperationRqst.Add(request);

        NativeMBGetLoanPaymentScheduleResult(await AppUtility.WebServiceManager.NativeMBGetLoanPaymentScheduleAsync(loanOperationRqst));
    }
    public void NativeMBGetLoanPaymentScheduleResult(IList<BFDictionary<string, string>> rsList)
    {
        var responseObj = rsList;
         LoanDetailsResponse = responseObj.FirstOrDefault(x => x["1017"] == "176");
        if (Utility.CheckForException(responseObj, this, "", "", false, null, false, false))
        {
            if (!IsLoanOperation)
            {
                 AppUtility.BankflexUtilityImpl?.PushOpenLoanSummary(responseObj, vm.AccountNameDisplay);
            }
        }
    }

    private void TapGestureRecognizer_Tapped_2(object sender, EventArgs e)
    {
        if (EventDebouncer.ShouldBounce(((StackLayout)sender).Id.ToString()) == false)
        {
            AccountSummaryFrame.SelectedItem = null;
            return;
        }

        StackLayout stackLayout = sender as StackLayout;
        if (stackLayout != null)
        {
            var found = false;
            ModelAccountSummary accountSummary = null;
            foreach (AccountSummaryList asl in vm.groupedListObs)
            {
                foreach (var itm in asl)
                {
                    if (itm.AccountNumber.Equals(stackLayout.ClassId))
                    {
                        accountSummary = itm;
                        found = true;
                        break;
                    }
                }
                if (found)
                    break;
            }
            if (accountSummary != null)
            {
                OpenAccountDetails(accountSummary);
            }
        }
    }

    private void TapGestureRecognizer_MuteUnmuteNotification(object sender, EventArgs e)
    {
        ModelAccountSummary accountSummary = null;
        Image imgView = sender as Image;
        if (imgView != null)
        {
            var found = false;
            foreach (AccountSummaryList asl in vm.groupedListObs)
            {
                foreach (var itm in asl)
                {
                    if (itm.AccountNumber.Equals(imgView.ClassId))
                    {
                        accountSummary = itm;
                        found = true;
                        break;
                    }
                }
                if (found)
                    break;
            }
        }
        if (accountSummary != null)
        {
            vm.IsNotificationMuted = accountSummary.isNotificationMuted;
            vm.QRDataItems =
                    new QRDataItemModel
                    {
                        AccountNumber = accountSummary.AccountNumber,
                        AccountCurrency = accountSummary.Currency
                    };
            MuteUnmuteNotification();
        }
    }

    private void TapGestureRecognizer_QR(object sender, EventArgs e)
    {
        ModelAccountSummary accountSummary = null;
        Image imgView = sender as Image;
        if (imgView != null)
        {
            var found = false;
            foreach (AccountSummaryList asl in vm.groupedListObs)
            {
                foreach (var itm in asl)
                {
                    if (itm.AccountNumber.Equals(imgView.ClassId))
                    {
                        accountSummary = itm;
                        found = true;
                        break;
                    }
                }
                if (found)
                    break;
            }
        }
        if (accountSummary != null)
        {
            string accountNumber = accountSummary?.AccountNumber;
            string national_payment_transfer = "35" + accountNumber + AppUtility.QRAccountNumberSuffice;
            string transaction_currency = accountSummary?.CurrencyCode;
            string merchant_name = accountSummary.AccountName;

            IDictionary<string, string> qrJson = new Dictionary<string, string>();
            string qrCodefields = accountDetailsQRCodeStaticFields;

            if (!string.IsNullOrEmpty(qrCodefields))
            {
                var qrCodefieldsList = qrCodefields.Split(',');

                foreach (var qrField in qrCodefieldsList)
                    qrJson.Add(qrField.Split(':')[0], qrField.Split(':')[1]);

                string payload_format_indicator = qrJson["payload_format_indicator"];
                string point_of_initiation_method = qrJson["point_of_initiation_method"];
                string merchant_category_code = qrJson["merchant_category_code"];
                string country_code = qrJson["country_code"];
                string merchant_city = qrJson["merchant_city"];

                var qrHashCharacter = new StringBuilder();
                qrHashCharacter.Append("00" + payload_format_indicator.Length.ToString("00") + payload_format_indicator); //Payload Format Indicator
                qrHashCharacter.Append("01" + point_of_initiation_method.Length.ToString("00") + point_of_initiation_method); //Point Of Initiation Method
                qrHashCharacter.Append("35" + national_payment_transfer.Length.ToString("00") + national_payment_transfer); //National Payment Transfer
                qrHashCharacter.Append("52" + merchant_category_code.Length.ToString("00") + merchant_category_code); //Merchant Category Code
                qrHashCharacter.Append("53" + transaction_currency.Length.ToString("00") + transaction_currency); //Transaction Currency
                qrHashCharacter.Append("58" + country_code.Length.ToString("00") + country_code); //Country Code
                qrHashCharacter.Append("59" + merchant_name.Length.ToString("00") + merchant_name); //Merchant Name
                qrHashCharacter.Append("60" + merchant_city.Length.ToString("00") + merchant_city); //Merchant City
                qrHashCharacter.Append("6304");
                string CRCHashValue = AppUtility.GenerateCRC(qrHashCharacter);

                var qrDataItems = new QRDataItemModel();
                qrDataItems.PAYLOAD_FORMAT_INDICATOR = payload_format_indicator;
                qrDataItems.POINT_OF_INITIATION_METHOD = point_of_initiation_method;
                qrDataItems.NATIONAL_PAYMENT_TRANSFER = national_payment_transfer;
                qrDataItems.MERCHANT_CATEGORY_CODE = merchant_category_code;
                qrDataItems.TRANSACTION_CURRENCY = transaction_currency;
                qrDataItems.COUNTRY_CODE = country_code;
                qrDataItems.MERCHANT_NAME = merchant_name;
                qrDataItems.MERCHANT_CITY = merchant_city;
                qrDataItems.CRC = CRCHashValue;
                qrDataItems.AccountNumber = accountNumber;
                vm.QRDataItems = qrDataItems;
                Menuoption.QRDataText = vm.QRDataItems;
            }
        }
    }

    private async void DownloadLoanSchedule()
    {
        ObservableCollection<Dictionary<string, string>> loanOperationRqst = new ObservableCollection<Dictionary<string, string>>();
        Dictionary<string, string> request = new Dictionary<string, string>();
        request.Add("1017", "62");
        request.Add("1031", vm.AccountNumber);
        loanOperationRqst.Add(request);
        NativeMBGetLoanTransactionsCompleted(await AppUtility.WebServiceManager.NativeMBGetLoanTransactionsAsync((loanOperationRqst)));
    }
    public void NativeMBGetLoanTransactionsCompleted(IList<BFDictionary<string, string>> rsList)
    {
        var responseObj = rsList;
        AppUtility.BankflexUtilityImpl?.HideLoader();
        if (Utility.CheckForException(responseObj, this, "", "", false, null, false, false))
        {
            AppUtility.BankflexUtilityImpl?.PushOpenLoanSchedule(responseObj);
        }
        else
        {
            AppUtility.BankflexUtilityImpl?.HideLoader();
        }
    }

    #region Account Operation
    private void AccountOperation_Tapped()
    {
        IsAccOperation = true;//Account Operation flag
        AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
        RetrieveFixedDepositDetails();
    }

    private async void LoanOperation_Tapped()
    {
        Menuoption.IsVisible = false;
        AppUtility.BankflexUtilityImpl.ShowLoader("");
        IsLoanOperation = true;//Loan Operation flag
        ObservableCollection<Dictionary<string, string>> loanDetailsRqst = new ObservableCollection<Dictionary<string, string>>();
        Dictionary<string, string> loanDetailsRequest = new Dictionary<string, string>();
        loanDetailsRequest.Add("1017", "62");
        loanDetailsRequest.Add("1031", vm.AccountNumber);
        loanDetailsRqst.Add(loanDetailsRequest);
        NativeMBGetLoanPaymentScheduleResult(await AppUtility.WebServiceManager.NativeMBGetLoanPaymentScheduleAsync(loanDetailsRqst));

        ObservableCollection<Dictionary<string, string>> loanOperationRqst = new ObservableCollection<Dictionary<string, string>>();
        Dictionary<string, string> request = new Dictionary<string, string>();
        request.Add("1017", "62");
        request.Add("1031", vm.AccountNumber);
        request.Add("2002", "TRUE");
        loanOperationRqst.Add(request);

        NativeMBGetLoanTransactionsListCompleted( await AppUtility.WebServiceManager.NativeMBGetLoanTransactionsAsync((loanOperationRqst)));
    }

    public void NativeMBGetLoanTransactionsListCompleted(IList<BFDictionary<string, string>> rsList)
    {
        var responseObj = rsList;
        if (Utility.CheckForException(responseObj, this, "", "", false, null, false, false))
        {
            BFDictionary<string, string> loanDetails = new BFDictionary<string, string>();
            if (LoanDetailsResponse != null)
            {
                loanDetails["1471"] = LoanDetailsResponse["1031"];
                loanDetails["1276"] = AppUtility.ConvertAmountToCurrencySpecific(LoanDetailsResponse["1276"], LoanDetailsResponse["1043"]);
                loanDetails["1132"] = AppUtility.ConvertAmountToCurrencySpecific(LoanDetailsResponse["2536"], LoanDetailsResponse["1043"]);
                loanDetails["1298"] = LoanDetailsResponse.ContainsKey("1298") && !string.IsNullOrEmpty(LoanDetailsResponse["1298"]) && LoanDetailsResponse["1298"].Trim() != "" ? LoanDetailsResponse["1298"] : LoanDetailsResponse["1589"];
                var maturardate = new DateTime(long.Parse(LoanDetailsResponse["1934"]));
                loanDetails["1570"] = maturardate.ToString("dd MMM, yyyy");
                loanDetails["2389"] = LoanDetailsResponse["2389"];
                AppUtility.BankflexUtilityImpl?.PushOpenLoanTransaction(responseObj, loanDetails);
            }
            
                IsLoanOperation = false;//Loan Operation flag
        }
        else
        {
            AppUtility.BankflexUtilityImpl?.HideLoader();
        }
    }

    #endregion - Account Operation
}
