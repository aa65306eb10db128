/*
 * Opens the beneficiary list the way the side menu does, checks the names and an account number it
 * loads, then checks that typing in the search bar narrows the view model's data source. Pump runs
 * the pending work and returns the page now shown, which is why it follows both the service call
 * and the text change.
 */
using System.Linq;
using LorvaVel.Corporate.Favorites;
using LorvaVel.Corporate.ViewModel.Favourite;
using LorvaVel.Shared;
using Microsoft.Maui.Controls;
using Xunit;

namespace LorvaVelCorporate.Tests.Part006
{
    /// <summary>Job 6.5: the beneficiary list, opened as the side menu opens it (SearchBeneficiary, then PushOpenBeneficiaryList).</summary>
    [Collection(nameof(LorvaVelCorporate.Tests.Start.StartCollection))]
    public class BeneficiaryListTests
    {
        [Fact]
        public void TheCompanysBeneficiariesAreListedAndTheSearchNarrowsThem()
        {
            using var program = RunningProgram.LoggedOn();

            AppUtility.ServiceImpl.GetBeneficiaryList();
            var page = Assert.IsType<BeneficiaryList>(program.Pump());

            var vm = (BeneficiaryListViewModel)page.BindingContext;
            Assert.Equal(new[] { "Mekong Supplies Co.", "Kampot Pepper Farm", "Rhein Maschinen GmbH" }, vm.BeneficiaryListDataSource.Select(b => b.BeneficiaryName).ToArray());
            Assert.Equal("998877665", vm.BeneficiaryListDataSource[1].AccountNumber);

            // The user types into the search bar.
            page.FindByName<LorvaVel.Corporate.UserControls.EntryItemSearch>("searchBar").FindByName<SearchBar>("searchBar").Text = "pepper";
            // The inner SearchBar sits inside the EntryItemSearch control, and both are named
            // searchBar. The filtered result is read after Pump.
            program.Pump();

            // The same BeneficiaryListDataSource property is read again, so the filter acts on
            // that collection. For the lowercase "pepper" to find the one capitalised name, the
            // match has to ignore case.
            Assert.Equal(new[] { "Kampot Pepper Farm" }, vm.BeneficiaryListDataSource.Select(b => b.BeneficiaryName).ToArray());
        }
    }
}
