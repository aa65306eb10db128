/*
 * Operation roles: Main is 1, so Supporting is 2 implicitly.
 */
using System;

namespace Com.DraraRia.Platform.Enum
{
    public enum ServiceKeyMapOperationType
    {
        Main = 1,

        Supporting
    }
}
