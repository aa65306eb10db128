/*
 * Whenever navigation applies query attributes to this form, it records itself as PreviousPage on
 * App.CurrentPage.
 */
using LorvaVel.Corporate;
using LorvaVel.Corporate.ViewModel.FixedDeposit;
using CommunityToolkit.Maui.Core.Extensions;
using System.Text.Json;

namespace LorvaVel.Corporate.Views.FixedDeposit;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class FDNewForm01 : ContentPage, IQueryAttributable
{
    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        // When no current page is set, nothing is recorded.
        if (App.CurrentPage != null)
        {
            App.CurrentPage.PreviousPage = this;
        }
    }
}
