/*
 * Drives the logged-on app through the account summary, an account's details and back, checking
 * what each page shows and how it answers taps. OpenSummary taps the side menu row with ClassId
 * 1957 and waits until the summary's grouped list holds an account. RowOf builds one row from the
 * list's item template so its texts can be read without scrolling. OpenDetails selects an account
 * and waits for its details page, so it needs an open summary first. Each test starts its own
 * RunningProgram and logs on.
 */
using System.Collections.Generic;
using System.Linq;
using LorvaVel.Corporate;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.ViewModel.Account;
using LorvaVel.Corporate.Views.Account;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared;
using LorvaVelCorporate.Tests.Start;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Start;
using Xunit;

namespace LorvaVelCorporate.Tests.Part005
{
    /// <summary>
    /// Jobs 3.1-3.3: the account summary draws each account through its templates, its row menu and
    /// deposit button answer; an account's details show its number, balances and dated rows, and the
    /// overdraft entry only where there is a facility; an account hidden leaves the summary.
    /// </summary>
    [Collection(nameof(StartCollection))]
    public class AccountSummaryTests
    {
        /// <summary>The side menu's accounts entry (1957), tapped; the summary once its accounts are in.</summary>
        internal static (AccountSummary Page, AccountSummaryViewModel Vm) OpenSummary(RunningProgram program)
        {
            // The drawer's flyout content is read as a Layout whose direct StackLayout children
            // are the menu rows; Single throws unless exactly one row carries ClassId 1957.
            var menu = (Layout)((LeftDrawer)program.Window.Page).FlyoutContent;
            program.Do(() => RunningProgram.Tap(menu.Children.OfType<StackLayout>().Single(r => r.ClassId == "1957")));
            var page = program.WaitFor<AccountSummary>();
            var vm = (AccountSummaryViewModel)page.BindingContext;
            // WaitFor only waits for the page, and the accounts come later, so this waits until
            // some group holds at least one account; without it callers could read an empty list.
            program.Until(() => vm.groupedListObs.SelectMany(g => g).Any());
            return (page, vm);
        }

        /// <summary>The account's row as the list draws it from its item template.</summary>
        private static View RowOf(AccountSummary page, ModelAccountSummary account)
        {
            var list = page.FindByName<CollectionView>("AccountSummaryFrame");
            // CreateContent gives a fresh row that is not part of the shown list; it gets the list
            // as Parent and then the account as BindingContext, so its labels fill from that
            // account.
            var row = (View)list.ItemTemplate.CreateContent();
            row.Parent = list;
            row.BindingContext = account;
            return row;
        }

        private static AccountDetails OpenDetails(RunningProgram program, AccountSummary page, AccountSummaryViewModel vm, string number)
        {
            // Selecting the item is what opens the details; First throws if no listed account has
            // that number.
            program.Do(() => page.FindByName<CollectionView>("AccountSummaryFrame").SelectedItem = vm.groupedListObs.SelectMany(g => g).First(a => a.AccountNumber == number));
            return program.WaitFor<AccountDetails>();
        }

        [Fact]
        public void TheSummaryDrawsEachAccountAndTheDetailsShowItsBalancesAndRows()
        {
            using var program = RunningProgram.LoggedOn();
            var (page, vm) = OpenSummary(program);

            // 3.1: each row shows the account's name, number and balance; the group its heading; "..." opens the row's menu.
            var usd = vm.groupedListObs.SelectMany(g => g).Single(a => a.AccountNumber == "001100000101");
            var row = RowOf(page, usd);
            // Empty texts are dropped, and the first five left must be, in this order, the name,
            // the number, the menu marker, the balance and the currency.
            Assert.Equal(new[] { "Acme Trading Co., Ltd.", "001100000101", "[...]", "25,000.00", "USD" }, PagePrinter.Texts(row).Where(t => t != "").Take(5));
            // The group header is built the same way as a row and given the account's group, found
            // by which group contains it.
            var header = (Label)page.FindByName<CollectionView>("AccountSummaryFrame").GroupHeaderTemplate.CreateContent();
            header.BindingContext = vm.groupedListObs.First(g => g.Contains(usd));
            Assert.False(string.IsNullOrEmpty(header.Text));
            // Single checks that the row has exactly one Button, the "..." menu; its click shows
            // the page-level menu named Menuoption.
            program.Do(() => RunningProgram.Descendants<Button>(row).Single().SendClicked());
            Assert.True(page.FindByName<OptionMenu>("Menuoption").IsVisible);
            program.Do(() => RunningProgram.Tap(page.FindByName<StackLayout>("blurbackground")));

            // The deposit button opens the deposits that may be opened.
            program.Do(() => RunningProgram.Tap(RunningProgram.Descendants<Image>(page).Single(i => (i.Source as FontImageSource)?.Glyph == "+")));
            // The deposits page is matched by type name; the message names the page shown instead
            // if ten seconds pass.
            Assert.True(program.RunUntil(() => program.Shown?.GetType().Name == "DepositList", 10), program.Shown?.GetType().Name);
            program.Do(() => program.Shown.Navigation.PopAsync());
            // Waits until the pop has brought the summary back before the next selection.
            program.Until(() => program.Shown == page);

            // 3.2: the USD account: number, product, balances; each row its date and amount; no overdraft entry.
            var details = OpenDetails(program, page, vm, "001100000101");
            var shown = PagePrinter.Texts(details).ToList();
            Assert.Contains("001100000101", shown);
            Assert.Contains("Corporate Current Account", shown);
            Assert.Contains(shown, t => t.Contains("25,000.00"));
            // Single also checks that exactly one "Overdraft" label exists; for the USD account it
            // is there but not visible.
            Assert.False(RunningProgram.Descendants<Label>(details).Single(l => l.Text == "Overdraft").IsVisible);
            var list = details.FindByName<ListView>("TransactionList");
            var detailsVm = (AccountDetailsViewModel)details.BindingContext;
            program.Until(() => detailsVm.ListItemCollection.SelectMany(g => g).Any());
            // The details list is a ListView, so its template yields a ViewCell whose View holds
            // the row's labels.
            var cell = (ViewCell)list.ItemTemplate.CreateContent();
            cell.BindingContext = detailsVm.ListItemCollection.SelectMany(g => g).First(t => t.BOLDTEXT == "Electricity bill");
            var texts = PagePrinter.Texts(cell.View).ToList();
            Assert.Contains(texts, t => t.Contains("320.50"));
            // A transaction row shows exactly three non-empty texts, one of them holding the
            // amount 320.50.
            Assert.Equal(3, texts.Count(t => t != ""));

            // 3.6: the KHR account has an overdraft facility: its entry shows.
            program.Do(() => details.Navigation.PopAsync());
            program.Until(() => program.Shown == page);
            details = OpenDetails(program, page, vm, "001100000102");
            // Until is used because the entry for the KHR account may turn visible only after the
            // page has loaded.
            program.Until(() => RunningProgram.Descendants<Label>(details).Single(l => l.Text == "Overdraft").IsVisible);
        }

        [Fact]
        public void AnAccountHiddenFromItsDetailsLeavesTheSummary()
        {
            using var program = RunningProgram.LoggedOn();
            var (page, vm) = OpenSummary(program);
            var details = OpenDetails(program, page, vm, "001100000102");

            // 3.3: "..." then hide: the summary opens again without the account.
            var menu = details.FindByName<OptionMenu>("Menuoption");
            program.Do(() => RunningProgram.Tap(RunningProgram.Descendants<Label>(details).First(l => l.Text == "...")));
            program.Until(() => menu.IsVisible);
            // The tappable part of the hide item is the parent of its label, not the label itself.
            program.Do(() => RunningProgram.Tap((View)menu.FindByName<Label>("UnhideAccount").Parent));
            // The summary must be a new AccountSummary, not the one opened at the start; up to
            // fifteen seconds are allowed.
            Assert.True(program.RunUntil(() => program.Shown is AccountSummary again && again != page, 15), program.Shown?.GetType().Name);
            var summary = (AccountSummaryViewModel)program.Shown.BindingContext;
            program.Until(() => summary.groupedListObs.SelectMany(g => g).Any());
            Assert.DoesNotContain(summary.groupedListObs.SelectMany(g => g), a => a.AccountNumber == "001100000102");
            Assert.Contains(summary.groupedListObs.SelectMany(g => g), a => a.AccountNumber == "001100000101");

            // The hidden accounts' heading, tapped, asks for the PIN (the pop-up's default): a wrong one is refused on the pad; after the right one the account is listed again.
            var shown = (AccountSummary)program.Shown;
            var list = shown.FindByName<CollectionView>("AccountSummaryFrame");
            var heading = (Label)list.GroupHeaderTemplate.CreateContent();
            heading.Parent = list;
            // The hidden accounts' group is found by its heading, which equals the
            // label_hidden_account resource text.
            heading.BindingContext = summary.groupedListObs.Single(g => g.Heading == LorvaVel.Shared.Resources.BankFlexResx.label_hidden_account);
            program.Do(() => RunningProgram.Tap(heading));
            var ways = shown.FindByName<AuthorisationMechanismPopup>("authorisationMechanism");
            program.Until(() => ways.IsVisible);
            // ClassId 1827 picks the PIN way among the pop-up's choices.
            program.Do(() => RunningProgram.Tap(RunningProgram.Descendants<Border>(ways).First(b => b.ClassId == "1827")));
            // 111111 is refused and the message is read from the shown page; 135790 then goes
            // through and brings the summary back with the account listed again.
            program.EnterOnPad("111111");
            Assert.Equal("The PIN you entered is not correct.", AuthorisationTests.Message(program, program.Shown));
            program.EnterOnPad("135790");
            program.Until(() => program.Shown == shown);
            program.Until(() => summary.groupedListObs.SelectMany(g => g).Any(a => a.AccountNumber == "001100000102"));
        }

        [Fact]
        public void TheSummaryOpenedAgainAfterAnAccountsDetailsStillShowsTheAccountsAndTheTotal()
        {
            using var program = RunningProgram.LoggedOn();
            var (page, vm) = OpenSummary(program);
            var accounts = vm.groupedListObs.SelectMany(g => g).Select(a => a.AccountNumber).ToList();
            // The total's text is kept so it can be compared after the summary opens again; four
            // accounts are expected.
            var total = page.FindByName<Label>("BottomBalance").Text;
            Assert.Equal(4, accounts.Count);

            // 3.1: an account's details, with its history; "..." then set as main: the summary opens again.
            var details = OpenDetails(program, page, vm, "001100000102");
            program.Until(() => ((AccountDetailsViewModel)details.BindingContext).ListItemCollection.SelectMany(g => g).Any());
            var menu = details.FindByName<OptionMenu>("Menuoption");
            program.Do(() => RunningProgram.Tap(RunningProgram.Descendants<Label>(details).First(l => l.Text == "...")));
            program.Until(() => menu.IsVisible);
            program.Do(() => RunningProgram.Tap((View)menu.FindByName<Label>("MainAcct").Parent));
            Assert.True(program.RunUntil(() => program.Shown is AccountSummary again && again != page, 15), program.Shown?.GetType().Name);
            var summary = (AccountSummaryViewModel)program.Shown.BindingContext;
            program.Until(() => summary.groupedListObs.SelectMany(g => g).Any());
            // Both lists are sorted first, so only the set of account numbers counts, not their
            // order.
            Assert.Equal(accounts.OrderBy(a => a), summary.groupedListObs.SelectMany(g => g).Select(a => a.AccountNumber).OrderBy(a => a));
            Assert.Equal(total, program.Shown.FindByName<Label>("BottomBalance").Text);
        }
    }
}
