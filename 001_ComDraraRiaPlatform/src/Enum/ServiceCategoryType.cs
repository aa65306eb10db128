/*
 * Service categories as bit flags 1 to 32; General is 63, all six bits set.
 */
using System;

namespace Com.DraraRia.Platform.Enum
{
    [Flags]
    public enum ServiceCategoryType
    {
        InformationalService = 1,

        PaymentInstructions = 2,

        PayrollService = 4,

        BillPayments = 8,

        Holder1 = 16,

        Holder2 = 32,

        General = 63
    }
}
