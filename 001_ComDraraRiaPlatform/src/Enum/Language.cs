/*
 * Languages named by ISO 639-1 codes; en is 0 and the default.
 */
using System;

namespace Com.DraraRia.Platform.Enum
{
    public enum Language
    {
        en = 0,

        ro = 1,

        ru = 2
    }
}
