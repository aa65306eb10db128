/*
 * Subscription states for new and existing customers, each with an in-progress variant, numbered 1
 * to 4.
 */
using System;

namespace Com.DraraRia.Platform.Enum
{
    public enum CustomerSubscriptionStatus
    {
        NewCustomer = 1,
        NewCustomerInProgress = 2,
        ExistingCustomer = 3,
        ExistingCustomerInProgress = 4
    }
}
