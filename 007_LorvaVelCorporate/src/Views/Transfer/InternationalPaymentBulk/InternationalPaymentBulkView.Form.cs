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

    /// <summary>The instruction's authorisation history (request 22), shown on InstructionAuthorisationHistory.</summary>
    private async void GetNativeMBRetrieveInstructionVersionAuthorisationDetails()
    {
        AppUtility.DrarariaUtilityImpl?.ShowLoader(DraraRiaResx.loading_msg);
        var map = new Dictionary<string, string> { { "1017", "22" } };
        foreach (var key in new[] { "1439", "1440", "1239", "1318" })
            map.Add(key, transactionDataBundle.ContainsKey(key) ? transactionDataBundle[key] : string.Empty);
        var parsedResponse = await AppUtility.WebServiceManager.NativeMBRetrieveInstructionVersionAuthorisationDetailsAsync(new ObservableCollection<Dictionary<string, string>> { map });
        var isSuccessful = Utility.CheckForException(parsedResponse);
        AppUtility.DrarariaUtilityImpl?.HideLoader();
        if (isSuccessful)
        {
            MainThread.BeginInvokeOnMainThread(() =>
                AppUtility.DrarariaUtilityImpl?.NavigateToAsync("InstructionAuthorisationHistory", new Dictionary<string, object> { { "2", parsedResponse } }));
        }
    }
}
