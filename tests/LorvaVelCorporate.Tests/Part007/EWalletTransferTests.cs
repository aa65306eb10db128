using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using LorvaVel.Corporate;
using LorvaVel.Corporate.CustomControl;
using LorvaVel.Corporate.UserControls;
using LorvaVel.Corporate.ViewModel.eWallet;
using LorvaVel.Corporate.Views.eWallet;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using LorvaVelCorporate.Tests.Start;
using Microsoft.Maui.Controls;
using Xunit;

namespace LorvaVelCorporate.Tests.Part007
{
    [Collection(nameof(StartCollection))]
    public class EWalletTransferTests
    {
        /// <summary>4.9: from the side menu the maker picks Wing Money, types the wallet id (the bank names its holder), picks
        /// the USD account and currency, types 25, confirms with the PIN, and the bank records the transfer to the wallet.</summary>
        [Fact]
        public void MakerPaysAWalletFromTheSideMenuWithThePin()
        {
            using var run = RunningProgram.LoggedOn();
            var number = OpenWalletNumber(run);
            run.Do(() => number.FindByName<Entry>("txtWalletNumber").Text = "085123456");
            run.Do(() => number.FindByName<Button>("btnContinue").SendClicked());
            var form = run.WaitFor<WalletPayment>();
            var vm = (VMWalletPayment)form.BindingContext;
            run.Until(() => vm.AccountItemsSource.Count > 0);
            Assert.Equal("Sok Dara", vm.WalletBeneficiaryName);

            run.Choose(form.FindByName<EntryItemDropdown>("ddlTransferFrom"), form.FindByName<PopUpAccountDropDown>("TransferPopUp"), a => ((PopupDropDownModel)a).AccountNumber == "001100000101");
            run.Choose(form.FindByName<EntryItemDropdown>("ddlTransferCurrency"), form.FindByName<PopupDropDown>("CurrencyPopup"), c => ((PopupDropDownModel)c).OptionText == "USD");
            run.TypeAmount(form.FindByName<EntryItemAmount>("txtDebitAmount"), "25");
            run.Do(() => form.FindByName<EntryItemText>("txtNote").InputText = "Supplier refund");
            run.Do(() => form.FindByName<Button>("btnContinue").SendClicked());
            var review = run.WaitFor<WalletReview>();
            // The review shows the payment: the amount and the wallet's holder.
            var summary = global::Start.PagePrinter.Texts(review.FindByName<PayerConfirmationPanel>("ConfirmationPanel")).ToList();
            Assert.All(new[] { "25.00 USD", "Sok Dara" }, shown => Assert.Contains(shown, summary));

            run.Do(() => RunningProgram.Descendants<Button>(review).First().SendClicked());
            var methods = review.FindByName<AuthorisationMechanismPopup>("authorisationMechanism");
            run.Until(() => methods.IsVisible || run.Shown is LorvaVel.Corporate.Views.PinPad.PinVerification);
            if (methods.IsVisible) run.Do(() => methods.PerformPinInvoke("1827"));
            run.EnterOnPad("135790");
            var result = run.WaitFor<BankFlexModalPopup>();
            Assert.Contains("Supplier refund", global::Start.PagePrinter.Texts(result));

            var sent = Assert.Single(Recorded());
            Assert.Equal((25m, "Supplier refund"), (decimal.Parse(sent["1036"], System.Globalization.CultureInfo.InvariantCulture), sent["1067"]));
        }

        /// <summary>4.9's rules: an empty wallet id is refused on the page, an id the bank does not know is refused with its
        /// message, and nothing is sent.</summary>
        [Fact]
        public void EmptyAndUnknownWalletIdsAreRefused()
        {
            using var run = RunningProgram.LoggedOn();
            var number = OpenWalletNumber(run);
            var vm = (VMWalletNumber)number.BindingContext;
            run.Do(() => number.FindByName<Button>("btnContinue").SendClicked());
            Assert.True(vm.WalletAccountNumber.IsNotValid);

            run.Do(() => number.FindByName<Entry>("txtWalletNumber").Text = "099999999");
            run.Do(() => number.FindByName<Button>("btnContinue").SendClicked());
            run.Until(() => RunningProgram.Descendants<AlertPopUp>(number).Any(a => a.IsVisible) || RunningProgram.Descendants<DraraRiaAlertPopUp>(number).Any());
            Assert.Same(number, run.Shown);
            Assert.Empty(Recorded());
        }

        private static WalletNumber OpenWalletNumber(RunningProgram run)
        {
            run.Do(() => ((LeftDrawer)run.Window.Page).SLWalletTrasnferInvoke());
            var wallets = run.WaitFor<Wallet>();
            var provider = ((MWalletViewModel)wallets.BindingContext).WalletListDataSource.Single();
            run.Do(() => typeof(Wallet).GetMethod("ExecuteBillerTap", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(wallets, new object[] { provider }));
            return run.WaitFor<WalletNumber>();
        }

        private static IEnumerable<BFDictionary<string, string>> Recorded() =>
            RunningProgram.Call(AppUtility.WebServiceManager.NativeMBRetrieveListForMaintainFundsTransferAsync, new Dictionary<string, string>())
                .Where(r => r.GetValueOrDefault("1444") == "TRANSFER_LOCAL_WALLET");
    }
}
