/*
 * Wallet-transfer and mobile top-up checks for favourites. NativeMBGetAllWalletResult stores the
 * wallet list in ewalletResponse and fills TransBundle. It then calls ValidateWalletID, whose
 * service reply goes to NativeMBValidateEWalletDetailsResult, which passes TransBundle and
 * ewalletResponse to RepeatEWalletTransfer. GetNumberDetails sends the first favourite's phone
 * number. NativeMBMobileNumberDetailsResult matches that number against the operator entries and
 * opens the top-up screen with the chosen merchant's data. Renaming a template and hiding the
 * keyboard on an outside tap are also handled here.
 */
namespace LorvaVel.Corporate.Views.Favorites
{
    public partial class FavoritesList : global::Microsoft.Maui.Controls.ContentPage, global::Microsoft.Maui.Controls.IQueryAttributable {
        public void NativeMBGetAllWalletResult(global::System.Collections.Generic.IList<global::LorvaVel.Shared.BFDictionary<string, string>> rList) {
			global::System.Collections.Generic.IList<global::LorvaVel.Shared.BFDictionary<string, string>> ParsedResponse = rList;
			if (vm.IsTransactionFacilityLockedIndicator(ParsedResponse)) {
				return;
			}
			// Work continues only when CheckForException returns true; otherwise the loader is
			// hidden and nothing else happens.
			if (global::LorvaVel.Corporate.Common.Utility.CheckForException(ParsedResponse, this, "", "", false, null, false, false)) {
				// At least one entry whose "1017" is "124" is needed to go on; without one, the
				// no_wallet_available alert is shown.
				if (global::System.Linq.Enumerable.Any(ParsedResponse, x => "124".Equals(x["1017"]))) {
					global::Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(() => {
						ewalletResponse = ParsedResponse;
						// TransBundle is filled only when it has no non-empty "1126" value, so a
						// merchant chosen earlier is kept.
						if (!((global::System.Collections.Generic.Dictionary<string, string>)TransBundle).ContainsKey("1126") || string.IsNullOrEmpty(TransBundle["1126"])) {
							// First throws if no entry has "1017" equal to "52", or if no "124"
							// entry below has a "1126" equal to that entry's BAKONG_MERCHANT_ID.
							string bakongMerchantId = global::System.Linq.Enumerable.First(ewalletResponse, x => x["1017"].Equals("52"))["BAKONG_MERCHANT_ID"];
							walletbillerDB = global::System.Linq.Enumerable.First(ewalletResponse, x => x["1017"].Equals("124") && x["1126"].Equals(bakongMerchantId));
							TransBundle["1126"] = global::System.Convert.ToString(walletbillerDB["1126"]);
							TransBundle["1578"] = global::System.Convert.ToString(walletbillerDB["1578"]);
							TransBundle["1125"] = global::System.Convert.ToString(walletbillerDB["1125"]);
							TransBundle["1579"] = global::System.Convert.ToString(walletbillerDB["1579"]);
							TransBundle["1581"] = global::System.Convert.ToString(walletbillerDB["1581"]);
							TransBundle["2005"] = global::System.Convert.ToString(walletbillerDB["2005"]);
							TransBundle["1882"] = global::System.Convert.ToString(walletbillerDB["1882"]);
						}
						// Validation runs whether or not TransBundle was just filled, and it needs
						// "1975" and "1579" to be present.
						ValidateWalletID();
					});
					return;
				}
				global::LorvaVel.Shared.AppUtility.DrarariaUtilityImpl?.HideLoader();
				global::Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(() => {
					global::LorvaVel.Shared.AppUtility.DrarariaUtilityImpl.ShowDrarariaAlert(global::Microsoft.Maui.ApplicationModel.AppInfo.Name, global::LorvaVel.Shared.Resources.DraraRiaResx.no_wallet_available, global::LorvaVel.Shared.Resources.DraraRiaResx.btnCapitalOK, null, null, true, true, null, "");
				});
				return;
			}
			global::LorvaVel.Shared.AppUtility.DrarariaUtilityImpl?.HideLoader();
		}
		private async void ValidateWalletID() {
			// EWalletID.Value is set from TransBundle["1975"], so the request below sends that
			// same value.
			EWalletID.Value = TransBundle["1975"];
			global::LorvaVel.Shared.AppUtility.DrarariaUtilityImpl?.ShowLoader(global::LorvaVel.Shared.Resources.DraraRiaResx.loading_msg);
			global::System.Collections.ObjectModel.ObservableCollection<global::System.Collections.Generic.Dictionary<string, string>> requestList = new global::System.Collections.ObjectModel.ObservableCollection<global::System.Collections.Generic.Dictionary<string, string>>();
			global::System.Collections.Generic.Dictionary<string, string> request = new global::System.Collections.Generic.Dictionary<string, string>();
			request.Add("1017", "62");
			request.Add("1253", "TRANSFER_LOCAL_WALLET");
			request.Add("1975", EWalletID.Value);
			request.Add("1579", TransBundle["1579"]);
			// The "1579" value is sent under both "1579" and "1977".
			request.Add("1977", TransBundle["1579"]);
			// The amount fields are added only when "1882" equals "5", ignoring case. "1515"
			// carries the "1036" amount after ConvertToCultureInvariantAmount.
			if (((global::System.Collections.Generic.Dictionary<string, string>)TransBundle).ContainsKey("1882") && !string.IsNullOrEmpty(TransBundle["1882"]) && TransBundle["1882"].Equals("5", global::System.StringComparison.InvariantCultureIgnoreCase)) {
				request.Add("1043", TransBundle["1043"]);
				request.Add("1036", TransBundle["1036"]);
				request.Add("1515", global::LorvaVel.Corporate.Common.Utility.ConvertToCultureInvariantAmount(TransBundle["1036"]));
			}
			requestList.Add(request);
			// Because this method is async void, its caller does not wait for the reply; the
			// result handler runs after the await.
			NativeMBValidateEWalletDetailsResult(await global::LorvaVel.Shared.AppUtility.WebServiceManager.NativeMBValidateEWalletDetailsAsync(requestList));
		}
		private void NativeMBValidateEWalletDetailsResult(global::System.Collections.Generic.IList<global::LorvaVel.Shared.BFDictionary<string, string>> rList) {
			global::System.Collections.Generic.IList<global::LorvaVel.Shared.BFDictionary<string, string>> response = rList;
			if (global::LorvaVel.Corporate.Common.Utility.CheckForException(response, this, "", "", false, null, false, false)) {
				// FirstOrDefault gives null when no entry has "1017" equal to "134", and that case
				// takes the else branch.
				global::LorvaVel.Shared.BFDictionary<string, string> bundle = global::System.Linq.Enumerable.FirstOrDefault(global::System.Linq.Enumerable.Where(response, x => x["1017"].Equals("134")));
				if (bundle is not null && bundle["1984"].Equals("00")) {
					// "1985" is split on '|'. For example, "A|B" sets "2035" to "A" and "1051" to
					// "B". Only the first two parts are read.
					string[] parts = bundle["1985"].Split('|', global::System.StringSplitOptions.None);
					TransBundle["2035"] = parts[0];
					if (!((global::System.Collections.Generic.Dictionary<string, string>)TransBundle).ContainsKey("1051")) {
						((global::System.Collections.Generic.Dictionary<string, string>)TransBundle).Add("1051", parts[1]);
					} else {
						TransBundle["1051"] = parts[1];
					}
					global::Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(() => {
						// ewalletResponse here is the list stored by NativeMBGetAllWalletResult
						// before validation began.
						global::LorvaVel.Shared.AppUtility.DrarariaUtilityImpl?.RepeatEWalletTransfer(applicableAccountDB, TransBundle, ewalletResponse);
					});
				} else {
					// With no "134" entry the alert shows an empty message; otherwise it shows the
					// "1985" text.
					string message = bundle is not null ? bundle["1985"] : string.Empty;
					global::Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(async () => {
						await global::LorvaVel.Shared.AppUtility.DrarariaUtilityImpl.ShowDrarariaAlert("INFORMATION", message, "OK", null, null, true, true, null, "");
					});
				}
				// The loader is hidden in both branches, but only when CheckForException returned
				// true.
				global::LorvaVel.Shared.AppUtility.DrarariaUtilityImpl?.HideLoader();
			}
		}
		private async void GetNumberDetails() {
			global::LorvaVel.Shared.AppUtility.DrarariaUtilityImpl?.ShowLoader(global::LorvaVel.Shared.Resources.DraraRiaResx.loading_msg);
			global::System.Collections.ObjectModel.ObservableCollection<global::System.Collections.Generic.Dictionary<string, string>> requestList = new global::System.Collections.ObjectModel.ObservableCollection<global::System.Collections.Generic.Dictionary<string, string>>();
			global::System.Collections.Generic.Dictionary<string, string> request = new global::System.Collections.Generic.Dictionary<string, string>();
			request["1017"] = "62";
			request["1253"] = "TOPUP_OTHER_NUMBER";
			// A request is sent only if the first favourite exists and has a phone number;
			// otherwise the loader is just hidden.
			if (vm.FavoriteListDataSourceTransfer != null && vm.FavoriteListDataSourceTransfer.Count > 0 && vm.FavoriteListDataSourceTransfer[0] is not null && !string.IsNullOrEmpty(vm.FavoriteListDataSourceTransfer[0].phoneNumber)) {
				string number = vm.FavoriteListDataSourceTransfer[0].phoneNumber.Replace(" ", "");
				// The check runs after spaces are removed. For example, "012 345 6" becomes
				// "0123456", which has 7 characters and is rejected.
				if (number.Length < 8) {
					global::Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(async () => {
						await global::LorvaVel.Shared.AppUtility.DrarariaUtilityImpl.ShowDrarariaAlert(global::LorvaVel.Shared.Resources.DraraRiaResx.Information_header_box, global::LorvaVel.Shared.Resources.DraraRiaResx.topup_favorite_phone_number_validation_msg, global::LorvaVel.Shared.Resources.DraraRiaResx.btnOk, null, null, true, true, null, "");
					});
					global::LorvaVel.Shared.AppUtility.DrarariaUtilityImpl?.HideLoader();
					return;
				}
				// The prefix is added only when the number does not already start with it, so it
				// is never added twice.
				if (!number.StartsWith(vm.PhoneNumberPrefix)) {
					number = vm.PhoneNumberPrefix + number;
				}
				request["1703"] = number;
				requestList.Add(request);
				NativeMBMobileNumberDetailsResult(await global::LorvaVel.Shared.AppUtility.WebServiceManager.NativeMBMobileNumberDetailsAsync(requestList));
			} else {
				global::LorvaVel.Shared.AppUtility.DrarariaUtilityImpl?.HideLoader();
			}
		}
		public void NativeMBMobileNumberDetailsResult(global::System.Collections.Generic.IList<global::LorvaVel.Shared.BFDictionary<string, string>> rList) {
			global::System.Collections.Generic.IList<global::LorvaVel.Shared.BFDictionary<string, string>> response = rList;
			// The loader is hidden first, so every later return leaves it hidden.
			global::LorvaVel.Shared.AppUtility.DrarariaUtilityImpl?.HideLoader();
			if (vm.IsTransactionFacilityLockedIndicator(response)) {
				return;
			}
			// Operator entries have "1017" equal to "TOPUP_OWN_MOBILE_PHONE"; limit entries have
			// "126". They are paired later by their "1126" value.
			global::System.Collections.Generic.List<global::LorvaVel.Shared.BFDictionary<string, string>> operators = global::System.Linq.Enumerable.ToList(global::System.Linq.Enumerable.Where(response, x => "TOPUP_OWN_MOBILE_PHONE".Equals(x["1017"])));
			global::System.Collections.Generic.IList<global::LorvaVel.Shared.BFDictionary<string, string>> limits = global::System.Linq.Enumerable.ToList(global::System.Linq.Enumerable.Where(response, x => "126".Equals(x["1017"])));
			string phoneNumber = string.Empty;
			bool found = false;
			// This rule differs from the one in GetNumberDetails. Here, a number whose first
			// character is "0" is kept without the prefix.
			if (vm.FavoriteListDataSourceTransfer[0].phoneNumber.Replace(" ", "").Substring(0, 1).Equals("0")) {
				phoneNumber = vm.FavoriteListDataSourceTransfer[0].phoneNumber.Replace(" ", "");
			} else {
				phoneNumber = vm.PhoneNumberPrefix + vm.FavoriteListDataSourceTransfer[0].phoneNumber.Replace(" ", "");
			}
			foreach (global::LorvaVel.Shared.BFDictionary<string, string> bfd in operators) {
				// "2018" gives how many leading digits to compare against the comma list in
				// "1807". For example, with "2018" set to "3", "012345678" is tested by "012".
				if (!global::System.Linq.Enumerable.Contains(bfd["1807"].Split(',', global::System.StringSplitOptions.None), phoneNumber.Substring(0, global::System.Convert.ToInt32(bfd["2018"])))) {
					continue;
				}
				string[] allowedLengths = bfd["1806"].Split(',', global::System.StringSplitOptions.None);
				int length = phoneNumber.Replace(" ", "").Length;
				// When the length is not in the comma list "1806", the loop stops and no later
				// operator is tried. For example, with "9,10", a 9-character number passes.
				if (global::System.Array.IndexOf(allowedLengths, length.ToString()) <= -1) {
					break;
				}
				// The button is enabled once prefix and length match, even when no limit entry
				// exists and found stays false.
				vm.IsButtonEnable = true;
				if (!global::System.Linq.Enumerable.Any(limits, x => x["1126"].Equals(bfd["1126"]))) {
					break;
				}
				global::System.Collections.Generic.Dictionary<string, string> limit = global::System.Linq.Enumerable.First(limits, x => x["1126"].Equals(bfd["1126"]));
				found = true;
				vm.MerchantName = bfd["1125"];
				vm.PredefinedAmount = bfd["1794"];
				vm.MerchantCategory = bfd["1578"];
				vm.MerchantID = bfd["1126"];
				vm.MinnimumAmount = limit["1849"];
				vm.MaximumAmount = limit["1850"];
				global::Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(() => {
					// The order of topUpData is number, name, category, predefined amount,
					// merchant ID, minimum, maximum.
					global::System.Collections.Generic.IList<string> topUpData = new global::System.Collections.Generic.List<string>() { phoneNumber.Replace(" ", ""), vm.MerchantName, vm.MerchantCategory, vm.PredefinedAmount, vm.MerchantID, vm.MinnimumAmount, vm.MaximumAmount };
					global::LorvaVel.Shared.AppUtility.DrarariaUtilityImpl?.PushOpenTopUpScreen(topUpData, "TOPUP_OTHER_NUMBER");
				});
				break;
			}
			// If no operator matched with a limit, the top-up number is flagged as not valid and
			// no screen is opened.
			if (!found) {
				vm.TopupNumber.IsNotValid = true;
			}
		}
		private void RenameTemplate() {
			// The transfer list is cleared first, so it holds only the favourites whose uppercased
			// ToTransferType equals SelectedTemplate.
			vm.FavoriteListDataSourceTransfer.Clear();
			foreach (global::LorvaVel.Shared.Models.FavoriteListModel item in global::System.Linq.Enumerable.Where(vm.FavoriteListDataSource, x => x.ToTransferType.ToUpper().Equals(vm.SelectedTemplate))) {
				vm.FavoriteListDataSourceTransfer.Add(item);
			}
			global::LorvaVel.Shared.AppUtility.DrarariaUtilityImpl?.PushOpenRenameTemplate(vm.FavoriteListDataSourceTransfer);
		}
		/// <summary>
		/// A tap outside the input fields only hides the keyboard.
		/// </summary>
		private void OuterAreaTapGestureRecognizer(object sender, global::System.EventArgs e) {
			global::LorvaVel.Shared.AppUtility.AppImpl.HideKeyboard();
		}
	}
}
