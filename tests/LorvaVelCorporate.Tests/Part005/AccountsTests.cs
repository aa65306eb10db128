using System.Collections.Generic;
using System.Linq;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.ViewModel.Account;
using LorvaVel.Corporate.Views.Account;
using LorvaVel.Shared;
using Microsoft.Maui.Controls;
using Xunit;

namespace LorvaVelCorporate.Tests.Part005
{
    /// <summary>Jobs 3.1 and 3.2: the account summary, then one account's details and transactions.</summary>
    [Collection(nameof(LorvaVelCorporate.Tests.Start.StartCollection))]
    public class AccountsTests
    {
        private static AccountDetails OpenDetails(RunningProgram app, string accountNumber)
        {
            AppUtility.BankflexUtilityImpl.PushOpenAccountSummary();
            var summary = app.WaitFor<AccountSummary>();
            var vm = (AccountSummaryViewModel)summary.BindingContext;
            app.Until(() => vm.groupedListObs.SelectMany(g => g).Any());
            summary.FindByName<CollectionView>("AccountSummaryFrame").SelectedItem = vm.groupedListObs.SelectMany(g => g).First(a => a.AccountNumber == accountNumber);
            return app.WaitFor<AccountDetails>();
        }

        [Fact]
        public void TheKhrAccountIsMadeTheMainAccountFromItsMenu()
        {
            using var app = new RunningProgram();
            app.LogOnOrFail();
            var details = OpenDetails(app, "001100000102");

            RunningProgram.Tap(Microsoft.Maui.VisualTreeElementExtensions.GetVisualTreeDescendants(details).OfType<Label>().First(l => l.Text == "..."));
            var menu = details.FindByName<LorvaVel.Corporate.Views.UserControls.OptionMenu>("Menuoption");
            app.Until(() => menu.IsVisible);
            RunningProgram.Tap((View)menu.FindByName<Label>("MainAcct").Parent);

            app.Until(() =>
            {
                var rows = RunningProgram.Bank.NativeMBGetAccountWithBalanceAsync(new System.Collections.ObjectModel.ObservableCollection<System.Collections.Generic.Dictionary<string, string>>
                    { new System.Collections.Generic.Dictionary<string, string> { { "1017", "62" } } }).Result;
                return rows.Any(r => r.GetValueOrDefault("1031") == "001100000102" && r.GetValueOrDefault("1750") == "Y");
            });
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
            Assert.Contains(accounts, a => a.AccountNumber == "001100000101");
            Assert.Contains(accounts, a => a.AccountNumber == "001100000102");

            var list = summary.FindByName<CollectionView>("AccountSummaryFrame");
            list.SelectedItem = accounts.First(a => a.AccountNumber == "001100000101");

            var details = app.WaitFor<AccountDetails>();
            var detailsVm = (LorvaVel.Corporate.ViewModel.Account.AccountDetailsViewModel)details.BindingContext;
            app.Until(() => detailsVm.ListItemCollection.SelectMany(g => g).Any());
        }
    }
}
