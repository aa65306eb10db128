using System.Collections.ObjectModel;
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.ViewModel.Account;
using LorvaVel.Shared.CustomEventArgs;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared;
using LorvaVel.Shared.Resources;

namespace LorvaVel.Corporate.Views.Account;

/// <summary>
/// AccountSummary's page actions that its pieces call and none of them holds: the hidden accounts
/// behind the user's authorisation, and the account menu's main-account, visibility, statement and
/// notification actions for the account picked in the list (vm.AccountNumber), as AccountDetails
/// does them for its one account.
/// </summary>
public partial class AccountSummary
{
    /// <summary>The groups the hidden-accounts answer is sorted into before they join the list.</summary>
    private List<AccountSummaryList> grpAccountsList = new List<AccountSummaryList>();

    /// <summary>The OTP the bank sent for the hidden accounts (1232), when the OTP tile was chosen.</summary>
    private string otpId = string.Empty;

    /// <summary>Asks the back end for the hidden accounts (with the PIN when one was entered) and adds them to the list.</summary>
    private async void RetrieveHiddenAccounts(string pinCode, string authenticationType, Action onError)
    {
        isHiddenAccountBeingRetrieved = true;
        AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
        var request = new Dictionary<string, string> { { "1017", "62" } };
        if (!string.IsNullOrEmpty(pinCode))
        {
            request["1080"] = AppUtility.EncryptForTransport(pinCode, "1080");
            request["1233"] = string.IsNullOrEmpty(authenticationType) ? vm.SelectedAuthenticationType : authenticationType;
            if ("1230".Equals(request["1233"]))
            {
                request["1232"] = otpId;
            }
        }
        var response = await AppUtility.WebServiceManager.NativeMBGetHiddenAccountsAsync(new ObservableCollection<Dictionary<string, string>> { request });
        if (Utility.CheckForException(response, _page ?? this))
        {
            NativeMBGetHiddenAccountsCompleted(response);
        }
        else
        {
            isHiddenAccountBeingRetrieved = false;
            onError?.Invoke();
        }
    }

    /// <summary>The PIN page, whose PIN then retrieves the hidden accounts.</summary>
    private void NavigateToPin()
    {
        _isPinSelected = true;
        _page = AppUtility.BankflexUtilityImpl?.PushOpenPinVerification(RetrieveHiddenAccounts, 1, "");
    }

    /// <summary>The PIN tile of the authorisation pop-up.</summary>
    private void PerformPinAuthorisation(string authorizationMechanism)
    {
        vm.SelectedAuthenticationType = !string.IsNullOrWhiteSpace(authorizationMechanism) ? authorizationMechanism : string.Empty;
        NavigateToPin();
    }

    /// <summary>The OTP tile of the authorisation pop-up: the bank sends the code, which the pad then asks for.</summary>
    private async void PerformOTPAuthorisation(string authorizationMechanism)
    {
        vm.SelectedAuthenticationType = authorizationMechanism;
        var request = new Dictionary<string, string> { { "1017", "62" } };
        var rows = await AppUtility.WebServiceManager.NativeMBGenerateOTPAsync(new ObservableCollection<Dictionary<string, string>> { request });
        if (Utility.CheckForException(rows, this))
        {
            otpId = rows.FirstOrDefault(x => "166".Equals(x["1017"]))?["1232"] ?? otpId;
            _isPinSelected = true;
            _page = AppUtility.BankflexUtilityImpl?.PushOpenPinVerification(RetrieveHiddenAccounts, 1, "", otpId);
        }
    }

    /// <summary>Offers the user's authorisation mechanisms (1237 of the log-on) in the pop-up.</summary>
    private void GetAuthorisationMechanism()
    {
        var bundle = new BFDictionary<string, string> { { "1237", AppUtility.UserContext?.GetValueOrDefault("1237") ?? string.Empty } };
        MainThread.BeginInvokeOnMainThread(async () =>
        {
            authorisationMechanism.ImgBAr = await AppUtility.AppImpl?.CaptureScreenAsync(true);
            authorisationMechanism.BlurImage = true;
            // The PIN, when offered, is the popup's default, as on the other forms.
            authorisationMechanism.CurrentAuthorisationMechanism = bundle["1237"].Split(';').Contains("PIN") ? "1827" : string.Empty;
            authorisationMechanism.SetAuthenticationMechanism(bundle);
            authorisationMechanism.IsVisible = true;
        });
    }

    /// <summary>Makes the picked account the main one.</summary>
    public async void SetUpMainAccount()
    {
        AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
        var request = new Dictionary<string, string> { { "1017", "62" }, { "1031", vm.AccountNumber }, { "1043", vm.AccountCurrency }, { "1750", "Y" }, { "1324", "Y" } };
        var response = await AppUtility.WebServiceManager.NativeMBSetAccountAsMainAsync(new ObservableCollection<Dictionary<string, string>> { request });
        RefreshAfterAccountChange(response);
    }

    /// <summary>Hides the picked account, or shows it again when it is hidden.</summary>
    private async void setUpVisibility()
    {
        AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
        var request = new Dictionary<string, string> { { "1017", "62" }, { "1031", vm.AccountNumber }, { "1043", vm.AccountCurrency }, { "1753", vm.IsHiddenAccount ? "Y" : "N" } };
        var response = await AppUtility.WebServiceManager.NativeMBSetAccountVisibilityAsync(new ObservableCollection<Dictionary<string, string>> { request });
        RefreshAfterAccountChange(response);
    }

    /// <summary>Mutes the picked account's alerts, or unmutes them.</summary>
    private async void MuteUnmuteNotification()
    {
        AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
        var request = new Dictionary<string, string> { { "1017", "62" }, { "1031", vm.AccountNumber }, { "1043", vm.AccountCurrency }, { "1870", vm.IsNotificationMuted ? "N" : "Y" } };
        var response = await AppUtility.WebServiceManager.NativeMBSetNotificationStateAsync(new ObservableCollection<Dictionary<string, string>> { request });
        RefreshAfterAccountChange(response);
    }

    /// <summary>After a change to an account: the menu closes and, on success, the accounts are asked for again.</summary>
    private void RefreshAfterAccountChange(IList<BFDictionary<string, string>> response)
    {
        MainThread.BeginInvokeOnMainThread(() =>
        {
            Menuoption.IsVisible = false;
            blurbackground.IsVisible = false;
        });
        AppUtility.BankflexUtilityImpl?.HideLoader();
        if (Utility.CheckForException(response, this))
        {
            MainThread.BeginInvokeOnMainThread(() => CallAccountService(true));
        }
    }

    /// <summary>The statement pop-up for the picked account.</summary>
    private void DownloadAccountStatement()
    {
        AccountStatementPopUp.IsVisible = true;
    }

    private void CancelDownload_Tapped(object sender, EventArgs e)
    {
        AccountStatementPopUp.IsVisible = false;
        AccountStatementPopUp.InitializePopup();
    }

    /// <summary>Downloads the picked account's statement for the chosen period and format and opens it.</summary>
    private async void DownloadStatement_Tapped(object sender, DownloadEventArgs e)
    {
        CancelDownload_Tapped(sender, e);
        AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
        var request = new Dictionary<string, string>
        {
            { "1017", "62" }, { "1031", vm.AccountNumber }, { "1033", vm.AccountCurrency }, { "1107", e.StatementPeriod }, { "1499", e.PageSize },
            { "1620", "Printable" }, { "1061", "Printable" }, { "1619", "1" }, { "2421", "1" }, { "1284", e.DownloadFormat },
            { "1076", AppUtility.CustomerPhoneNum }, { "1283", AppUtility.FormatAddressForReport() },
        };
        var response = await AppUtility.WebServiceManager.NativeMBGetAccountStatementDownloadAsync(new ObservableCollection<Dictionary<string, string>> { request });
        MainThread.BeginInvokeOnMainThread(() =>
        {
            Menuoption.IsVisible = false;
            blurbackground.IsVisible = false;
        });
        AppUtility.BankflexUtilityImpl?.HideLoader();
        if (Utility.CheckForException(response, this))
        {
            var statement = response.FirstOrDefault(x => "25".Equals(x["1017"]));
            if (statement != null && !string.IsNullOrEmpty(statement.GetValueOrDefault("1432")))
            {
                _downloadFileName = AppUtility.ParseFileNameToSaveLocally(statement["1407"]);
                _downloadFileContent = statement["1432"];
                AppUtility.DownloadAndOpenFile(_downloadFileName, _downloadFileContent);
            }
            else
            {
                await AppUtility.BankflexUtilityImpl.ShowBankflexAlert(DraraRiaResx.label_information, DraraRiaResx.report_no_records_found, DraraRiaResx.btnOk);
            }
        }
    }
}
