/*
 * Recurring payment states counted from 1, so Rejected is 9 and 0 is unnamed.
 */
namespace Com.DraraRia.Platform.Enums
{
    public enum RecurringPaymentStatus
    {
        AwaitingOTP = 1,
        Active,
        Expired,
        Deleted,
        Stopped,
        Completed,
        SystemStopped,
        AuthorizationInProcess,
        Rejected
    }
}
