/*
 * Maturity choices; Rollover is 0, so it is the default value.
 */
using System;

namespace Com.DraraRia.Platform.Enum
{
    [Flags]
    public enum DepositOnMaturityOption
    {
        Rollover = 0,
        Close = 1
    }

}
