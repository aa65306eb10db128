/*
 * Fills the loan summary page's labels from navigation query parameters, each read under the name
 * of a LoanSummaryViewModel property.
 */
using LorvaVel.Corporate.ViewModel.Loan;

namespace LorvaVel.Corporate.Loan;

public partial class LoanSummary : ContentPage, IQueryAttributable
{
    public void ApplyQueryAttributes(IDictionary<string,object> query)
    {
        // The keys come from nameof, so renaming a view model property renames its key. The
        // indexer throws if a key is missing, and a non-string value leaves the label null.
        LoanNickname.Text = query[nameof(LoanSummaryViewModel.LoanNickname)] as string;
        AccountNumber.Text = query[nameof(LoanSummaryViewModel.LoanAccountNumber)] as string;
        PrincipalAmount.Text = query[nameof(LoanSummaryViewModel.PrincipaAmount)] as string;
        TotalPaid.Text = query[nameof(LoanSummaryViewModel.TotalPaidAmount)] as string;
        PaidOff.Text = query[nameof(LoanSummaryViewModel.PaidOff)] as string;
        InterestRate.Text = query[nameof(LoanSummaryViewModel.InterestRate)] as string;
        NextPaymentDate.Text = query[nameof(LoanSummaryViewModel.NextPaymentDate)] as string;
        DisburseToAcc.Text = query[nameof(LoanSummaryViewModel.SettlementAccountNumber)] as string;


    }
}
