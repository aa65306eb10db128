/*
 * Code-behind for the page that builds a new favourite (a transfer or a bill/top-up payment),
 * reacting to its drop-downs and entries and filling the view model `vm`. Each back-end step
 * follows the same path: show the loader, build a one-row `ObservableCollection` of key/value
 * strings, await a `AppUtility.WebServiceManager` call, then pass the returned rows to a matching
 * result method that hides the loader and updates `vm` or navigates. Page fields such as `biller`,
 * `billerDB`, `favlist` and the flags `isInvoiceBeingRetrieved`, `isCommissionBeingRetrieved` and
 * `isInvoiceServiceCalled` are shared between these handlers. Selecting a service provider loads
 * the chosen biller, which the invoice request later reads, so provider selection has to come
 * before the invoice lookup.
 */
namespace LorvaVel.Corporate.Views.Favorites;

using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using LorvaVel.Corporate.Behaviors;
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.CustomControl;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.ViewModel.Favourite;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;
using Microsoft.Maui.Platform;

public partial class NewFavourite : ContentPage, IQueryAttributable
{
    /// <summary>
    /// Shows the loader, then asks the back end to prepare the transfer screen for the
    /// inter-account type. It passes the result, with the same type string, to
    /// MoveToRespectiveScreen. The loader is not hidden here.
    /// </summary>
    private async void PrepareTransferToIATScreen()
    {
        AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
        ObservableCollection<Dictionary<string, string>> list = new()
        {
            new Dictionary<string, string>
            {
                {"1017", "62"},
                {"1253", "INTER_ACCOUNT_TRANSFER"}
            }
        };
        MoveToRespectiveScreen(await AppUtility.WebServiceManager.NativeMBPrepareTransferScreenAsync(list), "INTER_ACCOUNT_TRANSFER");
    }

    private void DdlCurrency_textChanged(object sender, EventArgs e)
    {
        if (ddlCurrency.IsVisible)
        {
            // The symbol is empty when the currency value is empty or has no entry in
            // CurrencySymbolMap. In that case CurrencySymbolToShow below becomes false.
            vm.SourceAccountCurrency = !string.IsNullOrEmpty(vm.ConsumerCurrency.Value) ? vm.CurrencySymbolMap.ContainsKey(vm.ConsumerCurrency.Value) ? vm.CurrencySymbolMap[vm.ConsumerCurrency.Value] : string.Empty : string.Empty;
            vm.CurrencySymbolToShow = vm.SourceAccountCurrency.Length > 0;
            // The decimal-place count is kept globally on AppUtility, so other amount handling
            // picks up the newly chosen currency.
            AppUtility.DecimalPlacesRequired = AppUtility.decimalPlacesRequiredFn(vm.ConsumerCurrency.Value);
            vm.SelectedDebitCurrency = vm.ConsumerCurrency.Value;
            vm.PredefinedAmountCurrency = !string.IsNullOrEmpty(vm.ConsumerCurrency.Value) ? vm.CurrencySymbolMap.ContainsKey(vm.ConsumerCurrency.Value) ? vm.CurrencySymbolMap[vm.ConsumerCurrency.Value] : string.Empty : string.Empty;
            // Invoice details are fetched again with the amount only for invoice validation "3",
            // and only once both the consumer number and the amount are filled in.
            if (vm.InvoiceValidation == "3" && !string.IsNullOrEmpty(vm.ConsumerNumber.Value) && !string.IsNullOrEmpty(vm.DebitAmount.Value))
            {
                GetInvoiceAdditionalDetailsWithAmount();
            }
        }
    }

    private async void GetInvoiceAdditionalDetailsWithAmount()
    {
        // Returns at once if a request is already in flight, so overlapping text changes never
        // send a second one.
        if (isInvoiceBeingRetrieved)
        {
            return;
        }

        // Waits at most about 5 seconds (51 checks of 100 ms each) for the commission request to
        // finish, then goes on anyway. The wait is asynchronous, so the main thread stays free
        // and the page keeps responding while it waits.
        if (isCommissionBeingRetrieved)
        {
            int i = 0;
            do
            {
                await Task.Delay(100);
                i++;
            }
            while (isCommissionBeingRetrieved && i <= 50);
        }

        // This runs only after the commission wait above has ended or timed out.
        vm.IsConsumerNameVisible = false;
        // isInvoiceServiceCalled lets the request go out only once. Every later call, like any
        // call with an empty number or amount, takes the else branch instead.
        if (!isInvoiceServiceCalled && !string.IsNullOrEmpty(vm.ConsumerNumber.Value) && !string.IsNullOrEmpty(vm.DebitAmount.Value))
        {
            isInvoiceServiceCalled = true;
            AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
            // The row carries the selected biller's "1579" value, and the prefilled data joined
            // with the consumer number. It adds "TRUE" or "false" for the credit-card case, and
            // the amount only under invoice validation "3", else an empty string. It also carries
            // the chosen currency.
            ObservableCollection<Dictionary<string, string>> list = new()
            {
                new Dictionary<string, string>
                {
                    {"1017", "62"},
                    {"1126", Convert.ToString((biller["1579"]))},
                    {"1200", vm.PrefilledData + vm.ConsumerNumber.Value},
                    {"2081", IsCreditCard ? "TRUE" : "false"},
                    {"1036", vm.InvoiceValidation == "3" ? vm.DebitAmount.Value : string.Empty},
                    {"1043", vm.ConsumerCurrency.Value}
                }
            };
            // Set just before the await, so a call that arrives during the request returns at the
            // top.
            isInvoiceBeingRetrieved = true;
            IList<BFDictionary<string, string>> rList = await AppUtility.WebServiceManager?.NativeMBGetInvoiceAdditionalDetailsByMerchantIdAsync(list);

            NativeMBGetInvoiceAdditionalDetailsByMerchantIdResult(rList);
        }
        else
        {
            // Clears the prefilled data and hides any loader left open, so no spinner stays on
            // screen.
            vm.PrefilledData = "";
            AppUtility.BankflexUtilityImpl?.HideLoader();
            return;
        }
    }

    private void NoteEntry_textChanged(object sender, EventArgs e)
    {
        // Note edits, predefined-amount changes and the note field losing focus all come here, as
        // wired in ddlServiceType_TextChanged.
        ChangeEvent("Note");
    }

    /// <summary>
    /// Same flow as PrepareTransferToIATScreen, but for the same-bank type. The result goes to
    /// NativeMBPrepareTransferCABAccountsScreenResult.
    /// </summary>
    private async void PrepareTransferToCABScreen()
    {
        AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
        ObservableCollection<Dictionary<string, string>> list = new()
        {
            new Dictionary<string, string>
            {
                {"1017", "62"},
                {"1253", "TRANSFER_TO_SAME_BANK"}
            }
        };
        IList<BFDictionary<string, string>> rList = await AppUtility.WebServiceManager.NativeMBPrepareTransferScreenAsync(list);
        NativeMBPrepareTransferCABAccountsScreenResult(rList);
    }

    private void NativeMBPrepareTransferCABAccountsScreenResult(IList<BFDictionary<string, string>> rList)
    {
        IList<BFDictionary<string, string>> lResultParams = rList;
        // Spaces are removed from the favourite name, so "My Rent" gives "Template,MyRent".
        string templateName = "Template," + Convert.ToString(txtFavouriteName.InputText).Replace(" ", "");
        AppUtility.BankflexUtilityImpl?.HideLoader();
        // Opens the same-bank transfer screen with the prepared rows, the template name and
        // favlist.
        AppUtility.BankflexUtilityImpl?.PushOpenCABTransfer(lResultParams, templateName, favlist);
    }

    private void ddlTransferType_TextChanged(object sender, EventArgs e)
    {
        // The `as` cast yields null when the event args are not TextChangedEventArgs.
        TransferType_TextChanged(sender, e as TextChangedEventArgs);
    }

    private async void ddlServiceType_TextChanged(object sender, EventArgs e)
    {
        // Categories in either of these lists skip the whole reset below.
        if (categoriesWithDirectInvoiceNumber != null && categoriesWithDirectInvoiceNumber.Contains(vm.ServiceTypeItemSelected.OptionValue))
        {
            return;
        }

        if (billerCategoriesNotRequireTemplate != null && billerCategoriesNotRequireTemplate.Contains(vm.ServiceTypeItemSelected.OptionValue))
        {
            return;
        }

        // Handlers are detached before vm is reset. Otherwise clearing the consumer number,
        // provider, amount and notes would fire them mid-reset, such as the provider handler
        // reloading a biller.
        ddlServiceProvider.textChanged -= this.ddlServiceProvider_TextChanged;
        txtFavouriteName.textChanged -= this.txtFavouriteName_TextChanged;
        txtConsumerNumberCard.OnEntryFocus -= this.txtConsumerNumberEducation_Focused;
        txtConsumerNumberCard.OnEntryUnFocus -= this.txtConsumerNumberEducation_Unfocused;
        txtNote.unfocused -= this.NoteEntry_textChanged;
        ddlCurrency.textChanged -= this.DdlCurrency_textChanged;
        ddlPredefinedAmount.textChanged -= this.NoteEntry_textChanged;
        txtDebitAmount.textChanged -= this.Entry_textChanged;
        vm.ConsumerNumber.Value = string.Empty;
        vm.ConsumerLabelText = string.Empty;
        vm.PrefilledData = string.Empty;
        vm.ConsumerNumber.Value = string.Empty;
        vm.ServiceProvider.Value = string.Empty;
        vm.DebitAmount.Value = string.Empty;
        vm.Notes.Value = string.Empty;
        // Items sources are cleared in place, not replaced, so the bound drop-downs keep the same
        // collections.
        if (vm.ServiceProviderItemsSource != null)
        {
            vm.ServiceProviderItemsSource.Clear();
        }

        vm.IsProvider = false;
        vm.ServiceProviderItemSelected.OptionValue = string.Empty;
        if (vm.PayFromItemsSource != null)
        {
            vm.PayFromItemsSource.Clear();
        }

        vm.PayFromItemSelected.OptionValue = string.Empty;
        // TOPUP gets a single "other number" provider entry. Other categories fetch their billers,
        // unless isbillerinfo is set.
        if (!string.IsNullOrEmpty(vm.ServiceTypeItemSelected.OptionValue) && "TOPUP".Equals(vm.ServiceTypeItemSelected.OptionValue))
        {
            vm.ServiceProviderItemsSource.Add(new PopupDropDownModel(BankFlexResx.label_other_number, "TOPUP_OTHER_NUMBER"));
        }
        else
        {
            if (!isbillerinfo && !string.IsNullOrEmpty(vm.ServiceTypeItemSelected.OptionValue))
            {
                await GetBillerData();
            }
        }

        // Handlers are reattached only after the awaited biller load, so they stay detached for
        // the whole request.
        ddlServiceProvider.textChanged += this.ddlServiceProvider_TextChanged;
        txtFavouriteName.textChanged += this.txtFavouriteName_TextChanged;
        txtConsumerNumberCard.OnEntryFocus += this.txtConsumerNumberEducation_Focused;
        txtConsumerNumberCard.OnEntryUnFocus += this.txtConsumerNumberEducation_Unfocused;
        txtNote.unfocused += this.NoteEntry_textChanged;
        ddlCurrency.textChanged += this.DdlCurrency_textChanged;
        ddlPredefinedAmount.textChanged += this.NoteEntry_textChanged;
        txtDebitAmount.textChanged += this.Entry_textChanged;
    }

    private void ddlServiceProvider_TextChanged(object sender, EventArgs e)
    {
        // All work runs on the main thread, because it changes bound properties and control
        // behaviours.
        Device.BeginInvokeOnMainThread(async () =>
        {
            // Only when favlist is null is the consumer number cleared on a provider change.
            if (favlist == null)
            {
                vm.ConsumerNumber.Value = "";
            }

            PopulateApplicableAccount();

            PopulateAcc();
            if (!string.IsNullOrEmpty(vm.ServiceProviderItemSelected.OptionValue))
            {
                if ("TOPUP_OTHER_NUMBER".Equals(vm.ServiceProviderItemSelected.OptionValue))
                {
                    vm.IsTopUp = true;
                    vm.TransferType.Value = "TOPUP_OTHER_NUMBER";
                }
                else
                {
                    vm.IsProvider = true;
                    // billerDB must hold a row whose "1126" equals the selected provider value.
                    // Enumerable.First throws InvalidOperationException when no row matches.
                    biller = billerDB.First(x => x["1126"].Equals(vm.ServiceProviderItemSelected.OptionValue));
                    vm.InvoiceValidation = biller["1881"];

                    // A non-null "2005" value shows the merchant image, and null shows the
                    // favourite image instead.
                    if (biller["2005"] != null)
                    {
                        vm.IsFavImage = false;
                        vm.IsMercImage = true;
                    }
                    else
                    {
                        vm.IsFavImage = true;
                        vm.IsMercImage = false;
                    }

                    vm.MerchantImage = this.GetMerchantImageContent(Convert.ToString(biller["2005"]));

                    // Later fields overwrite earlier ones, so the last non-amount field for this
                    // merchant sets the caption. The last invoice field sets the keyboard type.
                    foreach (var item in billPaymentMerchantFieldList.Where(x => x.MerchantId.ToString().Equals(vm.ServiceProviderItemSelected.OptionValue)).ToList())
                    {
                        if (!item.IsAmountField)
                        {
                            vm.ConsumerLabelText = item.FieldCaption;
                        }

                        if (item.IsAlphanumeric && item.IsInvoiceField.ToUpper().Equals("TRUE"))
                        {
                            vm.KeyBoardType = "Default";
                        }

                        if (!item.IsAlphanumeric && item.IsInvoiceField.ToUpper().Equals("TRUE"))
                        {
                            vm.KeyBoardType = "Numeric";
                        }

                        if (item.InputPrefixList.Count > 0)
                        {
                            vm.InputPrefixList = item.InputPrefixList;
                        }
                    }

                    var customText = txtConsumerNumberCard.FindByName<CustomEntry>("customText");
                    // The first behaviour on the inner entry is swapped for EmptyEntryBehaviorNew,
                    // but only when the entry exists and already has a behaviour.
                    if (customText != null && customText.Behaviors.Count > 0)
                    {
                        customText.Behaviors.RemoveAt(0);
                        customText.Behaviors.Add(new EmptyEntryBehaviorNew());
                    }
                }
            }

            PopulateOtherField();
        });
    }

    private void txtFavouriteName_TextChanged(object sender, EventArgs e)
    {
        FavouriteName_TextChanged(sender, e as TextChangedEventArgs);
    }

    private void txtRecieverAccountNumber_TextChanged(object sender, EventArgs e)
    {
        RecieverAccountNumber_TextChanged(sender, e as TextChangedEventArgs);
    }

    protected override bool OnBackButtonPressed()
    {
        // If any of the three popups is open, all are closed and true consumes the hardware back
        // press. Otherwise false lets the default back navigation run.
        if (TransferTypePopup.IsVisible || ServiceTypePopup.IsVisible || ServiceProviderPopup.IsVisible)
        {
            TransferTypePopup.IsVisible = ServiceTypePopup.IsVisible = ServiceProviderPopup.IsVisible = false;
            return true;
        }
        else
        {
            return false;
        }
    }

    private void ProcessBackPress()
    {
        // Same popup rule as OnBackButtonPressed, except that with no popup open it pops the page
        // itself.
        if (TransferTypePopup.IsVisible || ServiceTypePopup.IsVisible || ServiceProviderPopup.IsVisible)
        {
            TransferTypePopup.IsVisible = ServiceTypePopup.IsVisible = ServiceProviderPopup.IsVisible = false;
        }
        else
        {
            this.Navigation.PopAsync();
        }
    }

    private void FavouriteName_TextChanged(object sender, TextChangedEventArgs e)
    {
        // When FromSave is set, the create button is enabled and coloured by whether the name is
        // non-empty. This check does not trim, so a name of only spaces still enables the button.
        if (FromSave)
        {
            if (vm.FavouriteName.Value != null && !string.IsNullOrEmpty(vm.FavouriteName.Value))
            {
                bttnCreateFavourites.IsEnabled = true;
                bttnCreateFavourites.BackgroundColor = (Color)AppUtility.MergedDictionaries["Colors"]["lipstick"];
            }
            else
            {
                bttnCreateFavourites.IsEnabled = false;
                bttnCreateFavourites.BackgroundColor = (Color)AppUtility.MergedDictionaries["Colors"]["whiteThree"];
            }
        }
        else
        {
            // Here the name is trimmed, and a blank name clears any entered account number,
            // consumer number and amount.
            if (vm.FavouriteName.Value != null && !string.IsNullOrEmpty(vm.FavouriteName.Value.Trim()))
            {
                vm.IsFieldFavouriteNameLabelVisible = true;
            }
            else
            {
                if (vm.AccountNumber.Value != null && !string.IsNullOrEmpty(vm.AccountNumber.Value))
                {
                    vm.AccountNumber.Value = string.Empty;
                }

                if (vm.ConsumerNumber.Value != null && !string.IsNullOrEmpty(vm.ConsumerNumber.Value))
                {
                    vm.ConsumerNumber.Value = string.Empty;
                }

                if (vm.Amount.Value != null && !string.IsNullOrEmpty(vm.Amount.Value))
                {
                    vm.Amount.Value = string.Empty;
                }
            }
        }

        // Runs on both branches, so IsButtonEnable always follows ValidateForm, apart from the
        // direct button state set above.
        vm.IsButtonEnable = ValidateForm();
    }

    private async void GetNumberDetails()
    {
        AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
        ObservableCollection<Dictionary<string, string>> list = new();
        Dictionary<string, string> inputParams = new();

        inputParams = new Dictionary<string, string> {
            {"1017", "62" },
            {"1253", "TOPUP_OTHER_NUMBER" },
            {"1703", vm.PhoneNumberPrefix + vm.TopupNumber.Value.Replace(" ", "") }
        };

        list.Add(inputParams);

        // Sends the prefix plus the number with spaces removed. The result method repeats the same
        // join for its checks.
        IList<BFDictionary<string, string>> rList = await AppUtility.WebServiceManager.NativeMBMobileNumberDetailsAsync(list);
        NativeMBMobileNumberDetailsResult(rList);
    }

    public void NativeMBMobileNumberDetailsResult(IList<BFDictionary<string, string>> rList)
    {
        IList<BFDictionary<string, string>> lResultParams = rList;
        AppUtility.BankflexUtilityImpl?.HideLoader();

        // check is transaction facility locked
        if (vm.IsTransactionFacilityLockedIndicator(lResultParams))
        {
            return;
        }

        // The returned rows fall into two groups by their "1017" value: top-up rows keyed by
        // number prefix, and operator rows that hold the amount limits.
        var lTopUpDetails = lResultParams.Where(x => "TOPUP_OWN_MOBILE_PHONE".Equals(x["1017"])).ToList();
        var lOperatorList = lResultParams.Where(x => "126".Equals(x["1017"])).ToList();

        bool lIsNumberFound = false;
        // Like the request, this number has its spaces stripped, so the prefix and length checks
        // below count no spaces.
        string lNumber = vm.PhoneNumberPrefix + vm.TopupNumber.Value.Replace(" ", "");
        foreach (var item in lTopUpDetails)
        {
            // A row matches when the first "2018" characters of the number appear in its comma
            // list "1807". A number shorter than that count matches no row.
            if (lNumber.Length >= Convert.ToInt32(item["2018"]) && item["1807"].Split(',').Contains(lNumber.Substring(0, Convert.ToInt32(item["2018"]))))
            {
                // The number's length must appear in the row's comma list "1806". Example:
                // "2018"="3", "1807"="070,071", "1806"="10" and number "0701234567" give prefix
                // "070" and length "10", so it matches.
                if (Array.IndexOf(item["1806"].Split(','), lNumber.Replace(" ", "").Length.ToString()) > -1)
                {
                    // The button is enabled on a length match even when no operator row matches.
                    // In that case lIsNumberFound stays false and the number is still flagged
                    // invalid below.
                    vm.IsButtonEnable = true;
                    if (lOperatorList.Any(x => x["1126"].Equals(item["1126"])))
                    {
                        var lOperatorDetails = lOperatorList.First(x => x["1126"].Equals(item["1126"]));
                        lIsNumberFound = true;
                        vm.MerchantName = item["1125"];
                        vm.PredefinedAmount = item["1794"];
                        vm.MerchantCategory = item["1578"];
                        vm.MerchantID = item["1126"];
                        vm.MinnimumAmount = lOperatorDetails["1849"];
                        vm.MaximumAmount = lOperatorDetails["1850"];
                    }
                }

                // The loop stops at the first row whose prefix matches, whether or not its length
                // check passed.
                break;
            }
        }

        if (!lIsNumberFound)
        {
            vm.TopupNumber.IsNotValid = true;
        }
    }

    private async void Populate(string mode = "TRANSFER")
    {
        if (mode == "PAYMENT")
        {
            // PAYMENT first tries the locally cached bill-payment response.
            var deviceServiceLocalResponse = Common.Utility.GetDeviceServiceResponseFromLocalDatabase("BILL_PAYMENTS_CACHED_DATA", true);
            // Without the cached bill-payment data the categories come from the back end.
            if (deviceServiceLocalResponse != null) NativeMBRetrieveBillerCategoryResult(deviceServiceLocalResponse); else await GetPaymentTypes(mode);
            vm.Mode = mode;
        }
        else
        {
            // The transfer types are requested with the mode passed to this call. vm.Mode is
            // updated only afterwards.
            this.GetTransferTypes(mode);
            // Only the transfer path sets this label.
            vm.typeLabelName = BankFlexResx.label_transfer_type_colon;
            vm.Mode = mode;
        }
    }

    /// <summary>
    /// Requests the favourite-creation details, with Type sent under "1284". It hands the rows to
    /// NativeMBGetDetailsForCreateFavoriteResult, which is expected to hide the loader shown here.
    /// </summary>
    private async void GetTransferTypes(string Type = "TRANSFER")
    {
        AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
        ObservableCollection<Dictionary<string, string>> list = new()
        {
            new Dictionary<string, string>
            {
                {"1017", "62"},
                {"1284", Type},
            }
        };
        IList<BFDictionary<string, string>> rList = await AppUtility.WebServiceManager.NativeMBGetDetailsForCreateFavoriteAsync(list);
        this.NativeMBGetDetailsForCreateFavoriteResult(rList);
    }
}
