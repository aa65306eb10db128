/*
 * Shows one running fixed deposit: its detail values and its transactions grouped under per-day
 * headings. On first arrival, ApplyQueryAttributes copies the navigation query into fields and the
 * view model, and InitializeUIElement moves the detail strings into view model properties.
 * OnNavigatedTo then sets IsLoadedFirstTime, so later query applications skip that work. Each
 * OnAppearing rebuilds the grouped list from DepositTransactionsList. Taps open FDMatured or
 * FixedDepositOperations, or go home, and the back button stores a home-page property in the
 * database.
 */
using LorvaVel.Corporate.ViewModel.FixedDeposit;
using System.Globalization;
using LorvaVel.Shared;
using CommunityToolkit.Maui.Core.Platform;
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.ViewModel;
using Microsoft.Maui.ApplicationModel;
using LorvaVel.Shared.Resources;
using System.Collections.ObjectModel;
using Microsoft.Maui.Graphics;

namespace LorvaVel.Corporate.Views.FixedDeposit;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class FDOnGoing : ContentPage, IQueryAttributable
{
    FDOnGoingViewModel vm;
    /// <summary>
    /// Starts as an empty dictionary rather than null, so InitializeUIElement still takes its copy
    /// branch when the query carries no "122" entry.
    /// </summary>
    private BFDictionary<string, string> modelData = new();
    string productName = string.Empty;

    /// <summary>
    /// Any non-empty value received under "120" makes the view model's navigation action a no-op
    /// instead of GoToHome.
    /// </summary>
    string res = string.Empty;
    public FDOnGoing(FDOnGoingViewModel _vm)
    {
        InitializeComponent();
        vm = _vm;
        vm.RemoveSafeAreaInset(this);
        vm.ContentPage = this;
        BindingContext = vm;
    }

    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        // Query values are applied only until OnNavigatedTo sets IsLoadedFirstTime; later calls
        // leave fields and view model as they are.
        if (!vm.IsLoadedFirstTime)
        {
            if (query != null)
            {
                // Each key is taken only when present and of the expected type; otherwise the
                // field or view model property keeps its earlier value.
                if (query.ContainsKey("122") && query["122"] is BFDictionary<string, string>)
                {
                    modelData = query["122"] as BFDictionary<string, string>;
                }

                if (query.ContainsKey("120") && query["120"] is string)
                {
                    res = query["120"] as string;
                }
                if (query.ContainsKey("121") && query["121"] is string)
                {
                    productName = query["121"] as string;
                }
                if (query.ContainsKey("203") && query["203"] is ObservableCollection<fdModel>)
                {
                    vm.DepositTransactionsList = query["203"] as ObservableCollection<fdModel>;
                }
                if (query.ContainsKey("204") && query["204"] is IList<fdModel>)
                {
                    vm.DepositTransactions = query["204"] as IList<fdModel>;
                }
            }
            // Runs even when query is null, using whatever values the fields already hold.
            InitializeUIElement();
        }
        // Outside the first-load guard, so the status bar colour is reset on every query
        // application.
        RestoreOriginalStatusBarColor();
    }
    protected override void OnNavigatedTo(NavigatedToEventArgs args)
    {
        base.OnNavigatedTo(args);
        if (!vm.IsLoadedFirstTime)
        {
            vm.IsLoadedFirstTime = true;
            AppUtility.DrarariaUtilityImpl.HideLoader();
        }
    }
    private void RestoreOriginalStatusBarColor()
    {
        try
        {
            // A missing "Colors" dictionary, a missing key or a failed cast is swallowed, and the
            // current colour stays.
            statusBar.StatusBarColor = (Color)AppUtility.MergedDictionaries["Colors"]["lipstick"]; 
        }
        catch
        {
        }
    }
    public void InitializeUIElement()
    {
        // A null, empty or whitespace product name falls back to the generic account-operation
        // label.
        vm.HeaderText = string.IsNullOrWhiteSpace(productName) ? DraraRiaResx.label_account_operation : productName;

        if (!string.IsNullOrEmpty(res))
        {
            vm.NavigationAction = new System.Action(vm.doNothing);
        }
        else
        {
            vm.NavigationAction = new System.Action(vm.GoToHome);
        }

        if (modelData != null)
        {
            // Every one of these twenty keys is read from modelData; the values are passed through
            // as strings without parsing.
            vm.Amount = modelData["Amount"];
            vm.WithHTax = modelData["WithHTax"];
            vm.TotalATax = modelData["TotalATax"];
            vm.DepositFrom = modelData["DepositFrom"];
            vm.DepositTerm = modelData["DepositTerm"];
            vm.AccountType = modelData["AccountType"];
            vm.CurrentBalance = modelData["CurrentBalance"];
            vm.IntRate = modelData["IntRate"];
            vm.MaturityOpt = modelData["MaturityOpt"];
            vm.IntAfterTax = modelData["IntAfterTax"];
            vm.InterestAtMaturity = modelData["InterestAtMaturity"];
            vm.MatureAmount = modelData["MatureAmount"];
            vm.MatureDate = modelData["MatureDate"];
            vm.DepositDate = modelData["DepositDate"];
            vm.InterestAmount = modelData["InterestAmount"];
            vm.CustomerName = modelData["CustomerName"];
            vm.StartDate = modelData["StartDate"];
            vm.ContraPartyName = modelData["ContraPartyName"];
            vm.TransactionId = modelData["TransactionId"];
            vm.AccountName = modelData["AccountName"];
        }

        AppUtility.DrarariaUtilityImpl?.HideProgressBarAfterDelay();
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
        PopulateData();
    }
    private void option_Tapped(object sender, EventArgs e)
    {
        // The debounce key is the tapped label's Id, so repeated taps on the same label are
        // filtered; sender must be a Label.
        if (!EventDebouncer.ShouldBounce((sender as Label).Id.ToString())) { return; }
        AppUtility.DrarariaUtilityImpl?.NavigateToAsync("FDMatured", new System.Collections.Generic.Dictionary<string, object>());
    }

    protected override bool OnBackButtonPressed()
    {
        // Blocks on the database task before recording app_page_6 as the home page; returning
        // false lets the default back navigation go ahead.
        AppUtility.GetDatabaseAsync().Result.CheckAndCreateOrUpdateAppProperty("APP_HOME_PAGE", "app_page_6");
        return false;
    }

    private async void TapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        if (!EventDebouncer.ShouldBounce((sender as AbsoluteLayout).Id.ToString())) { return; }
        // The header tap goes home only when the page beneath this one in the stack is
        // FDNewForm01; with fewer than two pages, or a null entry beneath, nothing happens.
        if (Navigation.NavigationStack.Count >= 2 && Navigation.NavigationStack[Navigation.NavigationStack.Count - 2]?.ToString().Contains("FDNewForm01") == true)
        {
            vm.GoToHome();
        }
    }

    private void OperationButton_Clicked(object sender, EventArgs e)
    {
        // Get the ViewModel
        FDOnGoingViewModel _vm = null;
        if (BindingContext != null)
        {
            // The constructor sets BindingContext to the view model, which the lines below rely
            // on, since _vm is used without a null check.
            _vm = BindingContext as FDOnGoingViewModel;
        }
        BFDictionary<string, string> accountDetails = new();
        // Three view model values go under numeric keys, and the dictionary is passed as "22" next
        // to the raw transaction list as "19".
        accountDetails["1297"] = _vm.AccountName;
        accountDetails["1418"] = _vm.DepositFrom;
        accountDetails["1403"] = _vm.CurrentBalance;
        // The navigation is queued on the main thread and is not awaited, so this handler returns
        // before the page changes.
        MainThread.BeginInvokeOnMainThread(async () =>

        {
            var KeyvalueData = new Dictionary<string, object>
                {
                    { "19", _vm.DepositTransactionsList },
                    { "22", accountDetails }
                };
            AppUtility.DrarariaUtilityImpl?.NavigateToAsync("FixedDepositOperations", KeyvalueData);
        });
    }
    private void PopulateData()
    {
        // Get the ViewModel
        FDOnGoingViewModel _vm = null;
        if (BindingContext != null)
        {
            _vm = BindingContext as FDOnGoingViewModel;
        }

        List<FixedDepositOperationsModel> tempCollection = new List<FixedDepositOperationsModel>();

        // The existing collection is emptied first, so a rebuild on each appearance does not keep
        // stale rows.
        if (_vm.ListItemCollection != null)
        {
            _vm.ListItemCollection.Clear();
        }

        if (_vm.DepositTransactionsList != null)
        {
            // One group object is filled per day and replaced with a fresh one after it is added
            // to tempCollection.
            FixedDepositOperationsModel tempMyOperationsCollection = new FixedDepositOperationsModel();

            // Each group is keyed by the calendar day parsed from Date with the exact pattern "dd
            // MMM yyyy" in DraraRiaResx.Culture; a Date in any other shape makes ParseExact throw
            // and the whole list is not built.
            var groupedTransactions = _vm.DepositTransactionsList
            .GroupBy(u => DateTime.ParseExact(u.Date, "dd MMM yyyy", DraraRiaResx.Culture, DateTimeStyles.None)) //Group by only date and not time
            .Select(grp => new
            {
                GroupDate = grp.Key,          // Key contains the date
                transactions = grp.ToList()   // Get transactions for that date
            })
            .ToList();
            // Groups keep the order in which each day first appears in the list; two transactions
            // on one day and one on another give two headed groups.
            for (int i = 0; i < groupedTransactions.Count; i++)
            {
                int j = 0;
                foreach (var transaction in groupedTransactions[i].transactions)
                {
                    fdModel temp = new fdModel
                    {
                        ContraPartyNameA = transaction.ContraPartyNameA,
                        TransactionID = DraraRiaResx.label_id_colon + transaction.TransactionID,
                        TAmount = AppUtility.ConvertAmountToCurrencySpecific(transaction.TAmount, transaction.Currency, false, true),
                        AmountColor = !string.IsNullOrEmpty(transaction.TAmount) && AppUtility.TryCastToDouble(transaction.TAmount) >= 0 ? (Color)AppUtility.MergedDictionaries["Colors"]["mediumGreen"] : (Color)AppUtility.MergedDictionaries["Colors"]["cabRed"]
                    };

                    // The sign test matches the colour test, so a TAmount of "250" shows "+"
                    // before the formatted amount, and an empty one shows "-".
                    temp.AmountToDisplay = !string.IsNullOrEmpty(transaction.TAmount) && AppUtility.TryCastToDouble(transaction.TAmount) >= 0 ? "+" + temp.TAmount : "-" + temp.TAmount;
                    tempMyOperationsCollection.Add(temp);
                    j++;
                }
                tempMyOperationsCollection.Heading = ConvertDateForWeekDayMonthDisplay(groupedTransactions[i].GroupDate);
                tempCollection.Add(tempMyOperationsCollection);
                tempMyOperationsCollection = new FixedDepositOperationsModel();
            }

        }
        // An empty result sets ListItemCollection to null rather than an empty collection.
        if (tempCollection.Count > 0)
        {
            _vm.ListItemCollection = new ObservableCollection<FixedDepositOperationsModel>(tempCollection);
        }
        else
            _vm.ListItemCollection = null;
    }
    public string ConvertDateForWeekDayMonthDisplay(DateTime datevalue)
    {
        // Headings are formatted in the device culture with the month first, while the grouping
        // parse above uses DraraRiaResx.Culture.
        return datevalue.ToString("MMM dd, yyyy", AppUtility.DEVICE_CULTURE);
    }
}
