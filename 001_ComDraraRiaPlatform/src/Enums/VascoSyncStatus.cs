/*
 * Two sync origins, FromMAC (1) and FromUtility (2); a default 0 names neither.
 */
namespace Com.DraraRia.Platform.Enums
{
    public enum VascoSyncStatus
    {
        FromMAC = 1,
        FromUtility
    }
}
