/*
 * Same names and numbers as NotificationAuthenticationMethod; Both is 3, Email plus SMS.
 */
using System;

namespace Com.DraraRia.Platform.Enum
{
    public enum NotificationDeliveryMode
    {
        None = 0,
        Email = 1,
        SMS = 2,
        Both = 3
    }
}
