/*
 * Interest payment choices 0 to 3; CashAtBranch is 0, matching the other deposit payment enums.
 */
using System;

namespace Com.DraraRia.Platform.Enum
{
    [Flags]
    public enum DepositInterestPaymentOption
    {
        CashAtBranch = 0,
        Capitalise = 1,
        TransferToSourceAccount = 2,
        TransferToOtherAccount = 3
    }

}
