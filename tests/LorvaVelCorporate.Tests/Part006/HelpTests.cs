/*
 * Checks the help page reached from the logged-on side menu. The help row is picked from the
 * drawer's StackLayout children by its ClassId and tapped. The helpline held in the page's private
 * helpDB is compared with the bank's own answer. The page's single list item then opens the FAQ,
 * whose printed texts must contain every question and answer the bank returns.
 */
using System.Collections.Generic;
using System.Linq;
using LorvaVel.Corporate;
using LorvaVel.Corporate.Views.Help;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared;
using LorvaVelCorporate.Tests.Start;
using Microsoft.Maui.Controls;
using Xunit;

namespace LorvaVelCorporate.Tests.Part006
{
    /// <summary>Job 12.4: help from the side menu, with the bank's helpline, and its FAQ.</summary>
    [Collection(nameof(StartCollection))]
    public class HelpTests
    {
        [Fact]
        public void TheSideMenusHelpHasTheHelplineAndItsFaqShowsTheBanksQuestionsAndAnswers()
        {
            using var program = RunningProgram.LoggedOn();
            var menu = (Layout)((LeftDrawer)program.Window.Page).FlyoutContent;
            // Single fails the test unless exactly one drawer row carries this ClassId.
            program.Do(() => RunningProgram.Tap(menu.Children.OfType<StackLayout>().Single(r => r.ClassId == "1969")), 0.3);
            var help = program.WaitFor<Help>();
            // The helpline the bank gave, which the page's call entries read.
            var hotline = RunningProgram.Call(RunningProgram.Bank.NativeMBGetHelplineNumbersAsync, new Dictionary<string, string>()).Single()["1989"];
            Assert.Equal(hotline, RunningProgram.Private<BFDictionary<string, string>>(help, "helpDB")["1989"]);

            program.Do(() => RunningProgram.Tap(RunningProgram.Descendants<ListItem>(help).Single()), 0.3);
            var faq = program.WaitFor<FAQ>();
            var texts = global::Start.PagePrinter.Texts(faq).ToList();
            var asked = RunningProgram.Call(RunningProgram.Bank.NativeMBGetHelpFAQAsync, new Dictionary<string, string> { ["1284"] = "FAQ" });
            // Without this check, an empty FAQ list from the bank would let the loop below pass
            // without comparing anything.
            Assert.NotEmpty(asked);
            foreach (var row in asked)
            {
                Assert.Contains(row["1149"], texts);
                Assert.Contains(row["1410"], texts);
            }
        }
    }
}
