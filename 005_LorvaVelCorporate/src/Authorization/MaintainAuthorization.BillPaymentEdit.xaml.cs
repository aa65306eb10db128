using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.ViewModel.Authorization;
using LorvaVel.Shared;
//using LorvaVel.Shared.CorporateResources; // namespace not in this program
using LorvaVel.Shared.Models;
using Microsoft.Maui.Controls;

namespace LorvaVel.Corporate.Authorization;

public partial class MaintainAuthorization : ContentPage, IQueryAttributable
{
    /// <summary>
    /// Builds overseas beneficiary setup data; absent source keys become empty strings, except the
    /// three taken directly at the end.
    /// </summary>
    Dictionary<string, string> CreateOverseasBeneficiaryMap()
    {
        Dictionary<string, string> beneficiaryMap = new();
        // Add throws on a duplicate key, so each Add key may appear only once in this map; indexer
        // assignments would overwrite instead.
        beneficiaryMap.Add("1050", FinancialDB.ContainsKey("1050") ? FinancialDB["1050"] : string.Empty);
        beneficiaryMap["1554"] = FinancialDB.ContainsKey("1554") ? FinancialDB["1554"] : string.Empty;
        beneficiaryMap.Add("1055", FinancialDB.ContainsKey("1055") ? FinancialDB["1055"] : string.Empty);
        beneficiaryMap["1253"] = FinancialDB.ContainsKey("1235") ? FinancialDB["1235"] : string.Empty;
        // A fixed action tag, independent of the record.
        beneficiaryMap["1284"] = "SETUP_BENEFICIARY";
        beneficiaryMap.Add("1634", FinancialDB.ContainsKey("2356") ? FinancialDB["2356"] : string.Empty);
        beneficiaryMap.Add("1051", FinancialDB.ContainsKey("1051") ? FinancialDB["1051"] : string.Empty);
        beneficiaryMap.Add("1675", FinancialDB.ContainsKey("1675") ? FinancialDB["1675"] : string.Empty);
        beneficiaryMap.Add("1054", FinancialDB.ContainsKey("1054") ? FinancialDB["1054"] : string.Empty);
        beneficiaryMap.Add("1031", FinancialDB.ContainsKey("2273") ? FinancialDB["2273"] : string.Empty);
        beneficiaryMap.Add("1183", FinancialDB.ContainsKey("1067") ? FinancialDB["1067"] : string.Empty);
        beneficiaryMap.Add("1725", "False");
        beneficiaryMap.Add("2354", "True");
        // Both 1283 and 1386 take their value from source key 1386.
        beneficiaryMap.Add("1283", FinancialDB.ContainsKey("1386") ? FinancialDB["1386"] : string.Empty);
        beneficiaryMap.Add("1386", FinancialDB.ContainsKey("1386") ? FinancialDB["1386"] : string.Empty);
        beneficiaryMap.Add("1361", FinancialDB.ContainsKey("1361") ? FinancialDB["1361"] : string.Empty);
        beneficiaryMap.Add("1360", FinancialDB.ContainsKey("1360") ? FinancialDB["1360"] : string.Empty);
        beneficiaryMap.Add("1367", FinancialDB.ContainsKey("1367") ? FinancialDB["1367"] : string.Empty);
        beneficiaryMap.Add("1366", FinancialDB.ContainsKey("1366") ? FinancialDB["1366"] : string.Empty);
        beneficiaryMap.Add("2265", FinancialDB.ContainsKey("2265") ? FinancialDB["2265"] : string.Empty);
        beneficiaryMap.Add("1363", FinancialDB.ContainsKey("1363") ? FinancialDB["1363"] : string.Empty);

        // 1911 and 1550 both take the same current date.
        beneficiaryMap.Add("1911", AppUtility.CurrentDate);
        // Unlike the guarded entries above, these three indexers have no fallback, so a record
        // without 1439, 1105 or 1440 throws KeyNotFoundException and no map is returned.
        beneficiaryMap["1439"] = FinancialDB["1439"];
        beneficiaryMap["1473"] = FinancialDB["1105"];
        beneficiaryMap["1440"] = FinancialDB["1440"];
        beneficiaryMap.Add("1550", AppUtility.CurrentDate);
        beneficiaryMap.Add("1036", "0");
        return beneficiaryMap;
    }

    /// <summary>
    /// Sends one request row with fixed codes 62 and PAYMENT plus the current merchant category,
    /// then hands the reply to the result handler.
    /// </summary>
    async void GetBillerData()
    {
        ClearBillPaymentVariables();
        ObservableCollection<Dictionary<string, string>> MaintanceData = new();
        Dictionary<string, string> textInputdic = new();
        textInputdic.Add("1017", "62");
        // Convert.ToString yields an empty string when MerchantCategoryId is null.
        textInputdic.Add("1578",Convert.ToString(MerchantCategoryId));
        textInputdic.Add("1253", "PAYMENT");
        MaintanceData.Add(textInputdic);

        try
        {
            var merchatId= await AppUtility.WebServiceManager.NativeMBGetBillPaymentAccountAndFieldDetailsAsync(MaintanceData);

            // Runs only after the service call completes; if the call throws, the handler is never
            // reached.
            NativeMBGetBillPaymentAccountAndFieldDetailsResult(merchatId);
        }
        catch (Exception ex)
        {
            System.Diagnostics.Debug.WriteLine(ex);
        }
    }

    /// <summary>
    /// Builds local beneficiary setup data; unlike the overseas map, the address-style fields 1367,
    /// 1366, 2265 and 1363 are always empty.
    /// </summary>
    Dictionary<string, string> CreateBeneficiaryMap()
    {
        Dictionary<string, string> beneficiaryMap = new();
        beneficiaryMap.Add("1050", FinancialDB.ContainsKey("1050") ? FinancialDB["1050"] : string.Empty);
        beneficiaryMap["1554"] = FinancialDB.ContainsKey("1554") ? FinancialDB["1554"] : string.Empty;
        beneficiaryMap.Add("1055", FinancialDB.ContainsKey("1055") ? FinancialDB["1055"] : string.Empty);
        beneficiaryMap["1253"] = FinancialDB.ContainsKey("1235") ? FinancialDB["1235"] : string.Empty;
        beneficiaryMap["1284"] = "SETUP_BENEFICIARY";
        beneficiaryMap.Add("1634", FinancialDB.ContainsKey("2356") ? FinancialDB["2356"] : string.Empty);
        beneficiaryMap.Add("1051", FinancialDB.ContainsKey("1051") ? FinancialDB["1051"] : string.Empty);
        beneficiaryMap.Add("1675", FinancialDB.ContainsKey("1675") ? FinancialDB["1675"] : string.Empty);
        beneficiaryMap.Add("1054", FinancialDB.ContainsKey("1054") ? FinancialDB["1054"] : string.Empty);
        beneficiaryMap.Add("1031", FinancialDB.ContainsKey("2273") ? FinancialDB["2273"] : string.Empty);
        beneficiaryMap.Add("1183", FinancialDB.ContainsKey("1067") ? FinancialDB["1067"] : string.Empty);
        beneficiaryMap.Add("1725", "False");
        beneficiaryMap.Add("2354", "True");
        beneficiaryMap.Add("1283", FinancialDB.ContainsKey("1283") ? FinancialDB["1283"] : string.Empty);

        // 1361 comes from source key 1735 and 1360 from COUNTRY_CODE, not from same-named keys.
        beneficiaryMap.Add("1361", FinancialDB.ContainsKey("1735") ? FinancialDB["1735"] : string.Empty);
        beneficiaryMap.Add("1360", FinancialDB.ContainsKey("COUNTRY_CODE") ? FinancialDB["COUNTRY_CODE"] : string.Empty);
        beneficiaryMap.Add("1367", string.Empty);
        beneficiaryMap.Add("1366", string.Empty);
        beneficiaryMap.Add("2265", string.Empty);
        beneficiaryMap.Add("1363", string.Empty);
        beneficiaryMap.Add("1911", AppUtility.CurrentDate);
        beneficiaryMap.Add("1550", AppUtility.CurrentDate);
        beneficiaryMap.Add("1036", "0");
        // These indexers are unguarded: a record missing 1439, 1105 or 1440 throws
        // KeyNotFoundException instead of yielding an empty value.
        beneficiaryMap["1439"] = FinancialDB["1439"];
        beneficiaryMap["1473"] = FinancialDB["1105"];
        beneficiaryMap["1440"] = FinancialDB["1440"];
        return beneficiaryMap;
    }

    void InvokeBillPaymentEdit()
    {
        // Every field uses a direct indexer, so the record must hold all of these keys or
        // construction throws.
        FavoriteListModel favoriteListModel = new FavoriteListModel
        {
            TransferRemark = FinancialDB["1556"],
            SOURCE_BANK_SWIFT_BIC = FinancialDB["1446"],
            SOURCE_BANK_NAME = FinancialDB["1447"],
            SOURCE_BRANCH_CODE = FinancialDB["1448"],
            SOURCE_ACCOUNT_NUMBER = FinancialDB["1078"],
            SOURCE_CARD_NUMBER_EXPIRY_DATE = FinancialDB["1451"],
            SOURCE_PRODUCT_TYPE = FinancialDB["1083"],
            SOURCE_ACCOUNT_TYPE = FinancialDB["1450"],
            SOURCE_CURRENCY = FinancialDB["1064"],
            MERCHANT_CATEGORY = FinancialDB["1578"],
            MERCHANT_ID = FinancialDB["1126"],
            MERCHANT_CODE = !String.IsNullOrEmpty(FinancialDB["1581"]) ? FinancialDB["1579"] : FinancialDB["1991"],
            MERCHANT_NAME = FinancialDB["1125"],
            MERCHANT_ACCOUNT_NUMBER = FinancialDB["1580"],
            MERCHANT_PREFIX = FinancialDB["1581"],
            PAYMENT_PURPOSE = FinancialDB["1556"],
            IS_PAYGO = FinancialDB["1577"],
            AMOUNT = FinancialDB["1036"],
            TRANSACTION_AMOUNT = FinancialDB["1171"],
            TRANSACTION_CURRENCY = FinancialDB["1216"],
            billNumber = FinancialDB["1991"],
            IS_RECURRING = FinancialDB["1319"],
            FREQUENCY = FinancialDB["2160"],
            TRANSFER_SCHEDULED_DATE = FinancialDB["1302"],
            LAST_PAYMENT_DATE = FinancialDB["1306"],
            UNTIL = FinancialDB["1306"],
            INSTRUCTION_ID = FinancialDB["1439"],
            ADHOC_INSTRUCTION_ID = FinancialDB["1440"],
            INSTRUCTION_STATUS = FinancialDB["1105"]
        };

        vm.FavoriteListDataSourceTransfer.Add(favoriteListModel);
        // Index 0 is the model added above only when the collection was empty before the Add;
        // otherwise the earliest entry supplies these values.
        MerchantCategoryId = vm.FavoriteListDataSourceTransfer[0].MERCHANT_CATEGORY;
        // Convert.ToInt32 throws FormatException for a non-numeric merchant id; a null id becomes
        // 0.
        MerchantId = Convert.ToInt32(vm.FavoriteListDataSourceTransfer[0].MERCHANT_ID);
        // GetBillerData is async void and not awaited, so this method returns before the service
        // replies, and any exception it throws cannot be caught here.
        GetBillerData();
    }

    /// <summary>Drops the biller answer of an earlier edit before a new one is asked for.</summary>
    void ClearBillPaymentVariables()
    {
        applicableAccountDB = null;
        billerDB = null;
        billerFieldDB = null;
        billerValidationDB = null;
        serviceLimitDB = null;
        dailyLimitDB = null;
        configurationDB = null;
        priviledgeDB = null;
        billerCategoryDB = null;
        billPaymentMerchantFieldList.Clear();
        billPaymentMerchantFieldValidationList.Clear();
    }

    /// <summary>
    /// The biller's accounts, fields and limits for the instruction being edited (the rows the bill
    /// payment's biller list hands on: 42, 44, 52, 122, 124, 6, 84); opens the bill payment filled from the instruction.
    /// </summary>
    void NativeMBGetBillPaymentAccountAndFieldDetailsResult(IList<BFDictionary<string, string>> rsList)
    {
        AppUtility.BankflexUtilityImpl?.HideLoader();
        if (!Utility.CheckForException(rsList, this))
        {
            return;
        }
        priviledgeDB = rsList.FirstOrDefault(rec => rec["1017"] == "42");
        applicableAccountDB = rsList.Where(rec => rec["1017"] == "44").ToList();
        configurationDB = rsList.FirstOrDefault(rec => rec["1017"] == "52");
        billerDB = rsList.Where(rec => rec["1017"] == "124").ToList();
        var category = billerDB.FirstOrDefault(rec => rec["1126"] == MerchantId.ToString())?.GetValueOrDefault("1578");
        billerCategoryDB = rsList.FirstOrDefault(rec => rec["1017"] == "122" && rec["1871"] == category);
        billerFieldDB = rsList.Where(rec => rec.ContainsKey("3970")).ToList();
        billerValidationDB = rsList.Where(rec => rec.ContainsKey("1851")).ToList();
        dailyLimitDB = rsList.Where(rec => rec["1017"] == "6").ToList();
        serviceLimitDB = rsList.Where(rec => rec["1017"] == "84").ToList();
        var paymentBundles = new Dictionary<string, object>
        {
            { "billPaymentMerchantFieldValidationList", billPaymentMerchantFieldValidationList },
            { "billPaymentMerchantFieldList", billPaymentMerchantFieldList },
            { "billerDB", billerDB.FirstOrDefault(rec => rec.TryGetValue("1126", out var id) && id == MerchantId.ToString()) },
            { "billerCategoryDB", billerCategoryDB },
            { "configurationDB", configurationDB },
            { "applicableAccountDB", applicableAccountDB },
            { "priviledgeDB", priviledgeDB },
            { "serviceLimitDB", serviceLimitDB },
            { "dailyLimitDB", dailyLimitDB },
        };
        // The form is filled from the instruction as InvokeBillPaymentEdit put it (its ids too, so the same instruction is submitted again).
        MainThread.BeginInvokeOnMainThread(() => AppUtility.BankflexUtilityImpl?.PushOpenBillPaymentMerchantInfo(paymentBundles, FinancialDB["1125"], vm.FavoriteListDataSourceTransfer));
    }
}
