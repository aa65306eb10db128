using System;
using System.Collections.Generic;
using System.Linq;
using LorvaVel.Corporate.CustomControl;
using LorvaVel.Corporate.QueueRequest;
using LorvaVel.Corporate.UserControls;
using LorvaVel.Corporate.ViewModel.QueueRequest;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared;
using LorvaVelCorporate.Tests.Start;
using Microsoft.Maui.Controls;
using Xunit;

namespace LorvaVelCorporate.Tests.Part007
{
    [Collection(nameof(StartCollection))]
    public class QueueRequestTests
    {
        /// <summary>11.3: the maker picks a branch, a service of that branch, a currency, an amount, a day and a time,
        /// sees the next queue number, confirms with the PIN, and the bank books the ticket.</summary>
        [Fact]
        public void MakerBooksABranchQueueTicketWithThePin()
        {
            using var run = RunningProgram.LoggedOn();
            var review = ContinueToReview(run, "001");
            TransferForms.ConfirmWithPin(run, review, "135790");
            run.Until(() => review.FindByName<AlertPopUp>("AlertPopUpCtrl").IsVisible);

            Assert.Contains(Booked(), r => decimal.Parse(r["1036"]) == 50 && r["1051"] == "Head Office");
        }

        /// <summary>11.3's rules: a wrong PIN is refused (the pad stays) and nothing is booked; a branch the bank takes no queue
        /// requests for is refused on the form, before the review.</summary>
        [Fact]
        public void WrongPinAndAClosedBranchAreRefused()
        {
            using var run = RunningProgram.LoggedOn();
            var review = ContinueToReview(run, "001");
            TransferForms.ConfirmWithPin(run, review, "111111");
            run.Run();
            Assert.IsType<LorvaVel.Corporate.Views.PinPad.PinVerification>(run.Shown);
            Assert.Empty(Booked());

            var form = OpenFilledForm(run, "A01");
            run.Until(() => RunningProgram.Descendants<DraraRiaAlertPopUp>(form).Any());
            Assert.Equal("This branch takes no queue requests.", RunningProgram.Descendants<DraraRiaAlertPopUp>(form).Last().PopupContent);
            Assert.Same(form, run.Shown);
        }

        /// <summary>11.3: a maker who keeps the day the form shows (today) books that day; the review shows it too.</summary>
        [Fact]
        public void TheDayTheFormShowsIsTheDayBooked()
        {
            using var run = RunningProgram.LoggedOn();
            OpenFilledForm(run, "001", pickDay: false);
            var review = (BranchQueueRequestReviewViewModel)run.WaitFor<BranchQueueRequestReview>().BindingContext;

            Assert.Equal(AppUtility.CurrentDate, review.PaymentMap["2093"]);
            Assert.Equal(DateTime.ParseExact(AppUtility.CurrentDate, "yyyyMMdd", null), DateTime.Parse(review.TransactionDate));
        }

        /// <summary>11.3: a second branch chosen offers only its own service and currency, and the first branch's choices go.</summary>
        [Fact]
        public void AnotherBranchOffersOnlyItsOwnServices()
        {
            using var run = RunningProgram.LoggedOn();
            var offer = new List<BFDictionary<string, string>>
            {
                new() { ["1017"] = "94", ["1316"] = "Head Office", ["1634"] = "001", ["1725"] = "False" },
                new() { ["1017"] = "94", ["1316"] = "Riverside", ["1634"] = "002", ["1725"] = "False" },
                new() { ["1017"] = "146", ["1047"] = "001", ["2092"] = "Cash deposit" },
                new() { ["1017"] = "146", ["1047"] = "002", ["2092"] = "Cheque deposit" },
                new() { ["1017"] = "145", ["1047"] = "001", ["1043"] = "USD" },
                new() { ["1017"] = "145", ["1047"] = "002", ["1043"] = "KHR" },
            };
            run.Do(() => AppUtility.BankflexUtilityImpl.NavigateToAsync("BranchQueueRequest", new Dictionary<string, object> { ["2"] = offer }));
            var form = run.WaitFor<BranchQueueRequest>();
            var vm = (BranchQueueRequestViewModel)form.BindingContext;
            run.Do(() => form.FindByName<PopupDropDown>("BranchPopup").PopupSelectedItem = vm.BranchItemsSource.Single(b => b.OptionValue == "001"));
            run.Do(() => form.FindByName<PopupDropDown>("ServicePopup").PopupSelectedItem = vm.ServiceItemsSource.Single());
            run.Do(() => form.FindByName<PopupDropDown>("CurrencyPopup").PopupSelectedItem = vm.CurrencyItemsSource.Single());
            run.Do(() => form.FindByName<PopupDropDown>("BranchPopup").PopupSelectedItem = vm.BranchItemsSource.Single(b => b.OptionValue == "002"));

            Assert.Equal("Cheque deposit", Assert.Single(vm.ServiceItemsSource).OptionValue);
            Assert.Equal("KHR", Assert.Single(vm.CurrencyItemsSource).OptionValue);
            Assert.True(string.IsNullOrEmpty(vm.ServiceItemSelected.OptionValue) && string.IsNullOrEmpty(vm.CurrencyItemSelected.OptionValue));
        }

        /// <summary>Opens the form with one branch (its service and currency), fills it as a user would and taps Continue.</summary>
        private static BranchQueueRequest OpenFilledForm(RunningProgram run, string branch, bool pickDay = true)
        {
            // Nothing in the tree opens the form; it takes the branches, their services and currencies (rows 94, 146, 145) as its query.
            var offer = new List<BFDictionary<string, string>>
            {
                new() { ["1017"] = "94", ["1316"] = "Head Office", ["1634"] = branch, ["1725"] = "False" },
                new() { ["1017"] = "146", ["1047"] = branch, ["2092"] = "Cash deposit" },
                new() { ["1017"] = "145", ["1047"] = branch, ["1043"] = "USD" },
            };
            run.Do(() => AppUtility.BankflexUtilityImpl.NavigateToAsync("BranchQueueRequest", new Dictionary<string, object> { ["2"] = offer }));
            var form = run.WaitFor<BranchQueueRequest>();
            var vm = (BranchQueueRequestViewModel)form.BindingContext;

            run.Do(() => form.FindByName<PopupDropDown>("BranchPopup").PopupSelectedItem = vm.BranchItemsSource.Single());
            run.Do(() => form.FindByName<PopupDropDown>("ServicePopup").PopupSelectedItem = vm.ServiceItemsSource.Single());
            run.Do(() => form.FindByName<PopupDropDown>("CurrencyPopup").PopupSelectedItem = vm.CurrencyItemsSource.Single());
            run.Do(() => vm.Amount.Value = "50");
            if (pickDay)
                run.Do(() => form.FindByName<EntryItemDate>("txtQueueDate").FindByName<CustomDatePicker>("customDate").Date = DateTime.Today.AddDays(1));
            var time = form.FindByName<EntryItemTime>("txtQueueTime").FindByName<CustomTimePicker>("customTime");
            run.Do(() => { ((Microsoft.Maui.IView)time).IsFocused = true; time.Time = new TimeSpan(9, 30, 0); ((Microsoft.Maui.IView)time).IsFocused = false; });
            Assert.True(vm.IsButtonEnable);

            run.Do(() => RunningProgram.Descendants<Button>(form).Single(b => b.Text == LorvaVel.Shared.Resources.DraraRiaResx.button_continue).SendClicked());
            return form;
        }

        private static BranchQueueRequestReview ContinueToReview(RunningProgram run, string branch)
        {
            OpenFilledForm(run, branch);
            return run.WaitFor<BranchQueueRequestReview>();
        }


        private static IEnumerable<BFDictionary<string, string>> Booked() =>
            RunningProgram.Call(AppUtility.WebServiceManager.NativeMBRetrieveListForMaintainFundsTransferAsync, new Dictionary<string, string>())
                .Where(r => r.GetValueOrDefault("1444") == "BRANCH_QUEUE_REQUEST");
    }
}
