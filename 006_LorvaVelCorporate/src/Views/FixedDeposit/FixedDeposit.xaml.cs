/*
 * Shows the user's fixed deposits as a grouped list and opens a matured or ongoing details page
 * for the one that is tapped. On the first Shell query delivery, ApplyQueryAttributes records the
 * parent page, chooses the back action and requests the deposit details. The response is filtered,
 * sorted, grouped by product id and bound to sfixedlist on the main thread. The page and its view
 * model share vm.IsLoadedFirstTime: loading runs only while it is false, and OnNavigatedTo sets
 * it. Tapping the new-deposit image fetches product types and passes the raw response to
 * FixedDepositNew.
 */
using System.Collections.ObjectModel;
using LorvaVel.Shared;
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.ViewModel.FixedDeposit;
using CommunityToolkit.Maui.Behaviors;

namespace LorvaVel.Corporate.Views.FixedDeposit;

public partial class FixedDeposit : ContentPage, IQueryAttributable
{    
    /// <summary>
    /// View model shared with the page: it holds the parent page, the load flag, the back action
    /// and ProductCollection.
    /// </summary>
    private FixedDepositViewModel vm;
    public FixedDeposit(FixedDepositViewModel _vm)
    {
        InitializeComponent();
        vm = _vm;
        vm.RemoveSafeAreaInset(this);
        vm.ContentPage = this;
        this.BindingContext = vm;
    }
    
    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        // Loading only happens while the flag is false, and OnNavigatedTo sets it to true, so
        // later deliveries only reset the status bar colour.
        if (!vm.IsLoadedFirstTime)
        {
            // The caller passes the parent page under key "1". A missing key or a value that is
            // not a ContentPage leaves vm.ParentPage unchanged.
            if (query is not null && query.ContainsKey("1") && query["1"] is ContentPage)
            {
                vm.ParentPage = query["1"] as ContentPage;
            }
            InitializeUIElement();
        }
        // Runs on every query delivery, including ones after the first load.
        RestoreOriginalStatusBarColor();
    }
    protected override void OnNavigatedTo(NavigatedToEventArgs args)
    {
        base.OnNavigatedTo(args);
        if (!vm.IsLoadedFirstTime)
        {
            // Once this is set, returning to the page does not send the retrieval request again.
            vm.IsLoadedFirstTime = true;
            AppUtility.DrarariaUtilityImpl.HideLoader();
        }
    }
    private void RestoreOriginalStatusBarColor()
    {
        try
        {
            // Any failure here is swallowed and the status bar keeps its current colour, whether
            // the dictionary or key is missing or the value is not a Color.
            statusBar.StatusBarColor = (Color)AppUtility.MergedDictionaries["Colors"]["lipstick"];
        }
        catch
        {

        }
    }
    public void InitializeUIElement()
    {
        // The back action is set only when a parent exists. Otherwise vm.NavigationAction keeps
        // whatever value it already had.
        if (vm.ParentPage != null)
        {
            ParentPage = vm.ParentPage;
        }
        if (ParentPage != null)
        {
            OnbackButton();
        }
        RetrieveFixedDepositDetails();
    }
    protected override void OnAppearing()
    {
        base.OnAppearing();
    }
    /// <summary>
    /// Parent Page object if have any...In general any one can call this screen
    /// </summary>
    /// <value>The parent page.</value>
    public ContentPage ParentPage { get; private set; }

    /// <summary>
    /// Sets the back navigation action.
    /// </summary>
    public void OnbackButton()
    {
        //Navigate HOME
        if (ParentPage is Home.Home)
        {
            // A Home parent sends the user home. Any other parent uses goBack.
            vm.NavigationAction = vm.GoToHome;
            return;
        }
        //Re - Navigate to parent page
        vm.NavigationAction = vm.goBack;
    }
    /// <summary>
    /// Retrieves the fixed deposit details.
    /// </summary>
    private async void RetrieveFixedDepositDetails()
    {
        // The loader stays visible until NativeMBRetrieveDepositDetailsResult hides it.
        AppUtility.DrarariaUtilityImpl?.ShowLoader(Shared.Resources.DraraRiaResx.loading_msg);
        ObservableCollection<Dictionary<string, string>> parameters = new ObservableCollection<Dictionary<string, string>>();

        Dictionary<string, string> bfRequestParam = new Dictionary<string, string>();
        // The request is one dictionary holding these two fields, sent exactly as written.
        bfRequestParam.Add("1017", "62");
        bfRequestParam.Add("1253", "OPEN_FIXED_DEPOSIT");
        parameters.Add(bfRequestParam);
        NativeMBRetrieveDepositDetailsResult(await AppUtility.WebServiceManager.NativeMBRetrieveDepositDetailsAsync(parameters));
    }
    /// <summary>
    /// Callback method for NativeMBRetrieveDepositDetailsResult.
    /// </summary>
    /// <param name="rList">Parsed response of NativeMBRetrieveDepositDetails.</param>
    public void NativeMBRetrieveDepositDetailsResult(IList<BFDictionary<string, string>> rList)
    {
        //Hide Loader
        AppUtility.DrarariaUtilityImpl?.HideLoader();
        // If any row has 1017 equal to "39", only the "No Fixed Deposit Exist" alert is shown. The
        // exception check and list building are skipped.
        if (rList.Any(x => "39".Equals(x["1017"])))
        {
            // The alert is posted to the main thread, and this method returns without waiting for
            // it.
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                await AppUtility.DrarariaUtilityImpl.ShowDrarariaAlert(AppUtility.GetResouceValueForChannel("drararia"), "No Fixed Deposit Exist", "Cancel", null, null, true, true, null);
                return;
            });
            return;
        }
        // Rows become list items only when Utility.CheckForException returns true. Otherwise
        // nothing else happens.
        if (Utility.CheckForException(rList, this))
        {
            // Keeps the whole response, not just the deposit rows.
            depositDetails = rList;
            List<ProductList> products = new List<ProductList>();
            // Only rows whose 1017 is "109" count as deposits.
            IList<BFDictionary<string, string>> items = rList.Where(x => x["1017"].Equals("109")).ToList();
            // The sort is by string, not by number. The ids "3", "20" and "100" come out as "3",
            // "20", "100".
            items = items.OrderByDescending(x => x["1789"]).ToList();
            if (items.Count > 0)
            {
                // GroupBy keeps the order of first appearance, so the sections follow the sort
                // above. Each group becomes one ProductList section.
                var dblist = items.GroupBy(u => u["1789"]).Select(grp => new { key = grp.Key, products = grp.ToList() }).ToList();
                for (int i = 0; i < dblist.Count; i++)
                {
                    ProductList layout = new ProductList();
                    foreach (var item in dblist[i].products)
                    {
                        DateTime startDate, maturityDate;
                        // If parsing fails, TryParseExact leaves DateTime.MinValue. The formatted
                        // date then shows that value instead of throwing.
                        DateTime.TryParseExact(item["1570"], "MM/dd/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out maturityDate);
                        DateTime.TryParseExact(item["1809"], "MM/dd/yyyy HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out startDate);
                        // Matured is true for any status other than ACTIVE, ignoring case, so
                        // "active" is ongoing and "Closed" is matured. availableBalance is
                        // formatted with N, so 1234.5 shows as "1,234.50" under a comma-grouping
                        // culture.
                        layout.Add(new StandardFD
                        {
                            Alias = item["1264"],
                            Currency = item["1043"],
                            Matured = !item["1105"].ToUpper().Equals("ACTIVE"),
                            MatureDate = maturityDate.ToString("MMM dd,yyyy"),
                            fdAmount = item["1539"],
                            depositProductId = item["1789"],
                            accountNumber = item["1031"],
                            availableBalance = string.Format("{0:N}", AppUtility.TryCastToDecimal(item["1097"])),
                            openDate = startDate.ToString("MMM dd,yyyy"),
                            interestAmount = item["1539"],
                            intrestRate = item["1798"],
                            repaymentAccount = item["1810"],
                            maturityAmount = AppUtility.FormatAmountForDisplay(item["1816"]),
                            rollOverOption = item["1817"],
                            taxAmount = item["1819"],
                            interestAfterTax = item["1820"],
                            totalInterest = item["1821"],
                        });
                        StandardFD vmitem = new StandardFD();
                        vm.ProductCollection.Add(vmitem);
                        // The header is overwritten for each row, so each section shows the 1149
                        // value of the last row in its group.
                        layout.Header = item["1149"];
                    }
                    products.Add(layout);
                }
                // This only runs when some deposit rows exist. An empty result leaves the previous
                // ItemsSource in place.
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    sfixedlist.ItemsSource = products;
                    this.BindingContext = vm;
                    return;
                });
            }
            return;
        }
    }
    private void New_Tapped(object sender, EventArgs e)
    {

        // Handling continues only when EventDebouncer.ShouldBounce returns true for this image's
        // Id.
        if (!EventDebouncer.ShouldBounce(((Image)sender).Id.ToString()))
        {
            return;
        }
        GetAllFixedDepositProductType();
    }
    /// <summary>
    /// Gets the all fixed deposit product type.
    /// </summary>
    private async void GetAllFixedDepositProductType()
    {
        // The loader stays visible until NativeMBGetAllFixedDepositProductTypeResult hides it.
        AppUtility.DrarariaUtilityImpl?.ShowLoader(Shared.Resources.DraraRiaResx.loading_msg);
        ObservableCollection<Dictionary<string, string>> parameters = new ObservableCollection<Dictionary<string, string>>();

        Dictionary<string, string> bfRequestParam = new Dictionary<string, string>();
        bfRequestParam.Add("1017", "62");
        bfRequestParam.Add("1253", "INTER_ACCOUNT_TRANSFER");
        parameters.Add(bfRequestParam);
        NativeMBGetAllFixedDepositProductTypeResult(await AppUtility.WebServiceManager.NativeMBGetAllFixedDepositProductTypeAsync(parameters));
    }
    /// <summary>
    /// Callback method for NativeMBGetAllFixedDepositProductTypeResult
    /// </summary>
    /// <param name="rList">Parsed response of NativeMBGetAllFixedDepositProductType.</param>
    public void NativeMBGetAllFixedDepositProductTypeResult(IList<BFDictionary<string,string>> rList)
    {

        var parsedResponse = rList;

        //Hide Loader
        AppUtility.DrarariaUtilityImpl?.HideLoader();

        if (Utility.CheckForException(parsedResponse, this))
        {
            //Show Window
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                // FixedDepositNew receives the unparsed response under key "2". The navigation is
                // not awaited.
                Dictionary<string, object> pageParameter = new Dictionary<string, object>() { { "2", parsedResponse } };
                AppUtility.DrarariaUtilityImpl.NavigateToAsync("FixedDepositNew", pageParameter);
            });
        }
    }
    private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
    }
    private void sfixedlist_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        // Same debounce rule as New_Tapped, keyed by the collection view's Id.
        if (!EventDebouncer.ShouldBounce(((CollectionView)sender).Id.ToString()))
        {
            return;
        }
        // Only the first selected item is used. A null selection or a non-StandardFD item does
        // nothing.
        StandardFD fd = e.CurrentSelection.FirstOrDefault() as StandardFD;
        if (fd != null)
        {
            if (fd.Matured)
            {
                // Clearing the selection lets the same matured deposit be tapped again. The
                // resulting SelectionChanged event has an empty selection and falls through at the
                // null check.
                sfixedlist.SelectedItem = null;
                var temp = new BFDictionary<string, string>();
                temp["Amount"] = fd.availableBalance;
                // The withholding tax field is filled from taxAmount and the total from totalInterest.
                temp["WithHTax"] = fd.taxAmount + " " + fd.Currency;
                temp["TotalATax"] = fd.totalInterest + " " + fd.Currency;
                temp["DepositFrom"] = AppUtility.FormatAccountNumberForDisplay(fd.accountNumber);
                temp["DepositTerm"] = fd.Term;
                // A rate of "4.5" becomes "4.5 % p.a".
                temp["IntRate"] = fd.intrestRate + " % p.a";
                temp["MaturityOpt"] = fd.rollOverOption;
                temp["IntAfterTax"] = fd.interestAfterTax + " " + fd.Currency;
                // maturityAmount was already formatted with FormatAmountForDisplay when the row
                // was built, and only the currency is added here.
                temp["MatureAmount"] = fd.maturityAmount + " " + fd.Currency;
                temp["MatureDate"] = fd.MatureDate;
                temp["DepositDate"] = fd.openDate;
                temp["CustomerName"] = fd.Alias;
                // Both detail pages read the deposit fields from key "122".
                Dictionary<string, object> pageParameter = new Dictionary<string, object>() { { "122", temp } };
                AppUtility.DrarariaUtilityImpl?.NavigateToAsync("FDMatured", pageParameter);
            }
            else
            {
                var temp = new BFDictionary<string, string>();
                // Here the balance carries the currency, for example "1,234.50 USD".
                temp["Amount"] = fd.availableBalance + " " + fd.Currency;
                temp["WithHTax"] = fd.taxAmount + " " + fd.Currency;
                temp["TotalATax"] = fd.totalInterest + " " + fd.Currency;
                temp["DepositFrom"] = AppUtility.FormatAccountNumberForDisplay(fd.accountNumber);
                temp["DepositTerm"] = fd.Term;
                temp["IntRate"] = fd.intrestRate + " % p.a";
                temp["MaturityOpt"] = fd.rollOverOption;
                temp["IntAfterTax"] = fd.interestAfterTax + " " + fd.Currency;
                temp["MatureAmount"] = fd.maturityAmount + " " + fd.Currency;
                temp["MatureDate"] = fd.MatureDate;
                temp["DepositDate"] = fd.openDate;
                temp["CustomerName"] = fd.Alias;
                // FDOnGoing reads these too (each by indexer).
                temp["AccountType"] = fd.Alias;
                temp["AccountName"] = fd.Alias;
                // These copy the finished strings, currency suffix included.
                temp["CurrentBalance"] = temp["Amount"];
                temp["StartDate"] = fd.openDate;
                temp["InterestAmount"] = fd.interestAmount + " " + fd.Currency;
                temp["InterestAtMaturity"] = temp["TotalATax"];
                // These keys are present but set to empty strings.
                temp["ContraPartyName"] = string.Empty;
                temp["TransactionId"] = string.Empty;
                // The deposit's operations, as AccountSummary hands them.
                Dictionary<string, object> pageParameter = new Dictionary<string, object>() { { "122", temp }, { "203", DepositTransactions(fd.accountNumber) } };
                // If DrarariaUtilityImpl is null, no navigation happens. The call is not awaited.
                AppUtility.DrarariaUtilityImpl?.NavigateToAsync("FDOnGoing", pageParameter);
            }
        }
    }
}
