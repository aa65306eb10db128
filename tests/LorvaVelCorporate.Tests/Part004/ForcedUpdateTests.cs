using System.Linq;
using LorvaVel.Corporate.UserControls;
using LorvaVel.Corporate.Views;
using LorvaVel.Shared;
using LorvaVelCorporate.Tests.Start;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Xunit;

namespace LorvaVelCorporate.Tests.Part004
{
    /// <summary>Job 1.1: the boot page shows the bank's demand to update, and confirming it leads nowhere but out of the app.</summary>
    [Collection(nameof(StartCollection))]
    public class ForcedUpdateTests
    {
        [Fact]
        public void TheUpdateNoticeShowsOnTheBootPageAndConfirmingItDoesNotLetTheUserIn()
        {
            using var program = new RunningProgram();
            program.Do(() => AppUtility.BankflexUtilityImpl.NavigateToAsync("EmptyPageToStart"));
            var boot = Assert.IsType<EmptyPageToStart>(program.Shown);

            program.Do(() => AppUtility.BankflexUtilityImpl.SetEmptyPageToStartAsMain("Please install the new version to go on."));
            var notice = boot.GetVisualTreeDescendants().OfType<DraraRiaAlertPopUp>().Single();
            Assert.True(notice.IsVisible);
            Assert.Equal("Please install the new version to go on.", notice.PopupContent);

            var ok = notice.GetVisualTreeDescendants().OfType<Frame>().Last(f => f.GestureRecognizers.OfType<TapGestureRecognizer>().Any());
            program.Do(() => RunningProgram.Tap(ok));

            // The notice's OK closes the app (IApp.CloseApp); nothing opens behind it.
            Assert.False(notice.IsVisible);
            Assert.Same(boot, program.Shown);
        }
    }
}
