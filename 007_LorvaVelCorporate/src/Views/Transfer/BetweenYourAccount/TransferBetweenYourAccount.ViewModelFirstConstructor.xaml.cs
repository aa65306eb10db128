/*
 * Builds a compiled-XAML page for transfers between the user's own accounts, with its view model
 * supplied through the constructor.
 */
namespace LorvaVel.Corporate.Views.Transfer.BetweenYourAccount;

using LorvaVel.Corporate.ViewModel.Transfer;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class TransferBetweenYourAccount : ContentPage, IQueryAttributable
{
    public TransferBetweenYourAccount(BetweenYourAccountViewModel betweenYourAccountViewModel)
    {
        // Set before InitializeComponent so the XAML bindings resolve against this view model as
        // they are created.
        BindingContext = betweenYourAccountViewModel;
        InitializeComponent();
    }
}
