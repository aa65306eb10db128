/*
 * Runs fixed-deposit journeys that start from the More page and from the deposit form, checking
 * dates, operations and the confirmation popup. OpenMore saves personalisation settings with the
 * bank before logging on again, so the More page built after that log-on carries the requested
 * tiles. TapTile then builds one tile from the services collection's template and taps it. The
 * second test reuses the form helpers from DepositTests. Both tests check the page against records
 * fetched from the bank after the action.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using LorvaVel.Corporate.ViewModel.FixedDeposit;
using LorvaVel.Corporate.Views;
using LorvaVel.Corporate.Views.FixedDeposit;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared;
using LorvaVel.Corporate.Models;
using LorvaVelCorporate.Tests.Start;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Xunit;

namespace LorvaVelCorporate.Tests.Part006
{
    /// <summary>Jobs 7.1-7.5 to their end: the deposits reached from the More page, their dates and operations, a deposit opened and its confirmation.</summary>
    [Collection(nameof(StartCollection))]
    public class DepositGoalTests
    {
        // The user's More menu holds the fixed-deposit tile (as the personalisation page saves it); the next log-on brings it.
        internal static More OpenMore(RunningProgram program, string tiles, string user, string secret)
        {
            // Saved before LogOnOrFail because the tiles come with the next log-on. The tiles
            // string goes under 1971 in a row whose 1017 is 62.
            RunningProgram.Bank.NativeMBSavePersonalizationSettingsAsync(new ObservableCollection<Dictionary<string, string>> { new() { ["1017"] = "62", ["1971"] = tiles } }).Wait();
            program.LogOnOrFail(user, secret);
            // Navigates by the route name More, passing the program's current
            // AccountBalanceResponseList under key 2.
            program.Do(() => AppUtility.BankflexUtilityImpl.NavigateToAsync("More", new Dictionary<string, object> { ["2"] = AppUtility.AccountBalanceResponseList }));
            return program.WaitFor<More>();
        }

        // A service tile as the More page's collection makes it (from its template), tapped.
        internal static void TapTile(RunningProgram program, More page, string id)
        {
            // Last() takes the final CollectionView in the page's visual tree as the services
            // collection. Another CollectionView placed after it would change which one is used.
            var services = page.Content.GetVisualTreeDescendants().OfType<CollectionView>().Last();
            var tile = (View)services.ItemTemplate.CreateContent();
            // Single requires exactly one BoxImageModel with the given FrameID; none or duplicates
            // throw.
            tile.BindingContext = ((System.Collections.IEnumerable)services.ItemsSource).Cast<BoxImageModel>().Single(t => t.FrameID == id);
            program.Do(() => RunningProgram.Tap(tile));
        }

        [Fact]
        public void TheDepositsTileListsTheDepositsWithTheirDatesAndARunningOnesOperations()
        {
            using var program = RunningProgram.LoggedOn("checker01", "Checker#2026");
            // A deposit opened as FDNewForm01 opens it (the checker's own instruction is processed at once).
            RunningProgram.Call(RunningProgram.Bank.NativeMBCreateFixedDepositAccountAsync, new Dictionary<string, string>
            {
                ["1253"] = "OPEN_FIXED_DEPOSIT", ["1078"] = "001100000101", ["1043"] = "USD", ["1036"] = "2000", ["1569"] = "6", ["1626"] = "246800",
            });
            // The program is already logged on, and OpenMore logs on again after saving the
            // FIXED_DEPOSIT tile. 1955 is the FrameID of the tile tapped.
            TapTile(program, OpenMore(program, "FIXED_DEPOSIT", "checker01", "Checker#2026"), "1955");

            var page = program.WaitFor<FixedDeposit>();
            var list = page.FindByName<CollectionView>("sfixedlist");
            program.Until(() => list.ItemsSource != null);
            // ItemsSource holds ProductList groups, and SelectMany flattens them into deposit
            // rows.
            var rows = ((IEnumerable<ProductList>)list.ItemsSource).SelectMany(g => g).ToList();
            var matured = rows.Single(d => d.accountNumber == "001800000401");
            // Dates are expected relative to today, 14 months and 2 months back, in MMM dd,yyyy
            // format with no space after the comma.
            Assert.Equal(System.DateTime.Today.AddMonths(-14).ToString("MMM dd,yyyy"), matured.openDate);
            Assert.Equal(System.DateTime.Today.AddMonths(-2).ToString("MMM dd,yyyy"), matured.MatureDate);

            // Single assumes exactly one deposit that has not matured: the one opened above.
            var running = rows.Single(d => !d.Matured);
            program.Do(() => list.SelectedItem = running);
            var details = program.WaitFor<FDOnGoing>();
            // The maturity date is six months from today, matching the 6 sent under 1569 when the
            // deposit was opened.
            Assert.Equal(System.DateTime.Today.AddMonths(6).ToString("MMM dd,yyyy"), ((FDOnGoingViewModel)details.BindingContext).MatureDate);
            program.Do(() => RunningProgram.Descendants<Button>(details).Single().SendClicked());
            var operations = program.WaitFor<FixedDepositOperations>();
            // The running deposit has exactly one posting, and its amount shows the 2000 opened,
            // with grouping and two decimals.
            var posting = Assert.Single(((FixedDepositOperationsViewModel)operations.BindingContext).ListItemCollection.SelectMany(g => g));
            Assert.Equal("2,000.00 USD", posting.TAmount);
        }

        [Fact]
        public void AFixedDepositsConfirmationLooksUpTheNewDepositAccount()
        {
            using var program = RunningProgram.LoggedOn("checker01", "Checker#2026");
            var (form, vm) = DepositTests.OpenTheForm(program);
            DepositTests.Fill(program, form, vm, "12", "3000");
            program.Do(() => RunningProgram.Descendants<Button>(form).Single(b => b.Text == "Continue").SendClicked());
            var popup = form.FindByName<AuthorisationMechanismPopup>("authorisationMechanism");
            program.Until(() => popup.IsVisible);
            // Tapping the Border whose ClassId is 1827 picks the authorisation choice that leads
            // to the PIN pad.
            program.Do(() => RunningProgram.Tap(Microsoft.Maui.VisualTreeElementExtensions.GetVisualTreeDescendants(popup).OfType<Border>().First(b => b.ClassId == "1827")));
            program.EnterOnPad("246800");

            var confirmation = program.WaitFor<DepositedPopup>();
            // The newest bank record with 1017 equal to 109 is taken as the deposit just opened.
            // Its 1031 value must match the popup's result.
            var deposit = RunningProgram.Call(RunningProgram.Bank.NativeMBRetrieveDepositDetailsAsync, new Dictionary<string, string>()).Last(r => r["1017"] == "109")["1031"];
            Assert.Equal(deposit, ((LorvaVel.Corporate.ViewModel.BankFlexModalPopup.DepositPopUpViewModel)confirmation.BindingContext).result["1031"]);
            // The card shows what the form handed it: the new account, the amount, the term and the maturity date.
            var shown = global::Start.PagePrinter.Texts(confirmation).ToList();
            // EndsWith allows a caption in front of the account number on the same text.
            Assert.Contains(shown, t => t.EndsWith(deposit));
            Assert.Contains(shown, t => t.Contains("3,000.00"));
            // The term of 12 passed to Fill shows as "12 months terms".
            Assert.Contains("12 months terms", shown);
            Assert.Contains(vm.MatureDate.Value, shown);
            // The popup has the new account's transactions (its opening credit) for its details.
            program.Until(() => RunningProgram.Private<IList<BFDictionary<string, string>>>(confirmation, "transBundle") != null);
        }
    }
}
