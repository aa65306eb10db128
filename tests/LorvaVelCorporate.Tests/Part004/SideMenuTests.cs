/*
 * Logs a user on and checks that the drawer's flyout shows the home and log-out labels. It then
 * taps each menu row, found by its ClassId, and waits until the expected page type is the one
 * shown. After every tap the flyout must be closed. The stack is then popped to its root, and the
 * test waits for the same Home instance before the next row, so each entry starts from the same
 * state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LorvaVel.Corporate;
using LorvaVel.Corporate.Views.Home;
using LorvaVel.Shared.Resources;
using LorvaVelCorporate.Tests.Start;
using Microsoft.Maui.Controls;
using Xunit;

namespace LorvaVelCorporate.Tests.Part004
{
    /// <summary>Job 2.1: after log-on the side-menu shell (LeftDrawer) is the main page, with 006's Home first, and its entries open their pages.</summary>
    [Collection(nameof(StartCollection))]
    public class SideMenuTests
    {
        [Fact]
        public void AfterLogOnTheSideMenuShowsTheUserAndEachEntryOpensItsPage()
        {
            using var program = RunningProgram.LoggedOn();
            var drawer = Assert.IsType<LeftDrawer>(program.Window.Page);
            var home = program.WaitFor<Home>();
            // The cast assumes the flyout content is a Layout, and rows are searched among its
            // direct children only, so a row nested deeper or two rows with one ClassId make
            // Single throw.
            var menu = (Layout)drawer.FlyoutContent;
            var texts = global::Start.PagePrinter.Texts(menu).ToList();
            Assert.Contains(BankFlexResx.label_my_accounts_home, texts);
            Assert.Contains(BankFlexResx.label_logout, texts);

            var entries = new Dictionary<string, Type>
            {
                ["1957"] = typeof(LorvaVel.Corporate.Views.Account.AccountSummary),
                ["1956"] = typeof(LorvaVel.Corporate.Views.Transfer.TransferList),
                ["2363"] = typeof(LorvaVel.Corporate.Favorites.BeneficiaryList),
                ["1965"] = typeof(LorvaVel.Corporate.Views.Favorites.FavoritesList),
                ["1071"] = typeof(LorvaVel.Corporate.Views.Rates.ExchangeRate),
                ["1967"] = typeof(LorvaVel.Corporate.Views.BranchATM.Locate2),
                ["1969"] = typeof(LorvaVel.Corporate.Views.Help.Help),
                ["1964"] = typeof(LorvaVel.Corporate.Views.Setting.Settings),
                ["2571"] = typeof(LorvaVel.Corporate.Views.Login.LoginSwapContract),
            };
            foreach (var (id, page) in entries)
            {
                var row = menu.Children.OfType<StackLayout>().Single(r => r.ClassId == id);
                program.Do(() => RunningProgram.Tap(row), 0.3);
                // The message carries the id and the name of the page actually shown, so a timeout
                // after 10 seconds names the row that failed.
                Assert.True(program.RunUntil(() => program.Shown?.GetType() == page, 10), id + ": " + program.Shown?.GetType().Name);
                Assert.False(drawer.FlyoutIsPresented);
                program.Do(() => drawer.Navigation.PopToRootAsync(false), 0.3);
                Assert.True(program.RunUntil(() => program.Shown == home, 5));
            }
        }
    }
}
