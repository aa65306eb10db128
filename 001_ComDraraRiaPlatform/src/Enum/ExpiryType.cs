/*
 * Three expiry kinds numbered implicitly: COND 0, LIMIT 1, UNLM 2.
 */
using System;

namespace Com.DraraRia.Platform.Enum
{
    public enum ExpiryType
    {
        COND,
        LIMIT,
        UNLM
    }
}
