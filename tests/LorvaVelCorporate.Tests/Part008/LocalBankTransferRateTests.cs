/*
 * Drives TransferLocalBankViewModel directly with a contract list, an equivalent-rate bundle and a
 * USD source account. It then checks what choosing a payment currency and a contract does to the
 * view model's properties. FromUsdAccount builds the shared starting state. Setting
 * PaymentCurrencyItemSelected filters the contracts, and setting ContractNumberItemSelected fills
 * or clears the amount, the equivalent, the hash and the cross-currency flag.
 */
using System.Collections.Generic;
using System.Linq;
using LorvaVel.Corporate.ViewModel.Transfer.TransferDomestic;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using Xunit;

namespace LorvaVelCorporate.Tests.Part008
{
    /// <summary>
    /// The rate rules of a transfer to a local bank (TransferLocalBankViewModel): which FX
    /// contracts are offered for an account and payment currency, how a chosen contract converts
    /// the amount, and the USD equivalent of the payment currency.
    /// </summary>
    public class LocalBankTransferRateTests
    {
        /// <summary>
        /// Builds one contract row. The same available value goes into both amount fields, and the
        /// two currencies go into two pairs of fields. The hash is "hash-" plus the id, so a test
        /// can tell which contract was applied.
        /// </summary>
        private static BFDictionary<string, string> Contract(string id, string from, string to, string available, string rate, string cc1Priority, string cc2Priority)
        {
            return new BFDictionary<string, string>
            {
                ["1127"] = id, ["2373"] = from, ["2374"] = to, ["1045"] = available, ["1044"] = available,
                ["1071"] = rate, ["1591"] = from, ["1592"] = to, ["2492"] = cc1Priority, ["2493"] = cc2Priority,
                ["2376"] = "31/12/2026", ["1554"] = "hash-" + id,
            };
        }

        private static TransferLocalBankViewModel FromUsdAccount()
        {
            var vm = new TransferLocalBankViewModel();
            // Of these four contracts, only C1 and C4 run from USD to KHR with a non-zero
            // available amount.
            vm.AllContractDBList = new List<BFDictionary<string, string>>
            {
                Contract("C1", "USD", "KHR", "1000", "20", "1", "2"),
                Contract("C2", "USD", "KHR", "0", "20", "1", "2"),      // nothing left on it
                Contract("C3", "KHR", "USD", "5000", "4100", "2", "1"), // other direction
                Contract("C4", "USD", "KHR", "1000", "20", "2", "1"),
            };
            vm.EquivalentDataBundle = new List<BFDictionary<string, string>>
            {
                new BFDictionary<string, string> { ["1017"] = "142", ["1043"] = "KHR", ["1036"] = "0.00025" },
            };
            vm.TransferFromItemSelected = new PopupDropDownModel("Current", "001100000101|USD", "USD", "001100000101", "USD", "001100000101");
            return vm;
        }

        [Fact]
        public void ContractsAreOfferedOnlyForTheAccountToPaymentPairWithAnAvailableAmount()
        {
            var vm = FromUsdAccount();

            vm.PaymentCurrencyItemSelected = new PopupDropDownModel("KHR", "KHR", "KHR", currency: "KHR");

            // The offered list keeps C1 and C4 in their original order and ends with an Indicative
            // entry.
            Assert.Equal(new[] { "C1", "C4", "Indicative" }, vm.ContractNumberItemsSource.Select(x => x.OptionValue).ToArray());
            Assert.True(vm.HasContractNumber);
            // The USD equivalent shown is the value and currency of the bundle's KHR row.
            Assert.Equal("0.00025", vm.EquiUSDAmount);
            Assert.Equal("KHR", vm.EquiUSDCurrency);

            // Paying in the account's own currency: no contract applies.
            vm.PaymentCurrencyItemSelected = new PopupDropDownModel("USD", "USD", "USD", currency: "USD");
            Assert.False(vm.HasContractNumber);
            Assert.Empty(vm.ContractNumberItemsSource);
        }

        [Fact]
        public void AChosenContractConvertsTheAmountByItsPrioritiesAndTheIndicativeRateClearsIt()
        {
            var vm = FromUsdAccount();
            vm.PaymentCurrencyItemSelected = new PopupDropDownModel("KHR", "KHR", "KHR", currency: "KHR");

            // Lower priority first: the amount is divided by the rate (1000 / 20).
            vm.ContractNumberItemSelected = vm.ContractNumberItemsSource.First(x => x.OptionValue == "C1");
            // The amount takes the contract's available 1000, and 1000 / 20 gives 50.00 shown in
            // the account's USD. The total debit matches it.
            Assert.Equal("1000", vm.Amount.Value);
            Assert.Equal("50.00 USD", vm.EquiAmount);
            Assert.Equal(vm.EquiAmount, vm.TotalDebitAmount);
            Assert.True(vm.IsCrossCurrency);
            Assert.Equal("hash-C1", vm.HashData);

            // Otherwise it is multiplied (1000 * 20).
            vm.ContractNumberItemSelected = vm.ContractNumberItemsSource.First(x => x.OptionValue == "C4");
            // C4 has the priorities reversed, so the same 1000 and rate of 20 give 20,000.00.
            Assert.Equal("20,000.00 USD", vm.EquiAmount);

            // Choosing Indicative clears everything the contract filled in and lets the amount be
            // typed again.
            vm.ContractNumberItemSelected = vm.ContractNumberItemsSource.First(x => x.OptionValue == "Indicative");
            Assert.Equal(string.Empty, vm.Amount.Value);
            Assert.Equal(string.Empty, vm.EquiAmount);
            Assert.Equal(string.Empty, vm.HashData);
            Assert.False(vm.IsCrossCurrency);
            Assert.True(vm.IsAmountEnable);
        }
    }
}
