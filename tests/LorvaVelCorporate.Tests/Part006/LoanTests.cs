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
            var request = new ObservableCollection<Dictionary<string, string>> { new() { ["1017"] = "62", ["1031"] = "001700000301" } };
            var rows = AppUtility.WebServiceManager.NativeMBGetLoanPaymentScheduleAsync(request).Result;
            session.Do(() => AppUtility.BankflexUtilityImpl.PushOpenLoanSummary(rows, "Loan"));
            return session.WaitFor<LoanSummary>();
        }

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
            Assert.Equal(24, vm.LoanScheduleList.Count);
            Assert.Equal(5, vm.LoanScheduleList.Count(r => r.Status == "PAID"));
            Assert.Equal("001700000301", vm.AccountNumber);

            var file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "LoanSchedule_001700000301.txt");
            System.IO.File.Delete(file);
            session.Do(() => RunningProgram.Descendants<Button>(page).Single().SendClicked());
            Assert.Contains("repayment schedule of loan 001700000301", System.IO.File.ReadAllText(file));
        }

        [Fact]
        public void TheLoanSummaryShowsTheLoanAndOpensItsTransactions()
        {
            var context = SynchronizationContext.Current;
            var dataHome = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
            try
            {
                using var session = RunningProgram.LoggedOn();
                // As AccountSummary does for a loan account: its schedule, then PushOpenLoanSummary.
                var request = new ObservableCollection<Dictionary<string, string>> { new() { ["1017"] = "62", ["1031"] = "001700000301" } };
                var rows = AppUtility.WebServiceManager.NativeMBGetLoanPaymentScheduleAsync(request).Result;
                AppUtility.BankflexUtilityImpl.PushOpenLoanSummary(rows, "Loan");
                session.Run(2);

                var summary = Assert.IsType<LoanSummary>(session.Shown);
                var vm = (LoanSummaryViewModel)summary.BindingContext;
                Assert.Equal("001700000301", vm.LoanAccountNumber);
                Assert.Equal("001700000301", summary.FindByName<Label>("AccountNumber").Text);
                Assert.EndsWith("% p.a.", vm.InterestRate);

                // The transactions button: the loan's history from the back end, on the transactions page.
                var transactions = ((Layout)summary.FindByName<Label>("AccountNumber").Parent).Children.OfType<Button>().Single(b => b.Text == "Transactions");
                transactions.SendClicked();
                session.Run(2);

                var page = Assert.IsType<LoanTransactions>(session.Shown);
                page.Navigation.PopAsync();
                summary.Navigation.PopAsync();
                session.Run(2);
                var list = ((LoanTransactionsViewModel)page.BindingContext).ListItemCollection;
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
