/*
 * Drives the e-wallet link screens in a logged-on program by pushing the link screen and checking
 * its header, then reaching the review page by route name and confirming. Each UI action goes
 * through program.Do, and each page is awaited with WaitFor before its controls are read.
 */
using LorvaVel.Corporate.EWallet;
using LorvaVel.Shared;
using Microsoft.Maui.Controls;
using Xunit;

namespace LorvaVelCorporate.Tests.Part006
{
    /// <summary>Job 4.10: the e-wallet link screens, as far as the tree holds them (no back-end call).</summary>
    [Collection(nameof(LorvaVelCorporate.Tests.Start.StartCollection))]
    public class EWalletTests
    {
        [Fact]
        public void TheLinkScreenOpensAndTheReviewsConfirmLeadsToSuccess()
        {
            using var program = RunningProgram.LoggedOn();
            program.Do(() => ((ValtaVik.Mobile.Services.BankflexUtilityImpl)AppUtility.BankflexUtilityImpl).PushLinkScreen());
            var input = program.WaitFor<EWalletInput>();
            Assert.Equal(LorvaVel.Shared.Resources.DraraRiaResx.label_ewallet_account_opening, input.FindByName<Label>("lblHeader").Text);

            // The review is opened by its route name, not through any control on the input screen.
            program.Do(() => AppUtility.BankflexUtilityImpl.NavigateToAsync("EWalletReview"));
            var review = program.WaitFor<EWalletReview>();
            program.Do(() => review.FindByName<Button>("btnConfirm").SendClicked());
            var success = program.WaitFor<EWalletSuccess>();
            Assert.Equal(LorvaVel.Shared.Resources.DraraRiaResx.label_ewallet_account_success, success.FindByName<Label>("lblHeader").Text);
        }
    }
}
