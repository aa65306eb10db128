using System;


namespace Com.DraraRia.Platform.Enum
{
    /// <summary>
    /// Fee Plan types
    /// </summary>
    public enum PlanType
    {
        Monthly = 1,

        TxnBased = 2
    }
}
