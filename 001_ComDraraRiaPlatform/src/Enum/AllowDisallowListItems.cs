/*
 * Allow or disallow marker for list items; disallow is 0, the default.
 */
using System;

namespace Com.DraraRia.Platform.Enum
{
    public enum AllowDisallowListItems
    {
        disallow = 0,
        allow =1
    }
}
