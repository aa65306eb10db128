/*
 * Builds the ordered list of request records for validating a bill payment and handles the reply.
 * The reply either leads to a review screen or returns the form to an editable state. The same
 * part also covers QR scanning: the camera permission flow and parsing a scanned value into the
 * consumer number. The methods share page state: `vm`, `billerDB`, `paymentMap`, `emaResponseDB`,
 * `commisionExchangeRateDB`, `requestList` and `recurringPayment`. `CreateBundleForValidate` fills
 * `requestList`, and the validation reply then arrives through
 * `NativeMBMaintainInstructionCreateBillPaymentResult`. When its check returns true, that method
 * hands off to `ExecuteCodeAfterAmountLimitCheck2`, which builds both confirmation models and
 * navigates to "BillPaymentReview".
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.Models;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;
using Com.DraraRia.Platform.Utils;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Devices;

namespace LorvaVel.Corporate.Views.BillPayment;

public partial class BillPaymentMerchantInfo : IQueryAttributable
{
	/// <summary>
	/// Fills `requestList` in a fixed order: one record per merchant field, then three records each
	/// tagged by its own "1017" value, then `recurringPayment` if present. `billerDB` and
	/// `paymentMap` are read by direct key, so they must already hold every key used here.
	/// `emaResponseDB` and `commisionExchangeRateDB` may be null and are guarded at each read.
	/// </summary>
	private void CreateBundleForValidate()
	{
		// A fresh collection on every call keeps records from an earlier validation attempt out of
		// the new request.
		requestList = new ObservableCollection<Dictionary<string, string>>();

        foreach (var item in billPaymentMerchantFieldList)
        {
            BFDictionary<string,string> merchantsRequest = new BFDictionary<string,string>();
            merchantsRequest.Add("1017","125");
            merchantsRequest.Add("1810","1");
            merchantsRequest.Add("1141",item.FieldName);
            // Amount fields carry the debit amount as entered. Every other field carries the
            // consumer number with spaces removed, so "1234 5678" becomes "12345678".
            merchantsRequest.Add("1195",item.IsAmountField? vm.DebitAmount.Value : vm.ConsumerNumber.Value.Replace(" ",""));

            requestList.Add(merchantsRequest);
        }

        BFDictionary<string,string> emaPaymentSpecificDataRequest = new BFDictionary<string,string>();
		emaPaymentSpecificDataRequest.Add("1017","36");
        // Falls back to "0.00" when there is no commission data or the value is empty.
        emaPaymentSpecificDataRequest.Add("1557",commisionExchangeRateDB != null && !string.IsNullOrEmpty(commisionExchangeRateDB["1756"]) ? commisionExchangeRateDB["1756"] : "0.00");
        // Currency fallback chain: the response currency first, then the selected debit currency,
        // then the currency of the pay-from account. The same chain is repeated for keys "1992",
        // "1043" and "1216" below.
        emaPaymentSpecificDataRequest.Add("1731",emaResponseDB != null && !string.IsNullOrEmpty(emaResponseDB["1043"]) ? emaResponseDB["1043"] : (!string.IsNullOrEmpty(vm.SelectedDebitCurrency) ? vm.SelectedDebitCurrency : vm.PayFromItemSelected.Currency));
        // Uses `ContainsKey` here because "1877" may be absent from `billerDB`. The other
        // `billerDB` keys in this method are indexed directly.
        emaPaymentSpecificDataRequest.Add("1581",billerDB.ContainsKey("1877") && !string.IsNullOrEmpty(billerDB["1877"]) ? billerDB["1877"] : string.Empty);
        emaPaymentSpecificDataRequest.Add("1809",string.Empty);
        emaPaymentSpecificDataRequest.Add("1810","1");
        emaPaymentSpecificDataRequest.Add("1990",billerDB["1579"]);
        emaPaymentSpecificDataRequest.Add("1811",billerDB["1579"]); //BillerCode
        emaPaymentSpecificDataRequest.Add("1991",paymentMap["1993"]); // paymentData.MerchantCategoryCode
        emaPaymentSpecificDataRequest.Add("1992",emaResponseDB != null && !string.IsNullOrEmpty(emaResponseDB["1043"]) ? emaResponseDB["1043"] : (!string.IsNullOrEmpty(vm.SelectedDebitCurrency) ? vm.SelectedDebitCurrency : vm.PayFromItemSelected.Currency)); // paymentData.MerchantCurrency
        emaPaymentSpecificDataRequest.Add("1126",billerDB["1126"]); // BillerID 
        emaPaymentSpecificDataRequest.Add("1732",commisionExchangeRateDB != null && !string.IsNullOrEmpty(commisionExchangeRateDB["1132"]) ? commisionExchangeRateDB["1132"] : "0.00"); // Crossrate display
        // This and each of the following response-derived values copy the reply field when
        // `emaResponseDB` exists and the field is non-empty; otherwise they use an empty string.
        emaPaymentSpecificDataRequest.Add("1917",emaResponseDB != null && !string.IsNullOrEmpty(emaResponseDB["1917"]) ? emaResponseDB["1917"] : string.Empty);
        emaPaymentSpecificDataRequest.Add("1036",paymentMap["1036"]);
        emaPaymentSpecificDataRequest.Add("1022",emaResponseDB != null && !string.IsNullOrEmpty(emaResponseDB["1022"]) ? emaResponseDB["1022"] : string.Empty); // Local Time
        emaPaymentSpecificDataRequest.Add("1149",emaResponseDB != null && !string.IsNullOrEmpty(emaResponseDB["1149"]) ? emaResponseDB["1149"] : string.Empty); // RetrievalReferenceNumber
        emaPaymentSpecificDataRequest.Add("1978",emaResponseDB != null && !string.IsNullOrEmpty(emaResponseDB["1978"]) ? emaResponseDB["1978"] : string.Empty); //InternalRetrievalRefNum
        emaPaymentSpecificDataRequest.Add("1979",emaResponseDB != null && !string.IsNullOrEmpty(emaResponseDB["1979"]) ? emaResponseDB["1979"] : string.Empty); //InternalSystemTraceNum
        emaPaymentSpecificDataRequest.Add("1076",emaResponseDB != null && !string.IsNullOrEmpty(emaResponseDB["1076"]) ? emaResponseDB["1076"] : string.Empty); //System Trace AuditNumber
        emaPaymentSpecificDataRequest.Add("1980",emaResponseDB != null && !string.IsNullOrEmpty(emaResponseDB["1980"]) ? emaResponseDB["1980"] : string.Empty); //NetworkIdentifierCode
        emaPaymentSpecificDataRequest.Add("2552",emaResponseDB != null && !string.IsNullOrEmpty(emaResponseDB["2552"]) ? emaResponseDB["2552"] : string.Empty); //MID
        emaPaymentSpecificDataRequest.Add("1981",emaResponseDB != null && !string.IsNullOrEmpty(emaResponseDB["1981"]) ? emaResponseDB["1981"] : string.Empty); //TID
        emaPaymentSpecificDataRequest.Add("1982",emaResponseDB != null && !string.IsNullOrEmpty(emaResponseDB["1982"]) ? emaResponseDB["1982"] : string.Empty); //Acquired Institution ID
        emaPaymentSpecificDataRequest.Add("1983",emaResponseDB != null && !string.IsNullOrEmpty(emaResponseDB["1983"]) ? emaResponseDB["1983"] : string.Empty); //FRUIT Unique ID
        requestList.Add(emaPaymentSpecificDataRequest);

        BFDictionary<string,string> emaPaymentDataRequest = new BFDictionary<string,string>();
		emaPaymentDataRequest.Add("1017", "22");
		emaPaymentDataRequest.Add("1626","");
		emaPaymentDataRequest.Add("1909", string.Empty);
		emaPaymentDataRequest.Add("1910", "False");
		emaPaymentDataRequest.Add("1436",paymentMap["1436"]);
		emaPaymentDataRequest.Add("1437",paymentMap["1437"]);
		emaPaymentDataRequest.Add("1438", "Confirm");
		emaPaymentDataRequest.Add("1439",InstructionId);
		emaPaymentDataRequest.Add("1440",AdhocInstructionId);
		emaPaymentDataRequest.Add("1473", InstructionStatus);
		emaPaymentDataRequest.Add("1123", "1");
		emaPaymentDataRequest.Add("1444", "PAYMENT");
        // The same current-date string goes into four keys of this record.
        emaPaymentDataRequest.Add("1442", LorvaVel.Shared.AppUtility.CurrentDate);
        emaPaymentDataRequest.Add("2423", LorvaVel.Shared.AppUtility.CurrentDate);
        emaPaymentDataRequest.Add("1911", LorvaVel.Shared.AppUtility.CurrentDate);
        emaPaymentDataRequest.Add("1550", LorvaVel.Shared.AppUtility.CurrentDate);
		emaPaymentDataRequest.Add("1067",paymentMap["1067"]);
		emaPaymentDataRequest.Add("1043",emaResponseDB != null && !string.IsNullOrEmpty(emaResponseDB["1043"]) ? emaResponseDB["1043"] : (!string.IsNullOrEmpty(vm.SelectedDebitCurrency) ? vm.SelectedDebitCurrency : vm.PayFromItemSelected.Currency));
		emaPaymentDataRequest.Add("1036",paymentMap["1036"]);
		emaPaymentDataRequest.Add("1912",paymentMap["1067"]);
		emaPaymentDataRequest.Add("1446",paymentMap["1446"]);
		emaPaymentDataRequest.Add("1448",paymentMap["1448"]);
		emaPaymentDataRequest.Add("1447",paymentMap["1447"]);
		// Spaces are stripped from "1078" in this record. The validate record further down passes
		// the same `paymentMap` value unchanged.
		emaPaymentDataRequest.Add("1078",Convert.ToString(paymentMap["1078"]).Replace(" ",""));
		emaPaymentDataRequest.Add("1449", string.Empty);
		emaPaymentDataRequest.Add("1083",paymentMap["1083"]);
		emaPaymentDataRequest.Add("1450",paymentMap["1083"]);
		emaPaymentDataRequest.Add("1064", paymentMap["1064"]);
		emaPaymentDataRequest.Add("2010","IS_VALIDATE");
		requestList.Add(emaPaymentDataRequest);

        BFDictionary<string,string> emaPaymentValidateRequest = new BFDictionary<string,string>();
		emaPaymentValidateRequest.Add("1017", "129");
		emaPaymentValidateRequest.Add("1123", string.Empty);
		emaPaymentValidateRequest.Add("1446",paymentMap["1446"]);
		emaPaymentValidateRequest.Add("1448",paymentMap["1448"]);
		emaPaymentValidateRequest.Add("1447",paymentMap["1447"]);
		emaPaymentValidateRequest.Add("1078",paymentMap["1078"]);
		emaPaymentValidateRequest.Add("1449", string.Empty);
		emaPaymentValidateRequest.Add("1083",paymentMap["1083"]);
		emaPaymentValidateRequest.Add("1450",paymentMap["1450"]);
		emaPaymentValidateRequest.Add("1064",paymentMap["1064"]);
		emaPaymentValidateRequest.Add("1079",paymentMap["1079"]);
        emaPaymentValidateRequest.Add("1451",paymentMap["1451"]);	
		// `CurrentDate` must match "yyyyMMdd" exactly, or `ParseExact` throws a `FormatException`.
		// The value sent is the tick count of midnight on that day.
		emaPaymentValidateRequest.Add("1913", DateTime.ParseExact(LorvaVel.Shared.AppUtility.CurrentDate, "yyyyMMdd", null).Ticks.ToString());
		emaPaymentValidateRequest.Add("1914", DateTime.ParseExact(LorvaVel.Shared.AppUtility.CurrentDate, "yyyyMMdd", null).Ticks.ToString());
		emaPaymentValidateRequest.Add("1578", billerDB["1578"]);
		emaPaymentValidateRequest.Add("1126", billerDB["1126"]);
		emaPaymentValidateRequest.Add("1125", billerDB["1125"]);
		emaPaymentValidateRequest.Add("1579", billerDB["1579"]);
		emaPaymentValidateRequest.Add("1580", billerDB["1580"]);
		emaPaymentValidateRequest.Add("1581", billerDB["1877"]);
		emaPaymentValidateRequest.Add("1577", billerDB["1577"]);
		emaPaymentValidateRequest.Add("1556", paymentMap["1067"]);
		emaPaymentValidateRequest.Add("1036", paymentMap["1036"]);
		// Differs from the earlier "1557": null commission data yields an empty string here, while
		// an empty value yields "0.00".
		emaPaymentValidateRequest.Add("1557",commisionExchangeRateDB==null?string.Empty:(string.IsNullOrEmpty(commisionExchangeRateDB["1756"])?"0.00":commisionExchangeRateDB["1756"])); //merchant amount
		emaPaymentValidateRequest.Add("1171", paymentMap["1036"]);
		emaPaymentValidateRequest.Add("1216",emaResponseDB != null && !string.IsNullOrEmpty(emaResponseDB["1043"]) ? emaResponseDB["1043"] : (!string.IsNullOrEmpty(vm.SelectedDebitCurrency) ? vm.SelectedDebitCurrency : vm.PayFromItemSelected.Currency));
		emaPaymentValidateRequest.Add("1732",commisionExchangeRateDB==null?string.Empty:commisionExchangeRateDB["1132"]);
		// Uses `IsNullOrWhiteSpace`, so a whitespace-only value also becomes "0.00".
		emaPaymentValidateRequest.Add("1071",commisionExchangeRateDB==null?string.Empty:(string.IsNullOrWhiteSpace(commisionExchangeRateDB["1071"])?"0.00":commisionExchangeRateDB["1071"]));
		emaPaymentValidateRequest.Add("1561",commisionExchangeRateDB==null?string.Empty:commisionExchangeRateDB["1561"]);
		emaPaymentValidateRequest.Add("1562",commisionExchangeRateDB==null?string.Empty:commisionExchangeRateDB["1562"]);
		emaPaymentValidateRequest.Add("1576", "TRUE");
		emaPaymentValidateRequest.Add("1566", "false");
		emaPaymentValidateRequest.Add("1915", "false");
		emaPaymentValidateRequest.Add("1760", vm.isCrossCurr ? "TRUE" : "false");
		// Both keys carry the recurrence start date as ticks, whatever branch follows.
		emaPaymentValidateRequest.Add("1302",Convert.ToString(RecurringControl.StartRecurringDate.Ticks));
		emaPaymentValidateRequest.Add("1303",Convert.ToString(RecurringControl.StartRecurringDate.Ticks));

		// `IsFutureDated` wins over the no-end setting. A future-dated payment sends "1337" as "0"
		// and "1306" as the start ticks. With no end date both are "0". Otherwise both carry the
		// end-date ticks.
		if (vm.IsFutureDated)
		{
			emaPaymentValidateRequest.Add("1337", "0");
			emaPaymentValidateRequest.Add("1306",Convert.ToString(RecurringControl.StartRecurringDate.Ticks));
		}
		else if (RecurringControl.IsNoEndVisible)
		{
			emaPaymentValidateRequest.Add("1337", "0");
			emaPaymentValidateRequest.Add("1306", "0");
		}
		else{
			emaPaymentValidateRequest.Add("1337",Convert.ToString(RecurringControl.EndRecurringDate.Ticks));
			emaPaymentValidateRequest.Add("1306",Convert.ToString(RecurringControl.EndRecurringDate.Ticks));
		}

		requestList.Add(emaPaymentValidateRequest);

		// The recurring record is appended last, and only when it holds entries.
		if (recurringPayment != null && recurringPayment.Count > 0){
			requestList.Add(recurringPayment);
		}
	}

	/// <summary>
	/// Receives the reply to the request built above. When `CheckForException` returns true, the
	/// confirmation step runs. Otherwise the loader is hidden, the form is re-enabled and
	/// `vm.OnError` is raised if set.
	/// </summary>
	public void NativeMBMaintainInstructionCreateBillPaymentResult(IList<LorvaVel.Shared.BFDictionary<string, string>> rsList)
	{
		if (LorvaVel.Corporate.Common.Utility.CheckForException(rsList, this))
		{
			// The confirmation step fills UI collections and navigates, so it is dispatched to the
			// main thread.
			MainThread.BeginInvokeOnMainThread(() =>
			{
				ExecuteCodeAfterAmountLimitCheck2();
			});
			return;
		}
		LorvaVel.Shared.AppUtility.DrarariaUtilityImpl?.HideLoader();

		//update default to base screen
		vm.IsButtonEnable = true;
        vm.IsInputTransparent = false;

        if (vm.OnError != null){
			vm.OnError();
		}
		return;
	}

	/// <summary>
	/// Builds a `VMPaymentConfirmation`: the top section holds the amount plus, for cross-currency
	/// payments, rate and debit lines; the bottom section holds biller and consumer lines. It also
	/// builds a `ReviewDataModel` and passes both to the review page under keys "62" and "63".
	/// `NavigateToAsync` is not awaited, so the flags at the end are reset as soon as navigation
	/// starts.
	/// </summary>
	private async void ExecuteCodeAfterAmountLimitCheck2()
	{
		var vmResult = new VMPaymentConfirmation();
		// Matches the first account whose number appears anywhere in the `PayFrom` text. It is
		// null when none matches, which is why its members are read with `?.` below.
		var fromAccountModel = vm.FromAccountList.FirstOrDefault(x => vm.PayFrom.Value.Contains(x.AccountNumber));
		
		var displayResultTitle = DraraRiaResx
                .label_bill_payment_confirmation;
		var AmountInfo = new Detail {Value = DraraRiaResx.label_you_are_about_to_pay, Style="ConfirmationTitle"};
		var AmountValue = new Detail {Value = Convert.ToString(AppUtility.ConvertAmountToCurrencySpecific(vm.DebitAmount.Value, vm.ConsumerCurrency.Value)).Trim(), Style="ConfirmationAmount"};
		
		vmResult.TopSection.Add(AmountInfo);
		vmResult.TopSection.Add(AmountValue);

		if (vm.isCrossCurr)
		{
			// When `isShowRate` is false, an empty-text detail is still added, so the debit line
			// keeps its position.
			vmResult.TopSection.Add(new Detail {Value = vm.isShowRate ? DraraRiaResx.label_rate + " " + $@"{string.Format("{0:0,0}", AppUtility.ConvertAmountToCurrencySpecific("1", vm.LowPriorityCurr))} = {string.Format("{0:0,0}", AppUtility.ConvertExchangeRateToCurrencySpecific(vm.ExchangeRate, vm.HighPriorityCurr))}" : "", Style = "DisplayRate"} );
			vmResult.TopSection.Add(new Detail {Value = DraraRiaResx.label_Debit + ": " + Convert.ToString(AppUtility.ConvertAmountToCurrencySpecific(vm.SellRate, vm.PayFromItemSelected.Currency)).Trim(), Style="Item3"} );
		}

		// Joins the biller prefix set in `txtConsumerNumberEducation_Focused` with the consumer
		// number. An empty prefix leaves a leading space, which is trimmed only where the value is
		// displayed.
		string tempGridValue = Convert.ToString(vm.PrefilledData + " " + vm.ConsumerNumber.Value);

		// With `InvoiceValidation` equal to "4", only the biller name is shown, in the Item2
		// style, and no consumer lines are added.
		if (vm.InvoiceValidation == "4")
		{
			vmResult.BottomSection.Add(new Detail {Value = Convert.ToString(billerDB["1125"]).Trim(), Style="Item2"} );

		}
		else
		{
			vmResult.BottomSection.Add(new Detail {Value = Convert.ToString(billerDB["1125"]).Trim(), Style="Item1"} );
			if (!string.IsNullOrEmpty(vm.ConsumerName))
			{
				vmResult.BottomSection.Add(new Detail {Value = Convert.ToString(vm.ConsumerName).Trim(), Style="Item2"} );
			}
			else
			{
				// An empty Item2 line keeps the layout when no consumer name is known.
				vmResult.BottomSection.Add(new Detail {Value = string.Empty, Style="Item2"} );
			}
			if (IsCreditCard)
			{
				// For credit cards the value is passed to `Utility.MaskedNumber` with 4, 4 and
				// 'X'. The masked text is what gets displayed and also what is stored as
				// `WalletID` and `InvoiceID`.
				tempGridValue =  Utility.MaskedNumber(tempGridValue, 4, 4, 'X');
			}
			vmResult.BottomSection.Add(new Detail {Value = Convert.ToString(tempGridValue).Trim(), Style="Item3"} );
		}

		// An empty rate is written back to the view model as "0", so the review model receives "0"
		// rather than an empty string.
		vm.ExchangeRate = string.IsNullOrEmpty(vm.ExchangeRate)?"0":vm.ExchangeRate;
		double exchangeRate = AppUtility.TryCastToDouble(vm.ExchangeRate);
		double feeAmount = AppUtility.TryCastToDouble(vm.TransferFeeAmount);
        var reviewDM = new ReviewDataModel()
		{
			ExchangeRate = vm.ExchangeRate,
			Fee = vm.TransferFeeAmount,
			TransferFee = vm.TransferFee,
			IsTransferFeeVisible = vm.TransferFeeVisible,
			PaymentType = "PAYMENT",
			Currency = vm.ExchangeCurrency,
			PaymentMap = paymentMap,
			DebitAmount = vm.DebitAmount.Value,
			PaymentBundles = paymentBundles,
			SourceAccountNumber = fromAccountModel?.AccountNumber,
			WalletBeneficiaryName = vm.ConsumerName,
			WalletID = tempGridValue,
			InvoiceID = tempGridValue,
			WalletProvider = billerDB["1125"],
			Notes = vm.Notes.Value,
			Amount = vm.DebitAmount.Value + " " + fromAccountModel?.Currency,
			TagImage = TagImage,
			MerchantName = billerDB["1125"],
			IsFeeVisible= vm.TransferFeeVisible,
			IsShowRate = vm.isShowRate,
			DisplayAmount = vm.EquiAmount,
			MerchantID =  billerDB["1126"],
			HighPriorityCurr = vm.HighPriorityCurr,
			LowPriorityCurr = vm.LowPriorityCurr,
			ConfirmationHeaderLabel = displayResultTitle
		};
		var result = new Dictionary<string, object>{
			{ "62", vmResult },
			{ "63", reviewDM }
		};
        AppUtility.DrarariaUtilityImpl.NavigateToAsync("BillPaymentReview", result);
        vm.IsInputTransparent = false;
        vm.IsButtonEnable = true;
	}
	/// <summary>
	/// A tap outside closes both popups and the dropdown flag; the keyboard is hidden explicitly
	/// only on iOS.
	/// </summary>
	private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
	{
		vm.IsPopUpDropDownOpen = false;
        PayFromPopup.IsVisible = false;
		FrequencyPopup.IsVisible = false;
		if (DeviceInfo.Platform == DevicePlatform.iOS)
		{
			AppUtility.AppImpl.HideKeyboard();
		}
	}
	/// <summary>
	/// A valid form fetches commission and the equivalent amount when a consumer number exists and
	/// the amount is not editable. A call tagged "Amount" leaves the button disabled even when the
	/// form is valid; an invalid form always disables it.
	/// </summary>
	private void ChangeEvent(string runFrom = "")
	{
		if (ValidateForm())
		{
			if (!string.IsNullOrEmpty(vm.ConsumerNumber.Value) && !vm.IsAmountEnable)
			{
				GetCommissionAndEquivalentAmount();
			}
			if (runFrom.Equals("Amount"))
			{
				vm.IsButtonEnable = false;
			}
			else
			{
				vm.IsButtonEnable = true;
			}
		}
		else
		{
			vm.IsButtonEnable = false;
		}
	}
	/// <summary>
	/// Ignores the tap when `ShouldBounce` returns false for this frame's id. Session tracking is
	/// ended before any permission prompt and restarted in every branch.
	/// </summary>
	private  async void ScanQRTapGestureRecognizer_Tapped(object sender, EventArgs e)
	{
		if (!Corporate.Common.EventDebouncer.ShouldBounce(((Frame)sender).Id.ToString()))
		{
			return;
		}

		MainThread.BeginInvokeOnMainThread(async () =>
			   {
				   
				   LorvaVel.Shared.SessionManager.SessionManager.Instance.EndTrackSession();

			var status = await AppUtility.CheckCameraPermission();
			// `.Result` blocks inside the main-thread lambda until the database task finishes.
			var database = AppUtility.GetDatabaseAsync("ScanQRTapGestureRecognizer_Tapped").Result; // get if camera previously denied

			// A non-empty stored flag means a permission request was answered before: "1" is
			// stored on grant and "0" on deny. In that case no new request is made and the
			// settings popup appears unless permission is now granted. Any other outcome stores
			// nothing, so the next tap asks again.
			var IsDenied = database.CheckAndRetrieveAppProperty("IsCameraDeniedForZingQR","ScanQRTapGestureRecognizer_Tapped");

			if (!string.IsNullOrEmpty(IsDenied))
			{
				if(status == PermissionStatus.Granted)
				{
					AppUtility.StartSessionTimeoutTracking();
				}
				else
				{
					var processedPage = Utility.GetPageForNavigationStack() as ContentPage;

					Utility.ShowConfirmPopup(processedPage,
									AppUtility.GetResouceValueForChannel("drararia"),
									DraraRiaResx.permission_required_to_be_allowed,
									DraraRiaResx.btnSetting,
									DraraRiaResx.btnOk,
									Utility.GoToSetting);
					AppUtility.StartSessionTimeoutTracking();
				}
			}
			else {

				PermissionStatus photoStatus = await Permissions.RequestAsync<Permissions.Camera>();

				if (photoStatus == PermissionStatus.Granted)
				{
					database.CheckAndCreateOrUpdateAppProperty("IsCameraDeniedForZingQR", "1","ScanQRTapGestureRecognizer_Tapped");
					AppUtility.StartSessionTimeoutTracking();
				}else if (photoStatus == PermissionStatus.Denied)
				{
					database.CheckAndCreateOrUpdateAppProperty("IsCameraDeniedForZingQR", "0","ScanQRTapGestureRecognizer_Tapped");
					AppUtility.StartSessionTimeoutTracking();
				}
				else
				{
					AppUtility.StartSessionTimeoutTracking();
				}
					
			}
			// Runs after whichever permission branch was taken.
			AppUtility.DrarariaUtilityImpl?.UpdateHomeMenuTapped(false);

		});
	}

	/// <summary>
	/// A "QR" scan reads the "VISA" entry, or "MASTERCARD" when "VISA" is absent; any other scan
	/// type reads "CONSUMER_NUMBER". The logs record only the key name and the length of the value,
	/// never the value itself.
	/// </summary>
	protected void ParseScannedQR(BFDictionary<string,string> qrDict)
	{
		AppUtility.WebServiceManager.LogFromDeviceAsync($"DraraRia > BillPaymentMerchantInfo.xaml - ParseScannedQR - QR_SCAN_DATA_0001", AppUtility.CurrentDevicePlatform);
		string qrStrValue = "";
		string strDispayValue = "";
		string strKeyValue = "";
		if (scanType.Equals("QR"))
		{
			qrStrValue = qrDict.ContainsKey("VISA") ? qrDict["VISA"].ToString():qrDict["MASTERCARD"].ToString();
			strKeyValue = qrDict.ContainsKey("VISA") ? "VISA": "MASTERCARD";
			strDispayValue = "Credit Card Number";
		}else
		{
			qrStrValue = qrDict["CONSUMER_NUMBER"].ToString();
			strKeyValue = "CONSUMER_NUMBER";
			strDispayValue = DraraRiaResx.BillPayment_1_CONSUMER_NUMBER;
		}
		qrStrValue = qrStrValue.ToString().Trim().Replace(" ", "");
		AppUtility.WebServiceManager.LogFromDeviceAsync($"DraraRia > BillPaymentMerchantInfo.xaml - ParseScannedQR -" + strKeyValue + ": length " + qrStrValue.Length, AppUtility.CurrentDevicePlatform);
		// The value is accepted when it is not letters-only, passes the digits-or-"-" check and is
		// at most 19 characters after space removal. For example, "1234 5678 9012" becomes 12
		// characters and is accepted. A rejected value clears the field and shows a format alert
		// naming the expected field.
		if (!DataAnalyzer.IsLettersOnly(qrStrValue) && DataAnalyzer.IsDigitsOrSpecialCharacter(qrStrValue, "-") && qrStrValue.Length <= 19)
		{
			vm.ConsumerNumber.Value = qrStrValue;
		}
		else
		{
			vm.ConsumerNumber.Value = "";
			AppUtility.DrarariaUtilityImpl?.ShowDrarariaAlert(DraraRiaResx.QR_INVALID_FORMAT, 
				string.Format(DraraRiaResx.QR_PROVIDED_FORMAT_IS_INVALID, strDispayValue), DraraRiaResx.btnOk, 
				null, null, true, true,null,"QRSCANNER");
		}
		// Runs the consumer-number unfocused handler with null arguments, whether the scanned
		// value was accepted or cleared.
		txtConsumerNumberEducation_Unfocused(null,null);
	}

    public void txtConsumerNumberEducation_Focused(object sender,FocusEventArgs e)
    {
        // Sets the prefix later joined to the consumer number on the confirmation screen; it is
        // empty when `billerDB` lacks "1877" or holds an empty value there.
        vm.PrefilledData = billerDB.ContainsKey("1877") && !string.IsNullOrEmpty(billerDB["1877"]) ? billerDB["1877"] : string.Empty;
        vm.ProcessKeyTapped("txtConsumerNumberCard");
    }
}
