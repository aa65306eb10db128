/*
 * Shows a fixed deposit's header values and its transactions grouped by day, using data handed
 * over as Shell query parameters. On the first delivery, ApplyQueryAttributes copies the
 * transaction collection and the detail dictionary. It then calls InitializeUIElement, which fills
 * the view model's header fields, installs the list templates and calls PopulateData to build one
 * headed group per date. OnNavigatedTo then sets the view model's loaded flag, so later deliveries
 * skip the rebuild and only reset the status bar colour.
 */
using static LorvaVel.Shared.AppUtility;
using LorvaVel.Shared;
using LorvaVel.Shared.Resources;
using LorvaVel.Corporate.ViewModel.FixedDeposit;
using LorvaVel.Corporate.ViewModel;
using CommunityToolkit.Maui.Behaviors;
using Microsoft.Maui.Graphics;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;

namespace LorvaVel.Corporate.Views.FixedDeposit;

public partial class FixedDepositOperations : ContentPage, IQueryAttributable
{
    #region Controls
    FixedDepositOperationsViewModel vm;
    #endregion

    #region Variables
    /// <summary>
    /// Holds the deposit details read in InitializeUIElement; it is replaced by the query value
    /// under "22" when that is present, and otherwise stays an empty dictionary.
    /// </summary>
    BFDictionary<string, string> fdDetails = new();
    /// <summary>
    /// Collects one headed group per transaction date; PopulateData adds to it and then copies it
    /// into the view model's collection.
    /// </summary>
    List<FixedDepositOperationsModel> transactionItemList = new();
    #endregion

    #region Constructor
    /// <summary>
    /// Name             : FixedDepositOperations
    /// Description      : Page for displaying the deposit details
    /// Arguments        : FixedDepositOperationsViewModel
    /// Return value     : void
    /// </summary>
    public FixedDepositOperations(FixedDepositOperationsViewModel _vm)
    {
        InitializeComponent();
        vm = _vm;
        vm.RemoveSafeAreaInset(this);
        vm.ContentPage = this;
        BindingContext = vm;
    }
    #endregion

    #region Page Life Cycle Events
    /// <summary>
    /// Name             : ApplyQueryAttributes
    /// Description      : To bind all the data after initialization
    /// Arguments        : IDictionary<string,object>
    /// Return value     : void
    /// </summary>
    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        // This guard limits data binding to deliveries that arrive before OnNavigatedTo has set
        // IsLoadedFirstTime.
        if (!vm.IsLoadedFirstTime)
        {
            if (query != null)
            {
                // Each value is taken only when its key exists and it has the expected type;
                // otherwise the previous value is kept.
                if (query.ContainsKey("19") && query["19"] is ObservableCollection<LorvaVel.Corporate.ViewModel.FixedDeposit.fdModel>
                    )
                {
                    vm.DepositTransactionsList = (query["19"] as ObservableCollection<LorvaVel.Corporate.ViewModel.FixedDeposit.fdModel>)!;

                }
                if (query.ContainsKey("22") && query["22"] is BFDictionary<string, string>)
                {
                    fdDetails = (query["22"] as BFDictionary<string, string>)!;
                }
            }
            InitializeUIElement();
        }
        // Runs on every delivery, including those after the first load.
        RestoreOriginalStatusBarColor();
    }

    protected override void OnNavigatedTo(NavigatedToEventArgs args)
    {
        base.OnNavigatedTo(args);
        // The loader is hidden only on the first navigation, so returning to the page does not
        // hide it again.
        if (!vm.IsLoadedFirstTime)
        {
            vm.IsLoadedFirstTime = true;
            BankflexUtilityImpl.HideLoader();
        }
    }
    #endregion

    #region Private Methods
    void RestoreOriginalStatusBarColor()
    {
        try
        {
            // Any failure is swallowed and leaves the status bar as it was, for example a missing
            // resource key or a value that is not a Color.
            this.statusBar.StatusBarColor = (Color)AppUtility.MergedDictionaries["Colors"]["lipstick"];
        }
        catch
        {
        }

    }
    /// <summary>
    /// Name             : InitializeUIElement
    /// Description      : To set up the default data of deposit details
    /// Arguments        : None
    /// Return value     : void
    /// </summary>
    public void InitializeUIElement()
    {
        vm.AccountName = fdDetails["1297"];
        vm.DepositFrom = fdDetails["1418"];
        vm.CurrentBalance = fdDetails["1403"];
        depositTransactionsList.ItemTemplate = new DataTemplate(new ob().LoadDataTemplate);
        // Each date group gets its header from CreateDayHeading.
        depositTransactionsList.GroupHeaderTemplate = new DataTemplate(CreateDayHeading);
        PopulateData();
    }
    /// <summary>
    /// Name             : PopulateData
    /// Description      : To itertae through the model for deposit details
    /// Arguments        : void
    /// Return value     : void
    /// </summary>
    private void PopulateData()
    {
        vm.ListItemCollection.Clear();
        if (vm.DepositTransactionsList != null)
        {
            FixedDepositOperationsModel model = new();
            // Each Date is parsed with the exact pattern dd MMM yyyy in the resource culture, so
            // text in any other shape throws. Groups come out in the order their date first
            // appears.
            var groupedStatements = vm.DepositTransactionsList
                                    .GroupBy(u => DateTime.ParseExact(u.Date, "dd MMM yyyy", BankFlexResx.Culture, DateTimeStyles.None))
                                    .Select(grp => new { GroupDate = grp.Key, transactions = grp.ToList() })
                                    .ToList();
            for (int i = 0; i < groupedStatements.Count; i++)
            {
                int j = 0;
                foreach (var item in groupedStatements[i].transactions)
                {
                    // The id label is prefixed to TransactionID, and the amount is formatted for
                    // its currency. AmountColor is green when the raw amount is non-empty and
                    // converts to zero or more; otherwise it uses the list-grid colour, so an
                    // empty amount and a negative one look alike.
                    model.Add(new LorvaVel.Corporate.ViewModel.FixedDeposit.fdModel()
                    {
                        ContraPartyNameA = item.ContraPartyNameA,
                        TransactionID = BankFlexResx.label_id_colon + item.TransactionID,
                        TAmount = AppUtility.ConvertAmountToCurrencySpecific(item.TAmount, item.Currency, false, true, false),
                        AmountColor = !string.IsNullOrEmpty(item.TAmount) && AppUtility.TryCastToDouble(item.TAmount) >= 0 ? (Color)AppUtility.MergedDictionaries["Colors"]["mediumGreen"] : (Color)AppUtility.MergedDictionaries["Colors"]["listgrid"]
                    });
                    j++;
                }
                // The heading reuses the parsed key, so text in dd MMM yyyy form is shown as MMM
                // dd, yyyy.
                model.Heading = ConvertDateForWeekDayMonthDisplay(groupedStatements[i].GroupDate);
                transactionItemList.Add(model);
                // Starting a fresh model for each date keeps groups from sharing entries.
                model = new();
            }
        }
        // When no group was built, the collection is set to null and the empty state shows the
        // no-transactions message instead of a list.
        if (transactionItemList.Count > 0)
        {
            vm.ListItemCollection = new ObservableCollection<FixedDepositOperationsModel>(transactionItemList);
            vm.IsDepositTransactionResultEmpty = false;
            vm.ErrorMessage = string.Empty;
        }
        else
        {
            vm.ListItemCollection = null!;
            vm.IsDepositTransactionResultEmpty = true;
            vm.ErrorMessage = BankFlexResx.label_no_transactions;

        }
    }
    /// <summary>
    /// Name             : ConvertDateForWeekDayMonthDisplay
    /// Description      : Method to return formatted date
    /// Arguments        : DateTime datevalue
    /// Return value     : string
    /// </summary>
    public string ConvertDateForWeekDayMonthDisplay(DateTime datevalue)
    {
        // Month names follow the device culture, while PopulateData parses dates in the resource
        // culture.
        return datevalue.ToString("MMM dd, yyyy", AppUtility.DEVICE_CULTURE);
    }
    #endregion
}
