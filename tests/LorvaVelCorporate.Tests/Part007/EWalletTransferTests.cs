using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using LorvaVel.Corporate;
using LorvaVel.Corporate.CustomControl;
using LorvaVel.Corporate.UserControls;
using LorvaVel.Corporate.ViewModel.eWallet;
using LorvaVel.Corporate.ViewModel.Favourite;
using LorvaVel.Corporate.Views.Favorites;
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
        /// <summary>4.9: the maker pays a wallet from the side menu (PayWallet); the bank records the transfer and its note, which the result shows.</summary>
        [Fact]
        public void MakerPaysAWalletFromTheSideMenuWithThePin()
        {
            using var run = RunningProgram.LoggedOn();
            var result = PayWallet(run);
            Assert.Contains("Supplier refund", global::Start.PagePrinter.Texts(result));

            var sent = Assert.Single(Recorded());
            Assert.Equal((25m, "Supplier refund"), (decimal.Parse(sent["1036"], System.Globalization.CultureInfo.InvariantCulture), sent["1067"]));
        }

        /// <summary>4.13: the result saves the transfer as a favourite (the form opens filled from it: only the name is typed),
        /// then repeats it (the payment form opens filled with the wallet, account and amount, titled by the provider) and the
        /// repeat, confirmed with the PIN, ends on its receipt.</summary>
        [Fact]
        public void TheResultSavesTheTransferAsAFavouriteAndRepeatsIt()
        {
            using var run = RunningProgram.LoggedOn();
            var result = PayWallet(run);

            run.Do(() => RunningProgram.Tap(RunningProgram.Descendants<Frame>(result).Single(f => f.ClassId == "Favourites")));
            var favourite = run.WaitFor<NewFavourite>();
            var fvm = (NewFavouriteViewModel)favourite.BindingContext;
            Assert.Equal(("001100000101", "25.00 USD", "Supplier refund"), (fvm.PayFrom.Value, fvm.DebitAmount.Value, fvm.Notes.Value));
            run.Do(() => favourite.FindByName<EntryItemText>("txtFavouriteName").InputText = "Sok Dara refund");
            run.Do(() => favourite.FindByName<Button>("bttnCreateFavourites").SendClicked());
            var template = RunningProgram.Call(AppUtility.WebServiceManager.NativeMBGetFavoriteListAsync, new Dictionary<string, string>()).Single(t => t.GetValueOrDefault("1436") == "Sok Dara refund");
            Assert.Equal(("001100000101", "085123456"), (template["1078"], template["1975"]));

            // The bank's "saved" alert, acknowledged: back to the result.
            run.Until(() => RunningProgram.Descendants<DraraRiaAlertPopUp>(favourite).Any(a => a.IsVisible));
            run.Do(() => RunningProgram.Tap(RunningProgram.Descendants<Frame>(RunningProgram.Descendants<DraraRiaAlertPopUp>(favourite).First(a => a.IsVisible)).First()));
            Assert.Same(result, run.WaitFor<BankFlexModalPopup>());
            // Repeat: the bank names the wallet's holder again ("id|name") and the payment form opens filled from the transfer.
            run.Do(() => RunningProgram.Tap(result.FindByName<Label>("lblRepeat").Parent as View));
            var form = run.WaitFor<WalletPayment>();
            var vm = (VMWalletPayment)form.BindingContext;
            Assert.Equal(("085123456", "Sok Dara", "001100000101", "USD", "25"), (vm.WalletID.Value, vm.WalletBeneficiaryName, vm.TransferFromItemSelected?.AccountNumber, vm.PaymentCurrency.Value, vm.Amount.Value));
            Assert.Contains("Wing Money", global::Start.PagePrinter.Texts(form));
            run.Until(() => vm.IsButtonEnable);
            run.Do(() => form.FindByName<Button>("btnContinue").SendClicked());
            TransferForms.ConfirmWithPin(run, run.WaitFor<WalletReview>());
            Assert.NotSame(result, run.WaitFor<BankFlexModalPopup>());
            Assert.Equal(2, Recorded().Count());
        }

        /// <summary>4.13: the repeat's receipt names the wallet id by the provider's field name, as the first receipt does.</summary>
        [Fact]
        public void TheRepeatsReceiptNamesTheWalletIdByTheProvidersField()
        {
            using var run = RunningProgram.LoggedOn();
            var result = PayWallet(run);
            Assert.Contains("Wallet id", global::Start.PagePrinter.Texts(result));
            run.Do(() => RunningProgram.Tap(result.FindByName<Label>("lblRepeat").Parent as View));
            var form = run.WaitFor<WalletPayment>();
            run.Until(() => ((VMWalletPayment)form.BindingContext).IsButtonEnable);
            run.Do(() => form.FindByName<Button>("btnContinue").SendClicked());
            TransferForms.ConfirmWithPin(run, run.WaitFor<WalletReview>());
            var repeat = run.WaitFor<BankFlexModalPopup>();
            Assert.NotSame(result, repeat);
            Assert.Contains("Wallet id", global::Start.PagePrinter.Texts(repeat));
        }

        /// <summary>4.13: back from the repeat's form, Repeat tapped again on the same result opens the form again.</summary>
        [Fact]
        public void TheResultRepeatsTheTransferAgainAfterGoingBack()
        {
            using var run = RunningProgram.LoggedOn();
            var result = PayWallet(run);
            for (var i = 0; i < 2; i++)
            {
                run.Do(() => RunningProgram.Tap(result.FindByName<Label>("lblRepeat").Parent as View));
                var form = run.WaitFor<WalletPayment>();
                Assert.Equal("Sok Dara", ((VMWalletPayment)form.BindingContext).WalletBeneficiaryName);
                run.Do(() => form.Navigation.PopAsync());
                Assert.Same(result, run.WaitFor<BankFlexModalPopup>());
            }
        }

        /// <summary>4.9: from the side menu the maker picks Wing Money, types the wallet id (the bank names its holder), picks the
        /// USD account and currency in their pop-ups, types 25 and a note, sees the summary on the review, confirms with the PIN:
        /// the result.</summary>
        private static BankFlexModalPopup PayWallet(RunningProgram run)
        {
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
            var summary = global::Start.PagePrinter.Texts(review.FindByName<PayerConfirmationPanel>("ConfirmationPanel")).ToList();
            Assert.All(new[] { "25.00 USD", "Sok Dara" }, shown => Assert.Contains(shown, summary));

            run.Do(() => RunningProgram.Descendants<Button>(review).First().SendClicked());
            var methods = review.FindByName<AuthorisationMechanismPopup>("authorisationMechanism");
            run.Until(() => methods.IsVisible || run.Shown is LorvaVel.Corporate.Views.PinPad.PinVerification);
            if (methods.IsVisible) run.Do(() => methods.PerformPinInvoke("1827"));
            run.EnterOnPad("135790");
            return run.WaitFor<BankFlexModalPopup>();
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
