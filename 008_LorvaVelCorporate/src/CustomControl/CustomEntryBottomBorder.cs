namespace LorvaVel.Corporate.CustomControl;

/// <summary>
/// Class CustomEntryBottomBorder
/// </summary>
public class CustomEntryBottomBorder : FormattedAmountEntry
{
}
