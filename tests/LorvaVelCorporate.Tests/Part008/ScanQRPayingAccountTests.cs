using System.Collections.ObjectModel;
using System.Linq;
using LorvaVel.Corporate.ViewModel.QRCode;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using Microsoft.Maui.Controls;
using Xunit;

namespace LorvaVelCorporate.Tests.Part008
{
    /// <summary>Job 4.14 (scan a QR code to pay): picking the account that pays.</summary>
    public class ScanQRPayingAccountTests
    {
        private static PopupDropDownModel Account(string number, string currency, string holder, string display) =>
            new PopupDropDownModel(holder, number, currency + " 1,000.00", number, currency, display, holder);

        [Fact]
        public void PickedAccountIsShownAndSentAndMerchantCurrencyRulesTheDecimals()
        {
            var vm = new ScanQRTransferResultViewModel(null, new ContentPage(), "0");
            var main = Account("001100000101", "USD", "ACME LTD (main)", "0011-0000-0101");
            var other = Account("001100000102", "KHR", "ACME LTD", "0011-0000-0102");
            vm.TransferFromItemsSource = new ObservableCollection<PopupDropDownModel> { main, other };

            // The main account's marker is left out of the text shown; the number sent has no separators.
            vm.TransferFromItemSelected = main;
            Assert.Equal("ACME LTD (0011-0000-0101) ", vm.TransferFrom.Value);
            Assert.Equal("001100000101", vm.AccntNumberFrom.Value);
            Assert.Equal(main.OptionValue, vm.TransferFromItemsSource.Single(x => x.IsVisible).OptionValue);

            // A merchant code ("0") pays in the merchant's currency: its decimals rule the amount.
            vm.MerchantCurrency = "JPY";
            vm.IsMerchantQR = "0";
            vm.TransferFromItemSelected = other;
            Assert.Equal(0, AppUtility.DecimalPlacesRequired);
            Assert.Equal("001100000102", vm.AccntNumberFrom.Value);

            // A person's code keeps the account's own currency.
            vm.IsMerchantQR = "1";
            vm.TransferFromItemSelected = main;
            Assert.Equal(2, AppUtility.DecimalPlacesRequired);
        }
    }
}
