/*
 * Exercises the deposits pages: the list with its matured and running rows, the product chooser
 * and its terms, the OpenDeposit and FDNewForm01 forms, and the bank records they leave.
 * OpenMyDeposits, OpenTheForm, Fill and OpenWithPin are the shared steps, and DepositGoalTests
 * reuses OpenTheForm and Fill. The form tests follow one order: balances fetched, form opened and
 * waited on until its option lists load, fields filled, submit clicked, the authorisation popup
 * awaited, the border with ClassId 1827 tapped, and then the PIN typed on the pad. Outcomes are
 * checked against bank records read or counted before and after, not only against the page.
 */
using System.Collections.Generic;
using System.Linq;
using LorvaVel.Corporate.ViewModel.FixedDeposit;
using LorvaVel.Corporate.Views.FixedDeposit;
using LorvaVel.Shared;
using LorvaVelCorporate.Tests.Part007;
using LorvaVelCorporate.Tests.Start;
using Microsoft.Maui.Controls;
using Xunit;

namespace LorvaVelCorporate.Tests.Part006
{
    /// <summary>Jobs 7.1 and 7.2: the company's fixed deposits, a matured one's details, a running one's details and operations.</summary>
    [Collection(nameof(StartCollection))]
    public class DepositTests
    {
        // The deposits page as the More menu opens it (route "FixedDeposit"), and its rows.
        internal static (FixedDeposit Page, CollectionView List, List<StandardFD> Rows) OpenMyDeposits(RunningProgram program)
        {
            // Opens the route FixedDeposit with an empty parameter dictionary.
            program.Do(() => AppUtility.DrarariaUtilityImpl.NavigateToAsync("FixedDeposit", new Dictionary<string, object>()));
            var page = program.WaitFor<FixedDeposit>();
            var list = page.FindByName<CollectionView>("sfixedlist");
            // ItemsSource stays null until the deposits load, so Until waits on it instead of
            // reading rows at once.
            program.Until(() => list.ItemsSource != null);
            // Returns the page and list alongside the flattened rows, so callers can tap the page
            // or select on the list.
            return (page, list, ((IEnumerable<ProductList>)list.ItemsSource).SelectMany(g => g).ToList());
        }

        [Fact]
        public void MyDepositsAreListedAndTheMaturedOneShowsItsTerms()
        {
            using var program = RunningProgram.LoggedOn();
            var (_, list, rows) = OpenMyDeposits(program);

            // Single fails if account 001800000401 is missing from the bank's deposits or appears
            // twice.
            var matured = rows.Single(d => d.accountNumber == "001800000401");
            Assert.True(matured.Matured);
            Assert.Equal("5.50", matured.intrestRate);

            // Setting SelectedItem stands in for a tap on the row, and for this matured row
            // FDMatured is then awaited.
            program.Do(() => list.SelectedItem = matured);
            var details = program.WaitFor<FDMatured>();
            var vm = (FDMaturedViewModel)details.BindingContext;
            // StartsWith leaves room for text after the grouped amount.
            Assert.StartsWith("10,000.00", vm.Amount);
            Assert.Equal("5.50 % p.a", vm.IntRate);
            Assert.Equal("Principal and interest to account", vm.MaturityOpt);
            // Only the leading "10," is checked, so the maturity amount must be a grouped value
            // starting with 10, not one exact figure.
            Assert.StartsWith("10,", vm.MatureAmount);
        }
        [Fact]
        public void AMaturedDepositShowsItsTaxAndItsInterestAfterTaxBesideTheirCaptions()
        {
            using var program = RunningProgram.LoggedOn();
            var (_, list, rows) = OpenMyDeposits(program);
            var matured = rows.Single(d => d.accountNumber == "001800000401");
            program.Do(() => list.SelectedItem = matured);
            var shown = global::Start.PagePrinter.Texts(program.WaitFor<FDMatured>()).ToList();
            // Beside returns the text printed right after a caption, which is trimmed before it is
            // searched for. If the caption is missing, IndexOf gives -1 and Beside returns the
            // first printed text, so the comparison below fails.
            string Beside(string caption) => shown[shown.IndexOf(caption.Trim()) + 1];
            // The tax must read as the row's own taxAmount followed by " USD".
            Assert.Equal(matured.taxAmount + " USD", Beside(LorvaVel.Shared.Resources.BankFlexResx.label_withholding_tax_colon));
            Assert.Equal(matured.interestAfterTax + " USD", Beside(LorvaVel.Shared.Resources.BankFlexResx.label_interest_after_tax_colon));
        }
        [Fact]
        public void ARunningDepositShowsItsDetailsAndOpensItsOperations()
        {
            using var program = RunningProgram.LoggedOn("checker01", "Checker#2026");
            // A deposit opened as FDNewForm01 opens it (the checker's own instruction is processed at once).
            var opened = RunningProgram.Call(RunningProgram.Bank.NativeMBCreateFixedDepositAccountAsync, new Dictionary<string, string>
            {
                ["1253"] = "OPEN_FIXED_DEPOSIT", ["1078"] = "001100000101", ["1043"] = "USD", ["1036"] = "2000", ["1569"] = "6", ["1626"] = "246800",
            });
            // A response row with 1017 equal to 50 must carry Processed under 1473 before the list
            // is opened.
            Assert.Equal("Processed", opened.Single(r => r["1017"] == "50")["1473"]);

            var (_, list, rows) = OpenMyDeposits(program);
            // Matching the 2,000.00 balance picks the deposit just opened among any other running
            // ones.
            var running = rows.Single(d => !d.Matured && d.availableBalance.StartsWith("2,000.00"));
            program.Do(() => list.SelectedItem = running);
            var details = program.WaitFor<FDOnGoing>();
            var vm = (FDOnGoingViewModel)details.BindingContext;
            Assert.Equal("Fixed Deposit", vm.AccountName);
            Assert.Equal("4.00 % p.a", vm.IntRate);

            // The details page must have exactly one Button, and clicking it opens the operations.
            program.Do(() => RunningProgram.Descendants<Button>(details).Single().SendClicked());
            var operations = program.WaitFor<FixedDepositOperations>();
            Assert.Equal("Fixed Deposit", ((FixedDepositOperationsViewModel)operations.BindingContext).AccountName);
        }
        [Fact]
        public void ADepositProductIsChosenFromTheNewButtonAndItsTermsAreShown()
        {
            using var program = RunningProgram.LoggedOn();
            var (page, _, _) = OpenMyDeposits(program);

            // The single Image with a gesture recognizer is taken as the new-deposit button.
            // Single throws if there is none or another tappable image.
            program.Do(() => RunningProgram.Tap(RunningProgram.Descendants<Image>(page).Single(i => i.GestureRecognizers.Count > 0)));
            var products = program.WaitFor<FixedDepositNew>();
            var list = products.FindByName<ListView>("FixedDepositColVw");
            // The fixed deposit (product 6600, which FDNewForm01 opens) is no card here; the savings product is.
            Assert.Equal(new[] { "Corporate Savings" }, ((FixedDepositNewViewModel)products.BindingContext).FDList.Select(p => p.HeadlineText));

            // TapRow taps the row whose bound item has classID SV-STD, the savings product listed
            // above.
            program.Do(() => RunningProgram.TapRow(list, p => ((NewFixedDepositList)p).classID == "SV-STD"));
            var terms = program.WaitFor<LorvaVel.Corporate.Views.TermsAndConditions.TermsAndConditions>();
            Assert.Contains("early withdrawal", terms.FindByName<Label>("DynamicTermsText").Text);
        }
        [Fact]
        public void TheProductCardsTermsLeadToTheDepositFormWhichOpensTheDepositWithThePin()
        {
            using var program = RunningProgram.LoggedOn("checker01", "Checker#2026");
            // Balances are fetched first so that the form's source account can be checked at once.
            AppUtility.WebServiceManager.NativeMBGetAccountWithBalanceAsync().Wait();
            // Counts bank records with 1017 equal to 109. Comparing the count before and after
            // shows whether exactly one deposit was added.
            int Deposits() => RunningProgram.Call(RunningProgram.Bank.NativeMBRetrieveDepositDetailsAsync, new Dictionary<string, string>()).Count(r => r["1017"] == "109");
            var before = Deposits();
            var (page, _, _) = OpenMyDeposits(program);
            program.Do(() => RunningProgram.Tap(RunningProgram.Descendants<Image>(page).Single(i => i.GestureRecognizers.Count > 0)));
            var products = program.WaitFor<FixedDepositNew>();
            program.Do(() => RunningProgram.TapRow(products.FindByName<ListView>("FixedDepositColVw"), p => ((NewFixedDepositList)p).classID == "SV-STD"));
            var terms = program.WaitFor<LorvaVel.Corporate.Views.TermsAndConditions.TermsAndConditions>();
            // The accept tap goes to the parent view of the radioUnSelect image, and comes before
            // the bttnTermsAndCondition click that leads to OpenDeposit.
            program.Do(() => RunningProgram.Tap(terms.FindByName<Image>("radioUnSelect").Parent as View));
            program.Do(() => terms.FindByName<Button>("bttnTermsAndCondition").SendClicked());

            var form = program.WaitFor<LorvaVel.Corporate.Views.DepositAccount.OpenDeposit>();
            var vm = (LorvaVel.Corporate.ViewModel.FixedDepositWedding.OpenDepositViewModel)form.BindingContext;
            Assert.Equal("001100000101", vm.DepositFromItemSelected.AccountNumber);
            // Continue with no amount goes no further than the form.
            program.Do(() => form.FindByName<Button>("nextbtn").SendClicked());
            // With no amount, Next stops at the form: the amount is marked invalid, the validation
            // text shows, and the authorisation popup stays hidden.
            Assert.True(vm.Amount.IsNotValid);
            Assert.Contains(LorvaVel.Shared.Resources.DraraRiaResx.validation_transfer_amount, global::Start.PagePrinter.Texts(form));
            Assert.False(form.FindByName<LorvaVel.Corporate.Views.UserControls.AuthorisationMechanismPopup>("authorisationMechanism").IsVisible);

            OpenWithPin(program, form, "2500", "246800");
            // A savings account's confirmation (178 false) shows no term or maturity.
            var confirmation = program.WaitFor<LorvaVel.Corporate.Views.UserControls.DepositedPopup>();
            var shown = global::Start.PagePrinter.Texts(confirmation).ToList();
            // Term and MaturityDate are read from the popup's own properties, and neither may
            // appear among its printed texts.
            Assert.DoesNotContain(confirmation.Term, shown);
            Assert.DoesNotContain(confirmation.MaturityDate, shown);
            // Exactly one new deposit record appeared, counted the same way as before.
            Assert.Equal(before + 1, Deposits());
            // The newest deposit record stores the amount with two decimals, so 2500 is read as
            // 2500.00.
            Assert.Equal("2500.00", RunningProgram.Call(RunningProgram.Bank.NativeMBRetrieveDepositDetailsAsync, new Dictionary<string, string>()).Last(r => r["1017"] == "109")["1403"]);
        }

        /// <summary>OpenDeposit's currency picked (USD), the amount typed, Next, the PIN chosen and typed.</summary>
        private static void OpenWithPin(RunningProgram program, LorvaVel.Corporate.Views.DepositAccount.OpenDeposit form, string amount, string pin)
        {
            // Pick opens the ddlTransferCurrency field and chooses the USD option in
            // CurrencyPopup.
            TransferForms.Pick(program, form, "ddlTransferCurrency", "CurrencyPopup", c => c.OptionValue == "USD");
            // The text goes into the inner Entry named customAmount inside the amount control.
            program.Do(() => form.FindByName<LorvaVel.Corporate.Views.UserControls.EntryItemAmount>("AmountEntry").FindByName<Entry>("customAmount").Text = amount);
            program.Do(() => form.FindByName<Button>("nextbtn").SendClicked());
            var popup = form.FindByName<LorvaVel.Corporate.Views.UserControls.AuthorisationMechanismPopup>("authorisationMechanism");
            program.Until(() => popup.IsVisible);
            program.Do(() => RunningProgram.Tap(Microsoft.Maui.VisualTreeElementExtensions.GetVisualTreeDescendants(popup).OfType<Border>().First(b => b.ClassId == "1827")));
            // Typing the PIN is the last step. Callers wait for the resulting page or popup
            // themselves.
            program.EnterOnPad(pin);
        }

        [Fact]
        public void TheSavingEntryOpensTheSavingsProductWhichWaitsForTheChecker()
        {
            using var program = RunningProgram.LoggedOn();
            // My accounts (the side menu's 1957), its "+" (the deposits that may be opened), then the Saving entry.
            var menu = (Layout)((LorvaVel.Corporate.LeftDrawer)program.Window.Page).FlyoutContent;
            // The window's page must be a LeftDrawer for the cast. Its flyout children are
            // searched for the StackLayout with ClassId 1957.
            program.Do(() => RunningProgram.Tap(menu.Children.OfType<StackLayout>().Single(r => r.ClassId == "1957")));
            var summary = program.WaitFor<LorvaVel.Corporate.Views.Account.AccountSummary>();
            // The "+" image is found by its FontImageSource glyph; Single throws on zero or
            // several matches.
            program.Do(() => RunningProgram.Tap(RunningProgram.Descendants<Image>(summary).Single(i => (i.Source as FontImageSource)?.Glyph == "+")));
            var entries = program.WaitFor<LorvaVel.Corporate.DepositAccount.DepositList>();
            program.Do(() => RunningProgram.Tap(entries.FindByName<View>("SavingAccount")));

            var form = program.WaitFor<LorvaVel.Corporate.Views.DepositAccount.OpenDeposit>();
            Assert.Equal("Corporate Savings", ((LorvaVel.Corporate.ViewModel.FixedDepositWedding.OpenDepositViewModel)form.BindingContext).HeaderText);
            // The default user is logged on here, with a PIN other than the one used in the
            // checker01 tests.
            OpenWithPin(program, form, "1200", "135790");
            // The maker's instruction waits for the checker: the page says it is in process.
            var alert = form.FindByName<LorvaVel.Corporate.Views.UserControls.AlertPopUp>("AlertPopUpCtrl");
            program.Until(() => alert.IsVisible);
            Assert.Equal(LorvaVel.Shared.Resources.DraraRiaResx.label_in_process_message, alert.PopupContent);
            // The last maintained-transfer record with 1017 equal to 22 is taken as the
            // instruction just made. Its 1444, 1105 and 1036 values are compared together as one
            // tuple.
            var made = RunningProgram.Call(RunningProgram.Bank.NativeMBRetrieveListForMaintainFundsTransferAsync, new Dictionary<string, string>()).Last(r => r["1017"] == "22");
            Assert.Equal(("OPEN_DEPOSIT_ACCOUNT", "Waiting For Checker", "1200.00"), (made["1444"], made["1105"], made["1036"]));
        }
        // FDNewForm01 as the side menu opens it (CommonServiceImpl.GetAllFixedDepositProductType), its terms loaded for the main account.
        internal static (FDNewForm01 Form, FDNewForm01ViewModel Vm) OpenTheForm(RunningProgram program)
        {
            // The form offers the accounts whose balances the program holds (the home page fetches them after log-on).
            AppUtility.WebServiceManager.NativeMBGetAccountWithBalanceAsync().Wait();
            // Run inside Do; the call leads to FDNewForm01, which is then waited for.
            program.Do(() => AppUtility.ServiceImpl.GetAllFixedDepositProductType());
            var form = program.WaitFor<FDNewForm01>();
            var vm = (FDNewForm01ViewModel)form.BindingContext;
            // Terms load after the page appears. Until runs the program until at least one exists,
            // which the term pick in Fill needs.
            program.Until(() => vm.DepositTermItemsSource.Count > 0);
            return (form, vm);
        }

        // Taps the form's term and maturity fields and picks in their pop-ups, types the amount, then leaves the amount field.
        internal static void Fill(RunningProgram program, FDNewForm01 form, FDNewForm01ViewModel vm, string term, string amount)
        {
            // The term is matched by OptionValue, such as "12" or "6" as passed in. The first
            // maturity option is always the one taken.
            TransferForms.Pick(program, form, "ddlDepositTerm", "DepositTermPopUp", t => t.OptionValue == term);
            TransferForms.Pick(program, form, "ddlMaturityOption", "MaturityPopUp", m => m == vm.MaturityItemsSource.First());
            var entry = form.FindByName<LorvaVel.Corporate.Views.UserControls.EntryItemAmount>("AmountEntry").FindByName<Entry>("customAmount");
            // Casting to IView reaches a settable IsFocused. Focus in, set the text, then focus
            // out imitates a user leaving the field before callers read validity and
            // IsButtonEnable.
            program.Do(() => { ((Microsoft.Maui.IView)entry).IsFocused = true; entry.Text = amount; ((Microsoft.Maui.IView)entry).IsFocused = false; });
        }

        [Fact]
        public void AFixedDepositIsOpenedWithThePinAndTheBankDebitsTheAccount()
        {
            using var program = RunningProgram.LoggedOn("checker01", "Checker#2026");
            // The 1584 value of account 001100000101 is read straight from the bank, with a
            // request whose 1017 is 62, before the deposit is made.
            var before = RunningProgram.Bank.NativeMBGetAccountWithBalanceAsync(new System.Collections.ObjectModel.ObservableCollection<Dictionary<string, string>> { new() { ["1017"] = "62" } }).Result
                .Single(r => r["1017"] == "44" && r["1031"] == "001100000101")["1584"];
            var (form, vm) = OpenTheForm(program);
            // The form preselects 001100000101 as the source account.
            Assert.Equal("001100000101", vm.AccntNumberFrom.Value);

            Fill(program, form, vm, "12", "3000");
            // The interest is already filled in after Fill, before Continue is clicked.
            Assert.Equal("165.00", vm.IntAmount.Value);
            Assert.True(vm.IsButtonEnable);

            program.Do(() => RunningProgram.Descendants<Button>(form).Single(b => b.Text == "Continue").SendClicked());
            var popup = form.FindByName<LorvaVel.Corporate.Views.UserControls.AuthorisationMechanismPopup>("authorisationMechanism");
            program.Until(() => popup.IsVisible);
            program.Do(() => RunningProgram.Tap(Microsoft.Maui.VisualTreeElementExtensions.GetVisualTreeDescendants(popup).OfType<Border>().First(b => b.ClassId == "1827")));
            program.EnterOnPad("246800");

            program.WaitFor<LorvaVel.Corporate.Views.UserControls.DepositedPopup>();
            var deposit = RunningProgram.Call(RunningProgram.Bank.NativeMBRetrieveDepositDetailsAsync, new Dictionary<string, string>()).Where(r => r["1017"] == "109").Last();
            Assert.Equal("12", deposit["1818"]);
            Assert.Equal("3000.00", deposit["1403"]);
            var after = RunningProgram.Bank.NativeMBGetAccountWithBalanceAsync(new System.Collections.ObjectModel.ObservableCollection<Dictionary<string, string>> { new() { ["1017"] = "62" } }).Result
                .Single(r => r["1017"] == "44" && r["1031"] == "001100000101")["1584"];
            // The balance must fall by exactly the 3000 deposited. Parsing to decimal keeps the
            // comparison exact: a before of 10000.00 must give 7000.00 after.
            Assert.Equal(decimal.Parse(before) - 3000m, decimal.Parse(after));
        }
        [Fact]
        public void ADepositBelowTheProductsMinimumOrAboveTheBalanceIsNotOpened()
        {
            using var program = RunningProgram.LoggedOn("checker01", "Checker#2026");
            var (form, vm) = OpenTheForm(program);
            int Deposits() => RunningProgram.Call(RunningProgram.Bank.NativeMBRetrieveDepositDetailsAsync, new Dictionary<string, string>()).Count(r => r["1017"] == "109");
            var before = Deposits();

            // Below the product's minimum (500 USD): the form marks the amount and keeps Continue off.
            Fill(program, form, vm, "6", "100");
            // 100 is below the 500 USD minimum, so the amount is invalid. The expected message is
            // built from the same resource format with the view model's MinBal and MaxBal.
            Assert.True(vm.Amount.IsNotValid);
            Assert.Contains(string.Format(LorvaVel.Shared.Resources.DraraRiaResx.label_fixed_deposit_validation_message, vm.MinBal, vm.MaxBal), global::Start.PagePrinter.Texts(form));
            Assert.False(vm.IsButtonEnable);

            // Above the account's balance: the form lets it through, the bank refuses it after the PIN.
            Fill(program, form, vm, "6", "900000");
            // The second Fill overwrites the first, and 900000 passes the form's checks, so
            // Continue is enabled again.
            Assert.True(vm.IsButtonEnable);
            program.Do(() => RunningProgram.Descendants<Button>(form).Single(b => b.Text == "Continue").SendClicked());
            var popup = form.FindByName<LorvaVel.Corporate.Views.UserControls.AuthorisationMechanismPopup>("authorisationMechanism");
            program.Until(() => popup.IsVisible);
            program.Do(() => RunningProgram.Tap(Microsoft.Maui.VisualTreeElementExtensions.GetVisualTreeDescendants(popup).OfType<Border>().First(b => b.ClassId == "1827")));
            program.EnterOnPad("246800");
            // With no page to wait for after a refusal, Run(2) lets the program keep working
            // before the checks.
            program.Run(2);

            // No DepositedPopup and no new record: the refused deposit left nothing behind.
            Assert.IsNotType<LorvaVel.Corporate.Views.UserControls.DepositedPopup>(program.Shown);
            Assert.Equal(before, Deposits());
        }
        [Fact]
        public void TheDepositFormOpenedBeforeTheBalancesAreFetchedOffersTheAccounts()
        {
            using var program = RunningProgram.LoggedOn("checker01", "Checker#2026");
            // No balances fetched yet, as on the form's first opening right after log-on.
            AppUtility.AccountBalanceResponseList = null;
            program.Do(() => AppUtility.ServiceImpl.GetAllFixedDepositProductType());
            var vm = (FDNewForm01ViewModel)program.WaitFor<FDNewForm01>().BindingContext;
            program.Until(() => vm.DepositTermItemsSource.Count > 0);
            // Even so, the main account must still be preselected once the terms have loaded.
            Assert.Equal("001100000101", vm.AccntNumberFrom.Value);
        }
        [Fact]
        public void ASavingsAccountIsOpenedWithThePinAndFundedFromTheMainAccount()
        {
            using var program = RunningProgram.LoggedOn("checker01", "Checker#2026");
            AppUtility.WebServiceManager.NativeMBGetAccountWithBalanceAsync().Wait();
            // The savings product's card on FixedDepositNew keeps its code as the product chosen.
            AppUtility.MergedDictionaries["Styles"]["fd_product_id"] = "SV-STD";
            // The products are fetched with 1253 set to INTER_ACCOUNT_TRANSFER and handed straight
            // to PushOpenSavingAccount.
            var products = RunningProgram.Call(RunningProgram.Bank.NativeMBGetAllFixedDepositProductTypeAsync, new Dictionary<string, string> { ["1253"] = "INTER_ACCOUNT_TRANSFER" });
            program.Do(() => AppUtility.BankflexUtilityImpl.PushOpenSavingAccount(products));
            var form = program.WaitFor<LorvaVel.Corporate.Views.FixedDepositSavings.FDSavingsNew>();
            var vm = (LorvaVel.Corporate.ViewModel.FixedDepositSavings.FDSavingsNewViewModel)form.BindingContext;
            // Until waits for the currency list, which must exist before one can be chosen.
            program.Until(() => vm.PaymentCurrencyItemsSource.Count > 0);
            Assert.Equal("001100000101", vm.AccntNumberFrom.Value);

            // The currency is set by assigning PopupSelectedItem on the drop-down, not through
            // Pick.
            program.Do(() => form.FindByName<LorvaVel.Corporate.Views.UserControls.PopupDropDown>("CurrencyPopup").PopupSelectedItem = vm.PaymentCurrencyItemsSource.First(c => c.OptionValue == "USD"));
            program.Do(() => form.FindByName<LorvaVel.Corporate.Views.UserControls.EntryItemAmount>("AmountEntry").FindByName<Entry>("customAmount").Text = "1500");
            // The form has exactly one Button, which is clicked to submit.
            program.Do(() => RunningProgram.Descendants<Button>(form).Single().SendClicked());
            var popup = form.FindByName<LorvaVel.Corporate.Views.UserControls.AuthorisationMechanismPopup>("authorisationMechanism");
            program.Until(() => popup.IsVisible);
            program.Do(() => RunningProgram.Tap(Microsoft.Maui.VisualTreeElementExtensions.GetVisualTreeDescendants(popup).OfType<Border>().First(b => b.ClassId == "1827")));
            program.EnterOnPad("246800");

            program.WaitFor<LorvaVel.Corporate.Views.UserControls.DepositedPopup>();
            // The last account record with 1017 equal to 44 and 1264 equal to Corporate Savings is
            // taken as the new account. Its 1584 value must equal the 1500 funded.
            var account = RunningProgram.Bank.NativeMBGetAccountWithBalanceAsync(new System.Collections.ObjectModel.ObservableCollection<Dictionary<string, string>> { new() { ["1017"] = "62" } }).Result
                .Last(r => r["1017"] == "44" && r["1264"] == "Corporate Savings");
            Assert.Equal("1500.00", account["1584"]);
        }
    }
}
