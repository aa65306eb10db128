/*
 * Handles the invoice lookup result, builds and sends requests that save a bill-payment or phone
 * top-up favourite, fills the form from a saved template, and opens a transfer screen chosen by
 * service name. The methods share the view model `vm` and page fields such as
 * `isInvoiceServiceCalled`, `isInvoiceValid`, `emaResponseDB` and `AdhocInstructionId`.
 * `PopulateFromTemplate` sets `AdhocInstructionId`, and both creation methods then send it under
 * key 1440. Each creation method awaits the web service and passes the reply to
 * `NativeMBCreateFavoriteResult`. The invoice handler moves the form through its states and ends
 * by calling `ValidateForm` in every branch that does not throw.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using LorvaVel.Corporate.Behaviors;
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.CustomControl;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.ViewModel.Favourite;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared;
using LorvaVel.Shared.Common;
using LorvaVel.Shared.Contracts;
using LorvaVel.Shared.Data;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;
using Microsoft.Maui.Animations;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;

namespace LorvaVel.Corporate.Views.Favorites
{
    public partial class NewFavourite : ContentPage, IQueryAttributable
    {
        /// <summary>
        /// Takes the invoice lookup reply. If `Utility.CheckForException` returns false, the
        /// consumer number is marked invalid. If an entry has key 1017 equal to 39, the consumer
        /// name is shown. If an entry has 1017 equal to 128, that entry fills the consumer name,
        /// amount, currency and limits. If neither value is present, the amount field is disabled.
        /// </summary>
        public void NativeMBGetInvoiceAdditionalDetailsByMerchantIdResult(IList<BFDictionary<string, string>> rList)
        {
            // Cleared before anything else, so it is already false even if a later step throws.
            isInvoiceBeingRetrieved = false;

            var rList1 = rList;
            bool flag = Utility.CheckForException(rList1, this);
            if (flag)
            {
                try
                {
                    if (!rList1.Any(x => x["1017"].Equals("39")))
                    {
                        //if it gets Validate - 128 response
                        var flag1 = false;
                        if (rList1.Any(x => x["1017"].Equals("128")))
                        {
                            // Only the first entry whose 1017 equals 128 is used. It is kept in a
                            // page field, so it lives on after this call.
                            emaResponseDB = rList1.First(x => x["1017"].Equals("128"));
                           // Code 05 or 84 in key 2058 stops the fill and shows the text from key
                           // 1983 as an alert; the form values stay unchanged.
                           if (("05").Equals(emaResponseDB["2058"]) || ("84").Equals(emaResponseDB["2058"]))
                            {
                                AppUtility.DrarariaUtilityImpl?.HideLoader();
                                AppUtility.DrarariaUtilityImpl.ShowDrarariaAlert(DraraRiaResx.label_information, emaResponseDB["1983"], DraraRiaResx.btnCapitalOK);
                            }
                            else
                            {
                                isInvoiceValid = true;
                                invalidInvoiceMessage = "";

                                vm.ConsumerName = emaResponseDB["1149"];
                                vm.IsConsumerNameVisible = !string.IsNullOrEmpty(vm.ConsumerName);
                                vm.IsInvoiceValidationVisibile = !vm.IsConsumerNameVisible;
                                vm.OverpaidAmountVisible = emaResponseDB.ContainsKey("2006") && !string.IsNullOrEmpty(emaResponseDB["2006"]);
                                // When key 2006 is absent or empty, the amount falls back to
                                // "0.00", and the line above keeps it hidden.
                                vm.OverpaidAmount = emaResponseDB.ContainsKey("2006") && !string.IsNullOrEmpty(emaResponseDB["2006"]) ? emaResponseDB["2006"] : "0.00";
                                vm.IsAmountEnable = true;

                                if (!string.IsNullOrEmpty(emaResponseDB["1980"]))
                                {
                                    var temp = emaResponseDB["1980"];

                                    // KHR amounts lose their fraction when the amount field is
                                    // hidden: "1500.00" splits into "1500" and "00", giving
                                    // "1500". "1500" has one part and is kept. "1500." also yields
                                    // one part because of RemoveEmptyEntries, so it stays "1500.".
                                    if (!vm.IsAmountFieldVisible && "KHR".Equals(emaResponseDB["1043"], StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        string[] strArr = temp.Split(new string[] { "." }, StringSplitOptions.RemoveEmptyEntries);

                                        if (strArr.Length == 2)
                                        {
                                            temp = strArr[0];
                                        }
                                    }

                                    // The decimal-places behavior is detached while the value is
                                    // set and attached again afterwards, so its handlers do not
                                    // act on this programmatic write. If several are attached,
                                    // only the last one found in the loop is removed and restored.
                                    FormattedAmountEntry amounEntry = txtDebitAmount.FindByName<FormattedAmountEntry>("customAmount");
                                    AmountWithDecimalPlacesBehaviorNew amtBehavior = null;
                                    if (amounEntry != null && amounEntry.Behaviors != null)
                                    {
                                        foreach (var behavior in amounEntry.Behaviors)
                                        {
                                            if (behavior is AmountWithDecimalPlacesBehaviorNew)
                                            {
                                                amtBehavior = behavior as AmountWithDecimalPlacesBehaviorNew;
                                            }
                                        }
                                        if (amtBehavior != null)
                                        {
                                            amounEntry.Behaviors.Remove(amtBehavior);
                                        }
                                    }

                                    // Formatting with InvariantCulture always gives a "."
                                    // separator (for example "1500.5") on every device culture.
                                    vm.DebitAmount.Value = AppUtility.TryCastToDecimal(temp).ToString(System.Globalization.CultureInfo.InvariantCulture);

                                    if (amounEntry != null && amtBehavior != null)
                                    {
                                        amounEntry.Behaviors.Add(amtBehavior);
                                    }
                                }
                                isInvoiceServiceCalled = false;

                                // The currency from the reply is applied unless validation is
                                // NoAmount. In that case the earlier value stays.
                                if (vm.InvoiceValidation != InvoiceServiceValidationEnum.NoAmount.ToString())
                                {
                                    vm.ConsumerCurrency.Value = emaResponseDB["1043"];
                                }

                                // With no currency known, the user picks one from the dropdown,
                                // which is bound here.
                                if (string.IsNullOrEmpty(vm.ConsumerCurrency.Value))
                                {
                                    ddlCurrency.IsVisible = true;
                                    BindCurrencyDropDown();
                                }

                                if (!string.IsNullOrEmpty(vm.ConsumerCurrency.Value))
                                {
                                    // SingleOrDefault throws if more than one bundle entry has
                                    // this currency. Both lookups read the same single entry.
                                    if (vm.EquivalentDataBundle.Any(x => x["1043"].Equals(vm.ConsumerCurrency.Value)))
                                    {
                                        vm.EquiUSDAmount = vm.EquivalentDataBundle.Where(x => x["1043"].Equals(vm.ConsumerCurrency.Value)).Select(m => m["1036"]).SingleOrDefault();
                                        vm.EquiUSDCurrency = vm.EquivalentDataBundle.Where(x => x["1043"].Equals(vm.ConsumerCurrency.Value)).Select(m => m["1043"]).SingleOrDefault();
                                    }
                                }

                                // An empty currency, or one missing from `CurrencySymbolMap`,
                                // yields an empty symbol. That empty length makes
                                // `CurrencySymbolToShow` false.
                                vm.SourceAccountCurrency = !string.IsNullOrEmpty(vm.ConsumerCurrency.Value) ? vm.CurrencySymbolMap.ContainsKey(vm.ConsumerCurrency.Value) ? vm.CurrencySymbolMap[vm.ConsumerCurrency.Value] : string.Empty : string.Empty;
                                vm.CurrencySymbolToShow = vm.SourceAccountCurrency.Length > 0;

                                vm.PredefinedAmountCurrency = !string.IsNullOrEmpty(vm.ConsumerCurrency.Value) ? vm.CurrencySymbolMap.ContainsKey(vm.ConsumerCurrency.Value) ? vm.CurrencySymbolMap[vm.ConsumerCurrency.Value] : string.Empty : string.Empty;

                                // Shared through AppUtility, so the decimal-places setting follows
                                // the consumer currency beyond this page.
                                AppUtility.DecimalPlacesRequired = AppUtility.decimalPlacesRequiredFn(vm.ConsumerCurrency.Value);

                                // When the reply gave no amount and user amounts are NoAmount, "0"
                                // is written, using the same detach-and-restore of the behavior.
                                if (string.IsNullOrEmpty(vm.DebitAmount.Value) && UserAmtAllowed.Equals(InvoiceServiceValidationEnum.NoAmount.ToString()))
                                {
                                    FormattedAmountEntry amounEntry = txtDebitAmount.FindByName<FormattedAmountEntry>("customAmount");
                                    AmountWithDecimalPlacesBehaviorNew amtBehavior = null;


                                    if (amounEntry != null && amounEntry.Behaviors != null)
                                    {
                                        foreach (var behavior in amounEntry.Behaviors)
                                        {
                                            if (behavior is AmountWithDecimalPlacesBehaviorNew)
                                            {
                                                amtBehavior = behavior as AmountWithDecimalPlacesBehaviorNew;
                                            }
                                        }
                                        if (amtBehavior != null)
                                        {
                                            amounEntry.Behaviors.Remove(amtBehavior);
                                        }
                                    }
                                    vm.DebitAmount.Value = "0";
                                    if (amounEntry != null && amtBehavior != null)
                                    {
                                        amounEntry.Behaviors.Add(amtBehavior);
                                    }
                                }

                                // When this call is made, `flag1` is true and this method leaves
                                // the loader up. The loader is hidden below only when no
                                // commission call happened.
                                if (!string.IsNullOrEmpty(Convert.ToString(vm.DebitAmount.Value)) || vm.InvoiceValidation == InvoiceServiceValidationEnum.NoAmount.ToString())
                                {
                                    flag1=true;
                                    this.GetCommissionAndEquivalentAmount();
                                }
                            }

                            // Builds the limit text from every merchant config whose currency
                            // matches, for example "10 USD - 500 USD"; if several match, the last
                            // one wins.
                            if (billPaymentMerchantFieldValidationList != null)
                            {
                                foreach (var merchantConfig in billPaymentMerchantFieldValidationList)
                                {
                                    if (!string.IsNullOrWhiteSpace(vm.ConsumerCurrency.Value) && !string.IsNullOrWhiteSpace(merchantConfig.Currency) && vm.ConsumerCurrency.Value.Equals(merchantConfig.Currency))
                                    {
                                        var validationMessage = string.IsNullOrEmpty(merchantConfig.amountRangeValidationMsgCurr) ? DraraRiaResx.ENTER_VALID_NUMBER : merchantConfig.amountRangeValidationMsgCurr;
                                        vm.TransLimit = $"{merchantConfig.MinAmount} {merchantConfig.Currency} - {merchantConfig.MaxAmount} {merchantConfig.Currency}";
                                    }
                                }
                            }
                            if (!flag1) { 
                                AppUtility.DrarariaUtilityImpl?.HideLoader();
                            }
                        }
                        else
                        {
                            // Reached when the reply has neither a 39 nor a 128 entry.
                            vm.IsAmountEnable = false;
                            vm.IsInputTransparent = false;

                            AppUtility.DrarariaUtilityImpl?.HideLoader();
                        }
                    }
                    else
                    {
                        // A 39 entry shows the name area and hides the validation message without
                        // reading any amount data.
                        vm.IsConsumerNameVisible = true;
                        vm.IsInvoiceValidationVisibile = false;
                       vm.IsInputTransparent = false;


                        AppUtility.DrarariaUtilityImpl?.HideLoader();
                    }
                    // Runs for every non-failing branch, so the button state follows the new
                    // values.
                    ValidateForm();
                }
                finally
                {
                    // The flag is reset even when the code above throws, so a new lookup can
                    // start.
                    isInvoiceServiceCalled = false;
                }
            }
            else
            {
                // The checked reply failed: the invoice is marked invalid and a fixed English
                // message is shown.
                isInvoiceServiceCalled = false;
                isInvoiceValid = false;

                vm.IsInvoiceValidationVisibile = true;
                vm.InvoiceValidationText = "Invalid Consumer Number!";
                ValidateForm();
                AppUtility.DrarariaUtilityImpl?.HideLoader();
            }
        }
        #region methods
        //template creation methods
        public async void PerformTemplateCreation()
        {
            // Shows the loader, builds one request dictionary, wraps it in a bundle, sends it and
            // hands the reply to the create-favourite result handler. Being async void, its
            // exceptions do not reach the caller.
            AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);
            ObservableCollection<Dictionary<string, string>> requestBundle = new ObservableCollection<Dictionary<string, string>>();
            Dictionary<string, string> requestData = new Dictionary<string, string>();

            requestData.Add("1017", "62");
            requestData.Add("1304", InstructionType);
            requestData.Add("1149", vm.ConsumerNumber.Value);
            requestData.Add("1235", "PAYMENT");
            requestData.Add("1910", "false");
            requestData.Add("1436", vm.FavouriteName.Value);

            var Today = AppUtility.CurrentDate;
            requestData.Add("1070", Today);
            requestData.Add("1063", "Immediate");
            // The display form keeps spaces and joins with a space: prefix "01" and number "123
            // 456" give "01 123 456".
            requestData.Add("CONSUMER_NUMBER_TO_DISPLAY", vm.PrefilledData + " " + vm.ConsumerNumber.Value);
            // Two separate reads of DateTime.Now, so the two values can differ by a few ticks.
            requestData.Add("1913", DateTime.Now.Ticks.ToString());
            requestData.Add("1914", DateTime.Now.Ticks.ToString());
            // From the bill payment page, merchant fields come from `biller`. Otherwise they come
            // from the service type and provider dropdown selections.
            if (isBillPaymentPageCall)
            {
                requestData.Add("1578", biller != null && biller.ContainsKey("1578") ? Convert.ToString(biller["1578"]) : string.Empty);
                requestData.Add("1125", biller != null && biller.ContainsKey("1125") ? Convert.ToString(biller["1125"]) : string.Empty);
                requestData.Add("1991", biller != null && biller.ContainsKey("1991") ? Convert.ToString(biller["1991"]) : string.Empty);
                requestData.Add("1993", biller != null && biller.ContainsKey("1991") ? Convert.ToString(biller["1991"]) : string.Empty);
            }
            else
            {
                requestData.Add("1578", vm.ServiceTypeItemSelected.OptionValue);
                requestData.Add("1125", vm.ServiceProviderItemSelected.OptionText);
                // Spaces are stripped and the prefix prepended: "01" with "123 456" gives
                // "01123456".
                requestData.Add("1993", vm.PrefilledData + vm.ConsumerNumber.Value.Replace(" ", ""));
                requestData.Add("1991", vm.PrefilledData + vm.ConsumerNumber.Value.Replace(" ", ""));
            }
            // A null `biller`, or a missing key, sends an empty string.
            requestData.Add("1126", biller != null && biller.ContainsKey("1126") ? Convert.ToString(biller["1126"]) : string.Empty);
            requestData.Add("1579", biller != null && biller.ContainsKey("1579") ? Convert.ToString(biller["1579"]) : string.Empty);
            // `PayFromItemSelected` must already be set, or this line throws.
            requestData.Add("1031", vm.PayFromItemSelected.AccountNumber);
            requestData.Add("1036", vm.DebitAmount.Value);
            requestData.Add("1064", vm.PayFromItemSelected.Currency);
            requestData.Add("1216", vm.PayFromItemSelected.Currency);
            requestData.Add("1067", vm.Notes.Value);
            requestData.Add("1581", "");
            requestData.Add("1577", "");
            requestData.Add("1440", AdhocInstructionId);

            requestBundle.Add(requestData);

            // Result handling is delegated, so this method does not hide the loader itself.
            IList<BFDictionary<string, string>> rList = await AppUtility.WebServiceManager.NativeMBCreateFavoriteAsync(requestBundle);
            NativeMBCreateFavoriteResult(rList);
        }
        /// <summary>
        /// Writes each template's values into the shared form fields. With several items, each
        /// overwrites the previous one and the last wins. Phone top-up items take the phone branch;
        /// all others select a merchant by category and id.
        /// </summary>
        private void PopulateFromTemplate(IList<FavoriteListModel> favlist)
        {
            foreach (var item in favlist)
            {
                vm.FavouriteName.Value = item.Name;
                AdhocInstructionId = item.ToTransferType;
                if (DraraRiaResx.label_phone_top_up.Equals(item.TagType))
                {
                    vm.TransferType.Value = "TOPUP_OTHER_NUMBER";
                    vm.ServiceTypeItemSelected = vm.ServiceItemsSource.Where(x => x.OptionValue.Equals("TOPUP")).FirstOrDefault();
                    if (vm.ServiceProviderItemsSource.Count > 0)
                    {
                        vm.ServiceProviderItemSelected = vm.ServiceProviderItemsSource.Where(x => x.OptionValue.Equals("TOPUP_OTHER_NUMBER")).FirstOrDefault();
                    }

                    {
                        // Puts the phone field in focus state before its value is set.
                        vm.EntryTappedCommand.Execute("txtPhoneNumber");

                        // Numbers shorter than three characters are skipped. A leading zero is
                        // dropped: "0123456" becomes "123456" before the fixed prefix is applied.
                        if (item.phoneNumber.Length >= 3)
                        {
                            string mobPrefix = string.Empty;
                            if (item.phoneNumber.Substring(0, 1).Equals("0"))
                            {
                                mobPrefix = item.phoneNumber.Substring(1, item.phoneNumber.Length - 1);
                            }
                            else
                            {
                                mobPrefix = item.phoneNumber;
                            }
                            vm.PhoneNumberPrefix = AppUtility.PhoneTopupOtherNumberPrefix;
                            vm.TopupNumber.Value = mobPrefix;
                            // Calls the unfocus handler directly with null sender and args to run
                            // its follow-up logic.
                            TxtPhoneNumber_Unfocused(null, null);
                        }
                    }
                    // The top-up branch enables the button only if the form validates, while the
                    // merchant branch below enables it unconditionally.
                    vm.IsButtonEnable = ValidateForm();
                }
                else
                {
                    vm.ServiceTypeItemSelected = vm.ServiceItemsSource.Where(x => x.OptionValue.Equals(item.MERCHANT_CATEGORY)).FirstOrDefault();
                    if (vm.ServiceProviderItemsSource.Count > 0)
                    {
                        if (billerDB != null)
                        {
                            if (billerDB.Any(x => x["1126"].Equals(item.MERCHANT_ID)))
                            {
                                // Uses the prefix of the first biller whose key 1126 matches the
                                // template merchant id.
                                vm.PrefilledData = billerDB.First(x => x["1126"].Equals(item.MERCHANT_ID))["1877"];
                            }
                        }

                        vm.ServiceProviderItemSelected = vm.ServiceProviderItemsSource.Where(x => x.OptionValue.Equals(item.MERCHANT_ID)).FirstOrDefault();
                        ddlServiceProvider_TextChanged(null, null);
                        ddlServiceProvider_TextChanged(null, null);
                        txtConsumerNumberEducation_Focused(null, null);
                        if (!string.IsNullOrEmpty(vm.PrefilledData))
                        {
                            // Replace removes every occurrence of the prefix, not just the leading
                            // one. With prefix "01", code "01987" gives "987", but "01901" gives
                            // "9". The result is appended to any number already present.
                            vm.ConsumerNumber.Value = vm.ConsumerNumber.Value + item.MERCHANT_CODE.Replace(vm.PrefilledData, "");
                        }
                        else
                        {
                            vm.ConsumerNumber.Value = vm.ConsumerNumber.Value + item.MERCHANT_CODE;
                        }

                        txtConsumerNumberEducation_Unfocused(null, null);
                       
                    }
                    vm.IsButtonEnable = true;
                }

                // Account lists are rebuilt before the source account is matched below, so the
                // match searches the refreshed `PayFromItemsSource`.
                PopulateApplicableAccount();
                PopulateAcc();

                PopulateOtherField();

                if (item.SOURCE_ACCOUNT_NUMBER != null)
                {
                    vm.PayFromItemSelected = vm.PayFromItemsSource.Where(x => x.AccountNumber.Equals(item.SOURCE_ACCOUNT_NUMBER)).FirstOrDefault() ?? vm.PayFromItemSelected;
                }
                // When no account matched, the earlier selection stays. Skipped only when nothing
                // was selected before.
                if (vm.PayFromItemSelected != null)
                {
                    vm.PayFrom.Value = vm.PayFromItemSelected.AccountNumber;
                }
                // Amount, notes and currency are written last, after the handlers above that may
                // change these fields.
                vm.DebitAmount.Value = item.AMOUNT;
                vm.Notes.Value = item.PAYMENT_PURPOSE;
                vm.ConsumerCurrency.Value = item.TRANSACTION_CURRENCY;
            }

            // The loader is hidden here only for BillPaymentInquiry. Other modes leave it to later
            // steps.
            if (vm.InvoiceValidation == InvoiceServiceValidationEnum.BillPaymentInquiry.ToString())
            {
                AppUtility.DrarariaUtilityImpl?.HideLoader();
            }
        }
        /// <summary>
        /// Builds a top-up favourite with fixed values (amount "0", currency "USD"), plus the
        /// favourite name, top-up number and template id. Unlike `PerformTemplateCreation`, it
        /// shows no loader itself.
        /// </summary>
        private async void PerformTopUpTemplateCreation()
        {
            ObservableCollection<Dictionary<string, string>> requestBundle = new ObservableCollection<Dictionary<string, string>>();
            Dictionary<string, string> requestData = new Dictionary<string, string>();

            requestData.Add("1017", "62");
            requestData.Add("1436", vm.FavouriteName.Value);
            requestData.Add("1437", "TOPUP_OTHER_NUMBER");
            requestData.Add("1438", "Confirm");
            requestData.Add("1439", string.Empty);
            requestData.Add("1440", AdhocInstructionId);
            // Sends the literal "1".
            requestData.Add("1123", 1.ToString());
            requestData.Add("1444", "TOPUP_OTHER_NUMBER");
            requestData.Add("1067", "PhonePayment");
            requestData.Add("1070", AppUtility.CurrentDate);
            requestData.Add("1216", "USD");
            requestData.Add("1063", "Immediate");
            requestData.Add("1235", "TOPUP_OTHER_NUMBER");
            requestData.Add("1253", "TOPUP_OTHER_NUMBER");
            requestData.Add("1598", vm.TopupNumber.Value);
            requestData.Add("1036", "0");

            requestBundle.Add(requestData);

            var rList = await AppUtility.WebServiceManager.NativeMBCreateFavoriteAsync(requestBundle);
            NativeMBCreateFavoriteResult(rList);
        }

        /// <summary>
        /// Opens the transfer screen for the service name, passing a template name built from the
        /// favourite name. For example, "My Bill" becomes "Template,MyBill".
        /// </summary>
        private void MoveToRespectiveScreen(IList<BFDictionary<string, string>> responseBundleList, string serviceName)
        {

            var templateName = "Template," + Convert.ToString(txtFavouriteName.InputText).Replace(" ", "");
            // Queued onto the main thread, so this method returns before the screen opens.
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                switch (serviceName)
                {
                    case "DOMESTIC_PAYMENT_SINGLE":
                        AppUtility.DrarariaUtilityImpl?.PushOpenDomesticTransfer(responseBundleList, templateName);
                        break;
                    case "TRANSFER_LOCAL_WALLET":
                        // The wallet path first stores two app properties, including the favourite
                        // name without spaces, and then opens the wallet.
                        LorvaVelDatabase dbb = await AppUtility.GetDatabaseAsync();
                        dbb.CheckAndCreateOrUpdateAppProperty("To EWallet", "To EWallet");
                        dbb.CheckAndCreateOrUpdateAppProperty("1436", Convert.ToString(txtFavouriteName.InputText).Replace(" ", ""));
                        AppUtility.DrarariaUtilityImpl?.PushOpenWallet(responseBundleList);
                        break;
                    case "INTER_ACCOUNT_TRANSFER":
                        AppUtility.DrarariaUtilityImpl?.PushOpenIATTransfer(responseBundleList, null, templateName);
                        break;
                    // This name, and any name not listed, opens no screen.
                    case "TRANSFER_TO_SAME_BANK":
                        break;
                }
            });

        }

        #endregion
    }
}
