using System.Collections.ObjectModel;
using LorvaVel.Shared;
using LorvaVel.Shared.Resources;
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.ViewModel.Authorization;
#if ANDROID
using Microsoft.Maui.Platform;
#endif

namespace LorvaVel.Corporate.Authorization;
public partial class MaintainAuthorization : ContentPage,IQueryAttributable
{
    private void NativeMBGetAuthorisationMechanismResult(IList<BFDictionary<string, string>> rsList)
    {
        var res = rsList;
        var parsedRes = Utility.CheckForException(res, null);
        AppUtility.BankflexUtilityImpl?.HideLoader();
        if (parsedRes)
        {
            if (res.Any(x => x["1017"].Equals("78")))
            {
                var authDB = res.First(x => x["1017"].Equals("78"));
                var enabledAuthMechanismList = authDB["1237"].Split(';');
                if (enabledAuthMechanismList.Count() == 1 && enabledAuthMechanismList[0].Equals("OTP"))
                {
                    MainThread.BeginInvokeOnMainThread(async () =>{PerformOTPAuthorisation("1230");});
                    return;
                }
                var currentAuthMech = vm.CurrentAuthorisationMechanism; 
                var db = AppUtility.GetDatabaseAsync().Result;
                if ((string.IsNullOrWhiteSpace(currentAuthMech) && enabledAuthMechanismList.Contains("FP") && !String.IsNullOrEmpty(db.CheckAndRetrieveAppProperty("FINGERPRINT_HASH_" + AppUtility.LogonKey.ToLower()))))
                {
                    currentAuthMech = "1332";
                }
                else if(string.IsNullOrWhiteSpace(currentAuthMech) && enabledAuthMechanismList.Contains("PIN"))
                {
                    currentAuthMech = "1827";
                }
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                AppUtility.BankflexUtilityImpl?.HideLoader();
                byte[] imgSrc = await AppUtility.AppImpl?.CaptureScreenAsync(true);
                authorisationMechanism.BGColor = (Color)AppUtility.MergedDictionaries["Colors"]["black-with-opacity"];
                authorisationMechanism.ImgBAr = imgSrc;
                authorisationMechanism.BlurImage=true;
                authorisationMechanism.CurrentAuthorisationMechanism = currentAuthMech;
                authorisationMechanism.AuthorisationBundle = authDB;
                authorisationMechanism.IsVisible = true;
                });
            }
            else
            {
                vm.IsInputTransparent = false;
            }
            
        }
        else
        {
            vm.IsInputTransparent = false;
        }
    }
    private void PerformOTPAuthorisation(string authorizationMechanism)
    {
        authorisationMechanism.IsVisible = false;
        vm.SelectedAuthenticationType = !string.IsNullOrWhiteSpace(authorizationMechanism) ? authorizationMechanism : string.Empty;
        if(!vm.IsOtpGenerating)
            GenerateOTP();
    }
    private async void GenerateOTP()
    {
        vm.IsOtpGenerating = true;
        AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
        ObservableCollection<Dictionary<string, string>> generateOTPDataBundle = new ObservableCollection<Dictionary<string, string>>();

        BFDictionary<string, string> _dataBundleRow = new BFDictionary<string, string>()
        {
            { "1017", "62" },
            { "1253", "AUTHORIZATION_INSTRUCTIONS" },
        };
        generateOTPDataBundle.Add(_dataBundleRow);
        NativeMBGenerateOTPResult(await AppUtility.WebServiceManager.NativeMBGenerateOTPAsync(generateOTPDataBundle));

    }

    public void NativeMBGenerateOTPResult(IList<BFDictionary<string, string>> rsList)
    {
        var res = rsList;
        vm.IsOtpGenerating = false;
        AppUtility.BankflexUtilityImpl?.HideLoader();
        var isException = Utility.CheckForException(res, this);
        if (isException)
        {
            if (res.Any(x => x["1017"].Equals("166")))
                otpId = res.FirstOrDefault(x => x["1017"].Equals("166"))["1232"];
            NavigateToPin();
        }
        else
        {
            PopupRevertDeclinePopup.NotifySubmit += PopupRevertSubmit_Notify;
            PopupRevertDeclinePopup.NotifyCancel += PopupRevertDeclinePopup_NotifyCancel;
        }
    }
    /// <summary>Authorises with the fingerprint, face or device biometric the user picked in the mechanism pop-up.</summary>
    private async void PerformFingerpringAuthorization(string authorizationMechanism)
    {
        vm.SelectedAuthenticationType = !string.IsNullOrWhiteSpace(authorizationMechanism) ? authorizationMechanism : string.Empty;
        string hashKey = authorizationMechanism switch
        {
            "1651" => AppUtility.UserFaceIdHashKey,
            "1332" => AppUtility.UserFingerprintHashKey,
            "1652" => AppUtility.UserBiometricHashKey,
            _ => string.Empty,
        };
        if (await vm.PerformFingerprintAuthentication(authorizationMechanism, hashKey))
        {
            authorisationMechanism.IsVisible = false;
            AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
            PerformCreation(null, null, null);
        }
    }

    private void AuthorisationMechanismPopup_OnPopupDisappeared()
    {
        vm.IsInputTransparent = false;
    }

    private void NavigateToPin()
    {
        _page = AppUtility.BankflexUtilityImpl?.PushOpenPinVerification(PerformPinAuthorisation,1,"",otpId);
    }
    private void PerformPinAuthorisation(string pinCode, string authenticationType, Action onError,string _otpId)
    {
        if (!string.IsNullOrEmpty(_otpId)) otpId = _otpId;
        AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
        vm.OnError = onError;
        PerformCreation(pinCode, authenticationType, onError);
    }
    public async void PerformCreation(string pinCode, string authenticationType, Action onError)
    {
        ObservableCollection<Dictionary<string, string>> performAuthrisationOrDeauthorisationDataBundle = new ObservableCollection<Dictionary<string, string>>();
        vm.GenericDataBundle["1233"] = vm.SelectedAuthenticationType;
        var GenericRows = Utility.ConvertStringToObjectDictionary(vm.GenericDataBundle); // the converter gives BFDictionary<string, object>
        GenericRows["1496"] = AppUtility.UserFingerprintHashKey;
        GenericRows["1253"] = "AUTHORIZATION_INSTRUCTIONS";
        GenericRows["1654"] = AppUtility.UserFaceIdHashKey;
        GenericRows["1653"] = AppUtility.UserBiometricHashKey;
        GenericRows["1232"] = otpId;
        GenericRows["1084"] = pinCode;

        performAuthrisationOrDeauthorisationDataBundle.Add(GenericRows);
        foreach (var DataRow in vm.DataBundle)
        {
            performAuthrisationOrDeauthorisationDataBundle.Add(Utility.ConvertStringToObjectDictionary(DataRow));
        }
        NativeMBPerformAuthorizationOrDeauthorizationForInstructionsCompleted(
                     await AppUtility.WebServiceManager.NativeMBPerformAuthorizationOrDeauthorizationForInstructionsAsync(performAuthrisationOrDeauthorisationDataBundle), onError);
    }
     private void NativeMBPerformAuthorizationOrDeauthorizationForInstructionsCompleted(IList<BFDictionary<string, string>> rsList, Action onError)
    {
        try
        {
            var parsedResponse = rsList;
            AppUtility.BankflexUtilityImpl?.HideLoader();

            if (vm.HasException(parsedResponse))
            {
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    if ("1230".Equals(vm.SelectedAuthenticationType))
                    {
                        await Navigation.PopAsync();
                    }
                    Utility.CheckForException(parsedResponse, this);
                    bool isInvocationRequired;
                    var parametersBundle = ApplyFilter(out isInvocationRequired);
                    if (!isInvocationRequired)
                    {
                        RetreiveAuthorizationList(null, null);
                    }
                    else
                    {
                        InvokeInstructionFilter(parametersBundle);
                    }
                    if (OnError is not null)
                    {
                        OnError();
                    }
                });
            }
            else
            {
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    if (vm.IsDeauthorise)
                    {
                        vm.Message = BankFlexResx.label_success;
                        vm.MessageDescription = BankFlexResx.instruction_deleted_successfully;
                    }
                    else
                    {
                        GetComletionMessage(vm.DataBundle, parsedResponse);
                    }
                    if ("1230".Equals(vm.SelectedAuthenticationType))
                    {
                        await Navigation.PopAsync();
                    }

                    vm.AuthorisationIntructionList.Clear();
                    
                    bool isInvocationRequired;
                    var parametersBundle = ApplyFilter(out isInvocationRequired);
                    if (!isInvocationRequired)
                    {
                        RetreiveAuthorizationList(null, null);
                    }
                    else
                    {
                        InvokeInstructionFilter(parametersBundle);
                    }

                    byte[] imgSrc = await AppUtility.AppImpl?.CaptureScreenAsync(true);
                    authorizationAlertPopUp.ImgBAr = imgSrc;
                    authorizationAlertPopUp.BGColor = (Color)AppUtility.MergedDictionaries["Colors"]["black-with-opacity"];
                    authorizationAlertPopUp.BlurImage=true;
                    authorizationAlertPopUp.Message = vm.Message;
                    authorizationAlertPopUp.MessageDesc = vm.MessageDescription;
                    authorizationAlertPopUp.IsVisible = true;
                });


            }
        }
        catch (Exception ex)
        {
            AppUtility.BankflexUtilityImpl?.ShowBankflexAlert(BankFlexResx.error,ex.StackTrace,BankFlexResx.btnOk,null, null,true, true);
        }
        finally
        {
            var db = AppUtility.GetDatabaseAsync().Result;
            if (!string.IsNullOrWhiteSpace(db.CheckAndRetrieveAppProperty("AUTHORIZATIONLIST_AFTER_ACTION")))
            {
                db.CheckAndRemoveAppProperty("AUTHORIZATIONLIST_AFTER_ACTION");
                db.CheckAndCreateOrUpdateAppProperty("AUTHORIZATIONLIST_AFTER_ACTION", "TRUE");
            }
            else
            {
                db.CheckAndCreateOrUpdateAppProperty("AUTHORIZATIONLIST_AFTER_ACTION", "TRUE");
            }
        }
    }
    private void GetComletionMessage(IList<BFDictionary<string, string>> selectedIWDBList, IList<BFDictionary<string, string>> parsedResponse)
    {
        IList<string> batchProcessing = new List<string>()
        {
            "DELETE_BILL_PAYMENT_SI","DELETE_DOMESTIC_PAYMENT_SINGLE_SI",
            "DELETE_DOMESTIC_PAYMENT_BULK_SI","DELETE_INTERNATIONAL_PAYMENT_BULK_SI",
            "DELETE_INTER_ACCOUNT_TRANSFER_SI", "DELETE_INTERNATIONAL_TRANSFER_SI","DELETE_PAYROLL_SI",
            "DOMESTIC_PAYMENT_SINGLE", "DOMESTIC_PAYMENT_BULK", "DOMESTIC_PAYMENT_BULK_SI",
            "INTERNATIONAL_PAYMENT_BULK", "INTERNATIONAL_PAYMENT_BULK_SI","EDIT_BILL_PAYMENT_SI",
            "EDIT_DOMESTIC_PAYMENT_SINGLE_SI","EDIT_DOMESTIC_PAYMENT_BULK_SI","EDIT_INTERNATIONAL_PAYMENT_BULK_SI",
             "EDIT_TRANSFER_TO_SAME_BANK_SI", "TRANSFER_TO_SAME_BANK", "TRANSFER_TO_SAME_BANK_SI","DELETE_TRANSFER_TO_SAME_BANK_SI",
            "EDIT_INTER_ACCOUNT_TRANSFER_SI","EDIT_INTERNATIONAL_TRANSFER_SI","EDIT_PAYROLL_SI", "INTER_ACCOUNT_TRANSFER", "INTERNATIONAL_PAYMENTS", "OPEN_FIXED_DEPOSIT", "PAYMENT", "PAYROLL",
            "OPEN_LETTER_OF_CREDIT","AMEND_LETTER_OF_CREDIT","CLOSE_LETTER_OF_CREDIT","AMEND_LETTER_OF_GUARANTEE","CLOSE_LETTER_OF_GUARANTEE",
           "REQUEST_BANK_GUARANTEE"
        };
        IList<string> individualProcessing = new List<string>()
        {
            "CARD_SETTING", "STOP_CHEQUE_REQUEST", "CHEQUE_BOOK_REQUEST",
            "DELETE_DOMESTIC_BENEFICIARY","DELETE_OVERSEAS_BENEFICIARY",
                "MAINTAIN_ORDINARY_BENEFICIARY", "MAINTAIN_OVERSEAS_BENEFICIARY",
                "SETUP_ORDINARY_BENEFICIARY","SETUP_OVERSEAS_BENEFICIARY",
                "MANAGE_PASI_CONNECTION","CREATE_PASI_CONNECTION","DELETE_PASI_CONNECTION", 
                "REVOLVING_SHORT_TERM_LOAN", "TRUST_RECEIPT","APPLY_FOR_LOAN"
        };
        IList<string> beneficiaryMaintainance = new List<string>()
            {
                "DELETE_DOMESTIC_BENEFICIARY","DELETE_OVERSEAS_BENEFICIARY",
                "MAINTAIN_ORDINARY_BENEFICIARY", "MAINTAIN_OVERSEAS_BENEFICIARY",
                "SETUP_ORDINARY_BENEFICIARY","SETUP_OVERSEAS_BENEFICIARY",
            };
        List<string> editableProcessing = new()
        {
            "DELETE_BILL_PAYMENT_SI",  "DELETE_DOMESTIC_PAYMENT_SINGLE_SI", "DELETE_TRANSFER_TO_SAME_BANK_SI",
            "DELETE_DOMESTIC_PAYMENT_BULK_SI","DELETE_INTERNATIONAL_PAYMENT_BULK_SI",
            "DELETE_INTER_ACCOUNT_TRANSFER_SI", "DELETE_INTERNATIONAL_TRANSFER_SI","DELETE_PAYROLL_SI",
            "EDIT_BILL_PAYMENT_SI",  "EDIT_TRANSFER_TO_SAME_BANK_SI","EDIT_DOMESTIC_PAYMENT_SINGLE_SI",
             "EDIT_DOMESTIC_PAYMENT_BULK_SI","EDIT_INTERNATIONAL_PAYMENT_BULK_SI",
            "EDIT_INTER_ACCOUNT_TRANSFER_SI","EDIT_INTERNATIONAL_TRANSFER_SI","EDIT_PAYROLL_SI"
        };
        var iwdb = selectedIWDBList.Where(x => x["1017"].Equals("22")).ToList();
        var instructionDetail = parsedResponse.FirstOrDefault(x => "178".Equals(x["1017"]));
        string message = string.Empty;
        string messageDescription = string.Empty;
        if (iwdb.Count > 0 && instructionDetail is not null)
        {
            var operationID = iwdb.First(x => "22".Equals(x["1017"]))["1444"];
            var instructionStatus = iwdb.First(x => "22".Equals(x["1017"]))["1439"];
            var AuthorisationType = iwdb.First(x => "22".Equals(x["1017"]))["1239"];
            // The rows sent to the bank (RetrieveInstructionItems) carry no sub-operation (2419): none is none.
            var subOperationID = iwdb.First(x => "22".Equals(x["1017"])).GetValueOrDefault("2419", string.Empty);
            if (batchProcessing.Contains(operationID))
            {
                if (Convert.ToByte(AuthorisationType).Equals(1))
                {
                    if (Convert.ToString(instructionDetail[instructionStatus]).Equals("Authorised") || Convert.ToString(instructionDetail[instructionStatus]).Equals("Submitted")|| Convert.ToString(instructionDetail[instructionStatus]).Equals("InProcess"))
                    {
                        message = AppUtility.GetResource("instruction_success_successfully");
                        if(operationID.Equals("INTER_ACCOUNT_TRANSFER") || (operationID.Equals("DOMESTIC_PAYMENT_SINGLE") && (subOperationID.Equals("IS_ABA"))))
                        {
                            messageDescription = GetSuccessMessage(selectedIWDBList, "success", "SFNABA", instructionDetail);
                        }
                        else
                        {
                            messageDescription = GetSuccessMessage(selectedIWDBList, "success", "SFN", instructionDetail);
                        }
                    }
                    else if (Convert.ToString(instructionDetail[instructionStatus]).Equals("Processed") || Convert.ToString(instructionDetail[instructionStatus]).Equals("PartialProcessed"))
                    {
                        message = AppUtility.GetResource("instruction_processed_successfully");
                        messageDescription = GetSuccessMessage(selectedIWDBList, "success", "SFN_PROCESED", instructionDetail);
                    }
                    else
                    {
                        message = AppUtility.GetResource("instruction_approved_waiting_for_approvel");
                        messageDescription = GetSuccessMessage(selectedIWDBList, "waiting", "SFN", instructionDetail);
                    }
                }
                else if (Convert.ToByte(AuthorisationType).Equals(2))
                {
                    if (Convert.ToString(instructionDetail[instructionStatus]).Equals("Authorised")  || Convert.ToString(instructionDetail[instructionStatus]).Equals("Submitted") || Convert.ToString(instructionDetail[instructionStatus]).Equals("InProcess"))
                    {
                        message = AppUtility.GetResource("instruction_success_successfully");
                        messageDescription = GetSuccessMessage(selectedIWDBList, "success", "SFR", instructionDetail);
                    }
                    else if (Convert.ToString(instructionDetail[instructionStatus]).Equals("Processed") || Convert.ToString(instructionDetail[instructionStatus]).Equals("PartialProcessed"))
                    {
                        message = AppUtility.GetResource("instruction_processed_successfully");
                        messageDescription = GetSuccessMessage(selectedIWDBList, "success", "SFR_PROCESED", instructionDetail);
                    }
                    else
                    {
                        message = AppUtility.GetResource("instruction_approved_waiting_for_approvel");
                        messageDescription = GetSuccessMessage(selectedIWDBList, "waiting", "SFR", instructionDetail);
                    }

                }
            }
            if (individualProcessing.Contains(operationID))
            {
                if (iwdb.First(x => "22".Equals(x["1017"]))["1239"].Equals(Convert.ToString((byte)1)))
                {
                    if (Convert.ToString(instructionDetail[instructionStatus]).Equals("Authorised")  || Convert.ToString(instructionDetail[instructionStatus]).Equals("Submitted") || Convert.ToString(instructionDetail[instructionStatus]).Equals("InProcess"))
                    {
                        if (beneficiaryMaintainance.Contains(operationID))
                        {
                            message = AppUtility.GetResource("instruction_authorized_successfully");
                        }
                        else
                        {
                            message = AppUtility.GetResource("instruction_success_successfully");
                            messageDescription = GetSuccessMessage(selectedIWDBList, "success", "SNFN", instructionDetail);
                        }
                    }
                    else if (Convert.ToString(instructionDetail[instructionStatus]).Equals("Processed") || Convert.ToString(instructionDetail[instructionStatus]).Equals("PartialProcessed"))
                        {
                            if (beneficiaryMaintainance.Contains(operationID))
                            {
                                message = AppUtility.GetResource("instruction_authorized_successfully");
                                messageDescription = GetSuccessMessage(selectedIWDBList, "success", "SNFN_BEN", instructionDetail);
                            }
                            else
                            {
                                message = AppUtility.GetResource("instruction_processed_successfully");
                                messageDescription = GetSuccessMessage(selectedIWDBList, "success", "SNFN_PROCESSED", instructionDetail);
                            }
                        }
                    else
                    {
                        message = AppUtility.GetResource("instruction_approved_waiting_for_approvel");
                        if (beneficiaryMaintainance.Contains(operationID))
                        {
                            messageDescription = GetSuccessMessage(selectedIWDBList, "waiting", "SNFN_BEN", instructionDetail);
                        }
                        else
                        {
                            messageDescription = GetSuccessMessage(selectedIWDBList, "waiting", "SNFN", instructionDetail);
                        }
                    }
                }
                else if (Convert.ToByte(AuthorisationType).Equals(2))
                {
                    if (Convert.ToString(instructionDetail[instructionStatus]).Equals("Authorised") || Convert.ToString(instructionDetail[instructionStatus]).Equals("Processed") ||
                   Convert.ToString(instructionDetail[instructionStatus]).Equals("PartialProcessed")  || Convert.ToString(instructionDetail[instructionStatus]).Equals("Submitted") || Convert.ToString(instructionDetail[instructionStatus]).Equals("InProcess"))
                     
                    {
                        message = AppUtility.GetResource("instruction_success_successfully");
                        messageDescription = GetSuccessMessage(selectedIWDBList, "success", "SNFR", instructionDetail);
                    }
                    else
                    {
                        message = AppUtility.GetResource("instruction_approved_waiting_for_approvel");
                        messageDescription = GetSuccessMessage(selectedIWDBList, "waiting", "SNFR", instructionDetail);
                    }

                }
            }
            if (editableProcessing.Contains(operationID))
            {
                if (Convert.ToByte(AuthorisationType).Equals(1))
                {
                    if (Convert.ToString(instructionDetail[instructionStatus]).Equals("Authorised")  || Convert.ToString(instructionDetail[instructionStatus]).Equals("Submitted") || Convert.ToString(instructionDetail[instructionStatus]).Equals("InProcess"))
                    {
                        message = AppUtility.GetResource("instruction_success_successfully");
                        messageDescription = GetSuccessMessage(selectedIWDBList, "success", "SNFNEDITDELETESI", instructionDetail);

                    }
                    else if (Convert.ToString(instructionDetail[instructionStatus]).Equals("Processed") || Convert.ToString(instructionDetail[instructionStatus]).Equals("PartialProcessed"))
                    {
                        message = AppUtility.GetResource("instruction_processed_successfully");
                        messageDescription = GetSuccessMessage(selectedIWDBList, "success", "SNFNEDITDELETESI_PROCESSED", instructionDetail);
                    }
                    else
                    {
                        message = AppUtility.GetResource("instruction_approved_waiting_for_approvel");
                        messageDescription = GetSuccessMessage(selectedIWDBList, "waiting", "SNFNEDITDELETESI", instructionDetail);
                    }
                }
                if (Convert.ToByte(AuthorisationType).Equals(2))
                {
                    if (Convert.ToString(instructionDetail[instructionStatus]).Equals("Authorised") || Convert.ToString(instructionDetail[instructionStatus]).Equals("Processed") ||
                   Convert.ToString(instructionDetail[instructionStatus]).Equals("PartialProcessed") || Convert.ToString(instructionDetail[instructionStatus]).Equals("Submitted") || Convert.ToString(instructionDetail[instructionStatus]).Equals("InProcess"))
                    {
                        message = AppUtility.GetResource("instruction_success_successfully");
                        messageDescription = GetSuccessMessage(selectedIWDBList, "success", "SNFR", instructionDetail);
                    }
                    else
                    {
                        message = AppUtility.GetResource("instruction_approved_waiting_for_approvel");
                        messageDescription = GetSuccessMessage(selectedIWDBList, "waiting", "SNFR", instructionDetail);
                    }

                }
            }
        }
        vm.Message = message;
        vm.MessageDescription = messageDescription;
    }
}
