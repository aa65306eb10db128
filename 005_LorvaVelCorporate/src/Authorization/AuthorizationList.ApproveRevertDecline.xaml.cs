/*
 * Handles the row-tap, approve, revert and decline actions of the instruction authorisation list.
 * Revert and decline share one reason popup, and the current selection is read from rows marked
 * IsSelected in the list. Each button first passes through EventDebouncer, then either opens
 * PopupRevertDeclinePopup with a reason list and attaches a submit handler, or goes straight to
 * the authorise path. A decline submit sends a request-wide map plus one map per selected row from
 * createDeleteMap to NativeMBDeleteFinancialTransactionAsync. Approve and revert check statuses in
 * ValidateInstructionsForAuthorizeOrDeauthorize, collect maps in RetrieveInstructionItems and pass
 * them to ProcessOTP, with vm.IsDeauthorise and vm.DeclineReason as shared state that must be set
 * beforehand.
 */
using LorvaVel.Corporate.Common;
//using LorvaVel.Corporate.Resources.Fonts; // namespace not in this program
using LorvaVel.Corporate.ViewModel.Authorization;
//using LorvaVel.Corporate.Views.Top; // namespace not in this program
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;
using System.Collections.ObjectModel;


namespace LorvaVel.Corporate.Authorization;

public partial class AuthorizationList : ContentPage, IQueryAttributable
{
   /// <summary>
   /// Event handler for when an item is selected from the list
   /// </summary>
   /// <param name="sender"></param>
   /// <param name="e"></param>
    void OnItemSelected(System.Object sender, ItemTappedEventArgs e)
    {

      // Continues only when EventDebouncer.ShouldBounce returns true for this ListView's Id; a
      // false result drops the tap and also leaves the row selected, since the return comes before
      // the deselect.
      var confirmListBack = EventDebouncer.ShouldBounce(((ListView)sender).Id.ToString());

      if (!confirmListBack)
             return;

        if (e == null)
            return; // has been set to null, do not 'process' tapped event
        else
        {
            if (e.Item != null)
            {
                // `as` gives null for an item that is not an Instructions, and the next check
                // reads INSTRUCTION_TYPE from it.
                _selectedInstruction = e.Item as Instructions;

                AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);

                if (!String.IsNullOrEmpty(_selectedInstruction.INSTRUCTION_TYPE))
                {
                    // Both flags are reset before each details fetch, so a value left from an
                    // earlier row does not carry into this one.
                    isAmendClicked = false;
                    isOtpClicked = false;
                    GetFinancialInstructionDetails();
                }
            }
            ((ListView)sender).SelectedItem = null; // de-select the row
        }
    }

    /// <summary>
    /// Event handler for when the decline button is clicked
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void btnDecline_Clicked(object sender, EventArgs e)
    {
      // Same debounce gate as the row tap, keyed by the button's Id.
      var confirmListBack = EventDebouncer.ShouldBounce(((Button)sender).Id.ToString());

      if (!confirmListBack)
             return;
      
    	
			// Clears reason, dropdown and validation state left from any earlier popup before the
			// decline texts are set.
			InitializePopup();
			AuthorisationBlockActive();
			
			vm.DeclineRevertBackPlaceholderText = DraraRiaResx.decline_reason;
			// More than one checked arrangement picks the plural text, e.g. 3 checked gives the
			// "these instructions" message, while 1 or 0 gives the single-payment delete
			// confirmation.
			vm.DeclineRevertBackInfoText = vm._checkedArrangements.Count > 1 ? DraraRiaResx.modal_dialog_decline_these_instructions : DraraRiaResx.delete_confirmation_payment;
			vm.PopupHeight = 242;

      // Each entry pairs the localized text from Utility.GetResource with the resource key itself
      // as the option value.
      vm.DeclineRevertTypeList =
                new ObservableCollection<PopupDropDownModel>
                {
                    new PopupDropDownModel(Utility.GetResource("DECLINE_REASON_INCORRECT_AMOUNT"),"DECLINE_REASON_INCORRECT_AMOUNT"),
                    new PopupDropDownModel(Utility.GetResource("DECLINE_REASON_INCORRECT_BENEFICIARY_DETAIL"),"DECLINE_REASON_INCORRECT_BENEFICIARY_DETAIL"),
                    new PopupDropDownModel(Utility.GetResource("DECLINE_REASON_NOT_REQUIRED_NOW"),"DECLINE_REASON_NOT_REQUIRED_NOW"),
                    new PopupDropDownModel(Utility.GetResource("DECLINE_REASON_OTHER"),"DECLINE_REASON_OTHER")
                };

			PopupRevertDeclinePopup.PopupHeaderText = DraraRiaResx.modal_dialog_decline_confirmation;
			PopupRevertDeclinePopup.IsVisible = true;

			// Handlers are attached on every open and removed by the cancel handler or
			// NativeMBDeleteFinancialTransactionResult; without that removal a second open would
			// add another subscription and the submit would run twice.
			PopupRevertDeclinePopup.NotifySubmit += PopupDeclineSubmit_Notify;
			PopupRevertDeclinePopup.NotifyCancel += PopupRevertDeclinePopup_NotifyCancel;
    }

    /// <summary>
    /// Event handler for when the popup is cancelled
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void PopupRevertDeclinePopup_NotifyCancel(object sender, EventArgs e)
    {
        // Clears the chosen reason and validation flags so the next open of the shared popup
        // starts blank.
        vm.DeclineRevertTypeItemSelected.OptionValue = "";
        vm.DeclineRevertTypeItemSelected.OptionText = "";
        vm.IsOtherReason = false;
        vm.DeclineRevertType.Value = null;
        vm.DeclineRevertType.IsNotValid = false;
        vm.OtherReason.IsNotValid = false;
        // The popup is shared by revert and decline, so both submit handlers are removed here,
        // whichever one was attached, along with this cancel handler.
        PopupRevertDeclinePopup.NotifySubmit -= PopupRevertSubmit_Notify;
        PopupRevertDeclinePopup.NotifySubmit -= PopupDeclineSubmit_Notify;
        PopupRevertDeclinePopup.NotifyCancel -= PopupRevertDeclinePopup_NotifyCancel;
    }

    /// <summary>
    /// Event handler for when the submit button is clicked on the popup.  Takes the defined reason (dropdown selection or other) and performs the action based on the defined action.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void PopupRevertSubmit_Notify(object sender, EventArgs e)
    {
        // An empty or whitespace reason leaves the popup open and nothing is sent.
        if (ValidateForm())
        {
            PopupRevertDeclinePopup.IsVisible = false;

            // The authorise call is made only when the selected authorisation type key is "1230";
            // any other key just closes the popup.
            if (vm.AuthorisationTypeSelectedItem.Key == "1230")
            {
                // vm.IsDeauthorise is still true from btnRevert_Click, so the maps are built for
                // the deauthorise case and carry the reason.
                PerformAuthoriseDeauthorise();
            }
        }
    }

    /// <summary>
    /// Event handler for when the submit button is clicked on the decline popup.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void PopupDeclineSubmit_Notify(object sender, EventArgs e)
    {
        if (ValidateForm())
        {
            // The whole submit runs on the main thread as one async block, so the popup hides and
            // the loader shows before the service call is awaited.
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                PopupRevertDeclinePopup.IsVisible = false;
                AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);
                // The request is a list of maps: the first holds request-wide values, followed by
                // one map per selected instruction.
                ObservableCollection<Dictionary<string, string>> bundle = new ObservableCollection<Dictionary<string, string>>();

                BFDictionary<object, object> deleteDictionary = new BFDictionary<object, object>();
                deleteDictionary.Add("1017", "62");
                deleteDictionary.Add("1149","INSTRUCTION_TOSIGN");
                // The current status and type filter selections travel with the request.
                deleteDictionary.Add("INSTRUCTION_STATUS_DROPDOWN", vm.InstructionStatusItemSelected.OptionValue);
                deleteDictionary.Add("INSTRUCTION_TYPE_DROPDOWN", vm.InstructionTypeItemSelected.OptionValue);
                deleteDictionary.Add("1473", "INST_AUTH_ACTIONED");
                deleteDictionary.Add("1444", "ALL_INSTRUCTION");
                bundle.Add(deleteDictionary);

                // Adds one map per selected row, whatever that row's status.
                foreach (var item in createDeleteMap())
                {
                    bundle.Add(item);
                }
                AuthorisationBlockActive();

                // Awaited inside the dispatched block, so the result handler on the next line runs
                // after the reply arrives.
                var rs = await AppUtility.WebServiceManager.NativeMBDeleteFinancialTransactionAsync(bundle);
                NativeMBDeleteFinancialTransactionResult(rs);

            });
        }
    }

   
    /// <summary>
    /// Initialize the popup fields to their default state
    /// </summary>
    private void InitializePopup()
    {
        // Resets both validation messages and flags; OtherReason's value becomes an empty string
        // while DeclineRevertType's value becomes null.
        vm.DeclineRevertType.ValidationMessage = "";
        vm.OtherReason.ValidationMessage = "";
        vm.DeclineRevertTypeItemSelected.OptionValue = "";
        vm.DeclineRevertTypeItemSelected.OptionText = "";
        vm.OtherReason.IsNotValid = false;
        vm.OtherReason.Value = string.Empty;
        vm.DeclineRevertType.Value = null;
        vm.DeclineRevertType.IsNotValid = false;
    }


    /// <summary>
    /// Validate the form based on the reason provided.  If the reason is not provided, the form is not valid.
    /// </summary>
    /// <returns></returns>
    private bool ValidateForm()
    {
        // Only vm.DeclineReason is checked; the dropdown and other-reason fields are not read
        // here, so a reason of "  " fails and any non-blank reason passes.
        return !string.IsNullOrWhiteSpace(vm.DeclineReason);
    }

    /// <summary>
    /// After the delete transaction service call is complete, this method is called to parse the response message.
    /// </summary>
    /// <param name="rsList"></param>
    private void NativeMBDeleteFinancialTransactionResult(IList<BFDictionary<string, string>> rsList)
    {
        // Detaches the decline submit handler first, so a later open of the popup attaches it only
        // once.
        PopupRevertDeclinePopup.NotifySubmit -= PopupDeclineSubmit_Notify;

        AppUtility.DrarariaUtilityImpl?.HideLoader();

        // Utility.CheckForException receives the page along with the reply; only a true result
        // shows the success alert and refreshes the list.
        if (Utility.CheckForException(rsList, this))
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {

                AppUtility.DrarariaUtilityImpl?.ShowDrarariaAlert(DraraRiaResx.instruction_deleted_successfully, DraraRiaResx.AUTHORISATION_STATUS_DECLINED, DraraRiaResx.btnOk, null, null, true, true, null, String.Empty);

                // RefreshInstruction runs inside the same main-thread block, after the alert call.
                RefreshInstruction();
            });
        }
    }

    /// <summary>
    /// Click event handler for approving of selected instructions.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void btnApprove_Click(object sender, EventArgs e)
    {
      // Same debounce gate as the other buttons.
      var confirmListBack = EventDebouncer.ShouldBounce(((Button)sender).Id.ToString());

      if (!confirmListBack)
             return;

        MainThread.BeginInvokeOnMainThread(async () =>
        {
            // Must be set before validation, since both
            // ValidateInstructionsForAuthorizeOrDeauthorize and RetrieveInstructionItems choose
            // the target status from it.
            vm.IsDeauthorise = false;
            if (await ValidateInstructionsForAuthorizeOrDeauthorize())
            {
                // Approve goes straight to the request without opening the reason popup.
                PerformAuthoriseDeauthorise();
            }
        });
    }


    /// <summary>
    /// Click event handler for reverting (deauthorizing) selected instructions.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void btnRevert_Click(object sender, EventArgs e)
    {
      var confirmListBack = EventDebouncer.ShouldBounce(((Button)sender).Id.ToString());

      if (!confirmListBack)
             return;

        MainThread.BeginInvokeOnMainThread(async () =>
        {
            // Marks the deauthorise path before validation so the status check looks for rows
            // already "Deauthorised".
            vm.IsDeauthorise = true;
            if (await ValidateInstructionsForAuthorizeOrDeauthorize())
            {
                // Resets the shared popup before the revert texts and reasons are loaded into it.
                InitializePopup();

                vm.DeclineRevertBackPlaceholderText = DraraRiaResx.deauthorisation_reason;
                // Same plural rule as decline: more than one checked arrangement picks the "these
                // instructions" text.
                vm.DeclineRevertBackInfoText = vm._checkedArrangements.Count > 1 ? DraraRiaResx.modal_dialog_revertback_these_instructions : DraraRiaResx.modal_dialog_revertback_this_instruction;
                vm.PopupHeight = 242;
				
                      vm.DeclineRevertTypeList =
                new ObservableCollection<PopupDropDownModel>
                {
                    new PopupDropDownModel(Utility.GetResource("REVERTBACK_REASON_INCORRECT_AMOUNT"),"REVERTBACK_REASON_INCORRECT_AMOUNT"),
                    new PopupDropDownModel(Utility.GetResource("REVERTBACK_REASON_INCORRECT_BENEFICIARY_DETAIL"),"REVERTBACK_REASON_INCORRECT_BENEFICIARY_DETAIL"),
                    new PopupDropDownModel(Utility.GetResource("REVERTBACK_REASON_NOT_REQUIRED_NOW"),"REVERTBACK_REASON_NOT_REQUIRED_NOW"),
                    new PopupDropDownModel(Utility.GetResource("REVERTBACK_REASON_OTHER"),"REVERTBACK_REASON_OTHER")
                };
                PopupRevertDeclinePopup.PopupHeaderText = DraraRiaResx.modal_dialog_revertback_confirmation;
                PopupRevertDeclinePopup.IsVisible = true;
                // PopupRevertSubmit_Notify is attached here instead of the decline handler, which
                // is how the shared popup runs the revert action on submit.
                PopupRevertDeclinePopup.NotifySubmit += PopupRevertSubmit_Notify;
                PopupRevertDeclinePopup.NotifyCancel += PopupRevertDeclinePopup_NotifyCancel;
            }
        });
    }


    /// <summary>
    /// Validate the instruction based on the (authorized/deauthorized) status of the defined instruction.
    /// </summary>
    /// <returns></returns>
    private async Task<bool> ValidateInstructionsForAuthorizeOrDeauthorize()
    {
        // The status the action will set; a selected row already holding it is reported below.
        String errorAuthStatus = vm.IsDeauthorise ? "Deauthorised" : "Authorised";

        // Walks the list's ItemsSource and counts only rows with IsSelected; with none selected
        // the loop does nothing and the method returns true.
        foreach (Instructions instructionArrangement in InstructionArrangementList.ItemsSource)
        {

            if (instructionArrangement.IsSelected)
            {
                Dictionary<String, String> instructionDicionary = new Dictionary<string, string>();
                // Finds the bundle entry whose "1547" value equals the row's SELECTED_MENU; First
                // throws InvalidOperationException if none matches, and the indexers below throw
                // KeyNotFoundException for an absent key.
                instructionDicionary = vm.InstructionBundle.Where(i => i.ContainsKey("1547")).Where(i => i["1547"].Equals(instructionArrangement.SELECTED_MENU)).First();


                // Both lists are recreated for every selected row, so each holds at most one entry
                // and at most one of them is non-empty.
                IList<String>? valid = new List<string>();

                IList<String>? invalid = new List<string>();

                if (!String.IsNullOrEmpty(instructionDicionary["1066"]))
                {
                    // A row whose "1066" status already equals the target goes into valid; e.g.
                    // approving a row already "Authorised" adds its "1547" value there.
                    if (errorAuthStatus.Equals(instructionDicionary["1066"]))
                    {
                        valid.Add(instructionDicionary["1547"]);
                    }
                    else
                    {
                        invalid.Add(instructionDicionary["1547"]);
                    }
                }
                // The first selected row already at the target status ends the loop; DisplayAlert
                // returns true for OK and false for Cancel.
                if (valid.Count() > 0)
                {
                    bool errorFlag = await DisplayAlert(AppUtility.GetResouceValueForChannel("drararia"), String.Format(DraraRiaResx.authorize_deauthorize_error_msg, vm.IsDeauthorise ? "Deauthorised" : "Authorised"), DraraRiaResx.btnOk, DraraRiaResx.btnCancel);
                    // invalid is always empty when valid has an entry, so OK shows the
                    // no-valid-instruction alert and the method returns false, and Cancel returns
                    // false as well.
                    if (errorFlag && invalid.Count() == 0)
                    {
                        await AppUtility.DrarariaUtilityImpl?.ShowDrarariaAlert(AppUtility.GetResouceValueForChannel("drararia"), DraraRiaResx.no_valid_instruction_error_msg, DraraRiaResx.btnOk, null, null, true, true, null, String.Empty);
                        errorFlag = false;
                    }
                    return errorFlag;
                }
            }
        }


        // Reached when no selected row already has the target status, including rows whose status
        // is empty.
        return true;
    }

    /// <summary>
    /// OTP value based on the users selected authentication method.
    /// </summary>
    /// <returns></returns>
    public string Otp
    {
        // Set by PerformAuthorizeDeauthorizeWithOtp before the authorise call, with a public
        // getter for reading it afterwards.
        get; private set;
    }


    /// <summary>
    /// Performs the authorize or deauthorize based on the user selection and the defined OTP and onError action.
    /// </summary>
    /// <param name="otp"></param>
    /// <param name="onError"></param>
    private void PerformAuthorizeDeauthorizeWithOtp(String otp, Action onError)
    {
        // OnError and Otp are stored before the call so the method called with null finds them
        // already set.
        OnError = onError;
        Otp = otp;
        PerformAuthoriseDeauthoriseUsingMEOrFingerprintOrDigitalSignature(null);
    }

    /// <summary>
    /// Gathers the selected instructions, checks their status to defined if they can be (authorized/deauthorized) and then performs the action.
    /// </summary>
    private void PerformAuthoriseDeauthorise()
    {
        // Per-instruction maps come first and the request-wide map is appended after them, the
        // reverse of the decline request where it leads.
        IList<BFDictionary<string, string>> rsList = RetrieveInstructionItems();

        BFDictionary<string, string> MapForLightColourInstruction = new BFDictionary<string, string>();
        MapForLightColourInstruction.Add("1017", "62");
        MapForLightColourInstruction.Add("1473", vm.InstructionStatusItemSelected.OptionValue);
        MapForLightColourInstruction.Add("1444", "OWN");
        // "1233" carries the selected authorisation type key.
        MapForLightColourInstruction.Add("1233", vm.AuthorisationTypeSelectedItem.Key);

        // "1438" names the status being set, chosen by vm.IsDeauthorise.
        if (vm.IsDeauthorise)
        {
            MapForLightColourInstruction.Add("1438", "Deauthorised");
        }
        else
        {
            MapForLightColourInstruction.Add("1438", "Authorised");
        }
        // The reason is written under both "1392" and "1549" on approve as well as revert.
        MapForLightColourInstruction["1392"] = vm.DeclineReason;
        MapForLightColourInstruction["1549"] = vm.DeclineReason;

        rsList.Add(MapForLightColourInstruction);
        // The combined list goes through ProcessOTP with the "Authorisation" label rather than
        // straight to a service call.
        ProcessOTP(rsList, "Authorisation");
    }

    /// <summary>
    /// Builds one map per selected row whose "1066" status is non-empty and differs from the target
    /// status; rows already at the target or with an empty status are left out without notice. Each
    /// map copies fields from the row's bundle entry.
    /// </summary>
    private IList<BFDictionary<string, string>> RetrieveInstructionItems()
    {
        IList<BFDictionary<string,string>> dataStoreList = new List<BFDictionary<string,string>>();
        String authStatus = vm.IsDeauthorise ? "Deauthorised" : "Authorised";
        foreach (Instructions instructionArrangement in InstructionArrangementList.ItemsSource)
        {
            if (instructionArrangement.IsSelected)
            {
                Dictionary<String, String> instructionDicionary = new Dictionary<string, string>();

                // Same lookup as in validation, with the same InvalidOperationException when no
                // entry matches.
                instructionDicionary = vm.InstructionBundle.Where(i => i.ContainsKey("1547")).Where(i => i["1547"].Equals(instructionArrangement.SELECTED_MENU)).First();

                if (!String.IsNullOrEmpty(instructionDicionary["1066"]))
                {
                    if (!authStatus.Equals(instructionDicionary["1066"]))
                    {
                        BFDictionary<string, string> deleteMap = new BFDictionary<string, string>();
                        deleteMap.Add("1017", "22");
                        deleteMap.Add("1439", instructionDicionary["1439"]);
                        deleteMap.Add("1440", instructionDicionary["1440"]);
                        deleteMap.Add("1441", instructionDicionary["1441"]);
                        deleteMap.Add("1444", instructionDicionary["1444"]);
                        deleteMap.Add("1442", instructionDicionary["1442"]);
                        deleteMap.Add("1078", instructionDicionary["1078"]);
                        deleteMap.Add("1058", instructionDicionary["1058"]);
                        // The row's current status from "1066" is sent under "1473".
                        deleteMap.Add("1473", instructionDicionary["1066"]);
                        deleteMap.Add("1064", instructionDicionary["1064"]);
                        deleteMap.Add("1036", instructionDicionary["1036"]);
                        deleteMap.Add("1216", instructionDicionary["1216"]);
                        deleteMap.Add("1171", instructionDicionary["1171"]);
                        deleteMap.Add("1455", instructionDicionary["1455"]);
                        deleteMap.Add("1123", instructionDicionary["1123"]);
                        deleteMap.Add("1446", instructionDicionary["1446"]);
                        deleteMap.Add("1083", instructionDicionary["1083"]);
                        deleteMap.Add("1460", instructionDicionary["1460"]);
                        deleteMap.Add("1051", instructionDicionary["1051"]);
                        deleteMap.Add("1495", instructionDicionary["1495"]);
                        deleteMap.Add("1452", instructionDicionary["1452"]);
                        deleteMap.Add("1445", instructionDicionary["1445"]);

                        // "1239" is "2" only when "1440" is non-empty and "1444" is neither
                        // bill-payment SI value; e.g. "1440" = "X" with "1444" =
                        // "EDIT_BILL_PAYMENT_SI" gives "1", as does an empty "1440".
                        if (!String.IsNullOrEmpty(instructionDicionary["1440"]) && !"EDIT_BILL_PAYMENT_SI".Equals(instructionDicionary["1444"]) && !"DELETE_BILL_PAYMENT_SI".Equals(instructionDicionary["1444"]))
                        {
                            deleteMap.Add("1239", "2");
                        }
                        else
                        {
                            deleteMap.Add("1239", "1");
                        }

                        switch (authStatus)
                        {
                            case "Authorised":
                                // Authorising parses "1445" and writes it back, so "03" becomes
                                // "3"; an empty or non-numeric value throws FormatException.
                                // Deauthorising copies it unchanged.
                                int authNumber = Int32.Parse(instructionDicionary["1445"]);
                                deleteMap.Add("AUTHORISER_NO", Convert.ToString(authNumber));
                                break;
                            case "Deauthorised":
                                deleteMap.Add("AUTHORISER_NO", instructionDicionary["1445"]);
                                break;
                        }
                        // The reason goes into each row map only on the deauthorise path.
                        if (vm.IsDeauthorise)
                        {
                            deleteMap.Add("1549", vm.DeclineReason);
                            deleteMap.Add("1392", vm.DeclineReason);
                        }
                        dataStoreList.Add(deleteMap);
                    }
                }
            }
        }

        return dataStoreList;
    }

    /// <summary>
    /// Create the delete maps for the selected instructions.
    /// </summary>
    /// <returns></returns>
    private IList<BFDictionary<object, object>> createDeleteMap()
    {
        // Unlike RetrieveInstructionItems, every selected row is included whatever its status, and
        // the reason is added to each map.
        IList<BFDictionary<object, object>> deleteList = new List<BFDictionary<object, object>>();

        foreach (Instructions instructionArrangement in InstructionArrangementList.ItemsSource)
        {
            if (instructionArrangement.IsSelected)
            {
                Dictionary<String, String> instructionDicionary = new Dictionary<string, string>();
                // Same "1547" lookup as the other builders; a row with no matching bundle entry
                // throws InvalidOperationException.
                instructionDicionary = vm.InstructionBundle.Where(i => i.ContainsKey("1547")).Where(i => i["1547"].Equals(instructionArrangement.SELECTED_MENU)).First();

                BFDictionary<object, object> delMap = new BFDictionary<object, object>(2);
                delMap.Add("1017", "22");

                delMap.Add("1444", instructionDicionary["1444"]);
                // "1442" here and "1550" below take the tick-valued fields from the bundle rather
                // than same-numbered keys.
                delMap.Add("1442", instructionDicionary["INSTRUCTION_SET_UP_DATE_TICKS"]);
                delMap.Add("1066", instructionDicionary["1066"]);
                delMap.Add("1462", instructionDicionary["1462"]);
                delMap.Add("1463", instructionDicionary["1463"]);

                delMap.Add("1441", instructionDicionary["1441"]);
                delMap.Add("1445", instructionDicionary["1445"]);
                delMap.Add("1461", instructionDicionary["1461"]);
                delMap.Add("1062", instructionDicionary["1062"]);
                delMap.Add("1439", instructionDicionary["1439"]);
                delMap.Add("1440", instructionDicionary["1440"]);
                delMap.Add("1216", instructionDicionary["1216"]);
                delMap.Add("1171", instructionDicionary["1171"]);
                delMap.Add("1051", instructionDicionary["1051"]);
                delMap.Add("1453", instructionDicionary["1453"]);
                delMap.Add("1078", instructionDicionary["1078"]);
                delMap.Add("1058", instructionDicionary["1058"]);

                delMap.Add("1550", instructionDicionary["INSTRUCTION_VALUE_DATETIME_TICKS"]);

                delMap.Add("1551", instructionDicionary["1551"]);
                delMap.Add("1552", instructionDicionary["1552"]);
                delMap.Add("1547", instructionDicionary["1547"]);
                delMap.Add("1239", instructionDicionary["1239"]);
                delMap.Add("1553", instructionDicionary["1553"]);
                delMap.Add("1067", instructionDicionary["1067"]);
                // The decline reason is sent under both "1392" and "1549", matching the authorise
                // request.
                delMap.Add("1392", vm.DeclineReason);
                delMap.Add("1549", vm.DeclineReason);

                deleteList.Add(delMap);
            }
        }
        // Empty when nothing is selected, in which case the decline request carries only its
        // request-wide map.
        return deleteList;
    }
}
