/*
 * Bulk beneficiary upload states 1 to 6, the same names and values as BulkProfileStatus.
 */
using System;

namespace Com.DraraRia.Platform.Enum
{
    public enum BulkBeneficiaryStatus
    {
        LOADED = 1,
        VALIDATED = 2,
        INVALID = 3,
        AWAITING_AUTHORISATION = 4,
        REJECTED = 5,
        ACCEPTED = 6
    }
}
