/*
 * Online access levels marked Flags: No 0, ViewOnly 1, ViewAndTransactions 2.
 */
namespace Com.DraraRia.Platform.Enum
{
    using System;

    [Flags]
    public enum OnlineAccessOption
    {
        No = 0,

        ViewOnly = 1,

        ViewAndTransactions = 2
    }
}
