/*
 * Withdrawal payment choices 0 to 2, numbered as in DepositFinalPaymentOption.
 */
using System;

namespace Com.DraraRia.Platform.Enum
{
    [Flags]
    public enum DepositWithdrawPaymentOption
    {
        CashAtBranch = 0,
        TransferToSourceAccount = 1,
        TransferToOtherAccount = 2
    }

}
