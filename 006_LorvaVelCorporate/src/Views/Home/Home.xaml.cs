/*
 * Builds the home page's balance total, account lists and donut chart from a list of keyed string
 * records, and routes page navigation through a pending-authentication step. PopulateTotalBalance
 * stores the records on the view model and then calls RetireiveCommercialExchangeRate.
 * PopulateBalanceAndGraph sums balances into the base currency, shows the total in the view model
 * and the bottom label, and then calls PopulateAccountGraph, which rebuilds both account lists
 * through GetAccounts and draws the chart. NavigateTo either runs NavigateToFunction at once or
 * registers it to run after authentication, and NavigateToFunction opens the page and clears the
 * selected privilege.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LorvaVel.Corporate.Common;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;
using Microcharts;
using Microsoft.Maui.Controls;

namespace LorvaVel.Corporate.Views.Home;

public partial class Home : ContentPage, IQueryAttributable
{
    /// <summary>
    /// To Populate the Balance Amount 
    /// </summary>
    /// <param name="response"></param>
    public void PopulateBalanceAndGraph(IList<BFDictionary<string, string>> response)
    {

        // The list starts empty, so if no record has "1017" equal to "52", or its "1848" value is
        // blank, no currencies are summed and the total stays 0.
        var ItemCollectionOfCurrenciesRetrieved = new List<string>();
        if (response != null)
        {
            // Only the first record with "1017" equal to "52" supplies the currency codes, as a
            // comma-separated "1848" value; "USD,EUR" yields two codes, each then looked up as a
            // key.
            if (response.Any(x => "52".Equals(x["1017"])))
            {
                var currencyString = response.First(x => "52".Equals(x["1017"]))["1848"];
                if (!string.IsNullOrWhiteSpace(currencyString))
                {
                    ItemCollectionOfCurrenciesRetrieved = currencyString.Split(',').ToList();
                }
            }
            decimal balanceAmount = 0;
            // Each record whose "1017" is "4" adds one amount for every listed currency code it
            // has as a key.
            foreach (var item in response.Where(x => "4".Equals(x["1017"])))
            {
                var CurrentAccountDict = item;

                foreach (var element in ItemCollectionOfCurrenciesRetrieved)
                {
                    if (CurrentAccountDict.ContainsKey(element))
                    {
                        // Base-currency amounts are added as they are, and all others are
                        // converted first. Each part is rounded to two places before it is added,
                        // using the default midpoint-to-even rounding, so 10.005 adds 10.00 while
                        // 10.015 adds 10.02.
                        if (element.Equals(AppUtility.BaseCurrency))
                        {
                            decimal balance = AppUtility.TryCastToDecimal(CurrentAccountDict[element]);
                            balanceAmount += Math.Round(balance, 2);
                        }
                        else
                        {
                            var total = Corporate.Common.Utility.ConvertAmountToBaseCurrency(CurrentAccountDict[element], 
                                                                                             element,
                                                                                             AppUtility.CommercialExchangeRateList,
                                                                                             "CALL_FROM_DASHBOARD");
                             balanceAmount += Math.Round(total, 2);
                        }

                    }
                }
            }

            vm.TotalAmount = balanceAmount;
            // Invariant culture keeps "." as the decimal separator in the string passed for
            // formatting, whatever the device locale.
            var Total = AppUtility.ConvertAmountToCurrencySpecific(balanceAmount.ToString(System.Globalization.CultureInfo.InvariantCulture), 
                                                                   AppUtility.BaseCurrency,
                                                                   false, 
                                                                   false, 
                                                                   false);
            vm.TotalAmountInString = Total;

            BottomBalance.Text = $"{vm.TotalAmountInString} {AppUtility.BaseCurrency}";
            invokingBalanceAgain = false;
            // The chart is redrawn only on this non-null path; a null response leaves the shown
            // total and chart unchanged.
            PopulateAccountGraph(response);
        }

    }

    /// <summary>
    /// To Populate the Total Balance 
    /// </summary>
    /// <param name="response"></param>
    public void PopulateTotalBalance(IList<BFDictionary<string, string>> response)
    {
        // A new empty list before the null check, so a null response leaves it empty and fetches
        // no exchange rates; the list held may be the shared cached balances, which stay as they are.
        vm.AccountBalanceList = new List<BFDictionary<string, string>>();
        if (response != null)
        {
            vm.AccountBalanceList = response;
            RetireiveCommercialExchangeRate();
        }
    }

    /// <summary>
    /// Populate Account Graph
    /// </summary>
    /// <param name="response"></param>
    public void PopulateAccountGraph(IList<BFDictionary<string, string>> response)
    {
        // The loader shown here is hidden only after the chart is assigned at the end of this
        // method.
        AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);
        GetAccounts(response);

        List<ChartEntry> ItemCollectionOfEntriesSorting = [];
        // The ordering compares the amount strings as text, so "900" sorts ahead of "1,200".
        foreach (var entry in vm.CurrentAccountList.OrderByDescending(x => x.PropEquivalentAmount).ToList())
        {
            // An empty or zero amount becomes 1, so that account still gets a visible slice.
            // Commas are stripped before parsing, so "1,250.50" becomes 1250.5.
            var amount = (string.IsNullOrEmpty(entry.PropEquivalentAmount) || (!string.IsNullOrEmpty(entry.PropEquivalentAmount)
                                 && AppUtility.TryCastToSingle(entry.PropEquivalentAmount.Replace(",", "")) == 0)) ? (float)1 : AppUtility.TryCastToSingle(entry.PropEquivalentAmount.Replace(",", ""));
            // AccountColor must be a colour string that SKColor.Parse accepts, such as "#FF8800".
            ItemCollectionOfEntriesSorting.Add(new ChartEntry(amount) { Color = SkiaSharp.SKColor.Parse(entry.AccountColor) });
        }
        // Deposit slices come after all current-account slices, and each group is ordered
        // separately.
        foreach (var entry in vm.DepositAccountList.OrderByDescending(x => x.PropEquivalentAmount).ToList())
        {
            var amount = (string.IsNullOrEmpty(entry.PropEquivalentAmount) || (!string.IsNullOrEmpty(entry.PropEquivalentAmount)
                                 && AppUtility.TryCastToSingle(entry.PropEquivalentAmount.Replace(",", "")) == 0)) ? (float)1 : AppUtility.TryCastToSingle(entry.PropEquivalentAmount.Replace(",", ""));
            ItemCollectionOfEntriesSorting.Add(new ChartEntry(amount) { Color = SkiaSharp.SKColor.Parse(entry.AccountColor) });
        }

        // A new chart replaces the previous one on every call, so slices never accumulate across
        // refreshes.
        AccountPieChart.Chart = new DonutChart
        {
            Entries = ItemCollectionOfEntriesSorting,
            AnimationDuration = TimeSpan.FromSeconds(2),
            BackgroundColor = SkiaSharp.SKColor.Empty,
            HoleRadius = 0.75f
        };
        vm.IsAccountBeingUpdated = true;
        AppUtility.DrarariaUtilityImpl?.HideLoader();
        StartStopActivityIndicator(false);
        vm.IsBalancePopulated = true;
    }

    private void GetAccounts(IList<BFDictionary<string, string>> response)
    {
        IList<BFDictionary<string, string>> currentAccountDict = null;
        IList<BFDictionary<string, string>> depositAccountDict = null;
        // Records whose "1017" is "44" are split by their "1032" value into "Operational"
        // (current) and "Deposit" lists, and any other value is ignored.
        if (response.Any(x => "44".Equals(x["1017"])
                            && "Operational".Equals(x["1032"])))
        {
            currentAccountDict = response.Where(x => "44".Equals(x["1017"])
                                                  && "Operational".Equals(x["1032"]))
                                          .ToList();
        }
        if (response.Any(x => "44".Equals(x["1017"])
                            && "Deposit".Equals(x["1032"])))
        {
            depositAccountDict = response.Where(x => "44".Equals(x["1017"])
                                                  && "Deposit".Equals(x["1032"]))
                                          .ToList();
        }

        // The count covers both kinds, so 3 current and 2 deposit records give "5 " followed by
        // the resource text.
        var count = 0;
        // Clear empties the old instance, which other holders may still reference, and a fresh
        // list then replaces it, so repeated calls never duplicate entries.
        vm.CurrentAccountList.Clear();
        vm.CurrentAccountList = new List<GenericCurrentAccount>();
        if (currentAccountDict != null)
        {
            foreach (var element in currentAccountDict)
            {
                vm.CurrentAccountList.Add(new GenericCurrentAccount
                {
                    PropAccountNumber      = element["1031"],
                    PropCurrency           = element["1033"],
                    PropAccountName        = element["1297"],
                    PropNickName           = element["1298"],
                    PropAmount             = element["1584"],
                    PropEquivalentAmount   = element["1585"],
                    PropIBAN               = element["1282"],
                    PropAccountProductType = element["1032"],
                    AccountColor           = element["1777"]
                });
                count++;
            }
        }

        vm.DepositAccountList.Clear();
        vm.DepositAccountList = new List<GenericDepositAccount>();
        if (depositAccountDict != null)
        {
            foreach (var element in depositAccountDict)
            {
                vm.DepositAccountList.Add(new GenericDepositAccount
                {
                    PropAccountNumber      = element["1031"],
                    PropCurrency           = element["1033"],
                    PropAccountName        = element["1297"],
                    PropAmount             = element["1584"],
                    PropEquivalentAmount   = element["1585"],
                    PropNickName           = element["1298"],
                    PropAccountProductType = element["1032"],
                    PropIBAN               = element["1282"],
                    AccountColor           = element["1777"]
                });
                count++;
            }
        }
        // The count is set even when it is zero, so an empty response shows "0" accounts.
        vm.TotalNumbersOfAccounts = $"{count} {DraraRiaResx.account_summary_account}";
    }

    /// <summary>
    /// Navigate Function to another Page
    /// </summary>
    /// <param name="classId"></param>
    private void NavigateTo(string classId, string authenticationType, Action onError)
    {
        // && binds tighter than ||, so navigation proceeds either when the selected privilege has
        // a non-empty, functional frame id or when classId is non-blank.
        if (vm.ItemCollectionOfPrivilegesSelected != null
            && !string.IsNullOrEmpty(vm.ItemCollectionOfPrivilegesSelected.FrameID) && vm.IsMenuFunctional(vm.ItemCollectionOfPrivilegesSelected.FrameID) || !string.IsNullOrWhiteSpace(classId))
        {
            // When authentication is needed and still pending, NavigateToFunction is stored with
            // classId as its single argument to run later. The flag marks that it has not run yet;
            // NavigateToFunction sets it back to true.
            if (!vm.IsAuthenticationNotRequiredBeforeInvoke(classId) && AppUtility.DrarariaUtilityImpl.IsAuthenticationPending(true))
            {
                AppUtility.DrarariaUtilityImpl
                          ?.SetPostAuthenticationInvokeFunction(NavigateToFunction,
                                                                new object?[] { classId });
                _isPostAuthenticationFunctionInvoked = false;
            }
            else
            {
                NavigateToFunction(classId);
            }
        }
    }

    /// <summary>
    /// Takes object because it is also invoked from the stored argument array; a non-string classId
    /// becomes null through the "as" cast below.
    /// </summary>
    public void NavigateToFunction(object classId)
    {
        AppUtility.DrarariaUtilityImpl?.UpdateLogoutButtonStatus();
        vm.IsNotificationToShow = AppUtility.IsShowNotificationBellIcon;

        // Only an IsFakeEnabled value of exactly 1 marks authentication as not pending; any other
        // value sets it pending.
        vm.IsAuthenticationPending = AppUtility.IsFakeEnabled != 1;
       
        _isPostAuthenticationFunctionInvoked = true;

        if (vm.ItemCollectionOfPrivilegesSelected != null)
        {
            AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);
            // The selected privilege's frame id is passed when present, and an empty string
            // otherwise.
            Utility.PushOpenSelectedPageFromHome(classId as string, 
                                                 vm.ItemCollectionOfPrivilegesSelected.FrameID, 
                                                 vm.ParsedReponse);
        }
        else
        {
            AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);
            Utility.PushOpenSelectedPageFromHome(classId as string, 
                                                 "", 
                                                 vm.ParsedReponse);
        }

        // The selection is cleared so that a later navigation cannot reuse a stale frame id.
        vm.ItemCollectionOfPrivilegesSelected = null;
    }
}
