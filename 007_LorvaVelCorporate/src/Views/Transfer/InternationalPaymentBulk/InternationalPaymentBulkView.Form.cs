using System.Collections.ObjectModel;
using LorvaVel.Corporate.Common;
using LorvaVel.Shared;
using LorvaVel.Shared.Models;
using LorvaVel.Shared.Resources;

namespace LorvaVel.Corporate.Views.Transfer.InternationalPaymentBulk;

/// <summary>The key of a supporting-document row that holds its category (the row's bundle code).</summary>
internal static class TransactionFields
{
    public const string FIELD_CATEGORY = "1017";
}

/// <summary>
/// The members of the international bulk payment view that InternationalPaymentBulkView.xaml.cs calls
/// and the tree lacks, written as its sister view (DomesticPaymentBulkView) has them: the recurring
/// block of a scheduled payment and the instruction's authorisation history.
/// </summary>
public partial class InternationalPaymentBulkView
{
    private void PopulateRecurring()
    {
        vm.FrequencyItemSource.Clear();
        foreach (string availOption in AppUtility.RecurringFrequency.Split(';'))
        {
            string[] singleOption = availOption.Split('=');
            if (singleOption.Length > 1 && AppUtility.FindResource("lbl_TRANSFER_" + singleOption[0]))
                vm.FrequencyItemSource.Add(new PopupDropDownModel(AppUtility.GetResource("lbl_TRANSFER_" + singleOption[0]), singleOption[1]));
        }
        vm.IsRecurringTransfer = true;
        vm.isRecurring = Convert.ToBoolean(ScheduleData["1319"]);
        DateTime startDateValue = new DateTime(Convert.ToInt64(ScheduleData["1302"]));
        DateTime endDateValue = new DateTime(Convert.ToInt64(ScheduleData["2482"]));
        vm.StartDate = AppUtility.ConvertDateFromTickToSpecificFormat(Convert.ToInt64(ScheduleData["1302"]), "MMM dd, yyyy");
        vm.EndDate = AppUtility.ConvertDateFromTickToSpecificFormat(Convert.ToInt64(ScheduleData["2482"]), "MMM dd, yyyy");
        if (startDateValue != DateTime.MinValue && startDateValue <= RecurringControl.MaximumDateValue)
            RecurringControl.StartRecurringDate = startDateValue;
        RecurringControl.EndRecurringDate = endDateValue;
        vm.FrequencyItemSelected = vm.FrequencyItemSource.FirstOrDefault(x => x.OptionValue.Equals(ScheduleData["1307"])) ?? vm.FrequencyItemSelected;
    }

    /// <summary>The instruction's authorisation history, shown on InstructionAuthorisationHistory.</summary>
    private void GetNativeMBRetrieveInstructionVersionAuthorisationDetails() => Utility.OpenInstructionAuthorisationHistory(transactionDataBundle);
}
