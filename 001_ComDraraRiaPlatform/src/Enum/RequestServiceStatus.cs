/*
 * Request status filter 0 to 3; All is 0 and the default.
 */
using System;

namespace Com.DraraRia.Platform.Enum
{
    public enum RequestServiceStatus
    {
        All,
        Pending,
        Completed,
        Rejected
    }
}
