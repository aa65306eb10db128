/*
 * Business transaction states; None is 0, the default, and 1 to 10 follow declaration order, with
 * three Offline variants at 7 to 9.
 */
namespace Com.DraraRia.Platform.Enum
{
    public enum BusinessTransactionStatus
    {
        None = 0,
        InProcess = 1,
        RejectInProgress = 2,
        ExceptionInProgress = 3,
        Completed = 4,
        Rejected = 5,
        Exception = 6,
        Offline = 7,
        OfflineRIP = 8,
        OfflineEIP = 9,
        Pending = 10
    }
}
