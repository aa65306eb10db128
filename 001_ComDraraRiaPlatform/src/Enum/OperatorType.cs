/*
 * Text match operators: StartsWith 1, Contains 2, Equal 3, implicitly.
 */
using System;

namespace Com.DraraRia.Platform.Enum
{
    public enum OperatorType
    {
        StartsWith = 1,
        Contains,
        Equal
    }
}
