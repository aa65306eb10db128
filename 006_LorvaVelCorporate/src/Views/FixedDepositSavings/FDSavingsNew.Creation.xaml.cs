/*
 * Drives the opening of a fixed deposit from this page in two server round trips through
 * NativeMBCreateSavingAccountAsync. The next button validates the form and sends a request marked
 * IS_VALIDATE; if the response passes, the form is checked again and the authorisation step
 * follows. Fingerprint, face or biometric approval, or a PIN entered on a pushed verification
 * page, then leads to PerformCreation, which sends the full creation request. Both requests start
 * from the same map built by createPaymentMap and also stored in vm.PaymentMap. The creation
 * response is matched by record type and its status chooses between a success popup, an in-process
 * alert and a rejected alert.
 */
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.ViewModel;
using LorvaVel.Corporate.ViewModel.FixedDepositSavings;
using LorvaVel.Corporate.Views.UserControls;
using Microsoft.Maui;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Graphics;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using System.Timers;
using Plugin.Maui.Biometric;
using Microsoft.Maui.Devices.Sensors;
using CommunityToolkit.Maui.Alerts;
using Microsoft.Maui.Storage;
using System.Security.Cryptography;

namespace  LorvaVel.Corporate.Views.FixedDepositSavings;

public partial class FDSavingsNew : ContentPage, IQueryAttributable
{
    private BFDictionary<string, string> createPaymentMap()
    {
        BFDictionary<string, string> _payment = new BFDictionary<string, string>();
        BFDictionary<string, string> bFDictionary2 = new BFDictionary<string, string>();
        // Picks the source account whose "1031" value equals the selected from-account number;
        // when several match, only the first is used.
        IEnumerable<BFDictionary<string, string>> enumerable = from i in vm.AllAccountList
                                                               where i["1031"].Equals(vm.AccntNumberFrom.Value)
                                                               select i;
        if (enumerable != null && enumerable.Count() > 0)
        {
            bFDictionary2 = enumerable.First();
        }
        try
        {
            // When no account matches, bFDictionary2 is still the empty dictionary created above,
            // so this branch runs against it.
            if (bFDictionary2 != null)
            {
                // Several source values go into two keys: "1033" fills both "1043" and "1064", and
                // "1315" fills both "1446" and "1630". PerformCreation later overwrites "1043"
                // with the payment currency.
                _payment.Add("1043", bFDictionary2["1033"]);
                _payment.Add("1078", bFDictionary2["1031"]);
                _payment.Add("1446", bFDictionary2["1315"]);
                _payment.Add("1447", bFDictionary2["1316"]);
                _payment.Add("1079", bFDictionary2["1039"]);
                _payment.Add("1083", bFDictionary2["1032"]);
                _payment.Add("1451", bFDictionary2["1633"]);
                _payment.Add("1064", bFDictionary2["1033"]);
                _payment.Add("1448", bFDictionary2["1047"]);
                _payment.Add("1449", bFDictionary2["1282"]);
                _payment.Add("1630", bFDictionary2["1315"]);
                _payment.Add("1435", bFDictionary2["1343"]);
            }
            _payment.Add("1439", string.Empty);
            _payment.Add("1444", "OPEN_DEPOSIT_ACCOUNT");
            _payment.Add("1473", string.Empty);
            _payment.Add("1438", "Confirm");
            _payment.Add("1554", vm.Hash);
            _payment.Add("1216", vm.PaymentCurrency.Value);
            _payment.Add("1171", vm.Amount.Value);
            DateTime date12;
            DateTime.TryParseExact(AppUtility.CurrentDate, "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out date12);
            _payment.Add("1290", "2");
            _payment.Add("1539", vm.IntAmount.Value);
            // Ticks count 100-nanosecond intervals, so maps built at different moments carry
            // different values here.
            _payment.Add("1570", DateTime.Now.Ticks.ToString());
            _payment.Add("1132", vm.Amount.Value);
            _payment.Add("1138", "True");
            _payment.Add("1067", "");
            _payment.Add("PROMO_CODE", vm.PromoCode.Value);
            string currentDate = AppUtility.CurrentDate;
            _payment.Add("1070", AppUtility.CurrentDate);
            _payment.Add("1063", "Immediate");
            _payment.Add("1178", "Y");
        }
        catch (Exception ex)
        {
            // On any exception the stack trace is shown in an alert and the partly filled map is
            // still returned, so callers go on to send it.
            AppUtility.DrarariaUtilityImpl.ShowDrarariaAlert("Error",ex.StackTrace, "Ok", null, null, true, true);
        }
        return _payment;
    }
    private void blurbackground_Tapped(object sender, EventArgs e)
    {
    }
    private async void PerformFingerpringAuthorization(string authorizationMechanism)
    {
        string dataKeyFP = string.Empty;
        // A null or blank mechanism is stored as an empty string.
        vm.SelectedAuthenticationType = !string.IsNullOrWhiteSpace(authorizationMechanism) ? authorizationMechanism : string.Empty;
        // A code other than the three below leaves dataKeyFP empty before it is passed to the
        // authentication call.
        switch (authorizationMechanism)
        {
            case "1651":
                dataKeyFP = AppUtility.UserFaceIdHashKey;
                break;
            case "1332":
                dataKeyFP = AppUtility.UserFingerprintHashKey;
                break;
            case "1652":
                dataKeyFP = AppUtility.UserBiometricHashKey;
                break;
        }

        bool isFingerprintAuthenticated = await vm.PerformFingerprintAuthentication(authorizationMechanism,dataKeyFP);

        // On success the authorisation panel is hidden and the creation request goes out with no
        // PIN; on failure nothing here changes the page.
        if (isFingerprintAuthenticated)
        {
            authorisationMechanism.IsVisible = false;
            AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);
            PerformCreation(null, null, null);
        }
    }

    /// <summary>
    /// Sends the real creation request after authorisation and passes the response to
    /// NativeMBCreateSavingAccountResult; onError is not used here, so PerformPinAuthorisation
    /// stores it in vm.OnError for the result handler.
    /// </summary>
    public async Task PerformCreation(string pinCode, string authenticationType, Action onError)
    {
        
            AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);
            ObservableCollection<Dictionary<string, string>> paymentList = new ObservableCollection<Dictionary<string, string>>();
            // The map is also kept in vm.PaymentMap. The keys set below override the values copied
            // from the source account.
            BFDictionary<string, string> _payment = vm.PaymentMap = createPaymentMap();
            _payment["1017"] = "62";
            _payment["1496"] = AppUtility.UserFingerprintHashKey;
            _payment["1654"] = AppUtility.UserFaceIdHashKey;
            _payment["1653"] = AppUtility.UserBiometricHashKey;
            _payment["1233"] = vm.SelectedAuthenticationType;
            _payment["1253"] = "OPEN_FIXED_DEPOSIT";
            _payment["1031"] = vm.DepositFromItemSelected.AccountNumber;
            _payment["1036"] = vm.Amount.Value;
            _payment["1043"] = vm.PaymentCurrency.Value;
            _payment["1789"] = AppUtility.MergedDictionaries["Styles"]["fd_product_id"].ToString();
            // The PIN keys are removed first, so the Add calls below put in fresh values whatever
            // the map held before. On the biometric path pinCode is null.
            _payment.Remove("1626");
            _payment.Remove("1625");
            _payment.Add("1626",  pinCode);
            _payment.Add("1625", string.Empty);
            paymentList.Add(_payment);
            var rList = await AppUtility.WebServiceManager.NativeMBCreateSavingAccountAsync(paymentList);
            NativeMBCreateSavingAccountResult(rList);
    }

    private async void NativeMBCreateSavingAccountResult(IList<BFDictionary<string, string>> rList)
    {
        // When a PIN page was pushed, _page is not null and errors are reported against that page
        // instead of this one.
        if (Utility.CheckForException(rList, _page ?? this))
        {
            // The response must hold a record of type "50", whose "1473" field gives the status,
            // and one of type "1886" with the deposit details; if either is missing only the
            // loader is hidden.
            if (rList.Any(x => "50".Equals(x["1017"])))
            {
                iwDetails = rList.Where(x => "50".Equals(x["1017"])).ToList().FirstOrDefault();

                if (rList.Any(x => "1886".Equals(x["1017"])))
                {
                    fdDetails = rList.Where(x => "1886".Equals(x["1017"])).ToList().FirstOrDefault();
                    
                    // Transaction has been processed
                    if (iwDetails["1473"].Equals("Processed"))
                    {
                        var _parameter = new BFDictionary<string, string>();
                        _parameter["1031"] = fdDetails["1031"];
                        _parameter["1297"] = fdDetails["1297"];
                        // The amount for the popup parameter is formatted for the deposit's
                        // currency from "1043".
                        _parameter["1036"] = AppUtility.ConvertAmountToCurrencySpecific(fdDetails["1036"], fdDetails["1043"], false, true);
                        _parameter["1043"] = fdDetails["1043"];

                        // The account balance refresh is started and not awaited, so the success
                        // popup does not wait for it.
                        _ = Task.Factory.StartNew<Task<Task>>(async () =>
                        {
                            return AppUtility.WebServiceManager.NativeMBGetAccountWithBalanceAsync();
                        });

                        // A capture of the current screen is passed to the popup together with the
                        // translucent black colour for its background.
                        byte[] ImgBlur = await AppUtility.AppImpl?.CaptureScreenAsync(true);
                        var bgcolor = (Color)AppUtility.MergedDictionaries["Colors"]["black-with-opacity"];
                        var NavPopup = new Dictionary<string, object> { { "2", _parameter }, { "177", true }, { "32", (string)fdDetails["1043"] + " " + AppUtility.ConvertAmountToCurrencySpecific(fdDetails["1036"], fdDetails["1043"],false)},
                                { "183", (string)DraraRiaResx.label_saving_accnt_created }, { "77", bgcolor },
                                { "78", (byte[])ImgBlur },
                                { "79", true },
                                { "178", false },
                                { "179", "bagdeicon" },
                                { "182", false },
                                { "176", (string)DraraRiaResx.label_view_account_details }
                        };

                        AppUtility.DrarariaUtilityImpl?.NavigateToAsync("DepositedPopup", NavPopup);
                    }
                    else if (iwDetails["1473"].Equals("InProcess"))
                    {
                        // The alert updates are queued to the main thread. A pushed PIN page is
                        // popped first so the alert shows on this page.
                        MainThread.BeginInvokeOnMainThread(async () =>
                        {
                            if (isPinSelected)
                            {
                                _ = Navigation.PopAsync();
                                isPinSelected = false;
                            }
                            authorisationMechanism.IsVisible = false;
                            byte[] ImgBlur = await AppUtility.AppImpl?.CaptureScreenAsync(true);
                            var bgcolor = (Color)AppUtility.MergedDictionaries["Colors"]["black-with-opacity"];
                            AlertPopUpCtrl.BGColor = bgcolor;
                            AlertPopUpCtrl.ImgBAr = ImgBlur;
                            AlertPopUpCtrl.BlurImage = true;
                            AlertPopUpCtrl.PopupContent = DraraRiaResx.label_in_process_message;
                            AlertPopUpCtrl.IsVisible = true;
                            AppUtility.DrarariaUtilityImpl?.HideLoader();
                            return;
                        });
                    }
                    else
                    {
                        // Any status other than "Processed" or "InProcess" is shown as rejected,
                        // with the same steps as the in-process branch but a different message.
                        MainThread.BeginInvokeOnMainThread(async () =>
                        {
                            if (isPinSelected)
                            {
                                _ = Navigation.PopAsync();
                                isPinSelected = false;
                            }
                            authorisationMechanism.IsVisible = false;
                            byte[] ImgBlur = await AppUtility.AppImpl?.CaptureScreenAsync(true);
                            var bgcolor = (Color)AppUtility.MergedDictionaries["Colors"]["black-with-opacity"];
                            AlertPopUpCtrl.BGColor = bgcolor;
                            AlertPopUpCtrl.ImgBAr = ImgBlur;
                            AlertPopUpCtrl.BlurImage = true;
                            AlertPopUpCtrl.PopupContent = DraraRiaResx.label_rejected_message;
                            AlertPopUpCtrl.IsVisible = true;
                            AppUtility.DrarariaUtilityImpl?.HideLoader();
                            return;
                        });
                    }
                }
                else
                {
                    AppUtility.DrarariaUtilityImpl?.HideLoader();
                }
            }
            else
            {
                AppUtility.DrarariaUtilityImpl?.HideLoader();
            }

           
        }
        else
        {
            AppUtility.DrarariaUtilityImpl?.HideLoader();
            // The callback stored by PerformPinAuthorisation runs only on this failure branch.
            if (vm.OnError != null)
            {
                vm.OnError.Invoke();
            }
        }
    }
    private void Callback()
    {
        AppUtility.ServiceImpl?.CallAccountService();
    }
    private async Task NavigateToTransfer(IList<BFDictionary<string, string>> result)
    {
    }
    private void PerformDigiPassAuthorisation(string authorizationMechanism)
    {
        vm.SelectedAuthenticationType = !string.IsNullOrWhiteSpace(authorizationMechanism) ? authorizationMechanism : string.Empty;
        NavigateToPin();
    }
    private void NavigateToPin()
    {
        // Blocks on the database task to record the page name property before the PIN page is
        // pushed.
        AppUtility.GetDatabaseAsync("NavigateToPin").Result.CheckAndCreateOrUpdateAppProperty("APP_PAGE_NAME", "app_page_4", "NavigateToPin");
        // PerformPinAuthorisation runs when the PIN is entered; the returned page is kept in _page
        // for error reporting and is the page popped when isPinSelected is set.
        _page = AppUtility.DrarariaUtilityImpl?.PushOpenPinVerification(PerformPinAuthorisation, (byte)1, "", "1230");
    }
    private void PerformPinAuthorisation(string pinCode, string authenticationType, Action onError)
    {
        AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);
        // Stored so NativeMBCreateSavingAccountResult can call it when the creation response fails
        // its exception check.
        vm.OnError = onError;
        PerformCreation(pinCode, authenticationType, onError);
    }

    private void nextbtn_Clicked(object sender, EventArgs e)
    {
        // Input is blocked while the checks run; every failure path below or in the result
        // handlers sets it back to false.
        vm.IsInputTransparent = true;

        if (ValidateForm())
        {
            // Move on to the next checks
            PerformCreation1(null, null, null);
        }
        else
        {
            vm.IsInputTransparent = false;
        }
    }



    /// <summary>
    /// Sends the first request of the flow. It uses the same map as PerformCreation but adds "2010"
    /// set to IS_VALIDATE and carries no PIN or authentication keys.
    /// </summary>
    public async void PerformCreation1(string pinCode, string authenticationType, Action onError)
    {

        AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);
        ObservableCollection<Dictionary<string, string>> paymentList = new ObservableCollection<Dictionary<string, string>>();
        BFDictionary<string, string> _payment = vm.PaymentMap = createPaymentMap();

        // Add is used here on a freshly built map, which does not set "1235" or "1017" itself.
        _payment.Add("1235", "1664");
        _payment.Add("1017", "62");
        _payment["1789"] = AppUtility.MergedDictionaries["Styles"]["fd_product_id"].ToString();

        _payment.Add("2010", "IS_VALIDATE");
        paymentList.Add(_payment);

        var rList = await AppUtility.WebServiceManager.NativeMBCreateSavingAccountAsync(paymentList);

        NativeMBCreateSavingAccountResult1(rList);

    }

    /// <summary>
    /// A passing check moves to the authorisation step on the main thread. A failing one hides the
    /// loader, disables the button, re-enables input and calls vm.OnError if it is set.
    /// </summary>
    public void NativeMBCreateSavingAccountResult1(IList<BFDictionary<string, string>> rList)
    {
        if (Utility.CheckForException(rList, this))
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                ExecuteCodeAfterLimitCheck();
            });
        }
        else
        {
            AppUtility.DrarariaUtilityImpl?.HideLoader();
            vm.IsButtonEnable = false;
            vm.IsInputTransparent = false;
            if (vm.OnError != null)
            {
                vm.OnError.Invoke();
            }
        }
    }
    private void ExecuteCodeAfterLimitCheck()
    {

        // The form is validated again before the authorisation mechanism is requested. On failure,
        // input is re-enabled and the loader hidden, since the loader was shown in
        // PerformCreation1.
        if (ValidateForm())
        {

            // Move on to the next checks
            GetAuthorisationMechanism();
        }
        else
        {
            vm.IsInputTransparent = false;
            AppUtility.DrarariaUtilityImpl?.HideLoader();
        }
    }
}
