/*
 * Alert delivery channels as bit flags; Both (3) equals Email | SMS (1 | 2).
 */
using System;

namespace Com.DraraRia.Platform.Enum
{
    [Flags]
    public enum AlertType
    {
        None = 0,
        Email = 1,
        SMS = 2,
        Both = 3
    }
}
