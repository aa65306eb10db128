/*
 * Drives the standing-order screens the way a user would, with taps, typed text and PIN entry, and
 * then checks the outcome twice: once in the bank's own records and once in the app's list. Two
 * tests build an order through the form and the review, and read back the single order the bank
 * holds. The third seeds an order directly at the bank, opens it from the list and cancels it
 * through the option menu. All three start from a fresh log-on in the shared start collection, so
 * the bank begins with no standing orders.
 */
using System.Collections.Generic;
using System.Linq;
using LorvaVel.Corporate;
using LorvaVel.Corporate.CustomControl;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.UserControls;
using LorvaVel.Corporate.ViewModel.Transfer.TransferStandingOrder;
using LorvaVel.Corporate.Views.Transfer.TransferStandingOrder;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using LorvaVelCorporate.Tests.Start;
using Microsoft.Maui.Controls;
using Xunit;

namespace LorvaVelCorporate.Tests.Part007
{
    /// <summary>4.11: a standing order created from the side menu's list, and the standing orders listed, one opened and cancelled.</summary>
    [Collection(nameof(StartCollection))]
    public class StandingOrderTests
    {
        /// <summary>
        /// From the side menu's standing orders (none yet), New: the maker names the order, picks the USD account to pay
        /// from and the KHR one to credit, types 150, picks monthly on the 5th from the first day offered, types a note,
        /// continues, confirms with the PIN; the bank books it as a standing order, waiting for the checker, and the
        /// list the pop-up's OK opens shows it.
        /// </summary>
        [Fact]
        public void MakerCreatesAMonthlyStandingOrderFromTheSideMenu()
        {
            using var run = RunningProgram.LoggedOn();
            var drawer = Assert.IsType<LeftDrawer>(run.Window.Page);
            run.Do(() => RunningProgram.Tap(drawer.FindByName<StackLayout>("SLStandingOrder")));
            var list = run.WaitFor<TransferStandingOrder>();
            // The list starts empty, so the single order the bank returns later can only be the
            // one this test makes.
            Assert.Empty(list.FindByName<ListView>("StandingOrderList").ItemsSource.Cast<object>());

            run.Do(() => list.FindByName<Button>("btnNewStandingOrder").SendClicked());
            var form = run.WaitFor<StandingOrder>();
            var vm = (VMStandingOrder)form.BindingContext;
            run.Do(() => form.FindByName<EntryItemText>("txtStandingOrderName").FindByName<CustomEntry>("customText").Text = "Rent");
            Pick(run, form, "ddlTransferFrom", "TransferPopUp", o => o.AccountNumber == "001100000101");
            Pick(run, form, "ddlTransferTo", "TransferToPopUp", o => o.AccountNumber == "001100000102");
            run.TypeAmount(form.FindByName<EntryItemAmount>("txtAmount"), "150");
            // Typing the amount fills the view model's equivalent amount, which shows the amount
            // was priced before the form moves on.
            Assert.False(string.IsNullOrEmpty(vm.EquiAmount));
            Pick(run, form, "ddlFrequency", "FrequencyPopup", o => o.OptionValue == "M");
            Pick(run, form, "ddlRecurringDay", "RecurringPopup", o => o.OptionValue == "5");
            // Only the recurring date is set here; no end date is touched.
            run.Do(() => RunningProgram.Tap(form.FindByName<EntryItemDate>("RecurringDate")));
            run.Do(() => form.FindByName<EntryItemEditor>("txtNote").FindByName<CustomEditor>("customText").Text = "Office rent");
            // Every field is filled by now, and the view model must report Continue as enabled
            // before it is clicked.
            Assert.True(vm.IsButtonEnable);
            run.Do(() => form.FindByName<Button>("btnContinue").SendClicked());

            var review = run.WaitFor<StandingReview>();
            Assert.Equal("Rent", ((VMStandingReview)review.BindingContext).StandingOrderName);
            run.Do(() => review.FindByName<Button>("btnConfirm").SendClicked());
            run.EnterOnPad("135790");
            // The alert pop-up appearing on the review marks the end of the PIN-confirmed booking,
            // so the bank is read only after it shows.
            run.Until(() => RunningProgram.Descendants<DraraRiaAlertPopUp>(review).Any());

            // An empty filter asks the bank for all of the customer's standing orders, and the
            // single one returned is this order.
            var booked = Assert.Single(RunningProgram.Call(RunningProgram.Bank.NativeMBGetTransferStandingOrdersforCustomerAsync, new Dictionary<string, string>()));
            // The picked frequency "M" and day "5" are booked together as "M05". Each other field
            // is checked under the bank's tag for it.
            Assert.Equal(("001100000101", "001100000102", "M05", "Office rent", "Waiting For Checker"), (booked["1078"], booked["1058"], booked["1307"], booked["1067"], booked["1473"]));
            // The amount is parsed with the invariant culture, so "150" or "150.00" both compare
            // equal to 150 on any thread culture.
            Assert.Equal(150m, decimal.Parse(booked["1036"], System.Globalization.CultureInfo.InvariantCulture));

            // The pop-up's first view that carries a gesture recognizer is taken as its OK, and
            // tapping it opens the list again.
            run.Do(() => RunningProgram.Tap(RunningProgram.Descendants<View>(RunningProgram.Descendants<DraraRiaAlertPopUp>(review).Single()).First(v => v.GestureRecognizers.Count > 0)));
            var shown = run.WaitFor<TransferStandingOrder>();
            var order = Assert.Single(shown.FindByName<ListView>("StandingOrderList").ItemsSource.Cast<TransferStandingOrderModel>());
            // The list row keeps only the day part of "M05", which is "05".
            Assert.Equal(("001100000102", "05"), (order.CREDIT_ACCOUNT, order.FREQUENCY_BY_MONTH));
        }

        /// <summary>4.11: an order for which no end date was picked goes to the bank as one with no end (1308 "3").</summary>
        [Fact]
        public void AnOrderWithNoEndDatePickedIsBookedWithNoEnd()
        {
            using var run = RunningProgram.LoggedOn();
            run.Do(() => RunningProgram.Tap(((LeftDrawer)run.Window.Page).FindByName<StackLayout>("SLStandingOrder")));
            run.Do(() => run.WaitFor<TransferStandingOrder>().FindByName<Button>("btnNewStandingOrder").SendClicked());
            var form = run.WaitFor<StandingOrder>();
            run.Do(() => form.FindByName<EntryItemText>("txtStandingOrderName").FindByName<CustomEntry>("customText").Text = "Rent");
            Pick(run, form, "ddlTransferFrom", "TransferPopUp", o => o.AccountNumber == "001100000101");
            Pick(run, form, "ddlTransferTo", "TransferToPopUp", o => o.AccountNumber == "001100000102");
            run.TypeAmount(form.FindByName<EntryItemAmount>("txtAmount"), "150");
            Pick(run, form, "ddlFrequency", "FrequencyPopup", o => o.OptionValue == "M");
            Pick(run, form, "ddlRecurringDay", "RecurringPopup", o => o.OptionValue == "5");
            run.Do(() => RunningProgram.Tap(form.FindByName<EntryItemDate>("RecurringDate")));
            run.Do(() => form.FindByName<EntryItemEditor>("txtNote").FindByName<CustomEditor>("customText").Text = "Office rent");
            // Unlike the first test, this one clicks Continue without checking that the button is
            // enabled.
            run.Do(() => form.FindByName<Button>("btnContinue").SendClicked());
            var review = run.WaitFor<StandingReview>();
            run.Do(() => review.FindByName<Button>("btnConfirm").SendClicked());
            run.EnterOnPad("135790");
            run.Until(() => RunningProgram.Descendants<DraraRiaAlertPopUp>(review).Any());
            Assert.Equal("3", Assert.Single(RunningProgram.Call(RunningProgram.Bank.NativeMBGetTransferStandingOrdersforCustomerAsync, new Dictionary<string, string>()))["1308"]);
        }

        /// <summary>Taps the form's drop-down field, then the option in the pop-up it opens, as a finger would.</summary>
        private static void Pick(RunningProgram run, Page form, string field, string popupName, System.Func<PopupDropDownModel, bool> pick)
        {
            // The drop-down field's tap opens its pop-up synchronously inside run.Do, so the
            // pop-up is checked right away without waiting.
            run.Do(() => RunningProgram.Tap(form.FindByName<View>(field)));
            var popup = form.FindByName<View>(popupName);
            Assert.True(popup.IsVisible, popupName);
            // Each row's item is cast to PopupDropDownModel, so the pop-up's list must hold only
            // that type.
            run.Do(() => RunningProgram.TapRow(popup.FindByName<ListView>("popUpList"), o => pick((PopupDropDownModel)o)));
        }

        /// <summary>
        /// The test seeds a monthly order at the bank, sees it listed, opens its details and
        /// cancels it from the option menu. It then finds no standing order left at the bank.
        /// </summary>
        [Fact]
        public void StandingOrderIsListedOpenedAndCancelled()
        {
            using var run = RunningProgram.LoggedOn();
            // A monthly order (on the 5th) the maker set up earlier, PIN-confirmed at the bank.
            RunningProgram.Call(RunningProgram.Bank.NativeMBPerformInterAccountTransferForCreateAsync, new Dictionary<string, string>
            {
                { "1078", "001100000101" }, { "1058", "001100000102" }, { "1036", "150.00" }, { "1063", "Recurring" }, { "1307", "M05" },
                { "1070", "20270105" }, { "1067", "Rent" }, { "1626", "135790" },
            });

            // Opening the order list through the service fetches the seeded order from the bank.
            run.Do(() => AppUtility.ServiceImpl.CallTransferOrderService());
            var rows = run.WaitFor<TransferStandingOrder>().FindByName<ListView>("StandingOrderList");
            var order = Assert.Single(rows.ItemsSource.Cast<TransferStandingOrderModel>());
            Assert.Equal(("001100000101", "001100000102", "05"), (order.DEBIT_ACCOUNT_NUMBER, order.CREDIT_ACCOUNT, order.FREQUENCY_BY_MONTH));

            // The predicate matches any row, so the first row, which is the only one, is tapped.
            run.Do(() => RunningProgram.TapRow(rows, _ => true));
            var details = run.WaitFor<OrderDetails>();
            // The "Rent" sent under "1067" comes back as the details' note.
            Assert.Equal("Rent", ((VMOrderDetails)details.BindingContext).Note);

            run.Do(() => RunningProgram.Tap(details.FindByName<Image>("option")));
            var menu = details.FindByName<OptionMenu_StandingOrder>("Menuoption");
            Assert.True(menu.IsVisible);
            // The menu's first tappable stack layout is taken as the cancel entry.
            run.Do(() => RunningProgram.Tap(RunningProgram.Descendants<StackLayout>(menu).First(s => s.GestureRecognizers.Count > 0)));
            run.Run(2);

            var left = RunningProgram.Call(RunningProgram.Bank.NativeMBGetTransferStandingOrdersforCustomerAsync, new Dictionary<string, string>());
            // No row tagged "TRANSFER_STANDING_ORDER" under "1017" remains after the cancel.
            Assert.DoesNotContain(left, r => r["1017"] == "TRANSFER_STANDING_ORDER");
        }
    }
}
