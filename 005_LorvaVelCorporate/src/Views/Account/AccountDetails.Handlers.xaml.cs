/*
 * Handles the account details page's UI events and service responses. It toggles an options menu
 * over a blurred backdrop, switches the transaction list between all, incoming and outgoing
 * entries, and loads more transactions as rows scroll into view. It also sends set-main-account,
 * visibility and statement-download requests. Each of these three requests shows a loader, builds
 * one dictionary of numbered keys, awaits a WebServiceManager call and hands the result to a
 * matching completion method, which hides the loader and checks the result with
 * Utility.CheckForException. The handlers share the view model vm, comingFrom, pageId, the
 * selected transaction and the download file fields.
 */
using System.Collections.ObjectModel;
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.ViewModel.Account;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared;
using LorvaVel.Shared.Controls;
using LorvaVel.Shared.CustomEventArgs;
using LorvaVel.Shared.Data;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;

namespace LorvaVel.Corporate.Views.Account;

public partial class AccountDetails : ContentPage, IQueryAttributable
{
    /// <summary>
    /// Every appearance hides the backdrop and ends with _isInitialised false. When the top page's
    /// ToString contains the modal popup's type name, the loader that popup left showing is hidden
    /// as well.
    /// </summary>
    protected override void OnAppearing()
    {
        base.OnAppearing();
        if (Navigation.NavigationStack.Count > 0 &&
            Navigation.NavigationStack[^1].ToString().Contains("LorvaVel.Corporate.Views.UserControls.DraraRiaModalPopup"))
        {
            _isInitialised = true;
            AppUtility.DrarariaUtilityImpl?.HideLoader();
        }
        if (!_isInitialised)
        {
            _isInitialised = true;
        }
        blurbackground.IsVisible = false;
        _isInitialised = false;
    }

    /// <summary>
    /// Detaches Menuoption_Clicked from the menu's OnDelegateSetMainAccount event, so the hidden
    /// page no longer reacts to that menu event.
    /// </summary>
    protected override void OnDisappearing()
    {
        base.OnDisappearing();
        Menuoption.OnDelegateSetMainAccount -= Menuoption_Clicked;
    }

    /// <summary>
    /// When the page was opened from "FD", a back press marks the account detail data for refresh
    /// and calls the account service. It waits synchronously on the database task first. Returning
    /// false lets the normal back navigation go ahead.
    /// </summary>
    protected override bool OnBackButtonPressed()
    {
        if(comingFrom == "FD")
        {
            var d = AppUtility.GetDatabaseAsync().Result;
            d.CheckAndCreateOrUpdateAppProperty("ACCOUNT_DETAIL_REFRESH_DATA", "1");
            AppUtility.ServiceImpl?.AccountCallAccountService();
        }
       
        return false;

    }

    /// <summary>
    /// Goes on only when EventDebouncer.ShouldBounce returns true for the tapped label's Id. The
    /// menu's option flags are copied from vm before it is toggled, so the options shown match the
    /// account's current state. The backdrop's visibility always follows the menu's.
    /// </summary>
    private async void Menuoption_Clicked(object sender, EventArgs e)
    {
        if (!EventDebouncer.ShouldBounce(((Label)sender).Id.ToString()))
        {
            return;
        }
        await Menuoption.ScaleTo(1, 5, Easing.CubicInOut);
        Menuoption.IsMainAccountVisible = vm.IsMainAccountVisible;
        Menuoption.IshiddenAccount = vm.IsHiddenAccount;
        Menuoption.IsHideOptionVisible = vm.IsHiddenAccountVisible;
        Menuoption.IsMuteNotificationOptionVisible = vm.IsMuteNotificationOptionVisible;
        Menuoption.IsAcctStatementVisible = vm.IsAcctStatementOptionVisible;
        Menuoption.IsAccountQR = vm.IsAcctQrOptionVisible;
        Menuoption.IsVisible = !Menuoption.IsVisible;
        blurbackground.IsVisible = Menuoption.IsVisible;
    }

    /// <summary>
    /// The backdrop is shown only while the menu is, so toggling here closes both. It also sets
    /// vm.notfromaccsum.
    /// </summary>
    private async void blurbackground_Tapped(object sender, EventArgs e)
    {
        await Menuoption.ScaleTo(1, 5, Easing.CubicInOut);
        vm.notfromaccsum = true;
        Menuoption.IsVisible = !Menuoption.IsVisible;
        blurbackground.IsVisible = Menuoption.IsVisible;
    }

    /// <summary>
    /// The Khmer ("km") device culture gets a day-first pattern such as "05 Mar 2024", and every
    /// other culture gets a month-first pattern such as "Mar 05, 2024". In both cases the month
    /// name comes from the device culture.
    /// </summary>
    public string ConvertDateForWeekDayMonthDisplay(DateTime datevalue)
    {
        string dateFormat = string.Empty;
        if (AppUtility.DEVICE_CULTURE.Equals(System.Globalization.CultureInfo.CreateSpecificCulture("km")))
        {
            dateFormat = "dd MMM yyyy";
        }
        else
        {
            dateFormat = "MMM dd, yyyy";
        }
        return datevalue.ToString(dateFormat, AppUtility.DEVICE_CULTURE);
    }

    /// <summary>
    /// Binds the AllList instance itself rather than a copy. Swapping the three
    /// Switchable_Tab_Style application resources marks this tab Active_Tab and the other two
    /// Inactive_Tab.
    /// </summary>
    private void btnAll_Clicked(object sender, EventArgs e)
    {
        if (!EventDebouncer.ShouldBounce(((Button)sender).Id.ToString()))
        {
            return;
        }
        vm.ListItemCollection = vm.AllList;
        vm.IsbtnBalIn = false;
        vm.IsbtnBalOut = false;
        vm.IsbtnAll = true;
        Application.Current.Resources["Switchable_Tab_Style_all"] = Application.Current.Resources["Active_Tab"];
        Application.Current.Resources["Switchable_Tab_Style_bal_in"] = Application.Current.Resources["Inactive_Tab"];
        Application.Current.Resources["Switchable_Tab_Style_bal_out"] = Application.Current.Resources["Inactive_Tab"];
    }
    /// <summary>
    /// Shows only incoming entries by wrapping InList in a new collection. The flags and tab
    /// resources mark the "in" tab as the only active one.
    /// </summary>
    private void btnBalIn_Clicked(object sender, EventArgs e)
    {
        if (!EventDebouncer.ShouldBounce(((Button)sender).Id.ToString()))
        {
            return;
        }
        vm.ListItemCollection = new(vm.InList);
        vm.IsbtnBalIn = true;
        vm.IsbtnBalOut = false;
        vm.IsbtnAll = false;
        Application.Current.Resources["Switchable_Tab_Style_all"] = Application.Current.Resources["Inactive_Tab"];
        Application.Current.Resources["Switchable_Tab_Style_bal_in"] = Application.Current.Resources["Active_Tab"];
        Application.Current.Resources["Switchable_Tab_Style_bal_out"] = Application.Current.Resources["Inactive_Tab"];
    }
    /// <summary>
    /// Same as the incoming tab but for OutList, with the "out" tab styled active.
    /// </summary>
    private void btnBalOut_Clicked(object sender, EventArgs e)
    {
        if (!EventDebouncer.ShouldBounce(((Button)sender).Id.ToString()))
        {
            return;
        }
        vm.ListItemCollection = new(vm.OutList);
        vm.IsbtnBalIn = false;
        vm.IsbtnBalOut = true;
        vm.IsbtnAll = false;
        Application.Current.Resources["Switchable_Tab_Style_all"] = Application.Current.Resources["Inactive_Tab"];
        Application.Current.Resources["Switchable_Tab_Style_bal_in"] = Application.Current.Resources["Inactive_Tab"];
        Application.Current.Resources["Switchable_Tab_Style_bal_out"] = Application.Current.Resources["Active_Tab"];
    }

    /// <summary>
    /// Reads the list's SelectedItem and then clears it, so tapping the same row again selects it
    /// anew. Rows with IS_BLOCKED set are ignored. Otherwise the row is stored in the selectedItem
    /// field and its details are requested with RetriveAccountTransactionDetailsCustomized.
    /// </summary>
    void transactionDetails_Tapped(System.Object sender, System.EventArgs e)
    {
        if (!EventDebouncer.ShouldBounce(((ViewCell)sender).Id.ToString()))
        {
            return;
        }
        if (sender is ViewCell)
        {
            Menuoption.IsVisible = false;
            transactionModel selectedItem = null;
            if(TransactionList.SelectedItem != null)
            {
                selectedItem = (transactionModel)TransactionList.SelectedItem;
                TransactionList.SelectedItem = null;
                if(!selectedItem.IS_BLOCKED)
                {
                    this.selectedItem = selectedItem;
                    RetriveAccountTransactionDetailsCustomized();
                }
            }
        }
    }

    /// <summary>
    /// Captures the current screen on the main thread and opens TransactionDetails. The parameters
    /// passed are the transaction, a black-with-opacity colour, the captured bitmap and a true
    /// flag, under numbered keys.
    /// </summary>
    public void GetAccountDetails(transactionModel newvm)
    {
        MainThread.BeginInvokeOnMainThread(new Action(async () =>
        {
            var bitmap = await AppUtility.AppImpl?.CaptureScreenAsync(true); 
            Dictionary<string, object> navigationParamenter = new Dictionary<string, object>
            {
                { "138", newvm },
                { "77", (Color)AppUtility.MergedDictionaries["Colors"]["black-with-opacity"]},
                { "78", bitmap },
                { "79", true }

            };
            AppUtility.DrarariaUtilityImpl?.NavigateToAsync("TransactionDetails", navigationParamenter);
        }));
    }

    /// <summary>
    /// Sends a single request entry with the account number, the currency and two "Y" flags. The
    /// response goes straight to NativeMBSetAccountAsMainCompletedEventArgs.
    /// </summary>
    public async void SetUpMainAccount()
    {
        AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);
        ObservableCollection<Dictionary<string, string>> RequestData = new ObservableCollection<Dictionary<string, string>>();
        Dictionary<string, string> RequestData0 = new Dictionary<string, string>();
        RequestData0.Add("1017", "62");
        RequestData0.Add("1031", vm.AccountNumber);
        RequestData0.Add("1043", vm.AccountCurrency);
        RequestData0.Add("1750", "Y");
        RequestData0.Add("1324", "Y");
        RequestData.Add(RequestData0);
        var rsList = await AppUtility.WebServiceManager.NativeMBSetAccountAsMainAsync(RequestData);
        NativeMBSetAccountAsMainCompletedEventArgs(rsList);
    }

    /// <summary>
    /// <b><i>Method</i></b> to handle the set-as-main-account response and refresh the account data.
    /// </summary>
    public void NativeMBSetAccountAsMainCompletedEventArgs(IList<BFDictionary<string, string>> rsList)
    {
        IList<BFDictionary<string, string>> results = rsList;
        AppUtility.DrarariaUtilityImpl?.HideLoader();
        // Acts only when the exception check passes and some result row holds "101" under key
        // "1017". It then flags vm as refreshed, marks ACCOUNT_DETAIL_REFRESH_DATA and calls the
        // account service on the main thread.
        if (Utility.CheckForException(results, this))
        {
            if (results.Any(x => "101".Equals(x["1017"])))
            {
                vm.refreshedSetAsMainAccountClicked = true;
                AppUtility.DrarariaUtilityImpl?.HideLoader();
                MainThread.BeginInvokeOnMainThread(new Action(() =>
                {
                    var d = AppUtility.GetDatabaseAsync().Result;
                    d.CheckAndCreateOrUpdateAppProperty("ACCOUNT_DETAIL_REFRESH_DATA", "1");
                    AppUtility.ServiceImpl?.AccountCallAccountService();
                }));
            }
        }
    }

    /// <summary>
    /// Sends the account's current IsHiddenAccount value as "Y" or "N" under key "1753". The
    /// response is handed to NativeMBSetAccountVisibilityCompleted.
    /// </summary>
    private async void setUpVisibility()
    {
        AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);
        ObservableCollection<Dictionary<string, string>> dicList = new ObservableCollection<Dictionary<string, string>>();
        Dictionary<string, string> dic = new Dictionary<string, string>();
        dic.Add("1017", "62");
        dic.Add("1031", vm.AccountNumber); 
        dic.Add("1043", vm.AccountCurrency);
        dic.Add("1753", vm.IsHiddenAccount ? "Y" : "N");

        dicList.Add(dic);
        var rsList = await AppUtility.WebServiceManager.NativeMBSetAccountVisibilityAsync(dicList);
        NativeMBSetAccountVisibilityCompleted(rsList);
    }

    /// <summary>
    /// Unlike the set-main-account response, the database writes and the refresh here run whether
    /// or not the exception check passes. Only vm.refreshedHiddenAccountClicked depends on finding
    /// an "ACTOR_INTERNET_BANKING_PROFILE" row. APP_HOME_PAGE is also set to "app_page_6".
    /// </summary>
    public void NativeMBSetAccountVisibilityCompleted(IList<BFDictionary<string, string>> rsList)
    {
        IList<BFDictionary<string, string>> results = rsList;
        AppUtility.DrarariaUtilityImpl?.HideLoader();
        if (Utility.CheckForException(results, this))
        {
            if (results.Any(x => "ACTOR_INTERNET_BANKING_PROFILE".Equals(x["1017"])))
            {
                vm.refreshedHiddenAccountClicked = true;
            }
        }
        var d = AppUtility.GetDatabaseAsync().Result;
        d.CheckAndCreateOrUpdateAppProperty("APP_HOME_PAGE", "app_page_6");
        MainThread.BeginInvokeOnMainThread(new Action(async () =>
        {
            // The summary below is built from the cached balances: they are fetched again, without the account hidden or shown.
            await AppUtility.GetAccountBalance();
            // Both branches mark the data for refresh and call the account service; only the
            // non-"FD" path hides the loader first. The early return keeps the refresh from
            // running twice.
            if (comingFrom != null && comingFrom.Equals("FD"))
            {
                d.CheckAndCreateOrUpdateAppProperty("ACCOUNT_DETAIL_REFRESH_DATA", "1");
                AppUtility.ServiceImpl?.AccountCallAccountService();
                return;
            }
            AppUtility.DrarariaUtilityImpl?.HideLoader();
            d.CheckAndCreateOrUpdateAppProperty("ACCOUNT_DETAIL_REFRESH_DATA", "1");
            AppUtility.ServiceImpl?.AccountCallAccountService();
        }));
    }

    /// <summary>
    /// Method used for validating Accounts.
    /// </summary>
    private bool ValidateVisibleAccountsCount()
    {
        // Allows the change when the account is currently hidden or at least one operational
        // account is visible. For example, with IsHiddenAccount false and
        // VisibleOperationalAccounts 0, it returns false.
        if (vm.IsHiddenAccount || vm.VisibleOperationalAccounts >= 1)
            return true;
        else
            return false;
    }

    /// <summary>
    /// Method used to display Account Statement popup.
    /// </summary>
    private void DownloadAccountStatement()
    {
        AccountStatementPopUp.IsVisible = true;
    }

    /// <summary>
    /// The menu, the backdrop and the loader are closed on the main thread before the result is
    /// examined. A row keyed "25" with non-empty content under "1432" is saved and opened using the
    /// file name under "1407". An empty row shows the no-records alert instead.
    /// </summary>
    public void NativeMBGetAccountStatementDownloadCompleted(IList<BFDictionary<string, string>> rsList)
    {
        IList<BFDictionary<string, string>> results = rsList;
        MainThread.BeginInvokeOnMainThread(new Action(() =>
        {
            this.Menuoption.IsVisible = false;
            this.blurbackground.IsVisible = false;
            AppUtility.DrarariaUtilityImpl?.HideLoader();
        }));
        if (Utility.CheckForException(results, this))
        {
            if (results.Any(x => "25".Equals(x["1017"])))
            {
                BFDictionary<string, string> response = results.Single(x => "25".Equals(x["1017"]));
                if (response != null && !string.IsNullOrEmpty(response["1432"]))
                {
                    DownloadDocument(response["1407"], response["1432"]);
                }
                else
                {
                    MainThread.BeginInvokeOnMainThread(async () => await AppUtility.DrarariaUtilityImpl.ShowDrarariaAlert(DraraRiaResx.label_information, DraraRiaResx.report_no_records_found, DraraRiaResx.btnOk, null, null, true));
                }
            }
        }
        AppUtility.DrarariaUtilityImpl?.HideLoader();
    }

    /// <summary>
    /// Keeps the parsed file name and content in fields before AppUtility.DownloadAndOpenFile saves
    /// and opens the file.
    /// </summary>
    private void DownloadDocument(string fileName, string fileContent)
    {
        _downloadFileName = AppUtility.ParseFileNameToSaveLocally(fileName);
        _downloadFileContent = fileContent;
        AppUtility.DownloadAndOpenFile(_downloadFileName, _downloadFileContent);
    }

    private void CancelDownload_Tapped(object sender, EventArgs e)
    {
        // To hide the popup.
        CancelAccountStatementPopup();
    }

    /// <summary>
    /// The popup is hidden and reset before the request is built. Key "1619" carries the number of
    /// loaded transactions once paging has moved past the first page, and "1" otherwise. For
    /// example, pageId 3 with 40 loaded models sends "40", and "2421" sends "3".
    /// </summary>
    private async void DownloadStatement_Tapped(object sender, DownloadEventArgs e)
    {
        // Clear the popup.
        CancelAccountStatementPopup();
        AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);
        ObservableCollection<Dictionary<string, string>> dicList = new ObservableCollection<Dictionary<string, string>>();
        Dictionary<string, string> dic = new Dictionary<string, string>();
        dic.Add("1017", "62");
        dic.Add("1031", vm.AccountNumber);
        dic.Add("1033", vm.AccountCurrency);
        dic.Add("1107", e.StatementPeriod);
        dic.Add("1499", e.PageSize);
        dic.Add("1620", "Printable");
        dic.Add("1061", "Printable");
        dic.Add("1619", pageId > 1 ? Convert.ToString(vm.AllTransactionModels.Count) : "1");
        dic.Add("2421", Convert.ToString(pageId));
        dic.Add("1097", vm.AvailableBalanceWithoutFormatting);
        dic.Add("1284", e.DownloadFormat);
        dic.Add("1076", AppUtility.CustomerPhoneNum);
        dic.Add("1283", AppUtility.FormatAddressForReport());
        dicList.Add(dic);
        var rsList = await AppUtility.WebServiceManager.NativeMBGetAccountStatementDownloadAsync(dicList);
        NativeMBGetAccountStatementDownloadCompleted(rsList);
    }

    /// <summary>
    /// event handler method used to load the next page of transactions when the last loaded item appears.
    /// </summary>
    void Transaction_ItemAppearing(object sender, ItemVisibilityEventArgs e)
    {
        // The appearing item may be a group, in which case its last transaction is used, or a
        // single transaction. A new page is requested only when several things hold together: the
        // item is the last entry of the last loaded group and the last of AllTransactionModels,
        // its index is above 0, and no load is running. For example, with 20 models and the item
        // at index 19, pageId goes from 1 to 2 and PopulateTransactions("2") runs.
        if (e.Item != null)
        {
            Menuoption.IsVisible = false;

            transactionModel selectedItem = null;
            if (e.Item != null)
            {
                if (e.Item is OperationalTransactionList)
                {
                    var transactionmodelList = ((OperationalTransactionList)e.Item)as List<transactionModel>;
                    selectedItem = transactionmodelList[transactionmodelList.Count - 1];
                }
                else if (e.Item is transactionModel)
                {
                    selectedItem = e.Item as transactionModel;
                }

                OperationalTransactionList lastPageModel = transactionItemList[transactionItemList.Count - 1];
                var currentIndex = vm.AllTransactionModels.IndexOf(selectedItem);
                _lastItemIndex = vm.AllTransactionModels.Count();
                if (transactionItemList.Count > 0 && selectedItem.order == ((List<transactionModel>)lastPageModel)[((List<transactionModel>)lastPageModel).Count - 1].order && currentIndex > 0 && _lastItemIndex > 0 && currentIndex == _lastItemIndex - 1 && !isTransactionRunning)
                {
                    pageId++;
                    var pagerId = Convert.ToString(pageId);
                    PopulateTransactions(pagerId);
                }
            }

        }
    }

    /// <summary>
    /// Returns a DateTime tick count as a string. It defaults to now minus
    /// AccountStatementPeriodInMonth months. "0" gives the first day of the current month at
    /// midnight, and "1", "2" and "3" go back one, three and six months from now. Any other code
    /// keeps the default.
    /// </summary>
    private string StatementFromDate(string periodType)
    {
        string statementFromDate;
        DateTime date = DateTime.Now;
        date = date.AddMonths(-AppUtility.AccountStatementPeriodInMonth);
        statementFromDate = Convert.ToString(date.Ticks);
        switch (periodType)
        {
            case "0":
                date = DateTime.Now;
                date = new DateTime(date.Year, DateTime.Now.Month, 1);
                statementFromDate = Convert.ToString(date.Ticks);
                break;
            case "1":
                date = DateTime.Now;
                date = date.AddMonths(-1);
                statementFromDate = Convert.ToString(date.Ticks);
                break;
            case "2":
                date = DateTime.Now;
                date = date.AddMonths(-3);
                statementFromDate = Convert.ToString(date.Ticks);
                break;
            case "3":
                date = DateTime.Now;
                date = date.AddMonths(-6);
                statementFromDate = Convert.ToString(date.Ticks);
                break;

        }
        return statementFromDate;
    }

    /// <summary>
    /// InitializePopup resets the popup's selections, so the next opening starts from its initial
    /// state.
    /// </summary>
    private void CancelAccountStatementPopup()
    {
        // To clear the selections and hide the popup.
        Menuoption.IsVisible = false;
        blurbackground.IsVisible = false;
        AccountStatementPopUp.IsVisible = false;
        AccountStatementPopUp.InitializePopup();
    }

    /// <summary>
    /// Each transaction row that appears requests page number "group count + 1"; for example, 10
    /// loaded groups request "11". Because ListItemCollection holds groups, Count counts groups,
    /// not transactions.
    /// </summary>
    private async void TransactionList_ItemAppearing(object sender, ItemVisibilityEventArgs e)
    {
        if (e.Item != null && e.Item is transactionModel && vm.ListItemCollection.Count > 0)
        {
            int pagerId = vm.ListItemCollection != null && vm.ListItemCollection.Count > 0 ? vm.ListItemCollection.Count + 1 : 1;
            PopulateTransactions(Convert.ToString(pagerId));

        }

        // When an appearing group holds more than vm.recordSize transactions, the list is rebuilt
        // from getListData after a 5-second wait under the loader. It is set to null first, so the
        // list receives a fresh collection.
        if (e.Item is List<transactionModel> transactionModelItem && transactionModelItem.Count() > vm.recordSize)
        {
            AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);
            await Task.Delay(5000);
            vm.ListItemCollection = null;
            vm.ListItemCollection = new ObservableCollection<OperationalTransactionList>(getListData());
            AppUtility.DrarariaUtilityImpl?.HideLoader();
        }
    }

    void TransactionList_ItemDisappearing(System.Object sender, Microsoft.Maui.Controls.ItemVisibilityEventArgs e)
    {
    }

    /// <summary>
    /// InvokeTransferPayment runs first, and then the bill payment list is opened on the main
    /// thread.
    /// </summary>
    private void PayBillButton_Tapped(object sender, EventArgs e)
    {
        InvokeTransferPayment();
        MainThread.BeginInvokeOnMainThread(new Action(() => { AppUtility.DrarariaUtilityImpl?.PushOpenBillPaymentList(); }));
    }
    /// <summary>
    /// Same order as the bill payment button, but it opens the transfer list.
    /// </summary>
    private async void TransferButton_Tapped(object sender, EventArgs e)
    {
        InvokeTransferPayment();
        MainThread.BeginInvokeOnMainThread(new Action(() => { AppUtility.DrarariaUtilityImpl?.PushOpenTransferList(); }));
    }
}
