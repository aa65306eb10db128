using System.Collections.Generic;
using System.Linq;
using LorvaVel.Corporate.ViewModel.Schedule;
using LorvaVel.Shared;
using LorvaVelCorporate.Tests.Start;
using Microsoft.Maui.Controls;
using Xunit;

namespace LorvaVelCorporate.Tests.Part007
{
    [Collection(nameof(StartCollection))]
    public class ScheduleTests
    {
        /// <summary>4.12: the side menu's "Schedule" row (GetScheduleList) shows the bank's "none" message
        /// to a maker with no recurring payment, and lists one once the maker has set it up.</summary>
        [Fact]
        public void ScheduledPaymentsListTheMakersRecurringTransfer()
        {
            using var run = RunningProgram.LoggedOn();
            OpenFromTheSideMenu(run);
            var vm = (ScheduleViewModel)run.WaitFor<LorvaVel.Corporate.Schedule.Schedule>().BindingContext;
            Assert.True(vm.IsScheduledInstructionResultEmpty);
            Assert.Equal("There are no scheduled payments.", vm.ErrorMessage);

            var created = RunningProgram.Call(AppUtility.WebServiceManager.NativeMBPerformInterAccountTransferForCreateAsync, new Dictionary<string, string>
            {
                ["1078"] = "001100000101", ["1058"] = "001100000102", ["1515"] = "12.50", ["1216"] = "USD", ["1063"] = "Recurring",
                ["1328"] = "Monthly", ["1302"] = new System.DateTime(2027, 1, 5).Ticks.ToString(), ["1067"] = "rent", ["2522"] = "2", ["1233"] = "1827", ["1626"] = "135790",
            });
            Assert.Contains(created, r => r["1017"] == "50");

            OpenFromTheSideMenu(run);
            run.RunUntil(() => run.Shown is LorvaVel.Corporate.Schedule.Schedule s && !((ScheduleViewModel)s.BindingContext).IsScheduledInstructionResultEmpty);
            var item = Assert.Single(((ScheduleViewModel)run.Shown.BindingContext).ScheduledIntructionList);
            Assert.Equal(("Monthly", "Jan 05, 2027", "rent"), (item.Frequency, item.NextPaymentDate, item.Remarks));
            Assert.Equal("12.50 USD", item.TransactionAmountDisplay);
        }

        /// <summary>The side menu's Schedule row (2460), tapped.</summary>
        private static void OpenFromTheSideMenu(RunningProgram run)
        {
            var menu = (Layout)((LorvaVel.Corporate.LeftDrawer)run.Window.Page).FlyoutContent;
            run.Do(() => RunningProgram.Tap(menu.Children.OfType<StackLayout>().Single(r => r.ClassId == "2460")));
        }
    }
}
