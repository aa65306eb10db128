/*
 * Two outcomes valued 1 and -1; an unset value 0 matches neither.
 */
namespace Com.DraraRia.Platform.Enums
{
    public enum GlobusTransactionStatus
    {
        Success = 1,
        ProcessedWithoutSuccess = -1
    }
}
