using LorvaVel.Shared;
using LorvaVel.Shared.Models;

namespace LorvaVel.Corporate.Payroll;

/// <summary>
/// The lookups the payroll view reads while it is open: the recurring frequencies the bank offers
/// (AppUtility.RecurringFrequency, "code=value;..."), shown under their lbl_TRANSFER_ labels.
/// </summary>
public sealed class ScreenFlowCacheModes
{
    public static ScreenFlowCacheModes Instance { get; } = new ScreenFlowCacheModes();

    public IEnumerable<PopupDropDownModel> GetFrequLookup()
    {
        foreach (var item in (AppUtility.RecurringFrequency ?? string.Empty).Split(';'))
        {
            var frequency = item.Split('=');
            if (frequency.Length > 1 && AppUtility.FindResource("lbl_TRANSFER_" + frequency[0]))
            {
                yield return new PopupDropDownModel(AppUtility.GetResource("lbl_TRANSFER_" + frequency[0]), frequency[1]);
            }
        }
    }
}
