/*
 * Drives a page for creating or updating a saved payment or transfer favourite by sending
 * key/value request dictionaries to the web service manager and turning the replies into
 * view-model state or navigation. Each request method shows the loader, awaits one service call
 * and hands the list of reply dictionaries to a matching result method, which hides the loader and
 * updates the UI on the main thread, in most cases only when Utility.CheckForException lets the
 * reply through. Biller categories fill vm.ServiceItemsSource after filtering by category lists
 * kept in page fields, and transfer types fill vm.TransferItemsSource. The create button validates
 * the form, then either posts the favourite directly or opens the matching transfer screen with a
 * page name built from the favourite name. After a save, an alert callback either pops the page or
 * reloads the favourite list for the current mode.
 */
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.ViewModel.Favourite;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;
using CommunityToolkit.Maui.Core;
using CommunityToolkit.Maui.Extensions;
using System.Collections.ObjectModel;
using static LorvaVel.Corporate.Common.Utility;

namespace LorvaVel.Corporate.Views.Favorites;

public partial class NewFavourite : ContentPage, IQueryAttributable
{
	/// <summary>
	/// Sends one request dictionary, key 1017 = 62 and key 1284 = Template, to the biller category
	/// service and passes the reply straight to NativeMBRetrieveBillerCategoryResult, which hides
	/// the loader shown here.
	/// </summary>
	private async Task GetPaymentTypes(string Type)
	{
		AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
		ObservableCollection<Dictionary<string, string>> request = new ObservableCollection<Dictionary<string, string>>();
		Dictionary<string, string> pStateMenuItem = new Dictionary<string, string>();
		pStateMenuItem.Add("1017", "62");
		pStateMenuItem.Add("1284", "Template");
		request.Add(pStateMenuItem);
		NativeMBRetrieveBillerCategoryResult(await AppUtility.WebServiceManager.NativeMBRetrieveBillerCategoryAsync(request));
	}

	/// <summary>
	/// Builds the transfer-type drop-down from reply entries whose key 1017 is 105, mapping each
	/// key 1149 code to a localized label. A code outside the seven handled ones gets empty text
	/// but keeps its code as the value. An empty reply leaves vm.TransferItemsSource untouched. The
	/// loader is hidden right after the main-thread work is queued, so it may close before the list
	/// is assigned.
	/// </summary>
	public void NativeMBGetDetailsForCreateFavoriteResult(IList<BFDictionary<string, string>> rList)
	{
		IList<BFDictionary<string, string>> parsedResponse = rList;

		if (parsedResponse.Count > 0)
		{
			MainThread.BeginInvokeOnMainThread(() =>
			{
				if (parsedResponse.Any(x => "105".Equals(x["1017"])))
				{
					ObservableCollection<PopupDropDownModel> TransferList = new ObservableCollection<PopupDropDownModel>();
					foreach (Dictionary<string, string>? nextMenu in
												parsedResponse.Where(x => "105".Equals(x["1017"])))
					{
						// The conditions are tested in order and the first match wins; only
						// TRANSFER_TO_SAME_BANK takes its text from
						// AppUtility.GetResouceValueForChannel rather than BankFlexResx.
						string? instructionName = nextMenu["1149"].Equals("INTER_ACCOUNT_TRANSFER") ? BankFlexResx.label_between_accounts_transfer :
															 nextMenu["1149"].Equals("TRANSFER_TO_SAME_BANK") ? AppUtility.GetResouceValueForChannel("transfer_to_dalnevan_account") :
															 nextMenu["1149"].Equals("LOCAL_BANK_TRANSFER") ? BankFlexResx.label_transfer_to_local_bank :
															 nextMenu["1149"].Equals("INTERNATIONAL_PAYMENTS") ? BankFlexResx.menu_international_payments :
															 nextMenu["1149"].Equals("SEND_MONEY_TO_WESTERN_UNION") ? BankFlexResx.label_SendMoneyToWesternUnion :
															 nextMenu["1149"].Equals("RECEIVE_MONEY_FROM_WESTERN_UNION") ? BankFlexResx.label_ReceiveMoneyWesternUnion :
															 nextMenu["1149"].Equals("PHILLIPINES_TRANSFER") ? BankFlexResx.label_PhillipinesTransfer : string.Empty;
						TransferList.Add(new PopupDropDownModel(optionText: instructionName, optionValue: nextMenu["1149"]));
					}
					// Assigned once after the loop, so the view model receives the complete list
					// in a single assignment.
					vm.TransferItemsSource = TransferList;
				}
			});
		}
		AppUtility.BankflexUtilityImpl?.HideLoader();
	}

	/// <summary>
	/// Fills the service drop-down from the reply. An entry with key 1017 = 52 carries
	/// comma-separated category lists under the keys read below; entries with key 1017 = 122 are
	/// the categories, with the code in 1871 and the display text in 1872. A category is shown only
	/// if it is in neither exclusion list and, when the key 52 entry is present, also in the
	/// bill.payment.category.to.display list.
	/// </summary>
	public void NativeMBRetrieveBillerCategoryResult(IList<BFDictionary<string, string>> rList)
	{
		// Cleared before the exception check, so a reply that fails the check leaves the drop-down
		// empty.
		vm.ServiceItemsSource.Clear();
		IList<BFDictionary<string, string>> service = null;
		IList<BFDictionary<string, string>> parsedResponse = rList;
		AppUtility.BankflexUtilityImpl?.HideLoader();
		if (Utility.CheckForException(parsedResponse, this))
		{
			AppUtility.BankflexUtilityImpl?.HideLoader();
			MainThread.BeginInvokeOnMainThread(async () =>
			{
				ObservableCollection<PopupDropDownModel> ServiceList = new ObservableCollection<PopupDropDownModel>();
				List<BFDictionary<string, string>> Filetypes = new List<BFDictionary<string, string>>();
                BFDictionary<string, string> menuSession = null;
                string[] billerCategories = null;

                // When no key 52 entry exists, menuSession and billerCategories stay null and the
                // two exclusion fields keep whatever an earlier reply put in them.
                if (parsedResponse.Any(x => "52".Equals(x["1017"])))
                {
                    menuSession = parsedResponse.Where(x => "52".Equals(x["1017"])).FirstOrDefault();

					if (menuSession.ContainsKey("CATEGORIES_WITH_DIRECT_INVOICE_NUMBER"))
					{
						// RemoveEmptyEntries drops blanks from doubled or trailing commas, e.g.
						// "A,,B," gives A and B.
						categoriesWithDirectInvoiceNumber = menuSession["CATEGORIES_WITH_DIRECT_INVOICE_NUMBER"].Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);
					}

                    // Split without RemoveEmptyEntries, so "A,,B" also yields an empty string in
                    // the list.
                    billerCategories = menuSession["bill.payment.category.to.display"].Split(',');
                    if (menuSession.ContainsKey("BILLER_CATEGORIES_NOT_REQUIRE_TEMPLATE"))
                    {
                        billerCategoriesNotRequireTemplate = menuSession["BILLER_CATEGORIES_NOT_REQUIRE_TEMPLATE"].Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                    }
                }

                // First pass: adds every category not in either exclusion list straight into
                // vm.ServiceItemsSource. This list stands only when no key 52 entry arrived,
                // because the second pass replaces it.
                if (parsedResponse.Any(x => "122".Equals(x["1017"])))
				{
					foreach (Dictionary<string, string>? billerCategory in parsedResponse.Where(x => "122".Equals(x["1017"])))
					{
						if (categoriesWithDirectInvoiceNumber == null || !categoriesWithDirectInvoiceNumber.Any(x => x.Equals(Convert.ToString(billerCategory["1871"]))))
						{
							if (billerCategoriesNotRequireTemplate == null || !billerCategoriesNotRequireTemplate.Any(x => x.Equals(Convert.ToString(billerCategory["1871"]))))
							{
								vm.ServiceItemsSource.Add(new PopupDropDownModel(optionText: billerCategory["1872"], optionValue: billerCategory["1871"]));
							}
						}
					}

					// Keeps the unfiltered key 122 entries for the second pass against the display
					// list.
					service = parsedResponse.Where(x => "122".Equals(x["1017"])).ToList();
				}

				// Second pass, run only when the key 52 entry is present. Example: display list
				// A,B, direct-invoice list B, no-template list absent, categories A, B, C: the
				// first pass shows A and C, this pass keeps only A (B excluded, C not in the
				// display list), and A becomes the final list.
				if (parsedResponse.Any(x => "52".Equals(x["1017"])))
				{
					// service is null when the reply had no key 122 entries, so an empty list is
					// looped instead.
					foreach (BFDictionary<string, string>? item in service ?? new List<BFDictionary<string, string>>())
					{
						if(billerCategories.Contains(Convert.ToString(item["1871"])))
						{
                            if (categoriesWithDirectInvoiceNumber == null || !categoriesWithDirectInvoiceNumber.Any(x => x.Equals(Convert.ToString(item["1871"]))))
                            {
                                if (billerCategoriesNotRequireTemplate == null || !billerCategoriesNotRequireTemplate.Any(x => x.Equals(Convert.ToString(item["1871"]))))
                                {
                                    Filetypes.Add(item);
                                }
                            }
						}
					}

					foreach (Dictionary<string, string>? inputValue in Filetypes)
					{
						ServiceList.Add(new PopupDropDownModel(optionText: inputValue["1872"], optionValue: Convert.ToString(inputValue["1871"])));
					}
					vm.ServiceItemsSource = ServiceList;
					// A non-null favlist means an existing favourite is being edited: the name and
					// category are prefilled and the button reads as update. With several items
					// the last one's values remain, since each pass overwrites the same two
					// properties.
					if (favlist != null)
					{
						foreach (FavoriteListModel item in favlist)
						{
							vm.FavouriteName.Value = item.Name;
							// FirstOrDefault gives null when the saved MERCHANT_CATEGORY is not in
							// the filtered list, which also skips the biller load below.
							vm.ServiceTypeItemSelected = vm.ServiceItemsSource.Where(x => x.OptionValue.Equals(item.MERCHANT_CATEGORY))
														.FirstOrDefault();
						}
						bttnCreateFavourites.Text = BankFlexResx.label_update;

						// Setting the category above already loaded its billers (ddlServiceType_TextChanged)
						// when the back end answered at once; they are loaded once.
						if (!string.IsNullOrEmpty(vm.ServiceTypeItemSelected?.OptionValue) && !isbillerinfo)
						{
							await GetBillerData();
						}
					}
				}
			});
		}
	}

	/// <summary>
	/// Proceeds only when EventDebouncer.ShouldBounce, keyed by the button's Id, returns true and
	/// ValidateForm passes. Branches are tried in order and at most one runs: a direct favourite
	/// save when the InstructionType field is set and the page was not opened from the list,
	/// otherwise a flow chosen by vm.InstructionType.Value, except PAYMENT, which is tested on the
	/// InstructionType field.
	/// </summary>
	private async void bttnCreate_Clicked(object sender, EventArgs e)
	{
		if(!EventDebouncer.ShouldBounce((sender as Button).Id.ToString()))
        {
			return;
        }
		if (ValidateForm())
		{
			if (!string.IsNullOrEmpty(InstructionType) && !fromListPage)
			{
				AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
				ObservableCollection<Dictionary<string, string>> request = new ObservableCollection<Dictionary<string, string>>();
				Dictionary<string, string> pStateMenuItem = new Dictionary<string, string>();
				// pStateMenuItem becomes the instructions dictionary itself, so the keys below are
				// written into that field. Removing them first lets a second tap add them again,
				// since Dictionary.Add throws on a key that already exists.
				pStateMenuItem = instructions ?? new BFDictionary<string, string>();
				if (pStateMenuItem.ContainsKey("1017"))
				{
					pStateMenuItem.Remove("1017");
					pStateMenuItem.Remove("1304");
					pStateMenuItem.Remove("1436");
					pStateMenuItem.Remove("1235");
					pStateMenuItem.Remove("1031");
					pStateMenuItem.Remove("1284");
				}
				pStateMenuItem.Add("1017", "62");
				pStateMenuItem.Add("1304", TransferType);
				pStateMenuItem.Add("1284", TransferType);
				pStateMenuItem.Add("1436", vm.FavouriteName.Value);
				pStateMenuItem.Add("1235", InstructionType);
				// Instruction type 1970 sends the consumer number; any other sends the account
				// number.
				pStateMenuItem.Add("1031", InstructionType == "1970" ? vm.ConsumerNumber.Value : vm.AccountNumber.Value);
				request.Add(pStateMenuItem);
				NativeMBCreateFavoriteResult(await AppUtility.WebServiceManager.NativeMBCreateFavoriteAsync(request));
			}
			else if (vm.InstructionType.Value != null && !string.IsNullOrEmpty(vm.InstructionType.Value) && vm.InstructionType.Value == "INTER_ACCOUNT_TRANSFER" && flagScan == 0)
			{
				TapIATAccounts_Tapped();
			}
			else if (vm.InstructionType.Value != null && !string.IsNullOrEmpty(vm.InstructionType.Value) && vm.InstructionType.Value == "TRANSFER_TO_SAME_BANK" && flagScan == 0)
			{
				TapCABAccounts_Tapped();
			}
			else if (vm.InstructionType.Value != null && !string.IsNullOrEmpty(vm.InstructionType.Value) && vm.InstructionType.Value == "LOCAL_BANK_TRANSFER" && flagScan == 0)
			{
				TapDomesticAccounts_Tapped();
			}
			else if (vm.InstructionType.Value != null && !string.IsNullOrEmpty(vm.InstructionType.Value) && vm.InstructionType.Value == "INTERNATIONAL_PAYMENTS")
			{
				TapOverseasAccounts_Tapped();
			}
			else if (vm.InstructionType.Value != null && !string.IsNullOrEmpty(vm.InstructionType.Value) && "To EWallet".Trim().ToLower().Equals(vm.InstructionType.Value.Trim().ToLower()))
			{
				TapEWallet_Tapped();
			}
			else if ("TOPUP_OTHER_NUMBER".Equals(vm.InstructionType.Value))
			{
				// InstructionType is cleared before the template flow starts, so a later tap
				// cannot take the direct-save branch, which needs it non-empty.
				InstructionType = string.Empty;
				PerformTopUpTemplateCreation();
			}
			else if ("PAYMENT".Equals(InstructionType))
			{
				InstructionType = string.Empty;
				PerformTemplateCreation();
			}
			else if (vm.InstructionType.Value != null && !string.IsNullOrEmpty(vm.InstructionType.Value) && vm.InstructionType.Value == "SEND_MONEY_TO_WESTERN_UNION")
			{
				TapSWU_Tapped();
			}
			else if (vm.InstructionType.Value != null && !string.IsNullOrEmpty(vm.InstructionType.Value) && vm.InstructionType.Value == "RECEIVE_MONEY_FROM_WESTERN_UNION")
			{
				TapRWU_Tapped();
			}
			else if (vm.InstructionType.Value != null && !string.IsNullOrEmpty(vm.InstructionType.Value) && vm.InstructionType.Value == "PHILLIPINES_TRANSFER")
			{
				TapPhillipinesTransfer_Tapped();
			}
		}
	}

	/// <summary>
	/// Each of these Tapped methods sends key 1017 = 62 and key 1253 set to its transfer code to
	/// the prepare-transfer service, then passes the reply to its own result method, which hides
	/// the loader and pushes the matching transfer screen.
	/// </summary>
	private async void TapOverseasAccounts_Tapped()
	{
		AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
		ObservableCollection<Dictionary<string, string>> request = new ObservableCollection<Dictionary<string, string>>();
		Dictionary<string, string> pStateMenuItem = new Dictionary<string, string>();
		pStateMenuItem.Add("1017", "62");
		pStateMenuItem.Add("1253", "INTERNATIONAL_PAYMENTS");
		request.Add(pStateMenuItem);
		NativeMBPrepareTransferOverseasScreenResult(await AppUtility.WebServiceManager.NativeMBPrepareTransferScreenAsync(request));
	}

	public void NativeMBPrepareTransferOverseasScreenResult(IList<BFDictionary<string, string>> rList)
	{
		IList<BFDictionary<string, string>> parsedResponse = rList;
		// The page name is the template label, a comma, then the favourite name with spaces
		// removed; for "Rent Flat" it is the label followed by ",RentFlat".
		string PageName = BankFlexResx.label_Template + "," + Convert.ToString(txtFavouriteName.InputText).Replace(" ", "");
		AppUtility.BankflexUtilityImpl?.HideLoader();
		// No CheckForException call here; the reply is handed to the screen as received.
		AppUtility.BankflexUtilityImpl?.PushOpenOverSeasTransfer(parsedResponse, PageName);
	}
	private async void TapSWU_Tapped()
	{
		AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
		ObservableCollection<Dictionary<string, string>> request = new ObservableCollection<Dictionary<string, string>>();
		Dictionary<string, string> pStateMenuItem = new Dictionary<string, string>();
		pStateMenuItem.Add("1017", "62");
		pStateMenuItem.Add("1253", "SEND_MONEY_TO_WESTERN_UNION");
		request.Add(pStateMenuItem);
		NativeMBPrepareTransferSWUScreenResult(await AppUtility.WebServiceManager.NativeMBPrepareTransferScreenAsync(request));
	}

	/// <summary>
	/// Same steps as the overseas result, but opens the Western Union send screen.
	/// </summary>
	public void NativeMBPrepareTransferSWUScreenResult(IList<BFDictionary<string, string>> rList)
	{
		IList<BFDictionary<string, string>> parsedResponse = rList;
		string PageName = BankFlexResx.label_Template + "," + Convert.ToString(txtFavouriteName.InputText).Replace(" ", "");
		AppUtility.BankflexUtilityImpl?.HideLoader();
		AppUtility.BankflexUtilityImpl?.PushOpenWUSendTransfer(parsedResponse, PageName);
	}
	private async void TapRWU_Tapped()
	{
		AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
		ObservableCollection<Dictionary<string, string>> request = new ObservableCollection<Dictionary<string, string>>();
		Dictionary<string, string> pStateMenuItem = new Dictionary<string, string>();
		pStateMenuItem.Add("1017", "62");
		pStateMenuItem.Add("1253", "RECEIVE_MONEY_FROM_WESTERN_UNION");
		request.Add(pStateMenuItem);
		NativeMBPrepareTransferRWUScreenResult(await AppUtility.WebServiceManager.NativeMBPrepareTransferScreenAsync(request));
	}

	/// <summary>
	/// Same steps as the overseas result, but opens the Western Union receive screen.
	/// </summary>
	public void NativeMBPrepareTransferRWUScreenResult(IList<BFDictionary<string, string>> rList)
	{
		IList<BFDictionary<string, string>> parsedResponse = rList;
		string PageName = BankFlexResx.label_Template + "," + Convert.ToString(txtFavouriteName.InputText).Replace(" ", "");
		AppUtility.BankflexUtilityImpl?.HideLoader();
		AppUtility.BankflexUtilityImpl?.PushOpenWUReceiveTransfer(parsedResponse, PageName);
	}
	private async void TapPhillipinesTransfer_Tapped()
	{
		AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
		ObservableCollection<Dictionary<string, string>> request = new ObservableCollection<Dictionary<string, string>>();
		Dictionary<string, string> pStateMenuItem = new Dictionary<string, string>();
		pStateMenuItem.Add("1017", "62");
		pStateMenuItem.Add("1253", "PHILLIPINES_TRANSFER");
		request.Add(pStateMenuItem);
		NativeMBPrepareTransferPhillipinesScreenResult(await AppUtility.WebServiceManager.NativeMBPrepareTransferScreenAsync(request));
	}

	/// <summary>
	/// Same steps as the overseas result, but opens the Phillipines transfer screen.
	/// </summary>
	public void NativeMBPrepareTransferPhillipinesScreenResult(IList<BFDictionary<string, string>> rList)
	{
		IList<BFDictionary<string, string>> parsedResponse = rList;
		string PageName = BankFlexResx.label_Template + "," + Convert.ToString(txtFavouriteName.InputText).Replace(" ", "");
		AppUtility.BankflexUtilityImpl?.HideLoader();
		AppUtility.BankflexUtilityImpl?.PushOpenPhillipinesTransfer(parsedResponse, PageName);
	}
	/// <summary>
	/// Only PAYMENT and TRANSFER modes show a confirmation alert and continue in
	/// CreateFavoriteResultAlertCallback; any other mode just pops the page. The alert says updated
	/// when AdhocInstructionId is set, created otherwise.
	/// </summary>
	public void NativeMBCreateFavoriteResult(IList<BFDictionary<string, string>> rList)
	{
		IList<BFDictionary<string, string>> parsedResponse = rList;
		AppUtility.BankflexUtilityImpl?.HideLoader();
		if (Utility.CheckForException(parsedResponse, this))
		{
			MainThread.BeginInvokeOnMainThread(async () =>
			{
				if (vm.Mode == "PAYMENT" || vm.Mode == "TRANSFER")
				{
					var message = !string.IsNullOrEmpty(AdhocInstructionId) ? BankFlexResx.template_Updated_information : BankFlexResx.template_Created_information;
					AppUtility.BankflexUtilityImpl?.ShowBankflexAlert(BankFlexResx.Information_header_box, message, BankFlexResx.btnOk,
					new Request(), CreateFavoriteResultAlertCallback, true, true,
					cp: (Utility.GetPageForNavigationStack() as ContentPage)!);

				}
				else
				{
					await Navigation.PopAsync();
				}

			});
		}
	}

	private void CreateFavoriteResultAlertCallback(Request r)
	{
		MainThread.BeginInvokeOnMainThread(async () =>
		{
			// TRANSFER is mapped to TRANSFER_TO_SAME_BANK before any reload, so the list request
			// uses that code; other modes pass through unchanged. With tabData set, the page is
			// popped and no reload is requested.
			vm.Mode = vm.Mode == "TRANSFER" ? "TRANSFER_TO_SAME_BANK" : vm.Mode;
			if (tabData != null)
				await Navigation.PopAsync();
			else
				GetFavoriteList(vm.Mode);
		});
	}
	/// <summary>
	/// Sends the given type under both key 1284 and key 1253, with key 1017 = 62, and hands the
	/// reply to NativeMBGetFavoriteListResult.
	/// </summary>
	private async void GetFavoriteList(string Type)
	{
		AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
		ObservableCollection<Dictionary<string, string>> request = new ObservableCollection<Dictionary<string, string>>();
		Dictionary<string, string> pStateMenuItem = new Dictionary<string, string>();
		pStateMenuItem.Add("1017", "62");
		pStateMenuItem.Add("1284", Type);
		pStateMenuItem.Add("1253", Type);
		request.Add(pStateMenuItem);
		NativeMBGetFavoriteListResult(await AppUtility.WebServiceManager.NativeMBGetFavoriteListAsync(request));
	}
}
