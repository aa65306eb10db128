/*
 * Exercises the loan application form through two helpers: one picks drop-down values through the
 * form's pop-ups, and one types into entries with focus set before and cleared after. One test
 * fills the form within limits, checks the repayment schedule, confirms with the PIN and has the
 * checker open the stored application. Another shows that an out-of-limit amount keeps the form on
 * screen. A third checks the loan summary's formatted amounts.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using LorvaVel.Corporate;
using LorvaVel.Corporate.Loan;
using LorvaVel.Corporate.ViewModel.Loan;
using LorvaVel.Corporate.Views.Loan;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared;
using LorvaVelCorporate.Tests.Start;
using Microsoft.Maui.Controls;
using Xunit;
using static LorvaVelCorporate.Tests.Part007.OwnAccountTransferJourneyTests;

namespace LorvaVelCorporate.Tests.Part006
{
    /// <summary>Job 8.3 to its end (a loan applied for and seen by the authoriser) and 8.1's summary amounts.</summary>
    [Collection(nameof(StartCollection))]
    public class LoanApplicationTests
    {
        // Taps the drop-down field (its pop-up opens) and picks the item as the pop-up's own selection does.
        private static void Pick(RunningProgram program, LoanForm02 form, string field, string popup, string value)
        {
            program.Do(() => RunningProgram.Tap(form.FindByName<View>(field)));
            var list = form.FindByName<PopupDropDown>(popup);
            // The selection is set only after the pop-up shows; First throws if no item has the
            // given OptionValue.
            program.Until(() => list.IsVisible);
            program.Do(() => list.PopupSelectedItem = list.PopupItemsSource.Cast<LorvaVel.Shared.Models.PopupDropDownModel>().First(x => x.OptionValue == value));
        }

        /// <summary>
        /// Focus is set before the text and cleared after it inside one Do call, so the entry sees
        /// a focus-in, a text change and a focus-out in that order.
        /// </summary>
        private static void Type(RunningProgram program, Entry entry, string text) =>
            program.Do(() => { ((Microsoft.Maui.IView)entry).IsFocused = true; entry.Text = text; ((Microsoft.Maui.IView)entry).IsFocused = false; });

        [Fact]
        public void TheMakerAppliesForALoanWithThePinAndTheCheckerSeesTheApplication()
        {
            using var program = RunningProgram.LoggedOn();
            // The side menu's loan row fetches the bank's loan products and opens the form.
            var drawer = Assert.IsType<LeftDrawer>(program.Window.Page);
            // Single fails unless exactly one drawer row carries this ClassId.
            program.Do(() => RunningProgram.Tap(((Layout)drawer.FlyoutContent).Children.OfType<StackLayout>().Single(r => r.ClassId == "1958")));
            var form = program.WaitFor<LoanForm02>();

            Pick(program, form, "ddlLoanType", "LoanPopup", "WCL");
            Pick(program, form, "Currency", "CurrencyPopup", "USD");
            // Typed and left, the amount is checked against the product's 5,000-500,000 USD (the amount renderer calls AmountUnfocused too).
            Type(program, form.FindByName<EntryItemAmount>("AmountEntry").FindByName<Entry>("customAmount"), "25000");
            Type(program, form.FindByName<EntryItemAmount>("txtLoanRate").FindByName<Entry>("customAmount"), "8.5");
            Type(program, form.FindByName<EntryItemText>("txtDuration").FindByName<Entry>("customText"), "24");
            Pick(program, form, "ddlDurationType", "PopUpDurationType", "MONTH");
            Pick(program, form, "ddlLabelRepayment", "PopUpRepayment", "MONTHLY");
            program.Do(() => form.FindByName<EntryItemEditor>("txtComment").InputText = "Stock for the dry season");
            program.Do(() => form.FindByName<Button>("bttnNext").SendClicked());

            var review = program.WaitFor<ReviewLoan>();
            var summary = (ReviewLoanViewModel)review.BindingContext;
            // A duration of 24 with MONTH gives one schedule row per month.
            Assert.Equal(24, summary.emiList.Count);
            // 1,136.39 matches the standard annuity payment on 25,000 at 8.5/12 percent a month
            // over 24 months, and the last row's zero balance shows the loan fully repaid.
            Assert.Equal("1,136.39 USD", summary.txtMonthlyEMI);
            Assert.Equal("0.00 USD", summary.emiList.Last().Balance);

            // Confirm: the approval methods, the PIN tile, the PIN on the pad.
            program.Do(() => RunningProgram.Descendants<Button>(review).Single(b => b.Text == LorvaVel.Shared.Resources.DraraRiaResx.label_confirm).SendClicked());
            // Single fails unless exactly one authorisation pop-up is in the review's tree, and
            // the test waits for it to show before tapping.
            var methods = RunningProgram.Descendants<AuthorisationMechanismPopup>(review).Single();
            program.Until(() => methods.IsVisible);
            // GetVisualTreeDescendants walks the pop-up's visual tree, and First takes the first
            // Border with this ClassId.
            program.Do(() => RunningProgram.Tap(Microsoft.Maui.VisualTreeElementExtensions.GetVisualTreeDescendants(methods).OfType<Border>().First(b => b.ClassId == "1827")));
            program.EnterOnPad("135790");
            program.WaitFor<ReviewLoan>();
            // After the PIN, the test waits for the review page and its view model's IsPopUp flag
            // before querying the bank.
            program.Until(() => summary.IsPopUp);

            // Single requires exactly one APPLY_FOR_LOAN row. The bank stores the amount as
            // 25000.00, while the checker's view below shows it as 25,000.00 USD.
            var application = RunningProgram.Call(RunningProgram.Bank.NativeMBRetrieveListForMaintainFundsTransferAsync, new Dictionary<string, string>())
                .Single(r => r.GetValueOrDefault("1444") == "APPLY_FOR_LOAN");
            Assert.Equal(("25000.00", "Waiting For Checker", "24", "MONTH"), (application["1036"], application["1473"], application["1636"], application["2352"]));

            // The authoriser opens it from the approvals list.
            var (_, approvals, waiting) = CheckerOpens(program, application["1439"]);
            program.Do(() => approvals.SingleTapCommand.Execute(waiting));
            var view = (ApplyForLoanViewViewModel)program.WaitFor<ApplyForLoanView>().BindingContext;
            // The picked WCL product comes back as its full name, and the rate and duration come
            // back as typed.
            Assert.Equal(("25,000.00 USD", "Working Capital Loan", "8.5", "24", "Stock for the dry season"), (view.Amount, view.LoanType, view.Rate, view.Duration, view.Comment));
        }

        [Fact]
        public void AnAmountOutsideTheProductsLimitsGoesNoFurtherThanTheForm()
        {
            using var program = RunningProgram.LoggedOn();
            // Unlike the first test, the form is pushed directly with details from the web service
            // manager, skipping the side menu.
            var details = RunningProgram.Call(AppUtility.WebServiceManager.NativeMBGetLoanApplicationDetailsAsync, new Dictionary<string, string>());
            program.Do(() => AppUtility.BankflexUtilityImpl.PushOpenLoanForm02(false, details));
            var form = program.WaitFor<LoanForm02>();
            var vm = (LoanForm02ViewModel)form.BindingContext;
            Pick(program, form, "ddlLoanType", "LoanPopup", "WCL");
            Pick(program, form, "Currency", "CurrencyPopup", "USD");
            Type(program, form.FindByName<EntryItemAmount>("AmountEntry").FindByName<Entry>("customAmount"), "900000");
            // 900000 is above the 500,000 USD upper limit in the first test's comment, so the
            // amount is flagged once the entry loses focus.
            Assert.True(vm.Amount.IsNotValid);

            Type(program, form.FindByName<EntryItemAmount>("txtLoanRate").FindByName<Entry>("customAmount"), "20");
            Type(program, form.FindByName<EntryItemText>("txtDuration").FindByName<Entry>("customText"), "24");
            Pick(program, form, "ddlDurationType", "PopUpDurationType", "YEAR");
            Pick(program, form, "ddlLabelRepayment", "PopUpRepayment", "MONTHLY");
            program.Do(() => form.FindByName<Button>("bttnNext").SendClicked());
            // Next leaves the form shown while the rate and duration checks both pass, so the
            // amount alone holds the form back.
            Assert.Same(form, program.Shown);
            Assert.True(vm.IsRateValid);
            Assert.True(vm.IsDurationValid);
        }

        [Fact]
        public void TheLoanSummaryShowsItsAmountsWithTheCurrencyOnceAndTheShareRepaid()
        {
            using var program = RunningProgram.LoggedOn();
            // The schedule is fetched by calling the web service directly and blocking on Result,
            // outside program.Do, before any page exists.
            var rows = AppUtility.WebServiceManager.NativeMBGetLoanPaymentScheduleAsync(new ObservableCollection<Dictionary<string, string>> { new() { ["1017"] = "62", ["1031"] = "001700000301" } }).Result;
            program.Do(() => AppUtility.BankflexUtilityImpl.PushOpenLoanSummary(rows, "Loan"));
            var vm = (LoanSummaryViewModel)program.WaitFor<LoanSummary>().BindingContext;
            Assert.Equal("60,000.00 USD", vm.PrincipaAmount);
            Assert.EndsWith(" USD", vm.TotalPaidAmount);
            Assert.DoesNotContain("USD USD", vm.TotalPaidAmount);
            // The total paid must end in a single USD suffix. The paid-off share has its spaces
            // and percent sign trimmed, so "12.5 %" parses as 12.5, which must lie from 1 to 100.
            Assert.InRange(decimal.Parse(vm.PaidOff.TrimEnd(' ', '%'), System.Globalization.CultureInfo.InvariantCulture), 1m, 100m);
        }
    }
}
