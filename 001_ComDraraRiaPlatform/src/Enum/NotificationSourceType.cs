/*
 * Notification sources numbered 1 to 4, from DraraRia to Fiorano.
 */
using System;

namespace Com.DraraRia.Platform.Enum
{
    public enum NotificationSourceType
    {
        DraraRia = 1,
        FlexCube8 = 2,
        FlexCube12 = 3,
        Fiorano = 4
    }
}
