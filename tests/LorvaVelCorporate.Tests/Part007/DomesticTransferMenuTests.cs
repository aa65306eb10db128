/*
 * A maker-side UI test of the transfer menu's Domestic item. It fills TransferDomesticBank through
 * the TransferForms helpers and confirms the review with the PIN. It then reads the bank's
 * funds-transfer list to check the newest domestic single payment.
 */
using System.Collections.Generic;
using System.Linq;
using LorvaVel.Corporate.Views.Transfer.TransferDomesticBank;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared;
using LorvaVelCorporate.Tests.Start;
using Microsoft.Maui.Controls;
using Xunit;

namespace LorvaVelCorporate.Tests.Part007
{
    /// <summary>Job 4.4 from the transfer menu's Domestic item: the form it opens (TransferDomesticBank), its review and the PIN.</summary>
    [Collection(nameof(StartCollection))]
    public class DomesticTransferMenuTests
    {
        [Fact]
        public void TheMenusDomesticItemOpensTheFormAndTheMakersTransferWaitsForTheChecker()
        {
            // Maker logs on and waits until the account balances are fetched, so the account
            // pop-up has data to pick from.
            using var run = OwnAccountTransferJourneyTests.Maker();
            OwnAccountTransferJourneyTests.OpenFromTransferList(run, "Domestic");
            var form = run.WaitFor<TransferDomesticBank>();

            TransferForms.Pick(run, form, "ddlTransferFrom", "TransferPopUp", a => a.AccountNumber == "001100000101");
            // The bank is picked by its option value, while the recorded row is expected to carry
            // the bank's full name.
            TransferForms.Pick(run, form, "ddlDestinationBank", "DestinationBankPopup", b => b.OptionValue == "PNB");
            TransferForms.Type(run, form, "txtReceiverAccount", "998877665");
            TransferForms.Type(run, form, "txtReceiverName", "Kampot Pepper Farm");
            TransferForms.Type(run, form, "txtAmount", "120");
            TransferForms.Press(run, form, "Continue");
            var review = run.WaitFor<TransferDomesticBankReview>();
            TransferForms.ConfirmWithPin(run, review);
            // The result pop-up marks the end of submission, so the bank's list is read only after
            // it.
            run.WaitFor<DraraRiaModalPopup>();

            // Last takes the most recent row of this type in case the list holds more than one.
            var row = RunningProgram.Call(RunningProgram.Bank.NativeMBRetrieveListForMaintainFundsTransferAsync, new Dictionary<string, string>())
                .Last(r => r.GetValueOrDefault("1444") == "DOMESTIC_PAYMENT_SINGLE");
            Assert.Equal(("001100000101", "998877665", "Prey Nokor Bank", "120.00", "Waiting For Checker"), (row["1078"], row["1058"], row["1055"], row["1036"], row["1473"]));
        }
    }
}
