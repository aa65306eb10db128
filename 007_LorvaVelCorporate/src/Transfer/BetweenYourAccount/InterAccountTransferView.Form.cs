using LorvaVel.Corporate.ViewModel.Transfer;
using LorvaVel.Shared;

namespace LorvaVel.Corporate.Transfer.BetweenYourAccount;

/// <summary>
/// What InterAccountTransferView.xaml.cs uses and the tree lacked: the view model (the page's
/// BindingContext, set by its XAML), the instruction PushOpenInterAccountTransferView hands over
/// ("138"), where it was opened from ("194") and the schedule ("197").
/// </summary>
public partial class InterAccountTransferView
{
    private InterAccountTransferViewViewModel vm => (InterAccountTransferViewViewModel)BindingContext;
    private Dictionary<string, string> transactionDataBundle = new();
    private BFDictionary<string, string> ScheduleData;
    private int maxDays;

    /// <summary>Shows the instruction of the query, once.</summary>
    private void ShowInstruction(IDictionary<string, object> query)
    {
        if (vm.IsLoadedFirstTime)
            return;
        vm.IsLoadedFirstTime = true;
        transactionDataBundle = query["138"] as Dictionary<string, string> ?? transactionDataBundle;
        vm.TransactionBundle = transactionDataBundle;
        vm.RedirectFrom = query.TryGetValue("194", out var from) ? from as string : null;
        ScheduleData = query.TryGetValue("197", out var schedule) ? schedule as BFDictionary<string, string> : null;
        Populate();
        AppUtility.DrarariaUtilityImpl?.HideLoader();
    }

    /// <summary>The recurring block shows for a recurring instruction.</summary>
    private void ScheduleFrequencyViewTrigger()
    {
        RecurringControl.IsVisible = vm.isRecurring;
    }

    /// <summary>A future-dated instruction needs its start date.</summary>
    private bool ValidateForm()
    {
        return !vm.IsFutureDated || RecurringControl.StartRecurringDate != default;
    }

    /// <summary>The instruction's keys the authorisation history is asked for.</summary>
    private Dictionary<string, string> CreateMap()
    {
        var map = new Dictionary<string, string> { { "1017", "22" } };
        foreach (var key in new[] { "1439", "1440", "1239", "1318" })
            map[key] = transactionDataBundle.TryGetValue(key, out var value) ? value : string.Empty;
        return map;
    }
}
