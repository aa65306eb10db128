using System.Collections.Generic;
using System.Linq;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.ViewModel.BillPayment;
using LorvaVel.Corporate.Views.BillPayment;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared;
using Microsoft.Maui.Controls;
using Start;
using Xunit;

namespace LorvaVelCorporate.Tests.Part005
{
    /// <summary>Job 5.1: the maker pays a bill (category, biller, invoice and amount, review, OTP); it waits for the checker.</summary>
    [Collection(nameof(LorvaVelCorporate.Tests.Start.StartCollection))]
    public class BillPaymentTests
    {
        /// <summary>Bill payments, Utilities, the electricity company (or another biller of Utilities): its details form.</summary>
        private static BillPaymentMerchantInfo OpenTheElectricityForm(RunningProgram program, string biller = "Electricite du Cambodge")
        {
            program.Do(() => AppUtility.BankflexUtilityImpl.PushOpenBillPaymentList());
            var categories = program.WaitFor<BillPaymentList>();
            program.Do(() => RunningProgram.TapRow(categories.FindByName<ListView>("grdBillPaymentList"), c => ((BillPaymentListModel)c).MerchantCategoryName == "Utilities"));
            var billers = program.WaitFor<BillPaymentMerchantList>();
            program.Do(() => RunningProgram.TapRow(billers.FindByName<ListView>("MerchantList"), b => ((BillPaymentMerchantListModel)b).MerchantName == biller));
            return program.WaitFor<BillPaymentMerchantInfo>();
        }

        /// <summary>Pays from the USD account (its field tapped, the account chosen in the pop-up): the invoice number (looked up when the entry is left), the amount, Next.</summary>
        private static void Fill(RunningProgram program, BillPaymentMerchantInfo form, string invoiceNumber, string amount)
        {
            program.Choose(form.FindByName<EntryItemDropdown>("PayFrom"), form.FindByName<PopUpAccountDropDown>("PayFromPopup"), a => ((LorvaVel.Shared.Models.PopupDropDownModel)a).AccountNumber == "001100000101");
            Assert.Contains("001100000101", ((BillPaymentMerchantInfoViewModel)form.BindingContext).PayFrom.Value);
            var invoice = form.FindByName<EntryItemText>("txtConsumerNumberCard").FindByName<Entry>("customText");
            program.Do(() => invoice.Text = invoiceNumber);
            program.Do(() => invoice.Unfocus());
            program.TypeAmount(form.FindByName<EntryItemAmount>("txtDebitAmount"), amount);
            program.Do(() => form.FindByName<Button>("bttnCreateMerchantInfo").SendClicked());
        }

        private static IList<BFDictionary<string, string>> Recorded() =>
            RunningProgram.Call(RunningProgram.Bank.NativeMBRetrieveListForMaintainFundsTransferAsync, new Dictionary<string, string>()).Where(r => r["1017"] == "22").ToList();

        [Fact]
        public void TheMakerPaysTheElectricityInvoiceWithTheOtp()
        {
            using var program = RunningProgram.LoggedOn();
            Fill(program, OpenTheElectricityForm(program), "EDC-2026-1101", "412.75");

            var review = program.WaitFor<BillPaymentReview>();
            Assert.Contains("Acme Trading Co., Ltd.", PagePrinter.Texts(review));
            program.Do(() => RunningProgram.Descendants<Button>(review).First(b => b.Text == "Confirm").SendClicked());
            var ways = review.FindByName<AuthorisationMechanismPopup>("authorisationMechanism");
            program.Do(() => RunningProgram.Tap(RunningProgram.Descendants<Border>(ways).First(b => b.ClassId == "FCards")));
            program.EnterOnPad(RunningProgram.Bank.LastIssuedOtp);

            var receipt = program.WaitFor<DraraRiaModalPopup>();
            var shown = PagePrinter.Texts(receipt).ToList();
            Assert.Contains("Electricite du Cambodge", shown);
            Assert.Contains("412.75 USD", shown);
            var made = Recorded().Single();
            Assert.Equal(("PAYMENT", "Waiting For Checker", "412.75", "EDC-2026-1101"), (made["1444"], made["1105"], made["1036"], made["1991"]));

            // The accounts opened after it total every account at the bank's rates (the KHR account too).
            var (summary, _) = AccountSummaryTests.OpenSummary(program);
            Assert.StartsWith("34,803.92", summary.FindByName<Label>("BottomBalance").Text);

            // Right after it, the own-account and same-bank forms list the accounts with their balances: both go on to their review.
            LorvaVelCorporate.Tests.Part007.OwnAccountTransferJourneyTests.ReviewOwnAccountTransfer(program, "100");
            var sameBank = LorvaVelCorporate.Tests.Part007.OwnAccountTransferJourneyTests.FillSameBankTransfer(program, "USD", "60", "Stock");
            program.Until(() => ((LorvaVel.Corporate.ViewModel.TransferToCABAcc.TransferToCABAccPaymentViewModel)sameBank.BindingContext).IsButtonEnable);
        }

        /// <summary>A KHR bill (the water supply's 380,000 KHR) paid from the USD account: the balance check takes the debit in USD.</summary>
        [Fact]
        public void TheMakerPaysAKhrWaterBillFromTheUsdAccount()
        {
            using var program = RunningProgram.LoggedOn();
            Fill(program, OpenTheElectricityForm(program, "Phnom Penh Water Supply"), "WSA-2026-0777", "380000");
            var review = program.WaitFor<BillPaymentReview>();
            // The review: the debit the bank quoted, in USD, and beside "Receiver acct will get" the form's priced total (with the fee).
            var shown = PagePrinter.Texts(review).ToList();
            Assert.Contains("Debit: 92.23 USD", shown);
            Assert.Equal("92.53 USD", shown[shown.IndexOf(LorvaVel.Shared.Resources.DraraRiaResx.msg_receiver_acct_will_get) + 1]);
            program.Do(() => RunningProgram.Descendants<Button>(review).First(b => b.Text == "Confirm").SendClicked());
            var ways = review.FindByName<AuthorisationMechanismPopup>("authorisationMechanism");
            program.Do(() => RunningProgram.Tap(RunningProgram.Descendants<Border>(ways).First(b => b.ClassId == "FCards")));
            program.EnterOnPad(RunningProgram.Bank.LastIssuedOtp);
            program.WaitFor<DraraRiaModalPopup>();
            var made = Recorded().Single();
            Assert.Equal(("PAYMENT", "001100000101", "380000.00", "WSA-2026-0777"), (made["1444"], made["1078"], made["1036"], made["1991"]));
        }

        /// <summary>The bank's session ends while the review shows: Confirm's first request is refused, and Confirm can be tapped again.</summary>
        [Fact]
        public void ConfirmRefusedOnItsFirstRequestIsEnabledAgain()
        {
            using var program = RunningProgram.LoggedOn();
            Fill(program, OpenTheElectricityForm(program), "EDC-2026-1101", "412.75");
            var review = program.WaitFor<BillPaymentReview>();
            RunningProgram.Call(RunningProgram.Bank.NativeMBLogoutAsync, new Dictionary<string, string>());
            var confirm = RunningProgram.Descendants<Button>(review).First(b => b.Text == "Confirm");
            program.Do(() => confirm.SendClicked());
            Assert.Equal("Your session has ended. Please log on again.", AuthorisationTests.Message(program, review));
            Assert.True(confirm.IsEnabled);
        }

        [Fact]
        public void AnUnknownInvoiceOrAnAmountAboveTheBalanceGoesNoFurtherThanTheDetails()
        {
            using var program = RunningProgram.LoggedOn();
            // An unknown invoice: the bank's answer shows under the invoice number.
            var form = OpenTheElectricityForm(program);
            Fill(program, form, "EDC-0000-0000", "412.75");
            Assert.Same(form, program.Shown);
            var vm = (BillPaymentMerchantInfoViewModel)form.BindingContext;
            Assert.True(vm.IsInvoiceValidationVisibile);
            Assert.Contains(vm.InvoiceValidationText, PagePrinter.Texts(form));

            // An amount above the balance, on the form opened again: the insufficient-balance alert over it.
            form = OpenTheElectricityForm(program);
            Fill(program, form, "EDC-2026-1101", "30000");
            program.Until(() => PagePrinter.Texts(form).Contains(LorvaVel.Shared.Resources.BankFlexResx.label_insufficient_balance_in_source_account));
            Assert.Same(form, program.Shown);
            Assert.Empty(Recorded());
        }

        /// <summary>Utilities tapped again as its billers open (the tap the debouncer drops), then back: the category opens again.</summary>
        [Fact]
        public void ACategoryTappedTwiceOpensAgainAfterComingBack()
        {
            using var program = RunningProgram.LoggedOn();
            program.Do(() => AppUtility.BankflexUtilityImpl.PushOpenBillPaymentList());
            var categories = program.WaitFor<BillPaymentList>();
            var list = categories.FindByName<ListView>("grdBillPaymentList");
            var cell = (ViewCell)list.ItemTemplate.CreateContent();
            cell.Parent = list;
            cell.BindingContext = ((System.Collections.IEnumerable)list.ItemsSource).Cast<BillPaymentListModel>().First(c => c.MerchantCategoryName == "Utilities");
            var row = Microsoft.Maui.VisualTreeElementExtensions.GetVisualTreeDescendants(cell.View).OfType<View>().First(v => v.GestureRecognizers.OfType<TapGestureRecognizer>().Any());
            program.Do(() => RunningProgram.Tap(row), 0);
            program.Until(() => !RunningProgram.Private<bool>(categories, "isBillPaymentCategoryTapped"));
            program.Do(() => RunningProgram.Tap(row));
            program.WaitFor<BillPaymentMerchantList>();
            program.Do(() => program.Shown.Navigation.PopAsync());
            Assert.Same(categories, program.Shown);
            program.Do(() => RunningProgram.Tap(row));
            program.WaitFor<BillPaymentMerchantList>();
        }
    }
}
