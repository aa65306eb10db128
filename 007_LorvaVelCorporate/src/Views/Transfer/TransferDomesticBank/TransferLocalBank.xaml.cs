/*
 * Code-behind for a compiled XAML page that restarts its view model's work session each time Shell
 * navigation delivers query parameters, without reading them.
 */
using LorvaVel.Corporate.ViewModel.Transfer.TransferDomestic;
using CommunityToolkit.Maui.Views;
using Microsoft.Maui.Controls.Xaml;

namespace LorvaVel.Corporate.Views.Transfer.TransferDomesticBank;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class TransferLocalBank : ContentPage, IQueryAttributable
{
	public TransferLocalBank()
	{
		InitializeComponent();
	}

    /// <summary>
    /// Reset runs before resume, and both calls are skipped when the binding context is not a
    /// TransferLocalBankViewModel.
    /// </summary>
    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
		(BindingContext as TransferLocalBankViewModel)?.ResetWorkSession();
		(BindingContext as TransferLocalBankViewModel)?.OnResumeWorkSession();
	}
}
