/*
 * Opening a fixed deposit from this page runs in a fixed sequence. A biometric or PIN step comes
 * first, and both lead to PerformCreation. PerformCreation builds the request map through
 * createPaymentMap, submits the deposit request and sends the response to
 * NativeMBCreateFixedDepositAccountResult. That handler either opens the deposit success popup or
 * shows an in-process or rejected alert. Promotion details are fetched separately through
 * RetrievePromotionCodeDetails, and they set vm.BonusRate, which the map and the success summary
 * both read. The steps share state through vm, _page, isPinSelected and the two in-flight flags,
 * and the PIN path needs isPinSelected set before the result arrives.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using LorvaVel.Shared;

using Microsoft.Maui.Controls.Xaml;
using LorvaVel.Shared.Resources;
using LorvaVel.Corporate.ViewModel.FixedDeposit;
using LorvaVel.Corporate.Common;
using LorvaVel.Shared.Controls;
using LorvaVel.Corporate.ViewModel;
using LorvaVel.Corporate.Views.UserControls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Controls;
using System.Collections.ObjectModel;
using System.Globalization;
using LorvaVel.Shared.Models;
using Microsoft.Maui.Storage;
using Microsoft.Maui.ApplicationModel;
using CommunityToolkit.Maui.Views;
using Microsoft.Maui.Layouts;
using Microsoft.Maui.Graphics;
using Microsoft.Maui;
using Microcharts.Maui;
using Microcharts;
using System.Net.NetworkInformation;

using Plugin.Maui.Biometric;
using System.Text.Unicode;

namespace LorvaVel.Corporate.Views.FixedDeposit;



public partial class FDNewForm01 : ContentPage, IQueryAttributable
{
    /// <summary>
    /// Builds the key/value map for the open-deposit request from the view model and the selected
    /// source account. Keys are the numeric field codes used throughout this page. afterPin only
    /// changes the submitted interest rate.
    /// </summary>
    private BFDictionary<string, string> createPaymentMap(bool afterPin)
    {
        BFDictionary<string, string> requestParams = new BFDictionary<string, string>();

        BFDictionary<string, string> acc = new BFDictionary<string, string>();
        // This picks the account record whose 1031 matches the chosen source account. If no record
        // matches, First throws here, outside the try block. The exception then reaches the caller
        // without the alert below.
        acc = vm.AllAccountList.Where(i => i["1031"].Equals(vm.AccntNumberFrom.Value)).First();
        
        try
        {
            // Fields 1626 and 1625 are filled with placeholders here. PerformCreation later
            // removes them and adds the real PIN values.
            requestParams.Add("1439", string.Empty);
            requestParams.Add("1444", "OPEN_FIXED_DEPOSIT");
            requestParams.Add("1473", string.Empty);
            requestParams.Add("1438", "Confirm");

            // Open form 1 :
            requestParams.Add("1036", Utility.ConvertToCultureInvariantAmount(vm.Amount.Value));
            // These are the source account fields copied into the request. 1043 and 1064 both take
            // the account's 1033 value, and 1446 and 1630 both take 1315.
            if (acc != null)
            {
                requestParams.Add("1043", acc["1033"]);
                requestParams.Add("1078", acc["1031"]);
                requestParams.Add("1446", acc["1315"]);
                requestParams.Add("1447", acc["1316"]);
                requestParams.Add("1079", acc["1039"]);
                requestParams.Add("1083", acc["1032"]);
                requestParams.Add("1451", acc["1633"]);
                requestParams.Add("1064", acc["1033"]);
                requestParams.Add("1448", acc["1047"]);
                requestParams.Add("1449", acc["1282"]);
                requestParams.Add("1630", acc["1315"]);
            }

            requestParams.Add("1626", "111111");
            requestParams.Add("1625", string.Empty);
            requestParams.Add("108", vm.Hash);

            requestParams.Add("1216", acc["1033"]);
            requestParams.Add("1171", Utility.ConvertToCultureInvariantAmount(vm.Amount.Value));

            // Form 2
            requestParams.Add("1568", vm.Tenure);

            // Only the post-verification call adds the promotion bonus to the submitted rate.
            // vm.IntrestApplied keeps the base rate, so a rate of 4.5 with a bonus of 0.5 is
            // sent as 5 on every pass.
            string interestRate = vm.IntrestApplied;
            if (afterPin && !string.IsNullOrEmpty(vm.IntrestApplied))
            {
                double dValue = AppUtility.TryCastToDouble(vm.IntrestApplied) + vm.BonusRate;
                interestRate = dValue.ToString();
            }
            requestParams.Add("1763", interestRate);

            // Maps the chosen maturity option to the codes "1", "2" or "3". Any value that equals
            // neither of the first two resource strings is sent as "3".
            requestParams.Add("1571", vm.MaturityOpt.Value.Equals(BankFlexResx.maturity_option_1) ? "1" : vm.MaturityOpt.Value.Equals(BankFlexResx.maturity_option_2) ? "2" : "3");

            var matDate = string.Empty;
            // Converts the displayed maturity date from the "MMM dd, yyyy" format to "yyyyMMdd".
            // If the value is empty or doesn't parse, matDate stays empty.
            if (!String.IsNullOrEmpty(vm.MatureDate.Value))
            {
                DateTime uiMatDate;
                if (DateTime.TryParseExact(vm.MatureDate.Value, "MMM dd, yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out uiMatDate))
                {
                    matDate = uiMatDate.ToString("yyyyMMdd");
                }
            }

            DateTime now;
            // The result of this parse is not checked. If AppUtility.CurrentDate is not in
            // yyyyMMdd form, now stays DateTime.MinValue.
            DateTime.TryParseExact(AppUtility.CurrentDate, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out now);

            var daysBetween = string.Empty;
            // The day count is the maturity date minus the current date, written as TotalDays.
            // With no parsed maturity date, field 1573 is sent as an empty string.
            if (!string.IsNullOrEmpty(matDate))
            {
                DateTime uiMatDate;
                DateTime.TryParseExact(matDate, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out uiMatDate);
                daysBetween = uiMatDate.Subtract(now).TotalDays.ToString();
            }
            requestParams.Add("1290", vm.SelectedRate.ToString());

            requestParams.Add("1539", vm.IntAmount.Value);            
            requestParams.Add("1570", matDate);
            requestParams.Add("1132", vm.TotalAmount);
            requestParams.Add("1573", daysBetween);
            requestParams.Add("1569", vm.DepositTerm.Value);
            // Joins the selected rate with the first three characters of TransferCurrency.
            // Substring throws if that value has fewer than three characters, and the catch below
            // then reports the error.
            requestParams.Add("1044", vm.SelectedRate.ToString() + " " + vm.TransferCurrency.Value.Substring(0, 3));
            requestParams.Add("1138", "TRUE");
            requestParams.Add("1213", Utility.ConvertToCultureInvariantAmount(vm.Amount.Value));
            requestParams.Add("1067", "");
            requestParams.Add("1629", "Monthly");
            // Uses the same maturity option test as field 1571, but produces the payout codes "P",
            // "PI" or empty.
            if (vm.MaturityOpt.Value.Equals(BankFlexResx.maturity_option_1))
            {
                requestParams.Add("1801", "P");
            }
            else if (vm.MaturityOpt.Value.Equals(BankFlexResx.maturity_option_2))
            {
                requestParams.Add("1801", "PI");
            }
            else
            {
                requestParams.Add("1801", "");
            }
            requestParams.Add("1478", vm.SelectedRate.ToString());
            requestParams.Add("PROMO_CODE", vm.PromoCode.Value);
            requestParams.Add("1533", vm.BonusRate.ToString());

            var currentDate = AppUtility.CurrentDate;
            requestParams.Add("1070", AppUtility.CurrentDate);
            requestParams.Add("1063", "Immediate");
            requestParams.Add("1178", "Y");
        }
        catch (Exception e)
        {
            // An exception inside the block is shown to the user and raised again, so no partly
            // filled map is returned.
            AppUtility.BankflexUtilityImpl.ShowBankflexAlert(BankFlexResx.label_information, e.Message, BankFlexResx.btnOk);
            throw;
        }

        return requestParams;
    }

    /// <summary>
    /// Taps on the blurred background are handled without any action.
    /// </summary>
    private void blurbackground_Tapped(object sender, EventArgs e)
    {
        return;
    }
    /// <summary>
    /// Runs the biometric path for the mechanism code given. 1651, 1332 and 1652 select the stored
    /// face, fingerprint and biometric hash keys. Any other code leaves auth empty. On success it
    /// hides the mechanism panel and calls PerformCreation with no PIN and no error callback.
    /// </summary>
    private async void PerformFingerpringAuthorization(string authorizationMechanism)
    {
        string auth = string.Empty;
        vm.SelectedAuthenticationType = !string.IsNullOrWhiteSpace(authorizationMechanism) ? authorizationMechanism : string.Empty;
        switch (authorizationMechanism)
        {
            case "1651":
                auth = AppUtility.UserFaceIdHashKey;
                break;
            case "1332":
                auth = AppUtility.UserFingerprintHashKey;
                break;
            case "1652":
                auth = AppUtility.UserBiometricHashKey;
                break;
        }
        if (await vm.PerformFingerprintAuthentication(authorizationMechanism, auth))
        {
            authorisationMechanism.IsVisible = false;
            AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
            PerformCreation(null, null, null);
        }
    }
    /// <summary>
    /// Submits the open-deposit request and hands the response to
    /// NativeMBCreateFixedDepositAccountResult. pinCode is null on the biometric path. onError runs
    /// only if building the map fails here; the PIN path also stores it on vm.OnError for the
    /// result handler.
    /// </summary>
    public async Task PerformCreation(string pinCode, string authenticationType, Action onError)
    {
        AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);

        ObservableCollection<Dictionary<string, string>> requestModel = new ObservableCollection<Dictionary<string, string>>();

        // The map is rebuilt with afterPin true and also kept on the view model. The bonus is
        // therefore folded into the submitted rate here, and the success summary later shows that
        // increased rate.
        BFDictionary<string, string> map;
        try
        {
            map = createPaymentMap(true);
        }
        catch (Exception)
        {
            // If the map can't be built, the loader is hidden and nothing is sent.
            AppUtility.BankflexUtilityImpl?.HideLoader();
            onError?.Invoke();
            return;
        }
        var requestParams = vm.PaymentMap=map;

        // The request type, the three stored hash keys and the chosen mechanism are set by
        // indexer, so any earlier value for these keys is replaced.
        requestParams["1017"] = "62";

        requestParams["1496"] = AppUtility.UserFingerprintHashKey;
        requestParams["1654"] = AppUtility.UserFaceIdHashKey;
        requestParams["1653"] = AppUtility.UserBiometricHashKey;

        requestParams["1233"] = vm.SelectedAuthenticationType;
        requestParams["1253"] = "OPEN_FIXED_DEPOSIT";
        requestParams["1789"] = AppUtility.MergedDictionaries["Styles"]["fd_product_id"].ToString();

        // The placeholder PIN entries from createPaymentMap are removed before the real values are
        // added. The map therefore carries the PIN passed in, or null on the biometric path.
        requestParams.Remove("1626");
        requestParams.Remove("1625");
        requestParams.Add("1626", pinCode);
        requestParams.Add("1625", string.Empty);
        requestParams.Add("FIXED_DEPOSIT_PERCENT_BONUS", vm.BonusRate.ToString());

        requestModel.Add(requestParams);

        var result = await AppUtility.WebServiceManager.NativeMBCreateFixedDepositAccountAsync(requestModel);

        NativeMBCreateFixedDepositAccountResult(result);
    }

    /// <summary>
    /// Handles the creation response. It looks for a 1664 record with the deposit details and a 50
    /// record holding the instruction status in 1473. "Processed" or "InProcess" leads to the
    /// success popup. Other statuses lead to the alert overlay, and isPinSelected controls whether
    /// the PIN page is popped first. If the response has no 1664 record, the loader is only hidden.
    /// </summary>
    private void NativeMBCreateFixedDepositAccountResult(IList<BFDictionary<string, string>> rsList)
    {
        var ret = rsList;

        // Exceptions are checked against the PIN page when one was pushed and against this page
        // otherwise. The failure branch below hides the loader and calls vm.OnError if one was
        // set.
        if (Utility.CheckForException(ret, _page??this))
        {
            if(ret.Any(x=>"1664".Equals(x["1017"])))
            {
                BFDictionary<string, string> fdDetails, iwDetails, resultPage;
                fdDetails = ret.Where(x => "1664".Equals(x["1017"])).ToList().FirstOrDefault();
                iwDetails = ret.Where(x => "50".Equals(x["1017"])).ToList().FirstOrDefault();

                if (iwDetails["1473"].Equals("Processed") || iwDetails["1473"].Equals("InProcess"))
                {
                    resultPage = new();
                    var eValue = DateTime.TryParseExact(fdDetails["1809"], "MM/dd/yyyy hh:mm:ss", CultureInfo.InvariantCulture,DateTimeStyles.None, out var eDate);
                    // Both values are converted to long and passed to the DateTime constructor, so
                    // the server strings are read as tick counts.
                    var matDate = new DateTime(Convert.ToInt64(fdDetails["1570"]));
                    var valDate = new DateTime(Convert.ToInt64(fdDetails["1809"]));
                    resultPage["FROM_ACCOUNT"] = fdDetails["1847"];
                    // The popup looks up the new deposit account (1031) for its details.
                    resultPage["1031"] = fdDetails["1847"];
                    resultPage["1569"] = fdDetails["1818"];
                    resultPage["1035"] = valDate.ToString("MMM dd,yyyy");
                    resultPage["1132"] = AppUtility.ConvertAmountToCurrencySpecific(fdDetails["1276"], vm.strCurrency);
                    resultPage["1105"] = fdDetails["1062"];
                    resultPage["1570"] = matDate.ToString("MMM dd,yyyy");
                    resultPage["1811"] = AppUtility.ConvertAmountToCurrencySpecific(vm.WithHTax.Value, vm.strCurrency);
                    resultPage["1043"] = vm.strCurrency;
                    // The rate shown adds the bonus to the base rate, so "4.5" with a 0.5 bonus
                    // displays as "5 % p.a". An empty base rate shows only " % p.a".
                    resultPage["1290"] = (string.IsNullOrEmpty(vm.IntrestApplied) ? vm.IntrestApplied : (AppUtility.TryCastToDouble(vm.IntrestApplied) + vm.BonusRate).ToString()) + " % p.a";
                    resultPage["1571"] = vm.MaturityOpt.Value;
                    resultPage["1820"] = AppUtility.ConvertAmountToCurrencySpecific(vm.TotalATax.Value, vm.strCurrency);
                    resultPage["1816"] = AppUtility.ConvertAmountToCurrencySpecific(vm.MatureAmount.Value, vm.strCurrency);
                    resultPage["1022"] = vm.AccountHolderName.Value;
                    resultPage["1819"] = AppUtility.ConvertAmountToCurrencySpecific(vm.IntAmount.Value, vm.strCurrency);

                    // Starts a balance reload without awaiting it, so the popup does not wait for
                    // it to finish.
                    Task.Factory.StartNew(async () =>
                    {
                        return AppUtility.WebServiceManager.NativeMBGetAccountWithBalanceAsync();
                    });
                    // The screenshot and the popup navigation run on the main thread. The captured
                    // image becomes the popup's blurred background.
                    MainThread.BeginInvokeOnMainThread(async () =>
                    {
                       var img = await AppUtility.AppImpl?.CaptureScreenAsync(true);
                        string maturityAmount = string.Empty;
                        // Formats the amount for the popup by currency. For USD the amount is
                        // first formatted as "#,0.00", so "1234.5" becomes "1,234.50". KHR, EUR,
                        // MDL, THB and CNY pass the raw amount. Any other currency leaves the
                        // amount empty.
                        if (vm.strCurrency.Equals("USD"))
                        {
                            maturityAmount = AppUtility.ConvertAmountToCurrencySpecific(string.Format("{0:#,0.00}", AppUtility.TryCastToDouble(vm.Amount.Value)), "USD",true);
                        }
                        else if (vm.strCurrency.Equals("KHR"))
                        {
                            maturityAmount = AppUtility.ConvertAmountToCurrencySpecific(vm.Amount.Value, "KHR", true);
                        }
                        else if (vm.strCurrency.Equals("EUR"))
                        {
                            maturityAmount = AppUtility.ConvertAmountToCurrencySpecific(vm.Amount.Value, "EUR", true);
                        }
                        else if (vm.strCurrency.Equals("MDL"))
                        {
                            maturityAmount = AppUtility.ConvertAmountToCurrencySpecific(vm.Amount.Value, "MDL", true);
                        }
                        else if (vm.strCurrency.Equals("THB"))
                        {
                            maturityAmount = AppUtility.ConvertAmountToCurrencySpecific(vm.Amount.Value, "THB", true);
                        }
                        else if (vm.strCurrency.Equals("CNY"))
                        {
                            maturityAmount = AppUtility.ConvertAmountToCurrencySpecific(vm.Amount.Value, "CNY", true);
                        }

                       var depositTemporary = vm.DepositTerm.Value.Substring(0, vm.DepositTerm.Value.IndexOf("Month") - 1) + "M";
                       // The term label comes from Tenure. A tenure of 1 gives "1 month term" and
                       // 6 gives "6 months terms". Convert.ToInt32 throws if Tenure is not
                       // numeric.
                       if (Convert.ToInt32(vm.Tenure) == 1)
                        {
                        depositTemporary = vm.Tenure + " month term";

                        }
                        else
                        {
                        depositTemporary = vm.Tenure + " months terms";

                        }
                            // These are the popup parameters keyed by number. The summary map goes
                            // under "2", the overlay colour and screenshot come next, and the
                            // term, maturity date, deposit account, transaction time and amount
                            // follow.
                            var dic = new Dictionary<string, object>
                        {
                            {"2" , resultPage}
                            ,{"77", (Color)AppUtility.MergedDictionaries["Colors"]["black-with-opacity"]}
                             ,{"78" , img}
                             ,{"79", true}
                             ,{"178", true}
                             ,{"179", "tick"}
                             ,{"180", depositTemporary}
                             ,{"181", vm.MatureDate.Value }
                             ,{"174", BankFlexResx.lable_instruction_processed_successfully}
                             ,{"176", BankFlexResx.label_go_to_Account}
                                 ,{"175",BankFlexResx.lable_deposit_account_number_colon +fdDetails["1847"]}
                             ,{"183", BankFlexResx.lable_txt_datetime_colon + iwDetails["1726"]}
                             ,{"32", maturityAmount}
                            ,{"177" , true}


                        };

                        AppUtility.BankflexUtilityImpl?.NavigateToAsync("DepositedPopup", dic);
                    });
                }
                else
                {
                    // The status message goes in the page's own alert overlay. The PIN page is
                    // popped first only when the PIN path set isPinSelected.
                    if (iwDetails["1473"].Equals("InProcess"))
                    {
                        MainThread.BeginInvokeOnMainThread(async () =>
                       {
                           if(isPinSelected==true)
                           {
                              await Navigation.PopAsync();
                               isPinSelected = false;
                           }
                           
                           authorisationMechanism.IsVisible = false;
                            var img = await AppUtility.AppImpl?.CaptureScreenAsync(true);
                           AlertPopUpCtrl.BGColor = (Color)AppUtility.MergedDictionaries["Colors"]["black-with-opacity"];
                           AlertPopUpCtrl.ImgBAr = img;
                           AlertPopUpCtrl.BlurImage = true;
                           AlertPopUpCtrl.PopupContent = BankFlexResx.label_in_process_message;
                           AlertPopUpCtrl.IsVisible = true;
                           AppUtility.BankflexUtilityImpl?.HideLoader();
                       });
                    }
                    else
                    {
                        MainThread.BeginInvokeOnMainThread(async () =>
                       {
                           if (isPinSelected == true)
                           {
                               Navigation.PopAsync();
                               isPinSelected = false;
                           }

                           authorisationMechanism.IsVisible = false;
                           var img = await AppUtility.AppImpl?.CaptureScreenAsync(true);
                           AlertPopUpCtrl.BGColor = (Color)AppUtility.MergedDictionaries["Colors"]["black-with-opacity"];
                           AlertPopUpCtrl.ImgBAr = img;
                           AlertPopUpCtrl.BlurImage = true;
                           AlertPopUpCtrl.PopupContent = BankFlexResx.label_rejected_message;
                           AlertPopUpCtrl.IsVisible = true;
                           AppUtility.BankflexUtilityImpl?.HideLoader();
                       });
                    }
                }
            }
            else
            {
                AppUtility.BankflexUtilityImpl?.HideLoader();
            }
        }
        else
        {
            AppUtility.BankflexUtilityImpl?.HideLoader();
            if (vm.OnError != null)
            {
                vm.OnError();
            }
        }

    }

    private async Task NavigateToTransfer(IList<BFDictionary<string, string>> result)
    {

    }

    /// <summary>
    /// Takes the PIN path. Setting isPinSelected lets the result handler close the PIN page before
    /// it shows an alert.
    /// </summary>
    private void PerformDigiPassAuthorisation(string? authorizationMechanism)
    {
        isPinSelected = true;
        vm.SelectedAuthenticationType = !string.IsNullOrWhiteSpace(authorizationMechanism) ? authorizationMechanism : string.Empty;
        NavigateToPin();
    }

    private void NavigateToPin()
    {        
        // This waits synchronously on the database task before it records the page name property.
        var db = AppUtility.GetDatabaseAsync().Result;
        db.CheckAndCreateOrUpdateAppProperty("APP_PAGE_NAME", "app_page_4");
        // The returned PIN page is kept in _page so that the result handler checks exceptions
        // against it. PerformPinAuthorisation is passed as the callback that receives the entered
        // PIN.
        _page = AppUtility.BankflexUtilityImpl?.PushOpenPinVerification(PerformPinAuthorisation, 1, "", "1230");
    }

    /// <summary>
    /// Stores onError on the view model so that a failed response can call it. The creation task is
    /// started but not awaited.
    /// </summary>
    private void PerformPinAuthorisation(string pinCode, string authenticationType, Action onError)
    {
        AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);

        vm.OnError = onError;
        var task = PerformCreation(pinCode, authenticationType, onError);
        return;
    }
    /// <summary>
    /// Requests the promotion bonus for the current amount, currency and term. It returns at once
    /// if a promotion request is already in flight.
    /// </summary>
    async void RetrievePromotionCodeDetails()
    {
        if (isPromoBonusBeingRetrieved)
        {
            return;
        }
        // While the fee and interest request is in flight, this polls every 100 ms and blocks the
        // calling thread. The loop stops after at most 51 sleeps (about 5.1 seconds), even if the
        // flag is still set.
        if(isFeeInterestRateBeingRetrieved)
        {
            int iRowCount = 0;
            do
            {
                Thread.Sleep(100);
                iRowCount++;
            } while (isFeeInterestRateBeingRetrieved && iRowCount <= 50);
        }
            AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);

        ObservableCollection<Dictionary<string, string>> requestModel = new ObservableCollection<Dictionary<string, string>>();
        var requestParams = new BFDictionary<string, string>();
        requestParams.Add("1017", "62");
        requestParams.Add("1789", AppUtility.MergedDictionaries["Styles"]["fd_product_id"].ToString());
        requestParams.Add("1253", "OPEN_FIXED_DEPOSIT");
        requestParams.Add("PROMO_CODE", "");
        requestParams.Add("1036", AmountEntry.InputText);
        requestParams.Add("1043", vm.DepositFromItemSelected.Currency);
        requestParams.Add("1569", vm.DepositTermItemSelected.OptionText);
        requestModel.Add(requestParams);

        // The in-flight flag is set just before the call. NativeMBGetPromotionCodeDetailsResult
        // clears it.
        isInitialized = true;        
        isPromoBonusBeingRetrieved = true;
        var result = await AppUtility.WebServiceManager.NativeMBGetPromotionCodeDetailsAsync(requestModel);
        NativeMBGetPromotionCodeDetailsResult(result);
    }

    /// <summary>
    /// Handles the promotion response. It clears the in-flight flag and hides the loader. On
    /// success it reads the bonus and the 1331 value from the single 109 record; SingleOrDefault
    /// throws if there is more than one. On failure it clears the promo code and keeps the earlier
    /// BonusRate.
    /// </summary>
    public void NativeMBGetPromotionCodeDetailsResult(IList<BFDictionary<string, string>> rsList)
    {        
        isPromoBonusBeingRetrieved = false;        
        IList<BFDictionary<string, string>> respModel = (IList<BFDictionary<string, string>>)rsList;
        AppUtility.BankflexUtilityImpl?.HideLoader();
        string sRetVal = string.Empty;
        if (Utility.CheckForException((IList<BFDictionary<string, string>>)respModel, this))
        {
            feesDB = respModel.Where(x => "109".Equals(x["1017"])).ToList().SingleOrDefault();
            if (feesDB != null)
            {                
                vm.BonusRate = AppUtility.TryCastToDouble(feesDB["FIXED_DEPOSIT_PERCENT_BONUS"]);
                sRetVal = Convert.ToString(feesDB["1331"]);                
            }
        }
        else
        {
            vm.PromoCode.Value = string.Empty;
        }
        // A positive bonus calls getInterestFees(true). That includes a bonus kept from an earlier
        // call when this response failed.
        if (vm.BonusRate > 0)
        {
            getInterestFees(true);
        }


        // A non-empty 1331 value clears the promo code and shows the promotion-expired alert on
        // the main thread.
        if (!string.IsNullOrEmpty(sRetVal))
        {
            vm.PromoCode.Value = string.Empty;
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                await AppUtility.BankflexUtilityImpl.ShowBankflexAlert(BankFlexResx.promotion_information, BankFlexResx.MSG_PROMOTION_EXPIRED, BankFlexResx.btnOk);
            });
        }

    }

    /// <summary>
    /// Promotion entry is enabled only when the deposit term, maturity option and amount all have
    /// values. The result is also stored on vm.PromoEnable.
    /// </summary>
    private bool IsPromoEnable()
    {
        var eb = !string.IsNullOrEmpty(vm.DepositTerm.Value) && !string.IsNullOrEmpty(vm.DepositTerm.Value)
                                             && !string.IsNullOrEmpty(vm.MaturityOpt.Value) && !string.IsNullOrEmpty(vm.Amount.Value);
        vm.PromoEnable = eb;
        return eb;
    }
}
