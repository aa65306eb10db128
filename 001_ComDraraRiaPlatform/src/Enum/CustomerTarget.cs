/*
 * Customer segments with sparse values 1, 2, 10 and 99.
 */
using System;

namespace Com.DraraRia.Platform.Enum
{
    public enum CustomerTarget
    {
        Individual=1,
        Retail = 2,
        Commercial = 10,
        Treasury = 99
    }
}
