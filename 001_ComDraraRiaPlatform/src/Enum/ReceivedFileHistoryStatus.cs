/*
 * Received-file stages 0 to 3: Received, Synchronised, Downloaded, Removed.
 */
using System;

namespace Com.DraraRia.Platform.Enum
{
    public enum ReceivedFileHistoryStatus
    {
        Received = 0,

        Synchronised = 1,

        Downloaded = 2,

        Removed = 3
    }
}
