/*
 * Drives the running app through the new-favourite page, reached blank from the favourites list,
 * from the payment templates list or from a finished transfer, then fills in the name and type and
 * presses create. Results are checked in two ways: by asking the in-process bank for its favourite
 * list, and by which page or alert the app shows next. One test swaps the web service manager's
 * private service for a recording proxy, so that only the transfer-type request comes back empty
 * while every other call still reaches the same bank. Each test logs on first and pumps the UI
 * loop between steps so bindings and page pushes settle before anything is read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using LorvaVel.Corporate.ViewModel.Favourite;
using LorvaVel.Corporate.Views.Favorites;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared;
using LorvaVel.Shared.Service;
using LorvaVelCorporate.Tests.Shared;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Xunit;

namespace LorvaVelCorporate.Tests.Part006
{
    /// <summary>Job 6.3: a favourite created blank from the favourites list, or saved from a finished transfer.</summary>
    [Collection(nameof(LorvaVelCorporate.Tests.Start.StartCollection))]
    public class NewFavouriteTests
    {
        /// <summary>
        /// Text goes into the inner Entry named customText, the route a user's typing takes, so the
        /// view model's bound name field receives the change and its validity and the create button
        /// follow it.
        /// </summary>
        private static void TypeName(NewFavourite page, string name) =>
            page.FindByName<EntryItemText>("txtFavouriteName").FindByName<Entry>("customText").Text = name;

        /// <summary>
        /// Asks the bank directly for its whole favourite list, with the one request field left
        /// empty, and keeps only rows that carry the "1440" key. Callers wrap this in Assert.Single
        /// or Assert.Empty, so any earlier or extra saved favourite would fail them.
        /// </summary>
        private static List<BFDictionary<string, string>> Templates() =>
            RunningProgram.Call(RunningProgram.Bank.NativeMBGetFavoriteListAsync, new Dictionary<string, string> { ["1284"] = "" })
                .Where(r => r.ContainsKey("1440")).ToList();

        // The header star opens the favourites list; its Transfer tab, then its add button.
        internal static NewFavourite OpenABlankTransferFavourite(RunningProgram program)
        {
            // The beneficiary list is fetched and the loop pumped before the star's handler runs,
            // so that request's work is done before the favourites page opens.
            AppUtility.ServiceImpl.GetBeneficiaryList();
            program.Pump();
            // The header star's tap handler is non-public on the App, so it is found by reflection
            // and invoked on Application.Current with a null sender and empty event args; if
            // GetMethod finds nothing, Invoke throws and every caller of this helper fails.
            program.Do(() => typeof(ValtaVik.Mobile.App).GetMethod("TapGestureRecognizer_Tapped_Favourite", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(Application.Current, new object[] { null, EventArgs.Empty }));
            var list = program.WaitFor<FavoritesList>();
            program.Do(() => list.FindByName<Button>("bttnTransfer").SendClicked());
            program.Do(() => RunningProgram.Tap(list.FindByName<Image>("bttnAddNewFavourite")));
            return program.WaitFor<NewFavourite>();
        }

        // The star on a finished transfer's result (BankFlexModalPopup) hands the transfer to the page.
        private static NewFavourite SaveAFinishedTransfer(RunningProgram program)
        {
            // A plain field map for a 150.00 USD transfer between two accounts; the amount and the
            // type name are also passed separately to PushOpenFavourite, with an empty map first.
            // The saved favourite is later expected to carry this map's first account,
            // 001100000101.
            var transfer = new BFDictionary<string, string> { ["1017"] = "43", ["1078"] = "001100000101", ["1079"] = "001100000102", ["1036"] = "150.00", ["1064"] = "USD" };
            program.Do(() => AppUtility.BankflexUtilityImpl.PushOpenFavourite(new BFDictionary<string, string>(), "150.00", "INTER_ACCOUNT_TRANSFER", transfer));
            return program.WaitFor<NewFavourite>();
        }

        [Fact]
        public void ABlankTransferFavouriteGoesOnToTheTransferScreenInTemplateMode()
        {
            using var program = RunningProgram.LoggedOn();
            var page = OpenABlankTransferFavourite(program);
            var vm = (NewFavouriteViewModel)page.BindingContext;

            // The transfer types the back end offers; the user picks "between your accounts" and names it.
            Assert.Contains(vm.TransferItemsSource, x => x.OptionValue == "INTER_ACCOUNT_TRANSFER");
            TypeName(page, "Payroll float");
            // The type is chosen by setting the pop-up's selected item rather than tapping it; the
            // Pump after it lets the choice reach the view model before the button's IsEnabled is
            // read.
            page.FindByName<PopupDropDown>("TransferTypePopup").PopupSelectedItem = vm.TransferItemsSource.First(x => x.OptionValue == "INTER_ACCOUNT_TRANSFER");
            program.Pump();
            Assert.True(page.FindByName<Button>("bttnCreateFavourites").IsEnabled);
            program.Do(() => page.FindByName<Button>("bttnCreateFavourites").SendClicked());

            // The test ends on this wait: reaching the between-your-accounts transfer page is what
            // it checks.
            program.WaitFor<LorvaVel.Corporate.Views.Transfer.BetweenYourAccount.TransferBetweenYourAccount>();
        }

        [Fact]
        public void NoTransferTypesFromTheBankStillTakeTheLoaderAway()
        {
            using var program = RunningProgram.LoggedOn();
            // The bank answers the transfer types with no rows; every other request goes to it as before.
            var bank = RunningProgram.Bank;
            var (service, recorder) = RecordingProxy.Create<ISoapService>();
            // Calls are routed by method name: only NativeMBGetDetailsForCreateFavoriteAsync gets
            // an empty row list, and every other method is invoked on the same bank object with
            // the arguments it was given.
            recorder.Answer = (method, args) => method.Name == nameof(ISoapService.NativeMBGetDetailsForCreateFavoriteAsync)
                ? Task.FromResult<IList<BFDictionary<string, string>>>(new List<BFDictionary<string, string>>())
                : method.Invoke(bank, args);
            // The proxy goes into the private _dService field after log-on and before the page
            // opens, so log-on talked to the bank directly and the page's transfer-type request
            // goes through the proxy.
            typeof(WebClientProxy).GetField("_dService", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(AppUtility.WebServiceManager, service);
            var page = OpenABlankTransferFavourite(program);

            Assert.Empty(((NewFavouriteViewModel)page.BindingContext).TransferItemsSource);
            // With no rows to show, the loader must still have been dismissed; IsLoading false is
            // that check.
            Assert.False(((Acr.UserDialogs.UserDialogs)Acr.UserDialogs.UserDialogs.Instance).IsLoading);
        }

        [Fact]
        public void ABillFavouriteIsCreatedFromThePaymentTemplatesAddButton()
        {
            using var program = RunningProgram.LoggedOn();
            // The side menu's accounts entry fetches the balances the pay-from list is built from.
            program.Do(() => ((LorvaVel.Corporate.LeftDrawer)program.Window.Page).GetAccountBalance());
            program.Do(() => AppUtility.ServiceImpl.RetreivePaymentTemplate());
            var templates = program.WaitFor<LorvaVel.Corporate.Favorites.PaymentTemplate>();
            program.Do(() => RunningProgram.Tap(templates.FindByName<Image>("bttnAddNewFavourite")));
            var page = program.WaitFor<NewFavourite>();
            var vm = (NewFavouriteViewModel)page.BindingContext;

            // The top-up category needs no template and is not offered.
            Assert.Equal(new[] { "1", "3" }, vm.ServiceItemsSource.Select(x => x.OptionValue));
            TypeName(page, "School fees");
            // The provider list is read only after the category is picked and pumped; Single fails
            // if it lacks "4101" or holds it twice.
            page.FindByName<PopupDropDown>("ServiceTypePopup").PopupSelectedItem = vm.ServiceItemsSource.Single(x => x.OptionValue == "3");
            program.Pump();
            page.FindByName<PopupDropDown>("ServiceProviderPopup").PopupSelectedItem = vm.ServiceProviderItemsSource.Single(x => x.OptionValue == "4101");
            program.Pump();
            // The pay-from account is already 001100000101 without the test picking one, built
            // from the balances fetched through the side menu above.
            Assert.Equal("001100000101", vm.PayFromItemSelected.AccountNumber);
            page.FindByName<EntryItemText>("txtConsumerNumberCard").FindByName<Entry>("customText").Text = "STU-20931";
            program.Pump();
            program.Do(() => page.FindByName<Button>("bttnCreateFavourites").SendClicked());

            var saved = Assert.Single(Templates());
            Assert.Equal(("School fees", "PAYMENT", "4101", "STU-20931", "001100000101"), (saved["1436"], saved["1444"], saved["1126"], saved["1991"], saved["1078"]));
            // The bank's confirmation; its OK goes to the favourites list, which shows the new one.
            var alert = page.GetVisualTreeDescendants().OfType<LorvaVel.Corporate.UserControls.DraraRiaAlertPopUp>().Single();
            // The alert's OK is taken to be its last Frame that carries a tap recognizer.
            program.Do(() => RunningProgram.Tap(alert.GetVisualTreeDescendants().OfType<Frame>().Last(f => f.GestureRecognizers.OfType<TapGestureRecognizer>().Any())));
            var list = program.WaitFor<FavoritesList>();
            // The list must hold exactly one favourite, the one just created.
            Assert.Equal("School fees", Assert.Single(((FavoritesListViewModel)list.BindingContext).FavoriteListDataSource).Name);
        }

        [Fact]
        public void AFinishedTransferIsSavedAsAFavouriteUnderItsName()
        {
            using var program = RunningProgram.LoggedOn();
            var page = SaveAFinishedTransfer(program);

            TypeName(page, "Monthly sweep");
            program.Do(() => page.FindByName<Button>("bttnCreateFavourites").SendClicked());

            // The saved row must hold the typed name, the transfer type given to PushOpenFavourite
            // and the from-account of the transfer map.
            var saved = Assert.Single(Templates());
            Assert.Equal("Monthly sweep", saved["1436"]);
            Assert.Equal("INTER_ACCOUNT_TRANSFER", saved["1444"]);
            Assert.Equal("001100000101", saved["1078"]);
            // The bank's confirmation is shown on the page.
            var alert = page.GetVisualTreeDescendants().OfType<LorvaVel.Corporate.UserControls.DraraRiaAlertPopUp>().Single();
            Assert.True(alert.IsVisible);
        }

        [Fact]
        public void ANamelessOrRepeatedNameSavesNothing()
        {
            using var program = RunningProgram.LoggedOn();
            var page = SaveAFinishedTransfer(program);
            var vm = (NewFavouriteViewModel)page.BindingContext;

            // No name (or one typed and cleared): the create button stays off and nothing goes to the bank.
            TypeName(page, "Monthly sweep");
            // Typing a name and then clearing it checks the cleared state, not only the untouched
            // one.
            TypeName(page, "");
            program.Pump();
            Assert.False(page.FindByName<Button>("bttnCreateFavourites").IsEnabled);
            Assert.True(vm.FavouriteName.IsNotValid);
            Assert.Empty(Templates());

            // A name the company already uses: the bank refuses it and keeps only the first.
            RunningProgram.Call(RunningProgram.Bank.NativeMBCreateFavoriteAsync, new Dictionary<string, string> { ["1436"] = "Monthly sweep", ["1444"] = "INTER_ACCOUNT_TRANSFER", ["1078"] = "001100000101" });
            // The new name differs from the stored "Monthly sweep" only in letter case; the single
            // row left still holding the first spelling shows the comparison ignores case, and the
            // page stays shown after the refusal.
            TypeName(page, "monthly SWEEP");
            program.Do(() => page.FindByName<Button>("bttnCreateFavourites").SendClicked());
            Assert.Equal("Monthly sweep", Assert.Single(Templates())["1436"]);
            Assert.Same(page, program.Shown);
        }
    }
}
