/*
 * Rule codes with the same names and values as ApplicableRule, 0 to 4.
 */
using System;

namespace Com.DraraRia.Platform.Enum
{
    public enum BGRule
    {
        NONE = 0,
        ISPR = 1,
        UCPR = 2,
        URDG = 3,
        OTHR = 4
    }
}
