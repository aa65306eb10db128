/*
 * Checks BetweenYourAccountViewModel's rules for choosing the source account, the target account
 * and an FX contract. The selections are set directly, as the pickers would set them. Choosing a
 * source filters ToAccountList into the targets and resets any chosen target. Choosing another
 * target resets what a contract had filled in.
 */
using System.Collections.ObjectModel;
using System.Linq;
using LorvaVel.Corporate.ViewModel.Transfer;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using Xunit;

namespace LorvaVelCorporate.Tests.Part008
{
    /// <summary>A transfer between the company's own accounts (BetweenYourAccountViewModel).</summary>
    public class OwnAccountTransferTests
    {
        /// <summary>
        /// Makes a target account whose holder name is "ACME " plus its number, which is the text
        /// the target field is compared against.
        /// </summary>
        private static DropDownAccountModel Account(string number, string currency, string amount)
        {
            return new DropDownAccountModel { AccountNumber = number, Currency = currency, Amount = amount, AccountHolderName = "ACME " + number };
        }

        [Fact]
        public void TheChosenSourceIsLeftOutOfTheTargetsAndAChangeOfSourceClearsTheTarget()
        {
            var vm = new BetweenYourAccountViewModel();
            vm.ToAccountList = new ObservableCollection<DropDownAccountModel>
            {
                Account("001100000101", "USD", "25,000.00"),
                Account("001100000102", "KHR", "40,000,000"),
                Account("001200000201", "USD", "100.00"),
            };

            vm.TransferFromItemSelected = new PopupDropDownModel("Current", "001100000101 | ", "USD 25,000.00", "001100000101", "USD", "001100000101");

            Assert.Equal("001100000101", vm.AccntNumberFrom.Value);
            // Choosing 001100000101 removes only that account from the three targets.
            Assert.Equal(new[] { "001100000102", "001200000201" }, vm.TransferToItemsSource.Select(x => x.AccountNumber).ToArray());

            // A target is filled in before the source changes, so the reset can be observed.
            vm.TransferTo.Value = "ACME 001100000102";
            vm.TransferFromItemSelected = new PopupDropDownModel("Savings", "001100000102 | ", "KHR 40,000,000", "001100000102", "KHR", "001100000102");

            Assert.Equal(new[] { "001100000101", "001200000201" }, vm.TransferToItemsSource.Select(x => x.AccountNumber).ToArray());
            Assert.Equal(string.Empty, vm.TransferTo.Value);
        }

        [Fact]
        public void AnotherTargetAfterAContractClearsTheContractsAmountAndHash()
        {
            var vm = new BetweenYourAccountViewModel();
            vm.ToAccountList = new ObservableCollection<DropDownAccountModel>
            {
                Account("001100000101", "USD", "25,000.00"),
                Account("001100000102", "KHR", "40,000,000"),
                Account("001200000201", "USD", "100.00"),
            };
            // A single USD-to-KHR contract with 100 available. With a USD source and the KHR
            // account as target, it is offered as FX-1.
            vm.AllContractDBList.Add(new BFDictionary<string, string>
            {
                ["1127"] = "FX-1", ["1045"] = "100", ["1044"] = "410000", ["2373"] = "USD", ["2374"] = "KHR", ["1071"] = "4100",
                ["1591"] = "USD", ["1592"] = "KHR", ["2376"] = "31/12/2026", ["2492"] = "1", ["2493"] = "2", ["1554"] = "HASH-FX-1",
            });
            vm.TransferFromItemSelected = new PopupDropDownModel("Current", "001100000101 | ", "USD 25,000.00", "001100000101", "USD", "001100000101");
            vm.TransferToItemSelected = vm.TransferToItemsSource.Single(x => x.AccountNumber == "001100000102");
            vm.ContractNumberItemSelected = vm.ContractNumberItemsSource.Single(x => x.OptionValue == "FX-1");
            // Picking the contract fills the debit amount with its 100 and the hash from its row.
            Assert.Equal(("100", "HASH-FX-1"), (vm.DebitAmount.Value, vm.HashData));

            // Switching to the USD account 001200000201 clears both values, even though a target
            // was already chosen.
            vm.TransferToItemSelected = vm.TransferToItemsSource.Single(x => x.AccountNumber == "001200000201");

            Assert.Equal((string.Empty, string.Empty), (vm.DebitAmount.Value, vm.HashData));
        }
    }
}
