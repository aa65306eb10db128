using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using LorvaVel.Corporate;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.ViewModel.More;
using LorvaVel.Corporate.Views;
using LorvaVel.Shared;
using LorvaVelCorporate.Tests.Start;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Xunit;

namespace LorvaVelCorporate.Tests.Part004
{
    /// <summary>Job 2.4: the More page's tiles (those the user's preferences name) open their functions; a guest is sent to log on first.</summary>
    [Collection(nameof(StartCollection))]
    public class MoreMenuTests
    {
        [Fact]
        public void TheFavouritesTileOpensTheBanksFavouritesAndAGuestIsSentToLogOnFirst()
        {
            using var program = new RunningProgram();
            Assert.Null(program.LogOn("maker01", "Maker#2026"));
            // The user's More menu, as the personalisation page saves it with the bank; the next log-on brings it.
            RunningProgram.Bank.NativeMBSavePersonalizationSettingsAsync(new ObservableCollection<Dictionary<string, string>>
            {
                new() { ["1017"] = "62", ["1971"] = "MYACCOUNTS,FAVOURITES" },
            }).Wait();
            Assert.Null(program.LogOn("maker01", "Maker#2026"));
            var drawer = Assert.IsType<LeftDrawer>(program.Window.Page);

            // The page as the app opens it, and a tile as its collection makes it on screen (from its template).
            More OpenMore()
            {
                program.Do(() => AppUtility.BankflexUtilityImpl.NavigateToAsync("More", new Dictionary<string, object> { ["2"] = AppUtility.AccountBalanceResponseList }));
                return Assert.IsType<More>(program.Shown);
            }
            View Tile(More page, string id)
            {
                var vm = (MoreViewModel)page.BindingContext;
                var tile = (View)page.Content.GetVisualTreeDescendants().OfType<CollectionView>().First().ItemTemplate.CreateContent();
                tile.BindingContext = vm.ItemCollectionOfAccountsPrivileges.Single(t => t.FrameID == id);
                return tile;
            }

            var more = OpenMore();
            Assert.Equal(new[] { "1957", "1965" }, ((MoreViewModel)more.BindingContext).ItemCollectionOfAccountsPrivileges.Select(t => t.FrameID).OrderBy(id => id).ToArray());

            // Logged on, the favourites tile asks the bank for the favourites and opens their list.
            program.Do(() => RunningProgram.Tap(Tile(more, "1965")));
            Assert.True(program.RunUntil(() => program.Shown is LorvaVel.Corporate.Views.Favorites.FavoritesList));
            Assert.EndsWith("FavoritesList", drawer.CurrentState.Location.ToString());

            // A guest (no log-on yet) is sent to the log-on page; the favourites wait for it.
            more = OpenMore();
            var loggedOn = AppUtility.IsFakeEnabled;
            AppUtility.IsFakeEnabled = -1;
            try
            {
                program.Do(() => RunningProgram.Tap(Tile(more, "1965")));
                Assert.EndsWith("Login", drawer.CurrentState.Location.ToString());
            }
            finally
            {
                AppUtility.IsFakeEnabled = loggedOn;
            }
        }
    }
}
