/*
 * Builds the payment page, binds it to a view model obtained from CommonService, and lets callers
 * reload that view model's currency data.
 */
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.ViewModel.TransferToCABAcc;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace LorvaVel.Corporate.Views.Transfer.TransferToCABAcc;


[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class Payment : ContentPage, IQueryAttributable
{
    /// <summary>
    /// Set once in the constructor; the page's bindings and RefreshDropDowns use this same
    /// instance.
    /// </summary>
    private TransferToCABAccPaymentViewModel transfersCABAccountViewModel;

    public Payment()
    {
        // The XAML elements are created here, before BindingContext is assigned, so their bindings
        // resolve against the view model.
        InitializeComponent();

        transfersCABAccountViewModel = CommonService.GetInstance<TransferToCABAccPaymentViewModel>();
        BindingContext = transfersCABAccountViewModel;
    }

    public void RefreshDropDowns()
    {
        // Reloads the currency choices through the view model; GetSeltelixCurrency is called as
        // named.
        transfersCABAccountViewModel.GetSeltelixCurrency();
    }
}
