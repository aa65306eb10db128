/*
 * Checks two things for a maker logged on through the shared fixture: that each domestic entry of
 * the transfer list opens its own form page, and that an own-account instruction created at the
 * bank opens for the checker. The checker's view shows the instruction's accounts, purpose, amount
 * and action buttons, and leads to its history. The helpers Maker, OpenFromTransferList and
 * CheckerOpens come from OwnAccountTransferJourneyTests through the static import.
 */
using System.Collections.Generic;
using System.Linq;
using LorvaVel.Corporate.Authorization;
using LorvaVel.Corporate.Transfer.BetweenYourAccount;
using LorvaVel.Corporate.ViewModel.Transfer;
using LorvaVel.Corporate.Views.Transfer.BetweenYourAccount;
using LorvaVel.Corporate.Views.Transfer.TransferDomesticBank;
using LorvaVel.Corporate.Views.Transfer.TransferToCABAcc;
using LorvaVel.Shared;
using LorvaVelCorporate.Tests.Start;
using Microsoft.Maui.Controls;
using Start;
using Xunit;
using static LorvaVelCorporate.Tests.Part007.OwnAccountTransferJourneyTests;

namespace LorvaVelCorporate.Tests.Part007
{
    /// <summary>Job 4.1 (the transfer menu opens each domestic kind's page) and 9.3 (the checker opens an own-account instruction's view).</summary>
    [Collection(nameof(StartCollection))]
    public class TransferInstructionViewTests
    {
        [Fact]
        public void TheTransferMenuOpensTheFormOfEachDomesticKind()
        {
            using var program = Maker();
            // Each transfer kind opens its page in turn, and WaitFor fails if the expected page
            // type never shows.
            OpenFromTransferList(program, "InterAccount");
            program.WaitFor<TransferBetweenYourAccount>();
            OpenFromTransferList(program, "SameBank");
            program.WaitFor<Payment>();
            OpenFromTransferList(program, "Domestic");
            program.WaitFor<TransferDomesticBank>();
        }

        [Fact]
        public void TheCheckerOpensTheMakersOwnAccountTransferAndItsHistory()
        {
            using var program = Maker();
            // The instruction is created and PIN-authorised directly at the bank, bypassing the
            // form, so the test starts with one waiting instruction.
            var made = RunningProgram.Call(RunningProgram.Bank.NativeMBPerformInterAccountTransferForCreateAsync, new Dictionary<string, string>
            {
                ["2522"] = "2", ["1233"] = "1827", ["1084"] = "135790", ["1078"] = "001100000101", ["1058"] = "001100000102",
                ["1036"] = "250", ["1216"] = "USD", ["1067"] = "Petty cash"
            });
            // The instruction id is read from the first returned row that carries "1439".
            var instructionId = made.First(r => r.ContainsKey("1439"))["1439"];

            var (_, vm, waiting) = CheckerOpens(program, instructionId);
            // Running the list's single-tap command on the waiting entry opens the instruction's
            // view.
            program.Do(() => vm.SingleTapCommand.Execute(waiting));
            var view = program.WaitFor<InterAccountTransferView>();
            var shown = (InterAccountTransferViewViewModel)view.BindingContext;
            Assert.Equal("001100000101", shown.SourceAccount);
            Assert.Equal("001100000102", shown.ReceiverAccountNumberToShow);
            Assert.Equal("Petty cash", shown.TransferPurpose);
            // Contains is used because the sending amount is shown formatted, not as the bare
            // "250".
            Assert.Contains("250", shown.SendingAmount);
            // Still waiting: approve, revert back and decline are offered.
            Assert.Equal(3, view.FindByName<Grid>("actionButtons").Children.Count);

            program.Do(() => view.FindByName<Button>("btnHistory").SendClicked());
            var history = program.WaitFor<InstructionAuthorisationHistory>();
            // The history page's texts must include "Created" for the maker's step.
            Assert.Contains("Created", PagePrinter.Texts(history));
        }
    }
}
