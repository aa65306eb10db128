/*
 * Handles app-level events for the favourites icon, an order menu, QR scan results and scanner
 * headers, with the results kept in static fields on this class and on AppUtility. A favourites
 * tap picks a category from the name of the page on top of the navigation stack and requests that
 * list from the web service. The result handler reads the top page again and opens the favourites
 * list with a source tag chosen the same way. A scanned QR result is sorted by which keys it
 * carries into a card or wallet, card scheme, national transfer or national payment case, and the
 * static ScannedData is refilled for that case. The card or wallet case then chains wallet
 * validation and a transfer screen request, each an async request followed by its result handler.
 * The ChildAdded handlers store header controls in AppUtility as they are added so that other code
 * can reach them.
 */
using LorvaVel.Corporate.Common;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Microsoft.Maui.ApplicationModel;
using OrderDetails = LorvaVel.Corporate.Views.Transfer.TransferStandingOrder.OrderDetails;

namespace ValtaVik.Mobile;

public partial class App : Application
{
    /// <summary>
    /// Holds the fields taken from the last scanned QR code; it is static, so every App instance
    /// shares it, and HandleScannedDictionary replaces it with a new empty instance on each scan
    /// before filling it. ValidateWalletID reads its WalletNumber key, so it must be filled first.
    /// </summary>
    internal static BFDictionary<string, string> ScannedData;

    /// <summary>
    /// Picks the favourites category from the top page: bill payment and top-up pages ask for
    /// PAYMENT, and every other page, matched or not, asks for TRANSFER.
    /// </summary>
    private void TapGestureRecognizer_Tapped_Favourite(object sender, EventArgs e)
    {
        var nav = AppUtility.AppShell.Navigation.NavigationStack;
        string page1 = nav.ToString();
        // The last entry of the stack is the page on top; the stack must hold at least one page
        // for this index to be valid.
        Page currentPage = nav[AppUtility.AppShell.Navigation.NavigationStack.Count - 1];
        if (currentPage != null)
        {
            // The test uses Contains on the page's ToString text, which for a page that does not
            // override ToString is its full type name, so a partial name also matches. The first
            // match wins.
            if (currentPage.ToString().Contains("TransferToCABAcc.Payment"))
            {
                GetFavoriteList("TRANSFER");

            }
            else if (currentPage.ToString().Contains("TransferDomesticBank.TransferDomesticBankDestination"))
            {
                GetFavoriteList("TRANSFER");
            }
            else if (currentPage.ToString().Contains("WalletPayment") ||
                     currentPage.ToString().Contains("WalletNumber") ||
                     currentPage.ToString().Contains("Wallet"))
            {
                GetFavoriteList("TRANSFER");
            }           
            else if (currentPage.ToString().Contains("TopUp01") || currentPage.ToString().Contains("TopUpList") || currentPage.ToString().Contains("TopUpOther"))
            {
                GetFavoriteList("PAYMENT");
            }
            else if (currentPage.ToString().Contains("LorvaVel.Corporate.Views.BillPayment.BillPaymentMerchantInfo"))
            {
                GetFavoriteList("PAYMENT");

            }
            else
            {
                GetFavoriteList("TRANSFER");
            }
        }

    }

    private void F3DotsTapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        // The handler has to be attached to an Image, since any other sender fails this cast; that
        // image's Id is the debouncer key.
        string id = ((Image)sender).Id.ToString();

        // The handler goes on only when ShouldBounce returns true for this key; otherwise the tap
        // is dropped.
        if (!EventDebouncer.ShouldBounce(id))
        {
            return;
        }

        if (AppUtility.OrderDetails != null)
        {
            // The as-cast leaves null unless AppUtility.OrderDetails is an instance of the
            // standing order OrderDetails view, so only that view gets its option menu opened.
            object currentPage = AppUtility.OrderDetails as OrderDetails;
            if (currentPage != null)
            {
                ((OrderDetails)currentPage).LaunchOptionMenu();
            }
        }
    }

    /// <summary>
    /// Async void, so callers cannot await it. The loader shown here is hidden by
    /// NativeMBGetFavoriteListResult once the response arrives.
    /// </summary>
    private async void GetFavoriteList(string Type = "TRANSFER")
    {
        AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);

        // The request is a single field dictionary: key 1017 set to "62" and key 1284 set to the
        // category passed in, for example "PAYMENT" from a top-up page.
        ObservableCollection<Dictionary<string, string>> fields = new ObservableCollection<Dictionary<string, string>>();
        Dictionary<string, string> dict1 = new Dictionary<string, string>();
        dict1.Add("1017", "62");
        dict1.Add("1284", Type);
        fields.Add(dict1);
        // The result handler runs after the await, so the page it reads from the stack is the top
        // page at that moment, which may differ from the one that was tapped.
        NativeMBGetFavoriteListResult(await AppUtility.WebServiceManager.NativeMBGetFavoriteListAsync(fields));
    }

    public void NativeMBGetFavoriteListResult(IList<BFDictionary<string, string>> rsList)
    {
        var rs = rsList;
        string clickCurrentPage = AppUtility.AppShell.Navigation.NavigationStack.ToString();
        AppUtility.BankflexUtilityImpl?.HideLoader();
        // CheckForException decides between the two branches below. Both branches open the
        // favourites list and pass isSuccess along, so the list screen is shown even when the call
        // fails.
        var isSuccess = Utility.CheckForException(rs);
        if (isSuccess)
        {
            // The page is looked up again here rather than passed in from the tap handler, and it
            // picks the source tag handed to PushOpenFavouriteList.
            string page = AppUtility.AppShell.Navigation.NavigationStack[AppUtility.AppShell.Navigation.NavigationStack.Count - 1].ToString();
            if (page.Contains("TransferToCABAcc.Payment"))
            {
                clickCurrentPage = "FromSameBank";
                AppUtility.BankflexUtilityImpl?.PushOpenFavouriteList("TRANSFER", false, rs, isSuccess, true, clickCurrentPage);
            }
            else if (page.ToString().Contains("TransferDomesticBank.TransferDomesticBankDestination") || page.ToString().Contains("TransferDomesticBank.TransferDomesticBank"))
            {
                clickCurrentPage = "fromDomestic";
                AppUtility.BankflexUtilityImpl?.PushOpenFavouriteList("TRANSFER", false, rs, isSuccess, true, clickCurrentPage);
            }
            else if (page.ToString().Contains("WalletNumber") ||
                    page.ToString().Contains("WalletPayment") ||
                    page.ToString().Contains("Wallet"))
            {
                clickCurrentPage = "fromEWallet";
                AppUtility.BankflexUtilityImpl?.PushOpenFavouriteList("TRANSFER", false, rs, isSuccess, true, clickCurrentPage);
            }
            else if (page.ToString().Contains("LorvaVel.Corporate.Views.BillPayment.BillPaymentMerchantInfo"))
            {
                clickCurrentPage = "fromBillPayment";
                // Bill payment and top-up pass "1970" and true as the first two arguments, where
                // the transfer cases pass "TRANSFER" and false.
                AppUtility.BankflexUtilityImpl?.PushOpenFavouriteList("1970", true, rs, isSuccess, true, clickCurrentPage);
            }
            else if (page.ToString().Contains("TopUpList") || page.ToString().Contains("TopUp01") || page.ToString().Contains("TopUpOther"))
            {
                clickCurrentPage = "TOPUP_OTHER_NUMBER";
                AppUtility.BankflexUtilityImpl?.PushOpenFavouriteList("1970", true, rs, isSuccess, true, clickCurrentPage);
            }
            else
            {
                // Any page not matched above, including pages the tap handler sent as TRANSFER by
                // default, gets the "fromOverseas" tag.
                clickCurrentPage = "fromOverseas";
                AppUtility.BankflexUtilityImpl?.PushOpenFavouriteList("TRANSFER", false, rs, isSuccess, true, clickCurrentPage);
            }

        }
        else
        {
            AppUtility.BankflexUtilityImpl?.HideLoader();
            // On failure only bill payment keeps its own tag and the PAYMENT category. Every other
            // page, top-up pages included, opens the TRANSFER list with an empty tag.
            Page currentPage = AppUtility.AppShell.Navigation.NavigationStack[AppUtility.AppShell.Navigation.NavigationStack.Count - 1];
            if (currentPage != null)
            {
                if (currentPage.ToString().Contains("LorvaVel.Corporate.Views.BillPayment.BillPaymentMerchantInfo"))
                {
                    AppUtility.BankflexUtilityImpl?.PushOpenFavouriteList("PAYMENT", false, rs, isSuccess, true, "fromBillPayment");
                }
                else
                {
                    AppUtility.BankflexUtilityImpl?.PushOpenFavouriteList("TRANSFER", false, rs, isSuccess, true, "");
                }
            }
        }
        // This final HideLoader runs on every path, whichever branch was taken above.
        AppUtility.BankflexUtilityImpl?.HideLoader();
    }



    #region scanner
    /// <summary>
    /// The branches are tested in a fixed order and the first match wins. A code carrying
    /// WALLET_NUMBER together with NATIONAL_PAYMENT_TRANSFER therefore takes the card or wallet
    /// path, not the national transfer path.
    /// </summary>
    public void HandleScannedDictionary(QRScanResultModel qrScanResultModel)
    {
        // A new dictionary each call means keys from an earlier scan never carry over. For the
        // VISA, MASTERCARD and unrecognised cases it stays empty.
        ScannedData = new BFDictionary<string, string>();
        string merchName = "";
        string D1_NatPaymentTransferAccNumber = "";
        string D3_MerchantCategoryCode = "";
        string D5_TransactionCurrency = "";
        string walletId = "";

        string SCAN_RESULT_q = "";
        string TYPE_q = "";

        var currentPage = AppUtility.GetCurrentPageAsContentPage();
        var qrBeneDetailBFDict = qrScanResultModel.BeneficiaryDetail;

        if(qrBeneDetailBFDict.ContainsKey("LOCAL_DEBIT_CARD") || qrBeneDetailBFDict.ContainsKey("WALLET_NUMBER"))
        {
            AppUtility.WebServiceManager.LogFromDeviceAsync("Bank-Flex > App.xaml - HandleScannedDictionary - QR CODE - LOCAL_DEBIT_CARD(WALLET)", AppUtility.CurrentDevicePlatform, false, false, false);
            // Entered when either LOCAL_DEBIT_CARD or WALLET_NUMBER is present, so those two and
            // NATIONAL_PAYMENT_TRANSFER are read as empty when the code lacks them; MERCHANT_NAME,
            // MERCHANT_CATEGORY_CODE and TRANSACTION_CURRENCY are read by indexer, so the scan
            // result has to hold them.
            string nationalPaymentAccNum = qrBeneDetailBFDict.ContainsKey("LOCAL_DEBIT_CARD") ? qrBeneDetailBFDict["LOCAL_DEBIT_CARD"] : string.Empty;
            // AccountNumber is filled from NATIONAL_PAYMENT_TRANSFER, and the LOCAL_DEBIT_CARD
            // value read above is only written to the log.
            string d1_nationalPaymentAccNum = qrBeneDetailBFDict.ContainsKey("NATIONAL_PAYMENT_TRANSFER") ? qrBeneDetailBFDict["NATIONAL_PAYMENT_TRANSFER"] : string.Empty;
            AppUtility.WebServiceManager.LogFromDeviceAsync("Bank-Flex > App.xaml - HandleScannedDictionary - QR CODE - LOCAL_DEBIT_CARD(WALLET): " + nationalPaymentAccNum, AppUtility.CurrentDevicePlatform, false, false, false);

            merchName = qrBeneDetailBFDict["MERCHANT_NAME"];
            D1_NatPaymentTransferAccNumber = d1_nationalPaymentAccNum;
            D3_MerchantCategoryCode = qrBeneDetailBFDict["MERCHANT_CATEGORY_CODE"];
            D5_TransactionCurrency = qrBeneDetailBFDict["TRANSACTION_CURRENCY"];
            walletId = qrBeneDetailBFDict.ContainsKey("WALLET_NUMBER") ? qrBeneDetailBFDict["WALLET_NUMBER"] : string.Empty;

            ScannedData.Add("AccountName", merchName);
            ScannedData.Add("AccountNumber", D1_NatPaymentTransferAccNumber);
            ScannedData.Add("BankCode", D3_MerchantCategoryCode);
            ScannedData.Add("WalletNumber", walletId);
            // This case is marked with IsMerchantQR "-1" and Type "Card", and the merchant
            // category code goes into BankCode.
            ScannedData.Add("IsMerchantQR", "-1");
            ScannedData.Add("CurrencyCode", D5_TransactionCurrency);
            ScannedData.Add("Type", "Card");

            // Called after ScannedData is filled, because ValidateWalletID reads WalletNumber from
            // it.
            this.ValidateWalletID();
        }
        else if (qrBeneDetailBFDict.ContainsKey("VISA"))
        {
            string visaId = qrBeneDetailBFDict["VISA"];
            AppUtility.WebServiceManager.LogFromDeviceAsync("Bank-Flex > App.xaml - HandleScannedDictionary - QR CODE - VISA: " + visaId, AppUtility.CurrentDevicePlatform, false, false, false);

            // The alert and the pop are queued on the main thread because UI calls must run there.
            // PopAsync is not awaited, so this method returns before the page is removed.
            MainThread.BeginInvokeOnMainThread((() =>
            {
                AppUtility.BankflexUtilityImpl?.ShowBankflexAlert(
                         "INFORMATION"
                         , BankFlexResx.qr_scan_card_not_supported
                         , "OK",
                         null);

                AppUtility.AppShell.Navigation.PopAsync();
            }));
        }
        else if (qrBeneDetailBFDict.ContainsKey("MASTERCARD"))
        {
            string mcId = qrBeneDetailBFDict["MASTERCARD"];
            AppUtility.WebServiceManager.LogFromDeviceAsync("Bank-Flex > App.xaml - HandleScannedDictionary - QR CODE - MASTERCARD: " + mcId, AppUtility.CurrentDevicePlatform, false, false, false);

            MainThread.BeginInvokeOnMainThread((() =>
            {
                AppUtility.BankflexUtilityImpl?.ShowBankflexAlert(
                         "INFORMATION"
                         , BankFlexResx.qr_scan_card_not_supported
                         , "OK",
                         null);

                AppUtility.AppShell.Navigation.PopAsync();
            }));
        }
        else if (qrBeneDetailBFDict.ContainsKey("NATIONAL_PAYMENT_TRANSFER"))
        {
            AppUtility.WebServiceManager.LogFromDeviceAsync("Bank-Flex > App.xaml - HandleScannedDictionary - QR CODE - NATIONAL_PAYMENT_TRANSFER", AppUtility.CurrentDevicePlatform, false, false, false);
            string nationalPaymentAccNum = qrBeneDetailBFDict["NATIONAL_PAYMENT_TRANSFER"];
            AppUtility.WebServiceManager.LogFromDeviceAsync("Bank-Flex > App.xaml - HandleScannedDictionary - QR CODE - NATIONAL_PAYMENT_TRANSFER: " + nationalPaymentAccNum, AppUtility.CurrentDevicePlatform, false, false, false);

            // This branch reads SCAN_RESULT, TYPE, MERCHANT_NAME and TRANSACTION_CURRENCY by
            // indexer, so the scan result has to carry all four.
            SCAN_RESULT_q = qrBeneDetailBFDict["SCAN_RESULT"];
            TYPE_q = qrBeneDetailBFDict["TYPE"];
            merchName = qrBeneDetailBFDict["MERCHANT_NAME"];
            D1_NatPaymentTransferAccNumber = nationalPaymentAccNum;
            D5_TransactionCurrency = qrBeneDetailBFDict["TRANSACTION_CURRENCY"];

            ScannedData.Add("AccountName", merchName);
            ScannedData.Add("AccountNumber", D1_NatPaymentTransferAccNumber);
            // This branch never assigns D3_MerchantCategoryCode, so BankCode is added as the empty
            // string it was given at the start. No WalletNumber key is added.
            ScannedData.Add("BankCode", D3_MerchantCategoryCode);
            ScannedData.Add("IsMerchantQR", "1");
            ScannedData.Add("CurrencyCode", D5_TransactionCurrency);
            ScannedData.Add("Type", "DomesticTransfer");
            ScannedData.Add("SCAN_RESULT", SCAN_RESULT_q);
            ScannedData.Add("SCAN_TYPE", TYPE_q);
            this.GoToQRScanResultScreen(qrScanResultModel.ApplicableAccountCollection);

        }
        else if (qrBeneDetailBFDict.ContainsKey("NATIONAL_PAYMENT_PAYMENT"))
        {
            AppUtility.WebServiceManager.LogFromDeviceAsync("Bank-Flex > App.xaml - HandleScannedDictionary - QR CODE - NATIONAL_PAYMENT_PAYMENT", AppUtility.CurrentDevicePlatform, false, false, false);
            string nationalPaymentAccNum = qrBeneDetailBFDict["NATIONAL_PAYMENT_PAYMENT"];
            AppUtility.WebServiceManager.LogFromDeviceAsync("Bank-Flex > App.xaml - HandleScannedDictionary - QR CODE - NATIONAL_PAYMENT_PAYMENT: " + nationalPaymentAccNum, AppUtility.CurrentDevicePlatform, false, false, false);

            // Unlike the transfer case, this one also reads MERCHANT_CATEGORY_CODE by indexer, so
            // a payment code has to carry it. It is marked with IsMerchantQR "0" and Type
            // "Payment".
            SCAN_RESULT_q = qrBeneDetailBFDict["SCAN_RESULT"];
            TYPE_q = qrBeneDetailBFDict["TYPE"];
            merchName = qrBeneDetailBFDict["MERCHANT_NAME"];
            D1_NatPaymentTransferAccNumber = nationalPaymentAccNum;
            D3_MerchantCategoryCode = qrBeneDetailBFDict["MERCHANT_CATEGORY_CODE"];
            D5_TransactionCurrency = qrBeneDetailBFDict["TRANSACTION_CURRENCY"];

            ScannedData.Add("AccountName", merchName);
            ScannedData.Add("AccountNumber", D1_NatPaymentTransferAccNumber);
            ScannedData.Add("Type", "Payment");

            ScannedData.Add("BankCode", D3_MerchantCategoryCode);
            ScannedData.Add("IsMerchantQR", "0");
            ScannedData.Add("CurrencyCode", D5_TransactionCurrency);
            ScannedData.Add("SCAN_RESULT", SCAN_RESULT_q);
            ScannedData.Add("SCAN_TYPE", TYPE_q);
            this.GoToQRScanResultScreen(qrScanResultModel.ApplicableAccountCollection);
        }
        else
        {
            // An unrecognised code is only logged: ScannedData stays empty and there is no alert
            // or navigation.
            AppUtility.WebServiceManager.LogFromDeviceAsync("Bank-Flex > App.xaml - HandleScannedDictionary - Could not identify QR!", AppUtility.CurrentDevicePlatform, false, false, false);
        }
    }

    private void GoToQRScanResultScreen(IList<BFDictionary<string, string>> ApplicableAccountCollection)
    {
        // When the accounts show a locked transaction facility, the loader is hidden and the
        // method stops here.
        bool IsScreenCapture_Fac_L = AppUtility.IsTransactionFacilityLockedIndicator(ApplicableAccountCollection);
        if (IsScreenCapture_Fac_L)
        {
            AppUtility.BankflexUtilityImpl?.HideLoader();
            return;
        }

        MainThread.BeginInvokeOnMainThread((() =>
        {
        }));
    }


    #endregion

    #region QR for WALLET TRANSFER


      
    #region QR WALLET PAY or REQUEST
    /// <summary>
    /// The Request argument is not read; the callback only pops the top page, awaiting the pop on
    /// the main thread.
    /// </summary>
    private void AlertCallback(Request r)
    {
        MainThread.BeginInvokeOnMainThread(async () =>
        {
            await AppUtility.AppShell.Navigation.PopAsync();
        });
    }

    #endregion

    private async void ValidateWalletID()
    {
        // Falls back to an empty string when the WalletNumber key is absent.
        string walletID = (ScannedData.ContainsKey("WalletNumber")) ? ScannedData["WalletNumber"] : string.Empty;

        ObservableCollection<Dictionary<string, string>> fields = new ObservableCollection<Dictionary<string, string>>();
        Dictionary<string, string> dict1 = new Dictionary<string, string>();
        dict1.Add("1017", "62");
        dict1.Add("1253", "TRANSFER_LOCAL_WALLET");
        // Spaces are removed before sending, so a wallet number scanned as "0123 4567" is sent as
        // "01234567".
        dict1.Add("1975", walletID.Replace(" ", ""));
        fields.Add(dict1);

        // The loader is shown before the awaited call and hidden by
        // NativeMBValidateEWalletDetailsResult.
        AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
        NativeMBValidateEWalletDetailsResult(await AppUtility.WebServiceManager.NativeMBValidateEWalletDetailsAsync(fields));
    }

    private void NativeMBValidateEWalletDetailsResult(IList<BFDictionary<string, string>> rsList)
    {
        var rs = rsList;
        AppUtility.BankflexUtilityImpl?.HideLoader();
        var isSuccess = Utility.CheckForException(rs);
        if (isSuccess)
        {
            BFDictionary<string, string> bundle;

            // The response is scanned for the first entry whose key 1017 equals "134". The indexer
            // is used on each entry, so every entry it reaches must carry key 1017.
            bundle = rs.Where(x => x["1017"].Equals("134")).FirstOrDefault();
            // A 1984 value of "00" counts as a valid wallet and moves on to GetTransferData. Any
            // other value shows the text in key 1985 as an alert instead.
            if (bundle != null && bundle["1984"].Equals("00"))
            {
                string[] arrRs = bundle["1985"].Split('|');
                // The chain continues here: wallet validation is followed by the transfer screen
                // request.
                GetTransferData();
            }
            else
            {
                MainThread.BeginInvokeOnMainThread((async () =>
                {
                    AppUtility.BankflexUtilityImpl?.ShowBankflexAlert(
                        "INFORMATION"
                        , bundle["1985"]
                        , "OK",
                        null);

                }));
            }
        }
        AppUtility.BankflexUtilityImpl?.HideLoader();
    }

    /// <summary>
    /// Asks for transfer screen data with key 1017 set to "62" and key 1253 set to
    /// "TRANSFER_TO_SAME_BANK", showing the loader before the awaited call.
    /// </summary>
    private async void GetTransferData()
    {
        ObservableCollection<Dictionary<string, string>> fields = new ObservableCollection<Dictionary<string, string>>();
        Dictionary<string, string> dict1 = new Dictionary<string, string>();
        dict1.Add("1017", "62");
        dict1.Add("1253", "TRANSFER_TO_SAME_BANK");
        fields.Add(dict1);

        AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
        AppUtility.WebServiceManager.LogFromDeviceAsync("Bank-Flex > App.xaml - GetTransferData", AppUtility.CurrentDevicePlatform, false, false, false);
        NativeMBPrepareTransferCABAccountsScreenResult(await AppUtility.WebServiceManager.NativeMBPrepareTransferScreenAsync(fields));
    }
    private void NativeMBPrepareTransferCABAccountsScreenResult(IList<BFDictionary<string, string>> rsList)
    {
        AppUtility.WebServiceManager.LogFromDeviceAsync("Bank-Flex > App.xaml - GetTransferData - Result", AppUtility.CurrentDevicePlatform, false, false, false);
        // Same facility-lock check as GoToQRScanResultScreen, applied here to the transfer screen
        // response; when it is locked the loader is hidden and nothing further runs.
        bool IsScreenCapture_Fac_L = AppUtility.IsTransactionFacilityLockedIndicator(rsList);
        if (IsScreenCapture_Fac_L)
        {
            AppUtility.BankflexUtilityImpl?.HideLoader();
            return;
        }

        MainThread.BeginInvokeOnMainThread(() =>
        {

        });

    }

    #endregion
        #region ScannerView ChildAdded
    /// <summary>
    /// ChildAdded fires once for each child added to the header. Each Frame replaces the stored
    /// one, so the last Frame added is the one kept.
    /// </summary>
    private void GrdScannerHeader_ChildAdded(object sender, ElementEventArgs e)
    {
        if (e.Element is Frame)
            AppUtility.QRLogoFrame = (e.Element as Frame);
    }

    private void GrdScannerHeader_slHeader_ChildAdded(object sender, ElementEventArgs e)
    {
        if (e.Element is Label)
        {
            Label lbl = (e.Element as Label);
            // The label is compared by text at the moment it is added, so it matches only if its
            // text is already set and equals one of these two resource strings.
            if (BankFlexResx.label_scan_QR.Equals(lbl.Text))
            {
                AppUtility.QRPageTitleLabel = lbl;
            }
            else if (BankFlexResx.msg_position_QR_in_frame.Equals(lbl.Text))
            {
                AppUtility.QRPageTitleDescLabel = lbl;
            }
        }
    }

    /// <summary>
    /// Only a StackLayout whose ClassId is "slHeaderClassId" is stored. The FaceID handler writes
    /// the same AppUtility field, so whichever header adds one last wins.
    /// </summary>
    private void NIDScannerHeader_ChildAdded(object sender, ElementEventArgs e)
    {
        if (e.Element is StackLayout)
        {
            StackLayout stk = (e.Element as StackLayout);
            if (stk != null && "slHeaderClassId".Equals(stk.ClassId))
            {
                AppUtility.NIDHeaderStackLayout = (e.Element as StackLayout);
            }
        }
    }

    /// <summary>
    /// Same label matching as the QR header handler, storing into the same two AppUtility fields.
    /// </summary>
    private void NIDScannerHeader_slHeader_ChildAdded(object sender, ElementEventArgs e)
    {
        if (e.Element is Label)
        {
            Label lbl = (e.Element as Label);
            if (BankFlexResx.label_scan_QR.Equals(lbl.Text))
            {
                AppUtility.QRPageTitleLabel = lbl;
            }
            else if (BankFlexResx.msg_position_QR_in_frame.Equals(lbl.Text))
            {
                AppUtility.QRPageTitleDescLabel = lbl;
            }
        }
    }

    private void DrawerIconTapCommand(object sender, EventArgs e)
    {
        // Opens the left drawer; nothing happens when BankflexUtilityImpl is null.
        AppUtility.BankflexUtilityImpl?.SetLeftDrawerPresented(true);
    }

    /// <summary>
    /// Same as the NID handler, storing into NIDHeaderStackLayout as well.
    /// </summary>
    private void FaceIDScannerHeader_ChildAdded(object sender, ElementEventArgs e)
    {
        if (e.Element is StackLayout)
        {
            StackLayout stk = (e.Element as StackLayout);
            if (stk != null && "slHeaderClassId".Equals(stk.ClassId))
            {
                AppUtility.NIDHeaderStackLayout = (e.Element as StackLayout);
            }
        }
    }

    /// <summary>
    /// Same matching as the other slHeader handlers, so the QR, NID and FaceID headers all share
    /// one title field and one description field.
    /// </summary>
    private void FaceIDScannerHeader_slHeader_ChildAdded(object sender, ElementEventArgs e)
    {
        if (e.Element is Label)
        {
            Label lbl = (e.Element as Label);
            if (BankFlexResx.label_scan_QR.Equals(lbl.Text))
            {
                AppUtility.QRPageTitleLabel = lbl;
            }
            else if (BankFlexResx.msg_position_QR_in_frame.Equals(lbl.Text))
            {
                AppUtility.QRPageTitleDescLabel = lbl;
            }
        }
    }
    #endregion
}
