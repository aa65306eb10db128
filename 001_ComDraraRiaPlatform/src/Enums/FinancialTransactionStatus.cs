/*
 * Transaction states with explicit values 0 to 7, so a default 0 reads as AwaitingOTP.
 */
namespace Com.DraraRia.Platform.Enums
{
    public enum FinancialTransactionStatus
    {
        AwaitingOTP = 0,
        Scheduled = 1,
        Deleted = 2,
        Expired = 3,
        InProcess = 4,
        RejectedByABS = 5,
        Processed = 6,
        Rejected = 7
    }
}
