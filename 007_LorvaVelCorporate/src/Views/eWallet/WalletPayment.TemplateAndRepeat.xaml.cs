/*
 * Handles the template (favourite) and repeat flows of the wallet payment page. CalledFromFavorite
 * reads and then clears one-shot app properties in the local database, and sets the view-model
 * flags for template or transfer mode. PerformTemplateCreation builds a payment map, adds the
 * template fields and sends it to the web service. NativeMBCreateFavoriteResult then either posts
 * NavigateToTransfer to show a confirmation popup or runs the error callback. populateForRepeat
 * fills the form from TransBundle while its text-change handlers are detached, then reattaches
 * them and recomputes amount and commission.
 */
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared.Models;
using LorvaVel.Shared;
using LorvaVel.Shared.Data;
using LorvaVel.Shared.Resources;
using CommunityToolkit.Maui.Core.Extensions;
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.CustomControl;
using System.Collections.ObjectModel;

namespace LorvaVel.Corporate.Views.eWallet;

public partial class WalletPayment : ContentPage, IQueryAttributable
{
	private void CalledFromFavorite()
	{
		// Waits synchronously for the database task before reading properties.
		LorvaVelDatabase db = AppUtility.GetDatabaseAsync().Result;
		string _calledFromFavData = db.CheckAndRetrieveAppProperty("To EWallet", "CalledFromFavorite", callerLine: 1001);
		if (!string.IsNullOrWhiteSpace(_calledFromFavData))
		{
			_vm.IsFavouriteIconVisible = false;
			// Only the exact value "Edit" turns on edit mode; any other non-blank value still
			// means the page came from a template.
			if ("Edit".Equals(_calledFromFavData))
			{
				isForEditTemplate = true;
			}
			TemplateName = db.CheckAndRetrieveAppProperty("1436", "CalledFromFavorite", callerLine: 1007);
			_vm.IsFromTemplate = true;
			_vm.IsFromTransfer = false;
			// Both properties are removed after reading, so a later opening without them falls
			// into transfer mode in the else branch.
			db.CheckAndRemoveAppProperty("To EWallet", "CalledFromFavorite", callerLine: 1010);
			db.CheckAndRemoveAppProperty("1436", "CalledFromFavorite", callerLine: 1011);
		}
		else
		{
			_vm.IsFavouriteIconVisible = true;
			_vm.IsFromTemplate = false;
			_vm.IsFromTransfer = true;
		}
	}
	public async void PerformTemplateCreation()
	{
		string transBundleCurrency = string.Empty;
		if (TransBundle != null)
		{
			// Currency stays empty when TransBundle is null or has no "1440" key.
			transBundleCurrency = TransBundle.ContainsKey("1440") ? TransBundle["1440"] : string.Empty;
		}
		var transferList = new ObservableCollection<Dictionary<string, string>>();
		var favMap = CreatePaymentMap();
		FavMap = (favMap);
		// Dictionary.Add throws if CreatePaymentMap already supplied any of these keys.
		favMap.Add("1304", "TRANSFER");
		favMap.Add("1436", TemplateName);
		favMap.Add("1235", "TRANSFER_LOCAL_WALLET");
		favMap.Add("1440", transBundleCurrency);
		transferList.Add(favMap);
		NativeMBCreateFavoriteResult(await AppUtility.WebServiceManager.NativeMBCreateFavoriteAsync(transferList));
	}

	public void NativeMBCreateFavoriteResult(IList<BFDictionary<string, string>> rlist)
	{
		// When the check returns true, navigation is posted to the main thread; otherwise the
		// loader is hidden and OnError runs if it is set.
		if (Utility.CheckForException(rlist, this, "", ""))
		{
			MainThread.BeginInvokeOnMainThread(async () =>
			{
				await NavigateToTransfer(rlist);
			});
		}
		else
		{
			AppUtility.BankflexUtilityImpl.HideLoader();
			if (_vm.OnError != null)
			{
				_vm.OnError();
			}
		}
		// Hides the loader in both branches, again in the failure case.
		AppUtility.BankflexUtilityImpl?.HideLoader();
	}

	private void InvokeTemplateCreated()
	{
		MainThread.BeginInvokeOnMainThread(async () =>
		{
			await NavigateToTransfer(default!);
		});
	}
	private async Task NavigateToTransfer(IList<BFDictionary<string, string>> result)
	{
		// The popup is shown only when some entry has "1017" equal to "43"; the first such entry
		// supplies the date under "1726". Otherwise the loader is just hidden.
		if (result.Any(x => x["1017"].Equals("43")))
		{
			var whDataBundle = result.Where(x => x["1017"].Equals("43")).First();
			var data = new BFDictionary<string, string>
			{
				{ BankFlexResx.label_from_acc, AppUtility.FormatAccountNumberForDisplay(FavMap["1078"]) },
				{ BankFlexResx.label_to_Wallet, AppUtility.FormatWalletNumberForDisplay(_vm.Prefix + FavMap["1975"]) },
				{ BankFlexResx.label_type, BankFlexResx.label_to_ewallettype },
				{ BankFlexResx.label_to_Provider, _vm.WalletProvider.ToUpper() }
            };
			if (_vm.isShowRate)
			{
				// The rate line is added only when isShowRate is set.
				data.Add(BankFlexResx.label_rate, $"USD 1 = KHR {_vm.ExchangeRate}");
			}
			// An empty note is shown as a single space.
			data.Add(BankFlexResx.label_note_colon, string.IsNullOrEmpty(FavMap["NOTE"]) ? " " : FavMap["NOTE"]);
			var imgBytes = await AppUtility.AppImpl?.CaptureScreenAsync(true);
			var popupPageParams = new Dictionary<string, object>
			{
				{"67", data},
				{"70", BankFlexResx.label_Template},
				{"71", Convert.ToDateTime(whDataBundle["1726"]).ToString("dd MMM yyyy", BankFlexResx.Culture)},
				{"72", AppUtility.ConvertAmountToCurrencySpecific(FavMap["1036"], FavMap["1216"])},
				{"74", "transfer_icon.png"},
				{"77", (Color) AppUtility.MergedDictionaries["Colors"]["black-with-opacity"]},
				{"78", imgBytes },
				{"79", true},
				{"81",true},
				{"82", false},
				{"83",true },
				{"84",false }
			};
			AppUtility.BankflexUtilityImpl?.NavigateToAsync(nameof(BankFlexModalPopup), popupPageParams);
		}
		else
		{
			AppUtility.BankflexUtilityImpl?.HideLoader();
		}
	}
	private void btnOpenPopup_Clicked(object sender, EventArgs e)
	{
		// A Frame opens the popup named by its ClassId; an unknown ClassId returns with nothing
		// changed, and any non-Frame sender closes both popups.
		if (sender is Frame)
		{
			switch (((Frame)sender).ClassId)
			{
				case "CurrencyDropDown":
					{
						CurrencyPopup.IsVisible = true;
						_vm.IsPopUpDropDownOpen = true;
						return;
					}
				case "TransferFromDropDown":
					{
						TransferPopUp.IsVisible = true;
						_vm.IsPopUpDropDownOpen = true;
						return;
					}
				default:
					{
						return;
					}
			}
		}
		_vm.IsPopUpDropDownOpen = false;
		CurrencyPopup.IsVisible = false;
		TransferPopUp.IsVisible = false;
	}
	private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
	{
		// Returns early, ignoring the tap, when ShouldBounce is false for this layout's Id.
		if (!Common.EventDebouncer.ShouldBounce(((AbsoluteLayout)sender).Id.ToString()))
		{
			return;
		}
		_vm.IsPopUpDropDownOpen = false;
		CurrencyPopup.IsVisible = false;
		TransferPopUp.IsVisible = false;
		// The keyboard is hidden only on iOS.
		if (DeviceInfo.Platform == DevicePlatform.iOS)
		{
			AppUtility.AppImpl.HideKeyboard();
		}

	}
	private void populateForRepeat()
	{
		// Handlers are detached so the assignments below do not fire them; they are reattached
		// after the fields are filled.
		ddlTransferFrom.textChanged -= DdlFrom_textChanged;
		ddlTransferCurrency.textChanged -= DdlTransCurrency_textChanged;
		txtNote.textChanged -= TxtNote_textChanged;

		_vm.CurrencyItemSelected = _vm.PaymentCurrencyItemsSource.Where(x => x.OptionText.Equals(TransBundle["1043"])).FirstOrDefault();
		if (_vm.CurrencyItemSelected == null)
		{
			// A currency missing from the list gets a new option built from the bundle value, so
			// the selection is never null.
			_vm.CurrencyItemSelected = new PopupDropDownModel { OptionText = TransBundle["1043"], OptionValue = TransBundle["1043"] };
		}
		// Spaces are stripped from the bundle account before matching; with no match the selection
		// is null.
		_vm.TransferFromItemSelected = _vm.AccountItemsSource.Where(x => x.AccountNumber.Equals(TransBundle["1930"].Replace(" ", ""))).FirstOrDefault();
		var amountEntry = txtDebitAmount.FindByName("customAmount") as FormattedAmountEntry;
		if (amountEntry != null) amountEntry.ShouldReactToTextChanges = false;
		_vm.Notes.Value = TransBundle["1067"];
		_vm.IsButtonEnable = ValidateForm();
		_vm.Prefix = TransBundle["2071"];

		_vm.Amount.Value = TransBundle["1036"];
		_vm.MerchantId = TransBundle["1126"];
		_vm.MerchantCode = TransBundle["1579"];
		_vm.MerchantPrefix = TransBundle["1581"];
		_vm.MerchantImage = Utility.GetMerchantImageContent(Convert.ToString(TransBundle["2005"]));
		_vm.MerchantCategory = TransBundle["1578"];
		_vm.MerchantName = TransBundle["1125"];

		txtNote.Focus();
		ddlTransferFrom.textChanged += DdlFrom_textChanged;
		ddlTransferCurrency.textChanged += DdlTransCurrency_textChanged;
		txtNote.textChanged += TxtNote_textChanged;
		// Called directly with null arguments, because Amount was set while the handlers were
		// detached; commission is then computed from the restored values.
		Amount_textChanged(null, null);
		GetCommissionAndEquivalentAmount();
	}
	private void TemplateCreateButton_Clicked(object sender, EventArgs e)
	{
		PerformTemplateCreation();
	}
}
