/*
 * Builds the request for opening a deposit account, sends it through the web service manager, and
 * turns the reply into a success popup, an in-process or rejected alert, or an error callback. The
 * main path runs from the next button through ExecuteCodeAfterLimitCheck and form validation to
 * the authorisation step. From there, PerformDigiPassAuthorisation stores the mechanism and pushes
 * the PIN page. The PIN page's callback runs PerformPinAuthorisation, then PerformCreation, then
 * NativeMBCreateSavingAccountResult. These steps share the view model vm and the fields _page,
 * isPinSelected, iwDetails and fdDetails. PerformCreation1 sends the same request flagged with
 * "IS_VALIDATE" and, on success, re-enters ExecuteCodeAfterLimitCheck.
 */
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.ViewModel;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared;
using System.Collections.ObjectModel;
using LorvaVel.Corporate.ViewModel.FixedDepositWedding;
using LorvaVel.Shared.Common;
using LorvaVel.Shared.Resources;
using CommunityToolkit.Maui.Core.Extensions;
using LorvaVel.Shared.Controls;
using LorvaVel.Shared.Models;

namespace LorvaVel.Corporate.Views.DepositAccount;

public partial class OpenDeposit 
{
	public async Task PerformCreation(string pinCode, string authenticationType, Action onError)
	{

		AppUtility.DrarariaUtilityImpl?.ShowLoader(LorvaVel.Shared.Resources.DraraRiaResx.loading_msg);
		var paymentList = new ObservableCollection<Dictionary<string, string>>();
		// The map is also stored on vm.PaymentMap, so the view model holds the same instance that
		// is filled in below.
		var paymentMap = vm.PaymentMap = createPaymentMap();
		paymentMap["1017"] = "62";
		paymentMap["1496"] = AppUtility.UserFingerprintHashKey;
		paymentMap["1654"] = AppUtility.UserFaceIdHashKey;
		paymentMap["1653"] = AppUtility.UserBiometricHashKey;
		paymentMap["1233"] = vm.SelectedAuthenticationType;
		paymentMap["1253"] = "OPEN_DEPOSIT_ACCOUNT";
		paymentMap["1031"] = vm.DepositFromItemSelected.AccountNumber;
		paymentMap["1036"] = vm.Amount.Value;
		// When validateCurrency is set, the currency comes from vm.PaymentCurrency; otherwise the
		// source account's own currency is sent.
		if (validateCurrency)
		{
			paymentMap["1216"] = vm.PaymentCurrency.Value;
		}
		else
		{
			paymentMap["1216"] = vm.DepositFromItemSelected.Currency;
		}
		paymentMap["1789"] = vm.CurrentProduct["1822"];
		// The keys are removed first because Dictionary.Add throws on a duplicate key, which would
		// happen if createPaymentMap had already set them.
		paymentMap.Remove("1626");
		paymentMap.Remove("1625");
		paymentMap.Add("1626", pinCode);
		paymentMap.Add("1625", string.Empty);
		// The web service takes a list, here holding exactly one request map.
		paymentList.Add(paymentMap);
		var rList = await AppUtility.WebServiceManager!.NativeMBCreateSavingAccountAsync(paymentList);
		NativeMBCreateSavingAccountResult(rList);
	}

	private void NativeMBCreateSavingAccountResult(IList<BFDictionary<string, string>> rList)
	{
		var hashMap = rList;
		// A true result means the reply can be read. Errors are reported against the PIN page held
		// in _page when it exists, otherwise against this view.
		if (Common.Utility.CheckForException(hashMap, _page != null ? _page : this))
		{
			// Reply entries are told apart by their "1017" value. The first entry with "50" holds
			// the status under "1473", and the first with "1886" holds the account details; both
			// must be present.
			if (hashMap.Any(x => "50".Equals(x["1017"])))
			{
				iwDetails = hashMap.Where(x => "50".Equals(x["1017"])).ToList().FirstOrDefault();
				if (hashMap.Any(x => "1886".Equals(x["1017"])))
                {
                    fdDetails = hashMap.Where(x => "1886".Equals(x["1017"])).ToList().FirstOrDefault();
                    // "Processed" leads to the success popup, "InProcess" to the in-process alert,
                    // and any other status to the rejected alert.
                    if (iwDetails["1473"].Equals("Processed"))
                    {
                        var resultPage = new BFDictionary<string, string>();

                        resultPage["1031"] = fdDetails["1031"];
                        resultPage["1297"] = fdDetails["1297"];

                        // The amount is formatted for the currency found under "1043" of the same
                        // entry.
                        resultPage["1036"] = AppUtility.ConvertAmountToCurrencySpecific(fdDetails["1036"], fdDetails["1043"], false, true, false);
                        resultPage["1043"] = fdDetails["1043"];
                        Task t1 = Task.Factory.StartNew(async () => { return AppUtility.WebServiceManager!.NativeMBGetAccountWithBalanceAsync(null, null, null, null); });
                        
                        MainThread.BeginInvokeOnMainThread(async() => {
                            // The screen is captured on the main thread and passed under "78" as
                            // the popup's background image.
                            var screenCapture = await AppUtility.AppImpl?.CaptureScreenAsync(true);

                            Dictionary<string, object> navigationParam = new()
                            {
                                { "2", resultPage },
                                { "77", (Color)AppUtility.MergedDictionaries["Colors"]["black-with-opacity"] },
                                { "78", screenCapture},
                                { "79", true },

                                { "178", validateMaturity},
                                { "179", "tick"},
                                { "180", fdDetails["1818"] },
                                { "181", fdDetails["1570"]},
                                { "182", false},
                                { "174", DraraRiaResx.label_success },
                                { "176", DraraRiaResx.label_go_to_Account },
                                { "183", DraraRiaResx.saving_account_open_msg },
                                { "32", "" },
                                { "177", true },
                            };

                            AppUtility.DrarariaUtilityImpl?.NavigateToAsync("DepositedPopup",navigationParam);

                        });

                    }
                    else if (iwDetails["1473"].Equals("InProcess"))
					{
							MainThread.BeginInvokeOnMainThread(async() => {
							// If the PIN page was pushed, it is popped so the alert appears on
							// this view; clearing the flag prevents a second pop.
							if (isPinSelected)
							{
								Navigation.PopAsync();
								isPinSelected = false;
							}

							authorisationMechanism.IsVisible = false;

							// The capture is taken after the authorisation panel is hidden, so the
							// blurred background does not show that panel.
							var screenCapture = await AppUtility.AppImpl?.CaptureScreenAsync(true);

                            AlertPopUpCtrl.BGColor = (Color)AppUtility.MergedDictionaries["Colors"]["black-with-opacity"];
							AlertPopUpCtrl.ImgBAr = screenCapture!;
							AlertPopUpCtrl.BlurImage = true;
							AlertPopUpCtrl.PopupContent = DraraRiaResx.label_in_process_message;
							AlertPopUpCtrl.IsVisible = true;

							AppUtility.DrarariaUtilityImpl?.HideLoader();
						});
					}

					else
					{
						// This branch works like the in-process branch but shows the rejected
						// message.
						MainThread.BeginInvokeOnMainThread(async() => {
							if (isPinSelected)
							{
								Navigation.PopAsync();
								isPinSelected = false;
							}

							authorisationMechanism.IsVisible = false;

							var screenCapture = await AppUtility.AppImpl?.CaptureScreenAsync(true);

							AlertPopUpCtrl.BGColor = (Color)AppUtility.MergedDictionaries["Colors"]["black-with-opacity"];
							AlertPopUpCtrl.ImgBAr = screenCapture!;
							AlertPopUpCtrl.BlurImage = true;
							AlertPopUpCtrl.PopupContent = DraraRiaResx.label_rejected_message;
							AlertPopUpCtrl.IsVisible = true;

							AppUtility.DrarariaUtilityImpl?.HideLoader();
						});
					}
				}
				else
					AppUtility.DrarariaUtilityImpl?.HideLoader();

			}
			else
				AppUtility.DrarariaUtilityImpl?.HideLoader();
            
		}
		else
		{
			// vm.OnError is the PIN page's error callback, stored by PerformPinAuthorisation.
			AppUtility.DrarariaUtilityImpl?.HideLoader();
			vm.OnError?.Invoke();
		}
	}

	void Callback()
  	{
		AppUtility.ServiceImpl?.CallAccountService(null!, true);
	}

	private async Task NavigateToTransfer(IList<BFDictionary<string, string>> result)
	{
	}

	private void PerformDigiPassAuthorisation(string authorizationMechanism)
	{
		// A null or whitespace mechanism is stored as an empty string; PerformCreation later sends
		// this value under "1233".
		vm.SelectedAuthenticationType = !string.IsNullOrWhiteSpace(authorizationMechanism) ? authorizationMechanism : string.Empty;
		NavigateToPin();
	}

	void NavigateToPin()
	{

		// The current page name is written to the app properties before the PIN page is pushed.
		var m = AppUtility.GetDatabaseAsync().Result;
		m.CheckAndCreateOrUpdateAppProperty("APP_PAGE_NAME", "app_page_4");

		// The pushed page is kept in _page so result handling can report errors on it.
		_page = AppUtility.DrarariaUtilityImpl?.PushOpenPinVerification((pinCode, authenticationType, onError)=>{
			PerformPinAuthorisation(pinCode, authenticationType, onError);
		},1, "", "1230");
	}

	/// <summary>
	/// Being async void, this method catches failures itself. It hides the loader and hands the
	/// error to the PIN page's callback.
	/// </summary>
	private async void PerformPinAuthorisation(string pinCode, string authenticationType, Action onError)
	{
		AppUtility.DrarariaUtilityImpl?.ShowLoader(LorvaVel.Shared.Resources.DraraRiaResx.loading_msg);
		// The callback is stored so NativeMBCreateSavingAccountResult can call it once the reply
		// arrives.
		vm.OnError = onError;

		// Awaited so that a failure of the request hides the loader and reaches the PIN page.
		try
		{
			await PerformCreation(pinCode, authenticationType, onError);
		}
		catch (Exception)
		{
			AppUtility.DrarariaUtilityImpl?.HideLoader();
			onError?.Invoke();
		}
	}

	private void nextbtn_Clicked(object sender, EventArgs e)
	{
		// Input stays blocked while checks run; ExecuteCodeAfterLimitCheck unblocks it when
		// validation fails.
		vm.IsInputTransparent = true;
		vm.IsButtonEnable = true;

		if (vm.IsButtonEnable)
		{
			ExecuteCodeAfterLimitCheck();
		}
		else
			vm.IsInputTransparent = false;
	}

	
	/// <summary>
	/// This sends the creation request marked with "IS_VALIDATE" and passes the reply to
	/// NativeMBValidateSavingAccountResult. The Add calls throw if createPaymentMap has already set
	/// "1235", "1017" or "2010".
	/// </summary>
	public async void PerformCreation1(string pinCode, string authenticationType, Action onError)
	{
		AppUtility.DrarariaUtilityImpl?.ShowLoader(LorvaVel.Shared.Resources.DraraRiaResx.loading_msg);
		var paymentList = new ObservableCollection<Dictionary<string, string>>();
		var paymentMap = vm.PaymentMap = createPaymentMap();
		paymentMap.Add("1235", "1886");
		paymentMap.Add("1017", "62");
		paymentMap["1789"] = vm.CurrentProduct["1822"];
		paymentMap.Add("2010", "IS_VALIDATE");
		paymentList.Add(paymentMap);


		var rList = await AppUtility.WebServiceManager!.NativeMBCreateSavingAccountAsync(paymentList);
		NativeMBValidateSavingAccountResult(rList);
	}
	public void NativeMBValidateSavingAccountResult(IList<BFDictionary<string, string>> rList)
    {
		var hashMap = rList;
	 	// On success, the next step is posted to the main thread. On failure, the button and input
	 	// are re-enabled and the error callback runs.
	 	if (Common.Utility.CheckForException(hashMap, this))
	 	{
	 		MainThread.BeginInvokeOnMainThread(() =>
	 		{
				ExecuteCodeAfterLimitCheck();
	 		});
	 		return;
		}
		else
		{
			AppUtility.DrarariaUtilityImpl?.HideLoader();
			vm.IsButtonEnable = false;
			vm.IsInputTransparent = false;
			vm.OnError?.Invoke();
		}
	}

	private void ExecuteCodeAfterLimitCheck()
	{
		// A valid form moves on to choosing the authorisation mechanism. An invalid one unblocks
		// input and hides any loader.
		if (ValidateForm())
		{
			GetAuthorisationMechanism();
		}
		else
		{
			vm.IsInputTransparent = false;
			AppUtility.DrarariaUtilityImpl?.HideLoader();
		}
	}
}
