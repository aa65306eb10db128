/*
 * Fills the bulk international payment form from a saved transaction passed as navigation query
 * data, but only when the query's "Source" is "TemplateExec". The handler reads a string
 * dictionary under "Transaction" and copies its keyed values into the payment, source-account and
 * recurring sections of the page's view model. Amounts and yyyyMMdd dates are parsed with the
 * invariant culture. Any exception, such as a missing key, a bad number or an index out of range,
 * is logged to debug output and shown in an alert.
 */
using System;
using System.Collections.Generic;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using CommunityToolkit.Maui.Views;
using LorvaVel.Corporate.ViewModel;
using LorvaVel.Corporate.ViewModel.InternationalPaymentBulk;

namespace LorvaVel.Corporate.Views.Transfer.InternationalPaymentBulk;

public partial class InternationalPaymentBulkView : ContentPage, IQueryAttributable
{
    private InternationalPaymentBulkViewViewModel? viewModel;
    /// <summary>
    /// A missing "Source" or "Transaction" key throws KeyNotFoundException, which the catch below
    /// turns into an alert.
    /// </summary>
    public async void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        try
        {
            if ("TemplateExec".Equals(query["Source"]))
            {
                var transaction = (Dictionary<string, string>)query["Transaction"];
                viewModel.PaymentControl.SelectedCurrency = transaction["1010"];
                // Parses with the invariant culture, then reformats with group separators and two
                // decimals, so "1234.5" becomes "1,234.50" under an English culture.
                viewModel.PaymentControl.AmountString = string.Format("{0:N2}", double.Parse(transaction["1097"], System.Globalization.CultureInfo.InvariantCulture));
                viewModel.PaymentControl.SelectedCreditDebitNote = 1;
                viewModel.PaymentControl.NarrativeString = transaction["1252"];
                // The same key later picks the frequency index, so "3" both shows this picker and
                // selects frequency item 3.
                viewModel.PaymentControl.IsValueDateDebitVisible = transaction["1308"].Equals("3");
                viewModel.PaymentControl.IsValueDateDebitEnabled = true;
                // The debit value date is always reset to today rather than taken from the
                // template.
                viewModel.PaymentControl.ValueDateDebitDate = DateTime.Now.Date;
                viewModel.PaymentControl.ValueDateDebitString = DateTime.Now.Date.ToString("yyyy-MM-dd");

                var chargesItemSource = DropDownData.GetChargesItems();
                chargesItemSource = LorvaVel.Shared.Localization.LocalizeItems(chargesItemSource);
                viewModel.PaymentControl.ChargesItemSource = chargesItemSource;
                // Key 1404 is a zero-based index into the localized charges list, so "2" selects
                // the third item.
                viewModel.PaymentControl.SelectedChargesItem = chargesItemSource[int.Parse(transaction["1404"])];

                // The balance is only filled when key 1270 equals "1".
                if ("1".Equals(transaction["1270"]))
                {
                    viewModel.SourceAccountControl.SelectedSourceAccountText = transaction["1019"];
                    // List.Find returns null when no account matches, so indexing the result
                    // throws and ends the whole fill.
                    viewModel.SourceAccountControl.BalanceText = string.Format("{0:N2} {1}",
                        DataCollection.AccountsList.Find(x => x["1017"].Equals("104") && x["1334"].Equals(transaction["1439"]))["1028"],
                        DataCollection.AccountsList.Find(x => x["1017"].Equals("104") && x["1334"].Equals(transaction["1439"]))["1015"]);
                }
                // A non-empty key 1580 marks the template as recurring and selects item 3 of
                // ItemsSource.
                if (!string.IsNullOrEmpty(transaction["1580"]))
                {
                    // recurring transfer
                    viewModel.ItemSelected = viewModel.ItemsSource[3];
                    viewModel.SelectedIndex = 3;

                    viewModel.IsRecurringTransfer = true;
                    viewModel.FrequencyItemSource = DropDownData.GetFrequenciesItems();
                    viewModel.FrequencyItemSelected = viewModel.FrequencyItemSource[int.Parse(transaction["1308"])];

                    viewModel.RecurringControl.RecurringStartDate = DateTime.ParseExact(transaction["1306"], "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);
                    viewModel.RecurringControl.RecurringResetDate = DateTime.ParseExact(transaction["1580"], "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);

                    // This sets the page's own RecurringControl rather than the view model's, so
                    // it is marshalled to the main thread.
                    MainThread.BeginInvokeOnMainThread(() => RecurringControl.IsNoEndVisible = transaction["1308"].Equals("3"));
                    viewModel.RecurringControl.IsNoEndEnabled = true;
                    // A value of "9" means no end date; any other value must parse as yyyyMMdd.
                    viewModel.RecurringControl.IsNoEndChecked = transaction["1307"].Equals("9");
                    if (!viewModel.RecurringControl.IsNoEndChecked)
                        viewModel.RecurringControl.RecurringEndDate = DateTime.ParseExact(transaction["1307"], "yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture);
                }

            }

        }
        catch (Exception ex)
        {
            System.Diagnostics.Debug.WriteLine("\n############## Exception : " + ex.Message + "\n##############");
            await DisplayAlert("", ex.Message, "OK");
        }
    }
}
