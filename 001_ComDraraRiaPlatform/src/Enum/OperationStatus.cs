/*
 * Operation outcome: None is 0 and the default, Success 1, Failure 2.
 */
using System;

namespace Com.DraraRia.Platform.Enum
{
    public enum OperationStatus
    {
        None = 0,
        Success = 1,
        Failure = 2
    }
}
