/*
 * Two enums in two namespaces: transfer timing here, and direct debit states under Enums.
 */
using System;

namespace Com.DraraRia.Platform.Enum
{
    public enum TransferType
    {
        Immediate = 0,
        Future = 1,
        Recurring = 2,
        DirectDebit = 3
    }
}

namespace Com.DraraRia.Platform.Enums
{
    /// <summary>
    /// This enum lives in the Enums namespace, not Enum, so callers must import it; its states run
    /// 1 to 9.
    /// </summary>
    public enum DirectDebitStatus
    {
        AwaitingOTP = 1,

        Active = 2,

        Expired = 3,

        Deleted = 4,

        Stopped = 5,

        Completed = 6,

        SystemStopped = 7,

        AuthorizationInProcess = 8,

        Rejected = 9
    }

}
