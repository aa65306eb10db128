/*
 * Database kinds Online (0, the default), Archive and Cache.
 */
using System;

namespace Com.DraraRia.Platform.Enum
{
    public enum DataBaseType
    {
        Online = 0,
        Archive = 1,
        Cache = 2
    }
}
