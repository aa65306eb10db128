/*
 * Adds a StopTask method to the TransferLocalBank page that clears the page's stored view model
 * reference.
 */
using CommunityToolkit.Maui.Alerts;
using CommunityToolkit.Maui.Core;
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.ViewModel.Transfer.TransferDomestic;
namespace LorvaVel.Corporate.Views.Transfer.TransferDomesticBank;

public partial class TransferLocalBank : ContentPage, IQueryAttributable
{
    TransferLocalBankViewModel? transferLocalBankViewModel;

    public void StopTask()
    {
        // The field is declared nullable, so code that reads it afterwards has to allow for null.
        transferLocalBankViewModel = null;
    }

}
