using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using LorvaVel.Corporate;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.ViewModel.Home;
using LorvaVel.Corporate.Views.Home;
using LorvaVel.Shared;
using LorvaVelCorporate.Tests.Start;
using Microsoft.Maui.Controls;
using Xunit;

namespace LorvaVelCorporate.Tests.Part006
{
    /// <summary>Jobs 2.2 (the dashboard after log-on) and 2.5 (the guest home before it).</summary>
    [Collection(nameof(StartCollection))]
    public class HomeTests
    {
        [Fact]
        public void TheDashboardShowsTheAccountsTotalAtTheBanksRateAndItsTilesOpenTheirPages()
        {
            using var program = RunningProgram.LoggedOn();
            // The user's home menu, as the personalisation page saves it with the bank; the next log-on brings it.
            RunningProgram.Call(RunningProgram.Bank.NativeMBSavePersonalizationSettingsAsync, new Dictionary<string, string> { ["1971"] = "MYACCOUNTS,TRANSFERS" });
            Assert.Null(program.LogOn());
            var home = program.WaitFor<Home>();
            var balance = RunningProgram.Private<Label>(home, "BottomBalance");
            Assert.True(program.RunUntil(() => !string.IsNullOrEmpty(balance.Text)));

            // USD 25,000 and KHR 40,000,000 at the bank's KHR rate, in the base currency.
            var khr = RunningProgram.Call(RunningProgram.Bank.NativeMBGetCommercialExchangeRatesAsync, new Dictionary<string, string>()).First(r => r.GetValueOrDefault("1043") == "KHR");
            var total = 25000m + 40000000m / decimal.Parse(khr["1044"], CultureInfo.InvariantCulture);
            Assert.Equal(total.ToString("N2", CultureInfo.InvariantCulture) + " USD", balance.Text);
            var vm = (HomeViewModel)home.BindingContext;
            // The two current accounts and the matured deposit.
            Assert.StartsWith("3 ", vm.TotalNumbersOfAccounts);
            Assert.Equal(new[] { "1956", "1957" }, vm.ItemCollectionOfPrivileges.Select(t => t.FrameID).OrderBy(id => id));
            // The second log-on's home did not empty the cached balances the forms read.
            Assert.Contains(AppUtility.AccountBalanceResponseList, r => r.GetValueOrDefault("1017") == "44");

            // The transfers tile, as the menu grid draws it, opens the transfer menu.
            var grid = RunningProgram.Private<CollectionView>(home, "privilegeCollection");
            var tile = (StackLayout)grid.ItemTemplate.CreateContent();
            tile.BindingContext = vm.ItemCollectionOfPrivileges.Single(t => t.FrameID == "1956");
            program.Do(() => RunningProgram.Tap((View)tile.Children[0]));
            program.WaitFor<LorvaVel.Corporate.Views.Transfer.TransferList>();
        }

        [Fact]
        public void TheGuestHomeOpensTheRatesAndTheHelplineWithoutLogOn()
        {
            using var program = new RunningProgram();
            // The welcome guide's guest mode.
            program.Do(() => AppUtility.BankflexUtilityImpl.PushOpenHomeGuest(null));
            var guest = program.WaitFor<HomeGuest>();
            View Tile(string id) => RunningProgram.Descendants<Frame>(guest).Single(f => f.ClassId == id);

            program.Do(() => RunningProgram.Tap(Tile("FExchangeRate")));
            var rates = program.WaitFor<LorvaVel.Corporate.Views.Rates.ExchangeRate>();
            Assert.Contains(rates.FindByName<CollectionView>("IntRate").ItemsSource.Cast<LorvaVel.Corporate.Views.Rates.ExchangeRates>(), r => r.Currency == "KHR");
            program.Do(() => program.Window.Page.Navigation.PopAsync(false));

            // Job 12.4: the help tile asks the bank for its helpline and hands it to the help page
            // (whose call entries read it; the page's layout draws no such entry yet).
            program.Do(() => RunningProgram.Tap(Tile("FHelp")), 0.3);
            var help = program.WaitFor<LorvaVel.Corporate.Views.Help.Help>();
            var hotline = RunningProgram.Call(RunningProgram.Bank.NativeMBGetHelplineNumbersAsync, new Dictionary<string, string>()).Single()["1989"];
            Assert.Equal(hotline, RunningProgram.Private<BFDictionary<string, string>>(help, "helpDB")["1989"]);
            // The bank's working days and hours, from the greeting.
            Assert.Contains("Monday - Friday", global::Start.PagePrinter.Texts(help));
            Assert.Contains("08:00 - 16:00", global::Start.PagePrinter.Texts(help));
            // Back to the guest home: the help page's banner timer stops.
            program.Do(() => program.Window.Page.Navigation.PopAsync(false), 0.3);
            program.WaitFor<HomeGuest>();
        }
    }
}
