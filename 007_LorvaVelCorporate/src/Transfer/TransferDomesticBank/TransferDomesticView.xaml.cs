/*
 * MAUI page code-behind that builds its compiled XAML layout and is declared to take Shell
 * navigation query parameters.
 */
using LorvaVel.Corporate.ViewModel.Transfer.TransferDomestic;
using LorvaVel.Corporate.ViewModel;
using LorvaVel.Shared.Models;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace LorvaVel.Corporate.Transfer.TransferDomesticBank;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class TransferDomesticView : ContentPage, IQueryAttributable
{
    public TransferDomesticView()
    {
        // Creates the XAML-declared controls, so named elements are null until this call runs.
        InitializeComponent();
    }
}
