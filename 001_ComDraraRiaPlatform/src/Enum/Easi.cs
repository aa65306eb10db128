/*
 * Three Easi modes, None to FullEasi; ALL gets 3 implicitly.
 */
using System;

namespace Com.DraraRia.Platform.Enum
{
    public enum Easi
    {
        None = 0,

        HybridEasi = 1,

        FullEasi = 2,

        ALL
    }
}
