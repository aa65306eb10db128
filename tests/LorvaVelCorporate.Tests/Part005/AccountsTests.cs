/*
 * Drives the account screens end to end against RunningProgram.Bank. Each test logs on, opens the
 * account summary through the app's navigation helper, selects an account by number and works on
 * its details page. The helpers copy the user's gestures: selecting a CollectionView item, tapping
 * the "..." label to open the options menu, and raising a ListView row tap with a cell built for
 * the item. BankRow reads the account straight from the bank, so a test can check what a menu
 * action changed there. Waits go through Until and WaitFor, which poll while the view models load
 * asynchronously.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.ViewModel.Account;
using LorvaVel.Corporate.Views.Account;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Xunit;

namespace LorvaVelCorporate.Tests.Part005
{
    /// <summary>Jobs 3.1-3.5: the account summary, one account's details and transactions, its menu, one transaction, blocked funds.</summary>
    [Collection(nameof(LorvaVelCorporate.Tests.Start.StartCollection))]
    public class AccountsTests
    {
        /// <summary>
        /// Setting SelectedItem on the summary's CollectionView is what leads to the details page,
        /// so the item must come from the view model's own grouped list. Waiting first for any item
        /// keeps the selection from running before the load has filled the groups. First throws if
        /// the account number is not listed.
        /// </summary>
        private static AccountDetails OpenDetails(RunningProgram app, string accountNumber)
        {
            AppUtility.BankflexUtilityImpl.PushOpenAccountSummary();
            var summary = app.WaitFor<AccountSummary>();
            var vm = (AccountSummaryViewModel)summary.BindingContext;
            app.Until(() => vm.groupedListObs.SelectMany(g => g).Any());
            summary.FindByName<CollectionView>("AccountSummaryFrame").SelectedItem = vm.groupedListObs.SelectMany(g => g).First(a => a.AccountNumber == accountNumber);
            return app.WaitFor<AccountDetails>();
        }

        /// <summary>The account's row as the bank now holds it.</summary>
        private static Dictionary<string, string> BankRow(string accountNumber) =>
            RunningProgram.Call(RunningProgram.Bank.NativeMBGetAccountDetailsAsync, new Dictionary<string, string> { { "1031", accountNumber } }).Single();

        private static void TapMenu(RunningProgram app, AccountDetails details, string option)
        {
            var menu = details.FindByName<OptionMenu>("Menuoption");
            app.Do(() => RunningProgram.Tap(details.GetVisualTreeDescendants().OfType<Label>().First(l => l.Text == "...")));
            app.Until(() => menu.IsVisible);
            // The tap goes to the named label's parent view, not to the label itself; the menu
            // must be visible first, which the wait above ensures.
            app.Do(() => RunningProgram.Tap((View)menu.FindByName<Label>(option).Parent));
        }

        /// <summary>
        /// First throws when no label has exactly this text, so a changed caption fails the test at
        /// this lookup.
        /// </summary>
        private static Label Labelled(Page page, string text) => page.GetVisualTreeDescendants().OfType<Label>().First(l => l.Text == text);

        /// <summary>Taps the row of a grouped list as a finger would: the list selects the item, then the row's cell hears the tap.</summary>
        private static void TapRow(RunningProgram app, ListView list, System.Func<object, bool> pick)
        {
            // ItemsSource is read as a sequence of groups, each itself a sequence. NotifyRowTapped
            // needs the group's index and the item's index within that group. If nothing matches,
            // FindIndex gives -1 and groups[-1] throws.
            var groups = ((System.Collections.IEnumerable)list.ItemsSource).Cast<System.Collections.IEnumerable>().ToList();
            var group = groups.FindIndex(g => g.Cast<object>().Any(pick));
            var items = groups[group].Cast<object>().ToList();
            // The cell is created from the list's item template, parented to the list and bound to
            // the picked item, so the tap reaches a cell with the binding a realised row would
            // have.
            var cell = (Cell)list.ItemTemplate.CreateContent();
            cell.Parent = list;
            cell.BindingContext = items.First(pick);
            app.Do(() => list.NotifyRowTapped(group, items.FindIndex(i => pick(i)), cell));
        }

        [Fact]
        public void TheSummaryListsTheCompanysAccountsAndOneOpensWithItsTransactions()
        {
            using var app = new RunningProgram();
            app.LogOnOrFail();

            AppUtility.BankflexUtilityImpl.PushOpenAccountSummary();
            var summary = app.WaitFor<AccountSummary>();
            var vm = (AccountSummaryViewModel)summary.BindingContext;
            app.Until(() => vm.groupedListObs.SelectMany(g => g).Any());
            var accounts = vm.groupedListObs.SelectMany(g => g).ToList();
            // The grouped list is flattened first, so the two accounts may sit in the same group
            // or in different groups.
            Assert.Contains(accounts, a => a.AccountNumber == "001100000101");
            Assert.Contains(accounts, a => a.AccountNumber == "001100000102");

            summary.FindByName<CollectionView>("AccountSummaryFrame").SelectedItem = accounts.First(a => a.AccountNumber == "001100000101");
            var details = app.WaitFor<AccountDetails>();
            var detailsVm = (AccountDetailsViewModel)details.BindingContext;
            app.Until(() => detailsVm.ListItemCollection.SelectMany(g => g).Any());
            Assert.Contains(detailsVm.ListItemCollection.SelectMany(g => g), t => t.BOLDTEXT == "Incoming transfer");
        }

        [Fact]
        public void TheAccountMenuSetsMainMutesAlertsDownloadsTheStatementAndHides()
        {
            using var app = new RunningProgram();
            app.LogOnOrFail();
            var details = OpenDetails(app, "001100000102");

            TapMenu(app, details, "MainAcct");
            // Menu actions reach the bank asynchronously, so the bank's row is polled until the
            // field reads Y; the previously listed account must then read N.
            app.Until(() => BankRow("001100000102")["1750"] == "Y");
            Assert.Equal("N", BankRow("001100000101")["1750"]);

            TapMenu(app, details, "UnmuteNotification");
            app.Until(() => BankRow("001100000102")["1870"] == "Y");

            TapMenu(app, details, "AcctStatement");
            var popup = details.FindByName<AccountStatementPopup>("AccountStatementPopUp");
            app.Until(() => popup.IsVisible);
            // The statement is expected as a text file in the temp folder, named after the
            // account. Deleting it first means the later File.Exists check can only pass on a new
            // download.
            var file = Path.Combine(Path.GetTempPath(), "Statement_001100000102.txt");
            File.Delete(file);
            app.Do(() =>
            {
                // Both taps run in one dispatch: first the frame whose ClassId is "0", then the
                // frame named framePDF.
                RunningProgram.Tap(popup.GetVisualTreeDescendants().OfType<Frame>().First(f => f.ClassId == "0"));
                RunningProgram.Tap(popup.FindByName<Frame>("framePDF"));
            });
            // The page size is picked from the sizes the bank allows.
            app.Choose(popup.FindByName<EntryItemText>("pageSize"), popup.FindByName<PopupDropDown>("pageSizePopup"), s => ((LorvaVel.Shared.Models.PopupDropDownModel)s).OptionValue == "20");
            // Choose works through the drop-down pop-up, and the value is read back from the
            // entry, so a pick the pop-up did not apply fails here.
            Assert.Equal("20", popup.FindByName<EntryItemText>("pageSize").InputText);
            app.Do(() => popup.FindByName<Button>("btnDownload").SendClicked());
            app.Until(() => File.Exists(file));
            Assert.Contains("statement of account 001100000102", File.ReadAllText(file));

            TapMenu(app, details, "UnhideAccount");
            app.Until(() => BankRow("001100000102")["1753"] == "N");
        }

        [Fact]
        public void ATransactionOpensWithItsDetailsAndItsReceipt()
        {
            using var app = new RunningProgram();
            app.LogOnOrFail();
            var details = OpenDetails(app, "001100000101");
            var vm = (AccountDetailsViewModel)details.BindingContext;
            app.Until(() => vm.ListItemCollection.SelectMany(g => g).Any());

            // The predicate casts every item to transactionModel, so the list must hold only that
            // type.
            TapRow(app, details.FindByName<ListView>("TransactionList"), t => ((transactionModel)t).BOLDTEXT == "Electricity bill");
            var transaction = app.WaitFor<LorvaVel.Corporate.Account.TransactionDetails>();
            Assert.Equal("Electricite du Cambodge", transaction.FindByName<Label>("ValbeneficiaryName").Text);
            var id = transaction.FindByName<Label>("lblTransactionId").Text;

            // The receipt's file name is built from the transaction id shown on the details page,
            // so the id has to be read before the PDF label is tapped.
            var file = Path.Combine(Path.GetTempPath(), $"Receipt_{id}.txt");
            File.Delete(file);
            app.Do(() => RunningProgram.Tap(transaction.FindByName<Label>("lblPdf")));
            app.Until(() => File.Exists(file));
            Assert.Contains("Debit: 320.50 USD", File.ReadAllText(file));
        }

        [Fact]
        public void ATransferMadeInTheAppIsRepeatedFromItsTransaction()
        {
            // The checker's own transfers are carried out at once: one made with his PIN is on the account.
            using var app = RunningProgram.LoggedOn("checker01", "Checker#2026");
            // The transfer is made through the bank call directly, with the PIN fields, not
            // through the screens. The details list is then polled until a transaction flagged
            // IsInBankFlex appears.
            RunningProgram.Call(RunningProgram.Bank.NativeMBPerformInterAccountTransferForCreateAsync, new Dictionary<string, string>
                { { "1078", "001100000101" }, { "1058", "001100000102" }, { "1036", "100.00" }, { "1043", "USD" }, { "1233", "1827" }, { "1084", "246800" } });
            var details = OpenDetails(app, "001100000101");
            var vm = (AccountDetailsViewModel)details.BindingContext;
            app.Until(() => vm.ListItemCollection.SelectMany(g => g).Any(t => t.IsInBankFlex));

            TapRow(app, details.FindByName<ListView>("TransactionList"), t => ((transactionModel)t).IsInBankFlex && ((transactionModel)t).AMOUNT.Contains("100"));
            var transaction = app.WaitFor<LorvaVel.Corporate.Account.TransactionDetails>();
            var repeat = transaction.FindByName<Frame>("btnRepeatRefund");
            app.Until(() => repeat.IsVisible);
            app.Do(() => RunningProgram.Tap(repeat));
            // The form opens filled from the transaction and priced by the bank; Continue, the OTP, and the bank carries it out again.
            var form = app.WaitFor<LorvaVel.Corporate.Views.Transfer.BetweenYourAccount.TransferBetweenYourAccount>();
            var transfer = (LorvaVel.Corporate.ViewModel.Transfer.BetweenYourAccountViewModel)form.BindingContext;
            // Run lets the form's asynchronous filling and pricing settle before the tuple
            // compares both accounts, the debit amount and the KHR equivalent.
            app.Run();
            Assert.Equal(("001100000101", "001100000102", "100.00", "408,000.00 KHR"), (transfer.TransferFromItemSelected.AccountNumber, transfer.TransferToItemSelected.AccountNumber, transfer.DebitAmount.Value, transfer.EquiAmount));
            app.Do(() => form.FindByName<EntryItemEditor>("txtTransferPurpose").InputText = "Float top-up");
            app.Until(() => transfer.IsButtonEnable);
            app.Do(() => form.GetVisualTreeDescendants().OfType<Button>().First(b => b.Text == "Continue").SendClicked());
            LorvaVelCorporate.Tests.Part007.OwnAccountTransferJourneyTests.ConfirmWithOtp(app, app.WaitFor<LorvaVel.Corporate.Views.Transfer.BetweenYourAccount.BetweenYourAccountsReview>());
            app.WaitFor<BankFlexModalPopup>();
            // Two rows of kind INTER_ACCOUNT_TRANSFER at 100.00 are expected: the one made at the
            // start and the one carried out again from the repeated form.
            Assert.Equal(2, RunningProgram.Call(RunningProgram.Bank.NativeMBRetrieveListForMaintainFundsTransferAsync, new Dictionary<string, string>())
                .Count(r => r.GetValueOrDefault("1444") == "INTER_ACCOUNT_TRANSFER" && r.GetValueOrDefault("1036") == "100.00"));
        }

        [Fact]
        public void TheFundsHeldOnAnAccountAreListedWithTheirDetails()
        {
            using var app = new RunningProgram();
            app.LogOnOrFail();
            var account = OpenDetails(app, "001100000101");

            // Tapping the Blocked caption opens the held-funds page. Its 750.00 USD total is
            // checked among all texts printed from the page.
            app.Do(() => RunningProgram.Tap(Labelled(account, "Blocked")));
            var blocked = app.WaitFor<LorvaVel.Corporate.Account.BlockedTransactions>();
            Assert.Contains("750.00 USD", global::Start.PagePrinter.Texts(blocked));
            // The list is read through RunningProgram.Private. SelectMany flattens its groups, and
            // Single requires exactly one hold across them.
            var list = RunningProgram.Private<ListView>(blocked, "TransactionList");
            var hold = ((IEnumerable<BlockedAccountsTransactionModel>)list.ItemsSource).SelectMany(g => g).Single();
            Assert.Equal("Mekong Supplies Co.", hold.ContraPartyName);

            // As in TapRow, a ViewCell is built from the template and bound to the hold, but here
            // the tap goes to the cell's View instead of through NotifyRowTapped.
            var cell = (ViewCell)list.ItemTemplate.CreateContent();
            cell.Parent = list;
            cell.BindingContext = hold;
            app.Do(() => RunningProgram.Tap(cell.View));
            var details = app.WaitFor<LorvaVel.Corporate.Account.BlockedTransactionDetails>();
            Assert.Contains("Cheque deposit awaiting clearing", global::Start.PagePrinter.Texts(details));
        }

        [Fact]
        public void TheHistoryFiltersMoneyInAndOutAndAnAccountWithoutHoldsSaysSo()
        {
            using var app = new RunningProgram();
            app.LogOnOrFail();
            var details = OpenDetails(app, "001100000101");
            var vm = (AccountDetailsViewModel)details.BindingContext;
            app.Until(() => vm.ListItemCollection.SelectMany(g => g).Any());
            // Shown re-reads the view model on every call, so it reflects the filter applied by
            // the last tab click. Tab takes the first button with exactly that caption.
            string[] Shown() => vm.ListItemCollection.SelectMany(g => g).Select(t => t.BOLDTEXT).ToArray();
            Button Tab(string text) => details.GetVisualTreeDescendants().OfType<Button>().First(b => b.Text == text);

            app.Do(() => Tab("In").SendClicked());
            Assert.Equal(new[] { "Incoming transfer" }, Shown());
            app.Do(() => Tab("Out").SendClicked());
            Assert.Equal(new[] { "Electricity bill" }, Shown());

            // The KHR account has no funds held: the bank says so and the account stays shown.
            details = OpenDetails(app, "001100000102");
            app.Do(() => RunningProgram.Tap(Labelled(details, "Blocked")));
            // Assert.Same shows that no page was pushed: the message appears on the same details
            // instance.
            Assert.Same(details, app.Shown);
            Assert.Contains("There are no blocked funds on this account.", global::Start.PagePrinter.Texts(details));
        }

        /// <summary>3.7: no menu or tile opens this page; it is reached by its registered route.</summary>
        [Fact]
        public void TheBalanceInViewTogglesItsAccountMenu()
        {
            using var app = new RunningProgram();
            app.LogOnOrFail();
            // The page is opened by its route name alone. The option button shows the menu, and a
            // tap on the blurred background hides it again.
            AppUtility.BankflexUtilityImpl.NavigateToAsync("AccountBalanceIn");
            var page = app.WaitFor<AccountBalanceIn>();
            var menu = RunningProgram.Private<OptionMenu>(page, "Menuoption");

            app.Do(() => RunningProgram.Private<Button>(page, "option").SendClicked());
            app.Until(() => menu.IsVisible);
            app.Do(() => RunningProgram.Tap(RunningProgram.Private<StackLayout>(page, "blurbackground")));
            app.Until(() => !menu.IsVisible);
        }
    }
}
