/*
 * Data types for configuration values, 0 to 14; booleans come as true/false text (6) or 0/1 (12),
 * times as HHmm (11) or HHmmss (13).
 */
using System;

namespace Com.DraraRia.Platform.Enum
{
    public enum ConfigDataType
    {
        String = 0,
        Integer = 1,
        Long = 2,
        Decimal = 3,
        Date = 4,
        DateTime = 5,
        Boolean_True_OR_False = 6,
        Email = 7,
        IPv4 = 8,
        Directory = 9,
        URI = 10,
        Time_HHmm = 11,
        Boolean_0_OR_1 = 12,
        Time_HHmmss = 13,
        Guid = 14
    }
}
