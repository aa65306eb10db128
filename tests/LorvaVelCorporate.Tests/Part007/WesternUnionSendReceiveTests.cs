/*
 * Runs the Western Union send and receive journeys as a maker and checks both the screens and the
 * instruction the bank stores. Each test opens its form from the transfer list and fills it
 * through the TransferForms helpers. It confirms on the review page with the PIN pad, then reads
 * the newest matching instruction through LastInstruction and compares it with the completion
 * popup. The send journey must pass the terms page first, while the receive form opens directly.
 */
using System.Collections.Generic;
using System.Linq;
using LorvaVel.Corporate.UserControls;
using LorvaVel.Corporate.Views.TermsAndConditions;
using LorvaVel.Corporate.Views.Transfer.ReceiveMoneyWesternUnion;
using LorvaVel.Corporate.Views.Transfer.SendMoneyWesternUnion;
using LorvaVel.Shared;
using LorvaVelCorporate.Tests.Start;
using Microsoft.Maui.Controls;
using Xunit;

namespace LorvaVelCorporate.Tests.Part007
{
    /// <summary>Job 4.8: Western Union send (terms, form, price, review, PIN, the MTCN) and receive (a transfer sent to the company, paid out).</summary>
    [Collection(nameof(StartCollection))]
    public class WesternUnionSendReceiveTests
    {
        /// <summary>
        /// Asks the bank for the maintain-funds-transfer list with no filters and keeps the final
        /// row, in list order, whose 1444 field equals the given type. Last throws if no row
        /// matches.
        /// </summary>
        private static BFDictionary<string, string> LastInstruction(string type) =>
            RunningProgram.Call(RunningProgram.Bank.NativeMBRetrieveListForMaintainFundsTransferAsync, new Dictionary<string, string>()).Last(r => r.GetValueOrDefault("1444") == type);

        [Fact]
        public void MakerAcceptsTheTermsAndSendsMoneyThatTheBankIssuesAnMtcnFor()
        {
            using var run = OwnAccountTransferJourneyTests.Maker();
            OwnAccountTransferJourneyTests.OpenFromTransferList(run, "SendWesternUnion");
            var terms = run.WaitFor<TermsAndConditions>();
            // The terms button becomes usable only after the radio's container is tapped, so these
            // two steps must stay in this order.
            run.Do(() => RunningProgram.Tap(terms.FindByName<Image>("radioUnSelect").Parent as View));
            run.Do(() => terms.FindByName<Button>("bttnTermsAndCondition").SendClicked());
            var form = run.WaitFor<SendMoneyWesternUnion>();

            TransferForms.Pick(run, form, "ddlTransferFrom", "TransferFromPopUp", a => a.AccountNumber == "001100000101");
            TransferForms.Type(run, form, "txtReceiverFirstName", "Jose");
            TransferForms.Type(run, form, "txtReceiverLastName", "Reyes");
            TransferForms.Pick(run, form, "ddlDestinationCountry", "DestinationCountryPopup", c => c.OptionValue == "PHL");
            TransferForms.Type(run, form, "txtAmount", "200");
            TransferForms.Press(run, form, "Next");
            var review = run.WaitFor<SendMoneyWesternUnionReview>();
            Assert.Contains(RunningProgram.Descendants<Label>(review), l => l.Text == "Transfer fee 8.00 USD");
            // The total shown is the 200 typed plus the 8.00 fee: 200 + 8 = 208.00.
            Assert.Contains(RunningProgram.Descendants<Label>(review), l => l.Text?.Contains("208.00") == true);

            TransferForms.Press(run, review, "Confirm");
            run.EnterOnPad("135790");
            var done = run.WaitFor<WesternUnionCompletionPopup>();

            var row = LastInstruction("SEND_MONEY_TO_WESTERN_UNION");
            // The four fields must hold the source account, the first and last name joined by a
            // space, the amount with two decimals, and the pending status.
            Assert.Equal(("001100000101", "Jose Reyes", "200.00", "Waiting For Checker"), (row["1078"], row["1051"], row["1036"], row["1473"]));
            Assert.True(done.IsMTCNVisible);
            Assert.Equal(row["1062"], done.MTCN);
        }

        [Fact]
        public void MakerReceivesATransferSentToTheCompanyByItsMtcn()
        {
            using var run = OwnAccountTransferJourneyTests.Maker();
            OwnAccountTransferJourneyTests.OpenFromTransferList(run, "ReceiveWesternUnion");
            var form = run.WaitFor<ReceiveMoneyWesternUnion>();

            TransferForms.Pick(run, form, "ddlReceivingTo", "ReceivingToPopUp", a => a.AccountNumber == "001100000102");
            TransferForms.Type(run, form, "txtMTCN", "4455667788");
            TransferForms.Type(run, form, "txtSenderFirstName", "Maria");
            TransferForms.Type(run, form, "txtSenderLastName", "Santos");
            TransferForms.Pick(run, form, "ddlExpectedCurrency", "ExpectedCurrencyPopup", c => c.OptionValue == "USD");
            TransferForms.Type(run, form, "txtAmount", "350");
            // Next is pressed only once a label containing 1,428,000 has appeared, so the form has
            // finished updating from the amount typed.
            run.Until(() => RunningProgram.Descendants<Label>(form).Any(l => l.Text?.Contains("1,428,000") == true));
            TransferForms.Press(run, form, "Next");
            var review = run.WaitFor<ReceiveMoneyWesternUnionReview>();

            TransferForms.Press(run, review, "Confirm");
            run.EnterOnPad("135790");
            var done = run.WaitFor<WesternUnionCompletionPopup>();

            var row = LastInstruction("RECEIVE_MONEY_FROM_WESTERN_UNION");
            Assert.Equal(("001100000102", "Maria Santos", "350.00", "Waiting For Checker"), (row["1058"], row["1051"], row["1036"], row["1473"]));
            Assert.Equal("4455667788", done.MTCN);
        }
    }
}
