/*
 * Extra-information marker: 1 means no additional information and 2 means some.
 */
using System;

namespace Com.DraraRia.Platform.Enum
{
    public enum NotificationInfoType
    {
        NoAdditionalInformation = 1,

        AdditionalInformation
    }
}
