/*
 * Checks the two gates TransferListViewModel applies before opening a transfer type. One is a menu
 * ID listed in the comma-separated static AppUtility.MenusDisabled. The other is a facility-locked
 * indicator in the bank's response rows.
 */
using System.Collections.Generic;
using LorvaVel.Corporate.ViewModel.Transfer;
using LorvaVel.Shared;
using Xunit;

namespace LorvaVelCorporate.Tests.Part008
{
    /// <summary>What lets the transfer menu (TransferListViewModel) open a transfer type.</summary>
    public class TransferMenuTests
    {
        [Fact]
        public void AMenuTheBankSwitchedOffOrALockedFacilityOpensNothing()
        {
            var vm = new TransferListViewModel();
            // MenusDisabled is static state shared with other tests, so it is saved here and
            // restored in finally.
            string before = AppUtility.MenusDisabled;
            try
            {
                // The space after the comma does not stop "1369" from counting as disabled.
                AppUtility.MenusDisabled = "2292, 1369";
                Assert.True(vm.IsMenuFunctional("1005"));
                Assert.False(vm.IsMenuFunctional("2292"));
                Assert.False(vm.IsMenuFunctional("1369"));
            }
            finally
            {
                AppUtility.MenusDisabled = before;
            }

            var open = new List<BFDictionary<string, string>> { new BFDictionary<string, string> { ["1017"] = "6", ["1270"] = "N" } };
            // Only the second row, with "1543" set to "Y", makes the list count as locked; the
            // first row alone does not.
            var locked = new List<BFDictionary<string, string>> { new BFDictionary<string, string> { ["1017"] = "6", ["1270"] = "N" }, new BFDictionary<string, string> { ["1017"] = "1", ["1543"] = "Y" } };
            Assert.False(vm.IsTransactionFacilityLockedIndicator(open));
            Assert.True(vm.IsTransactionFacilityLockedIndicator(locked));
        }
    }
}
