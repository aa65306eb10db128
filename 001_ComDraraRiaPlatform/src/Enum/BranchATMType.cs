/*
 * Location kinds, Branch (1) and ATM (2); 0 has no name.
 */
using System;

namespace Com.DraraRia.Platform.Enum
{
    public enum BranchATMType
    {
        Branch = 1,
        ATM = 2
    }
}
