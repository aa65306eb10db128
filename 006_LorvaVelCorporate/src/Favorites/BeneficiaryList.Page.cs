/*
 * Builds the beneficiary list screen from a navigation query. The first call creates and binds the
 * view model, sets the code row template and hooks the search box. Rows passed under key "2" are
 * then mapped into list models. PopulateData keeps a full copy and a displayed copy; the search
 * handler rebuilds the displayed copy from the full one. The option-dots handler records the
 * tapped row and toggles the menu and its backdrop together.
 */
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.ViewModel.Favourite;
using LorvaVel.Shared;
using System.Collections.ObjectModel;

namespace LorvaVel.Corporate.Favorites;

/// <summary>
/// What the BeneficiaryList pieces call and none of them holds: the view model, the query that
/// PushOpenBeneficiaryList sends (key "2": the SearchBeneficiary rows), and the handlers the XAML
/// wires. Rows are built with the code template of BeneficiaryList.RowTemplate (its bindings are the
/// BeneficiaryListModel's; the XAML template's are another model's).
/// </summary>
public partial class BeneficiaryList
{
    private BeneficiaryListViewModel vm;

    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        // Setup runs only once, so later queries reuse the same view model and the search handler
        // is never subscribed twice.
        if (vm == null)
        {
            vm = new BeneficiaryListViewModel();
            vm.RemoveSafeAreaInset(this);
            vm.ContentPage = this;
            BindingContext = vm;
            BeneficiaryLst.ItemTemplate = new DataTemplate(LoadBeneficiaryTemplate);
            searchBar.textChanged += SearchBar_TextChanged;
        }
        // The query adds rows only when key "2" holds that list type; the loader is hidden either
        // way.
        if (query != null && query.TryGetValue("2", out var rows) && rows is IList<BFDictionary<string, string>> parsedResponse)
        {
            vm.ParsedResponse = parsedResponse;
            PopulateData(parsedResponse);
        }
        AppUtility.DrarariaUtilityImpl?.HideLoader();
    }

    private void PopulateData(IList<BFDictionary<string, string>> parsedResponse)
    {
        var list = new ObservableCollection<BeneficiaryListModel>();
        // Only rows whose "1017" is "47" become entries; rows without that key are skipped.
        foreach (var row in parsedResponse.Where(x => x.TryGetValue("1017", out var t) && t == "47"))
        {
            // Missing keys read as an empty string, so no mapped field is null.
            string Get(string k) => row.TryGetValue(k, out var v) ? v : string.Empty;
            // The account falls back to "1031" when "1058" is empty: a row with no 1058 and 1031
            // "123" shows "123".
            list.Add(new BeneficiaryListModel
            {
                BeneficiaryId = Get("1050"),
                BeneficiaryName = Get("1051"),
                AccountNumber = Get("1058") != string.Empty ? Get("1058") : Get("1031"),
                BeneficiaryBank = Get("1055"),
                BeneficiaryBankName = Get("1459"),
                BeneficiaryBankSwiftBic = Get("1460"),
                BankCode = Get("1634"),
                BeneficiaryType = Get("1284"),
                PaymentDestination = Get("1284"),
                BeneficiaryCountryCode = Get("1360"),
                BeneficiaryCountryName = Get("1361"),
                AddressStreet = Get("1386"),
                IsEditable = Get("1105") == "ACTIVE"
            });
        }
        // The full list stays separate from the displayed collection, so filtering never discards
        // rows.
        vm.BeneficiaryListTempDataSource = list;
        vm.BeneficiaryListDataSource = new ObservableCollection<BeneficiaryListModel>(list);
    }

    private void SearchBar_TextChanged(object sender, EventArgs e)
    {
        var text = (sender as SearchBar)?.Text ?? string.Empty;
        // Empty text restores every row; otherwise a case-insensitive substring match on name or
        // account applies, so "ab" keeps "Abc Ltd".
        vm.BeneficiaryListDataSource = new ObservableCollection<BeneficiaryListModel>(
            vm.BeneficiaryListTempDataSource.Where(x => text == string.Empty
                || (x.BeneficiaryName ?? "").Contains(text, StringComparison.OrdinalIgnoreCase)
                || (x.AccountNumber ?? "").Contains(text, StringComparison.OrdinalIgnoreCase)));
    }

    private void OptionDots_Tapped(object sender, EventArgs e)
    {
        if (sender is Button button)
        {
            vm.SelectedBeneficiary = button.BindingContext as BeneficiaryListModel;
            // Tapping the dots again hides the menu.
            Menuoption.IsVisible = !Menuoption.IsVisible;
            blurbackground.IsVisible = Menuoption.IsVisible;
        }
    }

    private void PopUpMenuTapGestureRecognizer(object sender, EventArgs e) => OptionDots_Tapped(sender, e);

    private void BlurBackground_Tapped(object sender, EventArgs e)
    {
        Menuoption.IsVisible = false;
        blurbackground.IsVisible = false;
    }

    private void bttnAddNewBeneficiary_Clicked(object sender, EventArgs e)
    {
        // The empty query carries no "153" entry, so NewBeneficiary opens for a new beneficiary
        // rather than an edit.
        AppUtility.DrarariaUtilityImpl?.NavigateToAsync("NewBeneficiary", new Dictionary<string, object>());
    }
}
