/*
 * Only two states are named: Inprocess is 1 and Sent is 9.
 */
using System;

namespace Com.DraraRia.Platform.Enum
{
    public enum NotificationState
    {
        Inprocess = 1,
        Sent = 9
    }
}
