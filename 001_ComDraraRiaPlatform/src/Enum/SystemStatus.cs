/*
 * System states: Offline is 0 and the default, Online 1, and then 2 and 3 implicitly.
 */
using System;

namespace Com.DraraRia.Platform.Enum
{
    public enum SystemStatus
    {
        Offline=0,
        
        Online =1,
        
        OnlineReadOnly,

        NoConnection
    }
}
