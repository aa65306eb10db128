/*
 * Saves favourites and payment templates directly at the bank, then drives the favourites list and
 * the template row menu to the payment, transfer, beneficiary and delete screens they lead to. The
 * helpers share a fixed order: a template is saved with Save before a list is opened, and each
 * opening helper waits for its page before returning it. Recorded and the bank's favourite list
 * are read back to check what the bank holds after the on-screen steps. Every test starts from its
 * own RunningProgram.LoggedOn() and disposes it when done.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.ViewModel.BillPayment;
using LorvaVel.Corporate.ViewModel.Favourite;
using LorvaVel.Corporate.Favorites;
using LorvaVel.Corporate.Views.BillPayment;
using LorvaVel.Corporate.Views.Favorites;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using Microsoft.Maui.Controls;
using Start;
using Xunit;

namespace LorvaVelCorporate.Tests.Part006
{
    /// <summary>Jobs 6.1, 6.4 and 6.6 to their end: a favourite paid or transferred from, a payment template's actions, a new beneficiary.</summary>
    [Collection(nameof(LorvaVelCorporate.Tests.Start.StartCollection))]
    public class FavouriteGoalTests
    {
        /// <summary>
        /// Returns the "1440" value from the single reply row that carries that key; Single throws
        /// if no row or more than one row has it. The delete test matches this value against the
        /// bank's favourite list to find the template.
        /// </summary>
        private static string Save(Dictionary<string, string> template) =>
            RunningProgram.Call(RunningProgram.Bank.NativeMBCreateFavoriteAsync, template).Single(r => r.ContainsKey("1440"))["1440"];

        /// <summary>
        /// Both the bill favourite test and the transfer tab test save this same instance; its
        /// biller, account, amount and invoice values are the ones ABillIsPaidFromItsFavourite
        /// later expects on the form and in the recorded payment.
        /// </summary>
        private static readonly Dictionary<string, string> Electricity = new()
        {
            ["1436"] = "Electricity", ["1444"] = "PAYMENT", ["1078"] = "001100000101", ["1036"] = "412.75",
            ["1125"] = "Electricite du Cambodge", ["1126"] = "101", ["1578"] = "1", ["1991"] = "EDC-2026-1101",
        };

        // The header star (App) reads the page on top of the stack: a page is opened first.
        private static FavoritesList OpenTheFavourites(RunningProgram program)
        {
            // The beneficiary list is requested and pumped before the star is tapped, so that work
            // has run by the time the favourites page opens.
            AppUtility.ServiceImpl.GetBeneficiaryList();
            program.Pump();
            // The handler is private, so it is found by reflection on the running Application and
            // invoked with a null sender; if the method is renamed, GetMethod returns null and
            // Invoke throws.
            program.Do(() => typeof(ValtaVik.Mobile.App).GetMethod("TapGestureRecognizer_Tapped_Favourite", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(Application.Current, new object[] { null, EventArgs.Empty }));
            return program.WaitFor<FavoritesList>();
        }

        /// <summary>
        /// Keeps only the bank's records whose "1017" field is "22". Callers then use Single to
        /// require exactly one such record, or Last to take the newest.
        /// </summary>
        private static IList<BFDictionary<string, string>> Recorded() =>
            RunningProgram.Call(RunningProgram.Bank.NativeMBRetrieveListForMaintainFundsTransferAsync, new Dictionary<string, string>()).Where(r => r["1017"] == "22").ToList();

        [Fact]
        public void ABillIsPaidFromItsFavourite()
        {
            using var program = RunningProgram.LoggedOn();
            Save(Electricity);
            var list = OpenTheFavourites(program);

            program.Do(() => RunningProgram.TapRow(list.FindByName<ListView>("FavoriteList"), f => ((FavoriteListModel)f).Name == "Electricity"));
            var billers = program.WaitFor<BillPaymentMerchantList>();
            program.Do(() => RunningProgram.TapRow(billers.FindByName<ListView>("MerchantList"), b => ((BillPaymentMerchantListModel)b).MerchantName == "Electricite du Cambodge"));
            var form = program.WaitFor<BillPaymentMerchantInfo>();
            var vm = (BillPaymentMerchantInfoViewModel)form.BindingContext;
            // The form fills the invoice number after it opens, so the test runs the program until
            // the value arrives; RunUntil returns false if it never does.
            Assert.True(program.RunUntil(() => vm.ConsumerNumber.Value == "EDC-2026-1101"));
            // The null-conditional turns a missing account choice into a null in the tuple, so the
            // assertion fails instead of throwing.
            Assert.Equal(("412.75", "001100000101"), (vm.DebitAmount.Value, vm.PayFromItemSelected?.AccountNumber));

            program.Do(() => form.FindByName<Button>("bttnCreateMerchantInfo").SendClicked());
            var review = program.WaitFor<BillPaymentReview>();
            program.Do(() => RunningProgram.Descendants<Button>(review).First(b => b.Text == "Confirm").SendClicked());
            var ways = review.FindByName<AuthorisationMechanismPopup>("authorisationMechanism");
            program.Do(() => RunningProgram.Tap(RunningProgram.Descendants<Border>(ways).First(b => b.ClassId == "FCards")));
            program.EnterOnPad(RunningProgram.Bank.LastIssuedOtp);

            var receipt = program.WaitFor<DraraRiaModalPopup>();
            Assert.Contains("412.75 USD", PagePrinter.Texts(receipt));
            // Single also proves that one pass through Confirm and the OTP records exactly one
            // payment.
            var made = Recorded().Single();
            Assert.Equal(("PAYMENT", "412.75", "EDC-2026-1101", "001100000101"), (made["1444"], made["1036"], made["1991"], made["1078"]));
        }

        [Fact]
        public void ATransferFavouriteIsListedUnderTheTransferTabAndOpensItsTransfer()
        {
            using var program = RunningProgram.LoggedOn();
            Save(Electricity);
            Save(new Dictionary<string, string> { ["1436"] = "Payroll float", ["1444"] = "INTER_ACCOUNT_TRANSFER", ["1078"] = "001100000101", ["1058"] = "001100000102", ["1036"] = "150.00", ["1064"] = "USD" });
            var list = OpenTheFavourites(program);
            var vm = (FavoritesListViewModel)list.BindingContext;
            // With one payment favourite and one transfer favourite saved, the list first shows
            // only the payment one.
            Assert.Equal("Electricity", Assert.Single(vm.FavoriteListDataSource).Name);

            // The transfer tab swaps the list's source, so the same view model now holds only the
            // transfer favourite.
            program.Do(() => list.FindByName<Button>("bttnTransfer").SendClicked());
            Assert.Equal("Payroll float", Assert.Single(vm.FavoriteListDataSource).Name);
            program.Do(() => RunningProgram.TapRow(list.FindByName<ListView>("FavoriteList"), f => ((FavoriteListModel)f).Name == "Payroll float"), 7);
            var transfer = program.WaitFor<LorvaVel.Corporate.Views.Transfer.BetweenYourAccount.TransferBetweenYourAccount>();
            var form = (LorvaVel.Corporate.ViewModel.Transfer.BetweenYourAccountViewModel)transfer.BindingContext;
            // The form must show the saved from-account, to-account and amount, so both account
            // pickers were set from the favourite.
            Assert.Equal(("001100000101", "001100000102", "150.00"), (form.TransferFromItemSelected?.AccountNumber, form.TransferToItemSelected?.AccountNumber, form.DebitAmount.Value));
        }

        [Fact]
        public void ASameBankFavouriteIsListedUnderTheTransferTabAndOpensTheSameBankTransfer()
        {
            using var program = RunningProgram.LoggedOn();
            Save(new Dictionary<string, string> { ["1436"] = "Mekong stock", ["1444"] = "TRANSFER_TO_SAME_BANK", ["1078"] = "001100000101", ["1058"] = "001200000201", ["1051"] = "Mekong Supplies Co.", ["1036"] = "75.00", ["1216"] = "USD", ["1067"] = "PO-2026-07" });
            var list = OpenTheFavourites(program);

            program.Do(() => list.FindByName<Button>("bttnTransfer").SendClicked());
            Assert.Equal("Mekong stock", Assert.Single(((FavoritesListViewModel)list.BindingContext).FavoriteListDataSource).Name);
            program.Do(() => RunningProgram.TapRow(list.FindByName<ListView>("FavoriteList"), f => ((FavoriteListModel)f).Name == "Mekong stock"), 7);
            // The form is filled from the favourite (its currency recorded as the app records it): account, payee, currency, amount and note.
            var form = (LorvaVel.Corporate.ViewModel.TransferToCABAcc.TransferToCABAccPaymentViewModel)program.WaitFor<LorvaVel.Corporate.Views.Transfer.TransferToCABAcc.Payment>().BindingContext;
            // The payee is matched by the picker item's OptionValue, which must equal the saved
            // beneficiary account.
            Assert.Equal(("001100000101", "001200000201", "USD", "75.00", "PO-2026-07"), (form.TransferFromItemSelected?.AccountNumber, form.DomesticBeneficiaryItemSelected?.OptionValue, form.PaymentCurrency.Value, form.Amount.Value, form.Notes.Value));
        }

        [Fact]
        public void ADomesticBankFavouriteIsListedUnderTheTransferTabAndOpensTheDomesticTransfer()
        {
            using var program = RunningProgram.LoggedOn();
            Save(new Dictionary<string, string> { ["1436"] = "Riverside rent", ["1444"] = "DOMESTIC_PAYMENT_SINGLE", ["1078"] = "001100000101", ["1058"] = "900012345", ["1051"] = "Riverside Properties", ["1036"] = "1200.00", ["1216"] = "USD" });
            var list = OpenTheFavourites(program);

            program.Do(() => list.FindByName<Button>("bttnTransfer").SendClicked());
            program.Do(() => RunningProgram.TapRow(list.FindByName<ListView>("FavoriteList"), f => ((FavoriteListModel)f).Name == "Riverside rent"), 7);
            var form = (LorvaVel.Corporate.ViewModel.Transfer.TransferDomestic.VMTransferDomesticBank)program.WaitFor<LorvaVel.Corporate.Views.Transfer.TransferDomesticBank.TransferDomesticBank>().BindingContext;
            // The domestic form lists the chosen favourite in FavList; Assert.Single also fails if
            // any other favourite appears there.
            Assert.Equal("Riverside rent", Assert.Single(form.FavList).Name);
        }

        // The template list as the side menu's row opens it (LeftDrawer's PaymentTemplateTapGestureRecognizer_Tapped calls the service), and one of the row menu's entries on the template's row.
        private static LorvaVel.Corporate.Favorites.PaymentTemplate ChooseOnTheTemplatesMenu(RunningProgram program, string entry)
        {
            // Each call fetches the templates again, so the menu can be reopened between the
            // transfer, edit and delete steps of one test.
            program.Do(() => AppUtility.ServiceImpl.RetreivePaymentTemplate());
            var page = program.WaitFor<LorvaVel.Corporate.Favorites.PaymentTemplate>();
            var list = page.FindByName<ListView>("BeneficiaryLst");
            // The row is built from the list's item template, parented to the list and bound to
            // the only template. Assert.Single fails when the bank returns any number of templates
            // other than one.
            var cell = (ViewCell)list.ItemTemplate.CreateContent();
            cell.Parent = list;
            cell.BindingContext = Assert.Single((IEnumerable<PaymentTemplateModel>)list.ItemsSource);
            // The row's single button opens the Menuoption overlay, which the next lines find
            // visible.
            program.Do(() => RunningProgram.Descendants<Button>(cell.View).Single().SendClicked());
            var menu = page.FindByName<OptionMenuBeneficiary>("Menuoption");
            Assert.True(menu.IsVisible);
            // The entry's label is matched by its displayed text, and its parent view is the tap
            // target.
            program.Do(() => RunningProgram.Tap((View)RunningProgram.Descendants<Label>(menu).Single(l => l.Text == entry).Parent));
            return page;
        }

        [Fact]
        public void APaymentTemplateToAnotherBankIsTransferredFromOnTheDomesticTransfer()
        {
            using var program = RunningProgram.LoggedOn();
            Save(new Dictionary<string, string>
            {
                ["1436"] = "Riverside rent", ["1444"] = "PAYMENT", ["1078"] = "001100000101", ["1058"] = "900012345", ["1051"] = "Riverside Properties",
                ["1125"] = "Riverside Properties", ["1126"] = "", ["1991"] = "RENT-2026-07", ["1067"] = "July rent",
            });

            // The bank prepares the domestic transfer; its form opens filled from the template.
            ChooseOnTheTemplatesMenu(program, LorvaVel.Shared.Resources.BankFlexResx.btnTransfer);
            var form = (LorvaVel.Corporate.ViewModel.Transfer.TransferDomestic.VMTransferDomesticBank)program.WaitFor<LorvaVel.Corporate.Views.Transfer.TransferDomesticBank.TransferDomesticBank>().BindingContext;
            // The receiver account, name and note come from the template, which shows that a
            // template to a non-bank account opens the domestic form.
            Assert.Equal(("900012345", "Riverside Properties", "July rent"), (form.ReceiverAccount.Value, form.ReceiverName.Value, form.Notes.Value));
        }

        [Fact]
        public void APaymentTemplateIsTransferredFromEditedAndDeletedWithTheOtp()
        {
            using var program = RunningProgram.LoggedOn();
            // The balances are fetched inside Do before the template is saved; the returned task
            // is discarded.
            program.Do(() => _ = AppUtility.GetAccountBalance());
            var id = Save(new Dictionary<string, string>
            {
                ["1436"] = "Mekong supplies", ["1444"] = "PAYMENT", ["1078"] = "001100000101", ["1058"] = "001200000201", ["1051"] = "Mekong Supplies Co.",
                ["1125"] = "Mekong Supplies Co.", ["1126"] = "", ["1991"] = "PO-2026-07", ["1067"] = "Monthly stock",
            });

            // Transfer: the same-bank transfer opens filled from the template (account, payee, note), and the user pays it.
            ChooseOnTheTemplatesMenu(program, LorvaVel.Shared.Resources.BankFlexResx.btnTransfer);
            var form = program.WaitFor<LorvaVel.Corporate.Views.Transfer.TransferToCABAcc.Payment>();
            var vm = (LorvaVel.Corporate.ViewModel.TransferToCABAcc.TransferToCABAccPaymentViewModel)form.BindingContext;
            Assert.Equal(("001100000101", "001200000201", "Monthly stock"), (vm.TransferFromItemSelected?.AccountNumber, vm.DomesticBeneficiaryItemSelected?.OptionValue, vm.Notes.Value));
            program.Do(() =>
            {
                // Amount and currency are set in one dispatched step. First throws if USD is not
                // among the offered currencies.
                form.FindByName<EntryItemAmount>("txtAmount").InputText = "75";
                form.FindByName<PopupDropDown>("CurrencyPopup").PopupSelectedItem = vm.PaymentCurrencyItemsSource.First(x => x.OptionValue == "USD");
            });
            // Continue is only clicked once the view model enables the button, which needs both
            // values above.
            program.Until(() => vm.IsButtonEnable);
            program.Do(() => RunningProgram.Descendants<Button>(form).First(b => b.Text == "Continue").SendClicked());
            var review = program.WaitFor<LorvaVel.Corporate.Views.Transfer.TransferToCABAcc.Review>();
            program.Do(() => RunningProgram.Descendants<Button>(review).First().SendClicked());
            var methods = review.FindByName<AuthorisationMechanismPopup>("authorisationMechanism");
            program.Until(() => methods.IsVisible);
            // The OTP way is started on the popup itself, then the pad receives the code the bank
            // issued.
            program.Do(() => methods.PerformOTPInvoke("1230"));
            program.EnterOnPad(RunningProgram.Bank.LastIssuedOtp);
            program.WaitFor<BankFlexModalPopup>();
            // Last takes the newest recorded transfer.
            var made = Recorded().Last();
            Assert.Equal(("TRANSFER_TO_SAME_BANK", "001100000101", "001200000201", "75.00"), (made["1444"], made["1078"], made["1058"], made["1036"]));

            // Edit: the beneficiary form opens with the template's payee.
            ChooseOnTheTemplatesMenu(program, LorvaVel.Shared.Resources.BankFlexResx.btnEdit);
            var edit = program.WaitFor<LorvaVel.Corporate.Favorites.NewBeneficiary>();
            var beneficiary = (NewBeneficiaryViewModel)edit.BindingContext;
            // The edit form loads the payee after it opens, so the test waits for the account
            // number before checking the reference.
            program.Until(() => beneficiary.BeneficiaryAccountNumber.Value == "001200000201");
            Assert.Equal("Monthly stock", beneficiary.ForReference.Value);

            // Delete: a wrong OTP is refused and the pad stays; the OTP the bank sent, typed then, deletes the template at the bank.
            ChooseOnTheTemplatesMenu(program, LorvaVel.Shared.Resources.BankFlexResx.btnDelete);
            // The wrong code is picked so it can never equal the issued one: "111111" when the
            // bank issued "000000", otherwise "000000". GetValueOrDefault gives null for rows
            // without "1440", so only the template's own row matches.
            program.EnterOnPad(RunningProgram.Bank.LastIssuedOtp == "000000" ? "111111" : "000000");
            Assert.Contains(RunningProgram.Call(RunningProgram.Bank.NativeMBGetFavoriteListAsync, new Dictionary<string, string> { ["1284"] = "" }), r => r.GetValueOrDefault("1440") == id);
            program.EnterOnPad(RunningProgram.Bank.LastIssuedOtp);
            // Run lets the delete request finish before the bank's list is read again.
            program.Run();
            Assert.DoesNotContain(RunningProgram.Call(RunningProgram.Bank.NativeMBGetFavoriteListAsync, new Dictionary<string, string> { ["1284"] = "" }), r => r.GetValueOrDefault("1440") == id);
        }
    }
}
