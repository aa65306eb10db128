/*
 * Passes navigation query parameters received by this page to its BillPaymentViewViewModel, if
 * that is the binding context, through its OnAppearing method.
 */
using System.Collections.Generic;
using Microsoft.Maui.Controls;
using LorvaVel.Corporate.ViewModel.BillPayment;
//using LorvaVel.Corporate.DomesticPayment; // namespace not in this program

namespace LorvaVel.Corporate.BillPayment
{
    public partial class BillPaymentView : ContentPage,IQueryAttributable
    {
        public void ApplyQueryAttributes(IDictionary<string, object> query)
        {
            // When BindingContext is null or of another type, the query is dropped and nothing
            // else happens.
            if (BindingContext is BillPaymentViewViewModel viewModel)
            {
                viewModel.OnAppearing(query);
            }
        }
    }
    
}
