/*
 * Fills the page's account and amount drop-down pickers from lists of string-keyed records. Rows
 * are picked by their "1017" value (and, for one ACH picker, also by "16"), and each account row
 * becomes a PopupDropDownModel. getAchAccounts fetches the account list, caches it in
 * GlobalVariables, and then fills three credit/debit pickers. PopulateRecieptAccounts fills those
 * same three pickers from a list it is given. PopulateAccounts fills the receiving-account
 * pickers, and FillAmounts fills amount pickers with trimmed, non-empty strings.
 */
using CommunityToolkit.Maui.Views;
using LorvaVel.Shared;
using LorvaVel.Shared.AppUtility;
using LorvaVel.Shared.AppUtility.Constants;
using LorvaVel.Shared.Models;

namespace LorvaVel.Corporate.Views.Favorites;

public partial class NewFavourite : ContentPage, IQueryAttributable
{
    #region private methods
    /// <summary>
    /// Declared async void, so callers cannot await it and the pickers fill whenever the fetch
    /// completes; an exception from the awaited call is not returned to the caller.
    /// </summary>
    private async void getAchAccounts()
    {
        var parsedResponse = await UtilityFP.GetAccountsWithBanlance(all: true);
        // A null or empty response leaves both the global cache and the pickers as they were.
        if (parsedResponse == null || parsedResponse.Count == 0)
            return;

        // Caches the full unfiltered list before filtering, so other code reading it sees every
        // account, not just the ones shown here.
        GlobalVariables.Instance.AccountWithBanlance = parsedResponse;

        popupCreditFromAccounts.ItemSource = parsedResponse.Where(x => x["1017"].Equals("52")).Select(x => PopupDropDownModel.GetObj(x)).ToList();
        // This picker gets a subset of the credit picker: rows with "1017" equal to "52" and also
        // "16" equal to "5".
        popupDebitFromAccountAch.ItemSource = parsedResponse.Where(x => x["1017"].Equals("52") && x["16"].Equals("5")).Select(x => PopupDropDownModel.GetObj(x)).ToList();
        popupDebitFromAccounts.ItemSource = parsedResponse.Where(item => "44".Equals(item["1017"])).Select(x => PopupDropDownModel.GetObj(x)).ToList();
    }
    private void AmountFixTime(List<string> amt)
    {
        foreach (var item in amt)
        {
            var cleanedNumberString = item.Trim();
            if (!String.IsNullOrEmpty(cleanedNumberString))
            {
                decimal retVal;
                // Convert.ToDecimal throws FormatException on non-numeric text; dividing by 100
                // turns "1250" into 12.50.
                retVal = Convert.ToDecimal(cleanedNumberString);
                retVal = retVal / 100;
                AmountFixTime(cleanedNumberString);
            }
        }
    }

    /// <summary>
    /// Applies the same three filters as getAchAccounts to a list supplied by the caller, without
    /// fetching or caching it.
    /// </summary>
    private void PopulateRecieptAccounts(List<BFDictionary<string, string>> accounts)
    {
        if (accounts == null || accounts.Count == 0)
            return;

        popupCreditFromAccounts.ItemSource = accounts.Where(x => x["1017"].Equals("52")).Select(x => PopupDropDownModel.GetObj(x)).ToList();
        popupDebitFromAccountAch.ItemSource = accounts.Where(x => x["1017"].Equals("52") && x["16"].Equals("5")).Select(x => PopupDropDownModel.GetObj(x)).ToList();
        popupDebitFromAccounts.ItemSource = accounts.Where(item => "44".Equals(item["1017"])).Select(x => PopupDropDownModel.GetObj(x)).ToList();
    }

    private void PopulateAccounts(IList<BFDictionary<string, string>> parsedResponse)
    {
        if (parsedResponse == null || parsedResponse.Count == 0)
            return;

        // The first four receiving pickers use the same "1017" filter, so they show identical
        // account lists; only the last picker uses "125".
        popupRecBillerAccounts.ItemSource = parsedResponse.Where(x => x["1017"].Equals("124")).Select(x => PopupDropDownModel.GetObj(x)).ToList();
        popupRecFciAccounts.ItemSource = parsedResponse.Where(x => x["1017"].Equals("124")).Select(x => PopupDropDownModel.GetObj(x)).ToList();
        popupRecBeneAccounts.ItemSource = parsedResponse.Where(x => x["1017"].Equals("124")).Select(x => PopupDropDownModel.GetObj(x)).ToList();
        popupRecTuitionAccounts.ItemSource = parsedResponse.Where(x => "124".Equals(x["1017"])).Select(x => PopupDropDownModel.GetObj(x)).ToList();
        popupRecUrduAccounts.ItemSource = parsedResponse.Where(x => x["1017"].Equals("125")).Select(x => PopupDropDownModel.GetObj(x)).ToList();
    }

    /// <summary>
    /// Expects a non-null list; it has no empty-list guard, so empty input simply leaves every
    /// amount picker empty.
    /// </summary>
    private void FillAmounts(List<BFDictionary<string, string>> parsedResponse)
    {
        // Amounts for this picker come from the "1142" field, while the other pickers read "1126";
        // blank or whitespace-only values are trimmed and then dropped.
        popupRecFciAmounts.ItemSource = parsedResponse.Where(x => x["1017"].Equals("125")).Select(x => x["1142"]).Select(amt =>
        {
            return amt.Trim();

        }).Where(amt =>
        {
            return !String.IsNullOrEmpty(amt);

        }).ToList();



        // Beneficiary
        popupRecBeneAmounts.ItemSource = parsedResponse.Where(x => x["1017"].Equals("126")).Select(x => x["1126"]).Select(amt =>
        {
            return amt.Trim();

        }).Where(amt =>
        {
            return !String.IsNullOrEmpty(amt);

        }).ToList();

        // Quick Pay
        popupQuickPayAmounts.ItemSource = parsedResponse.Where(x => x["1017"].Equals("6")).Select(x => x["1126"]).Select(amt =>
        {
            return amt.Trim();

        }).Where(amt =>
        {
            return !String.IsNullOrEmpty(amt);

        }).ToList();

        //Meter payment
        popupRecUrduAmounts.ItemSource = parsedResponse.Where(x => x["1017"].Equals("84")).Select(x => x["1126"]).Select(amt =>
        {
            return amt.Trim();

        }).Where(amt =>
        {
            return !String.IsNullOrEmpty(amt);

        }).ToList();
    }

    #endregion
}
