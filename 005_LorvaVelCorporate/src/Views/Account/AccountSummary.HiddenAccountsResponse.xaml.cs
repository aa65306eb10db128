/*
 * Turns a parsed list of string-keyed account records into the hidden-account group of the account
 * summary screen. It keeps records whose "1017" value is "44", rewrites their "1149" and amount
 * fields, and builds one ModelAccountSummary per record into the shared accsuma group. A negative
 * amount triggers at most one balance web call, after which a matching entry in
 * AppUtility.AccountBalanceResponseList supplies the amount. The group then replaces the last
 * entry of vm.Groupedlist, the groups are de-duplicated and republished as vm.groupedListObs, and
 * the PIN page or authorisation overlay is dismissed.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.ViewModel.Account;
using LorvaVel.Shared;
using LorvaVel.Shared.Contracts;
using LorvaVel.Shared.Resources;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;

namespace LorvaVel.Corporate.Views.Account;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class AccountSummary : ContentPage, IQueryAttributable, IMessageTransfer
{
    /// <summary>
    /// Being async void, callers cannot await it, so completion is signalled only through
    /// isHiddenAccountBeingRetrieved and the loader being hidden at the end.
    /// </summary>
    private async void NativeMBGetHiddenAccountsCompleted(IList<BFDictionary<string, string>> parsedResponse)
    {
        var filteredResponse = parsedResponse.Where((x) => x["1017"].Equals("44")).ToList();
        // With no matching records nothing is rebuilt; only the retrieval flag is reset and the
        // loader hidden.
        if (filteredResponse.Count > 0)
        {
            foreach (var item in filteredResponse)
            {
                // The key is added first so the assignment below always has an entry to overwrite.
                if (!item.ContainsKey("1149"))
                    item.Add("1149", string.Empty);

                // "1149" keeps the "1032" value when it is Loan in any case or upper-cases to
                // DEPOSIT; for example "deposit" stays "deposit", while "Current" becomes the
                // localized label.
                item["1149"] = item["1032"].Equals("Loan", StringComparison.InvariantCultureIgnoreCase)
                    ? item["1032"]
                    : (item["1032"].ToUpper().Equals("DEPOSIT")
                        ? item["1032"]
                        : BankFlexResx.label_AccountwithS);
            }

            // Cleared so that repeated calls rebuild the group instead of appending to it.
            accsuma.Clear();

            // Limits the balance web call to one per invocation, even when several accounts have
            // negative amounts.
            bool accountBalanceAlreadyRetrieved = false;
            // Index into LeftMenuBarColors, cycling 0, 1, 2.
            int count = 0;
            foreach (var item in filteredResponse)
            {
                // The formatted values overwrite the record, so "1584" later serves as the default
                // amount in its formatted form.
                item["1584"] = AppUtility.ConvertAmountToCurrencySpecific(item["1584"], item["1033"], false, false, false); //Converting Amount to Currency Specific Format
                item["1403"] = AppUtility.ConvertAmountToCurrencySpecific(item["1403"], item["1033"], false, false, false); //Converting Amount to Currency Specific Format

                bool isMainAccount = item["1750"].Equals("N") ? true : false;
                // Never set to true here, so rows in this group never show the hide option.
                bool isHiddenAccountOptionVisble = false;
                // Requires the account number to be in the statement privilege list and a "1082"
                // type that is present and neither Loan nor Deposit.
                bool isAccountStatementOptionVisble = AppUtility.AccountStatementPrivilegeList.Contains(item["1031"])
                    && item.ContainsKey("1082") && !item["1082"].Equals("Loan", StringComparison.InvariantCultureIgnoreCase) && !item["1082"].Equals("Deposit", StringComparison.InvariantCultureIgnoreCase);
                bool isLoanScheduleOptionVisible = item.ContainsKey("1082") && item["1082"].Equals("Loan", StringComparison.InvariantCultureIgnoreCase);
                bool isLoanOperationOptionVisible = item.ContainsKey("1082") && item["1082"].Equals("Loan", StringComparison.InvariantCultureIgnoreCase);
                bool isAccountOperationOptionVisible = item.ContainsKey("1082");
                // Only records whose "1750" is "N" can offer the main-account option, and only
                // with the matching privilege.
                bool isMainAccountOptionVisible = isMainAccount && AppUtility.SetUnsetMainAccountPrivilegeList.Contains(item["1031"]);
                bool isAccountsVisibilityPrivilege = AppUtility.SetAccountsVisibilityPrivilegeList.Contains(item["1031"]);
                bool isMuteNotificationOptionVisble = AppUtility.SetUnsetMuteNotificationPrivilegeList.Contains(item["1031"]);
                bool isAccountQrOptionVisble = AppUtility.ViewAccountQrList.Contains(item["1031"]);
                string amount = item["1584"];
                // A cached balance record matches on "1017" equal to "44" plus identical "1031",
                // "1039" and "1033" values; when one exists its "1584" replaces the record's own
                // amount.
                if (AppUtility.AccountBalanceResponseList != null && AppUtility.AccountBalanceResponseList.Any(x => "44".Equals(x["1017"])
                    && item["1031"].Equals(x["1031"]) && item["1039"].Equals(x["1039"]) && item["1033"].Equals(x["1033"])))
                {
                    amount = AppUtility.AccountBalanceResponseList.First(x => "44".Equals(x["1017"])
                    && item["1031"].Equals(x["1031"]) && item["1039"].Equals(x["1039"]) && item["1033"].Equals(x["1033"]))["1584"];
                }

                // For example, an amount that converts to -150 triggers the refresh, but only for
                // the first such account in this call.
                if (!accountBalanceAlreadyRetrieved &&
                    !String.IsNullOrEmpty(amount) &&
                    AppUtility.TryCastToDecimal(amount) < 0)
                {
                    AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);

                    // The balance list is searched again afterwards, so the amount changes only if
                    // a matching entry is then present.
                    await AppUtility.WebServiceManager.NativeMBGetAccountWithBalanceAsync(null, null, null, null);
                    accountBalanceAlreadyRetrieved = true;

                    if (AppUtility.AccountBalanceResponseList != null && AppUtility.AccountBalanceResponseList
                        .Any((x) => "44".Equals(x["1017"]) && item["1031"].Equals(x["1031"]) && item["1039"].Equals(x["1039"]) && item["1033"].Equals(x["1033"])))
                    {
                        amount = AppUtility.AccountBalanceResponseList
                            .First((x) => "44".Equals(x["1017"]) && item["1031"].Equals(x["1031"]) && item["1039"].Equals(x["1039"]) && item["1033"].Equals(x["1033"]))["1584"];
                    }
                }

                // Loan products get red amount and style colours and a hidden balance; the
                // displayed account number splits a 13-digit run as 3-3-3-4, so "1234567890123"
                // shows as "123 456 789 0123".
                accsuma.Add(new ModelAccountSummary()
                {
                    isMenuVisble = isAccountsVisibilityPrivilege || isAccountStatementOptionVisble || isMuteNotificationOptionVisble ||
                                        isMainAccountOptionVisible || isLoanScheduleOptionVisible || isLoanOperationOptionVisible || isAccountOperationOptionVisible,
                    isHiddenAccountOptionVisble = isHiddenAccountOptionVisble && isAccountsVisibilityPrivilege,
                    isAccountStatementOptionVisble = isAccountStatementOptionVisble,
                    isLoanScheduleOptionVisible = isLoanScheduleOptionVisible,
                    isLoanOperationOptionVisible = isLoanOperationOptionVisible,
                    isAccountOperationOptionVisible = isAccountOperationOptionVisible,
                    isMainAccountOptionVisible = isMainAccountOptionVisible,
                    isMuteNotificationOptionVisble = isMuteNotificationOptionVisble,
                    isAccountQrOptionVisble = isAccountQrOptionVisble,
                    MoreOptionVisible = true,
                    LeftBarColor = Color.FromArgb(LeftMenuBarColors[count]),
                    ProductName = item["1264"],
                    AccountType = item["1082"],
                    AccountNumber = item["1031"],
                    AccountNumberforDisplay = System.Text.RegularExpressions.Regex.Replace(item["1031"], @"(\d{3})(\d{3})(\d{3})(\d{4})", "$1 $2 $3 $4"),
                    AccountTypeDisplayName = item["2375"],
                    AccountName = item["1297"],
                    BankCode = item["1047"],
                    Amount = amount,
                    balance = amount,
                    AmountColor = item["1032"].Equals("Loan", StringComparison.InvariantCultureIgnoreCase) ? "#EF3A36" : "#000000",
                    Currency = item["1033"],
                    Style = item["1032"].Equals("Loan", StringComparison.InvariantCultureIgnoreCase) ? "#EF3A36" : "#949494",
                    IsMainAccount = item["1750"].Equals("Y"),
                    IsAccountHidden = false,
                    isBalanceVisible = !item["1032"].Equals("Loan", StringComparison.InvariantCultureIgnoreCase),
                    AvailableLimit = amount,
                    CurrencyCode = item.ContainsKey("1285") ? item["1285"] : "",
                    ProductType = item["1032"],
                });
                ++count;
                // Wraps after index 2, so LeftMenuBarColors needs at least three entries.
                if (count >= 3)
                {
                    count = 0;
                }
            }
            accsuma.Heading = BankFlexResx.label_hidden_account;
            accsuma.HeadingId = "8";
            grpAccountsList.Add(accsuma);
            // Removes the current last group before the rebuilt list is appended, so Groupedlist
            // must hold at least one group here.
            vm.Groupedlist.RemoveAt((vm.Groupedlist.Count) - 1);
            grpAccountsList = grpAccountsList.OrderBy(x => x.OrderID).ToList();
            // The whole sorted grpAccountsList is appended, so groups already present can appear
            // twice until the dictionary pass below.
            vm.Groupedlist.AddRange(grpAccountsList);

            vm.groupedListObs.Clear();

            // Using groups as dictionary keys collapses duplicates that compare equal into one
            // entry.
            var newDict = new Dictionary<AccountSummaryList, bool>();
            foreach (var item in vm.Groupedlist)
            {
                newDict[item] = true;
            }
            var newList = new List<AccountSummaryList>();
            foreach (var id in newDict.Keys)
            {
                newList.Add(id);
            }

            //code to fix issue of view count is more than group count
            vm.Groupedlist = newList;

            // A new collection instance is created rather than refilling the one that was cleared.
            vm.groupedListObs = new ObservableCollection<AccountSummaryList>(vm.Groupedlist);
            _isHiddenAccountInitialised = true;

            if (_isPinSelected)
            {
                // The check is repeated inside because the delegate runs later on the UI thread,
                // after the flag may have changed.
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    if (_isPinSelected)
                    {
                        // Pops whatever page is on top of the navigation stack.
                        Navigation.RemovePage(Navigation.NavigationStack[Navigation.NavigationStack.Count - 1]);
                        authorisationMechanism.IsVisible = false;
                        _isPinSelected = false;
                        // Blocks on .Result to get the database before recording the property.
                        AppUtility.GetDatabaseAsync().Result.CheckAndCreateOrUpdateAppProperty("PREV_PAGE_PIN", "1");
                    }
                });
                
            }
            else
            {
                // Without a PIN page, only the overlay needs hiding before the same de-duplication
                // runs again.
                authorisationMechanism.IsVisible = false;

                vm.groupedListObs.Clear();

                var newDict1 = new Dictionary<AccountSummaryList, bool>();
                foreach (var item in vm.Groupedlist)
                {
                    newDict1[item] = true;
                }
                var newList1 = new List<AccountSummaryList>();
                foreach (var id in newDict1.Keys)
                {
                    newList1.Add(id);
                }

                //code to fix issue of view count is more than group count
                vm.Groupedlist = newList1;

                vm.groupedListObs = new ObservableCollection<AccountSummaryList>(vm.Groupedlist);


            }

            // Recorded on both paths, after the groups have been republished.
            AppUtility.GetDatabaseAsync().Result.CheckAndCreateOrUpdateAppProperty("HIDDEN_PANEL_OPEN", "1");
            vm.IsHiddenAuthorised = true;
        }
        // Runs whether or not any records matched, so another retrieval can start.
        isHiddenAccountBeingRetrieved = false;
        AppUtility.BankflexUtilityImpl?.HideLoader();
    }
}
