/*
 * Code-behind for the new-favourite page: it validates the form, keeps the create button's state,
 * opens the camera-permission flow for QR scanning and runs the web service calls behind the
 * favourite, wallet, biller and invoice steps. Each request is built as one dictionary keyed by
 * numeric field codes inside an ObservableCollection, awaited on AppUtility.WebServiceManager and
 * passed straight to a matching Result method. Result methods hide the loader and usually gate on
 * Utility.CheckForException before they navigate, push a screen or store data. Shared state lives
 * in vm plus page fields such as flagScan, FromSave, biller, billerDB, hasCallStarted,
 * isbillerinfo and the invoice and commission in-flight flags.
 */
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.ViewModel.Favourite;
using LorvaVel.Shared;
using LorvaVel.Shared.Data;
using LorvaVel.Shared.Enum;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;
using LorvaVel.Shared.SessionManager;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Platform;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace LorvaVel.Corporate.Views.Favorites;

/// <summary>
/// Code-Behind class for the 'NewFavourite'-Page
/// </summary>
public partial class NewFavourite : ContentPage, IQueryAttributable
{

    #region Webservice Result Methods

    /// <summary>
    /// Navigates to FavoritesList only when Utility.CheckForException returns true; when it returns
    /// false the page stays where it is.
    /// </summary>
    public void NativeMBGetFavoriteListResult(IList<BFDictionary<string, string>> rList)
    {

        IList<BFDictionary<string, string>> parsedResponse = rList;
        AppUtility.BankflexUtilityImpl?.HideLoader();
        var doshowPopup = Utility.CheckForException(parsedResponse, this);
        if (doshowPopup == true)
        {
            // The mode, a false flag, the raw response and the check result are passed under keys
            // "37", "38", "2" and "18" as they stand.
            var param = new Dictionary<string, object> { { "37", vm.Mode }, { "38", false }, { "2", parsedResponse }, { "18", doshowPopup } };
            AppUtility.BankflexUtilityImpl?.NavigateToAsync(nameof(FavoritesList), param);
        }
        AppUtility.BankflexUtilityImpl?.HideLoader();
    }

    /// <summary>
    /// Sets the IsNotValid flag on each field it checks so the form can mark errors, and returns
    /// true only when every field needed for the current path is valid. When FromSave is set, only
    /// the name is checked. PAYMENT mode checks type, provider and name, then the top-up number or
    /// the consumer number depending on IsTopUp. Every other mode checks transfer type and name.
    /// </summary>
    private bool ValidateForm()
    {
        if (FromSave)
        {
            vm.FavouriteName.IsNotValid = string.IsNullOrEmpty(vm.FavouriteName.Value);

            return !vm.FavouriteName.IsNotValid;
        }
        else
        {
            vm.FavouriteName.IsNotValid = string.IsNullOrEmpty(vm.FavouriteName.Value);
            if (vm.Mode == LorvaVelConstants.PAYMENT)
            {
                vm.ServiceType.IsNotValid = string.IsNullOrEmpty(vm.ServiceType.Value);
                vm.ServiceProvider.IsNotValid = string.IsNullOrEmpty(vm.ServiceProvider.Value);
                vm.ConsumerNumber.IsNotValid = string.IsNullOrEmpty(vm.ConsumerNumber.Value);
                // A top-up number needs at least 8 characters, so "1234567" fails and "12345678"
                // passes. The flag is also set when IsTopUp is false, but then it does not affect
                // the result.
                vm.TopupNumber.IsNotValid = vm.TopupNumber.Value.Length < 8;
                if (vm.IsTopUp)
                {
                    return (!vm.ServiceType.IsNotValid &&
                    !vm.FavouriteName.IsNotValid &&
                    !vm.ServiceProvider.IsNotValid &&
                    !vm.TopupNumber.IsNotValid);
                }
                else
                {
                    return (!vm.ServiceType.IsNotValid &&
                    !vm.FavouriteName.IsNotValid &&
                    !vm.ServiceProvider.IsNotValid &&
                    !vm.ConsumerNumber.IsNotValid);
                }
            }
            else
            {
                vm.TransferType.IsNotValid = string.IsNullOrEmpty(vm.TransferType.Value);

                return (!vm.TransferType.IsNotValid &&
                    !vm.FavouriteName.IsNotValid);
            }
        }

    }

    /// <summary>
    /// A tap outside the dropdowns closes all three popups and clears IsPopUpDropDownOpen. On iOS
    /// it also dismisses the keyboard.
    /// </summary>
    void TapGestureRecognizer_Tapped(System.Object sender, System.EventArgs e)
    {
        vm.IsPopUpDropDownOpen = false;
        this.TransferTypePopup.IsVisible = false;
        this.ServiceTypePopup.IsVisible = false;
        this.ServiceProviderPopup.IsVisible = false;

        if (DeviceInfo.Current.Platform == DevicePlatform.iOS)
            AppUtility.AppImpl.HideKeyboard();
    }

    /// <summary>
    /// In transfer mode the button is re-validated only for the instruction types listed below.
    /// Inter-account and same-bank also need flagScan to be 0, and any other type disables the
    /// button. The last four checks ignore case and surrounding spaces, while the first three
    /// compare exactly.
    /// </summary>
    void TransferType_TextChanged(System.Object sender, Microsoft.Maui.Controls.TextChangedEventArgs e)
    {
        if (vm.Mode == LorvaVelConstants.TRANSFER)
        {
            if (vm.InstructionType.Value != null && !string.IsNullOrEmpty(vm.InstructionType.Value) && vm.InstructionType.Value == InstructionTypes.INTER_ACCOUNT_TRANSFER && flagScan == 0)
            {
                vm.IsButtonEnable = ValidateForm();
            }
            else if (vm.InstructionType.Value != null && !string.IsNullOrEmpty(vm.InstructionType.Value) && vm.InstructionType.Value == InstructionTypes.TRANSFER_TO_SAME_BANK && flagScan == 0)
            {
                vm.IsButtonEnable = ValidateForm();
            }
            else if (vm.InstructionType.Value != null && !string.IsNullOrEmpty(vm.InstructionType.Value) && vm.InstructionType.Value == InstructionTypes.INTERNATIONAL_PAYMENTS)
            {
                vm.IsButtonEnable = ValidateForm();
            }
            else if (vm.InstructionType.Value != null && !string.IsNullOrEmpty(vm.InstructionType.Value) && InstructionTypes.LOCAL_BANK_TRANSFER.Trim().ToLower().Equals(vm.InstructionType.Value.Trim().ToLower()))
            {
                vm.IsButtonEnable = ValidateForm();
            }
            else if (vm.InstructionType.Value != null && !string.IsNullOrEmpty(vm.InstructionType.Value) && "SEND_MONEY_TO_WESTERN_UNION".Trim().ToLower().Equals(vm.InstructionType.Value.Trim().ToLower()))
            {
                vm.IsButtonEnable = ValidateForm();
            }
            else if (vm.InstructionType.Value != null && !string.IsNullOrEmpty(vm.InstructionType.Value) && "RECEIVE_MONEY_FROM_WESTERN_UNION".Trim().ToLower().Equals(vm.InstructionType.Value.Trim().ToLower()))
            {
                vm.IsButtonEnable = ValidateForm();
            }
            else if (vm.InstructionType.Value != null && !string.IsNullOrEmpty(vm.InstructionType.Value) && InstructionTypes.PHILLIPINES_TRANSFER.Trim().ToLower().Equals(vm.InstructionType.Value.Trim().ToLower()))
            {
                vm.IsButtonEnable = ValidateForm();
            }
            else
            {
                vm.IsButtonEnable = false;
            }
        }
        else
        {
            // Outside transfer mode the button is re-validated whenever an instruction type is set
            // and flagScan is 0.
            if (vm.InstructionType.Value != null && !string.IsNullOrEmpty(vm.InstructionType.Value) && flagScan == 0)
                vm.IsButtonEnable = ValidateForm();

            // Any change to the type text discards the consumer number typed for the previous
            // type.
            vm.ConsumerNumber.Value = "";
        }
    }

    /// <summary>
    /// Sets the button directly instead of calling ValidateForm, and it does so in three matched
    /// steps: enabled state, colour from the "Colors" merged dictionary, and label. Enabled means
    /// "lipstick" with the create text, and disabled means "whiteThree" with the continue text.
    /// </summary>
    void RecieverAccountNumber_TextChanged(System.Object sender, Microsoft.Maui.Controls.TextChangedEventArgs e)
    {
        if (vm.Mode == LorvaVelConstants.TRANSFER)
        {
            // Case-sensitive literal match, so the transfer type text must equal this string
            // exactly for the account-number rule to apply.
            if (vm.TransferType.Value == "To Any Same Bank Account")
            {
                if (vm.FavouriteName.Value != null && !string.IsNullOrEmpty(vm.FavouriteName.Value) && vm.AccountNumber.Value != null && !string.IsNullOrEmpty(vm.AccountNumber.Value))
                {
                    vm.IsButtonEnable = true;
                    vm.ButtonColor = (Color)AppUtility.MergedDictionaries["Colors"]["lipstick"];
                    bttnCreateFavourites.Text = BankFlexResx.button_create;
                }
                else
                {
                    vm.IsButtonEnable = false;
                    vm.ButtonColor = (Color)AppUtility.MergedDictionaries["Colors"]["whiteThree"];
                    bttnCreateFavourites.Text = BankFlexResx.button_continue;
                }
            }
            else
            {
                if (vm.FavouriteName.Value != null && !string.IsNullOrEmpty(vm.FavouriteName.Value) && vm.TransferType.Value != null && !string.IsNullOrEmpty(vm.TransferType.Value))
                {
                    vm.IsButtonEnable = true;
                    vm.ButtonColor = (Color)AppUtility.MergedDictionaries["Colors"]["lipstick"];
                    bttnCreateFavourites.Text = BankFlexResx.button_create;
                }
                else
                {
                    vm.IsButtonEnable = false;
                    vm.ButtonColor = (Color)AppUtility.MergedDictionaries["Colors"]["whiteThree"];
                    bttnCreateFavourites.Text = BankFlexResx.button_continue;
                }
            }
        }
        else
        {
            // Outside transfer mode, the consumer number alone decides whether the button is
            // enabled.
            if (vm.ConsumerNumber.Value != null && !string.IsNullOrEmpty(vm.ConsumerNumber.Value))
            {
                vm.IsButtonEnable = true;
                vm.ButtonColor = (Color)AppUtility.MergedDictionaries["Colors"]["lipstick"];
                bttnCreateFavourites.Text = BankFlexResx.button_create;
            }
            else
            {
                vm.IsButtonEnable = false;
                vm.ButtonColor = (Color)AppUtility.MergedDictionaries["Colors"]["whiteThree"];
                bttnCreateFavourites.Text = BankFlexResx.button_continue;
            }
        }
    }


    private async void TransferScanQRTapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        // Repeated taps on the same Frame, keyed by its Id, are dropped. The sender must be a
        // Frame or the cast throws.
        if (!EventDebouncer.ShouldBounce(((Frame)sender).Id.ToString())) return;
        MainThread.BeginInvokeOnMainThread(async () =>
        {
            // The session timeout is paused while the permission flow runs. Every branch below
            // restarts it.
            SessionManager.Instance.EndTrackSession();
            var databaseRequest = AppUtility.GetDatabaseAsync().Result;
            var camerPermissionStatus = await AppUtility.CheckCameraPermission();

            var keyValue = databaseRequest.CheckAndRetrieveAppProperty("IsCameraDeniedForZingQR");
            // Any stored value, "1" or "0", means the prompt has already been shown, so the system
            // dialog is not requested again.
            if (!string.IsNullOrEmpty(keyValue))
            {
                if (camerPermissionStatus == PermissionStatus.Granted)
                {
                    AppUtility.StartSessionTimeoutTracking();
                }
                else
                {
                    // When permission is not granted, this confirm popup offers a settings button
                    // and an OK button, with Utility.GoToSetting passed as its action.
                    Utility.ShowConfirmPopup((Utility.GetPageForNavigationStack() as ContentPage), AppUtility.GetResouceValueForChannel("bankflex"), BankFlexResx.permission_required_to_be_allowed, BankFlexResx.btnSetting, BankFlexResx.btnOk, Utility.GoToSetting);
                    AppUtility.StartSessionTimeoutTracking();
                }
            }
            else
            {
                // No value is stored yet, so the system permission prompt is shown.
                camerPermissionStatus = await Permissions.RequestAsync<Permissions.Camera>();


                if (camerPermissionStatus == PermissionStatus.Granted)
                {
                    // Granted stores "1" and Denied stores "0". Any other status stores nothing,
                    // so the next tap prompts again.
                    databaseRequest.CheckAndCreateOrUpdateAppProperty("IsCameraDeniedForZingQR", "1");
                    AppUtility.StartSessionTimeoutTracking();
                }
                else if (camerPermissionStatus == PermissionStatus.Denied)
                {
                    databaseRequest.CheckAndCreateOrUpdateAppProperty("IsCameraDeniedForZingQR", "0");
                    AppUtility.StartSessionTimeoutTracking();
                }
                else
                {
                    AppUtility.StartSessionTimeoutTracking();
                }

            }
            AppUtility.BankflexUtilityImpl?.UpdateHomeMenuTapped(false);
        });

    }
    /// <summary>
    /// Checks the entry's InputText rather than vm.FavouriteName.Value. When it is empty, the name
    /// is flagged and ValidateForm refreshes the other flags; its result is ignored and the tap
    /// stops there.
    /// </summary>
    async void TapIATAccounts_Tapped()
    {
        if (string.IsNullOrEmpty(txtFavouriteName.InputText))
        {
            vm.FavouriteName.IsNotValid = true;
            ValidateForm();
            return;
        }
        vm.FavouriteName.IsNotValid = false;
        ProcessRequestFromCacheIfAvailable(InstructionTypes.INTER_ACCOUNT_TRANSFER);
    }

    /// <summary>
    /// Same gate as the inter-account tap, but the domestic single-payment type goes to
    /// ProcessRequestFromCacheIfAvailable.
    /// </summary>
    async void TapDomesticAccounts_Tapped()
    {
        if (string.IsNullOrEmpty(txtFavouriteName.InputText))
        {
            vm.FavouriteName.IsNotValid = true;
            ValidateForm();
            return;
        }
        vm.FavouriteName.IsNotValid = false;
        ProcessRequestFromCacheIfAvailable(InstructionTypes.DOMESTIC_PAYMENT_SINGLE);
    }

    /// <summary>
    /// Shows the loader and sends one request row with the domestic instruction type under "1253"
    /// and ReturnBankBranch under "2154".
    /// </summary>
    async void PrepareDomesticTransferScreen()
    {
        AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);

        ObservableCollection<Dictionary<string, string>> col = new ObservableCollection<Dictionary<string, string>>();
        Dictionary<string, string> d = new Dictionary<string, string>();

        d.Add("1017", "62");
        d.Add("1253", InstructionTypes.DOMESTIC_PAYMENT_SINGLE);
        d.Add("2154", ReturnBankBranch);
        col.Add(d);

        NativeMBPrepareTransferDomesticScreenResult(await AppUtility.WebServiceManager.NativeMBPrepareTransferScreenAsync(col));
    }

    private void NativeMBPrepareTransferDomesticScreenResult(IList<BFDictionary<string, string>> rList)
    {
        IList<BFDictionary<string, string>> parsedResponse = rList;
        // The template name drops every space from the entered name, so "My Rent" becomes
        // "Template,MyRent".
        string templateName = "Template," + System.Convert.ToString(txtFavouriteName.InputText).Replace(" ", "");
        AppUtility.BankflexUtilityImpl?.HideLoader();
        // The response is forwarded without a Utility.CheckForException check.
        AppUtility.BankflexUtilityImpl?.PushOpenDomesticTransfer(parsedResponse, templateName);
    }

    /// <summary>
    /// Unlike the account taps, the wallet path does not require a favourite name before it
    /// continues.
    /// </summary>
    async void TapEWallet_Tapped()
    {
        ProcessRequestFromCacheIfAvailable(InstructionTypes.TRANSFER_LOCAL_WALLET);
    }

    async void GetAllWallet()
    {
        AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
        ObservableCollection<Dictionary<string, string>> col = new ObservableCollection<Dictionary<string, string>>();
        Dictionary<string, string> d = new Dictionary<string, string>();
        d.Add("1017", "62");


        col.Add(d);

        NativeMBGetAllWalletResult(await AppUtility.WebServiceManager.NativeMBGetAllWalletAsync(col));
    }

    /// <summary>
    /// The locked-facility check runs before the exception check; when it matches, the method
    /// returns with only the loader hidden.
    /// </summary>
    public void NativeMBGetAllWalletResult(IList<BFDictionary<string, string>> rList)
    {
        IList<BFDictionary<string, string>> parsedResponse = rList;
        AppUtility.BankflexUtilityImpl?.HideLoader();
        if (vm.IsTransactionFacilityLockedIndicator(parsedResponse))
        {
            return;
        }
        var doshowPopup = Utility.CheckForException(parsedResponse, this);
        if (doshowPopup == true)
        {

            // A single row whose "1017" value equals "124" is enough to open the wallet screen,
            // and the whole response is passed on.
            if (parsedResponse.Any(x => "124".Equals(x["1017"])))
            {
                var databaseRequest = AppUtility.GetDatabaseAsync().Result;
                // Both app properties are written before the push is queued. "1436" holds the
                // favourite name with its spaces removed.
                databaseRequest.CheckAndCreateOrUpdateAppProperty("To EWallet", "To EWallet");
                databaseRequest.CheckAndCreateOrUpdateAppProperty("1436", Convert.ToString(txtFavouriteName.InputText).Replace(" ", ""));
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    AppUtility.BankflexUtilityImpl?.PushOpenWallet(parsedResponse);

                });
            }
            else
            {

                // Without a matching row, the user gets a no-wallet alert and the page does not
                // navigate.
                MainThread.BeginInvokeOnMainThread(async () =>
                {

                    AppUtility.BankflexUtilityImpl?.ShowBankflexAlert(AppInfo.Current.Name, BankFlexResx.no_wallet_available, BankFlexResx.btnCapitalOK, cp: Utility.GetPageForNavigationStack() as ContentPage);

                });
            }
        }
    }




    void fillList()
    {
    }





    /// <summary>
    /// hasCallStarted drops calls made while a request is in flight. It is reset by the result
    /// handler, not here, so a handler that never runs leaves later calls blocked.
    /// </summary>
    async Task GetBillerData()
    {
        if (!hasCallStarted)
        {
            hasCallStarted = true;

            AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
            ObservableCollection<Dictionary<string, string>> col = new ObservableCollection<Dictionary<string, string>>();
            Dictionary<string, string> d = new Dictionary<string, string>();

            d.Add("1017", "62");
            // The selected service type's OptionValue goes under "1578" and the PAYMENT constant
            // under "1253".
            d.Add("1578", Convert.ToString(vm.ServiceTypeItemSelected.OptionValue));
            d.Add("1253", LorvaVelConstants.PAYMENT);


            col.Add(d);

            NativeMBGetBillPaymentAccountAndFieldDetailsResult(await AppUtility.WebServiceManager.NativeMBGetBillPaymentAccountAndFieldDetailsAsync(col));

            // This runs after the result handler returns, so it replaces the false that the
            // handler assigns on success.
            isbillerinfo = true;
        }
    }

    public void NativeMBGetBillPaymentAccountAndFieldDetailsResult(IList<BFDictionary<string, string>> rList)
    {
        IList<BFDictionary<string, string>> parsedResponse = rList;
        // The in-flight guard is reset before the exception check, so a failed response still
        // allows a new biller request.
        hasCallStarted = false;
        AppUtility.BankflexUtilityImpl?.HideLoader();
        var doshowPopup = Utility.CheckForException(parsedResponse, this);
        if (doshowPopup == true)
        {
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                // The local variable shadows the field, so the response is copied into the field
                // before SubFetchSuccessMethod runs on the main thread.
                this.parsedResponse = parsedResponse;
                await SubFetchSuccessMethod();
            });
            // These steps run immediately, before the queued main-thread work.
            isbillerinfo = false;
            if (favlist == null)
            {
                AppUtility.BankflexUtilityImpl?.HideLoader();
            }
        }
    }

    /// <summary>
    /// Turns a base64 string into an ImageSource and returns null for a null or empty input.
    /// Malformed base64 makes Convert.FromBase64String throw FormatException.
    /// </summary>
    private ImageSource GetMerchantImageContent(string merchantImageSource)
    {
        ImageSource imageSource = null;
        if (!string.IsNullOrEmpty(merchantImageSource))
        {
            byte[] imageAsBytes = Convert.FromBase64String(merchantImageSource);
            if (imageAsBytes != null)
            {
                // The factory builds a new MemoryStream over the same bytes each time it is
                // called, so the image can be loaded more than once.
                imageSource = ImageSource.FromStream(() => new MemoryStream(imageAsBytes));
            }
        }
        return imageSource;
    }

    public void txtConsumerNumberEducation_Focused(object sender, FocusEventArgs e)
    {
        
        {
            // Precondition: billerDB must hold an entry whose "1126" equals the selected
            // provider's OptionValue, or First throws. The biller found here is read later by
            // GetInvoiceAdditionalDetails.
            biller = billerDB.First(x => x["1126"].Equals(vm.ServiceProviderItemSelected.OptionValue));
            // Falls back to an empty prefix when "1877" is missing or empty.
            vm.PrefilledData = biller.ContainsKey("1877") && !string.IsNullOrEmpty(biller["1877"]) ? biller["1877"] : string.Empty ;
            vm.InvoiceValidation = biller["1881"];
         }

    }
    public void txtConsumerNumberEducation_Unfocused(object sender, FocusEventArgs e)
    {

        // Routing depends on InvoiceValidation: "3" with an amount, then others before any call
        // and without a predefined amount, then "4". For example, "3" with an empty DebitAmount
        // matches no earlier case and only clears invalidInvoiceMessage.
        if (vm.InvoiceValidation == "3" && !string.IsNullOrEmpty(vm.DebitAmount.Value))
        {
            GetInvoiceAdditionalDetailsWithAmount();
        }
        else if (vm.InvoiceValidation != "3" && vm.InvoiceValidation != "4" && !isInvoiceServiceCalled && !vm.IsPredefinedAmount)
        {
            GetInvoiceAdditionalDetails();
        }
        else if (vm.InvoiceValidation == "4")
        {
            vm.IsAmountEnable = true;
        }
        else
        {
            invalidInvoiceMessage = "";
        }
    }
    /// <summary>
    /// Returns at once if an invoice request is already running.
    /// </summary>
    async void GetInvoiceAdditionalDetails()
    {
        if (isInvoiceBeingRetrieved)
        {

            return;
        }
        // Polls every 100 ms while a commission lookup runs. The counter reaches 51 before the
        // loop ends, so it waits up to about 5.1 seconds and then continues either way.
        if (isCommissionBeingRetrieved)
        {
            int counter = 0;
            do
            {
                Thread.Sleep(100);
                counter++;
            } while (isCommissionBeingRetrieved && counter <= 50);
        }
        vm.IsConsumerNameVisible = false;
        // Either a first request for a non-"3" biller with a consumer number, or a "3" biller with
        // an amount; a predefined amount blocks both.
        if ((!isInvoiceServiceCalled && vm.InvoiceValidation != "3" && !string.IsNullOrEmpty(vm.ConsumerNumber.Value) && !vm.IsPredefinedAmount) || (vm.InvoiceValidation == "3" && !string.IsNullOrEmpty(vm.DebitAmount.Value) && !vm.IsPredefinedAmount))
        {

            // Set before the request so later unfocus events do not trigger it again.
            isInvoiceServiceCalled = true;

            AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
            ObservableCollection<Dictionary<string, string>> col = new ObservableCollection<Dictionary<string, string>>();
            Dictionary<string, string> d = new Dictionary<string, string>();

            d.Add("1017", "62");
            d.Add("1126", System.Convert.ToString(biller["1579"]));
            // The prefix is joined to the consumer number, so prefix "00" and number "12345" give
            // "0012345".
            d.Add("1200", System.Convert.ToString(vm.PrefilledData) + vm.ConsumerNumber.Value);
            d.Add("2081", IsCreditCard ? "TRUE" : "false");
            // The amount goes under "1036" only for InvoiceValidation "3"; otherwise an empty
            // string is sent.
            d.Add("1036", vm.InvoiceValidation == "3" ? System.Convert.ToString(vm.DebitAmount.Value) : string.Empty);
            d.Add("1043", vm.PayFromItemSelected.Currency == "" ? string.Empty : vm.PayFromItemSelected.Currency);

            col.Add(d);
            isInvoiceBeingRetrieved = true;
            NativeMBGetInvoiceAdditionalDetailsByMerchantIdResult(await AppUtility.WebServiceManager.NativeMBGetInvoiceAdditionalDetailsByMerchantIdAsync(col));
        }
        else
        {
            // When no request is made, the prefix is cleared and the loader is hidden.
            vm.PrefilledData = "";
            AppUtility.BankflexUtilityImpl?.HideLoader();
        }
    }
    #endregion
}
