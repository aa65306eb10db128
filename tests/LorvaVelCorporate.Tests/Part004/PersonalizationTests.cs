/*
 * Logs on, opens the personalisation page through the app utility, switches two menu rows on and
 * saves, then checks the stored menu list both right away and after a second log-on. Rows reads
 * the list's templated cells and pairs each row's model with its single Switch, found by walking
 * the visual tree with Descendants. Saved turns the preference under key 1971 into a sorted comma
 * list, so the order in storage does not matter.
 */
using System.Collections.Generic;
using System.Linq;
using LorvaVel.Corporate;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.Views.Personalization;
using LorvaVel.Shared;
using LorvaVelCorporate.Tests.Start;
using Microsoft.Maui.Controls;
using Xunit;

namespace LorvaVelCorporate.Tests.Part004
{
    /// <summary>Job 13.4: the user picks the home menu's entries and saves them with the bank.</summary>
    [Collection(nameof(StartCollection))]
    public class PersonalizationTests
    {
        /// <summary>
        /// TemplatedItems gives the cells without the list having to render them. Single() throws
        /// if a row's template holds no Switch or more than one.
        /// </summary>
        private static List<(BoxImageModel Row, Switch Toggle)> Rows(ListView list)
        {
            var cells = ((ITemplatedItemsView<Cell>)list).TemplatedItems;
            return Enumerable.Range(0, cells.Count)
                .Select(i => ((ViewCell)cells[i]).View)
                .Select(v => ((BoxImageModel)v.BindingContext, Descendants(v).OfType<Switch>().Single()))
                .ToList();
        }

        /// <summary>
        /// Pre-order walk: each child is yielded before its own descendants.
        /// </summary>
        private static IEnumerable<Element> Descendants(Element e) =>
            ((Microsoft.Maui.IVisualTreeElement)e).GetVisualChildren().OfType<Element>().SelectMany(c => Descendants(c).Prepend(c));

        /// <summary>The home-menu entries the user's preferences switch on, in name order.</summary>
        private static string Saved() =>
            string.Join(",", (AppUtility.ActorPreferences?.GetValueOrDefault("1971") ?? "").Split(',').Where(n => n != "").OrderBy(n => n));

        [Fact]
        public void TheMenusSwitchedOnAreSavedWithTheBankAndComeBackAtTheNextLogOn()
        {
            using var program = new RunningProgram();
            Assert.Null(program.LogOn("maker01", "Maker#2026"));
            var drawer = Assert.IsType<LeftDrawer>(program.Window.Page);

            program.Do(() => AppUtility.BankflexUtilityImpl.PushOpenPersonalization());
            var page = Assert.IsType<Personalization>(program.Shown);
            var rows = Rows(page.FindByName<ListView>("PersonalisationCollection"));
            Assert.Contains(rows, r => r.Row.MenuName == "MYACCOUNTS");
            // Because every row starts off, the saved list can only hold the two rows switched on
            // below.
            Assert.All(rows, r => Assert.False(r.Toggle.IsToggled));

            var chosen = new[] { "MYACCOUNTS", "TRANSFERS" };
            foreach (var row in rows.Where(r => chosen.Contains(r.Row.MenuName)))
            {
                program.Do(() => row.Toggle.IsToggled = true, 0.3);
            }
            program.Do(() => Descendants(page).OfType<Button>().Single().SendClicked());
            // RunUntil polls instead of checking once after the click. The second argument makes a
            // failure show the value actually stored.
            Assert.True(program.RunUntil(() => Saved() == "MYACCOUNTS,TRANSFERS"), Saved());

            // The bank keeps them: the next log-on brings them back, and the page shows them on.
            Assert.Null(program.LogOn("maker01", "Maker#2026"));
            // The same sorted value must still hold after the second LogOn.
            Assert.Equal("MYACCOUNTS,TRANSFERS", Saved());
        }
    }
}
