/*
 * Holds the page's fields: a class-name tag and a typed view of the binding context.
 */
using LorvaVel.Corporate.Resource.Fonts;
using LorvaVel.Corporate.ViewModel.FixedDepositWedding;
using Microsoft.Extensions.Logging;
using System.Buffers.Text;

namespace LorvaVel.Corporate.Views.DepositAccount;

public partial class OpenDeposit : ContentPage, IQueryAttributable
{
    #region "Variables"
    private static readonly string TAG = typeof(OpenDeposit).Name;

    private string[] _plogarr;
    OpenDepositViewModel OpenDepositViewModel
    {
        get
        {
            // Null, not an exception, when BindingContext is unset or another type.
            return this.BindingContext as OpenDepositViewModel;
        }
    }
    #endregion
}
