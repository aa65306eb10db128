/*
 * Drives a maker through a Philippines transfer from start to finish. It opens the form from the
 * transfer list, fills it with the shared TransferForms helpers, waits for the bank's fee, goes to
 * the review and confirms with the PIN. It then reads the bank's maintain-funds-transfer list and
 * checks the stored row, and checks that the completion pop-up shows that row's MTCN.
 */
using System.Collections.Generic;
using System.Linq;
using LorvaVel.Corporate.Transfer.PhillipinesTransfer;
using LorvaVel.Corporate.UserControls;
using LorvaVel.Corporate.ViewModel.Transfer.PhillipinesTransfer;
using LorvaVel.Corporate.Views.Transfer.PhillipinesTransfer;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared;
using LorvaVelCorporate.Tests.Start;
using Microsoft.Maui.Controls;
using Xunit;

namespace LorvaVelCorporate.Tests.Part007
{
    /// <summary>Job 4.7: a Philippines remittance from the transfer menu, priced by the bank, confirmed with the PIN.</summary>
    [Collection(nameof(StartCollection))]
    public class PhilippinesTransferTests
    {
        [Fact]
        public void MakerSendsARemittanceThatTheBankPricesAndIssuesAnMtcnFor()
        {
            using var run = OwnAccountTransferJourneyTests.Maker();
            OwnAccountTransferJourneyTests.OpenFromTransferList(run, "Phillipines");
            var form = run.WaitFor<PhillipinesTransfer>();
            var vm = (PhillipinesTransferViewModel)form.BindingContext;

            TransferForms.Pick(run, form, "ddlTransferFrom", "TransferFromPopUp", a => a.AccountNumber == "001100000101");
            TransferForms.Type(run, form, "FirstNameEntry", "Maria");
            TransferForms.Type(run, form, "LastNameEntry", "Santos");
            TransferForms.Type(run, form, "AccountNumberEntry", "PH-0099887766");
            TransferForms.Type(run, form, "txtAmount", "300");
            // Until waits because the fee and bundle are not set at once when the amount is typed;
            // reading them earlier would see unpriced values.
            run.Until(() => vm.IsCommissionAndExchnageRateToShow);
            // The bundle's 1132 entry is expected to be the 300 typed plus the 5.00 fee, which
            // gives 305.00.
            Assert.Equal(("5.00", "305.00"), (vm.TransferFeeAmount, vm.CommissionAndExchangeRateBundle["1132"]));

            TransferForms.Press(run, form, "Next");
            var review = run.WaitFor<PhillipinesTransferReview>();
            TransferForms.ConfirmWithPin(run, review);
            var done = run.WaitFor<PhilippinesCompletionPopup>();

            // Last takes the latest listed row of this kind, in case the list holds more than one.
            var row = RunningProgram.Call(RunningProgram.Bank.NativeMBRetrieveListForMaintainFundsTransferAsync, new Dictionary<string, string>())
                .Last(r => r.GetValueOrDefault("1444") == "PHILLIPINES_TRANSFER");
            Assert.Equal(("001100000101", "PH-0099887766", "Maria Santos", "300.00", "Waiting For Checker"), (row["1078"], row["1058"], row["1051"], row["1036"], row["1473"]));
            Assert.True(done.IsMTCNVisible);
            // The pop-up's MTCN must match the one stored on the bank's row, so the reference
            // shown belongs to this booked transfer.
            Assert.Equal(row["1062"], done.MTCN);
        }
    }
}
