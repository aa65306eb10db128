/*
 * Clearing options NONE (0, the default), SLOW, FAST and All (3).
 */
using System;

namespace Com.DraraRia.Platform.Enum
{
    public enum DomesticPaymentClearingOption
    {
        NONE = 0,
        SLOW = 1,
        FAST = 2,
        All = 3
    }

}
