/*
 * Handles taps on account rows of the account summary page. A row's button toggles a per-account
 * options menu. OpenAccountDetails sends the chosen account to a transaction, fixed deposit or
 * loan request depending on its product type. Both paths copy the selected account into the shared
 * vm and store AccountNumber and AccountNumberforDisplay as app properties. Requests are
 * dictionaries with numeric-string keys sent through AppUtility.WebServiceManager; their result
 * handlers inspect response rows by the "1017" code and then navigate on the main thread. The
 * fields selcAccDetail and menuSettings carry state from OpenAccountDetails into the transaction
 * result handler.
 */
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.ViewModel;
using LorvaVel.Corporate.ViewModel.Account;
using LorvaVel.Corporate.ViewModel.FixedDeposit;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared;
using LorvaVel.Shared.Data;
using LorvaVel.Shared.Resources;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Runtime.CompilerServices;

namespace LorvaVel.Corporate.Views.Account;

public partial class AccountSummary : ContentPage
{
    /// <summary>
    /// Opens or closes the options menu for the tapped row's account and fills the menu's flags,
    /// labels and QR payload from that account's ModelAccountSummary.
    /// </summary>
    private async void ListItem_Tapped(object sender, EventArgs e)
    {		
        // The handler goes on only when EventDebouncer.ShouldBounce returns true for this button's
        // Id.
        if (!EventDebouncer.ShouldBounce((sender as Button).Id.ToString()))
        {
            return;
        }
        if (sender is Button)
        {
            Button imageIndex = sender as Button;
            // The account is identified through the row's label rather than a binding, so the
            // button and the label named lblAccountNumberForDisplay must share the same
            // grandparent element.
            Element stackLayout = imageIndex.Parent.Parent;
            Label accountNumberAlias = stackLayout.FindByName("lblAccountNumberForDisplay") as Label;

           ModelAccountSummary newvm = null;
            // Groups are searched in order and the loop stops at the first match on the display
            // number. If no group matches, newvm stays null and the tap changes nothing.
            foreach (var accountGroup in vm?.Groupedlist)
            {
                newvm = accountGroup.Where(x => x.AccountNumberforDisplay.Equals(accountNumberAlias.Text)).FirstOrDefault();
                if (newvm != null)
                {
                    break;
                }
            }
            if (newvm != null && newvm.AccountNumber != null)
            {
                vm.AccountNumber = newvm.AccountNumber.ToString();
                vm.BranchCode = newvm.BankCode.ToString();
                vm.IsHiddenAccount = newvm.IsAccountHidden;
                vm.IsNotificationMuted = newvm.isNotificationMuted;
                vm.AccountNumberforDisplay = newvm.AccountNumberforDisplay.ToString();
                // Result blocks the calling thread until the database task completes, and both
                // properties are written before the menu is shown.
                var database = AppUtility.GetDatabaseAsync().Result;
                database.CheckAndCreateOrUpdateAppProperty("AccountNumber", vm.AccountNumber);
                database.CheckAndCreateOrUpdateAppProperty("AccountNumberforDisplay", vm.AccountNumberforDisplay);
                // Reset whenever another account is selected, here and in OpenAccountDetails.
                _isInitialised = false;
                if (imageIndex != null)
                {

                    // Each menu option's visibility comes from the tapped account's own flags, so
                    // the menu shows only what that row allows.
                    Menuoption.IsMainAccountVisible = newvm.isMainAccountOptionVisible;
                    Menuoption.IsMuteNotificationOptionVisible = newvm.isMuteNotificationOptionVisble;
                    Menuoption.IshiddenAccount = vm.IsHiddenAccount;
                    Menuoption.IsHideOptionVisible = newvm.isHiddenAccountOptionVisble;
                    Menuoption.IsAcctStatementVisible = newvm.isAccountStatementOptionVisble;
                    Menuoption.IsLoanScheduleVisible = newvm.isLoanScheduleOptionVisible;
                    Menuoption.IsLoanOperationVisible = newvm.isLoanOperationOptionVisible;
                    Menuoption.IsAccountOperationVisible = newvm.isAccountOperationOptionVisible;
                    Menuoption.IsNotificationMuted = vm.IsNotificationMuted;
                    
                    // Toggling means a second tap on a row with a menu hides it again. The blur
                    // overlay always follows the menu's visibility.
                    if (newvm.isMenuVisble)
                    {
                        Menuoption.IsVisible = !Menuoption.IsVisible;
                        blurbackground.IsVisible = Menuoption.IsVisible;
                    }

                    var productType = newvm.ProductType;

                    // On Android the menu first collapses to scale 0 in 1 ms. If it is now
                    // visible, it grows back in three scale steps with two fades between them,
                    // 50+25+50+25+50 = 200 ms in all.
                    if (AppUtility.CurrentDevicePlatform == "Android")
                    {
                        await Menuoption.ScaleTo(0, 1, Easing.CubicInOut);
                        if (Menuoption.IsVisible)
                        {
                            await Menuoption.ScaleTo(0.3, 50, Easing.CubicInOut);
                            await Menuoption.FadeTo(0.7, 25, Easing.BounceIn);
                            await Menuoption.ScaleTo(0.7, 50, Easing.CubicInOut);
                            await Menuoption.FadeTo(1, 25, Easing.BounceIn);
                            await Menuoption.ScaleTo(1, 50, Easing.CubicInOut);

                        }
                    }
                }
				
                // vm1 is always newvm at this point, because this block runs only after newvm was
                // found with a non-null AccountNumber.
                ModelAccountSummary vm1 = null;

                if(newvm != null)
				{
					vm1 = newvm;
					if(vm1 != null) {
						vm.IsMainAccount = vm1.IsMainAccount;
                        vm.IsHiddenAccount = vm1.IsAccountHidden;
						(Menuoption.FindByName("UnhideAccount") as Label).Text = vm.IsHiddenAccount ? BankFlexResx.label_unhide_account : BankFlexResx.label_hide_account;
						// The menu's hide and mute labels above read vm after it is updated, so
						// they show the action that would reverse the account's current state.
						vm.AvailableBalace = vm1.Amount;
						vm.IsNotificationMuted = vm1.isNotificationMuted;
						(Menuoption.FindByName("UnmuteNotification") as Label).Text = vm.IsNotificationMuted ? BankFlexResx.label_turn_on_notification : BankFlexResx.label_turn_off_notification;
						// Only "KHR" maps to "៛"; any other currency code, including null, shows
						// "$".
						vm.CurrencySymbol = vm1.Currency == "KHR" ? "៛" : "$";
						vm.AccountNumber = vm1.AccountNumber;
					}
				}

				// Builds the QR payload for the selected account. IsMerchantQR "0" marks it as a
				// non-merchant code.
				var item = new QRDataItemModel
				{
					AccountName = vm1.AccountName,
					AccountNumber = vm1.AccountNumber,
					AccountCurrency = vm1.Currency,
					BankCode = vm1.BankCode,
					IsMerchantQR = "0"
				};

				// The same object is assigned to vm and to the menu, so both refer to one payload.
				vm.QRDataItems = item;
                Menuoption.QRDataText = vm.QRDataItems;
            }
        }
    }

    /// <summary>
    /// Copies the tapped account into vm, works out its menu privileges, and starts the request
    /// that matches its ProductType.
    /// </summary>
    private async void OpenAccountDetails(ModelAccountSummary mas)
    {
        // HideLoader is called by the result handlers on their paths that do not navigate.
        AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
        vm.AccountNumber = mas.AccountNumber.ToString();
        vm.BranchCode = mas.BankCode.ToString();
        vm.SelectredAccountName = mas.AccountName;
        selectedFixedDepositProductName = mas.ProductName;
        vm.AccountNameDisplay = mas.AccountName.ToString();

        // Each privilege is true when the account number appears in the matching AppUtility list.
        // Through bool.ToString these become "True" or "False" in kvp.
        var setunsetMain = AppUtility.SetUnsetMainAccountPrivilegeList.Contains(vm.AccountNumber);
        var setunsetHide = AppUtility.SetAccountsVisibilityPrivilegeList.Contains(vm.AccountNumber);
        var setunsetNotification = AppUtility.SetUnsetMuteNotificationPrivilegeList.Contains(vm.AccountNumber);
        var accStatement = AppUtility.AccountStatementPrivilegeList.Contains(vm.AccountNumber);
        var viewHidden = AppUtility.ViewHiddenAccountPrivilegeList.Contains(vm.AccountNumber);
        vm.AccountNumberforDisplay = mas.AccountNumberforDisplay.ToString();
		
        // kvp is used only by the default branch, where it becomes menuSettings for the account
        // details page.
        var kvp = new BFDictionary<string, string>
        { 
		   { "1761", setunsetMain.ToString() },
			{ "1324", setunsetHide.ToString() },
			{ "1870", setunsetNotification.ToString() },
			{ "1946", accStatement.ToString() },
			{ "1925", vm.VisibleOperationalAccounts.ToString() },
			{ "2169", viewHidden.ToString() },			
        };

        var database = AppUtility.GetDatabaseAsync().Result;
        database.CheckAndCreateOrUpdateAppProperty("AccountNumber", vm.AccountNumber);
        database.CheckAndCreateOrUpdateAppProperty("AccountNumberforDisplay", vm.AccountNumberforDisplay);
        _isInitialised = false;
		
        // The retrieval methods are async void, so each branch continues at once and clears
        // AccountSummaryFrame.SelectedItem while the request is still running.
        switch (mas.ProductType)
        {
            case "Deposit":
                // Deposit accounts set _isHiddenAccountInitialised to true, and transaction
                // accounts set it to false.
                _isHiddenAccountInitialised = true;
                RetrieveFixedDepositDetails();
                AccountSummaryFrame.SelectedItem = null;
                break;

            case "Loan":
                IsLoanOperation = false;
                RetrieveLoanDetails();
                AccountSummaryFrame.SelectedItem = null;
                break;

            default:
                _isHiddenAccountInitialised = false;
                // Both fields must be assigned before PopulateTransactions, because its result
                // handler reads them when building the navigation parameters.
                selcAccDetail = mas;
                menuSettings = kvp;
                PopulateTransactions();
                AccountSummaryFrame.SelectedItem = null;
                break;
        }
    }

    /// <summary>
    /// Requests the selected account's transactions for the statement period ending on
    /// AppUtility.CurrentDate and passes the response to its result handler.
    /// </summary>
    private async void PopulateTransactions()
    {

        var requestParam = new ObservableCollection<Dictionary<string, string>>();

        Dictionary<string, string> requestBody = new Dictionary<string, string>(2);
        requestBody.Add("1017", "62");
        requestBody.Add("1031", vm.AccountNumber);
        // CurrentDate must be in yyyyMMdd form. If parsing fails, result holds DateTime.MinValue.
        DateTime.TryParseExact(AppUtility.CurrentDate, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime result);
        // The range start is the current date minus AccountStatementPeriodInDays, sent as Ticks.
        // For example, 30 days is 30 × 864,000,000,000 = 25,920,000,000,000 ticks before "1108".
        requestBody.Add("1107", Convert.ToString(result.AddDays(-AppUtility.AccountStatementPeriodInDays).Ticks));
        requestBody.Add("1108", Convert.ToString(result.Ticks));
        requestBody.Add("1619", "1");
        requestBody.Add("2421", "1");
        requestBody.Add("1620", "Printable");
        requestBody.Add("1061", "Printable");
        requestParam.Add(requestBody);

        // Awaited here so that the completion handler runs only after the response has been
        // parsed.
        var parsedResponse = await AppUtility.WebServiceManager.NativeMBGetAccountTransactionsByDateRangeAsync(requestParam);
        NativeMBGetAccountTransactionsByDateRangeCompleted(parsedResponse);
    }

    /// <summary>
    /// Navigates to AccountDetails with the transactions, menu settings and selected account. This
    /// happens when the response passes the exception check or carries an accepted status row;
    /// otherwise it hides the loader.
    /// </summary>
    private void NativeMBGetAccountTransactionsByDateRangeCompleted(IList<BFDictionary<string, string>> rsList)
    {
        var parsedResponse = rsList;
        // When Utility.CheckForException returns true, the response is treated as usable.
        if (Utility.CheckForException(parsedResponse, this))
        {
            // Navigation is queued on the main thread because the response may arrive on another
            // thread.
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                var param = new Dictionary<string, Object>
                { 
                    {"2",  parsedResponse },
                    {"43",  menuSettings },
                    {"141",  selcAccDetail },
                };
                AppUtility.BankflexUtilityImpl?.NavigateToAsync("AccountDetails", param);
                
            });
        }
        else
        {
            // A failed check still navigates when some row has "1017" equal to "39" or "1018"
            // together with "1331" equal to "1695". Calling Equals on the literal gives false
            // rather than throwing when a value is null.
            if (parsedResponse.Any(x => (("39".Equals(x["1017"])) || ("1018".Equals(x["1017"]))) && ("1695".Equals(x["1331"]))))
            {
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    var param = new Dictionary<string, Object>
					{
						{ "2",  parsedResponse },
						{ "43",  menuSettings },
						{ "141", selcAccDetail },
					};
                    AppUtility.BankflexUtilityImpl?.NavigateToAsync("AccountDetails", param);
                });
            }
            else
            {
                // No navigation follows, so the loader shown by OpenAccountDetails is hidden here.
                AppUtility.BankflexUtilityImpl?.HideLoader();
            }
        }
    }

    /// <summary>
    /// Requests the details of the selected fixed deposit, using the branch and account number set
    /// on vm by OpenAccountDetails.
    /// </summary>
    private async void RetrieveFixedDepositDetails()
    {

        var requestParam = new ObservableCollection<Dictionary<string, string>>();

        Dictionary<string, string> requestBody = new Dictionary<string, string>();
        requestBody.Add("1017", "62");
        // "OPEN_FIXED_DEPOSIT" is sent under key "1253" together with the account's branch code.
        requestBody.Add("1253", "OPEN_FIXED_DEPOSIT");
        requestBody.Add("1047", vm.BranchCode);
        requestBody.Add("1031", vm.AccountNumber);
        requestParam.Add(requestBody);

        var parsedResponse = await AppUtility.WebServiceManager.NativeMBRetrieveDepositDetailsAsync(requestParam);
        NativeMBRetrieveDepositDetailsResult(parsedResponse);
    }

    /// <summary>
    /// Turns a deposit-details response into a StandardFD, a details dictionary and a list of
    /// contra transactions. It then opens either the ongoing-deposit page or the deposit operations
    /// page.
    /// </summary>
    public void NativeMBRetrieveDepositDetailsResult(IList<BFDictionary<string, string>> rsList)
    {
        var parsedResponse = rsList;
        // A row with "1017" equal to "39" is treated as no deposit found; the loader is hidden and
        // an alert is shown instead of details.
        if (parsedResponse.Any(x => ("39".Equals(x["1017"]))))
        {
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                AppUtility.BankflexUtilityImpl?.HideLoader();
                await AppUtility.BankflexUtilityImpl?.ShowBankflexAlert(AppUtility.GetResouceValueForChannel("bankflex"), BankFlexResx.no_deposit_available, BankFlexResx.btnCancel, null, null, true);
            });
        }
        else
        {
            if (Utility.CheckForException(parsedResponse, this))
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {

                    LorvaVel.Corporate.ViewModel.StandardFD fd = new LorvaVel.Corporate.ViewModel.StandardFD();
                    // Deposit fields come from the first row whose "1017" is "109".
                    BFDictionary<string, string> fdAccount = parsedResponse.First(x => ("109".Equals(x["1017"])));
                    if (fdAccount.Count > 0)
                    {
                        // The three deposit dates use MM/dd/yyyy HH:mm:ss. Each one that fails to
                        // parse stays DateTime.MinValue.
                        DateTime.TryParseExact(fdAccount["1570"], "MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime matureDate);
                        DateTime.TryParseExact(fdAccount["1809"], "MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime depositdate);
                        DateTime.TryParseExact(fdAccount["2382"], "MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime startDate);
                        DateTime.TryParseExact(AppUtility.CurrentDate, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime currentDate);

                        var matured = false;
                        // The deposit counts as matured only when the current date is strictly
                        // later than the maturity date. Equal dates are not matured.
                        if (currentDate > matureDate)
                        {
                            matured = true;
                        }
                        fd.Alias = fdAccount["1264"];
                        fd.Currency = fdAccount["1043"];
                        fd.Matured = matured;
                        // An empty "1570" gives an empty MatureDate instead of a formatted default
                        // date.
                        fd.MatureDate = !string.IsNullOrEmpty(fdAccount["1570"]) ? matureDate.ToString("dd/MM/yyyy") : string.Empty;
                        fd.Term = fdAccount["1818"];
                        fd.fdAmount = fdAccount["1539"];
                        fd.depositProductId = fdAccount["1789"];
                        fd.accountNumber = fdAccount["1031"];
                        fd.CurrentBalance = fdAccount["1403"];
                        fd.AccountType = fdAccount["2375"];
                        // The N format uses the current culture with two decimals; under an
                        // English culture 1234.5 becomes "1,234.50".
                        fd.availableBalance = string.Format("{0:N}", AppUtility.TryCastToDecimal(fdAccount["1097"]));
                        fd.openDate = depositdate.ToString("dd/MM/yyyy");
                        fd.StartDate = startDate.ToString("dd/MM/yyyy");
                        fd.interestAmount = fdAccount["1539"];
                        fd.intrestRate = fdAccount["1798"];
                        fd.repaymentAccount = fdAccount["1810"];
                        fd.maturityAmount = AppUtility.FormatAmountForDisplay(fdAccount["1816"]);
                        fd.rollOverOption = fdAccount["1817"];
                        fd.taxAmount = fdAccount["1819"];
                        fd.interestAfterTax = fdAccount["1820"];
                        fd.interestAtMaturity = fdAccount["2383"];
                        fd.totalInterest = fdAccount["1821"];
                    }

                    // PREV_PAGE_PIN is stored as "1" before any navigation away from this page.
                    var database = AppUtility.GetDatabaseAsync().Result;
                    database.CheckAndCreateOrUpdateAppProperty("PREV_PAGE_PIN", "1");
                    var contraAccount = parsedResponse.FirstOrDefault(x => ("177".Equals(x["1017"])));
                    // Every row with "1017" equal to "177" is a contra transaction. contraAccount
                    // above is the first of them and feeds the contra party and transaction id in
                    // fdDetails.
                    var fdContraAccount = parsedResponse.Where(x => (x["1017"].Equals("177"))).ToList();
                    IList<fdModel> arrangements = new List<fdModel>();

                    foreach(var item in fdContraAccount)
                    {
                        var model = new fdModel();

                            // Missing keys become empty strings, so each row yields one model even
                            // when it is incomplete.
                            model.ContraPartyNameA = item.ContainsKey("1622") ? item["1622"] : string.Empty;
                            model.TransactionID = item.ContainsKey("1061") ? item["1061"] : string.Empty;
                            model.TAmount = item.ContainsKey("1171") ? item["1171"] : string.Empty;
                            model.Currency = item.ContainsKey("2407") ? item["2407"] : string.Empty;
                            // "1070" holds a tick count, which is converted to a DateTime and
                            // formatted as day, short month and year in BankFlexResx.Culture.
                            model.Date = item.ContainsKey("1070") ? new DateTime(Convert.ToInt64(item["1070"])).ToString("dd MMM yyyy", BankFlexResx.Culture) : string.Empty;

                            arrangements.Add(model);
                    }

                    if (fd != null)
                    {
                        // Keys are display labels for the target page. Amounts are converted with
                        // the deposit's currency, the term gets " M", the rate gets " %", and the
                        // rollover option selects a resource such as "ROLLOVER_OPTION_2" for
                        // option "2". An empty maturity amount is shown as "0.0" in that currency.
                        BFDictionary<string, string> fdDetails = new BFDictionary<string, string>
                            {
                                { "Amount", AppUtility.ConvertAmountToCurrencySpecific(fd.availableBalance, fd.Currency, false) },
                                { "WithHTax", AppUtility.ConvertAmountToCurrencySpecific(fd.taxAmount, fd.Currency, false) },
                                { "TotalATax", AppUtility.ConvertAmountToCurrencySpecific(fd.totalInterest, fd.Currency, false) },
                                { "DepositFrom", AppUtility.FormatAccountNumberForDisplay(fd.accountNumber) },
                                { "DepositTerm", fd.Term + " M" },
                                { "AccountType", AppUtility.FormatAccountNumberForDisplay(fd.AccountType) },
                                { "CurrentBalance",AppUtility.ConvertAmountToCurrencySpecific(fd.CurrentBalance, fd.Currency, false) },
                                { "CurrencyBal", AppUtility.ConvertAmountToCurrencySpecific(fd.CurrentBalance, fd.Currency, false) },
                                { "IntRate", fd.intrestRate + " %" },
                                { "MaturityOpt", AppUtility.GetResource("ROLLOVER_OPTION_" + fd.rollOverOption) },
                                { "IntAfterTax", AppUtility.ConvertAmountToCurrencySpecific(fd.interestAfterTax, fd.Currency, false) },
                                { "InterestAtMaturity", AppUtility.ConvertAmountToCurrencySpecific(fd.interestAtMaturity, fd.Currency, false) },
                                { "MatureAmount", !string.IsNullOrEmpty(fd.maturityAmount) ? AppUtility.ConvertAmountToCurrencySpecific(fd.maturityAmount, fd.Currency, false) : AppUtility.ConvertAmountToCurrencySpecific("0.0", fd.Currency, false)},
                                { "MatureDate", fd.MatureDate },
                                { "DepositDate", fd.openDate },
                                { "InterestAmount", AppUtility.ConvertAmountToCurrencySpecific(fd.interestAmount, fd.Currency, false) },
                                { "CustomerName", fd.Alias },
                                { "StartDate", fd.StartDate },
                                { "ContraPartyName", contraAccount != null && contraAccount.ContainsKey("1622") ? contraAccount["1622"] : string.Empty },
                                { "TransactionId", contraAccount != null && contraAccount.ContainsKey("1061") ? contraAccount["1061"] : string.Empty },
                                { "AccountName", vm.SelectredAccountName},

                            };

                        // vm keeps its own copy of the transactions, which the
                        // FixedDepositOperations path passes on.
                        vm.DepositTransList = new ObservableCollection<fdModel>(arrangements);

                        // IsAccOperation chooses the destination. When it is false, the ongoing
                        // deposit page receives the product name, "AccountSummary" as its source,
                        // the transactions both as an ObservableCollection and as a list, and
                        // fdDetails.
                        if (!IsAccOperation)
						{
							var param = new Dictionary<string, object>
								{
									{ "121", selectedFixedDepositProductName},
									{ "120", "AccountSummary"},
                                    { "203", new ObservableCollection<fdModel>(arrangements)},
                                    { "204", arrangements},                                   
                                    { "122", fdDetails}

                                };
                            AppUtility.BankflexUtilityImpl?.NavigateToAsync("FDOnGoing", param);
                        }
                        else
                        {
                            // Cleared before navigating, so the next deposit lookup goes to
                            // FDOnGoing unless the flag is set again.
                            IsAccOperation = false;
                            // The account name is taken from the first entry of
                            // vm.DepositAccountList, so that list must not be empty on this path.
                            BFDictionary<string, string> accountDetails = new BFDictionary<string, string>
                            {
                                {"1297", vm.DepositAccountList[0].PropAccountName},
                                {"1418", depositFormAcc},
                                {"1403", CurrencyBal}
                            };

                           // The handler already runs on the main thread, so this queues the
                           // navigation as a later main-thread action.
                           MainThread.BeginInvokeOnMainThread(async () =>
                            {
								var param = new Dictionary<string, object>
								{
									{ "19", vm.DepositTransList},								
									{ "22", accountDetails}
							    };
								AppUtility.BankflexUtilityImpl?.NavigateToAsync("FixedDepositOperations", param);
                        });
                        }


                    }
                    else
                    {
                        AppUtility.BankflexUtilityImpl?.HideProgressBarAfterDelay();
                    }
                });
            }
        }
    }

    /// <summary>
    /// Opens the open-deposit list after the same debounce check used for account rows, here keyed
    /// by the tapped image's Id.
    /// </summary>
    private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        if (!EventDebouncer.ShouldBounce((sender as Image).Id.ToString()))
        {
            return;
        }
        AppUtility.BankflexUtilityImpl?.PushOpenDepositList();
    }
}
