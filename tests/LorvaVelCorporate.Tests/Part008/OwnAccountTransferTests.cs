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
            Assert.Equal(new[] { "001100000102", "001200000201" }, vm.TransferToItemsSource.Select(x => x.AccountNumber).ToArray());

            vm.TransferTo.Value = "ACME 001100000102";
            vm.TransferFromItemSelected = new PopupDropDownModel("Savings", "001100000102 | ", "KHR 40,000,000", "001100000102", "KHR", "001100000102");

            Assert.Equal(new[] { "001100000101", "001200000201" }, vm.TransferToItemsSource.Select(x => x.AccountNumber).ToArray());
            Assert.Equal(string.Empty, vm.TransferTo.Value);
        }
    }
}
