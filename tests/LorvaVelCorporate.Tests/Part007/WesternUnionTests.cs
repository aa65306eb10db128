using System.Collections.Generic;
using System.Linq;
using LorvaVel.Corporate.Transfer.WesternUnionTransactionEnquiry;
using LorvaVel.Corporate.ViewModel.Transfer.WesternUnionTransactionEnquiry;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared;
using LorvaVelCorporate.Tests.Start;
using Microsoft.Maui.Controls;
using Xunit;

namespace LorvaVelCorporate.Tests.Part007
{
    /// <summary>4.8: tracking a remittance by its MTCN (send and receive call no service in the tree).</summary>
    [Collection(nameof(StartCollection))]
    public class WesternUnionTests
    {
        /// <summary>A remittance the maker sent earlier (PIN-confirmed at the bank): the MTCN the bank issued.</summary>
        private static string SendRemittance()
        {
            var rows = RunningProgram.Call(RunningProgram.Bank.NativeMBPerformPhilippinesPaymentForCreateAsync, new Dictionary<string, string>
            {
                { "1078", "001100000101" }, { "1058", "PH-0099887766" }, { "1051", "Maria Santos" }, { "1036", "300.00" }, { "1626", "135790" },
            });
            return rows.Single(r => r["1017"] == "50")["1062"];
        }

        /// <summary>The enquiry page opened by the transfer menu's tracking item (id 2263), the fields typed and Continue tapped.</summary>
        private static WesternUnionTransactionEnquiry Enquire(RunningProgram run, string mtcn, string first, string last)
        {
            OwnAccountTransferJourneyTests.OpenFromTransferList(run, "WesternUnionEnquiry");
            var page = run.WaitFor<WesternUnionTransactionEnquiry>();
            run.Do(() =>
            {
                page.FindByName<EntryItemText>("txtMTCN").FindByName<Entry>("customText").Text = mtcn;
                page.FindByName<EntryItemText>("txtReceiverFirstName").FindByName<Entry>("customText").Text = first;
                page.FindByName<EntryItemText>("txtReceiverLastName").FindByName<Entry>("customText").Text = last;
            });
            run.Do(() => RunningProgram.Descendants<Button>(page).Last().SendClicked());
            return page;
        }

        [Fact]
        public void TrackingByMtcnShowsTheTransfersStatus()
        {
            using var run = RunningProgram.LoggedOn();
            var mtcn = SendRemittance();

            Enquire(run, mtcn, "Maria", "Santos");

            var completion = run.WaitFor<Completion>();
            var vm = (CompletionViewModel)completion.BindingContext;
            Assert.Equal("Waiting For Checker", vm.TransactionStatus);
            Assert.Contains("Maria Santos", vm.TransactionDetail);
        }

        /// <summary>A field left empty sends nothing; an MTCN the bank never issued is refused and the form stays.</summary>
        [Fact]
        public void IncompleteFormOrUnknownMtcnDoesNotTrack()
        {
            using var run = RunningProgram.LoggedOn();
            SendRemittance();

            var page = Enquire(run, "1234567890", "Maria", "");
            Assert.False(((WesternUnionTransactionEnquiryViewModel)page.BindingContext).IsButtonEnable);
            Assert.Same(page, run.Shown);

            run.Do(() => page.FindByName<EntryItemText>("txtReceiverLastName").FindByName<Entry>("customText").Text = "Santos");
            run.Do(() => RunningProgram.Descendants<Button>(page).Last().SendClicked());
            Assert.Same(page, run.Shown);
            Assert.Contains(RunningProgram.Descendants<Label>(page), l => l.Text == "No transfer has this MTCN.");
        }
    }
}
