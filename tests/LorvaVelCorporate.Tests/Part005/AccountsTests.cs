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
        [Fact]
        public void TheSummaryListsTheCompanysAccountsAndOneOpensWithItsTransactions()
        {
            using var app = new ViewsHarness();
            app.LogOnAsMaker();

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
