/*
 * Final deposit payment choices 0 to 3; TransferToSourceAccount is 1 here but 2 in
 * DepositInterestPaymentOption.
 */
using System;

namespace Com.DraraRia.Platform.Enum
{
    [Flags]
    public enum DepositFinalPaymentOption
    {
        CashAtBranch = 0,
        TransferToSourceAccount = 1,
        TransferToOtherAccount = 2,
        Reinvest = 3
    }

}
