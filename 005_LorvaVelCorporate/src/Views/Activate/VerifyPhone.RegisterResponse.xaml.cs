/*
 * Processes the server reply to the phone-verification registration on the verify-phone page,
 * branching on the view model's resend flag. The reply's "object" string is parsed and its "data"
 * list read. A resend reply clears the flag, prints matching records and shows a toast. A first
 * reply saves values from the single record whose "1017" is "40", then either hides the loader or
 * logs in, depending on the device's biometric type. Static helpers read and write the flag with
 * null guards.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using LorvaVel.Corporate.ViewModel.Activate;
using LorvaVel.Shared;
using LorvaVel.Shared.Data;
using LorvaVel.Shared.Enum;
using LorvaVel.Shared.Resources;
using Microsoft.Maui.Controls;
namespace LorvaVel.Corporate.Views.Activate
{
	public partial class VerifyPhone : ContentPage, IQueryAttributable
	{
		private static readonly string TAG = typeof(VerifyPhone).Name;

		private async void HandleRegisterSubscriberVerifyPhoneResponse(Dictionary<string, object> response)
		{
			{
				List<BFDictionary<string, string>> datalist = AppUtility.GetStringToRespBody((string)response["object"])!["data"];
				// When vm is not a VerifyPhoneNumberViewModel, the helper returns (false, false),
				// so the else branch runs.
				if (GetIsResend(vm as VerifyPhoneNumberViewModel).Item1)
				{
					// Clearing the flag means a later reply to this handler is treated as a first
					// reply.
					SetIsResend(vm as VerifyPhoneNumberViewModel, false);
					// Records whose "1017" is "41" are only printed here; none of their values are
					// stored.
					datalist.Where((BFDictionary<string, string> x) => "41".Equals(x["1017"])).PrintEnumerable((BFDictionary<string, string> x) => x.Print());
					await AppUtility.ShowToastMessageAsync(BankFlexResx.otpResendMessage, null);
				}
				else
				{
					// SingleOrDefault throws if more than one record has "1017" equal to "40".
					BFDictionary<string, string> cdata = (from x in datalist
														  where "40".Equals(x["1017"] ?? string.Empty)
														  select x).SingleOrDefault();
					LorvaVelDatabase db = AppUtility.GetDatabaseAsync("HandleRegisterSubscriberVerifyPhoneResponse", 739).Result;
					// The reply's "1023" value is stored under property key "2302", while "1024"
					// and "1025" keep their own keys.
					db.CheckAndCreateOrUpdateAppProperty("2302", cdata["1023"], "HandleRegisterSubscriberVerifyPhoneResponse", 740);
					db.CheckAndCreateOrUpdateAppProperty("1024", cdata["1024"], "HandleRegisterSubscriberVerifyPhoneResponse", 741);
					// Stored lower-cased, or as an empty string when missing or empty.
					db.CheckAndCreateOrUpdateAppProperty("1025", (!string.IsNullOrEmpty(cdata["1025"])) ? cdata["1025"].ToLower() : string.Empty, "HandleRegisterSubscriberVerifyPhoneResponse", 742);
					// The PIN comes from the page's _data, not from the reply.
					db.CheckAndCreateOrUpdateAppProperty("USER_PIN", _data["USER_PIN"], "HandleRegisterSubscriberVerifyPhoneResponse", 743);
					// An unparsable value such as "abc" counts as BiometricType.None, so
					// PerformLogin runs. Any other type only hides the loader.
					if (!((BiometricType)(int.TryParse(AppUtility.DeviceSupportedBiometricType, out var supportedType) ? supportedType : (int)BiometricType.None)).Equals(BiometricType.None))
					{
						AppUtility.BankflexUtilityImpl?.HideLoader();
					}
					else
					{
						// The "1025" value passed here is not lower-cased, unlike the stored copy.
						PerformLogin(cdata["1023"], cdata["1024"], cdata["1025"]);
					}
				}
			}
		}

		/// <summary>
		/// The OTP is cleared before the alert. The label and focus are reset only after the
		/// alert's await completes.
		/// </summary>
		private async void DisplayBlockAlert()
		{
			ClearOTP();
			await vm.DisplayBlockAlert(this, BankFlexResx.label_account_blocked, BankFlexResx.msg_too_many_attempts, BankFlexResx.label_okay, vm.CloseApp);
			lblWrongOTP.IsVisible = false;
			txtCode0.Focus();
		}

		/// <summary>
		/// The second item is true only when a view model was given.
		/// </summary>
		private static (bool, bool) GetIsResend(VerifyPhoneNumberViewModel viewModel)
		{
			VerifyPhoneNumberViewModel verifyPhoneNumberViewModel = viewModel;
			if (viewModel is null)
			{
				return default((bool, bool));
			}
			return (verifyPhoneNumberViewModel.isResend, true);
		}

		/// <summary>
		/// Does nothing for a null view model.
		/// </summary>
		private static void SetIsResend(VerifyPhoneNumberViewModel viewModel, bool value)
		{
			VerifyPhoneNumberViewModel verifyPhoneNumberViewModel = viewModel;
			if (viewModel is null)
			{
				return;
			}
			verifyPhoneNumberViewModel.isResend = value;
		}

		private static object ToObject(VerifyPhoneNumberViewModel viewModel)
		{
			return viewModel;
		}

		/// <summary>
		/// Same behaviour as GetIsResend.
		/// </summary>
		private static (bool, bool) GetIsResend2(VerifyPhoneNumberViewModel viewModel)
		{
			VerifyPhoneNumberViewModel verifyPhoneNumberViewModel = viewModel;
			if (viewModel is null)
			{
				return default((bool, bool));
			}
			return (verifyPhoneNumberViewModel.isResend, true);
		}

		private static void SetIsResend2(VerifyPhoneNumberViewModel viewModel, bool value)
		{
			VerifyPhoneNumberViewModel verifyPhoneNumberViewModel = viewModel;
			if (viewModel is null)
			{
				return;
			}
			verifyPhoneNumberViewModel.isResend = value;
		}

		private static object ToObject2(VerifyPhoneNumberViewModel viewModel)
		{
			return viewModel;
		}

		private static (bool, bool) GetIsResend3(VerifyPhoneNumberViewModel viewModel)
		{
			VerifyPhoneNumberViewModel verifyPhoneNumberViewModel = viewModel;
			if (viewModel is null)
			{
				return default((bool, bool));
			}
			return (verifyPhoneNumberViewModel.isResend, true);
		}

		private static void SetIsResend3(VerifyPhoneNumberViewModel viewModel, bool value)
		{
			VerifyPhoneNumberViewModel verifyPhoneNumberViewModel = viewModel;
			if (viewModel is null)
			{
				return;
			}
			verifyPhoneNumberViewModel.isResend = value;
		}

		private static object ToObject3(VerifyPhoneNumberViewModel viewModel)
		{
			return viewModel;
		}
	}
}
