/*
 * Builds the loan transactions page and binds it to a view model obtained from CreateOrGet.
 */
using LorvaVel.Corporate.ViewModel.Loan;

namespace LorvaVel.Corporate.Loan;

public partial class LoanTransactions : ContentPage, IQueryAttributable
{
    public LoanTransactions()
    {
        InitializeComponent();

        BindingContext = CorporateBaseViewModel.CreateOrGet<LoanTransactionsViewModel>();
    }
}
