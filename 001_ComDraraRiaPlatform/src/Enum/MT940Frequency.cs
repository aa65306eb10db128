/*
 * MT940 frequencies: Daily 0 is the default, and Hourly comes last as 3.
 */
using System;

namespace Com.DraraRia.Platform.Enum
{
    public enum MT940Frequency
    {
        Daily = 0,
        Weekly = 1,
        Monthly = 2,
        Hourly = 3
    }
}
