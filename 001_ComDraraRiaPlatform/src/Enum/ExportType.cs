/*
 * Two export kinds: Printable is 0 and Accountable is 1.
 */
using System;

namespace Com.DraraRia.Platform.Enum
{
    public enum ExportType
    {
        Printable,
        Accountable
    }
}
