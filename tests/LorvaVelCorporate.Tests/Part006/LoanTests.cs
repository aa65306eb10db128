/*
 * Exercises the loan screens of the logged-on program against the in-process bank. Each test opens
 * a page along the app's own path: the schedule fetched and then PushOpenLoanSummary,
 * PushOpenApplyForLoanView for an authoriser, or NavigateToAsync for the application form. It then
 * works the page's buttons and entries and checks the view model, the page shown and any file
 * written to the temp folder. OpenSummary and Named serve the schedule test. The transactions test
 * opens the summary inline and restores the synchronization context and XDG_DATA_HOME whatever its
 * outcome.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using LorvaVel.Corporate.Loan;
using LorvaVel.Corporate.ViewModel.Loan;
using LorvaVel.Shared;
using LorvaVelCorporate.Tests.Start;
using Microsoft.Maui.Controls;
using Xunit;

namespace LorvaVelCorporate.Tests.Part006
{
    /// <summary>Job 8.1: a loan's summary, opened as the account summary opens it, and its transactions.</summary>
    [Collection(nameof(StartCollection))]
    public class LoanTests
    {
        // As AccountSummary does for a loan account: its schedule, then PushOpenLoanSummary.
        private static LoanSummary OpenSummary(RunningProgram session)
        {
            // The request is one row naming loan account 001700000301 with its 1017 field "62";
            // .Result blocks until the schedule rows arrive, and PushOpenLoanSummary takes them as
            // its data.
            var request = new ObservableCollection<Dictionary<string, string>> { new() { ["1017"] = "62", ["1031"] = "001700000301" } };
            var rows = AppUtility.WebServiceManager.NativeMBGetLoanPaymentScheduleAsync(request).Result;
            // The push runs through session.Do, and WaitFor returns once the summary is the page
            // shown.
            session.Do(() => AppUtility.BankflexUtilityImpl.PushOpenLoanSummary(rows, "Loan"));
            return session.WaitFor<LoanSummary>();
        }

        /// <summary>
        /// The summary's buttons sit in the same layout as the AccountNumber label, so a button is
        /// found by its text among that parent's children; Single fails if the text matches none or
        /// several.
        /// </summary>
        private static Button Named(LoanSummary summary, string text) =>
            ((Layout)summary.FindByName<Label>("AccountNumber").Parent).Children.OfType<Button>().Single(b => b.Text == text);

        /// <summary>Job 8.2: the schedule button lists every instalment (the paid ones marked) and the export saves the bank's file.</summary>
        [Fact]
        public void TheRepaymentScheduleIsListedFromTheSummaryAndExported()
        {
            using var session = RunningProgram.LoggedOn();
            var summary = OpenSummary(session);

            session.Do(() => Named(summary, "Schedule").SendClicked());
            var page = session.WaitFor<LoanSchedule>();
            var vm = (LoanScheduleViewModel)page.BindingContext;
            // The schedule holds 24 instalments, 5 of them with status PAID, all for the account
            // the summary was opened with.
            Assert.Equal(24, vm.LoanScheduleList.Count);
            Assert.Equal(5, vm.LoanScheduleList.Count(r => r.Status == "PAID"));
            Assert.Equal("001700000301", vm.AccountNumber);

            // The export writes under a fixed name in the temp folder; the file is deleted first,
            // so the read below passes only if this click wrote it again.
            var file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "LoanSchedule_001700000301.txt");
            System.IO.File.Delete(file);
            // The schedule page has exactly one button, the export.
            session.Do(() => RunningProgram.Descendants<Button>(page).Single().SendClicked());
            Assert.Contains("repayment schedule of loan 001700000301", System.IO.File.ReadAllText(file));
        }

        /// <summary>Job 9.3 for ApplyForLoanView: the authoriser opens a pending loan application as the approvals list does, and its document.</summary>
        [Fact]
        public void TheAuthoriserSeesAPendingLoanApplicationAndOpensItsDocument()
        {
            // Logs on as the checker user, who acts as the authoriser here.
            using var session = RunningProgram.LoggedOn("checker01", "Checker#2026");
            // The application as the approvals list hands it over, with amount 25000 in USD,
            // duration 24 and status Pending among its fields.
            var application = new Dictionary<string, string>
            {
                ["1444"] = "APPLY_FOR_LOAN", ["1439"] = "I900", ["1440"] = "I900", ["1043"] = "USD", ["1036"] = "25000", ["1290"] = "8.50", ["1636"] = "24",
                ["1589"] = "Working Capital Loan", ["1067"] = "Stock for the dry season", ["1442"] = "13/12/2026 09:30", ["2324"] = "Pending", ["1445"] = "1",
                ["1547"] = "APPLY_FOR_LOAN|±|I900|±|Pending|±|25000.00|±|USD",
            };
            // The one supporting document pairs a file name with the Base64 of the text
            // "quotation", which the tap below must write back out unchanged.
            var document = new BFDictionary<string, string> { ["1407"] = "quotation.txt", ["1432"] = System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes("quotation")) };
            session.Do(() => AppUtility.BankflexUtilityImpl.PushOpenApplyForLoanView(application, "maintain", "APPLY_FOR_LOAN", new List<BFDictionary<string, string>> { document }));

            var page = session.WaitFor<ApplyForLoanView>();
            var vm = (ApplyForLoanViewViewModel)page.BindingContext;
            // The amount is shown with thousands separators and two decimals, followed by the
            // currency, so 25000 and USD give "25,000.00 USD".
            Assert.Equal("25,000.00 USD", vm.Amount);
            Assert.Equal("Working Capital Loan", vm.LoanType);
            Assert.Equal("24", vm.Duration);
            // This is true because one document was passed in with the application.
            Assert.True(vm.IsSupportingDocuemnt);

            var file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "quotation.txt");
            System.IO.File.Delete(file);
            // Tapping the document's name label saves its decoded content to the temp folder under
            // that file name.
            session.Do(() => RunningProgram.Tap(RunningProgram.Descendants<Label>(page).Single(l => l.Text == "quotation.txt")));
            Assert.Equal("quotation", System.IO.File.ReadAllText(file));
        }

        /// <summary>Job 8.3 as far as its code goes: the applicant form offers the bank's titles and countries and refuses empty required fields (its next step, LoanForm02, is absent).</summary>
        [Fact]
        public void TheLoanApplicationFormOffersTheBanksListsAndRefusesEmptyFields()
        {
            using var session = RunningProgram.LoggedOn();
            // The bank's application details are fetched first and passed to the form under the
            // key "2"; the titles and countries checked below come from them.
            var details = RunningProgram.Call(AppUtility.WebServiceManager.NativeMBGetLoanApplicationDetailsAsync, new Dictionary<string, string>());
            session.Do(() => AppUtility.BankflexUtilityImpl.NavigateToAsync("LoanForm01", new Dictionary<string, object> { { "2", details } }));
            var form = session.WaitFor<LorvaVel.Corporate.Views.Loan.LoanForm01>();
            var vm = (LoanForm01ViewModel)form.BindingContext;
            Assert.Equal(new[] { "Mr", "Mrs", "Ms" }, vm.TitleItemsSource.Select(t => t.OptionText.Trim()).ToArray());
            Assert.Contains(vm.CountryItemsSource, c => c.OptionText.Trim() == "Cambodia");

            vm.txtFamilyName.Value = "Sok";
            // The form's only button submits, but with just the family name typed the page must
            // stay shown, and only the empty required fields are flagged.
            session.Do(() => RunningProgram.Descendants<Button>(form).Single().SendClicked());
            Assert.Same(form, session.Shown);
            Assert.False(vm.txtFamilyName.IsNotValid);
            Assert.True(vm.txtGivenName.IsNotValid);
            Assert.True(vm.txtOccupation.IsNotValid);
        }

        /// <summary>Job 8.3: the date of birth picked after every other required field leaves the form complete.</summary>
        [Fact]
        public void TheDateOfBirthPickedLastCompletesTheApplicantForm()
        {
            using var session = RunningProgram.LoggedOn();
            var details = RunningProgram.Call(AppUtility.WebServiceManager.NativeMBGetLoanApplicationDetailsAsync, new Dictionary<string, string>());
            session.Do(() => AppUtility.BankflexUtilityImpl.NavigateToAsync("LoanForm01", new Dictionary<string, object> { { "2", details } }));
            var form = session.WaitFor<LorvaVel.Corporate.Views.Loan.LoanForm01>();
            var vm = (LoanForm01ViewModel)form.BindingContext;
            // These local helpers reach the form's private named controls; Type writes into the
            // customText entry nested in each field control.
            LorvaVel.Corporate.Views.UserControls.PopupDropDown Popup(string name) => RunningProgram.Private<LorvaVel.Corporate.Views.UserControls.PopupDropDown>(form, name);
            void Type(string field, string text) => session.Do(() => RunningProgram.Private<View>(form, field).FindByName<Entry>("customText").Text = text);

            // Every required field except the date of birth is filled, the dropdowns through
            // PopupSelectedItem, so the button must still be off.
            session.Do(() => Popup("TitlePopUp").PopupSelectedItem = vm.TitleItemsSource.First(t => t.OptionText.Trim() == "Mr"));
            Type("FamilyName", "Sok");
            Type("GivenName", "Dara");
            session.Do(() => Popup("NationalityPopUp").PopupSelectedItem = vm.CountryItemsSource.First(c => c.OptionText.Trim() == "Cambodia"));
            Type("occupation", "Trader");
            Assert.False(vm.IsButtonEnable);

            // Setting the nested DatePicker's date fills the last required field, and the button
            // must then turn on, so a date change alone re-runs the completeness check.
            session.Do(() => RunningProgram.Private<View>(form, "DOB").FindByName<DatePicker>("customDate").Date = new DateTime(1985, 3, 7));

            Assert.True(vm.IsButtonEnable);
        }

        [Fact]
        public void TheLoanSummaryShowsTheLoanAndOpensItsTransactions()
        {
            // Both values are saved here and restored in finally, so whatever the session sets for
            // them does not carry into later tests, even when an assert fails.
            var context = SynchronizationContext.Current;
            var dataHome = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
            try
            {
                using var session = RunningProgram.LoggedOn();
                // As AccountSummary does for a loan account: its schedule, then PushOpenLoanSummary.
                var request = new ObservableCollection<Dictionary<string, string>> { new() { ["1017"] = "62", ["1031"] = "001700000301" } };
                var rows = AppUtility.WebServiceManager.NativeMBGetLoanPaymentScheduleAsync(request).Result;
                // Unlike OpenSummary, the push runs outside session.Do, and Run(2) lets the
                // navigation complete before Shown is read.
                AppUtility.BankflexUtilityImpl.PushOpenLoanSummary(rows, "Loan");
                session.Run(2);

                var summary = Assert.IsType<LoanSummary>(session.Shown);
                var vm = (LoanSummaryViewModel)summary.BindingContext;
                Assert.Equal("001700000301", vm.LoanAccountNumber);
                Assert.Equal("001700000301", summary.FindByName<Label>("AccountNumber").Text);
                Assert.EndsWith("% p.a.", vm.InterestRate);

                // The transactions button: the loan's history from the back end, on the transactions page.
                var transactions = ((Layout)summary.FindByName<Label>("AccountNumber").Parent).Children.OfType<Button>().Single(b => b.Text == "Transactions");
                // The transactions button fetches the loan's history and opens the transactions
                // page once the session has run.
                transactions.SendClicked();
                session.Run(2);

                var page = Assert.IsType<LoanTransactions>(session.Shown);
                // Both pages are popped before the list is read, so the transactions view model
                // must keep its grouped items after the page leaves.
                page.Navigation.PopAsync();
                summary.Navigation.PopAsync();
                session.Run(2);
                var list = ((LoanTransactionsViewModel)page.BindingContext).ListItemCollection;
                // At least one transaction across all groups must carry a product name or an
                // amount, showing real rows were loaded.
                Assert.Contains(list.SelectMany(g => g), t => t.ProductName != null || t.AmountToDisplay != null);
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(context);
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", dataHome);
            }
        }
    }
}
