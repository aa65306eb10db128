/*
 * These xUnit tests drive the running corporate app through RunningProgram to check how a checker
 * handles a bill payment that waits for authorisation. Each test first creates the bill through a
 * direct bank call, then opens the approvals page and acts on its row by long press, button,
 * authorisation mechanism and OTP. Status and Balance read the bank's state back through the same
 * kind of call, so each test can check what the UI action did to the instruction and to the
 * account. Message waits for the bank's pop-up over a page and returns its text, and
 * BillPaymentTests reuses it.
 */
using System.Collections.Generic;
using System.Linq;
using LorvaVel.Corporate.Authorization;
using LorvaVel.Corporate.ViewModel.Authorization;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared;
using Microsoft.Maui.Controls;
using Start;
using Xunit;

namespace LorvaVelCorporate.Tests.Part005
{
    /// <summary>
    /// Jobs 9.1-9.5: what the maker (maker01) created waits for the checker (checker01), who opens the
    /// approvals, turns to others' instructions, opens one, reads its history and approves or sends it back.
    /// </summary>
    [Collection(nameof(LorvaVelCorporate.Tests.Start.StartCollection))]
    public class AuthorisationTests
    {
        /// <summary>
        /// Takes the first result row that has key "1439" and returns its "1105" value, which the
        /// tests compare with status strings such as "Processed"; First throws if no row carries
        /// that key.
        /// </summary>
        private static string Status(string id) =>
            RunningProgram.Call(RunningProgram.Bank.NativeMBRetrieveSingleInstructionDetailAsync, new Dictionary<string, string> { ["1439"] = id }).First(r => r.ContainsKey("1439"))["1105"];

        /// <summary>
        /// Parses with the invariant culture so that a value like "120.30" reads the same under any
        /// thread culture; GetValueOrDefault skips rows without "1031" instead of throwing, and
        /// First still throws if no row matches the account.
        /// </summary>
        private static decimal Balance(string account) => decimal.Parse(RunningProgram.Call(RunningProgram.Bank.NativeMBGetAccountWithBalanceAsync, new Dictionary<string, string>())
            .First(r => r.GetValueOrDefault("1031") == account)["1584"], System.Globalization.CultureInfo.InvariantCulture);

        /// <summary>The maker pays 120 USD to the electricity company; the checker logs on and opens the approvals, whose own list holds what waits for him.</summary>
        private static (MaintainAuthorization Page, MaintainAuthorizationViewModel Vm, AuthorisationIntructionModel Row, string Id) CheckerOpensTheMakersBill(RunningProgram program)
        {
            // The bill is created through the bank call before the checker's list is fetched at
            // the next steps, so that list can already hold it; the returned value under "1439" is
            // the id matched below.
            var id = RunningProgram.Call(RunningProgram.Bank.NativeMBMaintainInstructionCreateBillPaymentAsync, new Dictionary<string, string>
            {
                ["2522"] = "2", ["1233"] = "1827", ["1084"] = "135790", ["1078"] = "001100000101", ["1126"] = "101", ["1171"] = "120", ["1216"] = "USD", ["1991"] = "EDC-2026-1101",
            }).First(r => r.ContainsKey("1439"))["1439"];
            program.LogOnOrFail("checker01", "Checker#2026");
            program.Do(() => AppUtility.ServiceImpl.RetreiveAuthorizationList());
            var page = program.WaitFor<MaintainAuthorization>();
            var vm = (MaintainAuthorizationViewModel)page.BindingContext;
            // Assert.Single fails when the id shows up zero times or more than once, so each test
            // starts from exactly one matching row.
            return (page, vm, Assert.Single(vm.AuthorisationIntructionList, i => i.InstructionId == id), id);
        }

        /// <summary>Picks the row, taps the button, chooses the OTP and types <paramref name="otp"/> (default: the one the bank sent).</summary>
        private static void ActWithOtp(RunningProgram program, MaintainAuthorization page, MaintainAuthorizationViewModel vm, AuthorisationIntructionModel row, string button, string otp = null)
        {
            // The long press selects the row, and the approve or revert button then acts on that
            // selection.
            program.Do(() => vm.LongPressCommand.Execute(row), 0.5);
            program.Do(() => RunningProgram.Private<Button>(page, button).SendClicked());
            var ways = RunningProgram.Private<AuthorisationMechanismPopup>(page, "authorisationMechanism");
            // The mechanism is picked by the Border whose ClassId is "FCards"; First throws if the
            // pop-up has no such card.
            program.Do(() => RunningProgram.Tap(RunningProgram.Descendants<Border>(ways).First(b => b.ClassId == "FCards")));
            // A null otp falls back to the code the bank last issued, so callers pass a value only
            // to force a different one.
            program.EnterOnPad(otp ?? RunningProgram.Bank.LastIssuedOtp);
            // Runs the app for a while so the bank's answer is handled before the caller asserts.
            program.Run(2);
        }

        [Fact]
        public void TheCheckerOpensTheMakersBillReadsItsHistoryAndFiltersTheList()
        {
            using var program = RunningProgram.LoggedOn();
            var (page, vm, row, id) = CheckerOpensTheMakersBill(program);
            // Comparing one tuple checks the type, status and approve flag together and reports
            // all three on failure.
            Assert.Equal(("PAYMENT", "Waiting For Checker", true), (row.ServiceType, row.TransactionStatus, row.ShouldApprove));

            // 9.3 and 9.5: the row opens the bill payment's own view; its history says who made it.
            program.Do(() => vm.SingleTapCommand.Execute(row));
            var view = program.WaitFor<LorvaVel.Corporate.BillPayment.BillPaymentView>();
            Assert.Contains("Electricite du Cambodge", PagePrinter.Texts(view));
            Assert.Equal("Invoice Number", view.FindByName<Label>("BillNumber").Text);
            program.Do(() => view.FindByName<Button>("btnHistory").SendClicked());
            var history = program.WaitFor<InstructionAuthorisationHistory>();
            Assert.Contains("Created", PagePrinter.Texts(history));
            // Single also proves the history has exactly one entry, the creation, before the
            // maker's name on it is checked.
            Assert.Equal("Sok Dara", Assert.Single(((InstructionAuthorisationHistoryViewModel)history.BindingContext).InstructionAuthorisationHistoryItemsSource).MakeOrAuthoriser);
            // Both pages are popped in this order so the filters are used on the approvals page
            // again.
            program.Do(() => history.Navigation.PopAsync());
            program.Do(() => view.Navigation.PopAsync());

            // 9.1: the service-type filter, tapped, opens its pop-up: the transfers group leaves the bill payment out; payments bring it back.
            var field = RunningProgram.Private<EntryItemDropdown>(page, "ddlServiceType");
            var types = RunningProgram.Private<PopupDropDown>(page, "PopupServiceType");
            // Choose opens the dropdown's pop-up and picks the option whose OptionValue starts
            // with the prefix; the bill's type is "PAYMENT", so a transfer filter drops it.
            program.Choose(field, types, t => ((LorvaVel.Shared.Models.PopupDropDownModel)t).OptionValue.StartsWith("INTER_ACCOUNT_TRANSFER"));
            program.Run(2);
            Assert.DoesNotContain(vm.AuthorisationIntructionList, i => i.InstructionId == id);
            program.Choose(field, types, t => ((LorvaVel.Shared.Models.PopupDropDownModel)t).OptionValue.StartsWith("PAYMENT"));
            program.Run(2);
            Assert.Contains(vm.AuthorisationIntructionList, i => i.InstructionId == id);
        }

        [Fact]
        public void TheServiceTypeAndTheInstructionStatusFilterTogether()
        {
            using var program = RunningProgram.LoggedOn();
            var (page, vm, row, id) = CheckerOpensTheMakersBill(program);
            var type = RunningProgram.Private<EntryItemDropdown>(page, "ddlServiceType");
            var types = RunningProgram.Private<PopupDropDown>(page, "PopupServiceType");
            string Value(object o) => ((LorvaVel.Shared.Models.PopupDropDownModel)o).OptionValue;

            // No transfer waits: the list empties, and stays empty with the status chosen.
            program.Choose(type, types, t => Value(t).StartsWith("INTER_ACCOUNT_TRANSFER"));
            // The status filter is set while the transfer type is still chosen, so the list has to
            // pass both filters.
            program.Choose(RunningProgram.Private<EntryItemDropdown>(page, "ddlInstructionStatus"), RunningProgram.Private<PopupDropDown>(page, "PopupInstructionStatus"), s => Value(s).StartsWith("Waiting For Checker"));
            program.Run(2);
            Assert.DoesNotContain(vm.AuthorisationIntructionList, i => i.InstructionId == id);
            // Payments waiting for the checker: the bill.
            program.Choose(type, types, t => Value(t).StartsWith("PAYMENT"));
            program.Run(2);
            // The same status with the payment type lets the bill back in, which shows that the
            // two filters combine rather than replace each other.
            Assert.Contains(vm.AuthorisationIntructionList, i => i.InstructionId == id);
        }

        [Fact]
        public void TheCheckerApprovesWithTheOtpAndTheBillIsPaid()
        {
            using var program = RunningProgram.LoggedOn();
            var (page, vm, row, id) = CheckerOpensTheMakersBill(program);
            // The balance is read before approving so the debit can be checked as a difference.
            var before = Balance("001100000101");

            ActWithOtp(program, page, vm, row, "btnApprove");

            Assert.True(RunningProgram.Private<AuthorizationAlert>(page, "authorizationAlertPopUp").IsVisible);
            Assert.Equal("Processed", Status(id));
            // For example, a balance of 1,000.00 before becomes 879.70 after: the 120 paid plus
            // 0.30.
            Assert.Equal(before - 120.30m, Balance("001100000101")); // with the bank's 0.30 fee
        }

        [Fact]
        public void TheCheckerSendsTheBillBackWithTheReasonHeTyped()
        {
            using var program = RunningProgram.LoggedOn();
            var (page, vm, row, id) = CheckerOpensTheMakersBill(program);

            // This path does not use ActWithOtp because the reason pop-up comes between the button
            // and the mechanism choice.
            program.Do(() => vm.LongPressCommand.Execute(row), 0.5);
            program.Do(() => RunningProgram.Private<Button>(page, "btnRevert").SendClicked());
            var reasons = RunningProgram.Private<RevertDeclinePopup>(page, "PopupRevertDeclinePopup");
            Assert.True(reasons.IsVisible);
            // The button is found by its resource text, so a change to that resource string
            // changes the match.
            var submit = RunningProgram.Descendants<Button>(reasons).First(b => b.Text == LorvaVel.Shared.Resources.BankFlexResx.btnSubmit);

            // No reason: nothing goes to the bank.
            program.Do(() => submit.SendClicked());
            // The mechanism pop-up staying hidden shows that submitting with no reason went no
            // further.
            Assert.False(RunningProgram.Private<AuthorisationMechanismPopup>(page, "authorisationMechanism").IsVisible);

            program.Do(() => vm.DeclineRevertTypeItemSelected = vm.DeclineRevertTypeList.First(r => r.OptionValue == "REVERTBACK_REASON_OTHER"));
            // The text goes into the Editor inside the reason control, where the view model can
            // pick it up.
            program.Do(() => reasons.FindByName<EntryItemEditor>("txtDeclineReason").FindByName<Editor>("customText").Text = "Wrong invoice attached");
            program.Do(() => submit.SendClicked());
            var ways = RunningProgram.Private<AuthorisationMechanismPopup>(page, "authorisationMechanism");
            program.Do(() => RunningProgram.Tap(RunningProgram.Descendants<Border>(ways).First(b => b.ClassId == "FCards")));
            program.EnterOnPad(RunningProgram.Bank.LastIssuedOtp);
            program.Run(2);

            var sent = RunningProgram.Call(RunningProgram.Bank.NativeMBRetrieveSingleInstructionDetailAsync, new Dictionary<string, string> { ["1439"] = id }).First(r => r.ContainsKey("1439"));
            // The test expects the status "Deauthorised" under 1105 and the typed reason back
            // under 1392.
            Assert.Equal(("Deauthorised", "Wrong invoice attached"), (sent["1105"], sent["1392"]));
        }

        [Fact]
        public void AWrongOtpLeavesTheBillWaitingAndTheMoneyWhereItIs()
        {
            using var program = RunningProgram.LoggedOn();
            var (page, vm, row, id) = CheckerOpensTheMakersBill(program);
            var before = Balance("001100000101");

            program.Do(() => vm.LongPressCommand.Execute(row), 0.5);
            program.Do(() => RunningProgram.Private<Button>(page, "btnApprove").SendClicked());
            var ways = RunningProgram.Private<AuthorisationMechanismPopup>(page, "authorisationMechanism");
            program.Do(() => RunningProgram.Tap(RunningProgram.Descendants<Border>(ways).First(b => b.ClassId == "FCards")));
            // Whatever code was issued, this picks one that differs: "111111" if the issued code
            // is "000000", otherwise "000000".
            program.EnterOnPad(RunningProgram.Bank.LastIssuedOtp == "000000" ? "111111" : "000000");
            program.Run(2);

            // Both the status and the balance are unchanged, so the refused code left no partial
            // effect.
            Assert.Equal("Waiting For Checker", Status(id));
            Assert.Equal(before, Balance("001100000101"));
            // The bank's refusal is shown over the approvals.
            Assert.Equal("The code you entered is not correct.", Message(program, page));
        }

        /// <summary>The bank's message laid over the page (ShowBankflexAlert's pop-up in its AbsoluteMainLayout), once it shows.</summary>
        internal static string Message(RunningProgram program, Page page)
        {
            // Polls until some alert pop-up under the page is visible, with 10 passed as the wait
            // limit; Until governs what happens if none ever shows.
            program.Until(() => RunningProgram.Descendants<LorvaVel.Corporate.UserControls.DraraRiaAlertPopUp>(page).Any(a => a.IsVisible), 10);
            // Only a visible pop-up counts, since hidden instances of the same control can sit in
            // the tree.
            return RunningProgram.Descendants<LorvaVel.Corporate.UserControls.DraraRiaAlertPopUp>(page).First(a => a.IsVisible).PopupContent;
        }

        [Fact]
        public void TheMakerIsToldHeMayNotAuthoriseHisOwnBill()
        {
            using var program = RunningProgram.LoggedOn();
            var id = RunningProgram.Call(RunningProgram.Bank.NativeMBMaintainInstructionCreateBillPaymentAsync, new Dictionary<string, string>
            {
                ["2522"] = "2", ["1233"] = "1827", ["1084"] = "135790", ["1078"] = "001100000101", ["1126"] = "101", ["1171"] = "120", ["1216"] = "USD", ["1991"] = "EDC-2026-1101",
            }).First(r => r.ContainsKey("1439"))["1439"];
            // There is no switch to the checker here, so the list opens under the same session
            // that created the bill.
            program.Do(() => AppUtility.ServiceImpl.RetreiveAuthorizationList());
            var page = program.WaitFor<MaintainAuthorization>();
            var vm = (MaintainAuthorizationViewModel)page.BindingContext;

            // Held to pick it for approval: he is told he cannot.
            program.Do(() => vm.LongPressCommand.Execute(vm.AuthorisationIntructionList.Single(i => i.InstructionId == id)), 0.5);
            // The expected text is the resource string, not a literal, so it stays right if the
            // resource changes.
            Assert.Equal(LorvaVel.Shared.Resources.BankFlexResx.cannot_authorize_deauthorize, Message(program, page));
        }
    }
}
