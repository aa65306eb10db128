/*
 * Opens the locations page from the logged-on side menu and checks that its list and map pins
 * follow the bank's branch and ATM data. The bank's rows are read directly, filtered by the value
 * under key 1284, and their address field is compared in order with both the view model's list and
 * the pins. The check runs once for the page's first view and again after the ATM button is
 * clicked.
 */
using System.Collections.Generic;
using System.Linq;
using LorvaVel.Corporate;
using LorvaVel.Corporate.ViewModel.Location;
using LorvaVel.Corporate.Views.BranchATM;
using LorvaVel.Shared;
using LorvaVelCorporate.Tests.Start;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Maps;
using Xunit;

namespace LorvaVelCorporate.Tests.Part006
{
    /// <summary>Job 12.3: the bank's branches and ATMs, from the side menu's locations entry (the map is a stand-in).</summary>
    [Collection(nameof(StartCollection))]
    public class LocateTests
    {
        [Fact]
        public void TheLocationsShowTheBanksBranchesThenItsAtms()
        {
            using var program = RunningProgram.LoggedOn();
            var drawer = Assert.IsType<LeftDrawer>(program.Window.Page);
            program.Do(() => RunningProgram.Tap(((Layout)drawer.FlyoutContent).Children.OfType<StackLayout>().Single(r => r.ClassId == "1967")));
            var page = program.WaitFor<Locate2>();
            var vm = (VMLocate)page.BindingContext;
            var bank = RunningProgram.Call(RunningProgram.Bank.NativeMBGetBranchAtmLocationDetailsAsync, new Dictionary<string, string>());
            string[] Addresses(string kind) => bank.Where(r => r["1284"] == kind).Select(r => r["1469"]).ToArray();

            // Branches first: the list and the map's pins.
            var map = page.FindByName<Map>("locateOnMap");
            // The pins arrive after the page shows, and the RunUntil result is asserted so that a
            // timeout fails here rather than at a later comparison.
            Assert.True(program.RunUntil(() => map.Pins.Count > 0));
            Assert.Equal(Addresses("1"), vm.LocationDetailBySearchType.Select(l => l.AddressLine1));
            Assert.Equal(Addresses("1"), map.Pins.Select(p => p.Address));

            // Both the list and the pins are compared as soon as Do returns, with no wait, so the
            // switch to ATMs must be complete by then.
            program.Do(() => page.FindByName<Button>("btnATM").SendClicked());
            Assert.Equal(Addresses("2"), vm.LocationDetailBySearchType.Select(l => l.AddressLine1));
            Assert.Equal(Addresses("2"), map.Pins.Select(p => p.Address));
        }
    }
}
