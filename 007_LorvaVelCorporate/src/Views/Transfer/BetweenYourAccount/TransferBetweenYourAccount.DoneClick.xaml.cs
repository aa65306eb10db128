/*
 * Shows an alert with the template-created message when this transfer page's done event fires,
 * passing the view model's RetreiveTemplate method to the alert.
 */
using LorvaVel.Shared;
using LorvaVel.Corporate.ViewModel.Transfer;
using LorvaVel.Shared.Resources;
using Microsoft.Maui.Controls;
using System.Runtime.CompilerServices;
using LorvaVel.Shared.Models;

namespace LorvaVel.Corporate.Views.Transfer.BetweenYourAccount;

public partial class TransferBetweenYourAccount : ContentPage, IQueryAttributable
{
	/// <summary>
	/// Being async void, the handler returns to its caller at the first await, so the caller cannot
	/// await it.
	/// </summary>
	public async void OnDoneClick(System.Object sender, System.EventArgs e)
	{
		// RetreiveTemplate is passed as a delegate, not called here; the title is the channel
		// resource keyed "bankflex".
		await AppUtility.BankflexUtilityImpl?.ShowBankflexAlert(AppUtility.GetResouceValueForChannel("bankflex"), LorvaVel.Shared.Resources.BankFlexResx.template_Created_information, LorvaVel.Shared.Resources.BankFlexResx.btnYes, null, vm.RetreiveTemplate, true, true, null, "TEMPLATE_CREATE");

	}
}
