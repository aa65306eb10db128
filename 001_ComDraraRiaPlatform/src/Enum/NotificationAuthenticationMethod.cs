/*
 * Channels 0 to 3; Both's value 3 equals Email 1 plus SMS 2.
 */
using System;

namespace Com.DraraRia.Platform.Enum
{
    public enum NotificationAuthenticationMethod
    {
        None = 0,
        Email = 1,
        SMS = 2,
        Both = 3
    }
}
