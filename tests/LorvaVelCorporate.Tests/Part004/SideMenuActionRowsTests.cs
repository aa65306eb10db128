using System;
using System.Collections.Generic;
using LorvaVel.Corporate;
using LorvaVelCorporate.Tests.Start;
using Microsoft.Maui.Controls;
using Xunit;

namespace LorvaVelCorporate.Tests.Part004
{
    [Collection(nameof(StartCollection))]
    public class SideMenuActionRowsTests
    {
        /// <summary>
        /// The side menu's rows for the drawer's own actions that no menu id reaches: e-wallet transfer, standing orders,
        /// corporate templates and security tips each open their page (through the bank's answer where they ask it) and
        /// close the drawer.
        /// </summary>
        [Fact]
        public void EachActionRowOpensItsPage()
        {
            using var program = RunningProgram.LoggedOn();
            var drawer = Assert.IsType<LeftDrawer>(program.Window.Page);
            var rows = new Dictionary<string, Type>
            {
                ["SLWalletTransfer"] = typeof(LorvaVel.Corporate.Views.eWallet.Wallet),
                ["SLStandingOrder"] = typeof(LorvaVel.Corporate.Views.Transfer.TransferStandingOrder.TransferStandingOrder),
                ["SLPaymentTemplate"] = typeof(LorvaVel.Corporate.Favorites.PaymentTemplate),
                ["SLSecurityTips"] = typeof(LorvaVel.Corporate.SecurityTips.SecurityTipsList),
            };
            var home = program.Shown;
            foreach (var (name, page) in rows)
            {
                program.Do(() => drawer.FlyoutIsPresented = true, 0.1);
                program.Do(() => RunningProgram.Tap(drawer.FindByName<StackLayout>(name)), 0.3);
                Assert.True(program.RunUntil(() => program.Shown?.GetType() == page, 10), name + ": " + program.Shown?.GetType().Name);
                Assert.False(drawer.FlyoutIsPresented);
                program.Do(() => drawer.Navigation.PopToRootAsync(false), 0.3);
                Assert.True(program.RunUntil(() => program.Shown == home, 5));
            }
        }
    }
}
