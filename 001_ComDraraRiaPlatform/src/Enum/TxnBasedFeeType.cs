using System;

namespace Com.DraraRia.Platform.Enum
{
    /// <summary>
    /// Txn.based fee type
    /// </summary>
    public enum TxnBasedFeeType
    {
        PerTxn = 1
    }
}
