/*
 * Reissue reasons as flags, Lost 1 and Stolen 2, which combine to 3.
 */
using System;

namespace Com.DraraRia.Platform.Enum
{
    [Flags]
    public enum ReissueCardType
    {
        Lost = 1,

        Stolen = 2
    }
}
