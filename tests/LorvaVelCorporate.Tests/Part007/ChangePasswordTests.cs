/*
 * Changes the password from the settings page, opened through its "SetPin" row. A local helper
 * fills the current, new and confirm fields and presses the button in one step. A second helper
 * reads the latest alert. A wrong current password must bring the bank's refusal; the right one
 * must bring the resource message. Log-ons afterwards show the old password refused and the new
 * one accepted.
 */
using System.Linq;
using LorvaVel.Corporate.Setting;
using LorvaVel.Corporate.UserControls;
using LorvaVel.Corporate.Views.Setting;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared;
using LorvaVelCorporate.Tests.Start;
using Microsoft.Maui.Controls;
using Xunit;

namespace LorvaVelCorporate.Tests.Part007
{
    [Collection(nameof(StartCollection))]
    public class ChangePasswordTests
    {
        /// <summary>13.2: from the settings the user changes the password; a wrong current password is refused
        /// with the bank's message, the right one changes it, and the next log-on takes the new one.</summary>
        [Fact]
        public void WrongCurrentPasswordIsRefusedAndTheRightOneChangesIt()
        {
            using var run = RunningProgram.LoggedOn();
            run.Do(() => AppUtility.BankflexUtilityImpl.PushMenuSetting());
            var settings = run.WaitFor<Settings>();
            run.Do(() => RunningProgram.Tap(RunningProgram.Descendants<StackLayout>(settings).Single(row => row.ClassId == "SetPin")));
            var page = run.WaitFor<ChangePassword>();

            // Only the current password varies; the new and confirm fields are always
            // "Maker#2027".
            void Change(string current)
            {
                run.Do(() =>
                {
                    page.FindByName<EntryItemText>("txtOldPassword").InputText = current;
                    page.FindByName<EntryItemText>("txtNewPassword").InputText = "Maker#2027";
                    page.FindByName<EntryItemText>("txtConfirmPassword").InputText = "Maker#2027";
                    page.FindByName<Button>("btnChangePassword").SendClicked();
                });
            }
            // Returns the content of the last alert pop-up on the page, or null when there is
            // none.
            string Alert() => RunningProgram.Descendants<DraraRiaAlertPopUp>(page).LastOrDefault()?.PopupContent;

            Change("Maker#2025");
            run.Until(() => Alert() != null);
            Assert.Equal("Your current password is not correct.", Alert());

            Change("Maker#2026");
            // This waits for the exact message, because the earlier refusal alert can still make
            // Alert() non-null.
            run.Until(() => Alert() == LorvaVel.Shared.Resources.DraraRiaResx.msg_confirm_new_pin);
            // A non-null result means the log-on failed, so the old password no longer works.
            Assert.NotNull(run.LogOn("maker01", "Maker#2026"));
            Assert.Null(run.LogOn("maker01", "Maker#2027"));
        }
    }
}
