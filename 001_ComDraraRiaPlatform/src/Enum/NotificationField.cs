/*
 * Notification fields numbered 1 to 6, from CategoryCode to WeeklyBalance.
 */
namespace Com.DraraRia.Platform.Enum
{
    using System;

    public enum NotificationField
    {
        CategoryCode = 1,

        AccountNumber = 2,

        Min = 3,

        Max = 4,

        Exceed = 5,

        WeeklyBalance = 6
    }
}
