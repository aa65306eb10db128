/*
 * Checks the transfer payment form, fetches fee and exchange figures from a web service, and turns
 * a scanned QR dictionary into a beneficiary name lookup. GetTransferFeeAmount sends the
 * commission request and passes the service's row list to
 * NativeMBGetCommissionAndEquivalentAmountResult. That handler copies rates and amounts into vm,
 * replaces them from a matching contract row when a contract number is set, and reruns
 * ValidateForm. The fee lookup and the name lookup share the flags isCommissionBeingRetrieved and
 * isBeneficiaryNameBeingRetrieved: each returns early on its own flag and waits on the other's.
 * ValidateForm's result drives vm.IsButtonEnable and vm.IsInputTransparent.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.Models;
using LorvaVel.Corporate.ViewModel.TransferToCABAcc;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;
using Com.DraraRia.Platform.Utils;
using Microsoft.Maui.ApplicationModel;
namespace LorvaVel.Corporate.Views.Transfer.TransferToCABAcc
{
	public partial class Payment
	{
		/// <summary>
		/// Sets each field's IsNotValid flag and returns whether the form may proceed, writing the
		/// same value to vm.IsButtonEnable and vm.IsInputTransparent. isValidCheck starts true, and
		/// each later block can only keep or lower it, because the reassigning branches also
		/// require its earlier value.
		/// </summary>
		private bool ValidateForm()
		{
			bool isValidCheck = true;
			// A visible upload size error makes the form invalid whatever the other fields hold.
			bool isMaxFileSizeCheck = !MaxUploadFileSizeError.IsVisible;
			vm.TransferFrom.IsNotValid = string.IsNullOrEmpty(vm.TransferFrom.Value);
			vm.DomesticBeneficiary.IsNotValid = string.IsNullOrEmpty(vm.DomesticBeneficiary.Value);
			vm.PaymentCurrency.IsNotValid = string.IsNullOrEmpty(vm.PaymentCurrency.Value);
			// AppUtility.ValidateAmount's result is stored as IsNotValid, so a true return marks
			// the amount as bad.
			vm.Amount.IsNotValid = AppUtility.ValidateAmount(vm.Amount.Value);
			vm.Notes.IsNotValid = string.IsNullOrEmpty(vm.Notes.Value);

			// Only a cross-currency transfer, where the source account currency differs from the
			// receiver currency, needs an exchange rate. A null or empty vm.ExchangeRate then
			// fails the form. With no account selected this check is skipped.
			if (vm.TransferFromItemSelected != null && !vm.TransferFromItemSelected.Currency.Equals(vm.ReceiverCurrency.Value))
			{
				isValidCheck = !string.IsNullOrEmpty(Convert.ToString(vm.ExchangeRate));
			}
			if (vm.IsContractLimitExceed)
			{
				isValidCheck = false;
			}
			// A future-dated transfer also needs a start date from RecurringControl.
			if (vm.IsFutureDated)
			{
				if (isValidCheck && RecurringControl.StartRecurringDate != null)
					isValidCheck = true;
				else
					isValidCheck = false;
			

			}
			// Recurring transfers need a frequency. vm.FrequencyItemSelected is dereferenced
			// without a null check, so it must be set whenever IsRecurringTransfer is true.
			if (vm.IsRecurringTransfer)
			{
				vm.Frequency.IsNotValid = string.IsNullOrEmpty(vm.FrequencyItemSelected.OptionValue);
				if (!RecurringControl.IsNoEndVisible)
				{
					// Runs only when the no-end option is hidden. For example, an end on the 5th
					// before a start on the 10th queues the date-order alert and fails validation.
					if (RecurringControl.EndRecurringDate < RecurringControl.StartRecurringDate)
					{
						// The alert is queued to the UI thread and not awaited, so validation
						// returns before the user dismisses it.
						MainThread.BeginInvokeOnMainThread(async () =>
					  {
						  await AppUtility.DrarariaUtilityImpl?.ShowDrarariaAlert(AppUtility.GetResouceValueForChannel("drararia"), DraraRiaResx.startdt_enddt_comparision_error, DraraRiaResx.btnOk, null, null, true, true, null, "RECURRING_DATE_ERROR");
					  });
						isValidCheck = false;
					}
				}
				// Both dates must be non-null even when the no-end option is visible, and an
				// upload size error also fails this branch.
				if (isMaxFileSizeCheck && isValidCheck && !vm.Frequency.IsNotValid && RecurringControl.StartRecurringDate != null && RecurringControl.EndRecurringDate != null)
					isValidCheck = true;
				else
					isValidCheck = false;
			}
		
			// Defaults to true, so an invalid amount skips the document check; the amount error
			// alone then disables the button.
			bool isFileUploaded = true;
			if (!vm.Amount.IsNotValid)
			{
				decimal equivalentAmount = default(decimal);
				// If no base-currency equivalent has been fetched yet, zero is passed to the
				// document rule.
				if (!string.IsNullOrEmpty(vm.EquivalentAmountInBaseCurrency))
					equivalentAmount = AppUtility.TryCastToDecimal(vm.EquivalentAmountInBaseCurrency);
				else
					equivalentAmount = default(decimal);
				// Utility.ValidateUploadedDocuemnt receives the equivalent amount,
				// documentValidationAmount, and whether the first image slot has a btnClassID.
				// FirstOrDefault must return an item here, so imageCollection needs at least one
				// entry.
				isFileUploaded = Utility.ValidateUploadedDocuemnt(equivalentAmount, documentValidationAmount, !string.IsNullOrEmpty(vm.imageCollection.FirstOrDefault().btnClassID));
			}
			if (vm.IsFromTemplate)
			{
				// The DomesticBeneficiary and PaymentCurrency flags set above do not enter this
				// result. ReceiverName and RecieverAccntNumberValidation are read here but not set
				// in this method.
				vm.IsInputTransparent = vm.IsButtonEnable = isMaxFileSizeCheck && !vm.TransferFrom.IsNotValid && !vm.Amount.IsNotValid && !vm.ReceiverName.IsNotValid && !vm.RecieverAccntNumberValidation.IsNotValid && !vm.Notes.IsNotValid && isValidCheck && isFileUploaded;
				return vm.IsButtonEnable;
			}
			else
			{
				vm.IsInputTransparent = vm.IsButtonEnable = (isMaxFileSizeCheck && !vm.TransferFrom.IsNotValid && !vm.Amount.IsNotValid && !vm.ReceiverName.IsNotValid && !vm.RecieverAccntNumberValidation.IsNotValid && !vm.Notes.IsNotValid) && isValidCheck && isFileUploaded;
				return vm.IsButtonEnable;
			}
		}
		public void InvokeScannerCode()
		{
		}
		/// <summary>
		/// Accepts the scan only if it carries the NATIONAL_PAYMENT_TRANSFER key; otherwise the
		/// invalid-image alert is shown. Each stage is logged to the device log service.
		/// </summary>
		protected void ParseScannedQR(BFDictionary<string, string> qrDict)
		{
			AppUtility.WebServiceManager.LogFromDeviceAsync("DraraRia > TransferToCABAccPayment - ParseScannedQR - QR_SCAN_DATA_0001", AppUtility.CurrentDevicePlatform, false, false, false);
			string valueToEval = string.Empty;
			if (qrDict.ContainsKey("NATIONAL_PAYMENT_TRANSFER"))
			{
				AppUtility.WebServiceManager.LogFromDeviceAsync("DraraRia > TransferToCABAcc - ParseScannedQR - Dictionay contains key NATIONAL_PAYMENT_TRANSFER", AppUtility.CurrentDevicePlatform, false, false, false);
				// Spaces are removed before checking, so "1234 5678" becomes "12345678".
				valueToEval = qrDict["NATIONAL_PAYMENT_TRANSFER"].ToString().Trim().Replace(" ", "");
				AppUtility.WebServiceManager.LogFromDeviceAsync("DraraRia > TransferToCABAcc - ParseScannedQR - NATIONAL_PAYMENT_TRANSFER: " + valueToEval, AppUtility.CurrentDevicePlatform, false, false, false);
				// The value must not be letters only, must consist of digits or hyphens, and must
				// be at most 16 characters. A passing value starts the name lookup, but the value
				// itself is not stored or passed on.
				if (!DataAnalyzer.IsLettersOnly(valueToEval) && DataAnalyzer.IsDigitsOrSpecialCharacter(valueToEval, "-") && valueToEval.Length <= 16)
				{
					GetBeneficiaryName();
				}
				else
				{
					AppUtility.DrarariaUtilityImpl?.ShowDrarariaAlert(AppUtility.GetResouceValueForChannel("drararia"), DraraRiaResx.qr_account_invalid_format, DraraRiaResx.btnOk, null, null, true, true);
				}
			}
			else
			{
				AppUtility.DrarariaUtilityImpl?.ShowDrarariaAlert(AppUtility.GetResouceValueForChannel("drararia"), DraraRiaResx.qr_scan_valid_image, DraraRiaResx.btnOk, null, null, true, true);
			}
		}
		
		/// <summary>
		/// As async void it cannot be awaited by callers; its figures arrive through
		/// NativeMBGetCommissionAndEquivalentAmountResult. Without a currency difference or
		/// feeIndicator, no request is sent and the amount serves as its own equivalent.
		/// </summary>
		public async void GetTransferFeeAmount()
		{
			if (isAmountBeingEdited)
			{
				isAmountBeingEdited = false;
			}
			// A call made while a fee request is in flight is dropped, not queued.
			if (isCommissionBeingRetrieved)
			{
				return;
			}

			// Template transfers skip the fee request and only revalidate.
			if (vm.IsFromTemplate)
			{
				vm.IsButtonEnable = ValidateForm();
				return;
			}
			// Blocks the calling thread in 100 ms steps until the name lookup clears its flag.
			// After 51 checks, about 5.1 seconds, it stops waiting and carries on.
			if (isBeneficiaryNameBeingRetrieved)
			{
				int counter = 0;
				while (true)
				{
					System.Threading.Thread.Sleep(100);
					counter++;
					if (!isBeneficiaryNameBeingRetrieved || counter > 50)
						break;
				}
			}
			// Compares the account currency with the payment currency's OptionText.
			// vm.TransferFromItemSelected and vm.PaymentCurrencyItemSelected must be non-null
			// here.
			if (!vm.TransferFromItemSelected.Currency.Equals(vm.PaymentCurrencyItemSelected.OptionText) || feeIndicator)
			{
				// Missing input only hides the loader after a 100 ms delay, with no alert.
				if (string.IsNullOrEmpty(vm.Amount.Value) || string.IsNullOrEmpty(vm.TransferFrom.Value) || string.IsNullOrEmpty(vm.DomesticBeneficiary.Value) || string.IsNullOrEmpty(vm.PaymentCurrency.Value) || !vm.IsAmountEnable)
				{
					MainThread.BeginInvokeOnMainThread(async () =>
					{
						await Task.Delay(100);
						AppUtility.DrarariaUtilityImpl?.HideLoader();
					});
				}
				else if (!string.IsNullOrEmpty(vm.Amount.Value) && !string.IsNullOrEmpty(vm.TransferFrom.Value) 
					&& !string.IsNullOrEmpty(vm.DomesticBeneficiary.Value) && !string.IsNullOrEmpty(vm.PaymentCurrency.Value) && vm.IsAmountEnable )
				{

					try
					{
						// If no record in vm.AllAccountList matches the selected account number,
						// no loader is shown and no request is sent.
						var selectedAccount = vm.AllAccountList.Where(i => i["1031"].Equals(vm.TransferFromItemSelected.AccountNumber)).FirstOrDefault();
						if (selectedAccount != null)
						{
							AppUtility.DrarariaUtilityImpl.ShowLoader(DraraRiaResx.loading_msg);

							ObservableCollection<Dictionary<string, string>> input = new ObservableCollection<Dictionary<string, string>>();
							// CALLEDFROM is CONTRACT only when a contract number is present and is
							// not the literal "Indicative"; otherwise it is empty.
							Dictionary<string, string> dictionary = new Dictionary<string, string>()
						{
							{"1253","TRANSFER_TO_SAME_BANK"},
							{"1036",vm.Amount.Value},
							{"1731",vm.ReceiverCurrency.Value},
							{"1078",vm.TransferFromItemSelected.AccountNumber},
							{"1754",vm.TransferFromItemSelected.Currency},
							{"2309",vm.ReceiverCurrency.Value},
							{"1017","62"},
							{"CALLEDFROM", !string.IsNullOrEmpty(vm.ContractsNumber.Value) && !vm.ContractsNumber.Value.Equals("Indicative") ? "CONTRACT" : string.Empty},
						};
							input.Add(dictionary);
							// Set before the await and cleared at the start of the result handler,
							// so repeat calls are rejected meanwhile.
							isCommissionBeingRetrieved = true;
							NativeMBGetCommissionAndEquivalentAmountResult(await AppUtility.WebServiceManager.NativeMBGetCommissionAndEquivalentAmountAsync(input));
						}
					}
					catch { }
				}
				else
				{
					MainThread.BeginInvokeOnMainThread(async () =>
					{
					await Task.Delay(100);
					AppUtility.DrarariaUtilityImpl?.HideLoader();
					});
					AppUtility.DrarariaUtilityImpl?.ShowDrarariaAlert("Information", "Please selected required values!", "Ok", null, null, true, true);
				}

				// Revalidates after the request, or after skipping it. If continue was pressed
				// before the fee arrived, it goes on to review.
				vm.IsButtonEnable = ValidateForm();
				if (isContinueClicked)
					MoveToReviewPage();
			}
			else
			{
				// Same-currency path: buy rate and equivalent amount both become the
				// culture-invariant form of the entered amount. Both priority currencies become
				// the payment currency's OptionValue.
				vm.Amount.IsNotValid = AppUtility.ValidateAmount(vm.Amount.Value);
				if (!vm.Amount.IsNotValid)
				{
					vm.BuyRate = Utility.ConvertToCultureInvariantAmount(vm.Amount.Value);
					vm.EquivalentAmount = Utility.ConvertToCultureInvariantAmount(vm.Amount.Value);
					vm.HighPriorityCurr = vm.PaymentCurrencyItemSelected.OptionValue;
					vm.LowPriorityCurr = vm.PaymentCurrencyItemSelected.OptionValue;
					vm.IsContractNumberToShow = false;
					vm.IsCrossCurrency = false;
				}
			}
		}

		/// <summary>
		/// Removes every character other than ASCII letters, digits and whitespace, then flags
		/// codes shorter than 15 characters. For example, "AB-12" becomes "AB12", length 4, so
		/// IsNotValid is true. An empty code leaves the flag unchanged.
		/// </summary>
		private void PromoCode_TextChanged(Object sender, EventArgs e)
		{
			Regex alphanumeric = new Regex("[^a-zA-Z0-9\\s]");
			if (!string.IsNullOrEmpty(vm.PromoCode.Value))
			{
				if (alphanumeric.IsMatch(vm.PromoCode.Value))
					vm.PromoCode.Value = alphanumeric.Replace(vm.PromoCode.Value.ToString(), string.Empty);
				vm.PromoCode.IsNotValid = vm.PromoCode.Value.Length < 15;
			}
		}

		/// <summary>
		/// Copies the first row whose "1017" field equals "102" into vm. The finally block always
		/// revalidates and hides the loader after 100 ms, even when copying throws.
		/// </summary>
		public void NativeMBGetCommissionAndEquivalentAmountResult(IList<BFDictionary<string, string>> rlist)
		{
			var reqObject = rlist;
			// Cleared first, so a new fee request can start even if handling below fails.
			isCommissionBeingRetrieved = false;
			try
			{
				if (!vm.HasException(reqObject))
				{
					if (reqObject.Any(x => x["1017"].Equals("102")))
					{
						BFDictionary<string, string> data = reqObject.First(x => x["1017"].Equals("102"));
						vm.ExchangeRate = data["1071"];
						vm.EquivalentAmountInBaseCurrency = data["1461"];
						vm.HashData = data["1554"];
						vm.TransferFee = data["1756"];
						// The fee is shown only when feeIndicator is on and the service returned a
						// fee.
						vm.IsFeeVisible = feeIndicator && !string.IsNullOrEmpty(vm.TransferFee);
						vm.TransferAmount = AppUtility.ConvertAmountToCurrencySpecific(string.IsNullOrEmpty(data["1073"]) ? "0.00" : data["1073"], data["1086"], false, true, false);
						vm.HighPriorityCurr = data["1561"];
						vm.LowPriorityCurr = data["1562"];
						vm.EquivalentAmount = data["1072"];
						vm.EquivalentAmountForReceiver = data["1072"];
						vm.EquiAmount = AppUtility.ConvertAmountToCurrencySpecific(string.IsNullOrEmpty(data["1072"]) ? "0.00" : vm.EquivalentAmount, data["1085"], false, true, false);
						vm.TotalDebitAmount = AppUtility.ConvertAmountToCurrencyWithRoundOff(data["1132"], data["1085"], false, true, false);
						// The transfer is cross-currency when both currency fields are present and
						// differ, and this drives the two rate-display flags.
						vm.IsCrossCurrency = !string.IsNullOrEmpty(data["1085"]) && !string.IsNullOrEmpty(data["1086"]) && !data["1085"].Equals(data["1086"]) ? true : false;
						if (vm.IsCrossCurrency)
						{
							vm.isShowRate = true;
							vm.isCrossCurr = true;
						}
						else
						{
							vm.isShowRate = false;
							vm.isCrossCurr = false;
						}
						
						vm.BuyRate = data["1073"];

						vm.SellRate = data["1072"];

						vm.BuyRateCurrency = data["1086"];
						vm.SellRateCurrency = data["1085"];
						
						vm.IsShowSummary = true;

						// The rate text pairs one unit of LowPriorityCurr with the rate formatted
						// for HighPriorityCurr.
						vm.DisplayRateConversion = $"{AppUtility.ConvertAmountToCurrencySpecific("1", vm.LowPriorityCurr, false, true, false)} = {AppUtility.ConvertExchangeRateToCurrencySpecific(data["1071"], vm.HighPriorityCurr)}";
						if (isContinueClicked)
							MoveToReviewPage();
						else
							MainThread.BeginInvokeOnMainThread(async () =>
							{
								await Task.Delay(100);
								AppUtility.DrarariaUtilityImpl?.HideLoader();
							});
						// A contract number replaces the service figures with the matching row
						// from vm.AllContractDBList; with no match the service values stay.
						if (!string.IsNullOrEmpty(vm.ContractsNumber.Value) && !string.IsNullOrEmpty(vm.ContractsNumber.Value))
						{
							var contractDetails = vm.AllContractDBList.Where(x => x["1127"].Equals(vm.ContractsNumber.Value)).FirstOrDefault();
							if (contractDetails != null)
							{
								vm.BuyRateCurrency = contractDetails["2373"];
								vm.SellRateCurrency = contractDetails["2374"];
								vm.ExchangeRate = contractDetails["1071"];
								vm.BuyRate = contractDetails["1044"];
								vm.SellRate = contractDetails["1045"];
								vm.HighPriorityCurr = contractDetails["1592"];
								vm.LowPriorityCurr = contractDetails["1591"];
								vm.HashData = contractDetails["1554"];
								vm.IsCrossCurrency = true;
								vm.IsShowSummary = true;
								var fromCurrOrder = Convert.ToInt32(contractDetails["2492"]);
								var toCurrOrder = Convert.ToInt32(contractDetails["2493"]);
								decimal amoutVal = default(decimal);
								// The contract's order fields choose the direction and swap the
								// priority currencies. For example, amount 1000 at rate 4 gives
								// 250 when the from-order is lower (1 vs 2), and 4000 otherwise.
								if (fromCurrOrder < toCurrOrder)
								{
									amoutVal = AppUtility.TryCastToDecimal(vm.Amount.Value) / AppUtility.TryCastToDecimal(vm.ExchangeRate);
									vm.HighPriorityCurr = contractDetails["2374"];
									vm.LowPriorityCurr = contractDetails["2373"];
								}
								else
								{
									amoutVal = AppUtility.TryCastToDecimal(vm.Amount.Value) * AppUtility.TryCastToDecimal(vm.ExchangeRate);
									vm.HighPriorityCurr = contractDetails["2373"];
									vm.LowPriorityCurr = contractDetails["2374"];
								}
								// The entered amount is compared with the contract's SellRate
								// value, and exceeding it sets IsContractLimitExceed, which makes
								// ValidateForm fail.
								if (AppUtility.TryCastToDecimal(vm.Amount.Value) > AppUtility.TryCastToDecimal(vm.SellRate))
								{
									vm.IsContractLimitExceed = true;

								}
								else
								{
									vm.IsContractLimitExceed = false;
								}
								vm.TransferAmount = AppUtility.ConvertAmountToCurrencySpecific(string.IsNullOrEmpty(vm.SellRate) ? "0.00" : vm.Amount.Value, vm.SellRateCurrency, false, true, false);
								vm.EquivalentAmount = amoutVal.ToString();
								vm.EquiAmount = AppUtility.ConvertAmountToCurrencySpecific(string.IsNullOrEmpty(amoutVal.ToString(CultureInfo.InvariantCulture)) ? "0.00" : amoutVal.ToString(CultureInfo.InvariantCulture), vm.BuyRateCurrency, false, true, false);
								vm.DisplayRateConversion = $"{AppUtility.ConvertAmountToCurrencySpecific("1", vm.LowPriorityCurr, false, true, false)} = {vm.ExchangeRate} {vm.HighPriorityCurr}";
								vm.TotalDebitAmount = AppUtility.ConvertAmountToCurrencyWithRoundOff(amoutVal.ToString(), vm.BuyRateCurrency, false, true, false);
								AppUtility.DrarariaUtilityImpl?.HideLoader();

							}
						}
					}
				}
				if (vm.HasException(reqObject))
				{
					// Service errors are handed to Utility.CheckForException together with this
					// page.
					Utility.CheckForException(reqObject, this);
				}
			}
			finally
			{
				vm.IsButtonEnable = ValidateForm();
				MainThread.BeginInvokeOnMainThread(async () =>
				{
					await Task.Delay(100);
					AppUtility.DrarariaUtilityImpl?.HideLoader();
				});
			}
		}

		/// <summary>
		/// Returns at once if a name lookup is running. Otherwise it waits up to about 5.1 seconds
		/// for a running fee request, shows the loader, and passes the response to
		/// NativeMBGetBeneficiaryNameResult.
		/// </summary>
		private async void GetBeneficiaryName()
		{
			if (isBeneficiaryNameBeingRetrieved)
			{
				return;
			}
			if (isCommissionBeingRetrieved)
			{
				int counter = 0;
				while (true)
				{
					System.Threading.Thread.Sleep(100);
					counter++;
					if (!isCommissionBeingRetrieved || counter > 50)
						break;
				}
			}
			AppUtility.DrarariaUtilityImpl.ShowLoader(DraraRiaResx.loading_msg);

			ObservableCollection<Dictionary<string, string>> input = new ObservableCollection<Dictionary<string, string>>();
			Dictionary<string, string> dictionary = new Dictionary<string, string>()
						{
							{"1253","TRANSFER_TO_SAME_BANK"},
							{"1031",""},
							{"1017","62"},
						};
			input.Add(dictionary);
			// Set before the await; GetTransferFeeAmount waits on this flag.
			isBeneficiaryNameBeingRetrieved = true;
			IList<BFDictionary<string, string>> response = await AppUtility.WebServiceManager.NativeMBGetBeneficiaryNameAsync(input);
			NativeMBGetBeneficiaryNameResult(response);
			// The loader is hidden only after the result handler returns.
			AppUtility.DrarariaUtilityImpl?.HideLoader();
		}

	}
}
