using System;
using System.Linq;
using LorvaVel.Corporate;
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.UserControls;
using LorvaVel.Corporate.ViewModel.Pin;
using LorvaVel.Corporate.Views.PinPad;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared;
using LorvaVelCorporate.Tests.Start;
using Microsoft.Maui.Controls;
using Xunit;

namespace LorvaVelCorporate.Tests.Part004
{
    /// <summary>Job 1.7: the PIN pad every create and approval passes through hands the PIN typed on its keys to its caller.</summary>
    [Collection(nameof(StartCollection))]
    public class PinPadTests
    {
        [Fact]
        public void ThePinTypedOnTheKeysGoesToTheCallerWhichLogsOnWithIt()
        {
            using var program = new RunningProgram();
            Assert.Null(program.LogOn("checker01", "Checker#2026"));
            var drawer = Assert.IsType<LeftDrawer>(program.Window.Page);

            string pin = null, otpId = null;
            Action clear = null;
            program.Do(() => AppUtility.BankflexUtilityImpl.PushOpenPinVerification((p, s, c, o) => { pin = p; clear = c; otpId = o; }, 1, "", "OTP-7"));
            var pad = Assert.IsType<PinVerification>(program.Shown);

            // 2, 4, 7, then delete the 7, then 6, 8, 0, 0: six digits.
            foreach (var key in new[] { "2", "4", "7", "X", "6", "8", "0", "0" })
            {
                program.Do(() => RunningProgram.Tap(pad.FindByName<Border>("i_" + key)), 0.3);
            }

            Assert.True(program.RunUntil(() => pin != null));
            Assert.Equal("246800", pin);
            Assert.Equal("OTP-7", otpId);

            // The caller logs on with it, as the More page's log-on gate does: the bank takes the
            // PIN and the post-log-on shell opens anew.
            program.Do(() => Utility.InvokeLogonWithPopulatedValues(pin));
            Assert.True(program.RunUntil(() => program.Window.Page is LeftDrawer shell && shell != drawer));

            // A wrong PIN is refused: the shell stays as it is.
            var current = program.Window.Page;
            program.Do(() => Utility.InvokeLogonWithPopulatedValues("111111"));
            Assert.Same(current, program.Window.Page);
        }

        /// <summary>A wrong PIN on a review (the own-account transfer's): the bank's refusal is shown on the pad, the pad is cleared, and the right PIN then goes through.</summary>
        [Fact]
        public void AWrongPinIsRefusedOnThePadWhichIsClearedForTheRightOne()
        {
            using var program = Part007.OwnAccountTransferJourneyTests.Maker();
            var review = Part007.OwnAccountTransferJourneyTests.ReviewOwnAccountTransfer(program, "100");
            Part007.TransferForms.ConfirmWithPin(program, review, "111111");

            var pad = Assert.IsType<PinVerification>(program.Shown);
            program.Until(() => RunningProgram.Descendants<DraraRiaAlertPopUp>(pad).Any(a => a.IsVisible));
            var refusal = RunningProgram.Descendants<DraraRiaAlertPopUp>(pad).Single(a => a.IsVisible);
            Assert.Equal("The PIN you entered is not correct.", refusal.PopupContent);
            program.Until(() => ((PinVerificationViewModel)pad.BindingContext).Pin.Count == 0);

            program.Do(() => RunningProgram.Tap(RunningProgram.Descendants<Frame>(refusal).First()));
            program.EnterOnPad("135790");
            program.WaitFor<BankFlexModalPopup>();
        }
    }
}
