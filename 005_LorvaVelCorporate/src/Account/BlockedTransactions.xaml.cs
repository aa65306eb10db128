/*
 * Shows a page listing blocked transactions for one account, grouped by date. Navigation query
 * data supplies a parsed response list and an account map, but they are read only while the view
 * model's first-load flag is still false. InitializeUIElement fills the account header fields on
 * the shared view model and then calls PopulateData. PopulateData filters the rows, groups them by
 * date and replaces the view model's list collection. Tapping a row captures the screen and
 * navigates to a details route with the selected transaction.
 */
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.Models;
//using LorvaVel.Corporate.Resources.Strings; // namespace not in this program
using LorvaVel.Corporate.ViewModel;
using LorvaVel.Corporate.ViewModel.Account;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared;
using CommunityToolkit.Maui.Behaviors;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using System.Collections.ObjectModel;
using System.Globalization;

namespace LorvaVel.Corporate.Account;

public partial class BlockedTransactions : ContentPage, IQueryAttributable
{
    /// <summary>
    /// Accumulates date groups across PopulateData calls; it is never cleared here, unlike
    /// vm.ListItemCollection.
    /// </summary>
    private List<BlockedAccountsTransactionModel> transactionItemList = new();
    BlockedTransactionsViewModel vm;
    private IList<BFDictionary<string, string>> ParsedResponse;
    BFDictionary<string, string> paymentMap;

    public BlockedTransactions(BlockedTransactionsViewModel _vm)
    {
        InitializeComponent();
        vm = _vm;
        // The view model is injected, and the page registers itself on it as ContentPage before
        // becoming the binding context.
        vm.RemoveSafeAreaInset(this);
        vm.ContentPage = this;
        BindingContext = vm;
    }

    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        // Once OnNavigatedTo has set IsLoadedFirstTime, later query deliveries skip parsing and
        // list rebuilding, but the status bar color is still reset.
        if (!vm.IsLoadedFirstTime)
        {

            if (query != null)
            {
                // Each value is taken only when its runtime type matches, so a wrong type leaves
                // the field unchanged.
                if (query.ContainsKey("2") && query["2"] is IList<BFDictionary<string, string>>)
                {
                    ParsedResponse = query["2"] as IList<BFDictionary<string, string>>;
                }
                if (query.ContainsKey("153") && query["153"] is BFDictionary<string, string>)
                {
                    paymentMap = query["153"] as BFDictionary<string, string>;
                }

            }
            InitializeUIElement();
        }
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
        // Any failure, such as a missing dictionary key or a failed cast to Color, is swallowed
        // and the status bar keeps its current color.
        try
        {
            statusBar.StatusBarColor = (Color)AppUtility.MergedDictionaries["Colors"]["lipstick"];
        }
        catch
        {
            //Nothing to Do
        }
    }

    public void InitializeUIElement()
    {
        if (paymentMap != null)
        {
            // A missing key yields an empty string rather than an exception.
            vm.ProductName = paymentMap.ContainsKey("1297") ? paymentMap["1297"] : string.Empty;
            vm.AccountNumberText = paymentMap.ContainsKey("1031") ? paymentMap["1031"] : string.Empty;
            vm.BlockedBalance = paymentMap.ContainsKey("2451") && paymentMap.ContainsKey("1043") ? AppUtility.ConvertAmountToCurrencySpecific(paymentMap["2451"], paymentMap["1043"]) : string.Empty;
            // A negative balance is shown in reddishPink and anything else in bluelabel; the empty
            // check runs before the conversion.
            vm.AmountColor = paymentMap.ContainsKey("2451") && !string.IsNullOrEmpty(paymentMap["2451"]) && AppUtility.TryCastToDouble(paymentMap["2451"]) < 0 ? (Color)AppUtility.MergedDictionaries["Colors"]["reddishPink"] : (Color)AppUtility.MergedDictionaries["Colors"]["bluelabel"];
        }
        PopulateData();
    }

    private void PopulateData()
    {
        // The collection is cleared first, so if no groups are built the list stays empty instead
        // of keeping old rows.
        vm.ListItemCollection.Clear();
        var currencyBlack = (Style)AppUtility.MergedDictionaries["Styles"]["Currency_Black"];
        var currencyRed = (Style)AppUtility.MergedDictionaries["Styles"]["Currency_Red"];
        var currencyGreen = (Style)AppUtility.MergedDictionaries["Styles"]["Currency_Green"];
        var moneyBlack = (Style)AppUtility.MergedDictionaries["Styles"]["Money_Black"];
        var moneyRed = (Style)AppUtility.MergedDictionaries["Styles"]["Money_Red"];
        var moneyGreen = (Style)AppUtility.MergedDictionaries["Styles"]["Money_Green"];
        ObservableCollection<BlockedTransactionModel> transactionItems = new();
        // Only rows whose "1017" value equals "179" are kept.
        var transactionList = ParsedResponse.Where(x => x["1017"].Equals("179")).ToList();
        var myTransaction = new BlockedAccountsTransactionModel();

        // ParseExact with the invariant culture expects a two-digit day, an English month
        // abbreviation and a four-digit year, and throws FormatException on any other shape.
        // GroupBy keeps groups in the order their dates first appear and keeps row order inside
        // each group.
        var groupedBydate = transactionList.GroupBy(u => DateTime.ParseExact(u["1070"], "dd MMM yyyy", System.Globalization.DateTimeFormatInfo.InvariantInfo, System.Globalization.DateTimeStyles.None)).Select(grp => new { GroupDate = grp.Key, transactions = grp.ToList() }).ToList();
        for (int i = 0; i < groupedBydate.Count; i++)
        {
            int j = 0;
            foreach (var transactions in groupedBydate[i].transactions)
            {

                var transaction = new BlockedTransactionModel
                {
                    AccountName = transactions["1297"],
                    AccountNumber = transactions["1031"],
                    Amount = transactions["1036"],
                    AmountForDisplay = AppUtility.ConvertAmountToCurrencySpecific(transactions["1036"], transactions["1043"]),
                    ContraPartyName = transactions["1622"],
                    Currency = transactions["1043"],
                    CurrencyStyle = AppUtility.TryCastToDouble(transactions["1036"]) < 0 ? currencyRed : currencyGreen,
                    MoneyStyle = AppUtility.TryCastToDouble(transactions["1036"]) < 0 ? moneyRed : moneyGreen,
                    TransactionDate = transactions["1070"],
                    TransactionId = transactions["1061"],
                    Remarks = transactions["1067"],
                };
                myTransaction.Add(transaction);
                j++;
            }
            myTransaction.Heading = ConvertDateForWeekDayMonthDisplay(groupedBydate[i].GroupDate);
            transactionItemList.Add(myTransaction);
            // A fresh group object is created for the next date so that groups never share rows.
            myTransaction = new();
        }

        if (transactionItemList.Count > 0)
        {
            vm.ListItemCollection = new ObservableCollection<BlockedAccountsTransactionModel>(transactionItemList);
        }
    }

    protected override bool OnBackButtonPressed()
    {

        // Returning false lets the platform carry out the default back navigation.
        return false;
    }
    protected override void OnAppearing()
    {
        base.OnAppearing();
        // The blur overlay is hidden whenever the page appears.
        blurbackground.IsVisible = false;
    }

    protected override void OnDisappearing()
    {
        base.OnDisappearing();
    }
    private void transactionDetails_Tapped(object sender, EventArgs e)
    {
        // Repeated taps on the same layout are dropped, using the element's Id as the debounce
        // key.
        if (!EventDebouncer.ShouldBounce(((StackLayout)sender).Id.ToString())) { return; }
        if (sender is StackLayout tappedFrame)
        {
            var selectedItem = tappedFrame.BindingContext as BlockedTransactionModel;
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                AppUtility.DrarariaUtilityImpl?.HideLoader();
                // The screenshot is passed to the details page under key "78", with "77" holding
                // the overlay color.
                var image = await AppUtility.AppImpl?.CaptureScreenAsync();
                Dictionary<string, object> obj = new Dictionary<string, object>
                {
                    { "138", selectedItem },
                    { "77", (Color)AppUtility.MergedDictionaries["Colors"]["black-with-opacity"] },
                    { "78", image},
                    { "79", true}
                };
                AppUtility.DrarariaUtilityImpl?.NavigateToAsync("BlockedTransactionDetails", obj);
            });
        }
    }

    private async void blurbackground_Tapped(object sender, EventArgs e)
    {
        vm.notfromaccsum = true;
        blurbackground.IsVisible = false;
    }

    public string ConvertDateForWeekDayMonthDisplay(DateTime datevalue)
    {
        // The output is an abbreviated month, a two-digit day and a four-digit year in the device
        // culture, with no weekday.
        return datevalue.ToString("MMM dd, yyyy", AppUtility.DEVICE_CULTURE);
    }
}
