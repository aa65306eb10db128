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
    }
}
