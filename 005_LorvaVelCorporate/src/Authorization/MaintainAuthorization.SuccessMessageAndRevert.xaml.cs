/*
 * Builds the localized confirmation text shown after selected instructions are acted on, and runs
 * the revert-reason popup. GetSuccessMessage keeps only the rows whose "1017" value is "22". It
 * sums their "1171" amounts per "1216" value into one amount phrase. It then picks a resource
 * template by mode and type code, filled with an instruction-type label when exactly one distinct
 * "1444" value exists, or with the row count otherwise. Revert_Click validates the selection and
 * fills shared vm fields before showing PopupRevertDeclinePopup, and PopupRevertSubmit_Notify
 * needs a non-blank reason before it calls PerformAuthoriseDeauthorise.
 */
using System.ComponentModel.Design.Serialization;
using LorvaVel.Corporate.Common;
using LorvaVel.Corporate.ViewModel.Authorization;
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;
using System;
using System.Buffers;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace LorvaVel.Corporate.Authorization;

public partial class MaintainAuthorization : IQueryAttributable
{
    /// <summary>
    /// Returns an empty string when selectedIWDBList is null or when the mode and type pair matches
    /// no case, since none of the switches has a default. When db is given, each key is matched
    /// against the rows' "1439" values and each value is read as a status string. Apart from the
    /// null list, mode is compared with Equals, so a null mode throws.
    /// </summary>
    private string GetSuccessMessage(IList<BFDictionary<string, string>> selectedIWDBList, string mode, string type, BFDictionary<string, string>? db = null)
    {
        var Message = string.Empty;
        if (selectedIWDBList != null)
        {
            // These counters stay zero unless db is passed, so templates that show them print
            // zeros in that case.
            int rejectCount = 0, inProgress = 0, partial = 0;
            if (db != null)
            {
                // Example: for db {A:"Authorised", B:"Submitted", C:"Other"} and one row with
                // "1017"="22", "1239"="2" and "1439"="A", the loop gives inProgress 1 for A,
                // rejectCount 1 for B and partial 1 for C.
                foreach (var result in db.Keys)
                {
                    // Convert.ToString returns an empty string for a null value, so a null status
                    // falls through to partial. Both comparisons are case-sensitive.
                    if (Convert.ToString((object?)db[result]).Equals("Authorised") || Convert.ToString((object?)db[result]).Equals("Submitted"))
                    {
                        // A status key counts as in progress only if some row matches on all three
                        // fields at once. Otherwise it counts toward rejectCount.
                        if (selectedIWDBList.Any(x => x["1017"].Equals("22") && x["1239"].ToString().Equals("2") && x["1439"].Equals(result)))
                        {
                            inProgress++;
                        }
                        else
                            rejectCount++;
                    }
                    else
                    {
                        ++partial;
                    }
                }
            }
            // The distinct count of instructionType picks the branch below. abaCount is not made
            // distinct, so its Count is the number of qualifying rows. When no row qualifies,
            // instructionType is empty and the multi-type branch runs with a count of zero.
            var instructionType = selectedIWDBList.Where(x => x["1017"].Equals("22")).Select(x => x["1444"]).Distinct().ToList();
            var abaCount = selectedIWDBList.Where(x => x["1017"].Equals("22")).Select(x => x["1444"]).ToList();
            // Each distinct "1216" value among qualifying rows becomes one group in the amount
            // phrase.
            var nInstructionList = selectedIWDBList.Where(x => x["1017"].Equals("22")).Select(x => x["1216"]).Distinct().ToList();
            var totalamount = string.Empty;
            foreach (var currentInst in nInstructionList)
            {
                var total = (decimal)0;
                // The amounts are taken from every row with this "1216" value, without the "1017"
                // filter used above.
                var amountList = selectedIWDBList.Where(x => x["1216"].Equals(currentInst))?.Select(x => x["1171"])?.ToList();
                if (amountList != null && amountList.Count > 0)
                {
                    foreach (var item in amountList)
                    {
                        // Empty or null amount strings are skipped rather than passed to the
                        // decimal conversion.
                        if (!String.IsNullOrEmpty(item))
                        {
                            total = total + AppUtility.TryCastToDecimal(item);
                        }
                    }
                }
                // Groups that total zero or less are left out of the phrase, so totalamount can
                // stay empty.
                if (total > (decimal)0)
                {
                    if (totalamount.Equals(""))
                    {
                        // Example: groups X = 1500 and Y = 20.5 give "1,500.00 X and 20.50 Y"
                        // under an en-US culture. N2 uses the current culture's separators.
                        totalamount = total.ToString("N2") + " " + currentInst;
                    }
                    else
                    {
                        totalamount = totalamount + " and " + total.ToString("N2") + " " + currentInst;
                    }
                }
            }
            // With exactly one distinct type, templates get a readable label. In every other case
            // they get abaCount.Count.
            if (instructionType.Count() == 1)
            {
                // Four type values map to fixed resource keys. Any other value is used directly as
                // the resource key.
                var instType = instructionType[0].Equals("INTER_ACCOUNT_TRANSFER") ? AppUtility.GetResource("own_account_transfer_authorisation_summary") : instructionType[0].Equals("DOMESTIC_PAYMENT_SINGLE") ? AppUtility.GetResource("local_transfer_authorisation_summary_message_pop_up") : instructionType[0].Equals("TRANSFER_TO_SAME_BANK") ? AppUtility.GetResource("same_transfer_authorisation_summary") : instructionType[0].Equals("INTERNATIONAL_PAYMENTS") ? AppUtility.GetResource("cb_international_payments_title") : AppUtility.GetResource(instructionType[0]);
                // The mode comparison is case-sensitive. Any mode other than "success" or
                // "waiting" goes to the final else.
                if (mode.Equals("success"))
                {
                    switch (type)
                    {
                        case "MFN":
                            Message = string.Format(AppUtility.GetResource("MFN_SUCCESS"), instType, totalamount);
                            break;
                        // Even in the single-type branch, this case passes the row count instead
                        // of the label.
                        case "MFNABA":
                            Message = string.Format(AppUtility.GetResource("MFN_SUCCESS_ABA"), abaCount.Count, totalamount);
                            break;
                        // APPLY_FOR_LOAN has its own template. Other types get the label-only
                        // SNFN_PROCESSED text.
                        case "SNFN_PROCESSED":
                            if (instructionType[0].Equals("APPLY_FOR_LOAN"))
                                Message = string.Format(AppUtility.GetResource("SNFN_PROCESSED_APPLY_FOR_LOAN"), instType);
                            else
                                Message = string.Format(AppUtility.GetResource("SNFN_PROCESSED"), instType);
                            break;
                        // Close types and the amend, open and guarantee-request types get
                        // label-only templates. All others also receive the amount phrase.
                        case "SFN_PROCESED":
                            if (instructionType[0].Equals("CLOSE_LETTER_OF_CREDIT") || instructionType[0].Equals("CLOSE_LETTER_OF_GUARANTEE"))
                                Message = string.Format(AppUtility.GetResource("SFNTF_SUCCESS"), instType);
                            else if (instructionType[0].Equals("AMEND_LETTER_OF_CREDIT") || instructionType[0].Equals("AMEND_LETTER_OF_GUARANTEE") || instructionType[0].Equals("OPEN_LETTER_OF_CREDIT") || instructionType[0].Equals("REQUEST_BANK_GUARANTEE"))
                            {
                                Message = string.Format(AppUtility.GetResource("SFN_PROCESED_FOR_ALL_INSTRUCTION_TYPE"), instType);
                            }
                            else
                                Message = string.Format(AppUtility.GetResource("SFN_PROCESED"), instType, totalamount);
                            break;
                        // SFR and SFR_PROCESED share the same template and pass only the amount
                        // phrase.
                        case "SFR":
                            Message = string.Format(AppUtility.GetResource("SFR_SUCCESS"), totalamount);
                            break;
                        case "SFR_PROCESED":
                            Message = string.Format(AppUtility.GetResource("SFR_SUCCESS"), totalamount);
                            break;
                        case "SFN":
                            // Unlike SFN_PROCESED, PAYROLL is also routed to the label-only
                            // template here.
                            if (instructionType[0].Equals("CLOSE_LETTER_OF_CREDIT") || instructionType[0].Equals("CLOSE_LETTER_OF_GUARANTEE"))
                                Message = string.Format(AppUtility.GetResource("SFNTF_SUCCESS"), instType);
                            else if (instructionType[0].Equals("PAYROLL") || instructionType[0].Equals("AMEND_LETTER_OF_CREDIT") || instructionType[0].Equals("AMEND_LETTER_OF_GUARANTEE") || instructionType[0].Equals("OPEN_LETTER_OF_CREDIT") || instructionType[0].Equals("REQUEST_BANK_GUARANTEE"))
                            {
                                Message = string.Format(AppUtility.GetResource("SFN_FOR_ALL_INSTRUCTION_TYPE"), instType);
                            }
                            else
                                Message = string.Format(AppUtility.GetResource("SFN_SUCCESS"), instType, totalamount);
                            break;
                        case "SFNABA":
                            Message = string.Format(AppUtility.GetResource("SFN_SUCCESS_ABA"), instType, totalamount);
                            break;
                        case "SNFN_BEN":
                            Message = string.Format(AppUtility.GetResource("SNFN_BEN_SUCCESS"), instType);
                            break;
                        case "SNFN":
                            if (instructionType[0].Equals("APPLY_FOR_LOAN"))
                                Message = string.Format(AppUtility.GetResource("SNFN_SUCCESS_APPLY_FOR_LOAN"), instType);
                            else
                                Message = string.Format(AppUtility.GetResource("SNFN_SUCCESS"), instType);
                            break;
                        case "SNFR":
                            if (instructionType[0].Equals("APPLY_FOR_LOAN"))
                                Message = string.Format(AppUtility.GetResource("SNFR_SUCCESS_APPLY_FOR_LOAN"), instType);
                            else
                                Message = string.Format(AppUtility.GetResource("SNFR_SUCCESS"), instType);
                            break;
                        case "MFN_MIX":
                            Message = string.Format(AppUtility.GetResource("MFN_MIX_SUCCESS"), instType, totalamount);
                            break;
                        case "MFR":
                            Message = string.Format(AppUtility.GetResource("MFR_SUCCESS"), instType, totalamount);
                            break;
                        case "MFR_MIX":
                            Message = string.Format(AppUtility.GetResource("MFR_MIX_SUCCESS"), instType, totalamount);
                            break;
                        case "MFNR":
                            Message = string.Format(AppUtility.GetResource("MFNR_SUCCESS"), instType, totalamount);
                            break;
                        case "MNFN":
                            Message = string.Format(AppUtility.GetResource("MNFN_SUCCESS"), instType);
                            break;
                        case "MNFR":
                            Message = string.Format(AppUtility.GetResource("MNFR_SUCCESS"), instType);
                            break;
                        case "MFNR_MIX":
                            Message = string.Format(AppUtility.GetResource("MFNR_MIX_SUCCESS"), instType, totalamount);
                            break;
                        // Only the counters are passed here, so without db the message shows
                        // zeros.
                        case "MNFNR_MIX":
                            Message = string.Format(AppUtility.GetResource("MNFNR_MIX_SUCCESS"), instType, rejectCount, partial);
                            break;
                        case "MFNFN_MIX":
                            Message = string.Format(AppUtility.GetResource("MFNFN_MIX_SUCCESS"), instType, totalamount);
                            break;
                        case "MFNFR_MIX":
                            Message = string.Format(AppUtility.GetResource("MFNFR_MIX_SUCCESS"), instType, totalamount);
                            break;
                        case "MFNFNR_MIX":
                            Message = string.Format(AppUtility.GetResource("MFNFNR_MIX_SUCCESS"), instType, totalamount);
                            break;
                    }
                }
                else if (mode.Equals("waiting"))
                {
                    // In "waiting" mode the counter-bearing cases pass all five values, and each
                    // template decides which placeholders it uses.
                    switch (type)
                    {
                        case "MFN":
                            Message = string.Format(AppUtility.GetResource("MFN_WAITING"), instType, totalamount);
                            break;
                        case "SFR":
                            Message = string.Format(AppUtility.GetResource("SFR_WAITING"), instType, totalamount);
                            break;
                        case "SFN":
                            // Here the amend types join the close types on the label-only
                            // SFNTF_WAITING template. In success mode they went elsewhere.
                            if (instructionType[0].Equals("CLOSE_LETTER_OF_CREDIT") || instructionType[0].Equals("AMEND_LETTER_OF_CREDIT") || instructionType[0].Equals("CLOSE_LETTER_OF_GUARANTEE") || instructionType[0].Equals("AMEND_LETTER_OF_GUARANTEE"))
                                Message = string.Format(AppUtility.GetResource("SFNTF_WAITING"), instType);
                            else
                                Message = string.Format(AppUtility.GetResource("SFN_WAITING"), instType, totalamount);
                            break;
                        case "SNFN_BEN":
                            Message = string.Format(AppUtility.GetResource("SNFN_BEN_WAITING"), instType);
                            break;
                        case "SNFN":
                            Message = string.Format(AppUtility.GetResource("SNFN_WAITING"), instType);
                            break;
                        case "SNFR":
                            Message = string.Format(AppUtility.GetResource("SNFR_WAITING"), instType);
                            break;
                        case "MFN_MIX":
                            // Argument order is label, amount, rejectCount, inProgress, partial.
                            // The resource template must use the same placeholder positions.
                            Message = string.Format(AppUtility.GetResource("MFN_MIX_WAITING"), instType, totalamount, rejectCount, inProgress, partial);
                            break;
                        case "MFR":
                            Message = string.Format(AppUtility.GetResource("MFR_WAITING"), instType, totalamount, rejectCount, inProgress, partial);
                            break;
                        case "MFNR":
                            Message = string.Format(AppUtility.GetResource("MFNR_WAITING"), instType, totalamount);
                            break;
                        case "MFR_MIX":
                            Message = string.Format(AppUtility.GetResource("MFR_MIX_WAITING"), instType, totalamount, rejectCount, inProgress, partial);
                            break;
                        case "MNFN":
                            Message = string.Format(AppUtility.GetResource("MNFN_WAITING"), instType);
                            break;
                        case "MNFR":
                            Message = string.Format(AppUtility.GetResource("MNFR_WAITING"), instType);
                            break;
                        case "MFNR_MIX":
                            // Picks among three templates. Example: rejectCount 0 and inProgress 2
                            // gives the pay-later text with (label, amount, 2, partial). If both
                            // counters are zero or both are non-zero, the general MFNR_MIX_WAITING
                            // is used.
                            if (rejectCount == 0 && inProgress != 0)
                            {
                                Message = string.Format(AppUtility.GetResource("MFNR_MIX_WAITING_PAY_LATER_FINAL_AUTHORIZATION"), instType, totalamount, inProgress, partial);
                            }
                            else if (rejectCount != 0 && inProgress == 0)
                            {
                                Message = string.Format(AppUtility.GetResource("MFNR_MIX_WAITING_PAY_NOW_FINAL_AUTHORIZATION"), instType, totalamount, rejectCount, partial);
                            }
                            else
                            {
                                Message = string.Format(AppUtility.GetResource("MFNR_MIX_WAITING"), instType, totalamount, rejectCount, inProgress, partial);
                            }
                            break;
                        case "MNFNR_MIX":
                            Message = string.Format(AppUtility.GetResource("MNFNR_MIX_WAITING"), instType, rejectCount, partial);
                            break;
                        case "MFNFN_MIX":
                            Message = string.Format(AppUtility.GetResource("MFNFN_MIX_WAITING"), instType, totalamount);
                            break;
                        case "MFNFR_MIX":
                            Message = string.Format(AppUtility.GetResource("MFNFR_MIX_WAITING"), instType, totalamount, rejectCount, inProgress, partial);
                            break;
                        case "MFNFNR_MIX":
                            Message = string.Format(AppUtility.GetResource("MFNFNR_MIX_WAITING"), instType, totalamount, rejectCount, inProgress, partial);
                            break;
                    }
                }
                else
                {
                    // In any other mode, type is ignored. Letter-of-credit and guarantee close or
                    // amend types get label-only text, and everything else gets label plus amount.
                    if (instructionType[0].Equals("CLOSE_LETTER_OF_CREDIT") || instructionType[0].Equals("AMEND_LETTER_OF_CREDIT") || instructionType[0].Equals("CLOSE_LETTER_OF_GUARANTEE") || instructionType[0].Equals("AMEND_LETTER_OF_GUARANTEE"))
                        Message = string.Format(AppUtility.GetResource("SFNTF_SUCCESS"), instType);
                    else
                        Message = string.Format(AppUtility.GetResource("instruction_approve_second_message"), instType,
                            totalamount);
                }
            }
            else
            {
                // In this branch every template gets the qualifying row count where the
                // single-type branch gave a label.
                if (mode.Equals("success"))
                {
                    switch (type)
                    {
                        case "MFN":
                            Message = string.Format(AppUtility.GetResource("MFN_SUCCESS"), abaCount.Count, totalamount);
                            break;
                        case "MFNABA":
                            Message = string.Format(AppUtility.GetResource("MFN_SUCCESS_ABA"), abaCount.Count, totalamount);
                            break;
                        case "SNFN_PROCESSED":
                            // Example: three qualifying rows spread over two distinct "1444"
                            // values land here, and the template receives 3.
                            Message = string.Format(AppUtility.GetResource("SNFN_PROCESSED"), abaCount.Count);
                            break;
                        case "SFN_PROCESED":
                            Message = string.Format(AppUtility.GetResource("SFN_PROCESED"), abaCount.Count, totalamount);
                            break;
                        // SFR passes only the amount phrase, the same as in the single-type
                        // branch.
                        case "SFR":
                            Message = string.Format(AppUtility.GetResource("SFR_SUCCESS"), totalamount);
                            break;
                        case "SFN":
                            Message = string.Format(AppUtility.GetResource("SFN_SUCCESS"), abaCount.Count, totalamount);
                            break;
                        case "SNFN_BEN":
                            Message = string.Format(AppUtility.GetResource("SNFN_BEN_SUCCESS"), abaCount.Count);
                            break;
                        case "SNFN":
                            Message = string.Format(AppUtility.GetResource("SNFN_SUCCESS"), abaCount.Count);
                            break;
                        case "SNFR":
                            Message = string.Format(AppUtility.GetResource("SNFR_SUCCESS"), abaCount.Count);
                            break;
                        case "MFN_MIX":
                            Message = string.Format(AppUtility.GetResource("MFN_MIX_SUCCESS"), abaCount.Count, totalamount);
                            break;
                        case "MFR":
                            Message = string.Format(AppUtility.GetResource("MFR_SUCCESS"), abaCount.Count, totalamount);
                            break;
                        case "MFR_MIX":
                            Message = string.Format(AppUtility.GetResource("MFR_MIX_SUCCESS"), abaCount.Count, totalamount);
                            break;
                        case "MNFN":
                            Message = string.Format(AppUtility.GetResource("MNFN_SUCCESS"), abaCount.Count);
                            break;
                        case "MNFR":
                            Message = string.Format(AppUtility.GetResource("MNFR_SUCCESS"), abaCount.Count);
                            break;
                        case "MFNR_MIX":
                            Message = string.Format(AppUtility.GetResource("MFNR_MIX_SUCCESS"), abaCount.Count, totalamount);
                            break;
                        case "MNFNR_MIX":
                            Message = string.Format(AppUtility.GetResource("MNFNR_MIX_SUCCESS"), abaCount.Count, rejectCount, partial);
                            break;
                        case "MFNFN_MIX":
                            Message = string.Format(AppUtility.GetResource("MFNFN_MIX_SUCCESS"), abaCount.Count, totalamount);
                            break;
                        case "MFNFR_MIX":
                            Message = string.Format(AppUtility.GetResource("MFNFR_MIX_SUCCESS"), abaCount.Count, totalamount);
                            break;
                        case "MFNFNR_MIX":
                            Message = string.Format(AppUtility.GetResource("MFNFNR_MIX_SUCCESS"), abaCount.Count, totalamount);
                            break;
                        case "MFNR":
                            Message = string.Format(AppUtility.GetResource("MFNR_SUCCESS"), abaCount.Count, totalamount);
                            break;
                        // SIMFN appears only in this branch, so a single-type selection with SIMFN
                        // returns an empty message.
                        case "SIMFN":
                            Message = string.Format(AppUtility.GetResource("SIMFN_SUCCESS"), abaCount.Count);
                            break;
                    }
                }
                else if (mode.Equals("waiting"))
                {
                    switch (type)
                    {
                        case "MFN":
                            Message = string.Format(AppUtility.GetResource("MFN_WAITING"), abaCount.Count, totalamount);
                            break;
                        case "SFR":
                            Message = string.Format(AppUtility.GetResource("SFR_WAITING"), abaCount.Count, totalamount);
                            break;
                        case "SFN":
                            Message = string.Format(AppUtility.GetResource("SFN_WAITING"), abaCount.Count, totalamount);
                            break;
                        case "SNFN_BEN":
                            Message = string.Format(AppUtility.GetResource("SNFN_BEN_WAITING"), abaCount.Count);
                            break;
                        case "SNFN":
                            Message = string.Format(AppUtility.GetResource("SNFN_WAITING"), abaCount.Count);
                            break;
                        case "SNFR":
                            Message = string.Format(AppUtility.GetResource("SNFR_WAITING"), abaCount.Count);
                            break;
                        case "MFN_MIX":
                            Message = string.Format(AppUtility.GetResource("MFN_MIX_WAITING"), abaCount.Count, totalamount, rejectCount, inProgress, partial);
                            break;
                        case "MFR":
                            Message = string.Format(AppUtility.GetResource("MFR_WAITING"), abaCount.Count, totalamount, rejectCount, inProgress, partial);
                            break;
                        case "MFR_MIX":
                            Message = string.Format(AppUtility.GetResource("MFR_MIX_WAITING"), abaCount.Count, totalamount, rejectCount, inProgress, partial);
                            break;
                        case "MNFN":
                            Message = string.Format(AppUtility.GetResource("MNFN_WAITING"), abaCount.Count);
                            break;
                        case "MNFR":
                            Message = string.Format(AppUtility.GetResource("MNFR_WAITING"), abaCount.Count);
                            break;
                        case "MFNR":
                            Message = string.Format(AppUtility.GetResource("MFNR_WAITING"), abaCount.Count, totalamount);
                            break;
                        case "MFNR_MIX":
                            // Same three-way choice as the single-type branch, with the row count
                            // in place of the label.
                            if (rejectCount == 0 && inProgress != 0)
                            {
                                Message = string.Format(AppUtility.GetResource("MFNR_MIX_WAITING_PAY_LATER_FINAL_AUTHORIZATION"), abaCount.Count, totalamount, inProgress, partial);
                            }
                            else if (rejectCount != 0 && inProgress == 0)
                            {
                                Message = string.Format(AppUtility.GetResource("MFNR_MIX_WAITING_PAY_NOW_FINAL_AUTHORIZATION"), abaCount.Count, totalamount, rejectCount, partial);
                            }
                            else
                            {
                                Message = string.Format(AppUtility.GetResource("MFNR_MIX_WAITING"), abaCount.Count, totalamount, rejectCount, inProgress, partial);
                            }
                            break;
                        case "MNFNR_MIX":
                            Message = string.Format(AppUtility.GetResource("MNFNR_MIX_WAITING"), abaCount.Count, rejectCount, partial);
                            break;
                        case "MFNFN_MIX":
                            Message = string.Format(AppUtility.GetResource("MFNFN_MIX_WAITING"), abaCount.Count, totalamount);
                            break;
                        case "MFNFR_MIX":
                            Message = string.Format(AppUtility.GetResource("MFNFR_MIX_WAITING"), abaCount.Count, totalamount, rejectCount, inProgress, partial);
                            break;
                        case "MFNFNR_MIX":
                            Message = string.Format(AppUtility.GetResource("MFNFNR_MIX_WAITING"), abaCount.Count, totalamount, rejectCount, inProgress, partial);
                            break;
                    }
                }
                else
                {
                    // Any unmatched mode with several types or none uses the third-message
                    // template with count and amount.
                    Message = string.Format(AppUtility.GetResource("instruction_approve_third_message"), abaCount.Count,
                        totalamount);
                }
            }
        }
        // Message is empty if no case assigned it, and callers get that empty string rather than
        // null.
        return Message;
    }


    /// <summary>
    /// Opens the revert-reason popup after validating the selection; the actual revert happens only
    /// later, on submit.
    /// </summary>
    private void Revert_Click(object? sender, EventArgs e)
    {
        // The handler goes on only when EventDebouncer.ShouldBounce returns true for this button's
        // Id. A sender that is not a Button throws on the cast.
        if (!EventDebouncer.ShouldBounce(((Button)sender!).Id.ToString())) return;

        // The rest runs as an async lambda posted to the main thread, so this handler returns
        // before validation finishes.
        MainThread.BeginInvokeOnMainThread(async () =>
        {
            // The flag is set before validation and stays true even when validation fails and no
            // popup opens.
            vm.IsDeauthorise = true;
            bool isValidate = await ValidateInstructionsForAuthorizeOrDeauthorize();
            if (isValidate)
            {
                // InitializePopup runs first, and the vm fields below are set after it.
                InitializePopup();
                vm.DeclineRevertBackPlaceholderText = DraraRiaResx.deauthorisation_reason;
                // More than one selected instruction switches the info text to its plural wording.
                vm.DeclineRevertBackInfoText = vm.AuthorisationIntructionList.Count(x => x.IsSelected) > 1
                    ? DraraRiaResx.modal_dialog_revertback_these_instructions
                    : DraraRiaResx.modal_dialog_revertback_this_instruction;
                vm.PopupHeight = 242;
                // The list is rebuilt on each open. Each entry pairs localized display text with
                // its resource key as the value.
                vm.DeclineRevertTypeList = new ObservableCollection<PopupDropDownModel>()
                    {
                        new PopupDropDownModel(Utility.GetResource("REVERTBACK_REASON_INCORRECT_AMOUNT"), "REVERTBACK_REASON_INCORRECT_AMOUNT"),
                        new PopupDropDownModel(Utility.GetResource("REVERTBACK_REASON_INCORRECT_BENEFICIARY_DETAIL"), "REVERTBACK_REASON_INCORRECT_BENEFICIARY_DETAIL"),
                        new PopupDropDownModel(Utility.GetResource("REVERTBACK_REASON_NOT_REQUIRED_NOW"), "REVERTBACK_REASON_NOT_REQUIRED_NOW"),
                        new PopupDropDownModel(Utility.GetResource("REVERTBACK_REASON_OTHER"), "REVERTBACK_REASON_OTHER"),
                    };
                PopupRevertDeclinePopup.PopupHeaderText = DraraRiaResx.modal_dialog_revertback_confirmation;
                // Clearing the reason stops text from an earlier revert carrying over. It also
                // keeps submit blocked until a reason is typed.
                vm.DeclineReason = string.Empty;
                // The popup is shown only after every field is set, so it first renders with the
                // new values.
                PopupRevertDeclinePopup.IsVisible = true;
            }
        });
    }

    /// <summary>
    /// A null, empty or whitespace-only reason fails, and this is the only check before submit.
    /// </summary>
    private bool ValidateForm()
    {
        return !string.IsNullOrWhiteSpace(vm.DeclineReason);
    }

    private void PopupRevertSubmit_Notify(object? sender, EventArgs e)
    {
        // With an invalid reason the popup stays open and nothing else happens.
        if (ValidateForm())
        {
            PopupRevertDeclinePopup.IsVisible = false;
            // Both handlers are detached before the action runs, so a second submit or cancel
            // cannot fire it again; InitializePopup attaches them each time the popup opens.
            PopupRevertDeclinePopup.NotifySubmit -= PopupRevertSubmit_Notify;
            PopupRevertDeclinePopup.NotifyCancel -= PopupRevertDeclinePopup_NotifyCancel;
            // PerformAuthoriseDeauthorise runs with vm.IsDeauthorise still set from Revert_Click
            // and the chosen reason in vm.DeclineReason.
            PerformAuthoriseDeauthorise();
        }
    }

}
