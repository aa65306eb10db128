/*
 * Tab states: Saved is 0 and the default, Submitted is 1.
 */
using System;

namespace Com.DraraRia.Platform.Enum
{
    public enum TabStatus
    {
        Saved = 0,
        Submitted = 1
    }
}
