/*
 * Privilege scopes numbered implicitly: General 0, Account 1, Group 2.
 */
using System;

namespace Com.DraraRia.Platform.Enum
{
    public enum PrivilegeType
    {
        General,

        Account,

        Group
    }
}
