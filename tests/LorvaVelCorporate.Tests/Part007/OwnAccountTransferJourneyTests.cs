using System.Collections.Generic;
using System.Linq;
using LorvaVel.Corporate.Authorization;
using LorvaVel.Corporate.ViewModel.Authorization;
using LorvaVel.Corporate.ViewModel.Transfer;
using LorvaVel.Corporate.ViewModel.TransferToCABAcc;
using LorvaVel.Corporate.Views.Transfer;
using LorvaVel.Corporate.Views.Transfer.BetweenYourAccount;
using LorvaVel.Corporate.Views.Transfer.TransferToCABAcc;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using LorvaVelCorporate.Tests.Start;
using Microsoft.Maui.Controls;
using Start;
using Xunit;

namespace LorvaVelCorporate.Tests.Part007
{
    /// <summary>Jobs 4.1-4.3: the transfer menu, transfers between own accounts and to another customer of the bank, and the checker's approval.</summary>
    [Collection(nameof(StartCollection))]
    public class OwnAccountTransferJourneyTests
    {
        /// <summary>The maker, logged on, with the balances the dashboard fetches after log-on.</summary>
        internal static RunningProgram Maker()
        {
            var program = RunningProgram.LoggedOn();
            program.Do(() => _ = AppUtility.GetAccountBalance());
            program.Until(() => AppUtility.AccountBalanceResponseList != null);
            return program;
        }

        /// <summary>4.1: the side menu's Transfer row (1956) tapped, then the transfer menu's item with this name.</summary>
        internal static void OpenFromTransferList(RunningProgram program, string item)
        {
            var menu = (Layout)((LorvaVel.Corporate.LeftDrawer)program.Window.Page).FlyoutContent;
            program.Do(() => RunningProgram.Tap(menu.Children.OfType<StackLayout>().Single(r => r.ClassId == "1956")));
            var list = program.WaitFor<TransferList>();
            var listItem = list.FindByName<ListItem>(item);
            Assert.True(listItem.IsVisible, item + " is not offered");
            program.Do(() => RunningProgram.Tap(listItem));
        }

        /// <summary>Confirm on the review, choose the OTP, and type the one the bank issued (or another) on the PIN pad.</summary>
        internal static void ConfirmWithOtp(RunningProgram program, Page review, bool wrongOtp = false)
        {
            program.Do(() => RunningProgram.Descendants<Button>(review).First().SendClicked());
            var methods = review.FindByName<AuthorisationMechanismPopup>("authorisationMechanism");
            program.Until(() => methods.IsVisible);
            program.Do(() => methods.PerformOTPInvoke("1230"));
            program.WaitFor<LorvaVel.Corporate.Views.PinPad.PinVerification>();
            var sent = RunningProgram.Bank.LastIssuedOtp;
            program.EnterOnPad(!wrongOtp ? sent : sent == "000000" ? "111111" : "000000");
        }

        /// <summary>4.2: the USD account picked to pay from, the KHR account to pay to, each in its drop-down's pop-up.</summary>
        private static void PickAccounts(RunningProgram program, TransferBetweenYourAccount form)
        {
            program.Choose(form.FindByName<EntryItemDropdown>("ddlTransferFrom"), form.FindByName<PopUpAccountDropDown>("TransferFromPopUp"), a => ((PopupDropDownModel)a).AccountNumber == "001100000101");
            program.Choose(form.FindByName<EntryItemDropdown>("ddlTransferTo"), form.FindByName<PopUpAccountDropDown>("TransferToPopUp"), a => ((PopupDropDownModel)a).AccountNumber == "001100000102");
        }

        /// <summary>4.2 up to the review: USD account to KHR account, this amount (and, when asked, recurring monthly from <see cref="Start"/> to <see cref="End"/>).</summary>
        internal static BetweenYourAccountsReview ReviewOwnAccountTransfer(RunningProgram program, string amount, bool monthly = false)
        {
            OpenFromTransferList(program, "InterAccount");
            var form = program.WaitFor<TransferBetweenYourAccount>();
            var vm = (BetweenYourAccountViewModel)form.BindingContext;
            PickAccounts(program, form);
            program.TypeAmount(form.FindByName<EntryItemAmount>("txtDebitAmount"), amount);
            program.Do(() => form.FindByName<EntryItemEditor>("txtTransferPurpose").InputText = "Salary float");
            if (monthly)
                ChooseRecurring(program, form, "MONTHLY");
            program.Until(() => vm.IsButtonEnable);
            program.Do(() => RunningProgram.Descendants<Button>(form).First(b => b.Text == "Continue").SendClicked());
            return program.WaitFor<BetweenYourAccountsReview>();
        }

        /// <summary>The start and end picked: days after the bank's next working date, within the days ahead (2487, 2488) that the calendars offer.</summary>
        private static System.DateTime Start => System.DateTime.ParseExact(AppUtility.NextWorkingDate, "yyyyMMdd", null).AddDays(5);
        private static System.DateTime End => Start.AddDays(14);

        /// <summary>
        /// The form's recurring control: "Recurring" tapped, Continue refused with no frequency (the field marked), the frequency field tapped
        /// and this one chosen in the pop-up it opens (the field shows it), then <see cref="Start"/> and <see cref="End"/> picked on its calendars.
        /// </summary>
        private static void ChooseRecurring(RunningProgram program, Page form, string frequency)
        {
            var recurring = form.FindByName<RecurringControl>("RecurringControl");
            var field = RunningProgram.Descendants<EntryItemDropdown>(recurring).First();
            program.Do(() => RunningProgram.Tap(RunningProgram.Descendants<Label>(recurring).First(l => l.Text == LorvaVel.Shared.Resources.DraraRiaResx.label_recurring_transfer)));
            program.Until(() => RunningProgram.Descendants<Button>(form).First(b => b.Text == "Continue").IsEnabled);
            TransferForms.Press(program, form, "Continue");
            Assert.True(field.InputIsNotValid);
            Assert.Same(form, program.Shown);
            program.Do(() => RunningProgram.Tap(field));
            program.Until(() => form.FindByName<View>("FrequencyPopup").IsVisible);
            TransferForms.Choose(program, form, "FrequencyPopup", f => f.OptionValue == frequency[..1]);
            Assert.Equal(AppUtility.GetResource("lbl_TRANSFER_" + frequency), field.InputText);
            var dates = RunningProgram.Descendants<EntryItemDate>(recurring).Skip(1).Select(d => d.FindByName<LorvaVel.Corporate.CustomControl.CustomDatePicker>("customDate")).ToList();
            program.Do(() => (dates[0].Date, dates[1].Date) = (Start, End));
        }

        /// <summary>The instruction's frequency and its start and end (1302, 1306) as the bank recorded them, and the start Schedule shows.</summary>
        private static void AssertScheduled(RunningProgram program, BFDictionary<string, string> row, string frequency)
        {
            Assert.Equal((frequency[..1], frequency, Start.Ticks.ToString(), End.Ticks.ToString()), (row["1307"], row["1328"], row["1302"], row["1306"]));
            ScheduleTests.OpenFromTheSideMenu(program);
            program.RunUntil(() => program.Shown is LorvaVel.Corporate.Schedule.Schedule s && !((LorvaVel.Corporate.ViewModel.Schedule.ScheduleViewModel)s.BindingContext).IsScheduledInstructionResultEmpty);
            Assert.Equal(Start.ToString("MMM dd, yyyy"), Assert.Single(((LorvaVel.Corporate.ViewModel.Schedule.ScheduleViewModel)program.Shown.BindingContext).ScheduledIntructionList).NextPaymentDate);
        }

        private static BFDictionary<string, string> LastInstruction(string type) =>
            RunningProgram.Call(RunningProgram.Bank.NativeMBRetrieveListForMaintainFundsTransferAsync, new Dictionary<string, string>()).Last(r => r.GetValueOrDefault("1444") == type);

        private static decimal Balance(string account) =>
            decimal.Parse(RunningProgram.Call(RunningProgram.Bank.NativeMBGetAccountWithBalanceAsync, new Dictionary<string, string>())
                .First(r => r.GetValueOrDefault("1031") == account)["1584"], System.Globalization.CultureInfo.InvariantCulture);

        /// <summary>9.1: the checker logs on and opens the approvals, whose own list holds what waits for him; the page, its view model and the row of this instruction.</summary>
        internal static (MaintainAuthorization, MaintainAuthorizationViewModel, AuthorisationIntructionModel) CheckerOpens(RunningProgram program, string instructionId)
        {
            program.LogOnOrFail("checker01", "Checker#2026");
            program.Do(() => AppUtility.ServiceImpl.RetreiveAuthorizationList());
            var page = program.WaitFor<MaintainAuthorization>();
            var vm = (MaintainAuthorizationViewModel)page.BindingContext;
            return (page, vm, vm.AuthorisationIntructionList.First(i => vm.AllInstructionsBundle.Any(r => r.GetValueOrDefault("1547") == i.SelectedMenu && r["1439"] == instructionId)));
        }

        /// <summary>9.1: the checker picks the instruction and approves it with the OTP the bank sent.</summary>
        private static void CheckerApproves(RunningProgram program, string instructionId)
        {
            var (page, vm, waiting) = CheckerOpens(program, instructionId);
            program.Do(() =>
            {
                vm.LongPressCommand.Execute(waiting);
                RunningProgram.Private<Button>(page, "btnApprove").SendClicked();
            });
            program.Do(() => RunningProgram.Private<AuthorisationMechanismPopup>(page, "authorisationMechanism").PerformOTPInvoke("1230"));
            program.EnterOnPad(RunningProgram.Bank.LastIssuedOtp);
            program.Run();
        }

        [Fact]
        public void MakerMovesMoneyFromTheUsdToTheKhrAccountAndTheCheckerApprovesIt()
        {
            using var program = Maker();
            var review = ReviewOwnAccountTransfer(program, "100");
            // Priced by the bank once the amount was typed: the KHR the account receives, at the bank's rate.
            var shown = (BetweenYourAccountReviewViewModel)review.BindingContext;
            Assert.Equal(("408,000.00 KHR", "Rate 1.00 USD = 4,080.00 KHR"), (shown.DisplayAmount, shown.DisplayRate));
            // Its summary: what is about to be sent, the rate, and the account credited.
            var summary = PagePrinter.Texts(review.FindByName<PayerConfirmationPanel>("ConfirmationPanel")).ToList();
            Assert.All(new[] { "100.00 USD", "Rate 1.00 USD = 4,080.00 KHR", "001100000102" }, line => Assert.Contains(line, summary));
            ConfirmWithOtp(program, review);
            var result = program.WaitFor<BankFlexModalPopup>();
            Assert.Contains("Rate 1.00 USD = 4,080.00 KHR", PagePrinter.Texts(result));

            var row = LastInstruction("INTER_ACCOUNT_TRANSFER");
            Assert.Equal("001100000101", row["1078"]);
            Assert.Equal("Waiting For Checker", row["1473"]);
            var before = Balance("001100000101");

            CheckerApproves(program, row["1439"]);
            Assert.Equal(before - 100m, Balance("001100000101"));
        }

        /// <summary>4.2 opened before the balances are fetched (the first visit after log-on): the accounts chosen go to the review.</summary>
        [Fact]
        public void TheFormOpenedBeforeTheBalancesAreFetchedReachesTheReview()
        {
            using var program = Maker();
            AppUtility.AccountBalanceResponseList = null;
            var review = ReviewOwnAccountTransfer(program, "100");
            var map = ((BetweenYourAccountReviewViewModel)review.BindingContext).PaymentMap;
            Assert.Equal(("001100000101", "001100000102"), (map["1078"], map["1058"]));
        }

        /// <summary>4.3 filled: from the USD account to Mekong Supplies, in this currency, this amount and note (the bank prices the amount once typed).</summary>
        internal static Payment FillSameBankTransfer(RunningProgram program, string currency, string amount, string note)
        {
            OpenFromTransferList(program, "SameBank");
            var form = program.WaitFor<Payment>();
            TransferForms.Pick(program, form, "ddlTransferFrom", "TransferFromPopUp", a => a.AccountNumber == "001100000101");
            TransferForms.Pick(program, form, "ddlDomesticBeneficiary", "DomesticBeneficiaryPopup", b => b.OptionValue == "001200000201");
            TransferForms.Pick(program, form, "ddlCurrency", "CurrencyPopup", c => c.OptionValue == currency);
            TransferForms.Type(program, form, "txtAmount", amount);
            TransferForms.Type(program, form, "txtNote", note);
            return form;
        }

        [Fact]
        public void MakerPaysAnotherCustomerOfTheBankInKhrFromTheUsdAccount()
        {
            using var program = Maker();
            var form = FillSameBankTransfer(program, "KHR", "50000", "Invoice 2026-118");
            var vm = (TransferToCABAccPaymentViewModel)form.BindingContext;
            // Priced by the bank once typed: 50,000 KHR is debited from the USD account at the bank's rate.
            Assert.Equal("12.14 USD", vm.EquiAmount);
            program.Until(() => vm.IsButtonEnable);
            program.Do(() => RunningProgram.Descendants<Button>(form).First(b => b.Text == "Continue").SendClicked());
            var review = program.WaitFor<Review>();
            // Its summary: what is about to be sent, the rate, the bank's fee, and the receiver.
            var summary = PagePrinter.Texts(review.FindByName<PayerConfirmationPanel>("ConfirmationPanel")).ToList();
            Assert.All(new[] { "50,000.00 KHR", "Rate 1.00 USD = 4,120.00 KHR", "Transfer fee 0.50 USD", "Mekong Supplies Co.", "001200000201" }, line => Assert.Contains(line, summary));
            ConfirmWithOtp(program, review);
            program.WaitFor<BankFlexModalPopup>();

            var row = LastInstruction("TRANSFER_TO_SAME_BANK");
            Assert.Equal("001100000101", row["1078"]);
            Assert.Equal("001200000201", row["1058"]);
            Assert.Equal("Waiting For Checker", row["1473"]);
            var before = Balance("001100000101");

            CheckerApproves(program, row["1439"]);
            Assert.True(Balance("001100000101") < before);
        }

        /// <summary>4.3 opened before the balances are fetched (the first visit after log-on): the transfer is priced and goes to the review.</summary>
        [Fact]
        public void TheSameBankFormOpenedBeforeTheBalancesAreFetchedReachesTheReview()
        {
            using var program = Maker();
            AppUtility.AccountBalanceResponseList = null;
            var form = FillSameBankTransfer(program, "USD", "60", "Supplies");
            program.Until(() => ((TransferToCABAccPaymentViewModel)form.BindingContext).IsButtonEnable);
            TransferForms.Press(program, form, "Continue");
            program.WaitFor<Review>();
        }

        /// <summary>4.3: the phone's back on the same-bank form goes back to the transfer menu it was opened from, as the form's own back does.</summary>
        [Fact]
        public void ThePhonesBackOnTheSameBankFormReturnsToTheTransferMenu()
        {
            using var program = Maker();
            OpenFromTransferList(program, "SameBank");
            var form = program.WaitFor<Payment>();
            var list = Assert.IsType<TransferList>(form.Navigation.NavigationStack[^2]);
            program.Do(() => form.SendBackButtonPressed());
            program.Run();
            Assert.Same(list, program.Shown);
        }

        /// <summary>4.2 with "Recurring" chosen: 75 USD a month to the KHR account, recorded by the bank as recurring, monthly, from and to the dates picked.</summary>
        [Fact]
        public void MakerSetsUpAMonthlyTransferBetweenOwnAccounts()
        {
            using var program = Maker();
            ConfirmWithOtp(program, ReviewOwnAccountTransfer(program, "75", monthly: true));
            program.WaitFor<BankFlexModalPopup>();
            var row = LastInstruction("INTER_ACCOUNT_TRANSFER");
            Assert.Equal(("Recurring", "75.00"), (row["1063"], row["1036"]));
            AssertScheduled(program, row, "MONTHLY");
        }

        /// <summary>4.3 with "Recurring" chosen: 60 USD a week to another customer of the bank, recorded as recurring, weekly, from and to the dates picked.</summary>
        [Fact]
        public void MakerSetsUpAWeeklyPaymentToAnotherCustomerOfTheBank()
        {
            using var program = Maker();
            var form = FillSameBankTransfer(program, "USD", "60", "Weekly supplies");
            ChooseRecurring(program, form, "WEEKLY");
            program.Until(() => ((TransferToCABAccPaymentViewModel)form.BindingContext).IsButtonEnable);
            TransferForms.Press(program, form, "Continue");
            ConfirmWithOtp(program, program.WaitFor<Review>());
            // Its result shows the end picked.
            Assert.Contains(End.ToString("dd MMM yyyy"), global::Start.PagePrinter.Texts(program.WaitFor<BankFlexModalPopup>()));
            var row = LastInstruction("TRANSFER_TO_SAME_BANK");
            Assert.Equal(("Recurring", "60.00", "001200000201"), (row["1063"], row["1036"], row["1058"]));
            AssertScheduled(program, row, "WEEKLY");
        }

        /// <summary>4.2: the amount typed whole ("150.50") and left, then the field touched again and a third decimal
        /// typed: it is refused as on the first typing.</summary>
        [Fact]
        public void AnAmountTypedAgainAfterLeavingTheFieldIsStillChecked()
        {
            using var program = Maker();
            OpenFromTransferList(program, "InterAccount");
            var form = program.WaitFor<TransferBetweenYourAccount>();
            PickAccounts(program, form);
            var field = form.FindByName<EntryItemAmount>("txtDebitAmount");
            program.TypeAmount(field, "150.50");
            var entry = field.FindByName<LorvaVel.Corporate.CustomControl.FormattedAmountEntry>("customAmount");
            var text = (Android.Widget.EditText)Microsoft.Maui.Platform.ElementExtensions.ToHandler(entry, program.Window.Handler.MauiContext).PlatformView;
            program.Do(() => { text.RequestFocus(); text.Text = "150.505"; });
            Assert.Equal("150.50", entry.Text);
        }

        [Fact]
        public void AWrongOtpAnAmountAboveTheBalanceAndAnEmptyAmountAreRefusedAndNothingIsRecorded()
        {
            using var program = Maker();
            int Count() => RunningProgram.Call(RunningProgram.Bank.NativeMBRetrieveListForMaintainFundsTransferAsync, new Dictionary<string, string>()).Count;
            var before = Count();

            // An empty amount: the form keeps Continue off.
            OpenFromTransferList(program, "InterAccount");
            var form = program.WaitFor<TransferBetweenYourAccount>();
            var vm = (BetweenYourAccountViewModel)form.BindingContext;
            PickAccounts(program, form);
            Assert.False(vm.IsButtonEnable);

            // A wrong OTP, then an amount above the balance: no result pop-up, nothing recorded.
            foreach (var (amount, wrongOtp) in new[] { ("100", true), ("30000", false) })
            {
                ConfirmWithOtp(program, ReviewOwnAccountTransfer(program, amount), wrongOtp);
                program.Run();
                Assert.IsNotType<BankFlexModalPopup>(program.Shown);
                Assert.Equal(before, Count());
            }
        }
    }
}
