/*
 * Fills and runs part of a payment page: it copies stored instruction records into the shared view
 * model vm, builds the frequency dropdown, handles back navigation, and submits a template request
 * to the web service. Back handling reads flags kept as app properties in the local database, and
 * resets the retrieve flag to "false" once the navigation stack has been trimmed down to a
 * TransferList page. Template creation builds its request from CreatePaymentMap, posts it, and
 * hands the reply to NativeMBCreateFavoriteResult, which hides the loader shown at the start.
 * Popup visibility is kept both on the controls and in vm.IsPopUpDropDownOpen, so the two are
 * changed together.
 */
using System.Collections.ObjectModel;
using System.Globalization;
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.ViewModel;
using LorvaVel.Corporate.ViewModel.Transfer;
using LorvaVel.Corporate.ViewModel.TransferToCABAcc;
using LorvaVel.Shared;
using LorvaVel.Shared.Data;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;
using CommunityToolkit.Maui.Storage;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;
using static LorvaVel.Shared.AppUtility;

namespace LorvaVel.Corporate.Views.Transfer.TransferToCABAcc
{
    public partial class Payment : ContentPage, IQueryAttributable
    {
        /// <summary>
        /// Restores a saved instruction into the form. The first record whose "1017" value is "22"
        /// supplies the payment fields, and the first with "104" supplies an attached document.
        /// Each dropdown selection is set only when a matching item already exists in its item
        /// source, so the sources must be filled before this runs; otherwise the previous selection
        /// is left unchanged.
        /// </summary>
        private void PopulateEditInstructionDetail()
        {
            if (EditInstructionData != null)
            {
                var editInstructionIWDB = EditInstructionData.FirstOrDefault(x => x["1017"].Equals("22"));
                if (editInstructionIWDB != null)
                {
                    if (vm.AccountItemsSource.Any(x => x.AccountNumber.Equals(editInstructionIWDB["1078"])))
                        vm.TransferFromItemSelected = vm.AccountItemsSource.Where(x => x.AccountNumber.Equals(editInstructionIWDB["1078"])).FirstOrDefault();

                    if (vm.PaymentCurrencyItemsSource.Any(x => x.OptionValue.Equals(editInstructionIWDB["1216"])))
                        vm.PaymentCurrencyItemSelected = vm.PaymentCurrencyItemsSource.Where(x => x.OptionValue.Equals(editInstructionIWDB["1216"])).FirstOrDefault();

                    if (vm.DomesticBeneficiaryItemsSource.Any(x => x.OptionValue.Equals(editInstructionIWDB["1058"])))
                        vm.DomesticBeneficiaryItemSelected = vm.DomesticBeneficiaryItemsSource.Where(x => x.OptionValue.Equals(editInstructionIWDB["1058"])).FirstOrDefault();

                    // The contract number is restored only when vm.HasContractNumber is true. An
                    // empty stored value, or one not in the list, falls back to the "Indicative"
                    // item, and to null if that item is absent too.
                    if (vm.HasContractNumber)
                    {
                        if (!string.IsNullOrEmpty(editInstructionIWDB["1127"]) && vm.ContractNumberItemsSource.Any(x => x.OptionValue.Equals(editInstructionIWDB["1127"])))
                            vm.ContractNumberItemSelected = vm.ContractNumberItemsSource.Where(x => x.OptionValue.Equals(editInstructionIWDB["1127"])).FirstOrDefault();
                        else
                            vm.ContractNumberItemSelected = vm.ContractNumberItemsSource.Where(x => x.OptionValue.Equals("Indicative")).FirstOrDefault();
                    }


                    vm.Amount.Value = editInstructionIWDB["1171"];
                    vm.Narration.Value = editInstructionIWDB["2305"];
                    vm.Notes.Value = editInstructionIWDB["1067"];
                    vm.InstructionId = editInstructionIWDB["1439"];
                    vm.AdhocInstructionId = editInstructionIWDB["1440"];
                    vm.InstructionStatus = editInstructionIWDB["1105"];
                    // Convert.ToBoolean accepts "True" or "False" in any letter case, returns
                    // false for a null string, and throws FormatException for any other text.
                    vm.IsDebitAdviseChecked = Convert.ToBoolean(editInstructionIWDB["1566"]);

                    //Populate the Recurring Or FutureDated or Instant View Model Fields
                    if (Convert.ToBoolean(editInstructionIWDB["1319"]))
                    {
                        // A "1307" value of exactly "70" takes the future-dated branch. Any other
                        // value is restored as a recurring transfer.
                        if (editInstructionIWDB["1307"].Equals("70"))
                        {
                            vm.IsFutureDated = true;
                            vm.IsRecurringTransfer = false;
                            RecurringControl.IsDeferredActive = true;
                            // The start date is tried first as yyyy-MM-dd from "1302". If that
                            // fails, "1306" is tried as a short month name, day, comma and year.
                            // If both fail, parsedDate stays DateTime.MinValue, and that is the
                            // value assigned.
                            if (!DateTime.TryParseExact(editInstructionIWDB["1302"], "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime parsedDate))
                                DateTime.TryParseExact(editInstructionIWDB["1306"], "MMM dd,yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out parsedDate);
                            RecurringControl.StartRecurringDate = parsedDate;
                        }
                        else
                        {
                            // Unlike the guarded selections above, this assigns null when no
                            // frequency option matches "2306". PopulateRecurring must have filled
                            // FrequencyItemSource for a match to be found.
                            vm.FrequencyItemSelected = vm.FrequencyItemSource.Where(x => x.OptionValue.Equals(editInstructionIWDB["2306"])).FirstOrDefault();
                            // Both dates use yyyy-MM-dd. A value that fails to parse leaves
                            // DateTime.MinValue in the out variable, and that value is passed on.
                            var tryStartDate = DateTime.TryParseExact(editInstructionIWDB["1302"], "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime parsedStartDate);
                            var tryEndtDate = DateTime.TryParseExact(editInstructionIWDB["1306"], "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime parsedEndDate);
                            RecurringControl.IsRecurringTapped = true;
                            RecurringControl.StartRecurringDate = parsedStartDate;
                            // "No end" is shown only when "1337" is exactly "0".
                            RecurringControl.IsNoEndVisible = editInstructionIWDB["1337"].Equals("0");
                            RecurringControl.EndRecurringDate = parsedEndDate;
                            vm.IsRecurringTransfer = true;
                        }
                    }

                    // The fee is requested only after the fields above are restored, and only when
                    // a "22" record exists.
                    GetTransferFeeAmount();
                }
                var invoiceWAdhoc = EditInstructionData.FirstOrDefault(x => x["1017"].Equals("104"));
                // Every "104" record is counted, though only the first is decoded. The count
                // reaches ShowSelectedDocument as a string.
                int ocount = EditInstructionData.Count(x => "104".Equals(x["1017"]));
                if (invoiceWAdhoc != null)
                {
                    // The file content is stored as Base64 under "2312". FromBase64String throws
                    // FormatException on malformed text and ArgumentNullException on null.
                    FilesDataModel doc = new FilesDataModel
                    {
                        FileName = invoiceWAdhoc["2310"],
                        FileContent = System.Convert.FromBase64String(invoiceWAdhoc["2312"])
                    };

                    ShowSelectedDocument(doc, ocount.ToString());
                }
            }
        }

        /// <summary>
        /// Rebuilds the frequency list from RecurringFrequency, a ';'-separated list of key=value
        /// pairs. For example, "Daily=D;Weekly=W" adds the labels from resources lbl_TRANSFER_Daily
        /// and lbl_TRANSFER_Weekly, with option values D and W. Entries without '=' or without a
        /// matching resource are skipped. With "a=b=c", the value is "b" and the rest is dropped.
        /// </summary>
        private void PopulateRecurring()
        {
            vm.FrequencyItemSource.Clear();
            string[] freqLists = RecurringFrequency.Split(';');
            foreach (var each in freqLists)
            {
                string[] item = each.Split('=');
                if (item.Length > 1 && AppUtility.FindResource("lbl_TRANSFER_" + item[0]))
                    vm.FrequencyItemSource.Add(new PopupDropDownModel(AppUtility.GetResource("lbl_TRANSFER_" + item[0]), item[1]));
            }
        }

        /// <summary>
        /// Returning true tells MAUI that the press was handled, and false lets the default back
        /// action run. An open account popup is closed first, and closing it uses up the press.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            LorvaVelDatabase localDB = AppUtility.GetDatabaseAsync().Result;
            if (TransferFromPopUp.IsVisible)
            {
                TransferFromPopUp.IsVisible = false;
                return true;
            }
            else
            {
                // When tempName is empty and TransBundle is null, the stored retrieve flag decides
                // between trimming the stack and a plain pop.
                if (string.IsNullOrEmpty(tempName) && vm.TransBundle == null)
                {
                    string retrievedTapped = localDB.CheckAndRetrieveAppProperty("RETRIEVE_BUTTON_TAPPED");
                    if (!string.IsNullOrEmpty(retrievedTapped) && Convert.ToBoolean(retrievedTapped))
                    {
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            // Walks down from the top and removes the top page while the page
                            // under it is not a TransferList page, matched on its ToString text.
                            // Example: [Home, TransferList, A, Payment] with count 4 gives i=4,
                            // where A is checked and Payment removed; then i=3, where TransferList
                            // is found, the flag is cleared and the loop stops, leaving [Home,
                            // TransferList, A].
                            for (int i = Navigation.NavigationStack.Count; i > 1; --i)
                            {
                                if (!Navigation.NavigationStack[i - 2].ToString().Contains("TransferList"))
                                {
                                    Navigation.RemovePage(Navigation.NavigationStack[i - 1]);
                                }
                                else
                                {
                                    localDB.CheckAndCreateOrUpdateAppProperty("RETRIEVE_BUTTON_TAPPED", "false");
                                    break;
                                }
                            }
                        });
                        // Returning false leaves the platform's default back handling in effect
                        // alongside the queued trimming.
                        return false;

                    }
                    else
                    {
                        this.Navigation.PopAsync();
                        return true;
                    }
                }
                else
                {
                    // When a template name or transfer bundle is present, back opens the transfer
                    // list instead of popping.
                    AppUtility.BankflexUtilityImpl?.PushOpenTransferList();
                    return true;
                }
            }
        }
        /// <summary>
        /// In-page counterpart of OnBackButtonPressed that first checks two extra cases: a pending
        /// repeat flag and arrival from the favorites list. It indexes the stack at Count-2 and
        /// Count-3, so fewer than three pages makes the indexer throw ArgumentOutOfRangeException.
        /// </summary>
        private void ProcessBackPress()
        {
            // Count-1 is the top page, so page is one below it and _page is two below it.
            var currentPage = Navigation.NavigationStack.Count - 2;
            var previousPage = Navigation.NavigationStack.Count - 3;
            Page page = Navigation.NavigationStack[currentPage];
            Page _page = Navigation.NavigationStack[previousPage];
            if (TransferFromPopUp.IsVisible)
            {
                TransferFromPopUp.IsVisible = false;
            }

            LorvaVelDatabase localDB = AppUtility.GetDatabaseAsync().Result;

            // The repeat flag must equal "TRUE" exactly. It is removed before popping, so it
            // affects only one back press.
            if (!string.IsNullOrWhiteSpace(localDB.CheckAndRetrieveAppProperty("REPEAT_BUTTON_TAPPED")) && localDB.CheckAndRetrieveAppProperty("REPEAT_BUTTON_TAPPED").Equals("TRUE"))
            {
                localDB.CheckAndRemoveAppProperty("REPEAT_BUTTON_TAPPED");
                this.Navigation.PopAsync();
            }
            else if (((page is LorvaVel.Corporate.Views.Favorites.FavoritesList) && (_page != this)))
            {
                // Taken when the page below is the favorites list and the one under that is not
                // this page.
                this.Navigation.PopAsync();
            }
            else if (string.IsNullOrEmpty(tempName) && vm.TransBundle == null)
            {
                var retrievedTapped = localDB.CheckAndRetrieveAppProperty("RETRIEVE_BUTTON_TAPPED");
                if (!string.IsNullOrEmpty(retrievedTapped) && Convert.ToBoolean(retrievedTapped))
                {
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        for (int i = Navigation.NavigationStack.Count; i > 1; --i)
                        {
                            if (!Navigation.NavigationStack[i - 2].ToString().Contains("TransferList"))
                            {
                                Navigation.RemovePage(Navigation.NavigationStack[i - 1]);
                            }
                            else
                            {
                                localDB.CheckAndCreateOrUpdateAppProperty("RETRIEVE_BUTTON_TAPPED", "false");
                                break;
                            }
                        }
                        // Unlike OnBackButtonPressed, which returns false to the platform, this
                        // path pops one more page itself after the trimming.
                        this.Navigation.PopAsync();
                    });
                }
                else
                {
                    this.Navigation.PopAsync();
                }
            }
            else
            {
                AppUtility.BankflexUtilityImpl?.PushOpenTransferList();
            }
        }


        /// <summary>
        /// Declared async void so the click handler can call it directly. The loader shown here is
        /// hidden in NativeMBCreateFavoriteResult.
        /// </summary>
        public async void PerformTemplateCreation()
        {
            AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
            ObservableCollection<Dictionary<string, string>> requestData_ = new ObservableCollection<Dictionary<string, string>>();
            Dictionary<string, string> request_ = new Dictionary<string, string>();
            // The map from CreatePaymentMap replaces the empty dictionary. Each following Add
            // throws ArgumentException if that map already holds its key.
            request_ = this.CreatePaymentMap();
            request_.Add("1017", "62");
            request_.Add("1304", "TRANSFER");
            request_.Add("1149", this.TemplateName);
            request_.Add("1235", "TRANSFER_TO_SAME_BANK");
            requestData_.Add(request_);
            // The single request is wrapped in a one-item collection before posting.
            NativeMBCreateFavoriteResult(await AppUtility.WebServiceManager.NativeMBCreateFavoriteAsync(requestData_));
        }

        /// <summary>
        /// InvokeTemplateCreated is queued on the main thread only when CheckForException passes.
        /// The loader is hidden either way, possibly before the queued call runs.
        /// </summary>
        public void NativeMBCreateFavoriteResult(IList<BFDictionary<string, string>> rlist)
        {
            if (Utility.CheckForException(rlist, this))
            {
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    InvokeTemplateCreated();
                });
            }
            AppUtility.BankflexUtilityImpl?.HideLoader();
        }

        /// <summary>
        /// Builds the modal popup summary from the first reply record whose "1017" is "43"; without
        /// one, it only hides the loader. The labels are resource strings used as dictionary keys,
        /// so two equal labels would make Add throw.
        /// </summary>
        private async Task NavigateToTransferTemplateCreated(IList<BFDictionary<string, string>> result)
        {
            if (result.Any(x => x["1017"].Equals("43")))
            {
                var whDataBundle = result.Where(x => x["1017"].Equals("43")).First();
                // selectedFromAccount is null when no account matches AccntNumberFrom. The later
                // ?. accesses then pass null on.
                var selectedFromAccount = ((ViewModelBase)vm).FromAccountList.Where(x => vm.AccntNumberFrom.Value.Equals(x.AccountNumber)).FirstOrDefault();
                BFDictionary<string, string> data = new BFDictionary<string, string>();
                data.Add(BankFlexResx.label_from_acc, FormatAccountNumberForDisplay(selectedFromAccount?.AccountNumber));
                data.Add(BankFlexResx.label_to_acc_colon, FormatAccountNumberForDisplay(vm.DomesticBeneficiaryItemSelected.AccountNumber));
                data.Add(BankFlexResx.template_name_label, TemplateName.ToString());
                data.Add(BankFlexResx.label_type, AppUtility.GetResouceValueForChannel("label_to_dalnevan_acct"));
                data.Add(BankFlexResx.label_note_colon, this.txtNote.InputText);

                var img = await AppUtility.AppImpl?.CaptureScreenAsync(true);
                // Status "Processed" and "Waiting For Checker" map to resource labels, and any
                // other status is shown as received. Key "74" reads Updated when favType is "Edit"
                // and Created otherwise. Convert.ToDateTime parses "1726" with the current
                // culture.
                AppUtility.BankflexUtilityImpl?.NavigateToAsync("BankFlexModalPopup",
                new Dictionary<string, object>
                {
                    { "67", data }, { "70", BankFlexResx.label_Template},
                    { "71", Convert.ToDateTime(whDataBundle["1726"]).ToString("MMM dd, yyyy") },
                    { "72", AppUtility.ConvertAmountToCurrencySpecific(txtAmount.InputText,selectedFromAccount?.Currency, allowNegative:false, showCurrency:true)},
                    { "73", (whDataBundle["1473"].Equals("Processed") ? BankFlexResx.label_completed : whDataBundle["1473"].Equals("Waiting For Checker") ? BankFlexResx.cb_inst_status_waitingforReviewer : whDataBundle["1473"])},
                    { "74", favType == "Edit" ? "Updated" : "Created" },
                    { "77", (Color)AppUtility.MergedDictionaries["Colors"]["black-with-opacity"] },
                    { "78", img },
                    { "79", true },
                    { "81", true },
                    { "82", !vm.isFromFavorite },
                    { "83", true },
                    { "84", false }
                });
            }
            else
            {
                AppUtility.BankflexUtilityImpl?.HideLoader();
            }
        }
        private void TemplateCreateButton_Clicked(object sender, EventArgs e)
        {
            PerformTemplateCreation();
        }
        /// <summary>
        /// A Frame sender opens the account popup. Any other sender closes it, and the vm flag is
        /// kept in step.
        /// </summary>
        private void btnOpenPopup_Clicked(System.Object sender, System.EventArgs e)
        {
            if (sender is Frame)
            {
                TransferFromPopUp.IsVisible = true;
                vm.IsPopUpDropDownOpen = true;
            }
            else
            {
                vm.IsPopUpDropDownOpen = false;
                TransferFromPopUp.IsVisible = false;
            }
        }
        private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            // Continues only when EventDebouncer.ShouldBounce returns true for the layout's Id.
            // The cast throws InvalidCastException if the sender is not an AbsoluteLayout.
            bool bValue = EventDebouncer.ShouldBounce(((Microsoft.Maui.Controls.AbsoluteLayout)sender).Id.ToString());
            if (!bValue)
                return;
            // Closes all five popups and hides the keyboard in one step.
            vm.IsPopUpDropDownOpen = false;
            TransferFromPopUp.IsVisible = false;
            DomesticBeneficiaryPopup.IsVisible = false;
            FrequencyPopup.IsVisible = false;
            ContractNumberPopup.IsVisible = false;
            CurrencyPopup.IsVisible = false;
            AppUtility.AppImpl.HideKeyboard();
        }

        /// <summary>
        /// The default account is chosen in two passes: first the main account, then the account
        /// stored under SELECTED_ACCOUNT_FOR_TRANSACTION if it is in the list. The stored account
        /// therefore overrides the main one.
        /// </summary>
        private void Populate()
        {
            vm.AccountItemsSource = CreateDataSourceForFromAccountDropDown(vm.FromAccountList, BankFlexResx.label_main_small_case, BankFlexResx.label_account_small_case);
            if (((ViewModelBase)vm).FromAccountList.Any(x => x.IsMainAccount.Equals(true)))
            {
                var accntNumber = ((ViewModelBase)vm).FromAccountList.Where(x => x.IsMainAccount.Equals(true)).FirstOrDefault().AccountNumber;
                vm.TransferFromItemSelected = vm.AccountItemsSource.Where(x => x.AccountNumber.Equals(accntNumber)).FirstOrDefault();
            }
            LorvaVelDatabase localDB = AppUtility.GetDatabaseAsync().Result;
            if (!string.IsNullOrEmpty(localDB.CheckAndRetrieveAppProperty("SELECTED_ACCOUNT_FOR_TRANSACTION")) && vm.AccountItemsSource.Any(x => x.AccountNumber.Equals(localDB.CheckAndRetrieveAppProperty("SELECTED_ACCOUNT_FOR_TRANSACTION"))))
            {
                vm.TransferFromItemSelected = vm.AccountItemsSource.Where(x => x.AccountNumber.Equals(localDB.CheckAndRetrieveAppProperty("SELECTED_ACCOUNT_FOR_TRANSACTION"))).FirstOrDefault();
            }
        }

        /// <summary>
        /// Selects the beneficiary whose OptionValue equals "1031" and keeps the current selection
        /// when none matches. The indexer throws KeyNotFoundException if the map lacks "1031".
        /// </summary>
        private void PopulateFromBeneficiary(Dictionary<string, string> beneficiaryMap)
        {
            if (vm.DomesticBeneficiaryItemsSource.Any(x => x.OptionValue.Equals(beneficiaryMap["1031"])))
                vm.DomesticBeneficiaryItemSelected = vm.DomesticBeneficiaryItemsSource.Where(x => x.OptionValue.Equals(beneficiaryMap["1031"])).FirstOrDefault();

        }
    }
}
