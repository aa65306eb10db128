using System.Collections.Generic;
using System.Linq;
using LorvaVel.Corporate.ViewModel.Transfer.TransferDomestic;
using LorvaVel.Corporate.Views.Transfer.TransferDomesticBank;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using LorvaVelCorporate.Tests.Start;
using Microsoft.Maui.Controls;
using Start;
using Xunit;

namespace LorvaVelCorporate.Tests.Part007
{
    /// <summary>Job 4.4: a domestic transfer to another local bank, through TransferDomesticBank (its pickers, the amount typed) and its review.</summary>
    [Collection(nameof(StartCollection))]
    public class DomesticBankTransferTests
    {
        [Fact]
        public void MakerRepeatsADomesticTransferToAnotherBankAndSubmitsItWithThePin()
        {
            using var program = OwnAccountTransferJourneyTests.Maker();
            // A transfer repeated (TransactionDetails, the completion pop-up): the screen is prepared and the form opens.
            var prepared = RunningProgram.Call(RunningProgram.Bank.NativeMBPrepareTransferScreenAsync, new Dictionary<string, string> { ["1017"] = "62", ["1253"] = "DOMESTIC_PAYMENT_SINGLE" });
            program.Do(() => AppUtility.BankflexUtilityImpl.RepeatDomesticTransfer(prepared, new BFDictionary<string, string> { ["1058"] = "7700123456", ["1051"] = "Sokha Trading" }));
            var form = program.WaitFor<TransferDomesticBank>();
            var vm = (VMTransferDomesticBank)form.BindingContext;
            Assert.Equal("7700123456", vm.ReceiverAccount.Value);

            program.Choose(form.FindByName<EntryItemDropdown>("ddlTransferFrom"), form.FindByName<PopUpAccountDropDown>("TransferPopUp"), a => ((PopupDropDownModel)a).AccountNumber == "001100000101");
            program.Choose(form.FindByName<EntryItemDropdown>("ddlDestinationBank"), form.FindByName<PopupDropDown>("DestinationBankPopup"), b => ((PopupDropDownModel)b).OptionValue == "TSB");
            program.TypeAmount(form.FindByName<EntryItemAmount>("txtAmount"), "250");
            // Priced by the bank once typed: its fee for a domestic payment from a USD account.
            Assert.Equal(("2.00", true), (vm.TransferFeeAmount, vm.TransferFeeVisible));
            program.Do(() => form.FindByName<EntryItemEditor>("txtNote").InputText = "Invoice 77");
            program.Do(() => RunningProgram.Descendants<Button>(form).First(b => b.Text == "Continue").SendClicked());
            var review = program.WaitFor<TransferDomesticBankReview>();
            // The review shows the payment: the amount, the fee, the receiver, the account and the bank.
            var summary = PagePrinter.Texts(review.FindByName<PayerConfirmationPanel>("ConfirmationPanel")).ToList();
            Assert.All(new[] { "250.00 USD", "Transfer fee 2.00 USD", "Sokha Trading", "7700123456", "Tonle Sap Bank" }, shown => Assert.Contains(shown, summary));
            TransferForms.ConfirmWithPin(program, review);
            program.WaitFor<DraraRiaModalPopup>();

            var row = RunningProgram.Call(RunningProgram.Bank.NativeMBRetrieveListForMaintainFundsTransferAsync, new Dictionary<string, string>())
                .Last(r => r.GetValueOrDefault("1444") == "DOMESTIC_PAYMENT_SINGLE");
            Assert.Equal(("001100000101", "7700123456", "Sokha Trading", "250.00", "Waiting For Checker"), (row["1078"], row["1058"], row["1051"], row["1036"], row["1473"]));
            Assert.Equal("Tonle Sap Bank", row["1055"]);
        }
    }
}
