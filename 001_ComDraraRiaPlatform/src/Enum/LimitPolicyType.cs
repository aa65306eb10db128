/*
 * Limit policy scopes 0 to 3, with None as the default.
 */
using System;

namespace Com.DraraRia.Platform.Enum
{
    public enum LimitPolicyType
    {
        None,

        Channel,

        Customer,

        Session
    }
}
