/*
 * Alert frequencies from Never (0, the default) to Monthly (3).
 */
namespace Com.DraraRia.Platform.Enum
{
    public enum AlertFrequency
    {
        Never = 0,
        Daily = 1,
        Weekly = 2,
        Monthly = 3
    }
}
