/*
 * Follows a maker's Bakong transfer from the transfer list through bank, form, review and PIN. The
 * participant bank's name fills the form, and the fee appears once the amount is typed. After the
 * PIN, the test reads the bank's maintain-funds-transfer list and checks the newest Bakong row.
 */
using System.Collections.Generic;
using System.Linq;
using LorvaVel.Corporate.ViewModel.Transfer.BakongTransfer;
using LorvaVel.Corporate.Views.Transfer.BakongTransfer;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using LorvaVelCorporate.Tests.Start;
using Microsoft.Maui.Controls;
using Xunit;

namespace LorvaVelCorporate.Tests.Part007
{
    /// <summary>Job 4.5: a Bakong transfer from the transfer menu: the participant bank, the form priced by the bank, the review and the PIN.</summary>
    [Collection(nameof(StartCollection))]
    public class BakongTransferTests
    {
        [Fact]
        public void MakerPaysAnotherBanksCustomerThroughBakongAndItWaitsForTheChecker()
        {
            using var run = OwnAccountTransferJourneyTests.Maker();
            OwnAccountTransferJourneyTests.OpenFromTransferList(run, "Bakong");
            var banks = run.WaitFor<BakongTransferDestination>();
            // The bank is chosen by OptionValue "TSB"; the form's DestList then carries that
            // bank's name.
            run.Do(() => RunningProgram.TapRow(banks.FindByName<ListView>("BankList"), b => ((PopupDropDownModel)b).OptionValue == "TSB"));
            var form = run.WaitFor<BakongTransfer>();
            var vm = (VMBakongTransferBank)form.BindingContext;
            Assert.Equal("Tonle Sap Bank", vm.DestList.BankName);

            TransferForms.Pick(run, form, "ddlTransferFrom", "TransferPopUp", a => a.AccountNumber == "001100000101");
            TransferForms.Type(run, form, "txtReceiverAccount", "012345678");
            TransferForms.Type(run, form, "txtReceiverName", "Srey Leak");
            TransferForms.Type(run, form, "txtAmount", "40");
            // The fee is priced after the amount is typed, so the test waits for it to show before
            // reading its text.
            run.Until(() => vm.TransferFeeVisible);
            Assert.Equal("Transfer fee 0.25 USD", vm.TransferFee);

            TransferForms.Press(run, form, "Continue");
            var review = run.WaitFor<BakongTransferReview>();
            TransferForms.ConfirmWithPin(run, review);
            // The modal pop-up marks the submission as done before the bank's list is read.
            run.WaitFor<DraraRiaModalPopup>();

            // Last takes the newest Bakong row; GetValueOrDefault lets rows without "1444" be
            // skipped instead of throwing.
            var row = RunningProgram.Call(RunningProgram.Bank.NativeMBRetrieveListForMaintainFundsTransferAsync, new Dictionary<string, string>())
                .Last(r => r.GetValueOrDefault("1444") == "BAKONG_TRANSFER");
            // The amount typed as "40" is stored as "40.00", and a maker's transfer is left
            // waiting for the checker.
            Assert.Equal(("001100000101", "012345678", "Srey Leak", "Tonle Sap Bank", "40.00", "Waiting For Checker"),
                (row["1078"], row["1058"], row["1051"], row["1055"], row["1036"], row["1473"]));
        }
    }
}
