/*
 * Tests the maker–checker flow end to end. Instructions are created directly through the bank's
 * create calls with PIN fields added. A user then logs on, opens the approvals list from the side
 * menu and works on it with simulated presses. Made finds each new instruction's id by comparing
 * the bank's instruction list before and after the create call, and that id ties the bank's
 * records to the rows of the approvals view model. Approvals, returns and the maker's
 * resubmissions are each confirmed with the OTP the bank last issued. Outcomes are checked by
 * reading the single instruction back from the bank.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using CommunityToolkit.Maui.Behaviors;
using LorvaVel.Corporate;
using LorvaVel.Corporate.Authorization;
using LorvaVel.Corporate.ViewModel.Authorization;
using LorvaVel.Shared;
using LorvaVelCorporate.Tests.Start;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Start;
using Xunit;

namespace LorvaVelCorporate.Tests.Part005
{
    /// <summary>
    /// Jobs 9.1-9.6: maker01's instructions of each kind wait on checker01's own approvals list, each
    /// opens its own view, the summary counts them; the checker approves and sends back (twice in one
    /// visit); the maker edits a returned one and submits it again.
    /// </summary>
    [Collection(nameof(StartCollection))]
    public class ApprovalsTests
    {
        /// <summary>
        /// Merged into every create request by Made, overwriting any of these keys the caller set.
        /// </summary>
        private static readonly Dictionary<string, string> WithPin = new() { ["2522"] = "2", ["1233"] = "1827", ["1084"] = "135790" };

        /// <summary>
        /// Made changes the caller's fields dictionary in place when it adds the PIN fields.
        /// </summary>
        private static string Made(System.Func<System.Collections.ObjectModel.ObservableCollection<Dictionary<string, string>>, System.Threading.Tasks.Task<IList<BFDictionary<string, string>>>> create, Dictionary<string, string> fields)
        {
            // Ids collects field 1439 from the rows whose 1017 field is "22". It is read before
            // and after the create call, and Single then requires exactly one new id, so a create
            // that made none, or more than one, throws.
            IEnumerable<string> Ids() => RunningProgram.Call(RunningProgram.Bank.NativeMBRetrieveListForMaintainFundsTransferAsync, new Dictionary<string, string>()).Where(r => r["1017"] == "22").Select(r => r["1439"]);
            var before = Ids().ToList();
            foreach (var (k, v) in WithPin) fields[k] = v;
            RunningProgram.Call(create, fields);
            return Ids().Single(id => !before.Contains(id));
        }

        /// <summary>The maker's instruction of each kind his screens make, by kind: its id.</summary>
        private static Dictionary<string, string> MakerMakesOneOfEachKind()
        {
            // The initialiser runs the six Made calls in the order written, and each compares
            // against the list as it then stands. The keys are the kind names the tests later
            // index by.
            var bank = RunningProgram.Bank;
            return new Dictionary<string, string>
            {
                ["INTER_ACCOUNT_TRANSFER"] = Made(bank.NativeMBPerformInterAccountTransferForCreateAsync, new() { ["1078"] = "001100000101", ["1058"] = "001100000102", ["1036"] = "250", ["1216"] = "USD", ["1067"] = "Petty cash" }),
                ["TRANSFER_TO_SAME_BANK"] = Made(bank.NativeMBPerformTransferToSameBankPaymentForCreateAsync, new() { ["1078"] = "001100000101", ["1058"] = "001200000201", ["1036"] = "40", ["1216"] = "USD", ["1067"] = "Invoice 118" }),
                ["DOMESTIC_PAYMENT_SINGLE"] = Made(bank.NativeMBPerformDomesticPaymentForCreateAsync, new() { ["1078"] = "001100000101", ["1058"] = "998877665", ["1051"] = "Kampot Pepper Farm", ["1055"] = "Prey Nokor Bank", ["1036"] = "75", ["1216"] = "USD", ["1067"] = "Pepper" }),
                ["INTERNATIONAL_PAYMENTS"] = Made(bank.NativeMBPerformOverseasPaymentForCreateAsync, new() { ["1078"] = "001100000101", ["1058"] = "DE89370400440532013000", ["1051"] = "Rhein Maschinen GmbH", ["1055"] = "Rhein Handelsbank", ["1054"] = "RHBKDEFF", ["1036"] = "500", ["1216"] = "USD", ["1067"] = "Machine parts" }),
                ["PAYMENT"] = Made(bank.NativeMBMaintainInstructionCreateBillPaymentAsync, new() { ["1078"] = "001100000101", ["1126"] = "101", ["1171"] = "120", ["1216"] = "USD", ["1991"] = "EDC-2026-1101" }),
                ["SETUP_ORDINARY_BENEFICIARY"] = Made(bank.NativeMBCreateBeneficiaryAsync, new() { ["1058"] = "001200000202", ["1051"] = "Angkor Logistics", ["1043"] = "KHR", ["1055"] = "LorvaVel Bank", ["1675"] = "pay@angkor.example" }),
            };
        }

        /// <summary>Logs on as <paramref name="user"/> and opens the approvals from the side menu (2327).</summary>
        private static (MaintainAuthorization Page, MaintainAuthorizationViewModel Vm) OpenApprovals(RunningProgram program, string user, string secret)
        {
            // Logging on through the same program lets a test switch user between calls. The cast
            // to LeftDrawer holds only once the log-on has made the drawer the window's page.
            program.LogOnOrFail(user, secret);
            var menu = (Layout)((LeftDrawer)program.Window.Page).FlyoutContent;
            program.Do(() => RunningProgram.Tap(menu.Children.OfType<StackLayout>().Single(r => r.ClassId == "2327")));
            var page = program.WaitFor<MaintainAuthorization>();
            return (page, (MaintainAuthorizationViewModel)page.BindingContext);
        }

        /// <summary>
        /// Single throws when the id is missing from the list or listed twice, so an unrefreshed
        /// list fails the test at this lookup.
        /// </summary>
        private static AuthorisationIntructionModel Row(MaintainAuthorizationViewModel vm, string id) => vm.AuthorisationIntructionList.Single(i => i.InstructionId == id);

        /// <summary>Presses the instruction's row as a finger does: briefly (it opens), or held (it is picked).</summary>
        private static void Press(RunningProgram program, MaintainAuthorization page, AuthorisationIntructionModel row, bool hold = false)
        {
            // A cell built from the template and bound to the row gives the view that carries the
            // TouchBehavior; that view's first PointerGestureRecognizer is then driven directly.
            var list = RunningProgram.Private<ListView>(page, "authorisationIntructionList");
            var cell = (ViewCell)list.ItemTemplate.CreateContent();
            cell.Parent = list;
            cell.BindingContext = row;
            var view = cell.View.GetVisualTreeDescendants().OfType<View>().First(v => v.Behaviors.OfType<TouchBehavior>().Any());
            var pointer = view.GestureRecognizers.OfType<PointerGestureRecognizer>().First();
            void Send(string name)
            {
                // The pointer events are raised by finding the recognizer's method by name through
                // reflection. The view is passed as the first argument, and each further parameter
                // gets its default value, or null where it has none. First takes the first method
                // with that name.
                var send = typeof(PointerGestureRecognizer).GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).First(m => m.Name == name);
                send.Invoke(pointer, send.GetParameters().Select((p, i) => i == 0 ? (object)view : p.HasDefaultValue ? p.DefaultValue : null).ToArray());
            }
            // Press and release are separate dispatches. With hold, the thread sleeps 600 ms
            // between them, so the press is held long enough to pick the row instead of opening
            // it.
            program.Do(() => Send("SendPointerPressed"), 0.1);
            if (hold) System.Threading.Thread.Sleep(600);
            program.Do(() => Send("SendPointerReleased"));
        }

        [Fact]
        public void TheCheckerFindsEachKindWaitingForHimEachOpensItsViewAndTheSummaryCountsThem()
        {
            using var program = RunningProgram.LoggedOn();
            var made = MakerMakesOneOfEachKind();
            var (page, vm) = OpenApprovals(program, "checker01", "Checker#2026");

            // 9.1: his own list holds what waits for him, each with approve offered.
            foreach (var id in made.Values) Assert.True(Row(vm, id).ShouldApprove);

            // 9.3: a tap opens each kind's own view, showing the instruction.
            var views = new Dictionary<string, (System.Type Page, string Shows)>
            {
                // Each kind is paired with its page type and one text that page must show. For the
                // same-bank transfer and the bill payment, that text is not among the fields
                // MakerMakesOneOfEachKind sent, so it comes from the bank's own records.
                ["INTER_ACCOUNT_TRANSFER"] = (typeof(LorvaVel.Corporate.Transfer.BetweenYourAccount.InterAccountTransferView), "Petty cash"),
                ["TRANSFER_TO_SAME_BANK"] = (typeof(LorvaVel.Corporate.Transfer.TransferToSeltelixAcc.TransferToDalnevanView), "Mekong Supplies Co."),
                ["DOMESTIC_PAYMENT_SINGLE"] = (typeof(LorvaVel.Corporate.Transfer.TransferDomesticBank.TransferDomesticView), "Kampot Pepper Farm"),
                ["INTERNATIONAL_PAYMENTS"] = (typeof(LorvaVel.Corporate.Transfer.Transfer_Overseas.TransferOverseasView), "Rhein Maschinen GmbH"),
                ["PAYMENT"] = (typeof(LorvaVel.Corporate.BillPayment.BillPaymentView), "Electricite du Cambodge"),
                ["SETUP_ORDINARY_BENEFICIARY"] = (typeof(LorvaVel.Corporate.Favorites.BeneficiaryView), "001200000202"),
            };
            foreach (var (kind, (view, shows)) in views)
            {
                // A brief press opens the row. The loop waits up to 10 seconds for the page type,
                // then 0.5 s more for its content, pops it, and waits for the approvals page
                // before the next kind.
                Press(program, page, Row(vm, made[kind]));
                Assert.True(program.RunUntil(() => program.Shown?.GetType() == view, 10), kind + ": " + program.Shown?.GetType().Name);
                program.Run(0.5);
                Assert.Contains(shows, PagePrinter.Texts(program.Shown));
                program.Do(() => program.Shown.Navigation.PopAsync());
                Assert.True(program.RunUntil(() => program.Shown == page, 5));
            }

            // 9.6: the summary counts what waits, by kind, and totals it by currency.
            program.Do(() => RunningProgram.Private<Button>(page, "btnPendingInstructionSummary").SendClicked());
            var summary = program.WaitFor<InstructionSummary>();
            var counts = (InstructionSUmmaryViewModel)summary.BindingContext;
            // Six instructions were made, one of each kind, so the total is 6 and each counter is
            // 1. Of the six kinds, only the beneficiary set-up is left for OtherServiceCount.
            Assert.Equal(("6", "1", "1", "1", "1", "1", "1"), (counts.TotalItemsCount, counts.InterAccountTransferCount, counts.SameTransferCount, counts.LocalBankCount,
                counts.InternationalTransferCount, counts.BillPaymentCount, counts.OtherServiceCount));
            // The transfers' 250, 40, 75 and 500 plus the bill payment's 120 add up to 985; the
            // beneficiary request carries no amount.
            Assert.Contains("985.00", PagePrinter.Texts(summary.FindByName<Grid>("totalAmounts")));
        }

        /// <summary>
        /// Single requires the bank to return exactly one row for the id.
        /// </summary>
        private static BFDictionary<string, string> Instruction(string id) =>
            RunningProgram.Call(RunningProgram.Bank.NativeMBRetrieveSingleInstructionDetailAsync, new Dictionary<string, string> { ["1439"] = id }).Single();

        /// <summary>Chooses the OTP in the methods pop-up and types the one the bank sent on the pad; the result's alert, then closed with its button.</summary>
        private static string ConfirmWithOtp(RunningProgram program, MaintainAuthorization page)
        {
            // The Border with ClassId FCards is tapped in the mechanism pop-up, then the code the
            // bank last issued is typed on the pad.
            var ways = RunningProgram.Private<LorvaVel.Corporate.Views.UserControls.AuthorisationMechanismPopup>(page, "authorisationMechanism");
            program.Until(() => ways.IsVisible);
            program.Do(() => RunningProgram.Tap(RunningProgram.Descendants<Border>(ways).First(b => b.ClassId == "FCards")));
            program.EnterOnPad(RunningProgram.Bank.LastIssuedOtp);
            var alert = RunningProgram.Private<LorvaVel.Corporate.Views.UserControls.AuthorizationAlert>(page, "authorizationAlertPopUp");
            // Both conditions are needed: the alert must be visible and the approvals page back on
            // top before its texts are read. They are joined into one string before the first
            // button closes the alert.
            program.Until(() => alert.IsVisible && program.Shown == page);
            var said = string.Join(" ", PagePrinter.Texts(alert));
            program.Do(() => RunningProgram.Descendants<Button>(alert).First().SendClicked());
            return said;
        }

        [Fact]
        public void TheCheckerApprovesTwoTogetherThenSendsTwoBackOneAfterTheOtherWithHisReasons()
        {
            using var program = RunningProgram.LoggedOn();
            var made = MakerMakesOneOfEachKind();
            var (page, vm) = OpenApprovals(program, "checker01", "Checker#2026");

            // 9.2: two held (picked), approved with the OTP; the alert says what the bank did.
            Press(program, page, Row(vm, made["INTER_ACCOUNT_TRANSFER"]), hold: true);
            Press(program, page, Row(vm, made["PAYMENT"]), hold: true);
            // Both rows were held first, so Approve acts on the two picked rows. The returned
            // alert text must contain the app's own success resource, and each instruction's 1105
            // field must read Processed.
            program.Do(() => RunningProgram.Private<Button>(page, "btnApprove").SendClicked());
            Assert.Contains(AppUtility.GetResource("instruction_processed_successfully"), ConfirmWithOtp(program, page));
            Assert.Equal(("Processed", "Processed"), (Instruction(made["INTER_ACCOUNT_TRANSFER"])["1105"], Instruction(made["PAYMENT"])["1105"]));

            // Two sent back in the same visit, each with the reason typed.
            foreach (var (kind, reason) in new[] { ("TRANSFER_TO_SAME_BANK", "Wrong invoice"), ("DOMESTIC_PAYMENT_SINGLE", "Pay next month") })
            {
                // The row is waited for before each press because Row throws while the id is
                // missing from the list after the previous action.
                program.Until(() => vm.AuthorisationIntructionList.Any(i => i.InstructionId == made[kind]));
                Press(program, page, Row(vm, made[kind]), hold: true);
                program.Do(() => RunningProgram.Private<Button>(page, "btnRevert").SendClicked());
                var reasons = RunningProgram.Private<LorvaVel.Corporate.Views.UserControls.RevertDeclinePopup>(page, "PopupRevertDeclinePopup");
                program.Until(() => reasons.IsVisible);
                // The reason type is set on the view model itself. After the OTP, the bank's 1392
                // field must hold exactly the typed text.
                program.Do(() => vm.DeclineRevertTypeItemSelected = vm.DeclineRevertTypeList.First(r => r.OptionValue == "REVERTBACK_REASON_OTHER"));
                program.Do(() => reasons.FindByName<LorvaVel.Corporate.Views.UserControls.EntryItemEditor>("txtDeclineReason").FindByName<Editor>("customText").Text = reason);
                program.Do(() => RunningProgram.Descendants<Button>(reasons).First(b => b.Text == LorvaVel.Shared.Resources.BankFlexResx.btnSubmit).SendClicked());
                ConfirmWithOtp(program, page);
                Assert.Equal(("Deauthorised", reason), (Instruction(made[kind])["1105"], Instruction(made[kind])["1392"]));
            }
        }

        /// <summary>The checker sends these back (the bank's own call, as his screens make it), then the maker logs on again.</summary>
        private static void CheckerSendsBack(RunningProgram program, params string[] ids)
        {
            // Logging on as checker01 here means the maker has to log on again afterwards. The
            // first request entry carries the action, its reason and the PIN fields, and one entry
            // per id follows.
            program.LogOnOrFail("checker01", "Checker#2026");
            var request = new System.Collections.ObjectModel.ObservableCollection<Dictionary<string, string>>
                { new() { ["1017"] = "62", ["1438"] = "Deauthorised", ["1549"] = "Wrong amount", ["1233"] = "1827", ["1084"] = "246800" } };
            foreach (var id in ids) request.Add(new() { ["1017"] = "22", ["1439"] = id });
            // Result blocks until the bank call finishes, and any returned row whose 1017 field is
            // "39" fails the test.
            Assert.DoesNotContain(RunningProgram.Bank.NativeMBPerformAuthorizationOrDeauthorizationForInstructionsAsync(request).Result, r => r["1017"] == "39");
        }

        /// <summary>Taps the edit icon of the instruction's row.</summary>
        private static void TapEdit(RunningProgram program, MaintainAuthorization page, AuthorisationIntructionModel row)
        {
            var list = RunningProgram.Private<ListView>(page, "authorisationIntructionList");
            var cell = (ViewCell)list.ItemTemplate.CreateContent();
            cell.Parent = list;
            cell.BindingContext = row;
            // The edit control is the StackLayout holding an Image whose FontImageSource has this
            // glyph. The cast throws if an image in the cell uses another source type, and the
            // icon must be visible before the tap.
            var edit = cell.View.GetVisualTreeDescendants().OfType<StackLayout>()
                .First(s => s.Children.OfType<Image>().Any(i => ((FontImageSource)i.Source).Glyph == "\uF195"));
            Assert.True(edit.Children.OfType<Image>().Single().IsVisible);
            program.Do(() => RunningProgram.Tap(edit));
        }

        /// <summary>Confirm on a review, OTP chosen, the bank's OTP typed.</summary>
        private static void ConfirmReviewWithOtp(RunningProgram program, Page review)
        {
            // The review's first button is taken as Confirm, and the OTP is chosen as in
            // ConfirmWithOtp.
            program.Do(() => RunningProgram.Descendants<Button>(review).First().SendClicked());
            var ways = review.FindByName<LorvaVel.Corporate.Views.UserControls.AuthorisationMechanismPopup>("authorisationMechanism");
            program.Until(() => ways.IsVisible);
            program.Do(() => RunningProgram.Tap(RunningProgram.Descendants<Border>(ways).First(b => b.ClassId == "FCards")));
            program.EnterOnPad(RunningProgram.Bank.LastIssuedOtp);
            // No result alert is waited for, so a fixed 2 s run lets the submission finish before
            // the caller reads the bank.
            program.Run(2);
        }

        /// <summary>Opens the approvals again and taps the edit icon of the instruction's row.</summary>
        private static void ReopenAndEdit(RunningProgram program, string id)
        {
            // The approvals list is reopened through the service call, not the side menu, and the
            // page is waited for again before the row is looked up.
            program.Do(() => AppUtility.ServiceImpl.RetreiveAuthorizationList());
            var page = program.WaitFor<MaintainAuthorization>();
            TapEdit(program, page, Row((MaintainAuthorizationViewModel)page.BindingContext, id));
        }

        /// <summary>The instruction waits for the checker again, under its id, at the amount typed.</summary>
        private static void AssertSubmittedAgain(string id, string amount)
        {
            // The same id is read back, so the resubmission must keep the id. The amount comes
            // back with two decimals: 200 typed reads 200.00.
            var again = Instruction(id);
            Assert.Equal(("Waiting For Checker", amount), (again["1105"], again["1036"]));
        }

        [Fact]
        public void TheHistoryOfWhatWasSentBackSaysWhoMadeItWhoSentItBackWhyAndWhen()
        {
            using var program = RunningProgram.LoggedOn();
            // The transfer is made and then sent back by checker01. The maker then logs on and
            // opens his approvals, where a brief press opens the instruction's view.
            var id = Made(RunningProgram.Bank.NativeMBPerformInterAccountTransferForCreateAsync, new() { ["1078"] = "001100000101", ["1058"] = "001100000102", ["1036"] = "250", ["1216"] = "USD", ["1067"] = "Petty cash" });
            CheckerSendsBack(program, id);
            var (page, vm) = OpenApprovals(program, "maker01", "Maker#2026");

            // 9.5: the maker opens it, then its history: each step's who, when and why, as drawn.
            Press(program, page, Row(vm, id));
            var view = program.WaitFor<LorvaVel.Corporate.Transfer.BetweenYourAccount.InterAccountTransferView>();
            program.Do(() => view.FindByName<Button>("btnHistory").SendClicked());
            var history = program.WaitFor<InstructionAuthorisationHistory>();
            var shown = PagePrinter.Texts(history).ToList();
            Assert.Contains("Sok Dara", shown);
            Assert.Contains("Chan Vicheka", shown);
            Assert.Contains("Wrong amount", shown);
            // Two steps are expected, the making and the sending back, and each step's DateTime
            // string must appear among the page's texts.
            var steps = ((InstructionAuthorisationHistoryViewModel)history.BindingContext).InstructionAuthorisationHistoryItemsSource;
            Assert.Equal(2, steps.Count);
            Assert.All(steps, step => Assert.Contains(step.DateTime, shown));
        }

        [Fact]
        public void TheMakerEditsWhatWasSentBackAndSubmitsItAgain()
        {
            using var program = RunningProgram.LoggedOn();
            var made = MakerMakesOneOfEachKind();
            // All six are sent back in one request, so each appears on the maker's list with its
            // edit icon visible, as TapEdit asserts.
            CheckerSendsBack(program, made["INTER_ACCOUNT_TRANSFER"], made["PAYMENT"], made["TRANSFER_TO_SAME_BANK"], made["SETUP_ORDINARY_BENEFICIARY"],
                made["DOMESTIC_PAYMENT_SINGLE"], made["INTERNATIONAL_PAYMENTS"]);
            // The returned page and view model are not used; each section below reopens the list
            // through ReopenAndEdit.
            OpenApprovals(program, "maker01", "Maker#2026");

            // 9.4: the own-account transfer opens in its form, filled; a new amount, Continue, the review, the OTP.
            ReopenAndEdit(program, made["INTER_ACCOUNT_TRANSFER"]);
            var form = program.WaitFor<LorvaVel.Corporate.Views.Transfer.BetweenYourAccount.TransferBetweenYourAccount>();
            var filled = (LorvaVel.Corporate.ViewModel.Transfer.BetweenYourAccountViewModel)form.BindingContext;
            Assert.Equal(("001100000101", "001100000102"), (filled.TransferFromItemSelected?.AccountNumber, filled.TransferToItemSelected?.AccountNumber));
            // The amount is set through InputText, and IsButtonEnable is polled until the form
            // accepts it before Continue.
            program.Do(() => form.FindByName<LorvaVel.Corporate.Views.UserControls.EntryItemAmount>("txtDebitAmount").InputText = "200");
            program.Until(() => filled.IsButtonEnable);
            program.Do(() => RunningProgram.Descendants<Button>(form).First(b => b.Text == "Continue").SendClicked());
            ConfirmReviewWithOtp(program, program.WaitFor<LorvaVel.Corporate.Views.Transfer.BetweenYourAccount.BetweenYourAccountsReview>());
            AssertSubmittedAgain(made["INTER_ACCOUNT_TRANSFER"], "200.00");

            // The bill payment: its form, filled with the invoice.
            ReopenAndEdit(program, made["PAYMENT"]);
            var bill = program.WaitFor<LorvaVel.Corporate.Views.BillPayment.BillPaymentMerchantInfo>();
            program.Run(1);
            Assert.Equal("EDC-2026-1101", ((LorvaVel.Corporate.ViewModel.BillPayment.BillPaymentMerchantInfoViewModel)bill.BindingContext).ConsumerNumber.Value);
            // Here the inner Entry named customAmount is set directly, after Run(1) gave the form
            // time to fill from the instruction.
            program.Do(() => bill.FindByName<LorvaVel.Corporate.Views.UserControls.EntryItemAmount>("txtDebitAmount").FindByName<Entry>("customAmount").Text = "99");
            program.Do(() => bill.FindByName<Button>("bttnCreateMerchantInfo").SendClicked());
            ConfirmReviewWithOtp(program, program.WaitFor<LorvaVel.Corporate.Views.BillPayment.BillPaymentReview>());
            AssertSubmittedAgain(made["PAYMENT"], "99.00");

            // The same-bank transfer: its form, filled with the beneficiary.
            ReopenAndEdit(program, made["TRANSFER_TO_SAME_BANK"]);
            var sameBank = program.WaitFor<LorvaVel.Corporate.Views.Transfer.TransferToCABAcc.Payment>();
            var payee = (LorvaVel.Corporate.ViewModel.TransferToCABAcc.TransferToCABAccPaymentViewModel)sameBank.BindingContext;
            Assert.Equal("001200000201", payee.DomesticBeneficiaryItemSelected?.OptionValue);
            program.Do(() => sameBank.FindByName<LorvaVel.Corporate.Views.UserControls.EntryItemAmount>("txtAmount").InputText = "45");
            program.Until(() => payee.IsButtonEnable);
            program.Do(() => RunningProgram.Descendants<Button>(sameBank).First(b => b.Text == "Continue").SendClicked());
            ConfirmReviewWithOtp(program, program.WaitFor<LorvaVel.Corporate.Views.Transfer.TransferToCABAcc.Review>());
            AssertSubmittedAgain(made["TRANSFER_TO_SAME_BANK"], "45.00");

            // The domestic transfer: the domestic form, filled with the account, the receiver and his bank; a new amount typed.
            ReopenAndEdit(program, made["DOMESTIC_PAYMENT_SINGLE"]);
            var domestic = program.WaitFor<LorvaVel.Corporate.Views.Transfer.TransferDomesticBank.TransferDomesticBank>();
            var toBank = (LorvaVel.Corporate.ViewModel.Transfer.TransferDomestic.VMTransferDomesticBank)domestic.BindingContext;
            Assert.Equal(("001100000101", "998877665", "Prey Nokor Bank"), (toBank.AccntNumberFrom.Value, toBank.ReceiverAccount.Value, toBank.DestinationBankItemSelected?.OptionText));
            // TypeAmount types the amount on the domestic and international forms, and no
            // IsButtonEnable wait comes before their Continue or Next.
            program.TypeAmount(domestic.FindByName<LorvaVel.Corporate.Views.UserControls.EntryItemAmount>("txtAmount"), "80");
            program.Do(() => RunningProgram.Descendants<Button>(domestic).First(b => b.Text == "Continue").SendClicked());
            ConfirmReviewWithOtp(program, program.WaitFor<LorvaVel.Corporate.Views.Transfer.TransferDomesticBank.TransferDomesticBankReview>());
            AssertSubmittedAgain(made["DOMESTIC_PAYMENT_SINGLE"], "80.00");

            // The international transfer: its form, filled with the account, the beneficiary and the purpose; who pays picked, a new amount typed.
            ReopenAndEdit(program, made["INTERNATIONAL_PAYMENTS"]);
            var overseas = program.WaitFor<LorvaVel.Corporate.Views.Transfer.Transfer_Overseas.InternationalTransfer>();
            var abroad = (LorvaVel.Corporate.ViewModel.Transfer.TransferOversea.InternationalTransferViewModel)overseas.BindingContext;
            Assert.Equal(("001100000101", "DE89370400440532013000", "Machine parts"), (abroad.TransferFromItemSelected?.AccountNumber, abroad.BeneficiaryItemSelected?.OptionValue, abroad.Notes.Value));
            // The payer option SHA is picked from the view model's own list on the Picker before
            // the amount is typed.
            program.Do(() => overseas.FindByName<Picker>("ddlWhoShallPay").SelectedItem = abroad.WhoShallPayItemsSource.First(w => w.OptionValue == "SHA"));
            program.TypeAmount(overseas.FindByName<LorvaVel.Corporate.Views.UserControls.EntryItemAmount>("txtAmount"), "450");
            program.Do(() => overseas.FindByName<Button>("btnNext").SendClicked());
            ConfirmReviewWithOtp(program, program.WaitFor<LorvaVel.Corporate.Views.Transfer.Transfer_Overseas.InternationalTransferReview>());
            AssertSubmittedAgain(made["INTERNATIONAL_PAYMENTS"], "450.00");

            // The beneficiary: its form, filled; Create and the OTP.
            ReopenAndEdit(program, made["SETUP_ORDINARY_BENEFICIARY"]);
            var beneficiary = program.WaitFor<LorvaVel.Corporate.Favorites.NewBeneficiary>();
            Assert.Contains("<001200000202>", PagePrinter.Texts(beneficiary));
            program.Do(() => beneficiary.FindByName<Button>("btnCreate").SendClicked());
            // The beneficiary form has no review page: Create leads straight to the pad. Only the
            // status is checked, since no amount applies.
            program.EnterOnPad(RunningProgram.Bank.LastIssuedOtp);
            program.Run(2);
            Assert.Equal("Waiting For Checker", Instruction(made["SETUP_ORDINARY_BENEFICIARY"])["1105"]);
        }
    }
}
