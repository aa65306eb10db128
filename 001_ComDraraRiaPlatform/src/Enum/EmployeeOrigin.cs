/*
 * Two employee origin codes, with explicit values 0 and 1.
 */
using System;

namespace Com.DraraRia.Platform.Enum
{
    public enum EmployeeOrigin
    {
        B = 0,
        H = 1
    }
}
