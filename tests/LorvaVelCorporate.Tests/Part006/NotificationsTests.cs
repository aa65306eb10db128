using System.Collections.Generic;
using System.Linq;
using LorvaVel.Corporate.ViewModel.Notifications;
using LorvaVel.Corporate.Views;
using LorvaVel.Corporate.Views.Notifications;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using LorvaVelCorporate.Tests.Start;
using Microsoft.Maui.Controls;
using Xunit;

namespace LorvaVelCorporate.Tests.Part006
{
    /// <summary>Job 14.1: the notifications, opened from the More page's bell, and the instruction one of them tells of.</summary>
    [Collection(nameof(StartCollection))]
    public class NotificationsTests
    {
        /// <summary>The maker's bill payment (PIN 135790), waiting for the checker: its instruction id.</summary>
        private static string PayBill() =>
            RunningProgram.Call(RunningProgram.Bank.NativeMBMaintainInstructionCreateBillPaymentAsync, new Dictionary<string, string>
            {
                ["2522"] = "2", ["1233"] = "1827", ["1084"] = "135790", ["1078"] = "001100000101", ["1126"] = "101", ["1171"] = "120", ["1216"] = "USD", ["1991"] = "INV-778",
            }).First(r => r.ContainsKey("1439"))["1439"];

        /// <summary>The More page's bell, then the notice of the instruction tapped: the notifications page.</summary>
        private static Notifications TapNotice(RunningProgram program, string instruction)
        {
            program.Do(() => AppUtility.BankflexUtilityImpl.PushOpenMore(AppUtility.AccountBalanceResponseList));
            var more = program.WaitFor<More>();
            program.Do(() => RunningProgram.Tap(RunningProgram.Descendants<StackLayout>(more).First(s => s.ClassId == "notificationIcon")));
            var page = program.WaitFor<Notifications>();
            var vm = (NotificationsViewModel)page.BindingContext;
            Assert.True(program.RunUntil(() => vm.NotificationList.Any(n => n.ReferenceNumber == instruction)));
            RunningProgram.TapRow(RunningProgram.Private<ListView>(page, "NotificationList"), n => ((NotificationModel)n).ReferenceNumber == instruction);
            return page;
        }

        [Fact]
        public void TheCheckerSeesTheMakersBillPaymentInTheNotificationsAndOpensIt()
        {
            using var program = RunningProgram.LoggedOn();
            // The maker pays a bill (PIN 135790); it waits for the checker.
            var instruction = PayBill();
            Assert.Null(program.LogOn("checker01", "Checker#2026"));

            TapNotice(program, instruction);
            // The notice opens the bill payment it tells of.
            var view = program.WaitFor<LorvaVel.Corporate.BillPayment.BillPaymentView>();
            Assert.Contains(global::Start.PagePrinter.Texts(view), t => t.Contains("Electricite du Cambodge"));
        }

        [Fact]
        public void ANoticeWhoseInstructionIsGoneSaysSo()
        {
            using var program = RunningProgram.LoggedOn();
            // The maker pays a bill, then withdraws it; his notices still tell of it.
            var instruction = PayBill();
            RunningProgram.Call(RunningProgram.Bank.NativeMBRemoveInstructionsOwnPendingAsync, new Dictionary<string, string> { ["1439"] = instruction });

            var page = TapNotice(program, instruction);
            // The bank's answer is shown over the notifications.
            program.Until(() => RunningProgram.Descendants<LorvaVel.Corporate.UserControls.DraraRiaAlertPopUp>(page).Any(a => a.IsVisible), 10);
            Assert.Equal("The instruction was not found.", RunningProgram.Descendants<LorvaVel.Corporate.UserControls.DraraRiaAlertPopUp>(page).First(a => a.IsVisible).PopupContent);
            Assert.Same(page, program.Shown);
        }
    }
}
