/*
 * Withdrawal scope; FullAmount is 0, so it is the default value.
 */
using System;

namespace Com.DraraRia.Platform.Enum
{
    [Flags]
    public enum DepositWithdrawOption
    {
        FullAmount = 0,
        PartialAmount = 1
    }

}
