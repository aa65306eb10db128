/*
 * Balance check outcomes; AllOk is 0, so an unset result reads as success.
 */
using System;

namespace Com.DraraRia.Platform.Enum
{
    /// <summary>
    /// Balance Check Result
    /// </summary>
    public enum BalanceCheckResult
    {
        AllOk = 0,
        HasBalanceError = 1,
        RaiseOfflineMessage = 2,
        SomeError=3,
        NotActiveBalance=4
    }
}
