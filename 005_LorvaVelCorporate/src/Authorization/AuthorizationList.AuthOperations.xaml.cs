/*
 * Builds authorisation or deauthorisation requests for the instructions on this page, sends them,
 * and handles the replies, along with the selection and popup handlers of the instruction list.
 * There are two request paths. PerformAuthorizationUsingDigitalSignature builds the request
 * directly from the view model. ProcessOTP instead stores a header in vm.GenericDataBundle and
 * items in vm.DataBundle, and asks for an OTP; the OTP reply opens a PIN page whose callback
 * resends those bundles through PerformCreation. Both paths end in
 * NativeMBPerformAuthorizationOrDeauthorizationForInstructionsCompleted, which shows an alert and
 * reloads the list or navigates back. The handlers share vm, _selectedInstruction and otpId.
 */
using LorvaVel.Corporate.Common;
//using LorvaVel.Corporate.Extensions; // namespace not in this program
//using LorvaVel.Corporate.Resources; // namespace not in this program
//using LorvaVel.Corporate.Resources.Constants; // namespace not in this program
using LorvaVel.Corporate.ViewModel.Authorization;
//using LorvaVel.Corporate.Views.PopUp; // namespace not in this program
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared;
using LorvaVel.Shared.Resources;


using LorvaVel.Corporate.Renderer;


using LorvaVel.Shared.Models;
using System.Collections;
using LorvaVel.Corporate.Models;


namespace LorvaVel.Corporate.Authorization;

public partial class AuthorizationList : ContentPage, IQueryAttributable
{
    #region MILESTONE-2----AUTH-OPERATION


    /// <summary>
    /// Copies the bundle entry of the currently selected instruction into a new map tagged "1017" =
    /// "22", the same tag the reply handlers use to pick out item entries.
    /// </summary>
    BFDictionary<object, object> createViewMap()
    {
        BFDictionary<string, string> _data = new BFDictionary<string, string>();

        // Entries without key "1547" are skipped before the indexer runs. First() throws
        // InvalidOperationException when no entry matches _selectedInstruction.SELECTED_MENU.
        _data = vm.InstructionBundle.Where(i => i.ContainsKey("1547") && i["1547"].Equals(_selectedInstruction.SELECTED_MENU)).First();

        BFDictionary<object, object> viewMap = new BFDictionary<object, object>();
        viewMap.Add("1017", "22");
        viewMap.Add("1444", _data["1444"]);
        // The two ticks fields are stored under numeric keys here, so the map uses only numeric
        // keys, unlike the source bundle.
        viewMap.Add("1442", _data["INSTRUCTION_SET_UP_DATE_TICKS"]);
        viewMap.Add("1550", _data["INSTRUCTION_VALUE_DATETIME_TICKS"]);
        viewMap.Add("1066", _data["1066"]);
        viewMap.Add("1462", _data["1462"]);
        viewMap.Add("1463", _data["1463"]);
        viewMap.Add("1441", _data["1441"]);
        viewMap.Add("1445", _data["1445"]);
    
        viewMap.Add("1461", _data["1461"]);
        viewMap.Add("1062", _data["1062"]);
        viewMap.Add("1551", _data["1551"]);
        viewMap.Add("1552", _data["1552"]);
        viewMap.Add("1547", _data["1547"]);
        viewMap.Add("1439", _data["1439"]);
        viewMap.Add("1440", _data["1440"]);
        viewMap.Add("1239", _data["1239"]);
        viewMap.Add("1171", _data["1171"]);
        viewMap.Add("1216", _data["1216"]);
        viewMap.Add("1051", _data["1051"]);
        viewMap.Add("1553", _data["1553"]);
        viewMap.Add("1067", _data["1067"]);
        viewMap.Add("1453", _data["1453"]);
        viewMap.Add("1078", _data["1078"]);
        viewMap.Add("1058", _data["1058"]);
        // The same decline reason goes under both "1392" and "1549", while every other value comes
        // from the selected bundle entry.
        viewMap.Add("1392", vm.DeclineReason);
        viewMap.Add("1549", vm.DeclineReason);
        viewMap.Add("1554", _data["1554"]);
        return viewMap;
    }

    #region PROCEED WITH DS AUTHORIZATION

    /// <summary>
    /// Forwards the signature model so that its certificate and signed data go into the request
    /// header.
    /// </summary>
    public void PerformAuthorizationUsingDigitalSignature(DigitalSignatureModel dsm)
    {
        PerformAuthoriseDeauthoriseUsingMEOrFingerprintOrDigitalSignature(dsm);
    }

    #endregion
    /// <summary>
    /// Builds one header dictionary tagged "1017" = "62" and sends it, followed by the items. The
    /// loader shown here is hidden in the completion handler.
    /// </summary>
    private async void PerformAuthoriseDeauthoriseUsingMEOrFingerprintOrDigitalSignature(DigitalSignatureModel dsm = null)
    {
        AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);
        System.Collections.ObjectModel.ObservableCollection<Dictionary<string, string>> objCollection = new System.Collections.ObjectModel.ObservableCollection<Dictionary<string, string>>();

        var _param = new BFDictionary<object, object>();
        _param.Add("1017", "62");

        // A deauthorisation adds the reason and a fixed "1392" value, while an authorisation sets
        // only "1438".
        if (vm.IsDeauthorise)
        {
            _param["1438"] = "Deauthorised";
            _param["1549"] = vm.DeauthorizeReason;
            _param["1392"] = "REVERTBACK_REASON_OTHER";
        }
        else
        {
            _param["1438"] = "Authorised";
        }

        // The values come from the currently selected instruction status and type options.
        _param["1473"] = vm.InstructionStatusItemSelected.OptionValue;
        _param["1444"] = vm.InstructionTypeItemSelected.OptionValue;


        // Without a model, both signature keys are still sent as empty strings, so the header has
        // the same keys on either path.
        if (dsm == null)
        {
            _param["1503"] = string.Empty;
            _param["1502"] = string.Empty;
        }
        else
        {
            // The certificate bytes are Base64-encoded so they travel as a string; the signed data
            // is sent as it is.
            _param["1503"] = Convert.ToBase64String(dsm.CertificateData);
            _param["1502"] = dsm.SignedData;
        }

        // "1496" is added, as an empty string, only when the selected authorisation type key is
        // "1332"; otherwise the key is absent.
        if (vm.AuthorisationTypeSelectedItem.Key.Equals("1332"))
        {
            _param["1496"] = "";
        }

        // "1232" is the key that PerformCreation fills with otpId; on this path it is left empty.
        _param["1233"] = "1230";
        _param["1232"] = string.Empty;

        // The header goes first, then one converted dictionary per item from
        // RetrieveInstructionItems.
        objCollection.Add(_param);
        foreach (var item in RetrieveInstructionItems())
        {
            objCollection.Add(Utility.ConvertStringToObjectDictionary(item));
        }

        var objResult = await AppUtility.WebServiceManager.NativeMBPerformAuthorizationOrDeauthorizationForInstructionsAsync(objCollection);
        // This handler is shared with the PIN path in PerformCreation.
        NativeMBPerformAuthorizationOrDeauthorizationForInstructionsCompleted(objResult);
    }

    /// <summary>
    /// Every step runs inside the try block, so any exception here ends in an alert showing the
    /// exception's stack trace.
    /// </summary>
    private void NativeMBPerformAuthorizationOrDeauthorizationForInstructionsCompleted(IList<LorvaVel.Shared.BFDictionary<string, string>> rsList)
    {
        try
        {

            IList<BFDictionary<string, string>> parsedResponse = rsList;

            bool isException = Utility.CheckForException(parsedResponse, this);
            AppUtility.DrarariaUtilityImpl?.HideLoader();
            if (isException)
            {
                // When CheckForException returns true, the page is popped first, whatever the
                // "1019" flag turns out to be.
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    await Navigation.PopAsync(true);
                });
                // Both values start empty, so a reply with no "43" entry leaves _IsRSA empty and
                // no alert is shown.
                string _IsRSA = string.Empty;
                string requestAction = string.Empty;

                List<BFDictionary<string, string>> itemNames = new List<BFDictionary<string, string>>();
                if (parsedResponse.Any(x => x.Keys.Contains("1017") && x["1017"].Equals("43")))
                {
                    var _data = parsedResponse.First(x => x.Keys.Contains("1017") && x["1017"].Equals("43"));

                    _IsRSA = _data["1019"];
                    requestAction = _data["1438"];

                }
                if (parsedResponse.Any(x => x.Keys.Contains("1017") && x["1017"].Equals("22")))
                {

                    itemNames = parsedResponse.Where(x => x.Keys.Contains("1017") && x["1017"].Equals("22")).ToList();
                   
                }

                // Only the exact value "Y" shows the alert and reloads the list. In the alert,
                // requestAction "Authorised" picks the authorisation texts; any other value,
                // including empty, picks the deauthorisation texts.
                if (_IsRSA.Equals("Y"))
                {

                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        string message = string.Empty;
                        string alert = string.Empty;
                        if (requestAction.Equals("Authorised"))
                        {
                            message = DraraRiaResx.authorisation_success_msg;
                            alert = DraraRiaResx.authorisation_lbl;
                        }
                        else
                        {
                            message = DraraRiaResx.deauthorisation_success_msg;
                            alert = DraraRiaResx.deauthorisation_lbl;
                        }
                        AppUtility.DrarariaUtilityImpl?.ShowDrarariaAlert(message, alert, DraraRiaResx.btnOk);


                        RepopulateInstructions(parsedResponse);


                    });

                }
            }
            else
            {
                // The reload happens only when IsPageRefreshRequired is set, and the flag is reset
                // so it runs once. OnError is invoked only if it is set, and the page is popped
                // afterwards in either case.
                if (vm.IsPageRefreshRequired)
                {
                    RepopulateInstructions(parsedResponse);
                    vm.IsPageRefreshRequired = false;
                }
                if (OnError != null)
                {
                    OnError();
                }

                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    await Navigation.PopAsync(true);
                });
            }
        }
        catch (Exception ex)
        {
            AppUtility.DrarariaUtilityImpl?.ShowDrarariaAlert(DraraRiaResx.error, ex.StackTrace, DraraRiaResx.btnOk);
        }
    }

    /// <summary>
    /// Clears checked arrangements and the selection flag before RetrieveAllInstruction reloads the
    /// list, so no selection survives a reload.
    /// </summary>
    void RepopulateInstructions(IList<BFDictionary<string, string>> response)
    {
        AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);

        vm._checkedArrangements.Clear();
        vm.IsInstructionSelected = false;
        if (response.Any(x => x.Keys.Contains("1017") && x["1017"].Equals("43")))
        {
            var _data = response.First(x => x.Keys.Contains("1017") && x["1017"].Equals("43"));

            string currentPageInstructionType = _data["1473"];
            string currentPageInstruction = _data["1444"];

        }
        RetrieveAllInstruction();
    }

    #endregion

    #region POPUP EVENTs

    /// <summary>
    /// A Frame sender's ClassId chooses which popup opens, and an unknown ClassId does nothing. Any
    /// other sender hides both popups.
    /// </summary>
    private void btnOpenPopup_Clicked(object sender, EventArgs e)
    {
        if ((sender as Frame) != null)
        {
            switch ((sender as Frame).ClassId)
            {
                case "InstructionType":
                    PopupInstructionType.IsVisible = true;
                    break;
                case "InstructionStatus":
                    PopupInstructionStatus.IsVisible = true;
                    break;
            }
        }
        else
        {
            PopupInstructionType.IsVisible = false;
            PopupInstructionStatus.IsVisible = false;
        }
    }

    #endregion






    /// <summary>
    /// Applies the toggle to every item when it is switched on, or when it is switched off while
    /// all items are selected. For example, with 5 of 5 selected, switching off clears all 5; with
    /// 3 of 5 selected, switching off changes nothing.
    /// </summary>
    private void AllToggle_Clicked(object sender, ToggledEventArgs e)
    {
        int items = vm._instructionsList.Where(x => x.IsSelected.Equals(true)).ToList().Count;
        if (items >= vm._instructionsList.Count || e.Value)
        {
            foreach (Instructions item in vm._instructionsList)
            {
                item.IsSelected = e.Value;
                item.SelectedItemColor = e.Value ? "#DEF5F8" : "#FFFFFF";
            }
            vm.IsInstructionSelected = IsAnyInstructionSelected();
        }
    }



    /// <summary>
    /// A long tap only ever selects and highlights the item at the tapped index; it never
    /// deselects.
    /// </summary>
    private void StackLayoutWithLogPressGesture_LongTap(object sender, SelectedItemEventArgs e)
    {
        if (vm.InstructionsList != null && vm.InstructionsList.Count > 0)
        {
            _selectedInstruction = vm.InstructionsList[int.Parse(e.SelectedItemIndex.ToString())];
            _selectedInstruction.SelectedItemColor = "#DEF5F8";
            _selectedInstruction.IsSelected = true;
            SelectAllSelected();
        }
    }

    /// <summary>
    /// The selection state is checked before the tapped item changes. When nothing is selected, a
    /// tap opens the instruction's details. When something is already selected, a tap toggles the
    /// tapped item's selection and highlight instead.
    /// </summary>
    private void StackLayoutWithLogPressGesture_SingleTap(object sender, SelectedItemEventArgs e)
    {
        if (vm.InstructionsList != null && vm.InstructionsList.Count > 0)
        {
            _selectedInstruction = vm.InstructionsList[int.Parse(e.SelectedItemIndex.ToString())];
            if (!IsAnyInstructionSelected())
            {
                // An instruction without a type opens no details, so the loader is shown only for
                // one with a type.
                if (!string.IsNullOrEmpty(_selectedInstruction.INSTRUCTION_TYPE))
                {
                    AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);
                    isAmendClicked = false;
                    isOtpClicked = false;
                    GetFinancialInstructionDetails();
                }
            }
            else
            {
                _selectedInstruction.IsSelected = !_selectedInstruction.IsSelected;
                _selectedInstruction.SelectedItemColor = _selectedInstruction.IsSelected ? "#DEF5F8" : "#FFFFFF";
            }
            SelectAllSelected();

        }
        // The list's own selected item is cleared after every tap, even on an empty list, so
        // selection is tracked only through the items' IsSelected flags.
        InstructionArrangementList.SelectedItem = null;
    }

    /// <summary>
    /// Reads vm.InstructionsList; returns false for an empty list.
    /// </summary>
    bool IsAnyInstructionSelected()
    {
        return vm.InstructionsList.Any(x => x.IsSelected);
    }

    void SelectAllSelected()
    {
        vm.IsInstructionSelected = IsAnyInstructionSelected();
        int items = vm._instructionsList.Where(x => x.IsSelected.Equals(true)).ToList().Count;
    }

    /// <summary>
    /// Here the selection flag comes from the _checkedArrangements count rather than from the
    /// items' IsSelected flags.
    /// </summary>
    private void SingleToggled_Clicked(object sender, ToggledEventArgs e)
    {

        vm.IsInstructionSelected = vm._checkedArrangements.Count > 0;
        int items = vm._instructionsList.Where(x => x.IsSelected.Equals(true)).ToList().Count;
        (sender as Switch).IsToggled = e.Value;
    }


    #region Auth OPERATIONS


    /// <summary>
    /// Unsubscribes the revert/decline popup's submit handler, then on the main thread starts OTP
    /// generation and sets the authorisation mode flags. It then keeps the reply's "62" header and
    /// all "22" items for PerformCreation to send later.
    /// </summary>
    public void ProcessOTP(IList<BFDictionary<string, string>> resultBundle, string source = null)
    {
        PopupRevertDeclinePopup.NotifySubmit -= PopupRevertSubmit_Notify;
        MainThread.BeginInvokeOnMainThread(() =>
        {
            GenerateOTP();
            AppUtility.DrarariaUtilityImpl?.HideLoader();

            SelectedAuthorisationMode();
            if (resultBundle.Any(x => x.Keys.Contains("1017") && x["1017"].Equals("62")))
            {
                vm.GenericDataBundle = resultBundle.First(x => x.Keys.Contains("1017") && x["1017"].Equals("62"));
                // Only the exact value "Deauthorised" sets IsDeauthorise; any other value clears
                // it.
                if (vm.GenericDataBundle["1438"].Equals("Deauthorised"))
                {
                    vm.IsDeauthorise = true;
                }
                else
                {
                    vm.IsDeauthorise = false;
                }
            }
            // When the reply has no "22" entry, DataBundle keeps whatever value it held before.
            if (resultBundle.Any(x => x.Keys.Contains("1017") && x["1017"].Equals("22")))
            {
                vm.DataBundle = resultBundle.Where(x => x.Keys.Contains("1017") && x["1017"].Equals("22")).ToList();
            }
        });
    }

    /// <summary>
    /// Requests an OTP with a single dictionary carrying a fixed purpose value under "1253". The
    /// loader is hidden in NativeMBGenerateOTPResult.
    /// </summary>
    async void GenerateOTP()
    {
        AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);

        System.Collections.ObjectModel.ObservableCollection<Dictionary<string, string>> objCollection = new System.Collections.ObjectModel.ObservableCollection<Dictionary<string, string>>();

        BFDictionary<string, string> _param = new BFDictionary<string, string>();
        _param.Add("1017", "62");

        _param["1253"] = "AUTHORIZATION_INSTRUCTIONS";

        objCollection.Add(_param);

        var objGenerateOTPResult = await AppUtility.WebServiceManager.NativeMBGenerateOTPAsync(objCollection);
        NativeMBGenerateOTPResult(objGenerateOTPResult);
    }


    /// <summary>
    /// Further steps run only when CheckForException returns true; otherwise, after hiding the
    /// loader, nothing else happens.
    /// </summary>
    public void NativeMBGenerateOTPResult(IList<BFDictionary<string, string>> rsList)
    {
        IList<BFDictionary<string, string>> parsedResponse = rsList;
        AppUtility.DrarariaUtilityImpl?.HideLoader();
        bool isException = Utility.CheckForException(parsedResponse, this);
        if (isException)
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {

                // When the reply has no "166" entry, otpId keeps its earlier value and the PIN
                // page still opens.
                if (parsedResponse.Any(x => x["1017"].Equals("166")))
                {
                    otpId = (parsedResponse.Where(x => x["1017"].Equals("166")).FirstOrDefault())["1232"];
                }


                NavigateToPin();
            });
        }
    }

    private void NavigateToPin()
    {
        // PerformPinAuthorisation is passed as the callback, and the returned page is kept in
        // _page.
        _page = AppUtility.DrarariaUtilityImpl?.PushOpenPinVerification(PerformPinAuthorisation, (byte)1, "", otpId);
    }

    /// <summary>
    /// A non-empty otpId from the PIN page replaces the stored one; a null or empty one keeps the
    /// otpId set when the OTP reply was handled.
    /// </summary>
    private void PerformPinAuthorisation(string pinCode, string authenticationType, Action onError, string _otpId)
    {
        if (!string.IsNullOrEmpty(_otpId))
        {
            otpId = _otpId;
        }
        AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);
        // The error callback is kept on the view model as well as being passed on.
        vm.OnError = onError;
        PerformCreation(pinCode, authenticationType, onError);
    }

    /// <summary>
    /// Resends the header stored by ProcessOTP, now carrying otpId under "1232" and the PIN under
    /// "1084", followed by the stored items when there are any.
    /// </summary>
    public async void PerformCreation(string pinCode, string authenticationType, Action onError)
    {
        System.Collections.ObjectModel.ObservableCollection<Dictionary<string, string>> objCollection = new System.Collections.ObjectModel.ObservableCollection<Dictionary<string, string>>();
        var _param = Utility.ConvertStringToObjectDictionary(vm.GenericDataBundle);
        _param["1232"] = otpId;
        _param["1084"] = pinCode;

        objCollection.Add(_param);

        if (vm.DataBundle != null)
        {
            foreach (var item in vm.DataBundle)
            {
                objCollection.Add(Utility.ConvertStringToObjectDictionary(item));
            }
        }
        var objResult = await AppUtility.WebServiceManager.NativeMBPerformAuthorizationOrDeauthorizationForInstructionsAsync(objCollection);
        NativeMBPerformAuthorizationOrDeauthorizationForInstructionsCompleted(objResult);
    }
    #endregion

    #region COMMON


    /// <summary>
    /// Maps the mechanism read from user context key "1016" to the view model's flags. "1231" and
    /// "1230" select OTP. "1332" selects fingerprint and resets FingerAuthorizedStatus. "1234"
    /// clears both flags, and any other value falls back to OTP.
    /// </summary>
    private void SelectedAuthorisationMode()
    {
        switch (Utility.GetAuthorisationMechanism(AppUtility.UserContext["1016"]))
        {
            case "1231":
            case "1230":
                vm.IsOtpAuth = true;
                vm.IsFingerPrintAuth = false;
                break;
            case "1332":
                vm.IsOtpAuth = false;
                vm.IsFingerPrintAuth = true;
                vm.FingerAuthorizedStatus = false;
                break;
            case "1234":
                vm.IsOtpAuth = false;
                vm.IsFingerPrintAuth = false;
                break;
            default:
                vm.IsOtpAuth = true;
                vm.IsFingerPrintAuth = false;
                break;
        }
    }

    #endregion

    /// <summary>
    /// Continues only when EventDebouncer.ShouldBounce returns true for this button's Id, and only
    /// then calls AuthorisationBlockActive.
    /// </summary>
    private void btnCancel_Click(object sender, EventArgs e)
    {
        var btn = sender as Button;
        if (!EventDebouncer.ShouldBounce(btn.Id.ToString()))
            return;

        AuthorisationBlockActive();
    }
}
