/*
 * Credit payment methods numbered 1 to 5; CreditPaymentMethod2 uses the same numbers with other
 * names.
 */
using System;

namespace Com.DraraRia.Platform.Enum
{
    public enum CreditPaymentMethod
    {
        Negotiation = 1,
        Payment = 2,
        Acceptance = 3,
        MixedPayment = 4,
        DeferredPayment = 5
    }
}
