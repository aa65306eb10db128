/*
 * Payment speeds: NORMAL 1, URGENT 2, FAST 3; zero is unnamed.
 */
using System;

namespace Com.DraraRia.Platform.Enum
{
    public enum PaymentType
    {
        NORMAL = 1,

        URGENT = 2,

        FAST = 3
    }
}
