/*
 * Clearing mode states Active, NotActive and Deleted, numbered 1 to 3.
 */
namespace Com.DraraRia.Platform.Enum
{
    public enum ClearingModeStatus
    {
        Active = 1,
        NotActive = 2,
        Deleted = 3
    }
}
