/*
 * Drives the logged-on program through the company's saved payment templates. Each test first
 * creates templates directly at the in-process bank. It then opens the favourites list, the
 * new-favourite page or the payment-template page through the app's own handlers and service
 * methods, works their controls, and checks both the view models and what the bank holds
 * afterwards. SaveElectricityTemplate and TemplatesAtTheBank talk to the bank, and RowOf builds
 * one list row so its option button can be clicked. OpenTheList and EditTheTemplate chain these
 * into the path a user would take. Both assert a single row, so their callers must hold exactly
 * one favourite.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using LorvaVel.Corporate.Favorites;
using LorvaVel.Corporate.ViewModel.Favourite;
using LorvaVel.Corporate.Views.Favorites;
using LorvaVel.Shared;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Internals;
using Xunit;

namespace LorvaVelCorporate.Tests.Part006
{
    /// <summary>Jobs 6.1, 6.2 and 6.4: the company's saved templates, browsed, renamed, deleted, and the corporate payment templates.</summary>
    [Collection(nameof(LorvaVelCorporate.Tests.Start.StartCollection))]
    public class FavouriteTemplateTests
    {
        // A payment template as the new-favourite page saves it (that page is not in this build).
        private static string SaveElectricityTemplate(RunningProgram program)
        {
            // The bank answers with a list of rows, and the row carrying key 1440 gives the
            // template's id; the edit test later compares that id with the saved row's 1440 field.
            var saved = RunningProgram.Call(RunningProgram.Bank.NativeMBCreateFavoriteAsync, new Dictionary<string, string>
            {
                ["1436"] = "Electricity", ["1444"] = "PAYMENT", ["1078"] = "001100000101", ["1036"] = "412.75",
                ["1125"] = "Electricite du Cambodge", ["1126"] = "101", ["1578"] = "1", ["1991"] = "EDC-2026-1101",
            });
            // Single throws unless exactly one reply row has 1440, so a save that returned no id
            // stops the test here rather than on the list.
            return saved.Single(r => r.ContainsKey("1440"))["1440"];
        }

        /// <summary>
        /// Reads the templates straight from the bank, so the tests see what a rename, edit or
        /// delete actually stored; only rows whose 1017 field is "50" are kept, which is why the
        /// delete test expects this to be empty.
        /// </summary>
        private static IList<BFDictionary<string, string>> TemplatesAtTheBank(RunningProgram program) =>
            RunningProgram.Call(RunningProgram.Bank.NativeMBGetFavoriteListAsync, new Dictionary<string, string> { ["1284"] = "PAYMENT" })
                .Where(r => r["1017"] == "50").ToList();

        // The option button of the list's one row, as the list draws it, and the menu it opens.
        private static (Button Option, LorvaVel.Corporate.Views.UserControls.OptionMenuTemplate Menu) RowOf(FavoritesList list)
        {
            // A fresh cell is created from the list's item template and bound to the list's one
            // data item, giving the option button the list would draw for that row.
            var cell = (ViewCell)list.FindByName<ListView>("FavoriteList").ItemTemplate.CreateContent();
            // Assert.Single fails if the favourites list holds no item or several, so callers must
            // have saved exactly one template.
            cell.BindingContext = Assert.Single(((FavoritesListViewModel)list.BindingContext).FavoriteListDataSource);
            // Names inside a data template belong to the cell's own name scope, so the option
            // button is looked up there, while the menu is a named element of the list page
            // itself.
            var option = (Button)((INameScope)NameScope.GetNameScope(cell)).FindByName("option");
            return (option, list.FindByName<LorvaVel.Corporate.Views.UserControls.OptionMenuTemplate>("Menuoption"));
        }

        // The one template opened for editing from its row's menu on the favourites list, after the balances the
        // pay-from list is built from (the side menu's accounts entry).
        private static (NewFavourite Page, NewFavouriteViewModel Vm) EditTheTemplate(RunningProgram program)
        {
            // The account balances are loaded first because the pay-from list of the edit page is
            // built from them.
            program.Do(() => ((LorvaVel.Corporate.LeftDrawer)program.Window.Page).GetAccountBalance());
            // Opens the beneficiary page so that the star handler below finds a page on top of the
            // stack; Pump lets that navigation finish.
            AppUtility.ServiceImpl.GetBeneficiaryList();
            program.Pump();
            // The star's tap handler is a private instance method of App, so it is invoked by
            // reflection on the running application with a null sender.
            program.Do(() => typeof(ValtaVik.Mobile.App).GetMethod("TapGestureRecognizer_Tapped_Favourite", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(Application.Current, new object[] { null, EventArgs.Empty }));
            var (option, menu) = RowOf(program.WaitFor<FavoritesList>());
            // The option button opens the row's menu; its entry labelled UnmuteNotification is the
            // one that opens the template for editing, and the tap targets the label's parent
            // view.
            program.Do(() => option.SendClicked());
            program.Do(() => RunningProgram.Tap((View)menu.FindByName<Label>("UnmuteNotification").Parent));
            var page = program.WaitFor<NewFavourite>();
            return (page, (NewFavouriteViewModel)page.BindingContext);
        }

        // The favourites list as the header star opens it, and the option button of its one row.
        private static (FavoritesList List, Button Option, LorvaVel.Corporate.Views.UserControls.OptionMenuTemplate Menu) OpenTheList(RunningProgram program, string id)
        {
            // The header star (App) reads the page on top of the stack: open a page first.
            AppUtility.ServiceImpl.GetBeneficiaryList();
            program.Pump();
            typeof(ValtaVik.Mobile.App).GetMethod("TapGestureRecognizer_Tapped_Favourite", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(Application.Current, new object[] { null, EventArgs.Empty });
            // Pump returns the page then on top, which must be the favourites list.
            var list = Assert.IsType<FavoritesList>(program.Pump());

            var vm = (FavoritesListViewModel)list.BindingContext;
            // Exactly one row is expected, and the id check below shows it is the template the
            // bank returned on save.
            var item = Assert.Single(vm.FavoriteListDataSource);
            Assert.Equal("Electricity", item.Name);
            Assert.Equal(id, item.ToTransferType);

            var (option, menu) = RowOf(list);
            return (list, option, menu);
        }

        [Fact]
        public void AFavouriteIsListedFromTheHeaderStarThenRenamedAndDeleted()
        {
            using var program = RunningProgram.LoggedOn();
            var id = SaveElectricityTemplate(program);
            var (list, option, menu) = OpenTheList(program, id);

            // The menu shows only after the click has been pumped through.
            option.SendClicked();
            program.Pump();
            Assert.True(menu.IsVisible);

            RunningProgram.Tap((View)menu.FindByName<Label>("renameTemplate").Parent);
            var rename = Assert.IsType<RenameTemplate>(program.Pump());
            // The rename page's text box is the customText entry nested inside its EntryItemText
            // control.
            var nameEntry = rename.FindByName<LorvaVel.Corporate.Views.UserControls.EntryItemText>("txtTemplateName").FindByName<Entry>("customText");
            nameEntry.Text = "Power bill";
            rename.FindByName<Button>("bttnRenameFavourites").SendClicked();
            program.Pump();
            // The bank itself is checked, not the view model, so the new name must really have
            // been sent.
            Assert.Equal("Power bill", Assert.Single(TemplatesAtTheBank(program))["1436"]);

            // The bank's confirmation; its OK goes back to the list, whose menu then deletes it.
            program.Until(() => program.Shown.GetVisualTreeDescendants().OfType<LorvaVel.Corporate.UserControls.DraraRiaAlertPopUp>().Any(a => a.IsVisible));
            // The first visible alert is the bank's confirmation; its OK is taken as the last
            // frame inside it that has a tap gesture.
            var alert = program.Shown.GetVisualTreeDescendants().OfType<LorvaVel.Corporate.UserControls.DraraRiaAlertPopUp>().First(a => a.IsVisible);
            program.Do(() => RunningProgram.Tap(alert.GetVisualTreeDescendants().OfType<Frame>().Last(f => f.GestureRecognizers.OfType<TapGestureRecognizer>().Any())));
            (option, menu) = RowOf(program.WaitFor<FavoritesList>());
            program.Do(() => option.SendClicked());
            // The menu entry named AcctStatement is the delete action; afterwards the bank keeps
            // no matching template row.
            program.Do(() => RunningProgram.Tap((View)menu.FindByName<Label>("AcctStatement").Parent));
            Assert.Empty(TemplatesAtTheBank(program));
        }

        [Fact]
        public void AFavouriteIsEditedOnTheNewFavouritePage()
        {
            using var program = RunningProgram.LoggedOn();
            // Saved straight at the bank with biller option 4101 and reference STU-20931, which
            // the edit page must load back.
            var id = RunningProgram.Call(RunningProgram.Bank.NativeMBCreateFavoriteAsync, new Dictionary<string, string>
            {
                ["1436"] = "School fees", ["1444"] = "PAYMENT", ["1078"] = "001100000101", ["1036"] = "950.00", ["1125"] = "Northbridge International School",
                ["1126"] = "4101", ["1578"] = "3", ["1991"] = "STU-20931",
            }).Single(r => r.ContainsKey("1440"))["1440"];
            var (page, vm) = EditTheTemplate(program);

            // The template fills the page; the user changes the student number and updates it.
            Assert.True(program.RunUntil(() => vm.ConsumerNumber.Value == "STU-20931"));
            Assert.Equal(("School fees", "4101"), (vm.FavouriteName.Value, vm.ServiceProviderItemSelected.OptionValue));
            var update = page.FindByName<Button>("bttnCreateFavourites");
            // For an existing template the create button carries the update label, so clicking it
            // updates rather than creates.
            Assert.Equal(LorvaVel.Shared.Resources.BankFlexResx.label_update, update.Text);
            page.FindByName<LorvaVel.Corporate.Views.UserControls.EntryItemText>("txtConsumerNumberCard").FindByName<Entry>("customText").Text = "STU-20932";
            program.Do(() => update.SendClicked());

            var saved = Assert.Single(TemplatesAtTheBank(program));
            // The same id and a single row show that the bank updated the template in place
            // instead of adding a second one.
            Assert.Equal((id, "School fees", "STU-20932"), (saved["1440"], saved["1436"], saved["1991"]));
        }

        [Fact]
        public void ATemplateWhoseAccountIsGoneTakesAnotherBillerWithNoMainAccount()
        {
            using var program = RunningProgram.LoggedOn();
            // The company has no main account, and the template pays from an account it no longer holds.
            RunningProgram.Call(RunningProgram.Bank.NativeMBSetAccountAsMainAsync, new Dictionary<string, string> { ["1031"] = "001100000101", ["1750"] = "N" });
            RunningProgram.Call(RunningProgram.Bank.NativeMBCreateFavoriteAsync, new Dictionary<string, string>
            {
                ["1436"] = "Electricity", ["1444"] = "PAYMENT", ["1078"] = "001100000199", ["1036"] = "412.75",
                ["1125"] = "Electricite du Cambodge", ["1126"] = "101", ["1578"] = "1", ["1991"] = "EDC-2026-1101",
            });
            var (page, vm) = EditTheTemplate(program);

            // The template fills the page; the user picks the water biller instead.
            Assert.True(program.RunUntil(() => vm.ConsumerNumber.Value == "EDC-2026-1101"));
            // The water biller is picked through the page's own dropdown control, so the view
            // model's selection handling runs.
            program.Do(() => page.FindByName<LorvaVel.Corporate.Views.UserControls.PopupDropDown>("ServiceProviderPopup").PopupSelectedItem = vm.ServiceProviderItemsSource.Single(x => x.OptionValue == "102"));

            // The page must still be shown with the provider section on and the new biller
            // selected, despite the missing account and main account.
            Assert.Same(page, program.Shown);
            Assert.True(vm.IsProvider);
            Assert.Equal("102", vm.ServiceProviderItemSelected.OptionValue);
        }

        [Fact]
        public void AnEmptyNameCannotBeSentAsTheNewName()
        {
            using var program = RunningProgram.LoggedOn();
            var id = SaveElectricityTemplate(program);
            var (list, option, menu) = OpenTheList(program, id);

            option.SendClicked();
            RunningProgram.Tap((View)menu.FindByName<Label>("renameTemplate").Parent);
            var rename = Assert.IsType<RenameTemplate>(program.Pump());
            var nameEntry = rename.FindByName<LorvaVel.Corporate.Views.UserControls.EntryItemText>("txtTemplateName").FindByName<Entry>("customText");
            // Typing a name and then clearing it produces a change to empty text, the case the
            // rename button must refuse.
            nameEntry.Text = "Power bill";
            nameEntry.Text = string.Empty;
            program.Pump();

            // The button stays disabled, and the bank still holds the original name, so nothing
            // was sent.
            Assert.False(rename.FindByName<Button>("bttnRenameFavourites").IsEnabled);
            Assert.Equal("Electricity", Assert.Single(TemplatesAtTheBank(program))["1436"]);
        }

        [Fact]
        public void TheCorporatePaymentTemplatesAreListedFromTheSideMenu()
        {
            using var program = RunningProgram.LoggedOn();
            SaveElectricityTemplate(program);

            // RetreivePaymentTemplate loads the templates and opens the PaymentTemplate page,
            // which Pump returns as the page on top.
            AppUtility.ServiceImpl.RetreivePaymentTemplate();
            var page = Assert.IsType<PaymentTemplate>(program.Pump());

            var vm = (PaymentTemplateViewModel)page.BindingContext;
            var row = Assert.Single(vm.TemplateListDataSource);
            // Each field of the row comes from the saved template: the merchant from the biller
            // name, the invoice from the reference, and the source account from the pay-from
            // account.
            Assert.Equal("Electricite du Cambodge", row.MerchantName);
            Assert.Equal("EDC-2026-1101", row.InvoiceNumber);
            Assert.Equal("001100000101", row.SourceAccountNumber);
        }

        [Fact]
        public void ClearingTheSearchShowsAllThePaymentTemplatesAgain()
        {
            using var program = RunningProgram.LoggedOn();
            SaveElectricityTemplate(program);
            RunningProgram.Call(RunningProgram.Bank.NativeMBCreateFavoriteAsync, new Dictionary<string, string>
            {
                ["1436"] = "Water", ["1444"] = "PAYMENT", ["1078"] = "001100000101", ["1036"] = "38.20",
                ["1125"] = "Phnom Penh Water Supply", ["1126"] = "102", ["1578"] = "1", ["1991"] = "PPWS-2026-0442",
            });

            // Two templates are saved first, so the page starts with both rows before the search
            // narrows them.
            program.Do(() => AppUtility.ServiceImpl.RetreivePaymentTemplate());
            var page = program.WaitFor<PaymentTemplate>();
            var list = page.FindByName<ListView>("BeneficiaryLst");
            var search = page.FindByName<LorvaVel.Corporate.UserControls.EntryItemSearch>("searchBar").FindByName<SearchBar>("searchBar");
            // The rows the list shows (its cells), not its source read again.
            var rows = () => ((ITemplatedItemsView<Cell>)list).TemplatedItems.Select(c => ((PaymentTemplateModel)c.BindingContext).MerchantName).ToList();
            program.Do(() => search.Text = "water");
            Assert.Equal("Phnom Penh Water Supply", Assert.Single(rows()));

            // Clearing the text must bring both rows back, not leave the filtered one in place.
            program.Do(() => search.Text = string.Empty);
            Assert.Equal(2, rows().Count);
        }
    }
}
