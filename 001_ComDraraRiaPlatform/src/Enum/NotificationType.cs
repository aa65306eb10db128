/*
 * Notification categories 0 to 4; ALL is 0 and the default.
 */
using System;

namespace Com.DraraRia.Platform.Enum
{
    public enum NotificationType
    {

        ALL = 0,
        BALANCE = 1,
        NEWS = 2,
        PROMO = 3,
        INBOX = 4,
    }
}
