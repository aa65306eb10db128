using System;


namespace Com.DraraRia.Platform.Enum
{
    /// <summary>
    /// Monthly fee type
    /// </summary>
    public enum MonthlyFeeType
    {
        Monthly = 2,

        ExcessOverMonthly = 3,

        PerTxn = 1
    }
}
