/*
 * Saves a two-entry menu on the personalisation page, then opens More in the same session and
 * checks that its view model lists the tile with FrameID 1957. Switches are toggled through the
 * row views built from the list's templated items. Before navigating, the test waits until the
 * stored preference, split and sorted, equals the two saved names.
 */
using System.Collections.Generic;
using System.Linq;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.ViewModel.More;
using LorvaVel.Corporate.Views;
using LorvaVel.Corporate.Views.Personalization;
using LorvaVel.Shared;
using LorvaVelCorporate.Tests.Start;
using Microsoft.Maui.Controls;
using Xunit;

namespace LorvaVelCorporate.Tests.Part004
{
    /// <summary>Job 2.4 after 13.4: the More page opens on the menu the user has just saved, in the same session.</summary>
    [Collection(nameof(StartCollection))]
    public class MoreAfterPersonalisationTests
    {
        [Fact]
        public void MoreShowsTheMenuJustSaved()
        {
            using var program = RunningProgram.LoggedOn();
            program.Do(() => AppUtility.BankflexUtilityImpl.PushOpenPersonalization());
            var page = Assert.IsType<Personalization>(program.Shown);
            var list = page.FindByName<ListView>("PersonalisationCollection");
            var cells = ((ITemplatedItemsView<Cell>)list).TemplatedItems;
            // Only rows whose model's MenuName is one of the two names get their single Switch
            // turned on.
            foreach (var view in Enumerable.Range(0, cells.Count).Select(i => ((ViewCell)cells[i]).View)
                         .Where(v => ((BoxImageModel)v.BindingContext).MenuName is "MYACCOUNTS" or "TRANSFERS"))
                program.Do(() => RunningProgram.Descendants<Switch>(view).Single().IsToggled = true, 0.3);
            program.Do(() => RunningProgram.Descendants<Button>(page).Single().SendClicked());
            // Sorting the split names makes the check independent of their stored order. A missing
            // key yields an empty string, which never matches.
            program.Until(() => string.Join(",", (AppUtility.ActorPreferences.GetValueOrDefault("1971") ?? "").Split(',').OrderBy(n => n)) == "MYACCOUNTS,TRANSFERS");

            // More receives the account balance list under query key "2".
            program.Do(() => AppUtility.BankflexUtilityImpl.NavigateToAsync("More", new Dictionary<string, object> { ["2"] = AppUtility.AccountBalanceResponseList }));
            var more = Assert.IsType<More>(program.Shown);
            Assert.Contains(((MoreViewModel)more.BindingContext).ItemCollectionOfAccountsPrivileges, t => t.FrameID == "1957");
        }
    }
}
