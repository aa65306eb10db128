using System.Collections.Generic;
using System.Linq;
using LorvaVel.Corporate.ViewModel.FixedDeposit;
using LorvaVel.Corporate.Views.FixedDeposit;
using LorvaVel.Shared;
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
            program.Do(() => AppUtility.DrarariaUtilityImpl.NavigateToAsync("FixedDeposit", new Dictionary<string, object>()));
            var page = program.WaitFor<FixedDeposit>();
            var list = page.FindByName<CollectionView>("sfixedlist");
            program.Until(() => list.ItemsSource != null);
            return (page, list, ((IEnumerable<ProductList>)list.ItemsSource).SelectMany(g => g).ToList());
        }

        [Fact]
        public void MyDepositsAreListedAndTheMaturedOneShowsItsTerms()
        {
            using var program = RunningProgram.LoggedOn();
            var (_, list, rows) = OpenMyDeposits(program);

            var matured = rows.Single(d => d.accountNumber == "001800000401");
            Assert.True(matured.Matured);
            Assert.Equal("5.50", matured.intrestRate);

            program.Do(() => list.SelectedItem = matured);
            var details = program.WaitFor<FDMatured>();
            var vm = (FDMaturedViewModel)details.BindingContext;
            Assert.StartsWith("10,000.00", vm.Amount);
            Assert.Equal("5.50 % p.a", vm.IntRate);
            Assert.Equal("Principal and interest to account", vm.MaturityOpt);
            Assert.StartsWith("10,", vm.MatureAmount);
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
            Assert.Equal("Processed", opened.Single(r => r["1017"] == "50")["1473"]);

            var (_, list, rows) = OpenMyDeposits(program);
            var running = rows.Single(d => !d.Matured && d.availableBalance.StartsWith("2,000.00"));
            program.Do(() => list.SelectedItem = running);
            var details = program.WaitFor<FDOnGoing>();
            var vm = (FDOnGoingViewModel)details.BindingContext;
            Assert.Equal("Fixed Deposit", vm.AccountName);
            Assert.Equal("4.00 % p.a", vm.IntRate);

            program.Do(() => RunningProgram.Descendants<Button>(details).Single().SendClicked());
            var operations = program.WaitFor<FixedDepositOperations>();
            Assert.Equal("Fixed Deposit", ((FixedDepositOperationsViewModel)operations.BindingContext).AccountName);
        }
        [Fact]
        public void ADepositProductIsChosenFromTheNewButtonAndItsTermsAreShown()
        {
            using var program = RunningProgram.LoggedOn();
            var (page, _, _) = OpenMyDeposits(program);

            program.Do(() => RunningProgram.Tap(RunningProgram.Descendants<Image>(page).Single(i => i.GestureRecognizers.Count > 0)));
            var products = program.WaitFor<FixedDepositNew>();
            var list = products.FindByName<ListView>("FixedDepositColVw");
            Assert.Contains(((FixedDepositNewViewModel)products.BindingContext).FDList, p => p.HeadlineText == "Fixed Deposit");

            program.Do(() => RunningProgram.TapRow(list, p => ((NewFixedDepositList)p).classID == "FD-STD"));
            var terms = program.WaitFor<LorvaVel.Corporate.Views.TermsAndConditions.TermsAndConditions>();
            Assert.Contains("early withdrawal", terms.FindByName<Label>("DynamicTermsText").Text);
        }
    }
}
