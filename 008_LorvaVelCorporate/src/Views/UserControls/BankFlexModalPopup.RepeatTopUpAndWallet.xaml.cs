/*
 * Repeats an earlier mobile top-up or e-wallet transfer from this popup by querying the web
 * service and handing prepared data to the platform utility. For mobile top-ups,
 * NativeMBMobileNumberDetailsResult matches the saved phone number against the prefix and length
 * lists of top-up rows and passes an ordered parameter list to RepeatTopUpMobile. For wallets,
 * GetAllWallet fetches wallet data, and NativeMBGetAllWalletResult stores it in ewalletResponse
 * and fills applicableAccountDB with accounts enriched from AccountBalanceResponseList.
 * ValidateWalletID then sends a validation request, and its result calls RepeatEWalletTransfer
 * with the data gathered by the earlier steps. setButtonStyle applies a language-specific style to
 * four button labels.
 */
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;
using System.Linq;
using System.Collections.ObjectModel;
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.ViewModel.BankFlexModalPopup;
using LorvaVel.Shared;
using CommunityToolkit.Maui.Views;

namespace LorvaVel.Corporate.Views.UserControls;

public partial class BankFlexModalPopup : ContentPage, IQueryAttributable {

    /// <summary>
    /// Picks the first top-up row whose prefix matches the saved phone number, checks the number's
    /// length and the merchant, and starts the repeat top-up on the main thread.
    /// </summary>
    public void NativeMBMobileNumberDetailsResult(IList<BFDictionary<string,string>> rsList)
    {
        AppUtility.BankflexUtilityImpl?.HideLoader();
        // Rows are split by their "1017" value: one set holds candidate top-up rows, the other
        // holds merchant rows that are joined on "1126".
        IList<BFDictionary<string, string>> ewallet = rsList.Where(x => "TOPUP_OWN_MOBILE_PHONE".Equals(x["1017"])).ToList();
        IList<BFDictionary<string, string>> applicableMerchant = rsList.Where(x => "126".Equals(x["1017"])).ToList();

        string phoneNumber = _vm.Response["1241"];
        string serviceType = _vm.Response["1444"];
        foreach (BFDictionary<string, string> bfd in ewallet)
        {
            string[] arrPrefix = bfd["1807"].Split(',');
            // The prefix length comes from "2018". For "2018" = "3" and phone "012 345 678",
            // Substring gives "012", which must appear in the comma list "1807", such as
            // "012,015". A phone number shorter than that count makes Substring throw.
            if (arrPrefix.Contains(phoneNumber.Substring(0, Convert.ToInt32(bfd["2018"]))))
            {

                // Length is counted after spaces are removed, so "012 345 678" gives "9", which
                // must appear in "1806", such as "9,10". A merchant row with the same "1126" must
                // also exist.
                if(Array.IndexOf(bfd["1806"].Split(','), phoneNumber.Replace(" ", "").Length.ToString()) > -1 && applicableMerchant.Any(x => x["1126"].Equals(bfd["1126"])))
                {
                    // First cannot throw here because the Any above tested the same condition.
                    var SelectedMerchantValidation = applicableMerchant.Where(x => x["1126"].Equals(bfd["1126"])).First();

                    MainThread.BeginInvokeOnMainThread(async () =>
                    {
                        // RepeatTopUpMobile reads these values by position, so their order must be
                        // kept.
                        IList<string> param = new List<string>{
                            phoneNumber.Replace(" ", ""),
                            bfd["1125"],
                            bfd["1578"],
                            bfd["1794"],
                            bfd["1126"],
                            SelectedMerchantValidation["1849"],
                            SelectedMerchantValidation["1850"],
                            "true",
                            _vm.Response["1762"],
                            _vm.Response["1036"]
                        };
                        AppUtility.BankflexUtilityImpl?.RepeatTopUpMobile(param, serviceType);
                    });

                }
                // The loop stops at the first prefix match even when the length or merchant check
                // failed, so later rows are never tried.
                break;

            }
        }
        // The binding is reset to _vm whether or not a row matched.
        BindingContext = _vm;
    }


    /// <summary>
    /// Requests transfer-screen data for wallet transfers and passes the result straight to its
    /// handler.
    /// </summary>
    private async void GetAllFromAccountForEWallet()
    {
        AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
        ObservableCollection<Dictionary<string, string>> request = new ObservableCollection<Dictionary<string, string>>
        {
            new Dictionary<string, string>
            {
                ["1017"] = "62",
                ["1253"] = "TRANSFER_LOCAL_WALLET"

            }
        };
        var rsDb = await AppUtility.WebServiceManager.NativeMBPrepareTransferScreenAsync(request);
        NativeMBPrepareTransferEWalletScreenResult(rsDb);
    }

    /// <summary>
    /// Keeps the "44" rows whose "1031", "1039" and "1033" values all equal those of a "44" row in
    /// AccountBalanceResponseList. For each such row, it adds a copy carrying that balance row's
    /// "1584".
    /// </summary>
    private async void NativeMBPrepareTransferEWalletScreenResult(IList<BFDictionary<string,string>> rsList)
    {
		var rsDb = rsList;
		if (Utility.CheckForException(rsDb, this))
		{
			if (rsDb.Any(x => "44".Equals(x["1017"])))
			{
				applicableAccountDB ??= new List<BFDictionary<string, string>>();

				if (AppUtility.AccountBalanceResponseList == null)
				{
					// The balance request is awaited and cached, so the loop below runs against
					// the loaded AccountBalanceResponseList.
					await AppUtility.WebServiceManager.NativeMBGetAccountWithBalanceAsync();
				}

				foreach (BFDictionary<string, string> account in rsDb.Where(x => "44".Equals(x["1017"])))
				{
					// If the balance list is still null after the fetch, every account is skipped.
					if (AppUtility.AccountBalanceResponseList != null && AppUtility.AccountBalanceResponseList.Any(x => "44".Equals(x["1017"]) && account["1031"].Equals(x["1031"]) && account["1039"].Equals(x["1039"]) && account["1033"].Equals(x["1033"])))
					{
						// A copy is made so that "1584" is set without changing the row in rsList.
						BFDictionary<string, string> modifiedAccount = new BFDictionary<string, string>(account);
						modifiedAccount["1584"] = AppUtility.AccountBalanceResponseList.First(x => "44".Equals(x["1017"]) && account["1031"].Equals(x["1031"]) && account["1039"].Equals(x["1039"]) && account["1033"].Equals(x["1033"]))["1584"];
						// Rows are appended, so entries from an earlier call remain.
						applicableAccountDB.Add(modifiedAccount);
					}
				}
			}
		}
		AppUtility.BankflexUtilityImpl?.HideLoader();
    }


	/// <summary>
	/// Same request as GetAllFromAccountForEWallet but without "1253"; the result goes to
	/// NativeMBGetAllWalletResult.
	/// </summary>
	private async void GetAllWallet()
	{
     
		AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
		ObservableCollection<Dictionary<string, string>> request = new ObservableCollection<Dictionary<string, string>>
		{
			new Dictionary<string, string>
			{
				["1017"] = "62"

			}
		};
		var rsDb = await AppUtility.WebServiceManager.NativeMBGetAllWalletAsync(request);
        NativeMBGetAllWalletResult(rsDb);
    }
    public async void NativeMBGetAllWalletResult(IList<BFDictionary<string, string>> rsList)
    {
		var rsDb = rsList;
		// Returns at once when the view model reports a locked facility.
		if(_vm.IsTransactionFacilityLockedIndicator(rsDb))
		{
			return;
		}
		if (Utility.CheckForException(rsDb, this))
        {
			if (rsDb.Any(x => "124".Equals(x["1017"])))
			{
				// Kept so that NativeMBValidateEWalletDetailsResult can pass it to
				// RepeatEWalletTransfer.
				ewalletResponse = rsDb;
				if (rsDb.Any(x => "44".Equals(x["1017"])))
				{
					applicableAccountDB ??= new List<BFDictionary<string, string>>();

					if (AppUtility.AccountBalanceResponseList == null)
					{
						await AppUtility.WebServiceManager.NativeMBGetAccountWithBalanceAsync();
					}

					// Same three-key join with the balance list as in
					// NativeMBPrepareTransferEWalletScreenResult.
					foreach (BFDictionary<string, string> account in rsDb.Where(x => "44".Equals(x["1017"])))
					{
						if (AppUtility.AccountBalanceResponseList != null && AppUtility.AccountBalanceResponseList.Any(x => "44".Equals(x["1017"]) && account["1031"].Equals(x["1031"]) && account["1039"].Equals(x["1039"]) && account["1033"].Equals(x["1033"])))
						{
							BFDictionary<string, string> modifiedAccount = new BFDictionary<string, string>(account);
							modifiedAccount["1584"] = AppUtility.AccountBalanceResponseList.First(x => "44".Equals(x["1017"]) && account["1031"].Equals(x["1031"]) && account["1039"].Equals(x["1039"]) && account["1033"].Equals(x["1033"]))["1584"];
							applicableAccountDB.Add(modifiedAccount);
						}
					}
				}
				// Returns before the HideLoader below, since ValidateWalletID shows the loader
				// again and its result hides it.
				ValidateWalletID();
				return;
			}
			else
			{
				// With no "124" row, the loader is hidden and a no-wallet alert is shown.
				AppUtility.BankflexUtilityImpl?.HideLoader();
				MainThread.BeginInvokeOnMainThread(() =>
				{
					AppUtility.BankflexUtilityImpl?.ShowBankflexAlert(AppInfo.Name, BankFlexResx.no_wallet_available, BankFlexResx.btnCapitalOK);
				});
				return;
			}
        }
		AppUtility.BankflexUtilityImpl?.HideLoader();
    }

	private async void ValidateWalletID()
	{
		AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
        // The wallet ID from the response is shown in EwalletID and echoed into the request.
        EwalletID.Value = _vm.Response["1975"];           
		ObservableCollection<Dictionary<string, string>> request = new ObservableCollection<Dictionary<string, string>>();
        request.Add(new Dictionary<string, string>
        {
            ["1017"] = "62",
            ["1253"] = "TRANSFER_LOCAL_WALLET",
            ["1975"] = EwalletID.Value,
            ["1579"] = _vm.Response["1579"],
            ["1977"] = _vm.Response["1579"]
        });
		// Amount fields are added only when "2111" is exactly "TRUE", compared case-sensitively.
		// "1515" carries "1036" converted to a culture-invariant amount.
		if(_vm.Response.ContainsKey("2111") && _vm.Response["2111"].Equals("TRUE"))
		{
            request[0].Add("1043", _vm.Response["1043"]);
            request[0].Add("1036", _vm.Response["1036"]);
            request[0].Add("1515", Utility.ConvertToCultureInvariantAmount(_vm.Response["1036"]));
        }		

		var rsDb = await AppUtility.WebServiceManager.NativeMBValidateEWalletDetailsAsync(request);
        NativeMBValidateEWalletDetailsResult(rsDb);
    }
	private void NativeMBValidateEWalletDetailsResult(IList<BFDictionary<string, string>> rsList)
	{
		var rsDb = rsList;
		if (Utility.CheckForException(rsDb, this))
		{
			var bundle = rsDb.Where(x=>x["1017"].Equals("134")).FirstOrDefault();
			// Code "00" in 1984 means the wallet was accepted; 1985 then holds two values split on
			// '|', and a missing second part leaves 1051 empty.
			if(bundle!=null&&bundle["1984"].Equals("00"))
			{
				// For "1985" = "AB|CD", "2035" becomes "AB" and "1051" becomes "CD".
				var readNameParams = bundle["1985"].Split('|');
				_vm.Response["2035"] = readNameParams[0];
				// 1051 is set or replaced, so validating the same response twice keeps one entry.
				_vm.Response["1051"] = readNameParams.Length > 1 ? readNameParams[1] : string.Empty;
				MainThread.BeginInvokeOnMainThread(async () =>
				{
					// Relies on applicableAccountDB and ewalletResponse having been filled by
					// NativeMBGetAllWalletResult.
					AppUtility.BankflexUtilityImpl?.RepeatEWalletTransfer(applicableAccountDB, _vm.Response, ewalletResponse);
				});
			}
			else { 
			MainThread.BeginInvokeOnMainThread(async () =>
				{
					 // When no 134 row exists, bundle is null here and the message is left empty.
					 await AppUtility.BankflexUtilityImpl?.ShowBankflexAlert("INFORMATION", bundle?["1985"] ?? string.Empty,"OK");
				});
			}
			// Runs after either branch has posted its main-thread work, so the loader may hide
			// before the alert or transfer appears.
			AppUtility.BankflexUtilityImpl?.HideLoader();

		}
	}


	/// <summary>
	/// Only "km", "zh" and "fr" get a style here; other languages keep the labels' existing style.
	/// </summary>
	private void setButtonStyle()
	{
		switch (AppUtility.DEVICE_CULTURE.TwoLetterISOLanguageName)
		{
			case "km":
				// The as cast gives null if the resource is not a Style.
				lblSharePDF.Style = AppUtility.MergedDictionaries["Styles"]["ModalPopupButtonTextKM"] as Style;
				lblRepeat.Style = AppUtility.MergedDictionaries["Styles"]["ModalPopupButtonTextKM"] as Style;
				lblShare.Style = AppUtility.MergedDictionaries["Styles"]["ModalPopupButtonTextKM"] as Style;
				lblSave.Style = AppUtility.MergedDictionaries["Styles"]["ModalPopupButtonTextKM"] as Style;
				break;
			case "zh":
				lblSharePDF.Style = AppUtility.MergedDictionaries["Styles"]["ModalPopupButtonTextZH"] as Style;
				lblRepeat.Style = AppUtility.MergedDictionaries["Styles"]["ModalPopupButtonTextZH"] as Style;
				lblShare.Style = AppUtility.MergedDictionaries["Styles"]["ModalPopupButtonTextZH"] as Style;
				lblSave.Style = AppUtility.MergedDictionaries["Styles"]["ModalPopupButtonTextZH"] as Style;
				break;
			case "fr":
				lblSharePDF.Style = AppUtility.MergedDictionaries["Styles"]["ModalPopupButtonTextFR"] as Style;
				lblRepeat.Style = AppUtility.MergedDictionaries["Styles"]["ModalPopupButtonTextFR"] as Style;
				lblShare.Style = AppUtility.MergedDictionaries["Styles"]["ModalPopupButtonTextFR"] as Style;
				lblSave.Style = AppUtility.MergedDictionaries["Styles"]["ModalPopupButtonTextFR"] as Style;
				break;

		}
	}
}
