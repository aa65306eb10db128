/*
 * Application states from InProcess (0, the default) to Deleted (4).
 */
using System;

namespace Com.DraraRia.Platform.Enum
{
    public enum ApplicationStatus
    {
        InProcess = 0,
        Accepted = 1,
        AcceptedDirect = 2,
        Rejected = 3,
        Deleted = 4
    }
}
