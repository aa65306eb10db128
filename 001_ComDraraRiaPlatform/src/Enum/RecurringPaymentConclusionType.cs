/*
 * How a recurring payment ends: by date 1, by count 2, by notice 3.
 */
using System;

namespace Com.DraraRia.Platform.Enum
{
    public enum RecurringPaymentConclusionType
    {
        UntilDate = 1,

        UntilNoOfPayments,

        UntilNotice
    }
}
