/*
 * Generic list kinds; only BalanceNotification, as 1, is defined.
 */
using System;

namespace Com.DraraRia.Platform.Enum
{
    public enum GenericListType
    {
        BalanceNotification = 1
    }
}
