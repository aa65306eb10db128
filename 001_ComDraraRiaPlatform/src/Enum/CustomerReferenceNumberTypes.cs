/*
 * Customer reference kinds, DocumentNumber (0, the default) and FileNumber (1).
 */
using System;

namespace Com.DraraRia.Platform.Enum
{
    public enum CustomerReferenceNumberTypes
    {
        DocumentNumber=0,
        FileNumber =1
    }
}
