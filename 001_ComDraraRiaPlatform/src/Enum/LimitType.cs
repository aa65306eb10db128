/*
 * Limit targets: Service is 1, so Account gets 2 implicitly.
 */
using System;

namespace Com.DraraRia.Platform.Enum
{
    public enum LimitType
    {
        Service = 1,

        Account
    }
}
