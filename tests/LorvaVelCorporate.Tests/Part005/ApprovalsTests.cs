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
        private static readonly Dictionary<string, string> WithPin = new() { ["2522"] = "2", ["1233"] = "1827", ["1084"] = "135790" };

        private static string Made(System.Func<System.Collections.ObjectModel.ObservableCollection<Dictionary<string, string>>, System.Threading.Tasks.Task<IList<BFDictionary<string, string>>>> create, Dictionary<string, string> fields)
        {
            IEnumerable<string> Ids() => RunningProgram.Call(RunningProgram.Bank.NativeMBRetrieveListForMaintainFundsTransferAsync, new Dictionary<string, string>()).Where(r => r["1017"] == "22").Select(r => r["1439"]);
            var before = Ids().ToList();
            foreach (var (k, v) in WithPin) fields[k] = v;
            RunningProgram.Call(create, fields);
            return Ids().Single(id => !before.Contains(id));
        }

        /// <summary>The maker's instruction of each kind his screens make, by kind: its id.</summary>
        private static Dictionary<string, string> MakerMakesOneOfEachKind()
        {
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
            program.LogOnOrFail(user, secret);
            var menu = (Layout)((LeftDrawer)program.Window.Page).FlyoutContent;
            program.Do(() => RunningProgram.Tap(menu.Children.OfType<StackLayout>().Single(r => r.ClassId == "2327")));
            var page = program.WaitFor<MaintainAuthorization>();
            return (page, (MaintainAuthorizationViewModel)page.BindingContext);
        }

        private static AuthorisationIntructionModel Row(MaintainAuthorizationViewModel vm, string id) => vm.AuthorisationIntructionList.Single(i => i.InstructionId == id);

        /// <summary>Presses the instruction's row as a finger does: briefly (it opens), or held (it is picked).</summary>
        private static void Press(RunningProgram program, MaintainAuthorization page, AuthorisationIntructionModel row, bool hold = false)
        {
            var list = RunningProgram.Private<ListView>(page, "authorisationIntructionList");
            var cell = (ViewCell)list.ItemTemplate.CreateContent();
            cell.Parent = list;
            cell.BindingContext = row;
            var view = cell.View.GetVisualTreeDescendants().OfType<View>().First(v => v.Behaviors.OfType<TouchBehavior>().Any());
            var pointer = view.GestureRecognizers.OfType<PointerGestureRecognizer>().First();
            void Send(string name)
            {
                var send = typeof(PointerGestureRecognizer).GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).First(m => m.Name == name);
                send.Invoke(pointer, send.GetParameters().Select((p, i) => i == 0 ? (object)view : p.HasDefaultValue ? p.DefaultValue : null).ToArray());
            }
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
                ["INTER_ACCOUNT_TRANSFER"] = (typeof(LorvaVel.Corporate.Transfer.BetweenYourAccount.InterAccountTransferView), "Petty cash"),
                ["TRANSFER_TO_SAME_BANK"] = (typeof(LorvaVel.Corporate.Transfer.TransferToSeltelixAcc.TransferToDalnevanView), "Mekong Supplies Co."),
                ["DOMESTIC_PAYMENT_SINGLE"] = (typeof(LorvaVel.Corporate.Transfer.TransferDomesticBank.TransferDomesticView), "Kampot Pepper Farm"),
                ["INTERNATIONAL_PAYMENTS"] = (typeof(LorvaVel.Corporate.Transfer.Transfer_Overseas.TransferOverseasView), "Rhein Maschinen GmbH"),
                ["PAYMENT"] = (typeof(LorvaVel.Corporate.BillPayment.BillPaymentView), "Electricite du Cambodge"),
                ["SETUP_ORDINARY_BENEFICIARY"] = (typeof(LorvaVel.Corporate.Favorites.BeneficiaryView), "001200000202"),
            };
            foreach (var (kind, (view, shows)) in views)
            {
                Press(program, page, Row(vm, made[kind]));
                Assert.True(program.RunUntil(() => program.Shown?.GetType() == view, 10), kind + ": " + string.Join(",", page.Navigation.NavigationStack.Select(p => p?.GetType().Name)));
                program.Run(0.5);
                Assert.Contains(shows, PagePrinter.Texts(program.Shown));
                program.Do(() => program.Shown.Navigation.PopAsync());
                Assert.True(program.RunUntil(() => program.Shown == page, 5));
            }

            // 9.6: the summary counts what waits, by kind, and totals it by currency.
            program.Do(() => RunningProgram.Private<Button>(page, "btnPendingInstructionSummary").SendClicked());
            var summary = program.WaitFor<InstructionSummary>();
            var counts = (InstructionSUmmaryViewModel)summary.BindingContext;
            Assert.Equal(("6", "1", "1", "1", "1", "1", "1"), (counts.TotalItemsCount, counts.InterAccountTransferCount, counts.SameTransferCount, counts.LocalBankCount,
                counts.InternationalTransferCount, counts.BillPaymentCount, counts.OtherServiceCount));
            Assert.Contains("985.00", PagePrinter.Texts(summary.FindByName<Grid>("totalAmounts")));
        }
    }
}
