/*
 * Broadcast audiences ALL_CIB, ALL_PIB and ALL_SMS, numbered 0 to 2.
 */
namespace Com.DraraRia.Platform.Enum
{
    public enum BroadcastTarget
    {
        ALL_CIB = 0,
        ALL_PIB = 1,
        ALL_SMS = 2
    }
}
