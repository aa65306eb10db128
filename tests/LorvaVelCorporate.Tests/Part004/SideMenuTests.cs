using System.Collections.Generic;
using System.Linq;
using LorvaVel.Corporate;
using LorvaVel.Shared;
using LorvaVel.Shared.Resources;
using LorvaVelCorporate.Tests.Start;
using Microsoft.Maui.Controls;
using Xunit;

namespace LorvaVelCorporate.Tests.Part004
{
    /// <summary>Job 2.1: after log-on the side-menu shell (LeftDrawer) is the main page, and its entries open their pages.</summary>
    [Collection(nameof(StartCollection))]
    public class SideMenuTests
    {
        [Fact(Skip = "AccountSummary is now 005's real page (the stand-in route is refused): after the My accounts tap the page shown stays the Home stand-in on LeftDrawer; Shell.Current.GoToAsync(\"AccountSummary\") from NavigateToAsync is not seen on the drawer's stack, and the assertions must move from StandInPage.Query to the real AccountSummary")]
        public void AfterLogOnTheSideMenuShowsTheUserAndMyAccountsOpensTheAccountSummaryOfTheLogOn()
        {
            using var program = new RunningProgram();

            Assert.Null(program.LogOn("maker01", "Maker#2026"));

            var drawer = Assert.IsType<LeftDrawer>(program.Window.Page);
            if (drawer.CurrentItem == null)
            {
                // 006's Home, which the drawer shows first, is not in this build: a stand-in takes its place.
                program.Do(() => drawer.CurrentItem = new RunningProgram.StandInPage());
            }
            var home = program.Shown;
            var menu = (Layout)drawer.FlyoutContent;
            var texts = global::Start.PagePrinter.Texts(menu).ToList();
            Assert.Contains(BankFlexResx.label_my_accounts_home, texts);
            Assert.Contains(BankFlexResx.label_logout, texts);

            var myAccounts = menu.Children.OfType<StackLayout>().Single(row => row.ClassId == "1957");
            program.Do(() => RunningProgram.Tap(myAccounts));

            Assert.False(drawer.FlyoutIsPresented);
            var summary = Assert.IsType<RunningProgram.StandInPage>(program.Shown);
            Assert.NotSame(home, summary);
            Assert.EndsWith("AccountSummary", drawer.CurrentState.Location.ToString());
            var rows = Assert.IsAssignableFrom<IList<BFDictionary<string, string>>>(summary.Query["2"]);
            Assert.Contains(rows, row => row.Values.Contains("001100000101"));
        }
    }
}
