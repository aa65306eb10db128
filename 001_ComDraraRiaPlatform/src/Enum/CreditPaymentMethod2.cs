/*
 * Payment methods 1 to 5, numbered like CreditPaymentMethod but with different names.
 */
using System;

namespace Com.DraraRia.Platform.Enum
{
    public enum CreditPaymentMethod2
    {
        NEGOTIATION = 1,
        SIGHT = 2,
        ACCEPTANCE = 3,
        MIXED = 4,
        DEFERRED = 5
    }
}
