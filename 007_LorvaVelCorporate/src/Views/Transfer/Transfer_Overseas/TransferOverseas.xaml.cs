/*
 * Passes navigation query parameters received by this page on to its bound
 * TransferOverseaViewModel.
 */
using LorvaVel.Corporate.ViewModel;
using LorvaVel.Corporate.ViewModel.Transfer.TransferOversea;
using LorvaVel.Shared.Models;

namespace LorvaVel.Corporate.Views.Transfer.Transfer_Overseas;

public partial class TransferOverseas : ContentPage, IQueryAttributable
{
    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        // With no binding context, or one of another type, the parameters are ignored.
        if (BindingContext is TransferOverseaViewModel viewModel && viewModel is not null)
        {
            viewModel.ApplyQueryAttributes(query);
        }
    }
}
