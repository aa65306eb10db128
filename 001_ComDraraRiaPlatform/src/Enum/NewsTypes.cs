/*
 * News audiences: All is 0 and the default; CustomerSpecific is 1.
 */
namespace Com.DraraRia.Platform.Enum
{
    using System;

    public enum NewsTypes
    {
        All,

        CustomerSpecific
    }
}
