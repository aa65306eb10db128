/*
 * Takes parsedResponse, a list of string dictionaries, groups its records by the value under key
 * "1017", and fills the page's state from each group: a configuration record, account records
 * merged with cached entries from AppUtility.AccountBalanceResponseList, biller records shown as
 * service-provider drop-down items, and per-biller field and validation models, plus two limit
 * lists. The steps run in a fixed order. The field and validation steps walk billerDB, which the
 * "124" step fills, and the field step also reads configurationDB. PopulateFromTemplate runs last,
 * only when favlist is set, after every list is built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using LorvaVel.Corporate.Models;
using System.Collections.ObjectModel;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Devices;
using CommunityToolkit.Maui.Views;
using Microsoft.Maui.Graphics;
using System.Threading.Tasks;

namespace LorvaVel.Corporate.Views.Favorites;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class NewFavourite : ContentPage, IQueryAttributable
{

    /// <summary>
    /// parsedResponse must be set before this runs. The balance fetch is the only awaited step, so
    /// everything after it continues once that call completes.
    /// </summary>
    private async Task SubFetchSuccessMethod()
    {
        // When several records carry "52", only the first becomes configurationDB; when none does,
        // the previous value stays.
        if (parsedResponse.Any(x => x["1017"].Equals("52")))
        {
            configurationDB = parsedResponse.First(x => x["1017"].Equals("52"));
        }
        if (parsedResponse.Any(x => "44".Equals(x["1017"])))
        {
            // An existing list is reused, so accounts are appended to what earlier calls added
            // rather than replacing it.
            applicableAccountDB = applicableAccountDB ?? new List<BFDictionary<string, string>>();
            // When no balances are cached, they are fetched and awaited before the accounts are
            // matched below.
            if (AppUtility.AccountBalanceResponseList == null)
            {
               // The fetch is awaited only when nothing is cached; the matching below then reads
               // whatever list the fetch leaves behind.
               await AppUtility.WebServiceManager.NativeMBGetAccountWithBalanceAsync();
            }
            foreach (var account in parsedResponse.Where(x => "44".Equals(x["1017"])))
            {
                // An account is kept only when a cached entry with "1017" equal to "44" has the
                // same "1031", "1039" and "1033" values. The comparison with true makes a null
                // cached list count as no match, so unmatched accounts are left out.
                if (AppUtility.AccountBalanceResponseList?.Any(x => "44".Equals(x["1017"]) && account["1031"].Equals(x["1031"])
                && account[("1039")].Equals(x[("1039")]) && account[("1033")].Equals(x[("1033")])) == true)
                {
                    // The "1584" value is taken from the first cached entry found by the same
                    // four-key test as above, so both tests must stay identical or First may
                    // throw.
                    BFDictionary<string, string> favAccountBalanceCopy = new BFDictionary<string, string>(account);
                    favAccountBalanceCopy["1584"] = AppUtility.AccountBalanceResponseList.First(x => "44".Equals(x["1017"]) && account["1031"].Equals(x["1031"])
                    && account[("1039")].Equals(x[("1039")]) && account[("1033")].Equals(x[("1033")]))["1584"];
                    applicableAccountDB.Add(favAccountBalanceCopy);
                }
            }
        }
        if (parsedResponse.Any(x => x["1017"].Equals("124")))
        {
            billerDB = parsedResponse.Where(x => x["1017"].Equals("124")).ToList();
            // Each biller becomes one drop-down item built from its "1125" and "1126" values, and
            // the whole collection replaces ItemsSource in one assignment.
            var freqServiceProviderList = new ObservableCollection<PopupDropDownModel>();
            foreach (var db in billerDB.Where(x => "124".Equals(x["1017"])))
            {
                freqServiceProviderList.Add(new PopupDropDownModel(db["1125"], db["1126"]));
               
            }
            vm.ServiceProviderItemsSource = freqServiceProviderList;
        }
        if (parsedResponse.Any(x => x["1017"].Equals("125")))
        {
            billerFieldDB = parsedResponse.Where(x => x["1017"].Equals("125")).ToList();
            foreach (var db in billerDB)
            {
                // The device language is read once per biller and picks the caption column below.
                var LoopBillerFieldLanguage =
                AppUtility.DEVICE_CULTURE.TwoLetterISOLanguageName;
                var loopBillerlanguageKey = db["1578"];
                if (billerFieldDB.Any(x => x["1126"].Equals(db["1126"])))
                {

                    // Fields are matched to a biller by "1126" and sorted by "1142" as strings, so
                    // "10" sorts before "2".
                    foreach (var field in billerFieldDB.Where(x => x["1126"].Equals(db["1126"])).ToList().OrderBy(x => x["1142"]))
                    {
                        BillPaymentMerchantFieldListModel BillPaymentMerchantFieldEntry = new();

                        BillPaymentMerchantFieldEntry.FieldName = field["1141"];
                        BillPaymentMerchantFieldEntry.NameAttribute = field["1141"];
                        BillPaymentMerchantFieldEntry.IsInvoiceField = field["1885"];

                        string LoopFieldCaption = string.Empty;

                        // The caption comes from the biller record, so every field of one biller
                        // gets the same caption. A language outside these five, say "de", leaves
                        // it empty, and the "2059" value is then used.
                        if (LoopBillerFieldLanguage.Equals("en"))
                            LoopFieldCaption = db["2059"];
                        else if (LoopBillerFieldLanguage.Equals("km"))
                            LoopFieldCaption = db["2060"];
                        else if (LoopBillerFieldLanguage.Equals("zh"))
                            LoopFieldCaption = db["2061"];
                        else if (LoopBillerFieldLanguage.Equals("fr"))
                            LoopFieldCaption = db["2528"];
                        else if (LoopBillerFieldLanguage.Equals("lo"))
                            LoopFieldCaption = db["2557"];

                        LoopFieldCaption = string.IsNullOrEmpty(LoopFieldCaption) ? db["2059"] : LoopFieldCaption;
                        BillPaymentMerchantFieldEntry.FieldCaption = LoopFieldCaption;
                        // The first key tried is "<1578>_<1141>_PlaceholderText". For a biller
                        // "1578" of "abc" and a field "Ref", that gives "abc_Ref_PlaceholderText".
                        // When that resource is empty, the resource named by the field name alone
                        // is used instead.
                        BillPaymentMerchantFieldEntry.PlaceholderText = !String.IsNullOrEmpty(AppUtility.GetResource(Convert.ToString(loopBillerlanguageKey) + "_" + field["1141"] + "_PlaceholderText")) ? AppUtility.GetResource(Convert.ToString(loopBillerlanguageKey) + "_" + field["1141"] + "_PlaceholderText") : AppUtility.GetResource(field["1141"] ?? "");
                        BillPaymentMerchantFieldEntry.IsRequired = true;
                        // This uses the same keyed lookup with "_RequiredMsg". Its fallback is the
                        // biller's own "1141" value, not a resource.
                        BillPaymentMerchantFieldEntry.RequiredFieldMsg = !String.IsNullOrEmpty(AppUtility.GetResource(Convert.ToString(loopBillerlanguageKey) + "_" + field["1141"] + "_RequiredMsg")) ? AppUtility.GetResource(Convert.ToString(loopBillerlanguageKey) + "_" + field["1141"] + "_RequiredMsg") : db["1141"];
                        //Account Amount Validation Message Start
                        if (!string.IsNullOrEmpty(db["1849"]) && !string.IsNullOrEmpty(db["1878"]))
                        {
                            // The currency is appended when the biller's "1126" occurs anywhere in
                            // the configuration string, which is a substring test, so "12" matches
                            // inside "124", or when the biller has a "1216" value. Limits "10" and
                            // "500" with a "1216" of "XYZ" become "10 XYZ" and "500 XYZ".
                            if (configurationDB["amount.format.in.biller.merchant"].Contains(db["1126"]) || !string.IsNullOrEmpty(db["1216"])) //Amount field currency display
                            {
                                BillPaymentMerchantFieldEntry.amountRangeValidationMsg = string.Format(AppUtility.GetResource("billpayment_amount_in_range_validation"), db["1849"] + " " + db["1216"], db["1878"] + " " + db["1216"]);
                            }
                            else
                            {
                                BillPaymentMerchantFieldEntry.amountRangeValidationMsg = string.Format(AppUtility.GetResource("billpayment_amount_in_range_validation"), db["1849"], db["1878"]);
                            }
                        }
                        else if (!string.IsNullOrEmpty(db["1849"]) && string.IsNullOrEmpty(db["1878"]))
                        {

                            // Only the minimum is set, so the minimum-only message is used, with
                            // no currency.
                            BillPaymentMerchantFieldEntry.amountRangeValidationMsg = string.Format(AppUtility.GetResource("billpayment_amount_minlimit_validation"), db["1849"]);
                        }
                        else if (string.IsNullOrEmpty(db["1849"]) && !string.IsNullOrEmpty(db["1878"]))
                        {

                            // Only the maximum is set, so the maximum-only message is used; with
                            // neither limit set, the message is empty.
                            BillPaymentMerchantFieldEntry.amountRangeValidationMsg = string.Format(AppUtility.GetResource("billpayment_amount_maxlimit_validation"), db["1878"]);
                        }
                        else
                            BillPaymentMerchantFieldEntry.amountRangeValidationMsg = string.Empty;

                        //Account Amount Validation Message End
                        BillPaymentMerchantFieldEntry.ispredefinedAmount = !string.IsNullOrEmpty(Convert.ToString(db["1794"])) ? Convert.ToString(db["1794"]) : string.Empty;
                        IEnumerable<String> cuspredefinedamount = new List<string>();
                        if (!string.IsNullOrEmpty(Convert.ToString(db["1794"])))
                        {
                            // Values are split on commas, trimmed and stripped of empty items, so
                            // " 5, ,10" yields "5" and "10".
                            cuspredefinedamount = db["1794"].Split(',').Select(amt => amt.Trim()).Where(amt => !string.IsNullOrEmpty(amt));
                        }
                        BillPaymentMerchantFieldEntry.predefinedAmountList = cuspredefinedamount;
                        //pay to account
                        BillPaymentMerchantFieldEntry.IsAmountField = (2 == Convert.ToByte(field["1882"]));
                        // Each type code in "1882" sets its own flag: 2 marks an amount field, 1
                        // or 3 a numeric field, 3 also numeric with prefix, and 4 alphanumeric.
                        // Text that is not a number from 0 to 255 makes Convert.ToByte throw.
                        BillPaymentMerchantFieldEntry.IsNumericField = (3 == Convert.ToByte(field["1882"]) || 1 == Convert.ToByte(field["1882"]));
                        BillPaymentMerchantFieldEntry.IsAlphanumeric = (4 == Convert.ToByte(field["1882"]));
                        BillPaymentMerchantFieldEntry.IsNumericWithPrefixField = (3 == Convert.ToByte(field["1882"]));
                        BillPaymentMerchantFieldEntry.MerchantId = Convert.ToInt32(field["1126"]);
                        BillPaymentMerchantFieldEntry.MerchantCode = db["1579"];
                        BillPaymentMerchantFieldEntry.MerchantAccountNumber = db["1580"];
                        BillPaymentMerchantFieldEntry.MerchantPrefix = String.IsNullOrEmpty(db["1877"]) ? "" : db["1877"];
                        BillPaymentMerchantFieldEntry.TransactionCurrency = db["1216"];
                        BillPaymentMerchantFieldEntry.FieldSequence = field["1142"];

                        //for separate prefix and input length business
                        BillPaymentMerchantFieldEntry.InputPrefixList = new List<BillPaymentMerchantFieldInputPrefixListModel>();
                        BillPaymentMerchantFieldEntry.Useramtallowed = String.IsNullOrEmpty(db["1880"]) ? "" : db["1880"];
                        String[] PrefixArr = null;
                        if (!string.IsNullOrEmpty(db["1876"]))
                        {
                            // Prefixes and lengths are split on commas with empty items dropped,
                            // and they pair by position. With "1876" of "01,02" and "1806" of "9",
                            // "01" gets "9" and "02" gets an empty length.
                            PrefixArr = db["1876"].Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                        }
                        String[] MaxLengthArr = null;
                        if (!string.IsNullOrEmpty(db["1806"]))
                        {
                            MaxLengthArr = db["1806"].Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                        }
                        if (PrefixArr != null)
                        {
                            for (int BillPrefixIndex = 0; BillPrefixIndex < PrefixArr.Length; BillPrefixIndex++)
                            {
                                var BillPrefix = new BillPaymentMerchantFieldInputPrefixListModel();
                                BillPrefix.Prefix = PrefixArr[BillPrefixIndex];
                                BillPrefix.MaxLength =
                                (MaxLengthArr != null && MaxLengthArr.Length >= BillPrefixIndex + 1) ?
                                MaxLengthArr[BillPrefixIndex] : "";
                                BillPaymentMerchantFieldEntry.InputPrefixList.Add(BillPrefix);
                            }
                        }
                        else
                        {
                            // Without prefixes, one entry with an empty prefix is added. It takes
                            // its minimum from the first length and its maximum from the last, so
                            // "6,10" gives min "6" and max "10", and "8" gives "8" for both.
                            var BillPrefix = new BillPaymentMerchantFieldInputPrefixListModel();
                            BillPrefix.Prefix = "";
                            int BillInputLength =
                                (MaxLengthArr != null && MaxLengthArr.Length > 0) ?
                                MaxLengthArr.Length - 1 : 0;
                            BillPrefix.MaxLength =
                                (MaxLengthArr != null && MaxLengthArr.Length > 0) ?
                                MaxLengthArr[BillInputLength] : "";

                            BillPrefix.MinLength =
                                (MaxLengthArr != null && MaxLengthArr.Length > 0) ?
                                MaxLengthArr[0] : "";
                            BillPaymentMerchantFieldEntry.InputPrefixList.Add(BillPrefix);
                        }
                        // One entry is appended per field per biller, and the list is not cleared
                        // here, so repeated calls add entries again.
                        billPaymentMerchantFieldList.Add(BillPaymentMerchantFieldEntry);
                    }
                }
            }
        }

        if (parsedResponse.Any(x => x["1017"].Equals("126")))
        {
            billerValidationDB = parsedResponse.Where(x => x["1017"].Equals("126")).ToList();
            foreach (var db in billerDB)
            {
                if (billerValidationDB.Any(x => x["1126"].Equals(db["1126"])))
                {
                    // Every record in this loop shares the same "1126", so the OrderBy, being
                    // stable, keeps the response order.
                    foreach (var innerLoopValidationDB in billerValidationDB.Where(x => x["1126"].Equals(db["1126"])).ToList().OrderBy(x => x["1126"]))
                    {
                        var linqBillPaymentMerchantFieldEntry = new BillPaymentMerchantFieldValidationListModel();
                        linqBillPaymentMerchantFieldEntry.MerchantId = Convert.ToInt32(innerLoopValidationDB["1126"]);
                        linqBillPaymentMerchantFieldEntry.MinAmount = innerLoopValidationDB["1849"];
                        linqBillPaymentMerchantFieldEntry.MaxAmount = innerLoopValidationDB["1878"];
                        linqBillPaymentMerchantFieldEntry.Currency = innerLoopValidationDB["1043"];
                        // The currency from "1043" is added to both limits even when one of them
                        // is empty, so an empty minimum shows as " XYZ".
                        linqBillPaymentMerchantFieldEntry.amountRangeValidationMsgCurr = string.Format(AppUtility.GetResource("billpayment_amount_in_range_validation"), innerLoopValidationDB["1849"] + " " + innerLoopValidationDB["1043"], innerLoopValidationDB["1878"] + " " + innerLoopValidationDB["1043"]);
                        billPaymentMerchantFieldValidationList.Add(linqBillPaymentMerchantFieldEntry);
                    }
                }
            }
        }
        if (parsedResponse.Any(x => x["1017"].Equals("6")))
        {
            // The daily and service limit lists are replaced only when their group is present;
            // otherwise they keep their previous values.
            dailyLimitDB = parsedResponse.Where(x => x["1017"].Equals("6")).ToList();
        }
        if (parsedResponse.Any(x => x["1017"].Equals("84")))
        {
            serviceLimitDB = parsedResponse.Where(x => x["1017"].Equals("84")).ToList();
        }
        if (favlist != null)
        {
            // This runs last so the template sees the balances, billers, fields and validations
            // built above.
            PopulateFromTemplate(favlist);
        }
    }
}
