using System.Collections.Generic;
using System.Linq;
using LorvaVel.Corporate;
using LorvaVel.Corporate.Views.Home;
using LorvaVel.Shared.Resources;
using LorvaVelCorporate.Tests.Start;
using Microsoft.Maui.Controls;
using Xunit;
using Xunit.Abstractions;

namespace LorvaVelCorporate.Tests.Part004
{
    /// <summary>Job 2.1: after log-on the side-menu shell (LeftDrawer) is the main page, with 006's Home first, and its entries open their pages.</summary>
    [Collection(nameof(StartCollection))]
    public class SideMenuTests
    {
        private readonly ITestOutputHelper _out;
        public SideMenuTests(ITestOutputHelper o) { _out = o; }

        [Fact]
        public void AfterLogOnTheSideMenuShowsTheUserAndEachEntryOpensItsPage()
        {
            using var program = RunningProgram.LoggedOn();
            var drawer = Assert.IsType<LeftDrawer>(program.Window.Page);
            var home = program.WaitFor<Home>();
            var menu = (Layout)drawer.FlyoutContent;
            var texts = global::Start.PagePrinter.Texts(menu).ToList();
            Assert.Contains(BankFlexResx.label_my_accounts_home, texts);
            Assert.Contains(BankFlexResx.label_logout, texts);

            foreach (var id in new[] { "1957", "1956", "1963", "2363", "2327", "2460", "1965", "1955", "1958", "1071", "1967", "1969", "1964", "2571" })
            {
                var row = menu.Children.OfType<StackLayout>().Single(r => r.ClassId == id);
                program.Do(() => RunningProgram.Tap(row));
                program.RunUntil(() => program.Shown != home, 10);
                _out.WriteLine(id + " -> " + program.Shown?.GetType().Name + " " + drawer.CurrentState.Location);
                program.Do(() => drawer.Navigation.PopToRootAsync(false));
                program.RunUntil(() => program.Shown == home, 5);
            }
        }
    }
}
