/*
 * UI tests for the international (SWIFT) transfer, built from three helpers. FillForm opens the
 * form from the transfer menu and sets each picker's SelectedItem from the view model's own lists.
 * Confirm passes the review and enters an OTP on the pad. Instructions reads back the bank's rows
 * of type INTERNATIONAL_PAYMENTS. The refusal test reuses one run and opens a fresh form for each
 * case. The view test skips the form: it creates the payment through the bank call and opens the
 * stored instruction directly.
 */
using System.Collections.Generic;
using System.Linq;
using LorvaVel.Corporate.Authorization;
using LorvaVel.Corporate.Transfer.Transfer_Overseas;
using LorvaVel.Corporate.ViewModel.Transfer.TransferOversea;
using LorvaVel.Corporate.Views.Transfer;
using LorvaVel.Corporate.Views.Transfer.Transfer_Overseas;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared;
using LorvaVelCorporate.Tests.Start;
using Microsoft.Maui.Controls;
using Start;
using Xunit;

namespace LorvaVelCorporate.Tests.Part007
{
    /// <summary>4.6: an international (SWIFT) transfer from the transfer menu to the back end.</summary>
    [Collection(nameof(StartCollection))]
    public class InternationalTransferTests
    {
        /// <summary>
        /// The same IBAN is the beneficiary's option value picked on the form and the value
        /// expected in the review summary and the recorded row.
        /// </summary>
        private const string Iban = "DE89370400440532013000";

        /// <summary>The transfer menu's International item (from the side menu); the form it opens, filled as a user would: choices picked, amount typed.</summary>
        private static InternationalTransfer FillForm(RunningProgram run, string amount, string purpose = "Machine parts")
        {
            OwnAccountTransferJourneyTests.OpenFromTransferList(run, "International");
            var form = run.WaitFor<InternationalTransfer>();
            var vm = (InternationalTransferViewModel)form.BindingContext;
            run.Do(() =>
            {
                // Items come from the view model's own sources, so each picker receives an object
                // it holds. First throws if the account or option is absent.
                form.FindByName<Picker>("ddlTransferFrom").SelectedItem = vm.AccountItemsSource.First(a => a.AccountNumber == "001100000101");
                form.FindByName<Picker>("ddlBeneficiary").SelectedItem = vm.BeneficiaryItemsSource.First(b => b.OptionValue == Iban);
                form.FindByName<Picker>("ddlCurrency").SelectedItem = vm.PaymentCurrencyItemsSource.First(c => c.OptionValue == "USD");
                form.FindByName<Picker>("ddlWhoShallPay").SelectedItem = vm.WhoShallPayItemsSource.First(w => w.OptionValue == "SHA");
                // An empty purpose is passed through unchanged, which the refusal test relies on
                // to trigger validation.
                form.FindByName<Entry>("txtNote").Text = purpose;
            });
            // The amount is typed separately after the choices are made; the test expects the fee
            // to be priced once it is typed.
            run.TypeAmount(form.FindByName<EntryItemAmount>("txtAmount"), amount);
            return form;
        }

        /// <summary>Next, confirm on the review, choose OTP and type <paramref name="otp"/> (default: the one the bank issued) on the pad.</summary>
        private static InternationalTransferReview Confirm(RunningProgram run, InternationalTransfer form, string otp = null)
        {
            run.Do(() => form.FindByName<Button>("btnNext").SendClicked());
            var review = run.WaitFor<InternationalTransferReview>();
            // The first button on the review is taken as its confirm button.
            run.Do(() => RunningProgram.Descendants<Button>(review).First().SendClicked());
            var methods = review.FindByName<AuthorisationMechanismPopup>("authorisationMechanism");
            run.Until(() => methods.IsVisible);
            // The OTP method is tapped by its ClassId; the pop-up must be visible first.
            run.Do(() => RunningProgram.Tap(RunningProgram.Descendants<Border>(methods).First(b => b.ClassId == "FCards")));
            // A null OTP falls back to the bank's last issued OTP, read here after the OTP method
            // was chosen.
            run.EnterOnPad(otp ?? RunningProgram.Bank.LastIssuedOtp);
            return review;
        }

        /// <summary>
        /// ToList takes a snapshot of the matching rows, so later calls do not change it.
        /// </summary>
        private static IList<BFDictionary<string, string>> Instructions() =>
            RunningProgram.Call(RunningProgram.Bank.NativeMBRetrieveListForMaintainFundsTransferAsync, new Dictionary<string, string>())
                .Where(r => r.GetValueOrDefault("1444") == "INTERNATIONAL_PAYMENTS").ToList();

        [Fact]
        public void InternationalTransferWaitsForTheChecker()
        {
            using var run = RunningProgram.LoggedOn();
            // With "1200.00", the summary is expected to show "1,200.00 USD" with a thousands
            // separator, while the recorded amount stays "1200.00".
            var form = FillForm(run, "1200.00");
            // Priced by the bank once typed: its fee for an international payment.
            Assert.Equal("15.00 USD", ((InternationalTransferViewModel)form.BindingContext).TransferFee);
            var review = Confirm(run, form);

            run.WaitFor<DraraRiaModalPopup>();
            // The review showed the payment: the amount, the fee, the beneficiary, the account and the bank.
            var summary = PagePrinter.Texts(review.FindByName<PayerConfirmationPanel>("ConfirmationPanel")).ToList();
            Assert.All(new[] { "1,200.00 USD", "Transfer fee 15.00 USD", "Rhein Maschinen GmbH", Iban, "Rhein Handelsbank RHBKDEFF" }, shown => Assert.Contains(shown, summary));
            // Single also proves that exactly one international instruction exists at this point.
            var instruction = Assert.Single(Instructions());
            Assert.Equal(("001100000101", Iban, "1200.00", "USD", "Waiting For Checker"),
                (instruction["1078"], instruction["1058"], instruction["1036"], instruction["1216"], instruction["1105"]));
        }

        /// <summary>9.3: the instruction opened by type (as MaintainAuthorization opens it) shows its details and its history.</summary>
        [Fact]
        public void InternationalInstructionViewShowsItsDetailsAndHistory()
        {
            using var run = RunningProgram.LoggedOn();
            // The payment is created straight through the bank call. The response row whose "1017"
            // field is "50" supplies the "1439" value used next.
            var created = RunningProgram.Call(RunningProgram.Bank.NativeMBPerformOverseasPaymentForCreateAsync, new Dictionary<string, string>
            {
                { "1078", "001100000101" }, { "1058", Iban }, { "1051", "Rhein Maschinen GmbH" }, { "1055", "Rhein Handelsbank" }, { "1054", "RHBKDEFF" },
                { "1036", "800.00" }, { "1216", "USD" }, { "1555", "OUR" }, { "1067", "Spare parts" }, { "1626", "135790" },
            }).Single(r => r["1017"] == "50");
            var instruction = RunningProgram.Call(RunningProgram.Bank.NativeMBGetInstructionDetailsNewAsync, new Dictionary<string, string> { { "1439", created["1439"] } })
                .First(r => r["1017"] == "22");

            // The instruction is opened the way the approvals page opens it, with mode "maintain"
            // and empty extras.
            run.Do(() => AppUtility.DrarariaUtilityImpl.PushOpenOverseasTransferView(instruction, "maintain", "", null, new List<BFDictionary<string, string>>()));
            var view = run.WaitFor<TransferOverseasView>();
            var vm = (TransferOverseasViewViewModel)view.BindingContext;
            Assert.Equal((Iban, "RHBKDEFF", "800.00 USD", "Spare parts"), (vm.BeneficiaryAccount, vm.ReceiverSwift, vm.AmountInNumberToShow, vm.TransferPurpose));

            run.Do(() => view.FindByName<Button>("btnHistory").SendClicked());
            // Reaching the history page is itself the check.
            run.WaitFor<InstructionAuthorisationHistory>();
        }

        /// <summary>Missing purpose or amount keeps the form; a wrong OTP and an amount above the balance are refused by the bank.</summary>
        [Fact]
        public void IncompleteFormWrongOtpOrAmountAboveBalanceSendsNothing()
        {
            using var run = RunningProgram.LoggedOn();
            // An empty amount and an empty purpose should both be flagged when Next is pressed.
            var form = FillForm(run, "", purpose: "");
            run.Do(() => form.FindByName<Button>("btnNext").SendClicked());
            var vm = (InternationalTransferViewModel)form.BindingContext;
            Assert.True(vm.Amount.IsNotValid && vm.Notes.IsNotValid);
            // The form is still the page shown, so nothing moved on to the review.
            Assert.Same(form, run.Shown);

            // A fresh form in the same run, confirmed with a fixed OTP instead of the issued one.
            Confirm(run, FillForm(run, "100.00"), otp: "000000");
            Assert.IsNotType<DraraRiaModalPopup>(run.Follow());
            Assert.Empty(Instructions());

            // The amount is above the balance and the issued OTP is used, so only the amount can
            // cause the refusal.
            Confirm(run, FillForm(run, "99999.00"), otp: null);
            Assert.IsNotType<DraraRiaModalPopup>(run.Follow());
            // The list is still empty after both refusals.
            Assert.Empty(Instructions());
        }
    }
}
