/*
 * Drives the welcome flow in a running program. English is picked on the language page, then
 * activation by account is chosen on the setup guide. The terms page that follows must show the
 * back end's subscription text and record the activation-start property. Its button stays disabled
 * until the unselected radio's container is tapped.
 */
using System.Linq;
using LorvaVel.Corporate.Views.TermsAndConditions;
using LorvaVel.Corporate.Views.Welcome;
using LorvaVel.Shared;
using LorvaVelCorporate.Tests.Start;
using Microsoft.Maui.Controls;
using Xunit;

namespace LorvaVelCorporate.Tests.Part007
{
    [Collection(nameof(StartCollection))]
    public class WelcomeTests
    {
        /// <summary>1.3 and 1.4: a new user on the welcome guide chooses to activate by account; the
        /// terms the back end holds for subscribing open, and may be accepted once ticked.</summary>
        [Fact]
        public void ActivateByAccountShowsTheSubscriptionTermsToAccept()
        {
            using var run = new RunningProgram();
            var language = run.WaitFor<LorvaVel.Corporate.Welcome.SelectLanguage>();
            run.Do(() => language.FindByName<Button>("btnEnglish").SendClicked());
            var guide = run.WaitFor<SetupGuide>();
            RunningProgram.UseDeviceWithSim();

            guide.FindByName<Button>("btnByAccount").SendClicked();
            // Follow returns the page reached next, and IsType fails unless that page is the terms
            // page.
            var terms = Assert.IsType<TermsAndConditions>(run.Follow());

            Assert.Contains("keep your PIN secret", terms.FindByName<Label>("DynamicTermsText").Text);
            Assert.Equal("1", AppUtility.GetDatabaseAsync().Result.CheckAndRetrieveAppProperty("IS_STARTING_ACTIVATION"));
            var next = terms.FindByName<Button>("bttnTermsAndCondition");
            Assert.False(next.IsEnabled);

            RunningProgram.Tap(terms.FindByName<Image>("radioUnSelect").Parent as View);
            Assert.True(next.IsEnabled);
            Assert.True(terms.FindByName<Image>("radioSelect").IsVisible);
        }
    }
}
