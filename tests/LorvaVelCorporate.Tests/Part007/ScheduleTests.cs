/*
 * Checks the Schedule page against recurring payments made in two ways. One is a direct call to
 * the bank's inter-account create service; the other drives the standing order form as a user
 * would. After creating, each test reopens Schedule from the side menu and waits until its view
 * model reports a non-empty result. NewStandingOrder returns the start date the form chose, so the
 * listing can be compared with it. OpenFromTheSideMenu is internal so that other test classes can
 * reuse it.
 */
using System.Collections.Generic;
using System.Linq;
using LorvaVel.Corporate;
using LorvaVel.Corporate.UserControls;
using LorvaVel.Corporate.ViewModel.Schedule;
using LorvaVel.Corporate.ViewModel.Transfer.TransferStandingOrder;
using LorvaVel.Corporate.Views.Transfer.TransferStandingOrder;
using LorvaVel.Corporate.Views.UserControls;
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
            // A fresh maker must start with no scheduled payment, so the empty flag and the bank's
            // message are checked before anything is created.
            Assert.True(vm.IsScheduledInstructionResultEmpty);
            Assert.Equal("There are no scheduled payments.", vm.ErrorMessage);

            // Field 1302 carries the ticks of 5 January 2027; the listing must later show that
            // date as Jan 05, 2027.
            var created = RunningProgram.Call(AppUtility.WebServiceManager.NativeMBPerformInterAccountTransferForCreateAsync, new Dictionary<string, string>
            {
                ["1078"] = "001100000101", ["1058"] = "001100000102", ["1515"] = "12.50", ["1216"] = "USD", ["1063"] = "Recurring",
                ["1328"] = "Monthly", ["1302"] = new System.DateTime(2027, 1, 5).Ticks.ToString(), ["1067"] = "rent", ["2522"] = "2", ["1233"] = "1827", ["1626"] = "135790",
            });
            // A reply row whose 1017 is 50 is taken as the sign that the create call succeeded.
            Assert.Contains(created, r => r["1017"] == "50");

            OpenFromTheSideMenu(run);
            // RunUntil keeps the app running until the shown page is a Schedule whose list is no
            // longer empty, since the page can appear before its data.
            run.RunUntil(() => run.Shown is LorvaVel.Corporate.Schedule.Schedule s && !((ScheduleViewModel)s.BindingContext).IsScheduledInstructionResultEmpty);
            var item = Assert.Single(((ScheduleViewModel)run.Shown.BindingContext).ScheduledIntructionList);
            Assert.Equal(("Monthly", "Jan 05, 2027", "rent"), (item.Frequency, item.NextPaymentDate, item.Remarks));
            // The display joins the 12.50 sent and USD with one space.
            Assert.Equal("12.50 USD", item.TransactionAmountDisplay);
        }

        /// <summary>4.12 after 4.11: a monthly and a weekly standing order, made on the standing order form, show their
        /// frequency and next date in Schedule.</summary>
        [Fact]
        public void StandingOrdersShowTheirFrequencyAndNextDate()
        {
            using var run = RunningProgram.LoggedOn();
            // Standing orders are created from the standing order list, so this entry is opened
            // first; NewStandingOrder expects that list to be showing.
            run.Do(() => RunningProgram.Tap(((LeftDrawer)run.Window.Page).FindByName<StackLayout>("SLStandingOrder")));
            // Monthly is made before weekly, and the assertion below expects Schedule to list them
            // in that order.
            var monthly = NewStandingOrder(run, "M", "5");
            var weekly = NewStandingOrder(run, "W", "2");

            OpenFromTheSideMenu(run);
            run.RunUntil(() => run.Shown is LorvaVel.Corporate.Schedule.Schedule s && !((ScheduleViewModel)s.BindingContext).IsScheduledInstructionResultEmpty);
            var shown = ((ScheduleViewModel)run.Shown.BindingContext).ScheduledIntructionList.Select(i => (i.Frequency, i.NextPaymentDate));
            // The form was given M and W, but Schedule is expected to show MONTHLY and WEEKLY,
            // each with the start date its form showed as the next date.
            Assert.Equal(new[] { ("MONTHLY", monthly), ("WEEKLY", weekly) }, shown);
        }

        /// <summary>The standing order list's New: the form filled (USD to KHR account, 150, this frequency and day, the first
        /// start date offered), continued, confirmed with the PIN and the pop-up's OK tapped; the start date the form showed.</summary>
        private static string NewStandingOrder(RunningProgram run, string frequency, string day)
        {
            // On the second call this WaitFor depends on the first order's pop-up OK having
            // returned to the list.
            run.Do(() => run.WaitFor<TransferStandingOrder>().FindByName<Button>("btnNewStandingOrder").SendClicked());
            var form = run.WaitFor<StandingOrder>();
            TransferForms.Type(run, form, "txtStandingOrderName", "Rent " + frequency);
            TransferForms.Pick(run, form, "ddlTransferFrom", "TransferPopUp", o => o.AccountNumber == "001100000101");
            TransferForms.Pick(run, form, "ddlTransferTo", "TransferToPopUp", o => o.AccountNumber == "001100000102");
            TransferForms.Type(run, form, "txtAmount", "150");
            TransferForms.Pick(run, form, "ddlFrequency", "FrequencyPopup", o => o.OptionValue == frequency);
            TransferForms.Pick(run, form, "ddlRecurringDay", "RecurringPopup", o => o.OptionValue == day);
            // Only the date field is tapped and no date is set, so the form's own offered start
            // date is kept.
            run.Do(() => RunningProgram.Tap(form.FindByName<EntryItemDate>("RecurringDate")));
            TransferForms.Type(run, form, "txtNote", "Office rent");
            run.Do(() => form.FindByName<Button>("btnContinue").SendClicked());
            var review = run.WaitFor<StandingReview>();
            run.Do(() => review.FindByName<Button>("btnConfirm").SendClicked());
            run.EnterOnPad("135790");
            run.Until(() => RunningProgram.Descendants<DraraRiaAlertPopUp>(review).Any());
            // The first view inside the pop-up that has a gesture recognizer is treated as its OK;
            // tapping it must return to the standing order list.
            run.Do(() => RunningProgram.Tap(RunningProgram.Descendants<View>(RunningProgram.Descendants<DraraRiaAlertPopUp>(review).Single()).First(v => v.GestureRecognizers.Count > 0)));
            // The value is read from the form's view model after the pop-up closes; Schedule must
            // show it as the next payment date.
            return ((VMStandingOrder)form.BindingContext).RecurringDateStart.Value;
        }

        /// <summary>The side menu's Schedule row (2460), tapped.</summary>
        internal static void OpenFromTheSideMenu(RunningProgram run)
        {
            var menu = (Layout)((LorvaVel.Corporate.LeftDrawer)run.Window.Page).FlyoutContent;
            // Single requires exactly one menu row with ClassId 2460.
            run.Do(() => RunningProgram.Tap(menu.Children.OfType<StackLayout>().Single(r => r.ClassId == "2460")));
        }
    }
}
