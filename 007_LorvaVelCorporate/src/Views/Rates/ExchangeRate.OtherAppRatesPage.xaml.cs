/*
 * A rates page that creates its own RatesViewModel and, each time navigation passes it a non-empty
 * query, resets its local fetch counter and raises the view model's Count.
 */
using LorvaVel.Corporate.Views.FundsTransfers;
using LorvaVel.Corporate.ViewModel.CreditCard;
using LorvaVel.Corporate.ViewModel.Credit.LoanRequest;
using LorvaVel.Corporate.ViewModel.LoanRequest;
using LorvaVel.Corporate.ViewModel.Login;
using LorvaVel.Corporate.ViewModel.Rates;
using LorvaVel.Corporate.ViewModel.Settings;
using LorvaVel.Corporate.ViewModel.Transactions;
using LorvaVel.Shared.Resources;
using LorvaVel.Corporate.ViewsAD;
using LorvaVel.Corporate.ViewsFP;
using LorvaVel.Corporate.ViewsQZ;
using CommunityToolkit.Maui.Core.Extensions;

namespace LorvaVel.Corporate.Views.Rates;

public partial class ExchangeRate : ContentPage, IQueryAttributable
{
    int fetchCount = 0;
    public ExchangeRate()
	{
		InitializeComponent();
        // ApplyQueryAttributes casts BindingContext back to RatesViewModel, so the context must
        // stay of that type.
        BindingContext = new RatesViewModel();
    }
    public void ApplyQueryAttributes(IDictionary<string, object?> query)
    {
        // An empty query changes nothing, while a query with even one key counts as a new visit.
        if (query.Count > 0)
        {
            fetchCount = 0;
            (BindingContext as RatesViewModel).Count++;
        }
    }
}
