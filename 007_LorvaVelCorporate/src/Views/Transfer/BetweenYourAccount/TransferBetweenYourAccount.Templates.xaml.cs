/*
 * Partial page code that fills the own-account transfer form from saved favorites and handles the
 * result of creating a template. PopulateFromTemplate selects the source and destination accounts,
 * amount and note from a favorite, then recalculates commission and button state. When a
 * create-favorite response passes the exception check, work is posted to the main thread, and the
 * loader is hidden either way. NavigateToTransferTemplateCreated turns a response record and the
 * current form values into parameters for a modal popup that is shown over a screenshot of the
 * page.
 */
using Bank_SeldaVel.Common;
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.CustomControl;
using LorvaVel.Corporate.ViewModel;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;
using CommunityToolkit.Maui.Alerts;
using Microsoft.Maui.Controls.Shapes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Path = Microsoft.Maui.Controls.Shapes.Path;

namespace LorvaVel.Corporate.Views.Transfer.BetweenYourAccount;

public partial class TransferBetweenYourAccount : ContentPage, IQueryAttributable
{

	void PopulateFromTemplate(IList<BFDictionary<string, string>> parsedResponse, IList<FavoriteListModel> favList)
	{

		// Each favorite writes to the same view-model fields, so with several items the last one's
		// values remain.
		foreach (FavoriteListModel item in favList)
		{
			// FirstOrDefault leaves the selection null when no account number matches.
			vm.TransferFromItemSelected = vm.TransferFromItemsSource.Where(x => x.AccountNumber.Equals(item.SourceAccountNumber)).FirstOrDefault();

			vm.TransferToItemSelected = vm.TransferToItemsSource.Where(x => x.AccountNumber.Equals
																		   (item.BaneficiaryAccountNumber)).FirstOrDefault();
			// The as cast yields null if the found control is not a FormattedAmountEntry, hence
			// the check below.
			var amountEntry = this.txtDebitAmount.FindByName<CustomEntry>("customAmount") as FormattedAmountEntry;

			if (amountEntry != null)
			{
				// This is switched off before the amount is assigned and is not switched back on
				// in this method.
				amountEntry.ShouldReactToTextChanges = false;
			}

			vm.DebitAmount.Value = AppUtility.ConvertAmountToCurrencySpecific(item.AMOUNT, item.DestinationCurrency, false, false, false);

			txtTransferPurpose.InputText = item.Notes;

			GetCommissionAndEquivalentAmount(parsedResponse);
		}
		// Form validity is evaluated once, after all favorites are applied.
		vm.IsButtonEnable = ValidateForm();
	}

	public void NativeMBCreateFavoriteResult(IList<BFDictionary<string, string>> rlist)
	{
		// The main-thread work is queued only when CheckForException returns true.
		if (Utility.CheckForException(rlist, this))
		{
			MainThread.BeginInvokeOnMainThread(async () =>
			{
				InvokeTemplateCreated();
			});
		}
		AppUtility.DrarariaUtilityImpl?.HideLoader();
	}

	void InvokeTemplateCreated()
	{
		MainThread.BeginInvokeOnMainThread(async () =>
		{
			
		});
	}

	private async Task NavigateToTransferTemplateCreated(IList<BFDictionary<string, string>> result)
	{
		// The popup is shown only when some record's "1017" entry equals "43"; the first such
		// record supplies the date.
		if (result.Any(x => x["1017"].Equals("43")))
		{
			BFDictionary<string, string> whDataBundle = result.Where(x => x["1017"].Equals("43")).First();

			// accListFrom may be null, in which case null is passed to the formatter.
			DropDownAccountModel accListFrom = ((LorvaVel.Corporate.ViewModel.ViewModelBase)vm).FromAccountList.FirstOrDefault(x => vm.AccntNumberFrom.Value.Equals(x.AccountNumber));


			BFDictionary<string, string> data = new BFDictionary<string, string>
			{
				 { DraraRiaResx.label_from_acc, AppUtility.FormatAccountNumberForDisplay(accListFrom?.AccountNumber) },
				{ DraraRiaResx.label_to_acc_colon, AppUtility.FormatAccountNumberForDisplay(vm.TransferToItemSelected.AccountNumber) },
				{ DraraRiaResx.template_name_label, TemplateName.ToString() },
				{ DraraRiaResx.label_type, DraraRiaResx.Tag_name_template_IAT},
				{ DraraRiaResx.label_note_colon, txtTransferPurpose.InputText },
			};

			// Take the current page screenshot
			byte[] currentScreenShot = await AppUtility.AppImpl?.CaptureScreenAsync(true);

			// The "72" entry is "Updated" when favType is "Edit" and "Created" for any other
			// value.
			Dictionary<string, object> parameters = new Dictionary<string, object>
			{
				 { "67" , data },
				{ "70" , DraraRiaResx.label_Template},
				{ "71" , Convert.ToDateTime(whDataBundle["1726"]).ToString("MMM dd, yyyy") },
				{ "72" , favType=="Edit"?"Updated": "Created" },
				{ "74" , AppEnums.CloseNavigationIdentifier.ownaccounttransfer.ToString() },
				{"77", (Color)AppUtility.MergedDictionaries["Colors"]["black-with-opacity"]},
				{"78", currentScreenShot},
				{"79", true},
				{"81", false },
				{"82", false },
				{"83", true},
				{"84", false },
			};
			// The navigation call is not awaited.
			AppUtility.DrarariaUtilityImpl?.NavigateToAsync(nameof(DraraRiaModalPopup), parameters);
		}
		else
		{
			// Without a matching record no popup is shown; only the loader is hidden.
			AppUtility.DrarariaUtilityImpl?.HideLoader();
		}
	}

	private void btnCreate_Clicked(object sender, EventArgs e)
	{
		PerformTemplateCreation();
	}
}
