/*
 * Partial code-behind for the domestic transfer page: the constructor builds the XAML view, makes
 * the page its own binding source and starts an empty navigation record list, while
 * IQueryAttributable lets Shell navigation hand it query parameters.
 */
using Bank_FlexApp.Base;
using Bank_FlexApp.Base.DependencyInjections;
using Bank_FlexApp.Flex.Services.Implementations;
using Bank_SeldaVel.Common.Helpers;
using Bank_SeldaVel.Common.Helpers.Navigation;
using LorvaVel.Corporate.ViewModel.Transfer.TransferDomestic;
using LorvaVel.Shared;
using Bank_SeldaVel.Views.FundsTransfer;
using CommunityToolkit.Maui.Core;
using CommunityToolkit.Maui.Extensions;
using CommunityToolkit.Maui.Views;
using Microsoft.Maui.Controls.Xaml;

namespace LorvaVel.Corporate.Transfer.TransferDomesticBank;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class TransferDomesticView : Microsoft.Maui.Controls.ContentPage, Microsoft.Maui.Controls.IQueryAttributable
{
    public TransferDomesticView()
	{
		InitializeComponent();
        // XAML bindings resolve against this page's own properties rather than a separate view
        // model.
        BindingContext = this;
        // Starts empty, so later code appending records never meets null.
        TransDomesticNavigationRecord = new List<TransferDomesticViewNavigationRecord>();
       
    }
    public void ApplyQueryAttributes(IDictionary<string, object> query)
    {
        var responeData = new BFDictionary<string, string>();
    }
}
