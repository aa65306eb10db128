/*
 * Turns a bill-payment lookup response, a list of key-value rows, into a bundle of biller field
 * models, amount-range checks, accounts, limits and lookup rows, then navigates to
 * "TransactionReceipt" with it; a PDF tap sends a one-row download request built from the shown
 * transaction. Each row's role is decided by which numeric key it holds, not by its position. The
 * response handler writes the page's fields applicableAccountDB, equivalentUSDDB, billerDB,
 * billerFieldDB, billerValidationDB, dailyLimitDB and serviceLimitDB, and reads transData to
 * choose the merchant. Account balances must be loaded before account rows can be matched, and
 * billers must be known before their fields and validations can be built.
 */
using LorvaVel.Shared;
using LorvaVel.Shared.Resources;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
//using LorvaVel.Base.Utility; // namespace not in this program
using LorvaVel.Corporate;
//using LorvaVel.Corporate.Accounts.ViewModels; // namespace not in this program
using LorvaVel.Corporate.Account;
using LorvaVel.Corporate.Common;
//using LorvaVel.Corporate.Common.Constants; // namespace not in this program
//using LorvaVel.Corporate.Enums; // namespace not in this program
using LorvaVel.Corporate.Models;
//using LorvaVel.Corporate.Payments; // namespace not in this program
//using LorvaVel.Corporate.Services; // namespace not in this program
using LorvaVel.Corporate.ViewModel.Account;
//using LorvaVel.Corporate.ViewModels; // namespace not in this program
//using SCache; // namespace not in this program
using CommunityToolkit.Maui.Alerts;

namespace LorvaVel.Corporate.Account;

public partial class TransactionDetails : ContentPage,IQueryAttributable
{
	#region NativeMBGetBillPaymentAccountAndFieldDetailsResult
    /// <summary>
    /// Nothing happens unless Utility.CheckForException accepts the response for this page. Being
    /// async void, callers cannot await it, so navigation happens whenever the optional balance
    /// fetch completes.
    /// </summary>
    public async void NativeMBGetBillPaymentAccountAndFieldDetailsResult(IList<BFDictionary<string, string>> rsList)
    {
        BFDictionary<string, string> priviledgDB = null;
        BFDictionary<string, string> configurationDB = null;
        // Both lists collect models for every biller in the response; only entries whose
        // MerchantId equals transData["1126"] go into the bundle.
        IList<BillPaymentMerchantFieldValidationListModel> billPaymentMerchantFieldValidationList = new List<BillPaymentMerchantFieldValidationListModel>();
        IList<BillPaymentMerchantFieldListModel> billPaymentMerchantFieldList = new List<BillPaymentMerchantFieldListModel>();
        IList<BFDictionary<string, string>> result = rsList;
        IEnumerable<BFDictionary<string, string>> parseFrequency = null;
        IEnumerable<BFDictionary<string, string>> parseRecurringDate = null;
        BFDictionary<string, string> billerCategoryDB = null;
        if (Utility.CheckForException(result, this))
        {
            // Privileges are taken from the first row holding 2019, but only when some row holds
            // 1654; if none holds 2019, they stay null.
            if (result.Any(x => x.Keys.Any(y => y == "1654")))
            {
                priviledgDB = result.FirstOrDefault(x => x.Keys.Any(y => y == "2019"));
            }
            if (result.Any(x => x.Keys.Any(y => y == "1638")))
            {
                // An existing list is kept and appended to, so accounts from earlier calls stay in
                // it.
                applicableAccountDB = applicableAccountDB ?? new List<BFDictionary<string, string>>();
                if (AppUtility.AccountBalanceResponseList == null)
                {
                    // The balance fetch is awaited, so on a first call the accounts below are
                    // matched against the fetched balances.
                    await AppUtility.GetAccountBalance();
                }
                foreach (var account in result.Where(x => x.Keys.Any(y => y == "1638")))
                {
                    // An account row is kept only if a balance row matches it on both 1633 and
                    // 1585; rows with no match, or every row when balances are still null, are
                    // left out.
                    if (AppUtility.AccountBalanceResponseList != null && AppUtility.AccountBalanceResponseList.Any(x => x["1633"] == account["1633"] && x["1585"] == account["1585"]))
                    {
                        var resultAccNo = new BFDictionary<string, string>(account);
                        // Takes 1584 from the first matching balance row, e.g. account 1633="A1",
                        // 1585="X" gets 1584 from the first balance row with those same two
                        // values.
                        resultAccNo["1584"] = AppUtility.AccountBalanceResponseList.First(x => x["1633"] == account["1633"] && x["1585"] == account["1585"])["1584"];
                        applicableAccountDB.Add(resultAccNo);
                    }
                }
            }
            if (result.Any(x => x.Keys.Any(y => y == "1437")))
            {
                // Like the other page fields here, equivalentUSDDB is replaced only when such rows
                // exist; otherwise it keeps its earlier value.
                equivalentUSDDB = result.Where(x => x.Keys.Any(y => y == "1437")).ToList();
            }
            if (result.Any(x => x.Keys.Any(y => y == "amount.format.in.biller.merchant")))
            {
                // Only the first such row is used; its value is later searched as a substring for
                // a biller's 1126.
                configurationDB = result.First(x => x.Keys.Any(y => y == "amount.format.in.biller.merchant"));
            }
            if (result.Any(x => x.Keys.Any(y => y == "2020")))
            {
                // Presence of 2020 decides, but the row selected is the first one holding 1581; if
                // none holds it, the category stays null.
                billerCategoryDB = result.FirstOrDefault(x => x.Keys.Any(y => y == "1581"));
            }
            if (result.Any(x => x.Keys.Any(y => y == "1621")))
            {
                parseFrequency = result.Where(x => x.Keys.Any(y => y == "1621")).ToList();
            }
            if (result.Any(x => x.Keys.Any(y => y == "1633")))
            {
                parseRecurringDate = result.Where(x => x.Keys.Any(y => y == "1633")).ToList();
            }
            if (result.Any(x => x.Keys.Any(y => y == "1574")))
            {
                billerDB = result.Where(x => x.Keys.Any(y => y == "1574")).ToList();
            }
            if (result.Any(x => x.Keys.Any(y => y == "1638")))
            {
                // These are the same "1638" rows that were matched as accounts above, now read as
                // biller field definitions.
                billerFieldDB = result.Where(x => x.Keys.Any(y => y == "1638")).ToList();
                // billerDB may be the value left by an earlier call if this response has no "1574"
                // rows.
                if (billerDB != null)
                {
                    // Two-letter ISO language of the device culture, used to pick the caption
                    // column.
                    string selectedLanguageCode = AppUtility.DEVICE_CULTURE.TwoLetterISOLanguageName;
                    foreach (var biller in billerDB)
                    {
                        var currentBillerId = biller["1578"];
                        // A field row belongs to a biller when it has key 1615 and any of its
                        // values, not only 1615's, equals the biller's 1579.
                        if (billerFieldDB.Any(x => x.Keys.Any(y => y == "1615") && x.Values.Any(y => y == biller["1579"])))
                        {
                            // Ordering by 1142 compares strings, so a sequence "10" sorts before
                            // "2".
                            foreach (var item in billerFieldDB.Where(x => x.Keys.Any(y => y == "1615") && x.Values.Any(y => y == biller["1579"])).ToList().OrderBy(x => x["1142"]))
                            {
                                var billPaymentMerchantFieldList1 = new BillPaymentMerchantFieldListModel();
                                billPaymentMerchantFieldList1.FieldName = item["1141"];
                                billPaymentMerchantFieldList1.NameAttribute = item["1141"];
                                billPaymentMerchantFieldList1.IsInvoiceField = item["1885"];
                                // The caption comes from the biller row, not the field row, so
                                // every field of one biller gets the same caption.
                                var fieldCaption = string.Empty;
                                if (selectedLanguageCode.Equals("en"))
                                {
                                    fieldCaption = biller["2059"];
                                }
                                else if (selectedLanguageCode.Equals("km"))
                                {
                                    fieldCaption = biller["2060"];
                                }
                                else if (selectedLanguageCode.Equals("zh"))
                                {
                                    fieldCaption = biller["2061"];
                                }
                                else if (selectedLanguageCode.Equals("fr"))
                                {
                                    fieldCaption = biller["2528"];
                                }
                                else if (selectedLanguageCode.Equals("lo"))
                                {
                                    fieldCaption = biller["2557"];
                                }
                                // Languages other than the five checked, or an empty caption for
                                // them, fall back to 2059; device language "km" with 2060 empty
                                // shows 2059.
                                fieldCaption = string.IsNullOrEmpty(fieldCaption) ? biller["2059"] : fieldCaption;
                                billPaymentMerchantFieldList1.FieldCaption = fieldCaption;
                                // Looks up "<billerId>_<fieldName>_PlaceholderText", e.g.
                                // "12_accno_PlaceholderText"; if that resource is empty it uses
                                // the resource named by the field name alone.
                                billPaymentMerchantFieldList1.PlaceholderText = !string.IsNullOrEmpty(AppUtility.GetResource(Convert.ToString(currentBillerId) + "_" + item["1141"] + "_PlaceholderText")) ? AppUtility.GetResource(Convert.ToString(currentBillerId) + "_" + item["1141"] + "_PlaceholderText") : AppUtility.GetResource($"{item["1141"]}");
                                billPaymentMerchantFieldList1.IsRequired = true;
                                // Same per-biller key pattern with "_RequiredMsg"; the fallback is
                                // the biller's 1141 value itself, not a resource.
                                billPaymentMerchantFieldList1.RequiredFieldMsg = !string.IsNullOrEmpty(AppUtility.GetResource(Convert.ToString(currentBillerId) + "_" + item["1141"] + "_RequiredMsg")) ? AppUtility.GetResource(Convert.ToString(currentBillerId) + "_" + item["1141"] + "_RequiredMsg") : biller["1141"];
                                // Four cases from min 1849 and max 1878: both set gives a range
                                // message, only one gives a min or max message, neither gives
                                // empty text.
                                if (!string.IsNullOrEmpty(biller["1849"]) && !string.IsNullOrEmpty(biller["1878"]))
                                {
                                    // Contains is a substring test, so merchant "12" also matches
                                    // a configuration value containing "123". A currency suffix is
                                    // added when the merchant is configured or 1216 is set.
                                    if (((configurationDB != null && configurationDB["amount.format.in.biller.merchant"].Contains(biller["1126"])) || !string.IsNullOrEmpty(biller["1216"])))
                                    {
                                        // With 1849="10", 1878="500", 1216="USD" the placeholders
                                        // receive "10 USD" and "500 USD".
                                        billPaymentMerchantFieldList1.amountRangeValidationMsg = string.Format(AppUtility.GetResource("billpayment_amount_in_range_validation"), biller["1849"].ToString() + " " + biller["1216"], biller["1878"].ToString() + " " + biller["1216"]);
                                    }
                                    else
                                    {
                                        billPaymentMerchantFieldList1.amountRangeValidationMsg = string.Format(AppUtility.GetResource("billpayment_amount_in_range_validation"), biller["1849"], biller["1878"]);
                                    }
                                }
                                else if (!string.IsNullOrEmpty(biller["1849"]) && string.IsNullOrEmpty(biller["1878"]))
                                {
                                    billPaymentMerchantFieldList1.amountRangeValidationMsg = string.Format(AppUtility.GetResource("billpayment_amount_minlimit_validation"), biller["1849"]);
                                }
                                else if (string.IsNullOrEmpty(biller["1849"]) && !string.IsNullOrEmpty(biller["1878"]))
                                {
                                    billPaymentMerchantFieldList1.amountRangeValidationMsg = string.Format(AppUtility.GetResource("billpayment_amount_maxlimit_validation"), biller["1878"]);
                                }
                                else
                                {
                                    billPaymentMerchantFieldList1.amountRangeValidationMsg = string.Empty;
                                }
                                // ispredefinedAmount keeps the raw comma list; the parsed list is
                                // built below.
                                billPaymentMerchantFieldList1.ispredefinedAmount = !string.IsNullOrEmpty(Convert.ToString(biller["1794"])) ? Convert.ToString(biller["1794"]) : string.Empty;
                                IEnumerable<string> preDefinedList = new List<string>();
                                if (!string.IsNullOrEmpty(Convert.ToString(biller["1794"])))
                                {
                                    // "10, 20,,50" becomes "10", "20", "50" after trimming and
                                    // dropping empty parts; the sequence is not materialized, so
                                    // it is evaluated each time it is enumerated.
                                    preDefinedList = biller["1794"].Split(',').Select(s => s.Trim()).Where(s => s.Length > 0);
                                }
                                billPaymentMerchantFieldList1.predefinedAmountList = preDefinedList;
                                // Field type code 1882: 2 is amount, 1 is numeric, 3 is numeric
                                // and numeric-with-prefix, 4 is alphanumeric; any other value
                                // leaves all four flags false.
                                billPaymentMerchantFieldList1.IsAmountField = 2 == Convert.ToByte(item["1882"]) ? true : false;
                                billPaymentMerchantFieldList1.IsNumericField = (3 == Convert.ToByte(item["1882"]) || 1 == Convert.ToByte(item["1882"])) ? true : false;
                                billPaymentMerchantFieldList1.IsAlphanumeric = 4 == Convert.ToByte(item["1882"]) ? true : false;
                                billPaymentMerchantFieldList1.IsNumericWithPrefixField = 3 == Convert.ToByte(item["1882"]) ? true : false;
                                // MerchantId comes from the field row, and this is the value later
                                // compared with transData["1126"].
                                billPaymentMerchantFieldList1.MerchantId = Convert.ToInt32(item["1126"]);
                                billPaymentMerchantFieldList1.MerchantCode = biller["1579"];
                                billPaymentMerchantFieldList1.MerchantAccountNumber = biller["1580"];
                                billPaymentMerchantFieldList1.MerchantPrefix = string.IsNullOrEmpty(biller["1877"]) ? "" : biller["1877"];
                                billPaymentMerchantFieldList1.TransactionCurrency = biller["1216"];
                                billPaymentMerchantFieldList1.FieldSequence = item["1142"];
                                billPaymentMerchantFieldList1.InputPrefixList = new List<BillPaymentMerchantFieldInputPrefixListModel>();
                                billPaymentMerchantFieldList1.Useramtallowed = string.IsNullOrEmpty(biller["1880"]) ? "" : biller["1880"];
                                billPaymentMerchantFieldList1.InvoiceValidation = string.IsNullOrEmpty(biller["1881"]) ? "" : biller["1881"];
                                string[] inputprefix = null;
                                if (!string.IsNullOrEmpty(biller["1876"]))
                                {
                                    // Empty entries are dropped, so "01,,02" yields two prefixes.
                                    inputprefix = (biller["1876"]).Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                                }
                                string[] inputprefixlength = null;
                                if (!string.IsNullOrEmpty(biller["1806"]))
                                {
                                    inputprefixlength = biller["1806"].Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                                }
                                if (inputprefix != null)
                                {
                                    // Prefixes and lengths pair by position: 1876="01,02" with
                                    // 1806="9" gives (01, 9) and (02, ""); MinLength stays unset
                                    // here.
                                    for (int i = 0; i < inputprefix.Length; i++)
                                    {
                                        billPaymentMerchantFieldList1.InputPrefixList.Add(new BillPaymentMerchantFieldInputPrefixListModel
                                        {
                                            Prefix = inputprefix[i],
                                            MaxLength = inputprefixlength != null && inputprefixlength.Length >= (i + 1) ? inputprefixlength[i] : ""
                                        });
                                    }
                                }
                                else
                                {
                                    // With no prefixes a single entry is added: 1806="6,10" gives
                                    // MinLength "6" and MaxLength "10", and a single length "8"
                                    // gives both as "8".
                                    billPaymentMerchantFieldList1.InputPrefixList.Add(new BillPaymentMerchantFieldInputPrefixListModel
                                    {
                                        Prefix = "",
                                        MaxLength = inputprefixlength != null && inputprefixlength.Length > 0 ? inputprefixlength[inputprefixlength.Length - 1] : "",
                                        MinLength = inputprefixlength != null && inputprefixlength.Length > 0 ? inputprefixlength[0] : ""
                                    });
                                }
                                billPaymentMerchantFieldList.Add(billPaymentMerchantFieldList1);
                            }
                        }
                    }
                }
            }
            if (result.Any(x => x.Keys.Any(y => y == "1645")))
            {
                billerValidationDB = result.Where(x => x.Keys.Any(y => y == "1645")).ToList();
                if (billerDB != null)
                {
                    foreach (var biller in billerDB)
                    {
                        // Same matching rule as for fields: key 1615 present and any value equal
                        // to the biller's 1579.
                        if (billerValidationDB.Any(x => x.Keys.Any(y => y == "1615") && x.Values.Any(y => y == biller["1579"])))
                        {
                            foreach (var item in billerValidationDB.Where(x => x.Keys.Any(y => y == "1615") && x.Values.Any(y => y == biller["1579"])).ToList().OrderBy(x => x["1142"]))
                            {
                                var billPaymentMerchantFieldValidationList1 = new BillPaymentMerchantFieldValidationListModel();
                                billPaymentMerchantFieldValidationList1.MerchantId = Convert.ToInt32(item["1126"]);
                                billPaymentMerchantFieldValidationList1.MinAmount = item["1849"];
                                billPaymentMerchantFieldValidationList1.MaxAmount = item["1878"];
                                billPaymentMerchantFieldValidationList1.Currency = item["1043"];
                                // Unlike the field message, this one always appends the row's
                                // currency 1043 to both bounds, even when a bound is empty.
                                billPaymentMerchantFieldValidationList1.amountRangeValidationMsgCurr = string.Format(AppUtility.GetResource("billpayment_amount_in_range_validation"), item["1849"] + " " + item["1043"], item["1878"] + " " + item["1043"]);
                                billPaymentMerchantFieldValidationList.Add(billPaymentMerchantFieldValidationList1);
                            }
                        }
                    }
                }
            }
            if (result.Any(x => x.Keys.Any(y => y == "1726")))
            {
                // Limit rows keep their earlier value when this response has none.
                dailyLimitDB = result.Where(x => x.Keys.Any(y => y == "1726")).ToList();
            }
            if (result.Any(x => x.Keys.Any(y => y == "1727")))
            {
                serviceLimitDB = result.Where(x => x.Keys.Any(y => y == "1727")).ToList();
            }
            var merchantId = transData["1126"];
            var paymentBundles = new Dictionary<string, object>();
            // Both lists start non-null and are never reassigned, so both entries are always
            // added, possibly empty.
            if (billPaymentMerchantFieldValidationList != null)
            {
                var tempObject = billPaymentMerchantFieldValidationList.Where(c => c.MerchantId == Convert.ToInt32(merchantId)).ToList();
                paymentBundles.Add("billPaymentMerchantFieldValidationList", tempObject);
            }
            if (billPaymentMerchantFieldList != null)
            {
                var merchantFieldList = billPaymentMerchantFieldList.Where(c => c.MerchantId == Convert.ToInt32(merchantId)).ToList();
                paymentBundles.Add("billPaymentMerchantFieldList", merchantFieldList);
            }
            if (billerDB != null)
            {
                // Matches 2078 case-insensitively via ToUpper; First requires at least one
                // matching biller, and only that one row is passed on.
                var itemBillerDB = billerDB.Where(x => x["2078"].ToUpper() == transData["2078"].ToUpper()).First();
                paymentBundles.Add("billerDB", itemBillerDB);
            }
            // Parts missing from the response are passed as null or as the page's earlier values,
            // so the receipt page must handle both.
            paymentBundles.Add("billerCategoryDB", billerCategoryDB);
            paymentBundles.Add("configurationDB", configurationDB);
            paymentBundles.Add("applicableAccountDB", applicableAccountDB);
            paymentBundles.Add("equivalentUSDDB", equivalentUSDDB);
            paymentBundles.Add("priviledgeDB", priviledgDB);
            paymentBundles.Add("parseFrequency", parseFrequency);
            paymentBundles.Add("parseRecurringDate", parseRecurringDate);
            paymentBundles.Add("serviceLimitDB", serviceLimitDB);
            paymentBundles.Add("dailyLimitDB", dailyLimitDB);
            // Navigation runs on the main thread; its task is not awaited, so navigation failures
            // do not reach this method.
            Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(() =>
            {
                Shell.Current.GoToAsync("TransactionReceipt", paymentBundles);
            });
        }
    }
    private void PdfTapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        // Downloads the record currently held in vm.FinancialTransactionDB.
        GetAccountTransactionDownload(vm.FinancialTransactionDB);
    }

    /// <summary>
    /// Shows the loader, sends one request row and passes the awaited response to
    /// NativeMBGetAccountTransactionDownloadCompleted.
    /// </summary>
    private async void GetAccountTransactionDownload(BFDictionary<string, string> newvm)
    {
        AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);
        var dicList = new ObservableCollection<Dictionary<string, string>>();
        var dic = new Dictionary<string, string>();
        {
            // Request keys differ from the record keys: 1061 takes 1060, 1031 takes 1078, 1070
            // takes 1442 and 1284 takes 1444, while 1036 and 1043 keep theirs; 1017 is fixed at
            // "62".
            dic.Add("1017", "62");
            dic.Add("1061", newvm["1060"]);
            dic.Add("1031", newvm["1078"]);
            dic.Add("1070", newvm["1442"]);
            dic.Add("1036", newvm["1036"]);
            dic.Add("1043", newvm["1043"]);
            dic.Add("1284", newvm["1444"]);
            // First and last name are joined with one space, e.g. "Ana" and "Lee" give "Ana Lee".
            dic.Add("1509", AppUtility.CustomerFirstName + " " + AppUtility.CustomerLastName);
        }
        dicList.Add(dic);
        // The request list holds only the single row built above.
        NativeMBGetAccountTransactionDownloadCompleted(await AppUtility.WebServiceManager.NativeMBGetAccountTransactionDownloadAsync(dicList));
    }
    #endregion
}
