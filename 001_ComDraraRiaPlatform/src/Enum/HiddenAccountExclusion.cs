/*
 * Hidden-account filtering: exclude 1, include 2, or only hidden 3.
 */
namespace Com.DraraRia.Platform.Enum
{
    using System;

    public enum HiddenAccountExclusion
    {
        ExcludeHiddenAccounts = 1,

        IncludeHiddenAccounts = 2,

        OnlyHiddenAccounts = 3
    }
}
