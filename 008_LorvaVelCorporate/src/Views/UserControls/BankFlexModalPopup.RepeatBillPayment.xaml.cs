using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.ViewModel.BankFlexModalPopup;
using LorvaVel.Shared;
using LorvaVel.Shared.Resources;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;

#if ANDROID
using Android.App;
#elif IOS
using UIKit;
#endif

namespace LorvaVel.Corporate.Views.UserControls;

public partial class BankFlexModalPopup : ContentPage, IQueryAttributable
{
    #region getBillPaymentAccountAndFieldDetails_native_caller_part

    public async void NativeMBGetBillPaymentAccountAndFieldDetailsResult(IList<BFDictionary<string, string>> rsList)
    {
        // ************** START: CALLBACK invoked when the webservice is completed *********** 
        BFDictionary<string, string> configDB = null;
        int merchantId = 0;

        IList<BillPaymentMerchantFieldValidationListModel> lstMerchantFieldValidation = new List<BillPaymentMerchantFieldValidationListModel>();
        IList<BillPaymentMerchantFieldListModel> lstMerchantFieldList = new List<BillPaymentMerchantFieldListModel>();

        IList<BFDictionary<string, string>> retList = rsList;

        IEnumerable<BFDictionary<string, string>> parseFrequency = null, parseRecurringDate = null;

        if (Corporate.Common.Utility.CheckForException(retList, this))
        {
            if (retList.Any(rec => rec.ContainsKey("1062")))
            {
                priviledgeDB = retList.First(rec => rec.ContainsKey("1062"));
            }
            // For applicable account 
            if (retList.Any(rec => rec.ContainsKey("1584")))
            {
                applicableAccountDB = applicableAccountDB ?? new List<BFDictionary<string, string>>();
                if (Shared.AppUtility.AccountBalanceResponseList == null)
                {
                    await Shared.AppUtility.GetAccountBalance();
                }
                // This query will return all account records 
                // avl or u.avl
                foreach (var account in retList.Where(rec => rec.ContainsKey("1584")))
                {
                    // Check if the account is available or not
                    // if it's not available then don't add to account list
                    if (AppUtility.AccountBalanceResponseList != null
                        && AppUtility.AccountBalanceResponseList.Any(rec => "44".Equals(rec["1017"]) && account["1031"].Equals(rec["1031"]) && account["1039"].Equals(rec["1039"]) && account["1033"].Equals(rec["1033"])))
                    {
                        // Need to update available balance to avoid data issue
                        BFDictionary<string, string> newAccount = new BFDictionary<string, string>(account);
                        newAccount["1584"] = AppUtility.AccountBalanceResponseList.First(rec => "44".Equals(rec["1017"]) && account["1031"].Equals(rec["1031"]) && account["1039"].Equals(rec["1039"]) && account["1033"].Equals(rec["1033"]))["1584"];
                        applicableAccountDB.Add(newAccount);
                    }
                }
            }

            if (retList.Any(rec => rec.ContainsKey("2825")))
            {
                equivalentUSDDB = retList.Where(rec => rec.ContainsKey("2825")).ToList();
            }

            if (retList.Any(rec => rec.ContainsKey("3099")))
            {
                configDB = retList.First(rec => rec.ContainsKey("3099"));
            }
            if (retList.Any(rec => rec.ContainsKey("4158")))
            {
                billerCategoryDB = retList.First(rec => rec.ContainsKey("4158"));//4158 billerCategory
            }
            if (retList.Any(rec => rec.ContainsKey("1579")))
            {
                billerDB = retList.Where(rec => rec.ContainsKey("1579")).ToList();
            }

            if (retList.Any(rec => rec.ContainsKey("4161")))
            {
                parseFrequency = retList.Where(rec => rec.ContainsKey("4161")).ToList();
            }
            if (retList.Any(rec => rec.ContainsKey("4163")))
            {
                parseRecurringDate = retList.Where(rec => rec.ContainsKey("4163")).ToList();
            }

            if (retList.Any(rec => rec.ContainsKey("1579")))
            {
                billerFieldDB = retList.Where(rec => rec.ContainsKey("3970")).ToList();

                if (billerDB != null)
                {

                    var userCulture = (AppUtility.DEVICE_CULTURE).TwoLetterISOLanguageName;

                    foreach (BFDictionary<string, string> db in billerDB)// merchant
                    {
                        string tempMerchantId = db["1578"];

                        if (billerFieldDB.Any(rec => rec["1126"].Equals(db["1126"])))
                        {
                            // ToList retains original order
                            foreach (var tempField in billerFieldDB.Where(rec => rec["1126"].Equals(db["1126"]))
                                .OrderBy(rec => rec["1111"])
                                .ToList())
                            {
                                BillPaymentMerchantFieldListModel billPaymentMerchantFieldListModel = new BillPaymentMerchantFieldListModel();
                                billPaymentMerchantFieldListModel.FieldName = tempField["1141"]; // this value is set into input name
                                billPaymentMerchantFieldListModel.NameAttribute = tempField["1141"];
                                billPaymentMerchantFieldListModel.IsInvoiceField = tempField["1885"];//Invoice or Document Reference number

                                string sLible = string.Empty;

                                if ((userCulture.Equals("en")))
                                    sLible = db["2059"];
                                else if ((userCulture.Equals("km")))
                                    sLible = db["2060"];
                                else if ((userCulture.Equals("zh")))
                                    sLible = db["2061"];
                                else if ((userCulture.Equals("fr")))
                                    sLible = db["2528"];
                                else if ((userCulture.Equals("lo")))
                                    sLible = db["2557"];

                                //Field key will be like: merchantId_FieldName_[PlaceholderText][RequiredMsg]
                                sLible = string.IsNullOrEmpty(sLible) ? (db["2059"]) : sLible;
                                billPaymentMerchantFieldListModel.FieldCaption = sLible;
                                billPaymentMerchantFieldListModel.PlaceholderText = !string.IsNullOrEmpty(AppUtility.GetResource(Convert.ToString(tempMerchantId) + "_" + tempField["1141"] + "_PlaceholderText"))
                                    ? AppUtility.GetResource(Convert.ToString(tempMerchantId) + "_" + tempField["1141"] + "_PlaceholderText")
                                    : AppUtility.GetResource(tempField["1141"] ?? "");

                                billPaymentMerchantFieldListModel.IsRequired = true;

                                billPaymentMerchantFieldListModel.RequiredFieldMsg = !string.IsNullOrEmpty(AppUtility.GetResource(Convert.ToString(tempMerchantId) + "_" + tempField["1141"] + "_RequiredMsg"))
                                ? AppUtility.GetResource(Convert.ToString(tempMerchantId) + "_" + tempField["1141"] + "_RequiredMsg")
                                : db["1141"];
                                ///<summary>
                                ///1849 = AmountFrom
                                ///1878 = AmountTo
                                ///if both are available -> amount should be between 
                                ///if 1849 != null -> greater than AmountFrom
                                ///if 1878 != null -> less than AmountTo
                                ///</summary>
                                if (!string.IsNullOrEmpty(db["1849"]) && !string.IsNullOrEmpty(db["1878"]))
                                {
                                    if (configDB["amount.format.in.biller.merchant"].Contains(db["1126"]) || !string.IsNullOrEmpty(db["1216"]))
                                    {
                                        billPaymentMerchantFieldListModel.amountRangeValidationMsg = string.Format(AppUtility.GetResource("billpayment_amount_in_range_validation"), db["1849"] + " " + db["1216"], db["1878"] + " " + db["1216"]);
                                    }
                                    else
                                    {
                                        billPaymentMerchantFieldListModel.amountRangeValidationMsg = string.Format(AppUtility.GetResource("billpayment_amount_in_range_validation"), db["1849"], db["1878"]);
                                    }
                                }
                                else if (!string.IsNullOrEmpty(db["1849"]) && string.IsNullOrEmpty(db["1878"]))
                                {
                                    billPaymentMerchantFieldListModel.amountRangeValidationMsg = string.Format(AppUtility.GetResource("billpayment_amount_minlimit_validation"), db["1849"]);
                                }
                                else if (string.IsNullOrEmpty(db["1849"]) && !string.IsNullOrEmpty(db["1878"]))
                                {
                                    billPaymentMerchantFieldListModel.amountRangeValidationMsg = string.Format(AppUtility.GetResource("billpayment_amount_maxlimit_validation"), db["1878"]);
                                }
                                else
                                {
                                    billPaymentMerchantFieldListModel.amountRangeValidationMsg = string.Empty;
                                }

                                // PreDefied Amount List
                                //1794 = predefined optional values

                                billPaymentMerchantFieldListModel.ispredefinedAmount = !string.IsNullOrEmpty(Convert.ToString(db["1794"])) ? Convert.ToString(db["1794"]) : string.Empty;

                                IEnumerable<string> ll = new List<string>();
                                if (!string.IsNullOrEmpty(Convert.ToString(db["1794"])))
                                {
                                    ll = db["1794"].Split(',')
                                        .Select(s => s.Trim())
                                        .Where(s => !string.IsNullOrEmpty(s));
                                }

                                billPaymentMerchantFieldListModel.predefinedAmountList = ll;//showAmountListFromSP

                                //CUSTOM AMOUNT FIELD DEFINATION (FROM AND TO)
                                //"1882": 1 numeric, 2 currency, 3 number with prefix, 4 alphanumeric

                                billPaymentMerchantFieldListModel.IsAmountField = 2 == Convert.ToByte(tempField["1882"]);

                                billPaymentMerchantFieldListModel.IsNumericField = 3 == Convert.ToByte(tempField["1882"])
                                    || 1 == Convert.ToByte(tempField["1882"]);

                                billPaymentMerchantFieldListModel.IsAlphanumeric = 4 == Convert.ToByte(tempField["1882"]);

                                billPaymentMerchantFieldListModel.IsNumericWithPrefixField = 3 == Convert.ToByte(tempField["1882"]);

                                //this value is set into input data-merchant-id
                                billPaymentMerchantFieldListModel.MerchantId = Convert.ToInt32(tempField["1126"]);

                                //this value is set into input data-merchant-code
                                billPaymentMerchantFieldListModel.MerchantCode = db["1579"];

                                //this value is set into input data-merchant-Account/Dto/Pan
                                billPaymentMerchantFieldListModel.MerchantAccountNumber = db["1580"];// merchantaccdto

                                //this value is set into input data-merchant-Account/Dto/Pan
                                billPaymentMerchantFieldListModel.MerchantPrefix = string.IsNullOrEmpty(db["1877"]) ? "" : db["1877"];

                                //this value is set into input data-merchant-transaction-currency
                                billPaymentMerchantFieldListModel.TransactionCurrency = db["1216"];

                                //this value is set into input data-fieldSequence
                                billPaymentMerchantFieldListModel.FieldSequence = tempField["1142"];

                                //Add InputPrefix and its MaxLength
                                billPaymentMerchantFieldListModel.InputPrefixList = new List<BillPaymentMerchantFieldInputPrefixListModel>();
                                //1880 -> useramtallowed
                                billPaymentMerchantFieldListModel.Useramtallowed = string.IsNullOrEmpty(db["1880"]) ? "" : db["1880"];
                                //1881 -> invoicevalidation
                                billPaymentMerchantFieldListModel.InvoiceValidation = string.IsNullOrEmpty(db["1881"]) ? "" : db["1881"];

                                string[] preLen = null;
                                if (!string.IsNullOrEmpty(db["1876"]))
                                {//Prelength split
                                    preLen = db["1876"].Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                                }
                                string[] txtLen = null;
                                if (!string.IsNullOrEmpty(db["1806"]))
                                {//txtLength split
                                    txtLen = db["1806"].Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                                }
                                if (preLen != null)
                                {
                                    for (int index = 0; index < preLen.Length; index++)
                                    {
                                        BillPaymentMerchantFieldInputPrefixListModel prefixListModel = new BillPaymentMerchantFieldInputPrefixListModel();
                                        prefixListModel.Prefix = preLen[index];
                                        prefixListModel.MaxLength = ((txtLen != null) && (txtLen.Length >= index + 1)) ? txtLen[index] : "";
                                        //Add Unique Prefix with max-length into prefix list
                                        billPaymentMerchantFieldListModel.InputPrefixList.Add(prefixListModel);
                                    }
                                }
                                else
                                {
                                    BillPaymentMerchantFieldInputPrefixListModel prefixListModel = new BillPaymentMerchantFieldInputPrefixListModel();
                                    prefixListModel.Prefix = "";
                                    int index = ((txtLen != null) && (txtLen.Length > 0)) ? txtLen.Length - 1 : 0;
                                    prefixListModel.MaxLength = ((txtLen != null) && (txtLen.Length > 0)) ? txtLen[index] : "";
                                    prefixListModel.MinLength = ((txtLen != null) && (txtLen.Length > 0)) ? txtLen[0] : "";
                                    //Add Unique Prefix with max-length into prefix list
                                    billPaymentMerchantFieldListModel.InputPrefixList.Add(prefixListModel);
                                }
                                //Add FieldList to FieldList Model
                                lstMerchantFieldList.Add(billPaymentMerchantFieldListModel);
                            }
                        }
                    }
                }
            }

            if (retList.Any(rec => rec.ContainsKey("1851")))
            {
                billerValidationDB = retList.Where(rec => rec.ContainsKey("1851")).ToList();
                if (billerDB != null)
                {

                    foreach (BFDictionary<string, string> db in billerDB) // merchant
                    {
                        if (billerValidationDB.Any(rec => rec["1126"].Equals(db["1126"])))
                        {
                            // ToList retains original order
                            foreach (var tempBillerValidation in billerValidationDB.Where(rec => rec["1126"].Equals(db["1126"]))
                            .OrderBy(rec => rec["1111"])
                            .ToList())
                            {
                                BillPaymentMerchantFieldValidationListModel validationDB = new BillPaymentMerchantFieldValidationListModel();
                                validationDB.MerchantId = Convert.ToInt32(tempBillerValidation["1126"]);
                                validationDB.MinAmount = tempBillerValidation["1849"];
                                validationDB.MaxAmount = tempBillerValidation["1878"];
                                validationDB.Currency = tempBillerValidation["1043"];
                                validationDB.amountRangeValidationMsgCurr = string.Format(AppUtility.GetResource("billpayment_amount_in_range_validation"), tempBillerValidation["1849"] + " " + tempBillerValidation["1043"],
                                    tempBillerValidation["1878"] + " " + tempBillerValidation["1043"]);


                                lstMerchantFieldValidation.Add(validationDB);
                            }
                        }
                    }
                }
            }

            if (retList.Any(rec => rec.ContainsKey("1354")))
            {
                dailyLimitDB = retList.Where(rec => rec.ContainsKey("1354")).ToList();
            }

            if (retList.Any(rec => rec.ContainsKey("1357")))
            {
                serviceLimitDB = retList.Where(rec => rec.ContainsKey("1357")).ToList();
            }

            merchantId = !string.IsNullOrEmpty(_vm.Response["1126"]) ? Convert.ToInt32(_vm.Response["1126"]) : 0;

            Dictionary<string, object> paymentBundles = new Dictionary<string, object>();

            if (lstMerchantFieldValidation != null)
            {
                paymentBundles.Add("billPaymentMerchantFieldValidationList", lstMerchantFieldValidation.Where(bmfvm => bmfvm.MerchantId.Equals(merchantId)).ToList());
            }

            if (lstMerchantFieldList != null)
            {
                paymentBundles.Add("billPaymentMerchantFieldList", lstMerchantFieldList.Where(bmfvm => bmfvm.MerchantId.Equals(merchantId)).ToList());
            }

            if (billerDB != null)
            {
                paymentBundles.Add("billerDB", billerDB.First(bmfvm => bmfvm["1126"].Equals(merchantId.ToString())));//From Get biller payment account service
            }

            paymentBundles.Add("billerCategoryDB", billerCategoryDB);//From Get biller payment account service payment core limit
            paymentBundles.Add("configurationDB", configDB);
            paymentBundles.Add("applicableAccountDB", applicableAccountDB);
            paymentBundles.Add("equivalentUSDDB", equivalentUSDDB);
            paymentBundles.Add("priviledgeDB", priviledgeDB);
            paymentBundles.Add("parseFrequency", parseFrequency);
            paymentBundles.Add("parseRecurringDate", parseRecurringDate);
            paymentBundles.Add("serviceLimitDB", serviceLimitDB);
            paymentBundles.Add("dailyLimitDB", dailyLimitDB);

            MainThread.BeginInvokeOnMainThread(() => AppUtility.BankflexUtilityImpl?.RepeatBillPayment(paymentBundles, _vm.Response));
        }
        // ************** END: CALLBACK invoked when the webservice is completed **************
    }

     private async void GetNumberDetails()
    { 
        AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
        ObservableCollection<Dictionary<string, string>> rqst = new ObservableCollection<Dictionary<string, string>>();

        var rqst1 = new Dictionary<string, string>();
        rqst1["1017"] = "62"; rqst1["1253"] = "TOPUP_OTHER_NUMBER"; rqst1["1703"] = _vm.Response["1241"];
        rqst.Add(rqst1);

        NativeMBMobileNumberDetailsResult( await AppUtility.WebServiceManager.NativeMBMobileNumberDetailsAsync(rqst));
    }
    #endregion
}
