/*
 * Component transaction states 0 to 19 in declaration order; None (0) is the default. Reversed,
 * ReversedUnknown and ReversedException take 13 to 15, and the two Core states take 18 and 19.
 */
using System;

namespace Com.DraraRia.Platform.Enum
{
    public enum ComponentTransactionStatus
    {
        None = 0,
        ReadyToFire = 1,
        TransmissionInitiated = 2,
        Offline = 3,
        TimedOut = 4,
        RejectInProgress = 5,
        Rejected = 6,
        ExceptionInProgress = 7,
        Exception = 8,
        Accepted = 9,
        Unknown = 10,
        Aborted = 11,
        Repeat = 12,
        Reversed = 13,
        ReversedUnknown = 14,
        ReversedException = 15,
        TransmissionCompleted = 16,
        OfflineConfirmation=17,
        CoreInProcess = 18,
        CoreRejectInProcess = 19
    }
}
