//using Bankflex.Base.Resources; // namespace not in this program
using LorvaVel.Corporate.Common;
//using LorvaVel.Corporate.Effects; // namespace not in this program
//using LorvaVel.Corporate.Helpers; // namespace not in this program
using LorvaVel.Corporate.ViewModel.Authorization;
//using LorvaVel.Corporate.ViewModel.ChangePassword; // namespace not in this program
//using LorvaVel.Corporate.ViewModel.Customer; // namespace not in this program
//using LorvaVel.Corporate.ViewModel.FundsTransfer; // namespace not in this program
//using LorvaVel.Corporate.ViewModel.Menu; // namespace not in this program
using LorvaVel.Corporate.Views.UserControls;
using LorvaVel.Shared;
//using LorvaVel.Shared.Helpers; // namespace not in this program
//using LorvaVel.Shared.Interfaces; // namespace not in this program
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;
//using LorvaVel.Shared.ResponseModels; // namespace not in this program
using CommunityToolkit.Maui.Views;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Xml.Serialization;
using Color = Microsoft.Maui.Graphics.Color;
using AppResource = LorvaVel.Shared.Resources.BankFlexResx;

namespace LorvaVel.Corporate.Authorization;

public partial class MaintainAuthorization : ContentPage, IQueryAttributable
{

    private async void PopupDeclineSubmit_Notify(object sender, EventArgs e)
    {
        if (ValidateForm())
        {
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                PopupRevertDeclinePopup.IsVisible = false;
                AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
                // The first row is the list request, with the current dropdown filters. It is
                // followed by one delete row per selected instruction.
                ObservableCollection<Dictionary<string, string>> RequestBundle = new ObservableCollection<Dictionary<string, string>>();
                BFDictionary<object, object> Request = new BFDictionary<object, object>()
                        {
                            { "1017", "62" },
                            { "1149", "INSTRUCTION_TOSIGN" },
                          { "INSTRUCTION_STATUS_DROPDOWN", vm.InstructionStatusItemSelected.OptionValue },
                          { "INSTRUCTION_TYPE_DROPDOWN", vm.ServiceTypeItemSelected.OptionValue },
                          { "1473", "INST_AUTH_ACTIONED" },
                            { "1444", "ALL_INSTRUCTION" }
                };
                RequestBundle.Add(Request);

                // This adds one row for each selected instruction, in the order they appear in
                // AuthorisationIntructionList.
                foreach (var DefaultConfigRow in createDeleteMap())
                {
                    RequestBundle.Add(DefaultConfigRow);
                }

                IList<BFDictionary<string, string>> rsList = await AppUtility.WebServiceManager.NativeMBDeleteFinancialTransactionAsync(RequestBundle);
                NativeMBDeleteFinancialTransactionResult(rsList);
            });
        }
    }

    private void NativeMBDeleteFinancialTransactionResult(IList<BFDictionary<string, string>> rsList)
    {
        // The loader is hidden before the exception check, so it disappears on both success and
        // failure.
        AppUtility.BankflexUtilityImpl?.HideLoader();
        if (Utility.CheckForException(rsList, this))
        {
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                await AppUtility.BankflexUtilityImpl?.ShowBankflexAlert(BankFlexResx.AUTHORISATION_STATUS_DECLINED, BankFlexResx.instruction_deleted_successfully, BankFlexResx.btnOk);
                bool hasFilters;
                // After a successful delete, the list is reloaded through the active filters if
                // any are set. Otherwise the unfiltered list is fetched again.
                IList<BFDictionary<object, object>> instructionConditions = ApplyFilter(out hasFilters);
                if (!hasFilters)
                {
                    RetreiveAuthorizationList();
                }
                else
                {
                    InvokeInstructionFilter(instructionConditions);
                }

            });
        }
    }

    private IList<BFDictionary<object, object>> createDeleteMap()
    {
        IList<BFDictionary<object, object>> deleteList = new List<BFDictionary<object, object>>();
        foreach (var instructionArrangement in vm.AuthorisationIntructionList)
        {
            if (instructionArrangement.IsSelected)
            {

                Dictionary<string, string> deleteItem = new Dictionary<string, string>();
                // Same lookup rule as in validation: First() throws if no bundle row matches
                // SelectedMenu.
                deleteItem = vm.AllInstructionsBundle.Where(i => i.ContainsKey("1547") && i["1547"].Equals(instructionArrangement.SelectedMenu)).First();

                // The constructor argument 2 is only an initial capacity; the dictionary grows to
                // hold all the entries below.
                BFDictionary<object, object> Request = new BFDictionary<object, object>(2)
            {
                { "1017", "22" },
                { "1444", deleteItem["1444"] },
                { "1442", deleteItem["INSTRUCTION_SET_UP_DATE_TICKS"] },
                { "1066", deleteItem["1066"] },
                { "1462", deleteItem["1462"] },
                { "1463", deleteItem["1463"] },
                { "1441", deleteItem["1441"] },
                { "1445", deleteItem["1445"] },
                { "1461", deleteItem["1461"] },
                { "1062", deleteItem["1062"] },
                { "1439", deleteItem["1439"] },
                { "1440", deleteItem["1440"] },
                { "1216", deleteItem["1216"] },
                { "1171", deleteItem["1171"] },
                { "1051", deleteItem["1051"] },
                { "1453", deleteItem["1453"] },
                { "1078", deleteItem["1078"] },
                { "1058", deleteItem["1058"] },
                { "1550", deleteItem["INSTRUCTION_VALUE_DATETIME_TICKS"] },
                { "1551", deleteItem["1551"] },
                { "1552", deleteItem["1552"] },
                { "1547", deleteItem["1547"] },
                { "1239", deleteItem["1239"] },
                { "1553", deleteItem["1553"] },
                { "1067", deleteItem["1067"] },
                { "1392", vm.DeclineReason },
                { "1549", vm.DeclineReason }
                    };
                deleteList.Add(Request);


            }
        }
        return deleteList;
    }

    private void PopupRevertDeclinePopup_NotifyCancel(object sender, EventArgs e)
    {
        vm.DeclineRevertTypeItemSelected.OptionValue = "";
        vm.DeclineRevertTypeItemSelected.OptionText = "";
        vm.IsOtherReason = false;
        vm.DeclineRevertType.Value = null;
        vm.DeclineRevertType.IsNotValid = false;
        vm.OtherReason.IsNotValid = false;
        // The handler unsubscribes itself, so it runs at most once for each subscription made when
        // the popup is opened.
        PopupRevertDeclinePopup.NotifyCancel -= PopupRevertDeclinePopup_NotifyCancel;

    }


    private void InitializePopup()
    {
        // This clears the decline popup fields and their validation state, so nothing from a
        // previous use shows when it is reopened.
        vm.DeclineRevertType.ValidationMessage = "";
        vm.OtherReason.ValidationMessage = "";
        vm.DeclineRevertTypeItemSelected.OptionValue = "";
        vm.DeclineRevertTypeItemSelected.OptionText = "";
        vm.OtherReason.IsNotValid = false;
        vm.OtherReason.Value = string.Empty;
        vm.DeclineRevertType.Value = null;
        vm.DeclineRevertType.IsNotValid = false;
        // The submit and cancel handlers detach themselves once used: each opening attaches them again, once.
        PopupRevertDeclinePopup.NotifySubmit -= PopupRevertSubmit_Notify;
        PopupRevertDeclinePopup.NotifySubmit += PopupRevertSubmit_Notify;
        PopupRevertDeclinePopup.NotifyCancel -= PopupRevertDeclinePopup_NotifyCancel;
        PopupRevertDeclinePopup.NotifyCancel += PopupRevertDeclinePopup_NotifyCancel;
    }

    private async Task<bool> ValidateInstructionsForAuthorizeOrDeauthorize()
    {

        // These strings are compared exactly against the "1066" status values, so case and
        // spelling must match what the server returns.
        string authorizeDeauthorizeMessage = vm.IsDeauthorise ? "Deauthorised" : "Authorised";

        IList<string> ineligibleTransactions = new List<string>();
        IList<string> eligibleTransactions = new List<string>();

        foreach (var instructionArrangement in vm.AuthorisationIntructionList)
        {
            if (instructionArrangement.IsSelected)
            {
                Dictionary<string, string> instructionDetails = new Dictionary<string, string>();
                // First() throws InvalidOperationException if no row in AllInstructionsBundle has
                // a "1547" value equal to the item's SelectedMenu. So every selected item must
                // have a matching row in the bundle.
                instructionDetails = vm.AllInstructionsBundle.Where(i => i.ContainsKey("1547") && i["1547"].Equals(instructionArrangement.SelectedMenu)).First();

                // A selected instruction with an empty "1066" status counts as neither eligible
                // nor ineligible and is silently left out.
                if (!string.IsNullOrEmpty(instructionDetails["1066"]))
                {
                    // An instruction is ineligible when its "1066" status already equals the
                    // requested action. For example, deauthorising one that is already
                    // "Deauthorised" is ineligible.
                    if (authorizeDeauthorizeMessage.Equals(instructionDetails["1066"]))
                    {
                        ineligibleTransactions.Add(instructionDetails["1547"]);
                    }
                    else
                    {
                        eligibleTransactions.Add(instructionDetails["1547"]);
                    }
                }
            }
        }

        if (ineligibleTransactions.Count() > 0)
        {

            var result = await DisplayAlert(AppUtility.GetResouceValueForChannel("bankflex"), string.Format(BankFlexResx.authorize_deauthorize_error_msg, vm.IsDeauthorise ? "Deauthorised" : "Authorised"), BankFlexResx.btnOk, BankFlexResx.btnCancel);
            // Confirming the alert means "carry on with the eligible ones". If none are eligible,
            // a second alert is shown and false is returned so nothing is sent.
            if (result && eligibleTransactions.Count() == 0)
            {
                await AppUtility.BankflexUtilityImpl?.ShowBankflexAlert(AppUtility.GetResouceValueForChannel("bankflex"), BankFlexResx.no_valid_instruction_error_msg, BankFlexResx.btnOk);
                result = false;
            }
            return result;

        }
        // When nothing is ineligible the method returns true, including when no instruction is
        // selected at all.
        return true;
    }

    private IList<BFDictionary<string, string>> RetrieveInstructionItems()
    {
        IList<BFDictionary<string, string>> outerModelList = new List<BFDictionary<string, string>>();
        string authorizeDeauthorizeMessage = vm.IsDeauthorise ? "Deauthorised" : "Authorised";


        foreach (var instructionArrangement in vm.AuthorisationIntructionList)
        {
            if (instructionArrangement.IsSelected)
            {
                Dictionary<string, string> instructionDetails = new Dictionary<string, string>();
                instructionDetails = vm.AllInstructionsBundle.Where(i => i.ContainsKey("1547") && i["1547"].Equals(instructionArrangement.SelectedMenu)).First();
                // This uses the same eligibility rule as
                // ValidateInstructionsForAuthorizeOrDeauthorize, so only instructions that passed
                // that check become update requests. The two conditions must be kept in step.
                if (!string.IsNullOrEmpty(instructionDetails["1066"]) && !authorizeDeauthorizeMessage.Equals(instructionDetails["1066"]))
                {
                    BFDictionary<string, string> innerModelItem = new BFDictionary<string, string>()
                    {
                        { "1017", "22" },
                        { "1439", instructionDetails["1439"] },
                        { "1440", instructionDetails["1440"] },
                        { "1441", instructionDetails["1441"] },
                        { "1444", instructionDetails["1444"] },
                        { "1442", instructionDetails["1442"] },
                        { "1078", instructionDetails["1078"] },
                        { "1058", instructionDetails["1058"] },
                        { "1473", instructionDetails["1066"] },
                        { "1064", instructionDetails["1064"] },
                        { "1036", instructionDetails["1036"] },
                        { "1216", instructionDetails["1216"] },
                        { "1171", instructionDetails["1171"] },
                        { "1455", instructionDetails["1455"] },
                        { "1123", instructionDetails["1123"] },
                        { "1446", instructionDetails["1446"] },
                        { "1083", instructionDetails["1083"] },
                        { "1460", instructionDetails["1460"] },
                        { "1051", instructionDetails["1051"] },
                        { "1495", instructionDetails["1495"] },
                        { "1452", instructionDetails["1452"] },
                        { "1445", instructionDetails["1445"] }



                    };

                    // For the two beneficiary maintenance types, "1239" is always sent as "1",
                    // whatever the stored value is.
                    if ("MAINTAIN_ORDINARY_BENEFICIARY".Equals(instructionDetails["1444"]) || "MAINTAIN_OVERSEAS_BENEFICIARY".Equals(instructionDetails["1444"]))
                    {
                        innerModelItem.Add("1239", "1");
                    }
                    else
                    {
                        innerModelItem.Add("1239", instructionDetails["1239"]);

                    }


                    switch (authorizeDeauthorizeMessage)
                    {
                        case "Authorised":
                            // When authorising, the sequence is round-tripped through int, so "02"
                            // is sent as "2". int.Parse throws FormatException if "1445" is empty
                            // or not numeric. When deauthorising, the stored text is passed
                            // through unchanged.
                            int authSeqint = int.Parse(instructionDetails["1445"]);
                            innerModelItem.Add("AUTHORISER_NO", Convert.ToString(authSeqint));
                            break;
                        case "Deauthorised":
                            innerModelItem.Add("AUTHORISER_NO", instructionDetails["1445"]);
                            break;

                    }


                    if (vm.IsDeauthorise)
                    {
                        // The decline reason is sent under both "1549" and "1392". The delete
                        // request in createDeleteMap does the same.
                        innerModelItem.Add("1549", vm.DeclineReason);
                        innerModelItem.Add("1392", vm.DeclineReason);
                    }
                    outerModelList.Add(innerModelItem);
                }

            }

        }

        return outerModelList;
    }

    private Color GetStatusColor(string instructionStatus)
    {
        // Pink is never returned, because the default case always assigns a colour. Any unlisted
        // status, including an empty or null one, is shown in green.
        Color colorConst = Colors.Pink;
        switch (instructionStatus)
        {
            case "Waiting for Approval":
                colorConst = Color.FromArgb("#4A90E2");
                break;
            case "Waiting for Approval 1":
                colorConst = Color.FromArgb("#D88600");
                break;
            case "Reverted back":
                colorConst = Color.FromArgb("#ef5350");
                break;

            case "Waiting for Approval 2":
                colorConst = Color.FromArgb("#00abbb");
                break;

            case "Expired":
                colorConst = Color.FromArgb("#515149");
                break;

            case "Declined":
                colorConst = Color.FromArgb("#ee5351");
                break;


            default:
                colorConst = Color.FromArgb("#72c11a");
                break;
        }

        return colorConst;
    }

    private void OuterTapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        // A tap outside closes every popup on the page and hides the keyboard.
        PopupServiceType.IsVisible = false;
        Popup.IsVisible = false;
        PopupInstructionStatus.IsVisible = false;
        PopupTransactionStatus.IsVisible = false;
        PopupRevertDeclinePopup.IsVisible = false;
        AppUtility.AppImpl.HideKeyboard();
    }

    public async void RetreiveAuthorizationList(string? instructionStatus = null, string? instructionType = null)
    {
        // The running flag is set before the request is sent, and the loader stays visible until
        // the completion handler runs.
        isTransactionRunning = true;
        AppUtility.BankflexUtilityImpl?.ShowLoader(BankFlexResx.loading_msg);
        ObservableCollection<Dictionary<string, string>> RequestBundle = new ObservableCollection<Dictionary<string, string>>();
        BFDictionary<object, object> ConfigListRqRow = new BFDictionary<object, object>()
                {
                    { "1017", "62" },
                    { "1473", instructionStatus ?? "All" },
                    { "1444", instructionType ?? "ALL_INSTRUCTION" },
                    { "2313", vm.IsAllInstruction ? "OTHER" : "OWN" },
                    { "1107", string.Empty },
                    { "1108", string.Empty }
                   
                };
        // If AppUtility.CurrentDate is not in "yyyyMMdd" form, the parse fails and Current keeps
        // its default value instead of today's date.
        DateTime.TryParseExact(AppUtility.CurrentDate, "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime Current);
        var Todate = Current.ToString("ddMMyyyy");
        // The range runs from one month before the current date up to it, both written as
        // "ddMMyyyy". AddMonths clamps the day, so the 31st of a month becomes the 30th when the
        // previous month has only 30 days.
        var fromDate = Current.AddMonths(-1).ToString("ddMMyyyy");
        // The server takes both range ends in one field, separated by "|±|", written as from-date
        // first and to-date second.
        ConfigListRqRow.Add("1035", fromDate + "|±|" + Todate);
        RequestBundle.Add(ConfigListRqRow);
        var rsList = await AppUtility.WebServiceManager.NativeMBRetrieveListForMaintainFundsTransferAsync(RequestBundle);
        NativeMBGetAllInstructionsToAuthorizeCompleted(rsList);
    }

    public void NativeMBGetAllInstructionsToAuthorizeCompleted(IList<BFDictionary<string, string>> rsList)
    {
        // After a removal, the loader stays up because another fetch follows straight away. That
        // fetch's completion hides it.
        if (!isFromRemoveInstruction)
        {
            AppUtility.BankflexUtilityImpl?.HideLoader();
        }
        IList<BFDictionary<string, string>> parsedResponse = rsList;
        if (Utility.CheckForException(parsedResponse))
        {
            MainThread.BeginInvokeOnMainThread(async () =>
            {
                vm.AllInstructionsBundle = parsedResponse;
                vm.AllUnfilteredInstructionsBundle = parsedResponse;
                IList<BFDictionary<string, string>> instructionSliceBundle = null;
                // Only the first 30 instructions are passed to PopulateData. The full response
                // stays in AllInstructionsBundle and AllUnfilteredInstructionsBundle, so later
                // lookups by "1547" can still find rows that are not shown yet.
                instructionSliceBundle = parsedResponse?.Count() > 30
                        ? parsedResponse.Take(30).ToList()
                        : parsedResponse;
                PopulateData(instructionSliceBundle);
                if (isFromRemoveInstruction)
                {
                    // The flag is cleared before the follow-up fetch starts. Its completion
                    // therefore hides the loader and does not chain another refresh.
                    isFromRemoveInstruction = false;
                    bool hasFilters;
                    IList<BFDictionary<object, object>> instructionConditions = ApplyFilter(out hasFilters);
                    if (!hasFilters)
                    {
                        RetreiveAuthorizationList();
                    }
                    else
                    {
                        InvokeInstructionFilter(instructionConditions);
                    }

                }

            });
        }
        else if (isFromRemoveInstruction)
        {
            isFromRemoveInstruction = false;
            AppUtility.BankflexUtilityImpl?.HideLoader();
        }
    }

   
}
